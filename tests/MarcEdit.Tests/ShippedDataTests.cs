/*
 * Checks jobs that read the settings and data files the program ships, on a user's first start.
 * ShippedDataEnv points XDG_CONFIG_HOME and XDG_DATA_HOME at a new temp folder and then runs the
 * program's PrepareRun, so the shipped files are in place before any test runs. xUnit builds this
 * fixture once for the ShippedData collection and disposes it after the collection's last test.
 * Each test calls a form's handlers by reflection inside MainWindowTests.Opened, which gathers
 * message-box text into messages and can answer dialogs, and then asserts on what the job wrote or
 * showed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MarcEdit;
using Xunit;

namespace MarcEdit.Tests
{
    /// <summary>
    /// A new user's data folder (under XDG_CONFIG_HOME) filled by the program's own start from what it
    /// ships, and a task store of its own (XDG_DATA_HOME).
    /// </summary>
    public sealed class ShippedDataEnv : IDisposable
    {
        /// <summary>
        /// A new folder on every run, named by a GUID in N form (32 hex digits, no dashes), so no
        /// two runs share a data folder.
        /// </summary>
        internal readonly string Root = Path.Combine(Path.GetTempPath(), "shipped-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The values from before the fixture, which Dispose puts back; if a value was null,
        /// SetEnvironmentVariable with null removes the variable again.
        /// </summary>
        private readonly string oldXdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public ShippedDataEnv()
        {
            // Only the config folder is created here; nothing in this fixture creates the data
            // folder.
            Directory.CreateDirectory(Path.Combine(Root, "config"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
            // PrepareRun is static and called with no arguments, after the variables point at the
            // new folders. Its messages go to a throwaway list, so each test's own list starts
            // empty.
            MainWindowTests.Opened(() => MainWindowTests.Call(MainWindowTests.ProgramType, null, "PrepareRun"), new List<string>());
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldXdg);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
            // Clean-up errors, such as a file still held open, are ignored so they cannot fail the
            // run.
            try { Directory.Delete(Root, true); } catch { }
        }
    }

    /// <summary>
    /// Parallel runs are turned off because the fixture changes process-wide environment variables
    /// that tests running at the same time could read.
    /// </summary>
    [CollectionDefinition("ShippedData", DisableParallelization = true)]
    public class ShippedDataCollection : ICollectionFixture<ShippedDataEnv> { }

    /// <summary>
    /// Jobs that read a settings or data file the program ships, on a first start.
    /// </summary>
    [Collection("ShippedData")]
    public class ShippedDataTests
    {
        /// <summary>
        /// Searches instance members of any visibility but not statics, so Field reads only
        /// per-object fields.
        /// </summary>
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly ShippedDataEnv env;
        /// <summary>
        /// xUnit makes a new instance of the test class for each test, so each test starts with an
        /// empty message list.
        /// </summary>
        private readonly List<string> messages = new List<string>();

        public ShippedDataTests(ShippedDataEnv env)
        {
            this.env = env;
        }

        /// <summary>
        /// Calls a form's event handler by name, passing null as both the sender and the event
        /// args.
        /// </summary>
        private static void Click(object form, string handler)
        {
            MainWindowTests.Call(form.GetType(), form, handler, null, null);
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        private string Write(string name, string text)
        {
            string path = Path.Combine(env.Root, name);
            // UTF-8 with no byte-order mark, so the file starts with its own first characters,
            // such as =LDR or the XML declaration.
            File.WriteAllText(path, text, new UTF8Encoding(false));
            return path;
        }

        private meEditor Editor(string file)
        {
            meEditor editor = new meEditor(null);
            // Showing and loading run inside Opened so that any message from the load is gathered
            // in messages, which the tests then check.
            MainWindowTests.Opened(() => { editor.Show(); editor.LoadFile(file); }, messages, null, editor);
            return editor;
        }

        [Fact]
        public void MacroManager_CreateNewMacro_CopiesTheShippedTemplate()
        {
            using (var manager = new frmMacroManager())
            {
                // The answer fills the name dialog's only text box, presses its accept button and
                // returns true to mark the dialog as handled.
                MainWindowTests.Opened(() => Click(manager, "lnkNew_LinkClicked"), messages, d =>
                {
                    d.Controls.OfType<TextBox>().Single().Text = "Fix titles";
                    d.AcceptButton.PerformClick();
                    return true;
                });
                // Single fails the test unless the new macro is the only row, so the list must
                // start empty in the fresh data folder.
                ListViewItem row = Field<ListView>(manager, "lstMacros").Items.Cast<ListViewItem>().Single();
                Assert.Equal("Fix titles", row.Text);
                // The second column holds a file path, and that file must exist on disk once the
                // macro is created.
                Assert.True(File.Exists(row.SubItems[1].Text));
            }
        }

        [Fact]
        public void Editor_OpensAModsFile_ThroughTheShippedStylesheet()
        {
            // A minimal MODS record with one title and one personal name, which the editor must
            // turn into MARC text when it opens the file.
            string mods = Write("book.xml", "<?xml version=\"1.0\"?>\n<modsCollection xmlns=\"http://www.loc.gov/mods/v3\"><mods>" +
                "<titleInfo><title>Harbour lights</title></titleInfo><name type=\"personal\"><namePart>Reed, Ann</namePart></name></mods></modsCollection>");
            using (meEditor editor = Editor(mods))
            {
                Assert.Empty(messages);
                // The tag is followed by two spaces, the same layout as the .mrk lines the other
                // tests write; the title arrives as subfield a.
                Assert.Contains("=245  ", editor.rtxt_Edit.Text);
                Assert.Contains("$aHarbour lights", editor.rtxt_Edit.Text);
                // Marks the text as unchanged before Dispose closes the editor.
                editor.txt_change = false;
            }
        }

        [Fact]
        public void BibframeLink_SelectsBibframeToMarcXml_WhichReadsBackTheTestbedOutput()
        {
            // The asserts at the end look for 001 as bf1, and for Reed, Ann and Harbour lights
            // without the trailing period and slash they carry here.
            string mrk = Write("rec.mrk", "=LDR  00000nam  2200000   4500\r\n=001  bf1\r\n=100  1\\$aReed, Ann.\r\n=245  10$aHarbour lights /$cAnn Reed.\r\n\r\n");
            string mrc = Path.Combine(env.Root, "rec.mrc"), rdf = Path.Combine(env.Root, "rec.rdf"), xml = Path.Combine(env.Root, "back.xml");
            // Compiles the mnemonic file into binary MARC at mrc; both paths are passed by ref and
            // err is not checked.
            new mengine60.mengine60().ReadMnemonic(ref mrk, ref mrc, out int err);

            var bibframe = new frmBibframe();
            // The link handler opens a tools window instead of returning one, so the test finds it
            // among the open forms; Single fails if there is none or more than one.
            Click(bibframe, "lnkBibFrame_LinkClicked");
            frmTools tools = Application.OpenForms.OfType<frmTools>().Single();
            using (tools)
            {
                // The link must preselect the to-MARCXML entry; the test then switches to
                // from-MARC to make the RDF it needs as input.
                Assert.Equal("BIBFRAME2: to MARCXML", tools.lst_XML.SelectedItem);
                tools.lst_XML.SelectedItem = "BIBFRAME2: from MARC";
                tools.txtSource.Text = mrc;
                tools.txtDest.Text = rdf;
                MainWindowTests.Opened(() => Click(tools, "cmdExecute_Click"), messages);
                // For the second pass, the list entry at index 7 is selected, the RDF just written
                // is the source and xml is the destination.
                tools.lst_XML.SelectedIndex = 7;
                tools.txtSource.Text = rdf;
                tools.txtDest.Text = xml;
                MainWindowTests.Opened(() => Click(tools, "cmdExecute_Click"), messages);
            }
            string back = File.ReadAllText(xml);
            Assert.Contains("<marc:controlfield tag=\"001\">bf1</marc:controlfield>", back);
            Assert.Contains("<marc:subfield code=\"a\">Reed, Ann</marc:subfield>", back);
            Assert.Contains("<marc:subfield code=\"a\">Harbour lights</marc:subfield>", back);
        }

        [Fact]
        public void ScheduleOaiJob_OpensTheShippedTaskAndRegistersIt()
        {
            List<string> opened;
            // The using covers only the assignment, so the main window is disposed as soon as the
            // menu job and its dialogs finish, before the asserts run.
            using (var main = new frmMain())
                opened = MainWindowTests.Opened(() => Click(main, "scheduleOAIJobToolStripMenuItem_Click"), messages, d =>
                {
                    // Presses the first button labelled OK in the dialog that opens, accepting the
                    // task as shown.
                    d.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    return true;
                });
            Assert.Empty(messages);
            Assert.Contains("TaskEditDialog", opened);
            // The task is read back from the store as a file named after the template, so
            // registering it must have written it there.
            string task = File.ReadAllText(Path.Combine(Microsoft.Win32.TaskScheduler.TaskService.StorePath, "MarcEdit OAI Template.xml"));
            Assert.Contains("<CalendarTrigger>", task);
            Assert.Contains("<Command>MarcEdit.exe</Command>", task);
        }

        [Fact]
        public void EditorInternationalShortcuts_ShowsTheShippedPage()
        {
            using (meEditor editor = Editor(Write("one.mrk", "=LDR  00000nam  2200000   4500\r\n=245  10$aOne.\r\n\r\n")))
            {
                // The shortcuts item opens the keyboard page as a separate form, which the test
                // finds by type.
                Click(editor, "toolStripMenuItem54_Click");
                frmVirtualKeyboard page = Application.OpenForms.OfType<frmVirtualKeyboard>().Single();
                string text = Field<TextBox>(page, "txtPage").Text;
                // The page is closed before the asserts, so a failing assert cannot leave it open
                // for the next test.
                page.Close();
                Assert.Contains("Shift+[", text);
                Assert.Contains("Enter, Tab, Space", text);
            }
        }

        [Fact]
        public void RdaHelper_ExpandsWithTheShippedAbbreviations()
        {
            // Field 300 holds two abbreviations: p. in subfield a and ill. in subfield b.
            using (meEditor editor = Editor(Write("rda.mrk", "=LDR  00000nam  2200000   4500\r\n=300  \\\\$a200 p. :$bill.\r\n\r\n")))
            using (var rda = new frmRDA { pCaller = editor })
            {
                // Only tag 300 is to be processed.
                rda.txtFields.Text = "300";
                MainWindowTests.Opened(() => Click(rda, "cmdProcess_Click"), messages);
                // Worked example: 200 p. becomes 200 pages and $bill. becomes $billustrations,
                // with each period removed along with its abbreviation; these two changes are the
                // count the message reports.
                Assert.Contains("=300  \\\\$a200 pages :$billustrations", editor.rtxt_Edit.Text);
                Assert.Contains(messages, m => m.Contains("2 abbreviation(s) expanded."));
                editor.txt_change = false;
            }
        }
    }
}
