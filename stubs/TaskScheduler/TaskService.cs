// Stand-in for Microsoft.Win32.TaskScheduler (the Windows Task Scheduler wrapper; no host here):
// TaskService, TaskFolder, TaskDefinition and TaskSecurity, the members the program calls. The
// task store is a folder (LocalApplicationData/TaskScheduler): a task folder is a subfolder and a
// registered task is its definition XML.
using System;
using System.IO;
using System.Text;

namespace Microsoft.Win32.TaskScheduler
{
    public class TaskService : IDisposable
    {
        private static TaskService instance;

        public static TaskService Instance
        {
            get
            {
                if (instance == null)
                    instance = new TaskService();
                return instance;
            }
        }

        /// <summary>The store's root folder; created when missing.</summary>
        public static string StorePath
        {
            get
            {
                string s = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TaskScheduler");
                Directory.CreateDirectory(s);
                return s;
            }
        }

        public TaskFolder RootFolder
        {
            get { return new TaskFolder(@"\", StorePath); }
        }

        /// <summary>A task definition read from a task XML file (the Task Scheduler schema).</summary>
        public TaskDefinition NewTaskFromFile(string xmlFile)
        {
            TaskDefinition td = new TaskDefinition();
            td.XmlText = File.ReadAllText(xmlFile);
            return td;
        }

        public void Dispose()
        {
        }
    }

    public class TaskDefinition
    {
        public string XmlText { get; set; } = "";
    }

    public class TaskSecurity
    {
        public static readonly TaskSecurity DefaultTaskSecurity = new TaskSecurity();
    }

    public class TaskFolder
    {
        private readonly string directory;

        internal TaskFolder(string path, string directory)
        {
            Path = path;
            this.directory = directory;
        }

        public string Path { get; private set; }

        public string Name
        {
            get { return Path == @"\" ? @"\" : System.IO.Path.GetFileName(directory); }
        }

        public TaskFolderCollection SubFolders
        {
            get { return new TaskFolderCollection(this, directory); }
        }

        public TaskFolder CreateFolder(string subFolderName, TaskSecurity sd)
        {
            string d = System.IO.Path.Combine(directory, subFolderName);
            if (Directory.Exists(d))
                throw new IOException("The task folder " + subFolderName + " already exists.");
            Directory.CreateDirectory(d);
            return new TaskFolder(ChildPath(subFolderName), d);
        }

        internal string ChildPath(string name)
        {
            return (Path == @"\" ? @"\" : Path + @"\") + name;
        }

        /// <summary>Registers (adds or replaces) the task as name.xml in this folder.</summary>
        public void RegisterTaskDefinition(string path, TaskDefinition definition)
        {
            File.WriteAllText(System.IO.Path.Combine(directory, path + ".xml"), definition.XmlText, new UTF8Encoding(false));
        }

        /// <summary>The names of the tasks registered in this folder.</summary>
        public string[] TaskNames
        {
            get
            {
                string[] files = Directory.GetFiles(directory, "*.xml");
                for (int i = 0; i < files.Length; i++)
                    files[i] = System.IO.Path.GetFileNameWithoutExtension(files[i]);
                return files;
            }
        }
    }

    public class TaskFolderCollection
    {
        private readonly TaskFolder parent;
        private readonly string directory;

        internal TaskFolderCollection(TaskFolder parent, string directory)
        {
            this.parent = parent;
            this.directory = directory;
        }

        /// <summary>The named subfolder, or null when there is none.</summary>
        public TaskFolder this[string name]
        {
            get
            {
                string d = Path.Combine(directory, name);
                return Directory.Exists(d) ? new TaskFolder(parent.ChildPath(name), d) : null;
            }
        }

        public int Count
        {
            get { return Directory.GetDirectories(directory).Length; }
        }
    }
}
