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
    public class EditorFormsTests
    {
        private const string Records =
            "=LDR  00000nam  2200000   4500\r\n=001  one\r\n=100  1\\$aSmith, John.\r\n=245  10$aFirst title$cby Smith.\r\n\r\n" +
            "=LDR  00000nam  2200000   4500\r\n=001  two\r\n=245  00$aSecond title.\r\n=500  \\\\$aA note.\r\n\r\n";

        private static meEditor Editor(string text = Records)
        {
            var editor = new meEditor(null);
            editor.rtxt_Edit.Text = text;
            return editor;
        }

        private static string[] Lines(meEditor editor)
        {
            return editor.rtxt_Edit.Text.Replace("\r\n", "\n").Split('\n');
        }

        private static frmBatchEdit Batch(meEditor editor)
        {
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
            Assert.Equal(times, Lines(editor).Count(l => l == line));
            Assert.Equal(2, Lines(editor).Count(l => l.StartsWith("=LDR")));
        }

        [Fact]
        public void CaseConversionRunsThroughTheSubfieldEdit()
        {
            var editor = Editor();
            Assert.True(editor.ProcessUpperCase("245$a", true, true));
            Assert.Contains("=245  00$aSECOND TITLE.", Lines(editor));
        }

        [Fact]
        public void FindNextSelectsMatchesInTurnAndReplaceAllHonoursCase()
        {
            var editor = Editor();
            var find = new FindReplace(editor);
            find.txt_F_Find.Text = "TITLE";
            Assert.True(find.ProcessFindRequest(false, true));
            Assert.Equal(editor.rtxt_Edit.Text.IndexOf("title"), editor.rtxt_Edit.SelectionStart);
            Assert.True(find.ProcessFindRequest(false, true));
            Assert.False(find.ProcessFindRequest(false, true));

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
            Assert.Equal(new[] { "1", "2" }, results.lstresults.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Name));
            results.Close();
        }
    }
}
