// Stand-in for Microsoft.Win32.TaskScheduler.TaskEditDialog (the task editor of the Windows Task
// Scheduler wrapper; no host here): the task's name and definition XML to edit; OK registers the
// task in the given folder when registerOnAccept is set.
using System;
using System.Windows.Forms;

namespace Microsoft.Win32.TaskScheduler
{
    public class TaskEditDialog : Form
    {
        private readonly TaskService service;
        private readonly bool registerOnAccept;
        private readonly string folder;
        private readonly TextBox txtName = new TextBox();
        private readonly TextBox txtXml = new TextBox();
        private readonly Button cmdOK = new Button();
        private readonly Button cmdCancel = new Button();

        public TaskDefinition TaskDefinition { get; private set; }

        public TaskEditDialog(TaskService service, TaskDefinition td, bool editable, bool registerOnAccept, string taskName, string folder)
        {
            this.service = service;
            this.registerOnAccept = registerOnAccept;
            this.folder = folder;
            TaskDefinition = td;

            Text = "Task: " + taskName;
            ClientSize = new System.Drawing.Size(600, 420);
            txtName.Text = taskName;
            txtName.SetBounds(12, 12, 576, 22);
            txtName.ReadOnly = !editable;
            // The library's dialog edits a task through tabs for its triggers, actions, conditions
            // and settings; this stub shows only the definition's XML as plain text.
            txtXml.Text = td.XmlText;
            txtXml.Multiline = true;
            txtXml.ScrollBars = ScrollBars.Both;
            txtXml.WordWrap = false;
            txtXml.ReadOnly = !editable;
            txtXml.SetBounds(12, 44, 576, 322);
            cmdOK.Text = "OK";
            cmdOK.SetBounds(396, 378, 92, 30);
            cmdOK.Click += cmdOK_Click;
            cmdCancel.Text = "Cancel";
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.SetBounds(496, 378, 92, 30);
            Controls.AddRange(new Control[] { txtName, txtXml, cmdOK, cmdCancel });
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
        }

        /// <summary>The folder the task is registered in: the root for "\" or empty.</summary>
        private TaskFolder TargetFolder()
        {
            TaskFolder f = service.RootFolder;
            foreach (string part in (folder ?? "").Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
                f = f.SubFolders[part] ?? f.CreateFolder(part, TaskSecurity.DefaultTaskSecurity);
            return f;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            TaskDefinition.XmlText = txtXml.Text;
            if (registerOnAccept)
                TargetFolder().RegisterTaskDefinition(txtName.Text, TaskDefinition);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
