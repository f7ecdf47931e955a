/*
 * Opens the record editor on a two-record mnemonic text and drives the windows that edit it in
 * bulk: batch edits, find and replace, task recording and replay, and OpenRefine export and
 * import. It also posts a record to a local AtomPub server. The constructor points XDG_CONFIG_HOME
 * at a fresh temp folder and replaces the cglobal settings objects so their paths are read from
 * there, and it writes an empty settings file. Dispose restores the variable and deletes the
 * folder. Each test builds its own editor with Editor and checks the editor text, split into lines
 * by Lines.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using MarcEdit;
using Xunit;

namespace MarcEdit.Tests
{
    /// <summary>
    /// The windows the record editor opens for its batch jobs: batch edits, find/replace, tasks,
    /// OpenRefine export/import and AtomPub publishing, each driven on an editor holding two records.
    /// </summary>
    // The user's data folder (settings, tasks) is read through XDG_CONFIG_HOME, which these tests
    // point at a folder of their own, so they run in the collection that does the same.
    [Collection("ProgramCore")]
    public class EditorFormsTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "forms_" + Guid.NewGuid().ToString("N"));
        private readonly string oldXdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public EditorFormsTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            // The cglobal objects are recreated after the variable is set, so their data paths
            // resolve under root rather than the user's folder.
            cglobal.mglobal = new mglobal();
            cglobal.cxmlini = new cxmlini();
            Directory.CreateDirectory(cglobal.mglobal.ConfigDataPath());
            // An empty settings element gives every setting read during the tests its default.
            File.WriteAllText(cglobal.mglobal.XMLPath(), "<appsettings><settings></settings></appsettings>");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldXdg);
            try { Directory.Delete(root, true); } catch { }
        }

        /// <summary>
        /// Record one has a 100 and a 245 $c. Record two has no 100 and has a 500, so "add if
        /// missing", delete and copy each touch only one record.
        /// </summary>
        private const string Records =
            "=LDR  00000nam\\\\2200000\\\\\\4500\r\n=001  one\r\n=100  1\\$aSmith, John.\r\n=245  10$aFirst title$cby Smith.\r\n\r\n" +
            "=LDR  00000nam\\\\2200000\\\\\\4500\r\n=001  two\r\n=245  00$aSecond title.\r\n=500  \\\\$aA note.\r\n\r\n";

        private static meEditor Editor(string text = Records)
        {
            var editor = new meEditor(null);
            // The text is set on the editor's box directly; the editor is never shown.
            editor.rtxt_Edit.Text = text;
            return editor;
        }

        private static string[] Lines(meEditor editor)
        {
            return editor.rtxt_Edit.Text.Replace("\r\n", "\n").Split('\n');
        }

        private static frmBatchEdit Batch(meEditor editor)
        {
            // SuppressMessages keeps the batch window from raising message boxes during the run.
            return new frmBatchEdit(editor) { SuppressMessages = true };
        }

        [Theory]
        [InlineData("add", "=590  \\\\$aLocal.", 2)]
        [InlineData("add_if_missing", "=500  \\\\$aAdded.", 1)]
        [InlineData("delete", "=500  \\\\$aA note.", 0)]
        [InlineData("subfield", "=245  10$aFIRST TITLE$cby Smith.", 1)]
        [InlineData("subfield_remove", "=245  10$aFirst title", 1)]
        [InlineData("indicator", "=245  04$aSecond title.", 1)]
        [InlineData("copy", "=700  1\\$aSmith, John.", 1)]
        [InlineData("swap", "=246  \\\\$aFirst title", 1)]
        [InlineData("editfield", "=245  10$aFirst title$cby J. Smith.", 1)]
        public void BatchEditOfEachKindChangesTheEditorsRecords(string kind, string line, int times)
        {
            var editor = Editor();
            var batch = Batch(editor);
            switch (kind)
            {
                case "add": batch.PopulateAddDelete("590", "\\\\$aLocal.", 0, "add"); break;
                case "add_if_missing": batch.PopulateAddDelete("500", "\\\\$aAdded.", 1, "", "add", true); break;
                case "delete": batch.PopulateAddDelete("5xx", "note", 0, "", "delete", true); break;
                case "subfield": batch.PopulateSubfieldReplace("245", "a", "(.*)", "ucase($1)", 0, 1); break;
                case "subfield_remove": batch.PopulateSubfieldRemove("245", "c", "", 0, 0, true); break;
                case "indicator": batch.PopulateIndicator("245", "0*", "*4", "Second"); break;
                case "copy": batch.PopulateCopy("100", "700", "", "", "a", "false", true); break;
                case "swap": batch.PopulateSwapField("245", "a", "246", "", "", "First", "", "", 0, 0, 0, 0, 1, true, 0); break;
                case "editfield": batch.PopulateEditField("245", "by Smith", "by J. Smith", 0, true); break;
            }
            // The expected line is counted exactly: 590 goes into both records. The other edits
            // hit one record, or none in the case of the deleted note. The two LDR lines show that
            // no record was lost or split.
            Assert.Equal(times, Lines(editor).Count(l => l == line));
            Assert.Equal(2, Lines(editor).Count(l => l.StartsWith("=LDR")));
            Assert.Contains("change(s)", editor.TaskStatusMessage);
        }

        [Fact]
        public void CaseConversionRunsThroughTheSubfieldEdit()
        {
            var editor = Editor();
            // Uppercasing 245$a also reaches record two, whose line becomes "SECOND TITLE.".
            Assert.True(editor.ProcessUpperCase("245$a", true, true));
            Assert.Contains("=245  00$aSECOND TITLE.", Lines(editor));
        }

        [Fact]
        public void FindNextSelectsMatchesInTurnAndReplaceAllHonoursCase()
        {
            var editor = Editor();
            var find = new FindReplace(editor);
            find.txt_F_Find.Text = "TITLE";
            // The search is case-insensitive, so "TITLE" first selects "title" in record one. The
            // second call finds it in record two, and a third call returns false because there are
            // only two matches.
            Assert.True(find.ProcessFindRequest(false, true));
            Assert.Equal(editor.rtxt_Edit.Text.IndexOf("title"), editor.rtxt_Edit.SelectionStart);
            Assert.True(find.ProcessFindRequest(false, true));
            Assert.False(find.ProcessFindRequest(false, true));

            // This pass changes "title" to "heading" in both records. The next pass is a regex
            // replace limited by "two", so only record two turns into "Second TITLE." and record
            // one keeps "First heading".
            find.PopulateReplaceTask("title", "heading", 1, "", -1, true);
            Assert.Contains("=245  10$aFirst heading$cby Smith.", Lines(editor));
            find.PopulateReplaceTask("(\\w+) heading", "$1 TITLE", 3, "two", 0, true);
            Assert.Contains("=245  10$aFirst heading$cby Smith.", Lines(editor));
            Assert.Contains("=245  00$aSecond TITLE.", Lines(editor));
        }

        [Fact]
        public void FindAllListsEachMatchWithItsRecord()
        {
            var editor = Editor();
            var find = new FindReplace(editor);
            find.txt_F_Find.Text = "=245";
            find.btn_findall_Click(find, EventArgs.Empty);
            var results = Application.OpenForms.OfType<frmFindAllResults>().Last();
            // Each result row names its record by 1-based number in the second subitem, so the two
            // 245 lines give 1 and 2.
            Assert.Equal(new[] { "1", "2" }, results.lstresults.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Name));
            results.Close();
        }

        [Fact]
        public void FindAllReplaceAllAndSubfieldEditMatchAccentedWords()
        {
            var editor = Editor(Records.Replace("First title$cby Smith", "Caf\u00e9 society /$cJos\u00e9 Pe\u00f1a"));
            var find = new FindReplace(editor);
            find.txt_F_Find.Text = "Caf\u00e9";
            find.btn_findall_Click(find, EventArgs.Empty);
            var results = Application.OpenForms.OfType<frmFindAllResults>().Last();
            results.Close();
            // The results list is still readable after Close, and Café appears in exactly one
            // record.
            Assert.Single(results.lstresults.Items);
            find.PopulateReplaceTask("Caf\u00e9", "Coffee", 0, "", -1, true);
            // Find Next and Replace look in the editor's text, now the copy the Replace All wrote,
            // with a composed word typed in after it.
            editor.rtxt_Edit.SelectionStart = editor.rtxt_Edit.TextLength;
            editor.rtxt_Edit.SelectedText = "=500  \\\\$aCaf\u00e9.";
            find.txt_F_Find.Text = "Jos\u00e9";
            Assert.True(find.ProcessFindRequest(true, true));
            find.txt_R_Find.Text = "Pe\u00f1a";
            var messages = new System.Collections.Generic.List<string>();
            // Opened collects any message the Replace click raises, so the test is not blocked.
            MainWindowTests.Opened(() => find.cmd_R_Replace_Click(find, EventArgs.Empty), messages);
            // Normalize is applied because the selection may hold the word in decomposed form.
            Assert.Equal("Pe\u00f1a", editor.rtxt_Edit.SelectedText.Normalize());
            Batch(editor).PopulateSubfieldReplace("245", "c", "Jos\u00e9", "Jos\u00e9 M.", 0, 0);
            Assert.Equal("=245  10$aCoffee society /$cJos\u00e9 M. Pe\u00f1a.", Lines(editor)[3].Normalize());
        }

        [Fact]
        public void RecordedTaskIsSavedToTheTaskListAndRunsOnAFile()
        {
            var taskEditor = new frmTaskEditor();
            var recorder = Editor();
            // With bTask set and a task editor attached, batch actions are recorded into the task
            // editor instead of changing the text. The assertion below checks that the records are
            // unchanged.
            recorder.bTask = true;
            recorder.pTEditor = taskEditor;
            var batch = new frmBatchEdit(recorder);
            batch.Show();
            batch.SetPanelVisible(batch.PAddDelete);
            batch.cmd_A_Field.Text = "590";
            batch.txt_A_Data.Text = "\\\\$aLocal.";
            batch.cmd_A_Add.PerformClick();
            batch.SetPanelVisible(batch.PSubfield);
            batch.cmd_Sub_Field.Text = "245";
            batch.txt_Sub_Subfield.Text = "a";
            batch.txt_Sub_Find.Text = "title";
            batch.txt_Sub_Replace.Text = "name";
            batch.cmd_Sub_Replace_Click(batch, EventArgs.Empty);
            batch.Close();
            Assert.Equal(Records.Replace("\r\n", "\n"), recorder.rtxt_Edit.Text.Replace("\r\n", "\n"));

            taskEditor.txtName.Text = "Editor forms test task";
            // Saving writes one tab-separated line per recorded action to a file named after the
            // task, with spaces turned into underscores.
            taskEditor.cmdSave_Click(taskEditor, EventArgs.Empty);
            string taskFile = cglobal.mglobal.TaskDataPath(false) + "Editor_forms_test_task.txt";
            Assert.Equal(new[] { "ADD\t590\t\\\\$aLocal.\t0\t", "SUBFIELD_EDIT\t245\ta\ttitle\tname\t0|0" }, File.ReadAllLines(taskFile));

            string index = cglobal.mglobal.TaskDataPath(false) + "_tasks.txt";
            var manager = new frmTaskManager();
            // Closing the manager writes its list, including this task's line, to the _tasks.txt
            // index.
            manager.lstTasks.Items.Add(taskEditor.TaskLine);
            manager.Show();
            manager.Close();
            Assert.Contains("Editor forms test task\tEditor_forms_test_task.txt\t", File.ReadAllLines(index));

            var editor = Editor();
            // Replaying the saved file applies both actions: 590 goes into each record, and
            // "title" becomes "name" in record two's 245.
            editor.RunTask(taskFile, true, null, true);
            Assert.Equal(2, Lines(editor).Count(l => l == "=590  \\\\$aLocal."));
            Assert.Contains("=245  00$aSecond name.", Lines(editor));
        }

        [Theory]
        [InlineData(FormatHandler.OpenRefine.ExportFormats.TSV)]
        [InlineData(FormatHandler.OpenRefine.ExportFormats.JSON)]
        public void OpenRefineExportThenImportGivesTheRecordsBack(FormatHandler.OpenRefine.ExportFormats format)
        {
            string source = Path.GetTempFileName(), export = Path.GetTempFileName(), back = Path.GetTempFileName();
            File.WriteAllText(source, Records);
            var refine = new FormatHandler.OpenRefine();
            int processed = 0;
            refine.UpdateStatus += (s, e) => processed++;
            Exception error = null;
            // Any error goes into error rather than being thrown, so Assert.Null covers both
            // steps. The four status updates come from exporting and importing the two records.
            refine.ExportData(source, export, ref error, format);
            refine.ImportData(export, back, ref error);
            Assert.Null(error);
            Assert.Equal(4, processed);
            // The round trip must restore the original CRLF text exactly, in both TSV and JSON.
            Assert.Equal(Records, File.ReadAllText(back));
            foreach (string f in new[] { source, export, back }) File.Delete(f);
        }

        [Fact]
        public void AtomPubPublishPostsTheRecordToTheCollection()
        {
            // The free-port probe is the same as LookupServer's; the AtomPub server then binds
            // that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string url = "http://127.0.0.1:" + port + "/records/";
            var server = new AtomPubServer.AtomPubServer(url, folder);
            server.Start();
            // The upload reads its target collection URL from the settings file set up in the
            // constructor.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_url", url);
            try
            {
                string record = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><record xmlns=\"http://www.loc.gov/MARC21/slim\"><controlfield tag=\"001\">one</controlfield></record>";
                string answer = new atom_pub().Upload(record);
                // The answer starts with status 201 and the new entry's URL, numbered 1 for the
                // first post. The entry is stored as 1.xml in the server's folder, with the record
                // placed inside an application/xml content element.
                Assert.StartsWith("201 " + url + "1", answer);
                string kept = File.ReadAllText(Path.Combine(folder, "1.xml"));
                Assert.Contains("<content type=\"application/xml\"><record xmlns=\"http://www.loc.gov/MARC21/slim\"><controlfield tag=\"001\">one</controlfield></record></content>", kept);
            }
            finally
            {
                server.Stop();
                Directory.Delete(folder, true);
            }
        }
    }
}
