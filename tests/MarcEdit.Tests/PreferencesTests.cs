/*
 * These tests drive the preferences window and a few related forms by reaching their private
 * controls through reflection, then reopen a fresh window, the main window or an editor to check
 * what was stored. PreferencesEnv points XDG_CONFIG_HOME at a temporary folder and replaces the
 * static globals. It seeds minimal settings, integration and language files, and keeps a process
 * alive that the program counts as a running watcher. One fixture instance is shared by every test
 * in the class, so the settings files carry state from one test to the next, and tests that change
 * profile keys restore them afterwards. Run answers the message boxes and modal dialogs that
 * appear while an action runs, using a UI-thread timer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MarcEdit;
using Xunit;

namespace MarcEdit.Tests
{
    /// <summary>
    /// A user data folder of its own with small settings files, and a process named as Mono names
    /// the program (mono-sgen) running /headless, which the apply takes for a running watcher: with
    /// the watcher box ticked it then neither launches nor stops one.
    /// </summary>
    public sealed class PreferencesEnv : IDisposable
    {
        /// <summary>
        /// A fresh folder per fixture; the "N" format gives 32 hex digits with no dashes.
        /// </summary>
        internal readonly string Root = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can put it back; it may be null, and setting null removes the variable
        /// again.
        /// </summary>
        private readonly string oldXdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly Process watcher;

        public PreferencesEnv()
        {
            // Set before the globals are replaced, so anything they read from the environment from
            // here on sees the temporary folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Root);
            // Both statics are replaced so this class works on new objects rather than whatever
            // earlier tests left in them.
            cglobal.mglobal = new mglobal();
            cglobal.cxmlini = new cxmlini();
            Directory.CreateDirectory(cglobal.mglobal.ConfigDataPath());
            // An empty settings section, so every preference starts from the value the form falls
            // back to.
            File.WriteAllText(cglobal.mglobal.XMLPath(), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<appsettings>\n  <settings>\n  </settings>\n</appsettings>");
            // The two sections the tests later read and write by name through cxmlini.
            File.WriteAllText(cglobal.mglobal.IntegrationConfigPath(), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<appsettings>\n  <oclcapi>\n  </oclcapi>\n  <integrations>\n  </integrations>\n</appsettings>");
            // One language, written as a name and a file separated by a tab, with that file
            // holding an empty root.
            File.WriteAllText(cglobal.mglobal.LangPath6("language_files.txt"), "English\tenglish.xml\n");
            File.WriteAllText(cglobal.mglobal.LangPath6("english.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<marcedit>\n</marcedit>\n");

            // The copied file's name is the process name the watcher check sees.
            string fake = Path.Combine(Root, "mono-sgen");
            // A copy of the shell, so the shell runs under the new name.
            File.Copy("/bin/sh", fake);
            // The -c script loops forever, and /headless follows as the script's $0, so it appears
            // on the process's command line.
            watcher = Process.Start(new ProcessStartInfo(fake, "-c \"while :; do sleep 1; done\" /headless") { UseShellExecute = false });
            // Polls up to 50 times at 20 ms, about one second, for the process to become visible.
            for (int i = 0; i < 50 && !cglobal.mglobal.IsWatcherRunning(); i++)
                System.Threading.Thread.Sleep(20);
            // Failing here stops every test in the class at once, because without this process the
            // apply would launch or stop watchers.
            if (!cglobal.mglobal.IsWatcherRunning())
                throw new InvalidOperationException("The stand-in watcher process did not start.");
        }

        public void Dispose()
        {
            // Kill can throw when the process has already exited, which is ignored.
            try { watcher.Kill(); } catch { }
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldXdg);
            // Recursive delete of everything the tests wrote; failures are ignored.
            try { Directory.Delete(Root, true); } catch { }
        }
    }

    /// <summary>
    /// xUnit builds the one PreferencesEnv before the first test of this class and disposes it
    /// after the last.
    /// </summary>
    public class PreferencesTests : IClassFixture<PreferencesEnv>
    {
        private readonly PreferencesEnv env;
        /// <summary>
        /// xUnit creates a new instance for each test, so this list holds only the message box
        /// texts seen during the current test.
        /// </summary>
        private readonly List<string> messages = new List<string>();

        public PreferencesTests(PreferencesEnv env)
        {
            this.env = env;
        }

        /// <summary>
        /// Reads a field by name, public or not, which reaches the designer-made controls of a
        /// form. An unknown name makes GetField return null, and the call then throws.
        /// </summary>
        private static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// Raises Click through the protected OnClick, for controls such as labels and check boxes
        /// that have no PerformClick.
        /// </summary>
        private static void Click(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Raises LinkClicked for the label's first link, or with a null link when the label has
        /// none.
        /// </summary>
        private static void ClickLink(LinkLabel l)
        {
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(l, new object[] { new LinkLabelLinkClickedEventArgs(l.Links.Count > 0 ? l.Links[0] : null) });
        }

        // Runs act, answering message boxes (their text is kept) and handing any other modal
        // window that opens to dialog(form) once.
        private void Run(Action act, Action<Form> dialog = null)
        {
            // Forms handled once stay in this set, so a dialog still open at the next tick is not
            // answered again.
            var seen = new HashSet<Form>();
            Exception failure = null;
            // A Windows Forms timer ticks on the UI thread's message loop, so it fires only while
            // act is inside a modal loop (a message box or ShowDialog) or DoEvents.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // A snapshot, because answering or closing a form changes OpenForms during the
                // loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    MainWindowTests.Listed(f);
                    // Only visible modal windows are handled; the form under test is shown
                    // modeless and is skipped.
                    if (!f.Modal || !f.Visible || seen.Contains(f))
                        continue;
                    seen.Add(f);
                    // Message boxes are recognised by their type name.
                    if (f.GetType().Name.Contains("MessageBox"))
                    {
                        // The message box draws its text itself; it is kept in a field.
                        messages.Add(string.Join(" ", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                            .Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(f))));
                        // Questions are answered Yes.
                        Button yes = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                        // A box with no Yes button, such as a plain notice, is closed instead.
                        if (yes != null)
                            yes.PerformClick();
                        else
                            f.Close();
                    }
                    else if (dialog != null)
                    {
                        // An exception thrown here would surface inside the message loop, so it is
                        // kept and rethrown once act returns, after the dialog is closed.
                        try { dialog(f); }
                        catch (Exception err) { failure = err; f.Close(); }
                    }
                }
            };
            // Disposed in finally, so no timer keeps ticking into later tests.
            timer.Start();
            try { act(); }
            finally { timer.Dispose(); }
            if (failure != null)
                throw failure;
        }

        private frmOptions Open()
        {
            // Show and DoEvents let the form's load code run and fill the controls from the stored
            // settings before a test reads or changes them.
            var f = new frmOptions();
            f.Show();
            Application.DoEvents();
            // Ticked, with a watcher taken as running, so the apply leaves processes alone.
            Get<CheckBox>(f, "ckEnableWatcher").Checked = true;
            return f;
        }

        private void Apply(frmOptions f)
        {
            // Wrapped in Run because the apply shows the "Settings have been saved." box.
            Run(() => Get<Button>(f, "cmd_options_apply").PerformClick());
        }

        [Fact]
        public void SettingsOnThreePanelsAndOCLCKeyReadBackAfterApply()
        {
            using (var f = Open())
            {
                ClickLink(Get<LinkLabel>(f, "lnkMarcEditor"));
                Assert.True(Get<Panel>(f, "PMarcEditor").Visible);
                Get<TextBox>(f, "txt_pages").Text = "250";
                ClickLink(Get<LinkLabel>(f, "lnkExport"));
                Get<TextBox>(f, "txt_title").Text = "246$a";
                ClickLink(Get<LinkLabel>(f, "lnkMarcEngine"));
                Get<CheckBox>(f, "ckFixBadMnemonics").Checked = true;
                Get<RadioButton>(f, "rd_Saxon").Checked = true;
                ClickLink(Get<LinkLabel>(f, "lnkOCLCAPI"));
                Get<TextBox>(f, "txtOCLCSearchKey").Text = "wskey-123";
                // The value is still saved even though the panel holding the box is not showing.
                Get<CheckBox>(f, "ck_allow_z3950").Checked = false;   // its panel not showing
                Apply(f);
            }
            Assert.Contains(messages, m => m.Contains("Settings have been saved."));
            string stored = File.ReadAllText(cglobal.mglobal.IntegrationConfigPath());
            Assert.Contains("<searchkey>", stored);
            Assert.DoesNotContain("wskey-123", stored);

            using (var f = Open())
            {
                Assert.Equal("250", Get<TextBox>(f, "txt_pages").Text);
                Assert.Equal("246$a", Get<TextBox>(f, "txt_title").Text);
                Assert.True(Get<CheckBox>(f, "ckFixBadMnemonics").Checked);
                Assert.True(Get<RadioButton>(f, "rd_Saxon").Checked);
                // Never touched in this test; the assertion is that it stays checked after the
                // round trip.
                Assert.True(Get<RadioButton>(f, "ckKD").Checked);
                Assert.Equal("wskey-123", Get<TextBox>(f, "txtOCLCSearchKey").Text);
                Assert.False(Get<CheckBox>(f, "ck_allow_z3950").Checked);
            }
        }

        [Fact]
        public void RenamedStartTileShowsOnTheMainWindow()
        {
            using (var f = Open())
            {
                // Clicking the tile's label opens an input dialog. Single throws unless it has
                // exactly one text box and one OK button.
                Run(() => Click(Get<Label>(f, "txtstart_Explorer")), d =>
                {
                    d.Controls.OfType<TextBox>().Single().Text = "Browse SQL";
                    d.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });
                Apply(f);
            }
            using (var f = Open())
                Assert.Equal("Browse SQL", Get<Label>(f, "txtstart_Explorer").Text);

            using (var main = new frmMain())
            {
                // SetStartButtons is private and invoked directly, so the main window need not be
                // shown.
                typeof(frmMain).GetMethod("SetStartButtons", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null);
                var links = new[] { "lnkUserDefined1", "lnkUserDefined2", "lnkUserDefined3", "lnkUserDefined4" }.Select(n => Get<LinkLabel>(main, n));
                // The renamed tile may land on any of the four user links; its Tag keeps the key
                // "Explorer" while the text changes.
                Assert.Contains(links, l => l.Text == "Browse SQL" && (string)l.Tag == "Explorer");
            }
        }

        [Fact]
        public void FifthStartTileIsRefused()
        {
            using (var f = Open())
            {
                var boxes = new[] { "ckstart_delimited", "ckstart_Explorer", "ckstart_Harvester", "ckstart_Z3950" };
                // Four tiles are already chosen, either from the defaults or from what earlier
                // tests applied.
                Assert.All(boxes, n => Assert.True(Get<CheckBox>(f, n).Checked));
                // Ticking a fifth box shows a message box at once, so it runs inside Run; the box
                // is then unticked again.
                Run(() => Get<CheckBox>(f, "ckstart_Join").Checked = true);
                Assert.False(Get<CheckBox>(f, "ckstart_Join").Checked);
                Run(() => Get<CheckBox>(f, "ckstart_clustering").Checked = true);
                Assert.False(Get<CheckBox>(f, "ckstart_clustering").Checked);
                Assert.Contains(messages, m => m.Contains("Only four items can be selected."));
            }
        }

        [Fact]
        public void ChosenEditorFontIsSavedAndShownAgain()
        {
            // The last installed family is taken; Last throws if no fonts are installed.
            string family = new System.Drawing.Text.InstalledFontCollection().Families.Last().Name;
            using (var f = Open())
            {
                ClickLink(Get<LinkLabel>(f, "lnkMarcEditorFont"));
                Run(() => Get<Button>(f, "cmd_editor_set_font").PerformClick(), d =>
                {
                    Get<ComboBox>(d, "lst_lang_font").Text = family;
                    Get<ComboBox>(d, "cmb_global_font_size").Text = "14";
                    Get<Button>(d, "cmdOK").PerformClick();
                });
                var props = Get<ListBox>(f, "lst_font_props");
                // The list holds the family and the size as two separate items.
                Assert.Equal(new object[] { family, "14" }, props.Items.Cast<object>().ToArray());
                Apply(f);
            }
            using (var f = Open())
                Assert.Equal("14", Get<ListBox>(f, "lst_font_props").Items[1]);
        }

        [Fact]
        public void WatcherProfileIsSavedReloadedAndDeleted()
        {
            using (var f = Open())
            {
                Run(() => ClickLink(Get<LinkLabel>(f, "lnkAddWatcher")), d =>
                {
                    Get<TextBox>(d, "txt_Watcher_Name").Text = "Inbox";
                    Get<TextBox>(d, "txt_folder").Text = env.Root;
                    var actions = Get<ComboBox>(d, "cmbActions");
                    // FindIndex gives -1 when no action has that name, which leaves the combo with
                    // no selection.
                    actions.SelectedIndex = actions.Items.Cast<object>().ToList().FindIndex(i => i.ToString().ToLower() == "marcxml => marc");
                    Get<Button>(d, "cmdSelectAction").PerformClick();
                    ((frmBuildWatcherProfile)d).ftp_password = "s3cret";
                    Get<Button>(d, "cmdSave").PerformClick();
                });
                // Each list entry is the profile name, a tab, then the profile file's path.
                Assert.StartsWith("Inbox\t", (string)Get<ListBox>(f, "lstWatcherProfile").Items[0]);
            }
            using (var f = Open())
            {
                var list = Get<ListBox>(f, "lstWatcherProfile");
                Assert.Single(list.Items);
                list.SelectedIndex = 0;
                string name = null, password = null;
                object[] steps = null;
                Run(() => ClickLink(Get<LinkLabel>(f, "lnkEditWatcher")), d =>
                {
                    name = Get<TextBox>(d, "txt_Watcher_Name").Text;
                    password = ((frmBuildWatcherProfile)d).ftp_password;
                    steps = Get<ListBox>(d, "lstProcess").Items.Cast<object>().ToArray();
                    d.Close();
                });
                Assert.Equal("Inbox", name);
                // The chosen action is listed again as the single step "MARCXML" when the profile
                // is reopened.
                Assert.Equal(new object[] { "MARCXML" }, steps);

                // The part after the tab is the profile file on disk.
                string profile = ((string)list.Items[0]).Split('\t')[1];
                Assert.True(File.Exists(profile));
                // The remote folder's password is kept in the profile only in encrypted form.
                Assert.Equal("s3cret", password);
                // The password comes back through the dialog, yet its text does not appear
                // anywhere in the file.
                Assert.DoesNotContain("s3cret", File.ReadAllText(profile));
                // Deleting removes both the file and the list entry.
                ClickLink(Get<LinkLabel>(f, "lnkDeleteWatcher"));
                Assert.False(File.Exists(profile));
                Assert.Empty(list.Items);

                // An entry without a tab is the profile's path itself.
                File.WriteAllText(profile, "");
                list.Items.Add(profile);
                list.SelectedIndex = 0;
                ClickLink(Get<LinkLabel>(f, "lnkDeleteWatcher"));
                Assert.False(File.Exists(profile));
                Assert.Empty(list.Items);
            }
        }

        [Fact]
        public void ChosenSymbolIsInsertedIntoTheEditor()
        {
            using (var editor = new meEditor())
            using (var f = new frmSymbols())
            {
                editor.MarcEditor.Text = "=245  10$aCaf";
                editor.MarcEditor.SelectionStart = editor.MarcEditor.Text.Length;
                // objParent is private; setting it tells the symbols form which editor receives
                // the insert.
                typeof(frmSymbols).GetField("objParent", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, editor);
                f.Show();
                Application.DoEvents();
                Label acute = (Label)f.Controls["_CharC_226"];
                // The label's Tag holds the mnemonic that is inserted, not the symbol itself.
                Assert.Equal("{E2}", acute.Tag);
                Click(acute);
                Get<Button>(f, "cmd_Insert").PerformClick();
                // With the caret at the end, the mnemonic is appended after "Caf".
                Assert.Equal("=245  10$aCaf{E2}", editor.MarcEditor.Text);
            }
        }

        [Fact]
        public void OkAppliesAndAnswersOK()
        {
            DialogResult result = DialogResult.None;
            using (var f = new frmOptions())
            {
                // ShowDialog blocks inside its own modal loop, where the timer hands the form to
                // the handler; result is set when OK closes it.
                Run(() => result = f.ShowDialog(), d =>
                {
                    Get<CheckBox>(d, "ckEnableWatcher").Checked = true;
                    Get<TextBox>(d, "txt_Author").Text = "100$a";
                    // Clicked from the dialog's own loop, so the apply's message box is answered.
                    d.BeginInvoke((Action)(() => Get<Button>(d, "cmd_options_ok").PerformClick()));
                });
            }
            Assert.Equal(DialogResult.OK, result);
            using (var f = Open())
                Assert.Equal("100$a", Get<TextBox>(f, "txt_Author").Text);
        }

        [Fact]
        public void CancelSavesNothing()
        {
            string before;
            using (var f = Open())
            {
                before = Get<TextBox>(f, "txt_Call").Text;
                Get<TextBox>(f, "txt_Call").Text = "099$a";
                Get<Button>(f, "cmd_options_cancel").PerformClick();
            }
            using (var f = Open())
                Assert.Equal(before, Get<TextBox>(f, "txt_Call").Text);
        }

        [Fact]
        public void SelectedZ3950ServerIsStoredForTheILSProfile()
        {
            // Seeds the batch file with two services, ids 1 and 5, and a config id of 6.
            File.WriteAllText(cglobal.mglobal.MEBatchPath(), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<mebatch_db>\n  <config>\n    <id>6</id>\n  </config>\n" +
                "  <service id=\"1\">\n    <name>Local test server</name>\n  </service>\n  <service id=\"5\">\n    <name>Koha catalogue</name>\n  </service>\n</mebatch_db>");
            using (var f = Open())
            {
                ClickLink(Get<LinkLabel>(f, "lnkILSIntegration"));
                Run(() => ClickLink(Get<LinkLabel>(f, "lnkSelectILS")), d =>
                {
                    var list = Get<ListBox>(d, "lst_ils");
                    list.SelectedItem = "Koha catalogue";
                    Get<Button>(d, "cmdSelect").PerformClick();
                });
                // The edit link appears only once a server has been chosen.
                Assert.True(Get<LinkLabel>(f, "lnk_ils_z3950_edit").Visible);
            }
            // The id goes under the selected profile's key ("ils_z3950_id" for the default
            // profile); an earlier test of this class may have selected another profile.
            string profile = "", id = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_default_profile", "default", ref profile);
            // The key is built from the profile name with no separator: "default" gives
            // ils_z3950_id and Annex gives ils_Annexz3950_id.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + (profile == "default" ? "" : profile) + "z3950_id", "", ref id);
            Assert.Equal("5", id);
        }

        [Fact]
        public void Z3950ServerDeletedForANamedILSProfile()
        {
            File.WriteAllText(cglobal.mglobal.MEBatchPath(), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<mebatch_db>\n  <config>\n    <id>6</id>\n  </config>\n" +
                "  <service id=\"1\">\n    <name>Local test server</name>\n  </service>\n  <service id=\"5\">\n    <name>Koha catalogue</name>\n  </service>\n</mebatch_db>");
            // The profile keys are saved first so the finally block can put them back for the
            // other tests in the class.
            string path = cglobal.mglobal.IntegrationConfigPath(), oldProfile = "", oldProfiles = "";
            cglobal.cxmlini.GetSettings(path, "integrations", "ils_default_profile", "default", ref oldProfile);
            cglobal.cxmlini.GetSettings(path, "integrations", "ils_profiles", "default", ref oldProfiles);
            cglobal.cxmlini.SaveSettings(path, "integrations", "ils_profiles", "default;Annex");
            cglobal.cxmlini.SaveSettings(path, "integrations", "ils_default_profile", "Annex");
            try
            {
                using (var f = Open())
                {
                    ClickLink(Get<LinkLabel>(f, "lnkILSIntegration"));
                    Run(() => ClickLink(Get<LinkLabel>(f, "lnkSelectILS")), d =>
                    {
                        Get<ListBox>(d, "lst_ils").SelectedItem = "Koha catalogue";
                        Get<Button>(d, "cmdSelect").PerformClick();
                    });
                    string selected = "";
                    cglobal.cxmlini.GetSettings(path, "integrations", "ils_Annexz3950_id", "", ref selected);
                    Assert.Equal("5", selected);
                    // Run answers the delete's confirmation with Yes.
                    Run(() => ClickLink(Get<LinkLabel>(f, "lnk_ils_delete")));
                }
                var doc = new System.Xml.XmlDocument();
                doc.Load(cglobal.mglobal.MEBatchPath());
                // Service 5 is removed from the batch file, service 1 stays, and the profile's id
                // is set to "-1".
                Assert.Null(doc.SelectSingleNode("/mebatch_db/service[@id='5']"));
                Assert.NotNull(doc.SelectSingleNode("/mebatch_db/service[@id='1']"));
                string id = "";
                cglobal.cxmlini.GetSettings(path, "integrations", "ils_Annexz3950_id", "", ref id);
                Assert.Equal("-1", id);
            }
            finally
            {
                cglobal.cxmlini.SaveSettings(path, "integrations", "ils_default_profile", oldProfile);
                cglobal.cxmlini.SaveSettings(path, "integrations", "ils_profiles", oldProfiles);
            }
        }

        [Fact]
        public void EditorReadsAProfileSavedAsDefaultInAnyCaseFromThePlainKeys()
        {
            // Preferences treat "Default" like "default" (SaveILSProfile writes the plain
            // ils_ keys) and store the profile name as typed in ils_default_profile.
            string path = cglobal.mglobal.IntegrationConfigPath();
            string[] keys = { "ils_enabled", "ils_default_profile", "ils_name" };
            // Earlier values are read with "" as the default, so restoring writes "" for keys that
            // were missing before.
            var old = new string[keys.Length];
            for (int i = 0; i < keys.Length; i++)
                cglobal.cxmlini.GetSettings(path, "integrations", keys[i], "", ref old[i]);
            cglobal.cxmlini.SaveSettings(path, "integrations", "ils_enabled", "1");
            cglobal.cxmlini.SaveSettings(path, "integrations", "ils_default_profile", "Default");
            cglobal.cxmlini.SaveSettings(path, "integrations", "ils_name", "Annex Koha");
            try
            {
                using (var editor = new meEditor(null))
                {
                    editor.Show();
                    Application.DoEvents();
                    // The ILS menu item is expected to show the stored ILS name, read through the
                    // plain keys because "Default" counts as the default profile.
                    Assert.Equal("Annex Koha", Get<ToolStripMenuItem>(editor, "mnu_ILS").Text);
                }
            }
            finally
            {
                for (int i = 0; i < keys.Length; i++)
                    cglobal.cxmlini.SaveSettings(path, "integrations", keys[i], old[i]);
            }
        }

        [Fact]
        public void CustomFileAssociationIsRegisteredAndRemoved()
        {
            // "zzprefs" plus up to four of the GUID's hex letters, a to f, so each run uses its
            // own extension and registry keys.
            string ext = "zzprefs" + new string(Guid.NewGuid().ToString("N").Where(char.IsLetter).Take(4).ToArray());
            try
            {
                using (var f = Open())
                {
                    ClickLink(Get<LinkLabel>(f, "lnkFileAssociations"));
                    Get<TextBox>(f, "txt_file_assoc").Text = "." + ext;
                    Get<RadioButton>(f, "rd_file_assoc_breaker").Checked = true;
                    Run(() => Get<Button>(f, "cmd_file_assoc_save").PerformClick());
                    Assert.Contains(messages, m => m.Contains("Extension has been saved and activated."));
                    // Registered under the current user's classes; the breaker choice gives a
                    // command ending in /b "%1".
                    using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Classes\MarcEdit." + ext + @"\shell\open\command"))
                        Assert.EndsWith("/b \"%1\"", (string)key.GetValue(""));
                    // ConfigDataPath is concatenated directly with the file name, so the path it
                    // returns ends in a separator.
                    Assert.Contains(ext, File.ReadAllLines(cglobal.mglobal.ConfigDataPath() + "extensions.txt"));

                    // Delete is wrapped in Run because it may show a message box.
                    Run(() => Get<Button>(f, "cmd_file_assoc_delete").PerformClick());
                    // Afterwards the extension key must be gone and the extension must be dropped
                    // from extensions.txt.
                    Assert.Null(Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Classes\." + ext));
                    Assert.DoesNotContain(ext, File.ReadAllLines(cglobal.mglobal.ConfigDataPath() + "extensions.txt"));
                }
            }
            finally
            {
                // Both keys are removed even when an assertion failed; missing keys throw, and
                // that is ignored.
                try { Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\." + ext); } catch { }
                try { Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\MarcEdit." + ext); } catch { }
            }
        }

        [Fact]
        public void ILSProfileAddedSelectedAndEnabledReadsBack()
        {
            using (var f = Open())
            {
                ClickLink(Get<LinkLabel>(f, "lnkILSIntegration"));
                Get<CheckBox>(f, "ck_ils_enable").Checked = true;
                Run(() => ClickLink(Get<LinkLabel>(f, "lnkAddProfile")), d =>
                {
                    Get<TextBox>(d, "txtProfileName").Text = "Branch";
                    Get<ComboBox>(d, "cmbILS").Text = "Koha";
                    Get<TextBox>(d, "txtHostname").Text = "http://127.0.0.1:8080";
                    Get<TextBox>(d, "txtPassword").Text = "pw-4711";
                    Get<Button>(d, "cmdSave").PerformClick();
                });
                var list = Get<ListBox>(f, "lstILSProfiles");
                list.SelectedItem = "Branch";
                ClickLink(Get<LinkLabel>(f, "lnkSelectProfile"));
                Apply(f);
            }
            // The password is expected back in the reopened window but not as plain text in the
            // integration file.
            Assert.DoesNotContain("pw-4711", File.ReadAllText(cglobal.mglobal.IntegrationConfigPath()));
            using (var f = Open())
            {
                Assert.True(Get<CheckBox>(f, "ck_ils_enable").Checked);
                Assert.Contains("Branch", Get<ListBox>(f, "lstILSProfiles").Items.Cast<string>());
                Assert.Equal("Branch", Get<Label>(f, "lb_selected_profile").Text);
                Assert.Equal("http://127.0.0.1:8080", Get<TextBox>(f, "txt_ils_hostname").Text);
                Assert.Equal("pw-4711", Get<TextBox>(f, "txt_ils_password").Text);
            }
        }

        [Fact]
        public void AtomPubSwitchedOnWithItsCollectionAndOffAgain()
        {
            using (var f = Open())
            {
                ClickLink(Get<LinkLabel>(f, "lnkMarcEditor"));
                // Clicking the box opens a dialog asking for the collection URL, which is stored
                // as atompub_url in the settings section.
                Run(() => Click(Get<CheckBox>(f, "ckAtomPub")), d =>
                {
                    Get<TextBox>(d, "txtUrl").Text = "http://127.0.0.1:8081/collection";
                    Get<Button>(d, "cmdOK").PerformClick();
                });
                Apply(f);
            }
            string url = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_url", "", ref url);
            Assert.Equal("http://127.0.0.1:8081/collection", url);
            using (var f = Open())
            {
                Assert.True(Get<CheckBox>(f, "ckAtomPub").Checked);
                // Unticking and applying must leave the box unticked on the next open.
                Get<CheckBox>(f, "ckAtomPub").Checked = false;
                Apply(f);
            }
            using (var f = Open())
                Assert.False(Get<CheckBox>(f, "ckAtomPub").Checked);
        }

        // The WorldCat stand-in (stubs/WorldCatService), found above the test folder.
        private static string WorldCatService()
        {
            // Walks from the test's base folder up through each parent; Parent is null at the
            // root, which ends the loop.
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string exe = Path.Combine(dir.FullName, "stubs", "WorldCatService", "bin", "Debug", "net48", "WorldCatService.exe");
                if (File.Exists(exe))
                    return exe;
            }
            throw new FileNotFoundException("WorldCatService.exe");
        }

        [Fact]
        public void OCLCKeysValidatedAgainstTheWorldCatService()
        {
            // Binding to port 0 lets the system pick a free port; the listener stops straight away
            // so the service can bind that port.
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string records = Path.Combine(env.Root, "worldcat.xml");
            // A single MARCXML record for the service to serve.
            File.WriteAllText(records, "<collection xmlns=\"http://www.loc.gov/MARC21/slim\"><record><leader>00000nam a2200000 a 4500</leader>" +
                "<controlfield tag=\"001\">823520553</controlfield><datafield tag=\"245\" ind1=\"1\" ind2=\"0\"><subfield code=\"a\">Building digital libraries</subfield></datafield></record></collection>");
            // The service runs under mono and takes the port and the records file as arguments.
            var psi = new ProcessStartInfo("mono", "\"" + WorldCatService() + "\" " + port + " \"" + records + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process server = Process.Start(psi))
            {
                try
                {
                    // Blocks until the service writes its first line, used as the signal that it
                    // is listening.
                    server.StandardOutput.ReadLine();
                    // Points OCLC API calls at the local service.
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "service_host", "http://127.0.0.1:" + port);
                    using (var f = Open())
                    {
                        ClickLink(Get<LinkLabel>(f, "lnkOCLCAPI"));
                        Get<TextBox>(f, "txtOCLCSearchKey").Text = "searchkey";
                        Get<TextBox>(f, "txtOCLCMetadataKey").Text = "wskey";
                        Get<TextBox>(f, "txtOCLCSecretKey").Text = "secret";
                        Get<TextBox>(f, "txtOCLCprincipalID").Text = "principal";
                        Get<TextBox>(f, "txtOCLCprincipalIDNS").Text = "urn:oclc:wms:da";
                        Get<TextBox>(f, "txt_InstCode").Text = "128807";
                        // Validation reports each key in a message box, answered by Run.
                        Run(() => Get<Button>(f, "cmdValidateKeys").PerformClick());
                    }
                }
                finally
                {
                    // Killed in finally so the process never outlives a failed test.
                    server.Kill();
                }
            }
            Assert.Contains(messages, m => m.Contains("Your OCLC Search API Key was validated."));
            Assert.Contains(messages, m => m.Contains("Your OCLC Metadata API Key was validated."));
            string validated = "";
            // A successful validation stores IsValidate as "1".
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "IsValidate", "", ref validated);
            Assert.Equal("1", validated);
        }
    }
}
