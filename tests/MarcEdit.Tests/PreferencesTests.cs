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
    /// A user data folder of its own with small settings files, and a process named like this
    /// one without a window, which the apply takes for a running watcher: with the watcher box
    /// ticked it then neither launches nor stops one.
    /// </summary>
    public sealed class PreferencesEnv : IDisposable
    {
        internal readonly string Root = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N"));
        private readonly Process watcher;

        public PreferencesEnv()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Root);
            cglobal.mglobal = new mglobal();
            cglobal.cxmlini = new cxmlini();
            Directory.CreateDirectory(cglobal.mglobal.ConfigDataPath());
            File.WriteAllText(cglobal.mglobal.XMLPath(), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<appsettings>\n  <settings>\n  </settings>\n</appsettings>");
            File.WriteAllText(cglobal.mglobal.IntegrationConfigPath(), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<appsettings>\n  <oclcapi>\n  </oclcapi>\n  <integrations>\n  </integrations>\n</appsettings>");
            File.WriteAllText(cglobal.mglobal.LangPath6("language_files.txt"), "English\tenglish.xml\n");
            File.WriteAllText(cglobal.mglobal.LangPath6("english.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<marcedit>\n</marcedit>\n");

            string name = Process.GetCurrentProcess().ProcessName;
            string fake = Path.Combine(Root, name);
            File.Copy("/bin/sleep", fake);
            watcher = Process.Start(new ProcessStartInfo(fake, "600") { UseShellExecute = false });
            for (int i = 0; i < 50 && !cglobal.mglobal.IsWatcherRunning(); i++)
                System.Threading.Thread.Sleep(20);
        }

        public void Dispose()
        {
            try { watcher.Kill(); } catch { }
            try { Directory.Delete(Root, true); } catch { }
        }
    }

    public class PreferencesTests : IClassFixture<PreferencesEnv>
    {
        private readonly PreferencesEnv env;
        private readonly List<string> messages = new List<string>();

        public PreferencesTests(PreferencesEnv env)
        {
            this.env = env;
        }

        private static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        private static void Click(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        private static void ClickLink(LinkLabel l)
        {
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(l, new object[] { new LinkLabelLinkClickedEventArgs(l.Links.Count > 0 ? l.Links[0] : null) });
        }

        // Runs act, answering message boxes (their text is kept) and handing any other modal
        // window that opens to dialog(form) once.
        private void Run(Action act, Action<Form> dialog = null)
        {
            var seen = new HashSet<Form>();
            Exception failure = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!f.Modal || !f.Visible || seen.Contains(f))
                        continue;
                    seen.Add(f);
                    if (f.GetType().Name.Contains("MessageBox"))
                    {
                        // The message box draws its text itself; it is kept in a field.
                        messages.Add(string.Join(" ", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                            .Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(f))));
                        f.Close();
                    }
                    else if (dialog != null)
                    {
                        try { dialog(f); }
                        catch (Exception err) { failure = err; f.Close(); }
                    }
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Dispose(); }
            if (failure != null)
                throw failure;
        }

        private frmOptions Open()
        {
            var f = new frmOptions();
            f.Show();
            Application.DoEvents();
            // Ticked, with a watcher taken as running, so the apply leaves processes alone.
            Get<CheckBox>(f, "ckEnableWatcher").Checked = true;
            return f;
        }

        private void Apply(frmOptions f)
        {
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
                ClickLink(Get<LinkLabel>(f, "lnkOCLCAPI"));
                Get<TextBox>(f, "txtOCLCSearchKey").Text = "wskey-123";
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
                Assert.Equal("wskey-123", Get<TextBox>(f, "txtOCLCSearchKey").Text);
            }
        }

        [Fact]
        public void RenamedStartTileShowsOnTheMainWindow()
        {
            using (var f = Open())
            {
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
                typeof(frmMain).GetMethod("SetStartButtons", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null);
                var links = new[] { "lnkUserDefined1", "lnkUserDefined2", "lnkUserDefined3", "lnkUserDefined4" }.Select(n => Get<LinkLabel>(main, n));
                Assert.Contains(links, l => l.Text == "Browse SQL" && (string)l.Tag == "Explorer");
            }
        }

        [Fact]
        public void FifthStartTileIsRefused()
        {
            using (var f = Open())
            {
                var boxes = new[] { "ckstart_delimited", "ckstart_Explorer", "ckstart_Harvester", "ckstart_Z3950" };
                Assert.All(boxes, n => Assert.True(Get<CheckBox>(f, n).Checked));
                Run(() => Get<CheckBox>(f, "ckstart_Join").Checked = true);
                Assert.False(Get<CheckBox>(f, "ckstart_Join").Checked);
                Assert.Contains(messages, m => m.Contains("Only four items can be selected."));
            }
        }

        [Fact]
        public void ChosenEditorFontIsSavedAndShownAgain()
        {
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
                Assert.Equal(new object[] { family, "14" }, props.Items.Cast<object>().ToArray());
                Apply(f);
            }
            using (var f = Open())
                Assert.Equal("14", Get<ListBox>(f, "lst_font_props").Items[1]);
        }

        [Fact]
        public void WatcherProfileIsSavedAndReloaded()
        {
            using (var f = Open())
            {
                Run(() => ClickLink(Get<LinkLabel>(f, "lnkAddWatcher")), d =>
                {
                    Get<TextBox>(d, "txt_Watcher_Name").Text = "Inbox";
                    Get<TextBox>(d, "txt_folder").Text = env.Root;
                    var actions = Get<ComboBox>(d, "cmbActions");
                    actions.SelectedIndex = actions.Items.Cast<object>().ToList().FindIndex(i => i.ToString().ToLower() == "marcxml => marc");
                    Get<Button>(d, "cmdSelectAction").PerformClick();
                    Get<Button>(d, "cmdSave").PerformClick();
                });
                Assert.StartsWith("Inbox\t", (string)Get<ListBox>(f, "lstWatcherProfile").Items[0]);
            }
            using (var f = Open())
            {
                var list = Get<ListBox>(f, "lstWatcherProfile");
                Assert.Single(list.Items);
                list.SelectedIndex = 0;
                string name = null;
                object[] steps = null;
                Run(() => ClickLink(Get<LinkLabel>(f, "lnkEditWatcher")), d =>
                {
                    name = Get<TextBox>(d, "txt_Watcher_Name").Text;
                    steps = Get<ListBox>(d, "lstProcess").Items.Cast<object>().ToArray();
                    d.Close();
                });
                Assert.Equal("Inbox", name);
                Assert.Equal(new object[] { "MARCXML" }, steps);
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
                typeof(frmSymbols).GetField("objParent", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, editor);
                f.Show();
                Application.DoEvents();
                Label acute = (Label)f.Controls["_CharC_226"];
                Assert.Equal("{E2}", acute.Tag);
                Click(acute);
                Get<Button>(f, "cmd_Insert").PerformClick();
                Assert.Equal("=245  10$aCaf{E2}", editor.MarcEditor.Text);
            }
        }
    }
}
