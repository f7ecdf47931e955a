using System;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
{
    static partial class Program
    {
        /// <summary>
        /// /headless runs the watcher; a file argument opens the file in a record editor;
        /// otherwise the main window.
        /// </summary>
        static partial void Run(string[] args)
        {
            cglobal.IsHeadless = Array.Exists(args, a => a.Equals("/headless", StringComparison.OrdinalIgnoreCase));
            PrepareRun();

            if (cglobal.IsHeadless)
            {
                // The watcher: this program with no window (mglobal.IsWatcherRunning looks for it).
                Application.Run(new clsWatcher());
                return;
            }

            Form first = FirstWindow(args);
            if (first is frmMain)
                Application.Run(first);
            else
                Application.Run(); // the record editor ends the run when its last window closes
        }

        /// <summary>
        /// What the program's code expects before its first window: the globals, the platform,
        /// the user data folders and settings (copied from what ships with the program), the
        /// start-up checks and, on a first run, the start-up wizard.
        /// </summary>
        internal static void PrepareRun()
        {
            // cxmlini makes its own mglobal, so mglobal comes first and touches no cglobal.
            cglobal.mglobal = new mglobal();
            cglobal.cxmlini = new cxmlini();
            cglobal.IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

            // A new user has no application data folder yet; the migrations copy into it only
            // when it can be written.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            clsMigrations migrations = new clsMigrations();
            migrations.PrepUserDataForRun();
            if (!File.Exists(cglobal.mglobal.XMLPath()) && File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "config.xml"))
            {
                // A user data folder made before the shipped settings were copied.
                cglobal.mglobal.CopyFolder(cglobal.mglobal.ShadowConfigsDataPath(), cglobal.mglobal.ConfigDataPath(), false);
                cglobal.mglobal.FixFilePaths(cglobal.mglobal.XMLPath());
            }
            // A headless start (the watcher, which Preferences launches while it is still saving
            // config.xml) only reads the settings: it neither repairs nor rewrites them, and shows
            // no wizard.
            if (!cglobal.IsHeadless) migrations.IsConfigFileValidXML();
            migrations.BackupConfigFile();
            if (!cglobal.IsHeadless) migrations.MigrateIntegrations();
            migrations.IsLinkedDataProfileValid();
            if (!cglobal.IsHeadless) migrations.IsMarcXMLXSLTValid();
            migrations.CheckOnlineSettingsFile();

            string language = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "language_pack6", cglobal.US_ENGLISH, ref language);
            cglobal.Lang_Path = language;
            cglobal.gLanguage = language;
            cglobal.LoadLanguage6(language);

            string theme = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "visual_theme", "0", ref theme);
            if (theme != "0")
                cglobal.LoadTheme(theme);
            cglobal.LoadPrivateFonts();

            string marc21 = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marc21_format", "1", ref marc21);
            cglobal.IsMARC21Format = marc21 == "1";

            string utfnotation = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "utfnotation", "kd", ref utfnotation);
            cglobal.UTFNormalization = utfnotation == "kd" ? System.Text.NormalizationForm.FormD : System.Text.NormalizationForm.FormC;

            if (!cglobal.IsHeadless) migrations.IsFirstRun();
            LoadPlugins();
        }

        /// <summary>
        /// The plug-ins in the plugins folder go into mglobal.domains, which fills the main
        /// window's and the editor's plug-in menus; those the plug-in manager marked for removal
        /// (plugins/_remove.txt, "name TAB path") are deleted first.
        /// </summary>
        internal static void LoadPlugins()
        {
            string path = cglobal.mglobal.UserDataPath() + "plugins" + Path.DirectorySeparatorChar;
            if (!Directory.Exists(path))
                return;
            if (File.Exists(path + "_remove.txt"))
            {
                foreach (string line in File.ReadAllLines(path + "_remove.txt"))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length > 1)
                        cglobal.mglobal.DeleteFile(parts[1], true);
                }
                cglobal.mglobal.DeleteFile(path + "_remove.txt", true);
            }
            foreach (string file in Directory.GetFiles(path, "*.dll"))
            {
                try
                {
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFile(file);
                    mglobal.plugin_funct plugin = new mglobal.plugin_funct();
                    System.Reflection.AssemblyTitleAttribute title = (System.Reflection.AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(System.Reflection.AssemblyTitleAttribute));
                    plugin.name = title != null && title.Title.Length > 0 ? title.Title : assembly.GetName().Name;
                    plugin.obj_name = assembly.GetName().Name;
                    plugin.version = assembly.GetName().Version.ToString(3);
                    plugin.path = file;
                    plugin.assembly = assembly;
                    if (!mglobal.domains.ContainsKey(plugin.obj_name))
                        mglobal.domains.Add(plugin.obj_name, plugin);
                }
                catch (Exception err)
                {
                    cglobal.mglobal.LogError("Plugin " + file + ": " + err.Message);
                }
            }
        }

        /// <summary>
        /// A file argument opens that file in a record editor, with no main window; otherwise
        /// the main window.
        /// </summary>
        internal static Form FirstWindow(string[] args)
        {
            foreach (string a in args)
            {
                if (File.Exists(a))
                {
                    meEditor editor = new meEditor(null);
                    editor.Show();
                    editor.LoadFile(Path.GetFullPath(a));
                    return editor;
                }
            }
            cglobal.gfrmMain = null; // makes the main window
            return cglobal.gfrmMain;
        }
    }
}
