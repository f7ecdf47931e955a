/*
 * Drives the program's start methods, Main, Run and PrepareRun, called by reflection on the
 * program type, and the main-window jobs they lead to. It covers a new user with no config folder,
 * a headless start over a broken config, a start with a file, error reporting from a click, the
 * folder watcher, the XML tree view and the export and import of integration settings. Start runs
 * a start method under a 100 ms WinForms timer that steers the open windows and ends the message
 * loop after 30 s. InNewHome points XDG_CONFIG_HOME at a folder that does not exist for one test
 * and then restores it. The tests belong to the MainWindow collection, so they run one at a time
 * with the other tests in it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using MarcEdit;
using Xunit;

namespace MarcEdit.Tests
{
    /// <summary>
    /// The program's start (Program.Main/Run) on a new machine and as the program runs, the folder
    /// watcher and main-window jobs the start joins.
    /// </summary>
    [Collection("MainWindow")]
    public class StartTests
    {
        /// <summary>
        /// Statics are searched as well, which the lookup of the static cglobal.pfrmMain needs.
        /// </summary>
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly List<string> messages = new List<string>();

        // Answers Yes to a message box that asks.
        private static bool Yes(Form f)
        {
            Button yes = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Contains("Yes"));
            // The click is queued with BeginInvoke, so it runs from the box's own message loop
            // after this callback returns, not inside it.
            if (yes != null) f.BeginInvoke((Action)yes.PerformClick);
            return yes != null;
        }

        /// <summary>
        /// Runs the program's start method with args; drive is called every 100 ms with the tick
        /// count while the run lasts; after 30 s the run is ended. Gives back the windows it opened.
        /// </summary>
        private List<string> Start(string method, string[] args, Action<int> drive, Func<Form, bool> answer = null)
        {
            int ticks = 0;
            // A WinForms timer ticks on the UI thread, so drive can work with forms directly; it
            // ticks only while a message loop is pumping.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            // 300 ticks of 100 ms make the 30 s limit; ExitThread ends the current message loop,
            // so a start that never closes its windows still returns.
            timer.Tick += (s, e) => { if (++ticks > 300) Application.ExitThread(); else drive(ticks); };
            timer.Start();
            // The cast to object keeps the string array as a single argument instead of letting it
            // be taken as the argument array itself; the finally disposes the timer so no tick
            // from this run reaches the next test.
            try { return MainWindowTests.Opened(() => MainWindowTests.Call(MainWindowTests.ProgramType, null, method, (object)args), messages, answer); }
            finally { timer.Dispose(); }
        }

        private frmMain Open()
        {
            frmMain main = new frmMain();
            // DoEvents pumps the pending messages once after Show, inside Opened, so any message
            // from showing the window is gathered.
            MainWindowTests.Opened(() => { main.Show(); Application.DoEvents(); }, messages, null, main);
            return main;
        }

        // Runs the program's start steps (PrepareRun) for a new user with no config folder, then
        // act with the windows they opened.
        private void InNewHome(Action<List<string>> act)
        {
            string saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // Only a path is built and the folder is never created, so PrepareRun meets a user
            // with no config folder.
            string home = Path.Combine(Path.GetTempPath(), "home-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
            // The windows PrepareRun opened are handed to act, which asserts on them while the
            // variable still points at the new home.
            try { act(MainWindowTests.Opened(() => MainWindowTests.Call(MainWindowTests.ProgramType, null, "PrepareRun"), messages)); }
            finally
            {
                // Reset because a run inside act, such as the headless start, can leave this
                // process-wide flag set for later tests.
                cglobal.IsHeadless = false;
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved);
                try { Directory.Delete(home, true); } catch { }
            }
        }

        [Fact]
        public void FirstStart_WithNoConfigFolder_CopiesTheShippedDataAndShowsTheWizard()
        {
            InNewHome(opened =>
            {
                Assert.Contains("frmWizardStart", opened);
                // Both the template folder and the language list must be among the shipped data
                // that was copied.
                Assert.NotEmpty(Directory.GetFiles(cglobal.mglobal.UserDataPath() + "template"));
                Assert.True(File.Exists(cglobal.mglobal.LangPath6("language_files.txt")));
            });
        }

        [Fact]
        public void NormalizeToC_SavedInPreferences_IsUsedFromTheStart()
        {
            InNewHome(_ =>
            {
                // Saves the Unicode notation as c in the new user's config, then sets the live
                // value to FormD, so only rereading that setting can change it.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "utfnotation", "c");
                cglobal.UTFNormalization = System.Text.NormalizationForm.FormD;
                try
                {
                    // This second PrepareRun is where the saved setting must be read.
                    MainWindowTests.Opened(() => MainWindowTests.Call(MainWindowTests.ProgramType, null, "PrepareRun"), messages);
                    string saved = Path.GetTempFileName() + ".mrk";
                    File.WriteAllText(saved, "=LDR  00000nam  2200000   4500\r\n=245  10$aCaf\u00e9 title.\r\n\r\n");
                    var editor = new meEditor(null);
                    editor.Show();
                    editor.LoadFile(saved);
                    // Replaces title with book so the editor has an edit to save.
                    new FindReplace(editor).PopulateReplaceTask("title", "book", 0, "", -1, true);
                    MainWindowTests.Call(typeof(meEditor), editor, "SaveAsLogic", saved);
                    editor.txt_change = false;
                    editor.Dispose();
                    Assert.Contains("$aCaf\u00e9 book.", File.ReadAllText(saved), StringComparison.Ordinal);
                }
                finally { cglobal.UTFNormalization = System.Text.NormalizationForm.FormD; }
            });
        }

        [Fact]
        public void HeadlessStart_LeavesAHalfWrittenConfigAsItIs_AndOpensNoWindow()
        {
            // A copy of the shipped config, read before the new home is set up.
            byte[] shipped = File.ReadAllBytes(cglobal.mglobal.ShadowConfigsDataPath() + "config.xml");
            InNewHome(_ =>
            {
                // The user's config.xml as a Preferences save leaves it part-way through its write.
                string config = cglobal.mglobal.XMLPath();
                // Keeps the first half of the bytes, for example 4000 of an 8000-byte file, as a
                // write cut off part-way would leave it.
                File.WriteAllBytes(config, shipped.Take(shipped.Length / 2).ToArray());
                byte[] before = File.ReadAllBytes(config);
                // The run ends at tick 10, about 1 s in; an empty list means the headless start
                // opened no window.
                Assert.Empty(Start("Run", new[] { "/headless" }, t => { if (t == 10) Application.ExitThread(); }));
                // The file must be byte for byte the same, so the start neither repaired nor
                // overwrote the broken config.
                Assert.Equal(before, File.ReadAllBytes(config));
            });
        }

        // A click as the window system hands it on (NativeWindow.WndProc): mouse down and up.
        private static void Click(Control c)
        {
            // Sends the messages through the static private WndProc that window messages pass
            // through, so an exception from the handler takes the same route as one from a real
            // click instead of coming straight out of a direct call.
            MethodInfo wndProc = typeof(NativeWindow).GetMethod("WndProc", BindingFlags.Static | BindingFlags.NonPublic);
            Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            // wParam is 1 for the down message (the left-button flag) and 0 for the up; lParam
            // packs y into the high 16 bits and x into the low 16, here the point (5, 5) inside
            // the button.
            foreach (int m in new[] { 0x201, 0x202 })
                wndProc.Invoke(null, new object[] { c.Handle, Enum.ToObject(msg, m), (IntPtr)(m == 0x201 ? 1 : 0), (IntPtr)((5 << 16) | 5) });
        }

        [Fact]
        public void ExceptionInAHandler_IsReported_AndTheMainWindowStaysOpen()
        {
            // open records whether the main window was still visible once the error was reported;
            // clicked makes the process button be clicked only once.
            bool open = false, clicked = false;
            Start("Main", new string[0], t =>
            {
                // On each tick the test looks at the windows again and takes the next step: open
                // the report, fill it in and click it once, then wait for a message.
                frmMain main = Application.OpenForms.OfType<frmMain>().FirstOrDefault(f => f.Visible);
                frmFileCharacterizations report = Application.OpenForms.OfType<frmFileCharacterizations>().FirstOrDefault();
                if (main == null)
                    return;
                if (report == null)
                    MainWindowTests.Get<ToolStripMenuItem>(main, "fileCharacterizationReportToolStripMenuItem").PerformClick();
                else if (!clicked)
                {
                    clicked = true;
                    // The source path does not exist, so the job must fail and report a message
                    // that names this file.
                    MainWindowTests.Get<TextBox>(report, "txtSource").Text = "/nonexistent/records.mrc";
                    MainWindowTests.Get<TextBox>(report, "txtOutput").Text = Path.GetTempFileName();
                    Click(MainWindowTests.Get<Button>(report, "cmdProcess"));
                }
                else if (messages.Count > 0)
                {
                    open = main.Visible;
                    // Closing the main window ends the run before the 30 s limit.
                    main.Close();
                }
            });
            Assert.Contains(messages, m => m.Contains("records.mrc"));
            Assert.True(open);
        }

        [Fact]
        public void MainWindowItem_OfAnEditorStartedWithAFile_ShowsTheMainWindow()
        {
            typeof(cglobal).GetField("pfrmMain", All).SetValue(null, null); // a start with a file has no main window
            string mrc = MainWindowTests.MadeMarcFile();
            bool shown = false;
            Start("Run", new[] { mrc }, t =>
            {
                // At tick 10, about 1 s in, the editor's main-window item is clicked through
                // BeginInvoke so it runs after the tick handler returns, and Yes answers any
                // question it asks. The test passes once a main window is visible and no editor
                // is.
                frmMain main = Application.OpenForms.OfType<frmMain>().FirstOrDefault(f => f.Visible);
                meEditor editor = Application.OpenForms.OfType<meEditor>().FirstOrDefault(f => f.Visible);
                if (main != null && editor == null)
                {
                    shown = true;
                    main.Close();
                }
                else if (editor != null && t == 10)
                    editor.BeginInvoke((Action)MainWindowTests.Get<ToolStripMenuItem>(editor, "mnuFileMain").PerformClick);
            }, Yes);
            Assert.True(shown);
        }

        // A watcher set by the settings for the time of day at, over a file dropped after its start.
        private static string[] Watch(DateTime at, string input, string output, string mrc, string name)
        {
            // The time is saved as HH:mm, so seconds are dropped: 14:07:30 is saved as 14:07.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "watcher_interval", at.ToString("HH:mm"));
            clsWatcher watcher = new clsWatcher();
            // The file is dropped into the input folder after the watcher has been created.
            File.Copy(mrc, Path.Combine(input, name));
            // 140 rounds of 50 ms pump messages for about 7 s, which lets the watcher's WinForms
            // timer tick on this thread.
            for (int i = 0; i < 140; i++) { Application.DoEvents(); Thread.Sleep(50); }
            ((System.Windows.Forms.Timer)typeof(clsWatcher).GetField("timer", All).GetValue(watcher)).Dispose();
            // With the timer disposed on the line above, the watcher does nothing more; if the
            // output folder is missing, the result is an empty list.
            return Directory.Exists(output) ? Directory.GetFiles(output).Select(Path.GetFileName).ToArray() : new string[0];
        }

        [Fact]
        public void Watcher_IsFoundAndEnded_AndRunsOnItsSchedule()
        {
            string dir = Path.Combine(Path.GetTempPath(), "watch-" + Guid.NewGuid().ToString("N")), input = Path.Combine(dir, "in"), output = Path.Combine(dir, "out");
            Directory.CreateDirectory(input);
            // The profile watches input for *.mrc files, writes to output and runs a single
            // JOINFIRST step.
            File.WriteAllText(Path.Combine(dir, "profile.txt"), "name: nightly\nfolder: " + input + "\nfilenames: *.mrc\noutput: " + output + "\n\nprocesses:\nJOINFIRST\n");
            // Lists the profile under the name nightly in the watchers file in the config data
            // folder.
            File.WriteAllText(cglobal.mglobal.ConfigDataPath() + "_watchers.txt", "nightly\t" + Path.Combine(dir, "profile.txt") + "\n");
            // The built program, found by a path relative to the test output folder.
            string program = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../001_MarcEdit/bin/Debug/net48/MarcEdit.exe"));
            // Started as a separate process in headless mode, which the next lines expect to show
            // up as a running watcher.
            Process watcher = Process.Start(new ProcessStartInfo("mono", "\"" + program + "\" /headless") { UseShellExecute = false });
            try
            {
                // Waits up to 100 × 100 ms, about 10 s, for the watcher to be reported as running.
                for (int i = 0; i < 100 && !cglobal.mglobal.IsWatcherRunning(); i++)
                    Thread.Sleep(100);
                Assert.True(cglobal.mglobal.IsWatcherRunning());
                // The End Watcher item is answered Yes, and the other process must then exit
                // within 5 s.
                using (frmMain main = Open())
                    MainWindowTests.Opened(() => MainWindowTests.Get<ToolStripMenuItem>(main, "endWatcherToolStripMenuItem").PerformClick(), messages, Yes, main);
                Assert.True(watcher.WaitForExit(5000));
                Assert.Contains(messages, m => m.Contains("Process has been shutdown"));

                string mrc = MainWindowTests.MadeMarcFile();
                // Run type 1 is set for the two Watch calls, and the finally sets it back to 0.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "watcher_run_type", "1");
                // Each Watch call takes about 7 s, and the second must stay in the same minute it
                // saved. At second 50 the test sleeps 61 − 50 = 11 s and resumes at second 1 of
                // the next minute; from at most second 45, the two calls end by about second 59.
                if (DateTime.Now.Second > 45)
                    Thread.Sleep((61 - DateTime.Now.Second) * 1000);
                // Set an hour ahead, the watcher must produce no output; set to now, batch.mrc
                // must be the only file in the output folder.
                Assert.Empty(Watch(DateTime.Now.AddHours(1), input, output, mrc, "early.mrc"));
                Assert.Equal(new[] { "batch.mrc" }, Watch(DateTime.Now, input, output, mrc, "batch.mrc"));
            }
            finally
            {
                // A watcher process still alive after a failed assert is killed, and the setting
                // and watchers file changed here are put back.
                if (!watcher.HasExited) watcher.Kill();
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "watcher_run_type", "0");
                File.Delete(cglobal.mglobal.ConfigDataPath() + "_watchers.txt");
                try { Directory.Delete(dir, true); } catch { }
            }
        }

        [Fact]
        public void XmlTreeView_LoadsTheShippedLanguageFile()
        {
            int nodes = 0;
            using (frmMarcNext next = new frmMarcNext())
                MainWindowTests.Opened(() =>
                {
                    // After OpenTool(2), exactly one XML tree-view form must be open.
                    next.OpenTool(2);
                    Form tree = Application.OpenForms.OfType<frmXMLTreeView>().Single();
                    // Selecting the shipped english.xml must fill the tree with at least one node.
                    MainWindowTests.Get<ComboBox>(tree, "txtFilename").SelectedItem = "english.xml";
                    nodes = MainWindowTests.Get<TreeView>(tree, "tvTreeView").Nodes.Count;
                }, messages);
            Assert.True(nodes > 0);
        }

        [Fact]
        public void IntegrationPackage_ExportedAndImportedBack_KeepsItsValues()
        {
            // The package path takes an .xml extension; the temp file that GetTempFileName created
            // is left where it is.
            string integrations = cglobal.mglobal.IntegrationConfigPath(), package = Path.ChangeExtension(Path.GetTempFileName(), ".xml");
            // Turns on an integration with a name and a Z39.50 id of 1 before the export.
            cglobal.cxmlini.SaveSettings(integrations, "integrations", "ils_enabled", "1");
            cglobal.cxmlini.SaveSettings(integrations, "integrations", "ils_name", "Koha");
            cglobal.cxmlini.SaveSettings(integrations, "integrations", "ils_z3950_id", "1");
            using (frmMain main = Open())
            {
                MainWindowTests.Opened(() => MainWindowTests.Get<ToolStripMenuItem>(main, "exportIntegrationSettingsToolStripMenuItem").PerformClick(), messages, f =>
                {
                    // Only the export form is answered: its save path is set directly and the
                    // export click is queued to run after this callback returns.
                    if (!(f is frmIntegrationSettingsExport x)) return false;
                    x.pSaveFile = package;
                    x.BeginInvoke((Action)x.cmdExport.PerformClick);
                    return true;
                }, main);
                // Clearing the name means only the import can bring it back.
                cglobal.cxmlini.SaveSettings(integrations, "integrations", "ils_name", "");
                // The open-file dialog is answered with the package path.
                MainWindowTests.Opened(() => MainWindowTests.Get<ToolStripMenuItem>(main, "importIntegrationSettingsToolStripMenuItem").PerformClick(), messages, f => MainWindowTests.FileDialog(f, package), main);
            }
            string name = "", id = "";
            cglobal.cxmlini.GetSettings(integrations, "integrations", "ils_name", "", ref name);
            cglobal.cxmlini.GetSettings(integrations, "integrations", "ils_z3950_id", "", ref id);
            XmlDocument batch = new XmlDocument();
            batch.Load(cglobal.mglobal.MEBatchPath());
            Assert.Equal("Koha", name);
            // After the import, the id is no longer 1, and exactly one service in the batch
            // database must carry the new id.
            Assert.NotEqual("1", id);
            Assert.Equal(1, batch.SelectNodes("/mebatch_db/service[@id='" + id + "']").Count);
        }
    }
}
