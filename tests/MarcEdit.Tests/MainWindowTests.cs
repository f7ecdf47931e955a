/*
 * Drives the main window and the program's start through reflection on a live Windows Forms
 * desktop under Mono, in one user data folder shared by the whole collection. MainWindowEnv points
 * XDG_CONFIG_HOME at a temp folder and runs the program's own start once, keeping the list of
 * windows it opened. Opened does the central work: it runs an action while a timer answers or
 * closes each new modal window, keeps message texts and the type names of opened windows, and
 * closes any leftovers afterwards. FileDialog and Listed let it fill in and close Mono's file
 * dialogs safely. The tests open frmMain, click menu items and tiles, and check the windows,
 * settings, files, a started companion process and a query to a local update server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MarcEdit;
using Xunit;

namespace MarcEdit.Tests
{
    /// <summary>
    /// A user data folder of its own (XDG_CONFIG_HOME), prepared by the program's own start
    /// (Program.PrepareRun): the shipped settings copied in and the first-run wizard shown.
    /// </summary>
    public sealed class MainWindowEnv : IDisposable
    {
        /// <summary>
        /// Made once for the collection, not per test; all MainWindowTests share this folder.
        /// </summary>
        internal readonly string Root = Path.Combine(Path.GetTempPath(), "mainwin-" + Guid.NewGuid().ToString("N"));
        internal readonly List<string> FirstRun;

        public MainWindowEnv()
        {
            Directory.CreateDirectory(Root);
            // Mono's file dialog opens on the desktop folder when the program names none.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            // Set before PrepareRun, so the settings it prepares land in this folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Root);
            // PrepareRun is non-public, so it is called by reflection. Opened closes the first-run
            // wizard and records it for the start test.
            FirstRun = MainWindowTests.Opened(() => MainWindowTests.Call(MainWindowTests.ProgramType, null, "PrepareRun"), new List<string>());
        }

        public void Dispose()
        {
            try { Directory.Delete(Root, true); } catch { }
        }
    }

    /// <summary>
    /// One shared fixture and no parallel runs, because the tests share OpenForms and the settings
    /// file.
    /// </summary>
    [CollectionDefinition("MainWindow", DisableParallelization = true)]
    public class MainWindowCollection : ICollectionFixture<MainWindowEnv> { }

    [Collection("MainWindow")]
    public class MainWindowTests
    {
        /// <summary>
        /// Program is found by its full name in frmMain's assembly.
        /// </summary>
        internal static readonly Type ProgramType = typeof(frmMain).Assembly.GetType("MarcEdit.Program");
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly MainWindowEnv env;
        private readonly List<string> messages = new List<string>();

        public MainWindowTests(MainWindowEnv env)
        {
            this.env = env;
            // Each test starts from the default tiles: any tile an earlier test saved under
            // startwindow is removed first.
            cglobal.cxmlini.DeleteConfigNode(cglobal.mglobal.XMLPath(), "startwindow");
        }

        internal static object Call(Type t, object o, string name, params object[] args)
        {
            // Matches by name and argument count only; when overloads share a count, the first one
            // found is used.
            return t.GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        internal static T Get<T>(object o, string name)
        {
            // Reads a field of the object's runtime type, so private fields declared on a base
            // class are not found.
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        /// <summary>
        /// Runs act and gives back the windows it opened (type names), closing each; message
        /// boxes are answered and their text kept; answer(form) may fill a modal window first.
        /// </summary>
        internal static List<string> Opened(Action act, List<string> messages, Func<Form, bool> answer = null, Form keep = null)
        {
            // Forms already open, plus keep, are never touched. keep may be null, which just adds
            // null to the set.
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>()) { keep };
            var opened = new List<string>();
            // Records the tick at which each file dialog was last answered.
            var tried = new Dictionary<Form, int>();
            int ticks = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                ticks++;
                // Copied with ToArray because closing forms changes OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    Listed(f);
                    // Only new, visible modal forms are handled here; non-modal windows are dealt
                    // with after act.
                    if (!f.Modal || !f.Visible || before.Contains(f))
                        continue;
                    // A file dialog that is still up after an answer (it may have shown a
                    // message of its own) is answered again.
                    if (f.GetType().Name == "DialogForm" && tried.ContainsKey(f))
                    {
                        // After more than 10 ticks (about half a second at 50 ms) the dialog is
                        // answered again.
                        if (ticks - tried[f] > 10 && answer != null) { tried[f] = ticks; answer(f); }
                        continue;
                    }
                    // A file dialog is remembered by tick so it can be retried; any other modal
                    // form goes into before and is handled only once.
                    if (f.GetType().Name == "DialogForm")
                        tried[f] = ticks;
                    else
                        before.Add(f);
                    // Message boxes keep their text in non-public string fields, which are joined
                    // into one entry.
                    if (f.GetType().Name.Contains("MessageBox"))
                        messages.Add(string.Join(" ", f.GetType().GetFields(All).Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(f))));
                    else
                        opened.Add(f.GetType().Name);
                    // answer returns true when it has taken the form over, for example by clicking
                    // its button; otherwise the form is closed.
                    if (answer == null || !answer(f))
                        f.Close();
                }
            };
            timer.Start();
            // act runs on the UI thread, and ticks fire while a modal form pumps messages inside
            // it.
            try { act(); }
            finally { timer.Dispose(); }
            // One more pump lets windows shown by act appear before the leftovers are collected.
            Application.DoEvents();
            // Anything still open and not in before, such as a non-modal screen a menu item
            // opened, is listed and closed.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f)).ToArray())
            {
                Listed(f);
                opened.Add(f.GetType().Name);
                f.Close();
            }
            return opened;
        }

        private frmMain Open()
        {
            frmMain main = new frmMain();
            // main is shown inside Opened so that any window its start raises is closed; main is
            // passed as keep, so it stays open.
            Opened(() => { main.Show(); Application.DoEvents(); }, messages, null, main);
            // LoadForm is non-public and is run by reflection after the window is shown.
            Call(typeof(frmMain), main, "LoadForm");
            return main;
        }

        private static string[] Tiles(frmMain main)
        {
            // Only visible tiles count, each as Tag:Text, in order from 1 to 4.
            return Enumerable.Range(1, 4).Select(i => Get<LinkLabel>(main, "lnkUserDefined" + i)).Where(l => l.Visible).Select(l => l.Tag + ":" + l.Text).ToArray();
        }

        [Fact]
        public void Start_ShowsTheFirstRunWizardOnce_AndTheWindowOpensWithTheFourDefaultTiles()
        {
            // The wizard was opened by PrepareRun in the fixture, once for the whole collection.
            Assert.Contains("frmWizardStart", env.FirstRun);
            string firstrun = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "default", "firstrun", "", ref firstrun);
            // PrepareRun must have stored firstrun as false.
            Assert.Equal("false", firstrun);
            // The batch list database is among the files the start puts into the config folder.
            Assert.True(File.Exists(cglobal.mglobal.ConfigDataPath() + "mebatchlist_db.xml"));

            using (frmMain main = Open())
                Assert.Equal(new[] { "Delimiter:Export Tab Delimited Text", "Explorer:MARC SQL Explorer", "Harvester:Harvest OAI Records", "Z3950:Z39.50/SRU Client" }, Tiles(main));
        }

        [Fact]
        public void TileSetInTheSettings_Shows()
        {
            // A tile is stored as tag, tab, text. Only UserDefined1 is set after the constructor's
            // delete, so a single tile is expected.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined1", "clustering\tCluster My Records");
            using (frmMain main = Open())
                Assert.Equal(new[] { "clustering:Cluster My Records" }, Tiles(main));
        }

        [Fact]
        public void EachTileAndMenuItemOpensItsScreen()
        {
            // Items handing a web page or folder to the desktop's opener, starting outside
            // programs, reaching outside hosts or ending the program are left out here.
            var screens = new Dictionary<string, string>
            {
                ["exportSettingsToolStripMenuItem1"] = "frmExportSettings", ["importSettingsToolStripMenuItem1"] = "DialogForm",
                ["exportIntegrationSettingsToolStripMenuItem"] = "frmIntegrationSettingsExport", ["importIntegrationSettingsToolStripMenuItem"] = "DialogForm",
                ["restoreConfigurationDataFromBackupToolStripMenuItem"] = "frmRestoreBackup", ["advancedLogManagementToolStripMenuItem"] = "frmLogManager",
                ["selectTasksToRelinkToolStripMenuItem"] = "DialogForm", ["mnuToolsPreferences"] = "frmOptions",
                ["mnuToolsDelete"] = "frmSelectMARCRecords", ["mnuToolsExtract"] = "frmSelectMARCRecords", ["mnuToolsTabbed"] = "frmUtilities",
                ["mnuToolsJoin"] = "frmUtilities", ["mnuToolsSplit"] = "frmUtilities", ["mnutoolsmerge"] = "frmUtilities",
                ["mnuToolsBatch"] = "frmBatchProcessRecords", ["muntoolsMarcCompare"] = "frmRobertCompare", ["mnuToolsDedup"] = "frmDedup",
                ["toolClusterData"] = "frmClustering", ["openInHexEditorToolStripMenuItem"] = "HexView", ["mnuGenerateCallnumber"] = "oclc_agree",
                ["toolStripMenuItem3"] = "frm_FASTHeadings", ["toolStripMenuItem5"] = "frmRDA", ["mnuToolsValidateHeadings"] = "frmValidateHeadings",
                ["mnuToolOpenRefineExport"] = "frmOpenRefine", ["mnuToolOpenRefineImport"] = "frmOpenRefine",
                ["mnuToolCharacterConversionConversionTools"] = "frmCharacterConversions", ["characterDetectionToolStripMenuItem"] = "frmCharacterDetection",
                ["mnuToolsUnimarcTools"] = "frmUnimarc", ["updateWorldCatRecordHoldingsToolStripMenuItem"] = "frmOCLCUpdateHoldings",
                ["uploadBibliographRecordsToWorldCatToolStripMenuItem"] = "frmOCLCUpload2WorldCat", ["oCLCRecordDownloaderToolStripMenuItem"] = "frmOCLCBulkDownload",
                ["fieldCountReportToolStripMenuItem"] = "DialogForm", ["materialTypeReportToolStripMenuItem"] = "DialogForm",
                ["fileCharacterizationReportToolStripMenuItem"] = "frmFileCharacterizations", ["validateHeadingsToolStripMenuItem"] = "frmValidateHeadings",
                ["mnuToolsExpressionStore"] = "frmExpressionStore", ["mnutoolsVirtualKeyboard"] = "frmVirtualKeyboard", ["mnuToolsXMLEditor"] = "frmXMLEditor",
                ["mnuAddinZ39_50"] = "frmQueryLite", ["mnuAddinValidator"] = "frmvalidator", ["mnuAddinURL"] = "frmVURL",
                ["mnuaddincdsisis"] = "frmSpecial_Formats", ["createBatchJobToolStripMenuItem"] = "frmHarvestBatch",
                ["runBatchHarvestToolStripMenuItem"] = "DialogForm", ["editXMLRulesFileToolStripMenuItem"] = "frm_rules_file",
                ["mnuAddinPluginManager"] = "frmPluginManager", ["systemInfoToolStripMenuItem"] = "frmResults",
                ["troubleshootingWizardToolStripMenuItem"] = "frmTroubleShootingWizard", ["mnuHelpAbout"] = "frmAbout",
                ["aboutTheAuthorToolStripMenuItem"] = "frmAbout", ["mARCToolsToolStripMenuItem"] = "frmTools",
                ["marcEditorToolStripMenuItem"] = "meEditor", ["preferencesToolStripMenuItem"] = "frmOptions",
                ["pictUserDefined4"] = "frmQueryLite", ["pictEditor"] = "meEditor",
                ["pictTools"] = "frmTools", ["cmdResearchBox"] = "frmMarcNext", ["linux_box_rda"] = "frmRDA",
            };
            using (frmMain main = Open())
            {
                foreach (var screen in screens)
                {
                    // Fields are read by name, so the dictionary keys must match frmMain's field
                    // names.
                    object c = main.GetType().GetField(screen.Key, All).GetValue(main);
                    // Menu items have PerformClick. Other controls are clicked by calling the
                    // protected Control.OnClick through reflection.
                    Action click = c is ToolStripMenuItem m ? (Action)m.PerformClick
                        : () => typeof(Control).GetMethod("OnClick", All).Invoke(c, new object[] { EventArgs.Empty });
                    // main is kept open across items; each item's windows are closed before the
                    // next item is clicked.
                    List<string> opened = Opened(click, messages, null, main);
                    // On failure, the message names the item and what it opened instead.
                    Assert.True(opened.Contains(screen.Value), screen.Key + " opened " + string.Join(",", opened));
                }
            }
            // One of the items raises a message about agreed terms, and its text must be among the
            // collected messages.
            Assert.Contains(messages, m => m.Contains("agreed to the OCLC Terms"));
        }

        // Fills the file dialog the program shows (Mono's) with the path and accepts it.
        internal static bool FileDialog(Form f, string path, string savePath = null)
        {
            // Any other form is left to Opened, which closes it.
            if (f.GetType().Name != "DialogForm")
                return false;
            var controls = RecordToolsTests.Controls(f).ToList();
            // The accept button is found by its caption, Open or Save.
            Button accept = controls.OfType<Button>().First(b => b.Text.Contains("Open") || b.Text.Contains("Save"));
            // The file name box is the plain editable ComboBox, matched on its exact type so
            // derived combo boxes are skipped. Save dialogs get savePath when one is given.
            controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)).Text = accept.Text.Contains("Save") ? savePath ?? path : path;
            Listed(f);
            // Queued with BeginInvoke, so the click runs after the timer tick that called this has
            // returned.
            f.BeginInvoke((Action)accept.PerformClick);
            // True tells Opened the dialog is being answered and must not be closed.
            return true;
        }

        // Mono's file and folder dialogs list the folder on a worker thread, which ends the whole
        // process when the dialog is gone by the time it hands the list over. Each helper that
        // answers or closes a dialog lets that listing finish first.
        internal static void Listed(Form f)
        {
            if (f == null || f.GetType().Name != "DialogForm")
                return;
            // Searches all nested controls for fields of type MWFVFS and waits up to 10 s on each
            // one's worker thread.
            foreach (Control x in RecordToolsTests.Controls(f))
                foreach (FieldInfo v in x.GetType().GetFields(All).Where(v => v.FieldType.Name == "MWFVFS"))
                {
                    object vfs = v.GetValue(x);
                    (vfs?.GetType().GetField("worker", All).GetValue(vfs) as System.Threading.Thread)?.Join(10000);
                }
        }

        internal static string MadeMarcFile()
        {
            // GetTempFileName creates the mnemonic file; the .mrc shares its base name.
            string mrk = Path.GetTempFileName(), mrc = Path.ChangeExtension(mrk, ".mrc");
            // Two records: the first has 245 $a $b and a 650, the second only 245 $a. The report
            // test counts on this.
            File.WriteAllText(mrk, "=LDR  00000nam  2200000   4500\n=001  1\n=245  10$aA title$bsub\n=650  \\0$aTopic\n\n=LDR  00000nam  2200000   4500\n=001  2\n=245  10$aOther title\n\n");
            int err;
            // The engine reads the mnemonic text and writes binary MARC to mrc.
            cglobal.mglobal.CreateMARCEngine().ReadMnemonic(ref mrk, ref mrc, out err);
            return mrc;
        }

        [Fact]
        public void FieldCountReport_CountsTheFieldsAndSubfieldsOfAFile()
        {
            string mrc = MadeMarcFile(), report = Path.ChangeExtension(Path.GetTempFileName(), ".txt");
            using (frmMain main = Open())
                Opened(() => Get<ToolStripMenuItem>(main, "fieldCountReportToolStripMenuItem").PerformClick(), messages, f => FileDialog(f, mrc, report), main);
            string[] lines = File.ReadAllLines(report);
            // Tag lines are the tag, two tabs, then the count: 245 appears in both records, 650 in
            // one.
            Assert.Contains("245\t\t2", lines);
            Assert.Contains("650\t\t1", lines);
            // The lines under the 245 line that start with a tab are its subfield rows; $a and $b
            // make 2.
            Assert.Equal(2, lines.SkipWhile(l => l != "245\t\t2").Skip(1).TakeWhile(l => l.StartsWith("\t")).Count());
            Assert.Contains(messages, m => m.Contains("Your report has been generated"));
        }

        [Fact]
        public void SettingsExportedAndImportedBack()
        {
            string export = Path.ChangeExtension(Path.GetTempFileName(), ".export");
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "250");
            using (frmMain main = Open())
            {
                Opened(() => Get<ToolStripMenuItem>(main, "exportSettingsToolStripMenuItem1").PerformClick(), messages, f =>
                {
                    if (!(f is frmExportSettings x)) return false;
                    // The save path is put straight into the form's private field, so export needs
                    // no file dialog.
                    x.GetType().GetField("pSaveFile", All).SetValue(x, export);
                    // BeginInvoke lets answer return before the export runs.
                    x.BeginInvoke((Action)Get<Button>(x, "cmdExport").PerformClick);
                    return true;
                }, main);
                Assert.True(File.Exists(export));

                // The value is changed after the export so the import has something to restore.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "10");
                Opened(() => Get<ToolStripMenuItem>(main, "importSettingsToolStripMenuItem1").PerformClick(), messages, f => FileDialog(f, export), main);
            }
            string value = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "", ref value);
            Assert.Equal("250", value);
        }

        [Fact]
        public void ContextHelpSearch_FindsAMenuItem()
        {
            using (frmMain main = Open())
            {
                // The context help table may still be filling when the window opens, so the test
                // waits up to about 2 s for entries.
                var hash = Get<System.Collections.Hashtable>(main, "pContext_Hash");
                for (int i = 0; i < 100 && hash.Count == 0; i++)
                    System.Threading.Thread.Sleep(20);
                var box = Get<ToolStripComboBox>(main, "mnuContextHelp");
                box.Text = "Field Count Report";
                // The Enter handler is private, so it is called directly with an Enter key event.
                Call(typeof(frmMain), main, "mnuContextHelp_KeyDown", box, new KeyEventArgs(Keys.Enter));
                // The search shows its hits in tmp_strip, and Single requires exactly one.
                ToolStripItem found = Get<ContextMenuStrip>(main, "tmp_strip").Items.Cast<ToolStripItem>().Single();
                Assert.Same(Get<ToolStripMenuItem>(main, "fieldCountReportToolStripMenuItem"), found);
            }
        }

        [Fact]
        public void StartWithAFileArgument_OpensTheRecordEditorOnIt()
        {
            string mrc = MadeMarcFile();
            object first = null;
            string text = null;
            Opened(() =>
            {
                // The cast keeps the string array as one argument. Without it, the array would be
                // taken as the params list itself.
                first = Call(ProgramType, null, "FirstWindow", (object)new[] { mrc });
                Application.DoEvents();
                // Read inside act, before Opened closes the editor.
                text = Get<RichTextBox>(first, "rtxt_Edit").Text;
            }, messages);
            Assert.IsType<meEditor>(first);
            Assert.Contains("=245  10$aOther title", text);
        }

        [Fact]
        public void DelimitedTextTranslator_StartsTheCompanionProgram_WhichOpensAWindow()
        {
            // The companion program is expected in the program's folder.
            string exe = cglobal.mglobal.AppPath() + "me_tabbed.exe";
            using (frmMain main = Open())
                Opened(() => Get<ToolStripMenuItem>(main, "mnuAddinTranslator").PerformClick(), messages, null, main);
            // Gives a process's arguments from /proc/<pid>/cmdline, which is NUL-separated.
            // Unreadable entries give an empty list.
            Func<string, string[]> argv = d => { try { return File.ReadAllText(d + "/cmdline").TrimEnd('\0').Split('\0'); } catch { return new string[0]; } };
            string proc = null, windows = "";
            // Polls for up to 15 s (150 x 100 ms) until xwininfo lists a window named
            // me_tabbed.exe.
            for (int i = 0; i < 150 && !windows.Contains("\"me_tabbed.exe\""); i++)
            {
                System.Threading.Thread.Sleep(100);
                proc = Directory.GetDirectories("/proc").FirstOrDefault(d => argv(d).Contains(exe));
                var x = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xwininfo", "-root -tree") { RedirectStandardOutput = true, UseShellExecute = false });
                windows = x.StandardOutput.ReadToEnd();
            }
            try
            {
                Assert.NotNull(proc);
                // The exe path is the only argument after the first, so the program was started by
                // another executable with the path as its argument.
                Assert.Equal(new[] { exe }, argv(proc).Skip(1));
                Assert.Contains("\"me_tabbed.exe\"", windows);
            }
            finally
            {
                if (proc != null)
                    System.Diagnostics.Process.GetProcessById(int.Parse(Path.GetFileName(proc))).Kill();
            }
        }

        [Fact]
        public void UpdateCheck_AsksTheUpdateServer_AndOffersANewerVersion()
        {
            // Binding to port 0 picks a free port, which is then freed again for the server to
            // take.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string answer = Path.GetTempFileName();
            // The answer's first line is the version on offer.
            File.WriteAllText(answer, "99.0.0\nUpdated: 2020-01-01\nNew features");
            // The local update server runs in its own process and is given the port and the answer
            // file.
            var server = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono",
                "\"" + typeof(UpdateServer.Program).Assembly.Location + "\" " + port + " \"" + answer + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                // Waits for the server's first output line before the program queries it.
                server.StandardOutput.ReadLine();
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "update_url", "http://127.0.0.1:" + port + "/software/update7.php");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate_delayed", "0");
                using (frmMain main = Open())
                {
                    Opened(() => Get<ToolStripMenuItem>(main, "updateMarcEditToolStripMenuItem").PerformClick(), messages, null, main);
                    // A newer version makes the update icon visible.
                    Assert.True(Get<PictureBox>(main, "pictUpdate").Visible);
                }
                Assert.Contains(messages, m => m.Contains("A MarcEdit Update is Available"));
            }
            finally
            {
                server.Kill();
                // The update address is removed so that later tests do not query this server.
                cglobal.cxmlini.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/update_url");
            }
        }
    }
}
