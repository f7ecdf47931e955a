/*
 * Exercises the shared core objects cglobal.mglobal and cglobal.cxmlini against files in a
 * throwaway folder. It covers reading and writing XML settings, moving nodes between config files,
 * batch database ids, encryption round trips, temp files, dialog setup, the recent-program list,
 * menu search, embedded resources and the first-run copy of shipped settings. Each test gets a
 * fresh folder under the system temp path. The constructor points XDG_CONFIG_HOME at that folder
 * before replacing both globals, so every user-data path resolves inside it, and Dispose restores
 * the old variable and deletes the folder. Private members are reached through reflection.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MarcEdit;
using Xunit;

namespace MarcEdit.Tests
{
    // Path functions read the user's data folder through XDG_CONFIG_HOME, which these tests point
    // at a folder of their own, so the collection runs apart from the others.
    [CollectionDefinition("ProgramCore", DisableParallelization = true)]
    public class ProgramCoreCollection { }

    [Collection("ProgramCore")]
    public class ProgramCoreTests : IDisposable
    {
        /// <summary>
        /// A GUID in N format (32 hex digits, no dashes) makes each folder unique, and xUnit builds
        /// a new instance for every test, so no two tests share a folder.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "core_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read once at construction so Dispose can put the variable back; a null here means it was
        /// unset, and setting null again removes it.
        /// </summary>
        private readonly string oldXdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public ProgramCoreTests()
        {
            Directory.CreateDirectory(root);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            // Fresh instances replace the shared globals after XDG_CONFIG_HOME is set, so nothing
            // an earlier test's objects held carries into this one.
            cglobal.mglobal = new mglobal();
            cglobal.cxmlini = new cxmlini();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldXdg);
            // Errors are swallowed so a file still held open cannot fail the test during cleanup.
            try { Directory.Delete(root, true); } catch { }
        }

        /// <summary>
        /// Writes the XML to a uniquely named file in the test folder and returns its path, so each
        /// test edits a config of its own.
        /// </summary>
        private string Config(string xml)
        {
            string f = Path.Combine(root, Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(f, xml);
            return f;
        }

        [Fact]
        public void Settings_SavedAndReadBack_MissingKeyGivesDefault()
        {
            // The file has a settings section with an open key but no xslt section, so the second
            // save also shows SaveSettings creating a section and key that were absent.
            string f = Config("<appsettings><settings><open>x</open></settings></appsettings>");
            Assert.True(cglobal.cxmlini.SaveSettings(f, "settings", "open", "/data/in.mrc"));
            Assert.True(cglobal.cxmlini.SaveSettings(f, "xslt", "marcxml", "a.xsl"));

            string s = "";
            cglobal.cxmlini.GetSettings(f, "settings", "open", "", ref s);
            Assert.Equal("/data/in.mrc", s);
            cglobal.cxmlini.GetSettings(f, "xslt", "marcxml", "", ref s);
            Assert.Equal("a.xsl", s);
            // recordsperpage is absent, so GetSettings returns false but still writes the given
            // default, 100, into the ref argument.
            Assert.False(cglobal.cxmlini.GetSettings(f, "settings", "recordsperpage", "100", ref s));
            Assert.Equal("100", s);
        }

        [Fact]
        public void Encrypt_ThenDecrypt_GivesTheValueBack()
        {
            // The value holds a space, an @ and the non-ASCII ö, so the round trip also covers
            // text encoding, not only the cipher.
            string secret = cglobal.mglobal.Encrypt("p@ss wörd", "ENCRYPTION_KEY_PLACEHOLDER");
            Assert.NotEqual("p@ss wörd", secret);
            Assert.Equal("p@ss wörd", cglobal.mglobal.Decrypt(secret, "ENCRYPTION_KEY_PLACEHOLDER"));
            // A wrong key mostly fails the padding check (""), but one time in about 256 the
            // padding happens to be valid and other bytes come back; never the value.
            Assert.NotEqual("p@ss wörd", cglobal.mglobal.Decrypt(secret, "another key"));
        }

        [Fact]
        public void TempFile_IsMadeInTheTempFolder_AndCleanedWithTmpColl()
        {
            // The file lands under <root>/marcedit7/temp, which shows the user data folder is
            // XDG_CONFIG_HOME plus marcedit7.
            string f = cglobal.mglobal.GenerateTempFile(".mrk");
            Assert.True(File.Exists(f));
            Assert.StartsWith(Path.Combine(root, "marcedit7", "temp"), f);
            Assert.EndsWith(".mrk", f);

            // The generated file is gone after TmpColl.Delete, which shows GenerateTempFile
            // registered it there.
            cglobal.TmpColl.Delete();
            Assert.False(File.Exists(f));
        }

        [Fact]
        public void FileDialogs_TakeFiltersAsCallersPassThem()
        {
            // SetDialog is not public, so it is fetched by reflection. The arguments are the
            // dialog, a start path, a filter, a default-extension pattern, a filter index and a
            // text.
            MethodInfo set = typeof(mglobal).GetMethod("SetDialog", BindingFlags.Instance | BindingFlags.NonPublic);
            string dir = Path.Combine(root, "in");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "a.mrc"), "");

            using (SaveFileDialog save = new SaveFileDialog())
            {
                // meEditor's compile: a preset of 3 picks the UTF-8 entry.
                set.Invoke(cglobal.mglobal, new object[] { save, dir, "MARC Files (*.mrc)|*.mrc|MARC-8 MARC File (*.mrc)|*.mrc|UTF-8 MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*", "*.mrc", 3, "Save File" });
                Assert.Equal(3, save.FilterIndex);
                // The pattern *.mrc is reduced to the bare extension mrc, with the star and dot
                // stripped.
                Assert.Equal("mrc", save.DefaultExt);
                Assert.Equal(dir, save.InitialDirectory);
            }
            using (OpenFileDialog open = new OpenFileDialog())
            {
                // TCPExport passes a bare ".mrc" and the executable's path.
                set.Invoke(cglobal.mglobal, new object[] { open, Path.Combine(dir, "a.mrc"), ".mrc", "*.mrc", 1, "Select File to Transfer:" });
                // A filter with no pipe is expanded into a display-and-pattern pair, here
                // .mrc|*.mrc. FileDialog.Filter rejects a value without one.
                Assert.Equal(".mrc|*.mrc", open.Filter);
                // A start path that names a file is split: its folder becomes InitialDirectory and
                // its name becomes FileName.
                Assert.Equal(dir, open.InitialDirectory);
                Assert.Equal("a.mrc", open.FileName);
            }
        }

        [Fact]
        public void IntegrationNodes_MoveFromConfigToIntegrations()
        {
            // The config holds ils_enabled beside another key, x, plus an oclcapi section. Both
            // are moved into an empty integrations file, and x must stay behind.
            string config = Config("<appsettings><settings><ils_enabled>1</ils_enabled><x>2</x></settings><oclcapi><searchkey>k</searchkey></oclcapi></appsettings>");
            string integ = Config("<appsettings></appsettings>");
            string xml;

            // An empty key makes ReturnNode return the whole oclcapi section as XML, which is
            // appended unchanged below.
            cglobal.cxmlini.ReturnNode(config, "oclcapi", "", out xml);
            Assert.True(cglobal.cxmlini.AppendNode(integ, "appsettings", xml));
            Assert.True(cglobal.cxmlini.DeleteConfigNode(config, "oclcapi"));
            // The parent path is given here with a leading slash and earlier without one. This
            // creates the integrations element that the next append targets.
            cglobal.cxmlini.AppendNode(integ, "/appsettings", "<integrations></integrations>");
            cglobal.cxmlini.ReturnNode(config, "settings", "ils_enabled", out xml);
            cglobal.cxmlini.AppendNode(integ, "appsettings/integrations", xml);
            // The section name plus an XPath to one child removes only ils_enabled, which is why x
            // still exists at the last assertion.
            cglobal.cxmlini.DeleteConfigNodeAdvanced(config, "settings", "settings/ils_enabled");

            string s = "";
            cglobal.cxmlini.GetSettings(integ, "oclcapi", "searchkey", "", ref s);
            Assert.Equal("k", s);
            // The moved value is read back from the integrations section, so the appended XML kept
            // its element name and text.
            cglobal.cxmlini.GetSettings(integ, "integrations", "ils_enabled", "", ref s);
            Assert.Equal("1", s);
            Assert.False(cglobal.cxmlini.ReturnNode(config, "oclcapi", "", out xml));
            Assert.False(cglobal.cxmlini.ReturnNode(config, "settings", "ils_enabled", out xml));
            Assert.True(cglobal.cxmlini.ReturnNode(config, "settings", "x", out xml));
        }

        [Fact]
        public void BatchIds_NextIdSkipsUsedOnes_AndDatabaseIsDeleted()
        {
            string db = Config("<mebatch_db><config><id>2</id></config><service id=\"1\"><name>a</name></service><service id=\"4\"><name>b</name></service></mebatch_db>");

            Assert.True(cglobal.cxmlini.BatchIdExists(db, "service[@id='4']"));
            // The services use ids 1 and 4 and the stored id is 2, yet the answer is 5, one past
            // the highest id in use.
            Assert.Equal(5, cglobal.cxmlini.BatchGetNextAvailableId(db, true));
            // This call still returns 5, so the true call did not advance anything. This false
            // call does, which is why the next one gives 6.
            Assert.Equal(5, cglobal.cxmlini.BatchGetNextAvailableId(db, false));
            Assert.Equal(6, cglobal.cxmlini.BatchGetNextAvailableId(db, false));

            // BatchDeleteDatabase takes the bare id and removes only that service element; service
            // 1 remains.
            Assert.True(cglobal.cxmlini.BatchDeleteDatabase(db, "4"));
            Assert.False(cglobal.cxmlini.BatchIdExists(db, "service[@id='4']"));
            Assert.True(cglobal.cxmlini.BatchIdExists(db, "service[@id='1']"));
        }

        [Fact]
        public void RecentPrograms_LastUsedComesFirst_OncePerTool()
        {
            // Each entry is a form type name and a label. Saving the same tool again keeps one
            // entry, takes the newer label and puts it first.
            cglobal.mglobal.SaveRecentPrograms(new string[] { "frmMARCJoin", "Join" });
            cglobal.mglobal.SaveRecentPrograms(new string[] { "meEditor", "MarcEditor" });
            cglobal.mglobal.SaveRecentPrograms(new string[] { "frmMARCJoin", "Join Records" });

            var recent = cglobal.mglobal.GetRecentPrograms();
            // Key order is what is checked here: the tool used last leads, and frmMARCJoin appears
            // once although it was saved twice.
            Assert.Equal(new[] { "frmMARCJoin", "meEditor" }, new System.Collections.Generic.List<string>(recent.Keys));
            Assert.Equal("Join Records", recent["frmMARCJoin"]);
        }

        [Fact]
        public void HelpSearch_EnterLendsTheMenuEntry_AndClosingGivesItBack()
        {
            using (Form f = new Form())
            {
                MenuStrip menu = new MenuStrip();
                ToolStripMenuItem file = new ToolStripMenuItem("&File");
                ToolStripMenuItem open = new ToolStripMenuItem("&Open Record");
                file.DropDownItems.Add(new ToolStripMenuItem("New"));
                file.DropDownItems.Add(open);
                menu.Items.Add(file);
                ToolStripComboBox box = new ToolStripComboBox();
                menu.Items.Add(box);
                f.Controls.Add(menu);
                System.Collections.Hashtable hash = new System.Collections.Hashtable();
                var list = new System.Collections.Generic.List<string>();
                ContextMenuStrip strip = new ContextMenuStrip();
                ToolStripMenuItem holder = new ToolStripMenuItem();

                // Walks the menu and fills list with item texts stripped of the & access marker,
                // and hash with what the Enter lookup below uses to find the item.
                cglobal.mglobal.Help_Initialize_Search(ref menu, ref hash, ref list);
                Assert.Contains("Open Record", list);

                // The typed text differs in case from the entry, and the match still succeeds.
                box.Text = "open record";
                cglobal.mglobal.Help_KeyDownEvent(ref box, ref hash, ref strip, ref holder, new KeyEventArgs(Keys.Enter));
                // Enter moves the matching item into the context strip, so its Owner becomes the
                // strip, and holder keeps what is needed to return it.
                Assert.Same(strip, open.Owner);

                strip.Close();
                // After the strip closes, Help_Update_Parent returns the item to the File
                // drop-down at its old index, 1, after New.
                cglobal.mglobal.Help_Update_Parent(ref holder, ref strip);
                Assert.Same(file.DropDown, open.Owner);
                Assert.Equal(1, file.DropDownItems.IndexOf(open));
            }
        }

        [Fact]
        public void Resources_EveryDesignerEntryAndEmbeddedImageLoads()
        {
            Type res = typeof(mglobal).Assembly.GetType("MarcEdit.Properties.Resources");
            // The designer-made Resources class exposes non-public static properties. Every one
            // except the ResourceManager and culture properties must return a value, and a failure
            // names the property.
            foreach (PropertyInfo p in res.GetProperties(BindingFlags.Static | BindingFlags.NonPublic))
            {
                if (p.PropertyType != typeof(System.Resources.ResourceManager) && p.PropertyType != typeof(System.Globalization.CultureInfo))
                    Assert.True(p.GetValue(null) != null, p.Name);
            }

            using (PictureBox pb = new PictureBox())
            {
                // The image is read from the assembly's embedded resource by its full name.
                cglobal.mglobal.LoadEmbeddedImage(pb, "MarcEdit.Secure.png");
                Assert.NotNull(pb.Image);
            }
        }

        [Fact]
        public void FirstRun_CopiesTheShippedSettingsIntoTheUserFolder()
        {
            // clsMigrations is not public, so it is created through Activator with nonPublic true
            // and PrepUserDataForRun is invoked by reflection. The checks below show it copies
            // settings, integrations, the batch database, the task list and normal.mot into the
            // new user folder.
            object migrations = Activator.CreateInstance(typeof(mglobal).Assembly.GetType("MarcEdit.clsMigrations"), true);
            migrations.GetType().GetMethod("PrepUserDataForRun", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(migrations, null);

            Assert.True(File.Exists(cglobal.mglobal.XMLPath()));
            Assert.True(File.Exists(cglobal.mglobal.IntegrationConfigPath()));
            Assert.True(File.Exists(cglobal.mglobal.MEBatchPath()));
            // TaskDataPath(true) returns a prefix that a file suffix is appended to, not a folder.
            Assert.True(File.Exists(cglobal.mglobal.TaskDataPath(true) + "_tasks.txt"));
            Assert.True(File.Exists(cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "normal.mot"));

            string s = "";
            // The shipped settings start with the first-run flag set, so the wizard runs next.
            Assert.True(cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "default", "firstrun", "", ref s));
            Assert.Equal("true", s);
            // The shipped batch database's first service points at the local loopback address.
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='1']", "host", "", ref s);
            Assert.Equal("127.0.0.1", s);
        }
    }
}
