/*
 * Lets the user tick records from a MARC file and then either rewrites the file without them or
 * hands them to a record editor. A binary file is first broken to a temporary mnemonic file, which
 * is split into blank-line-separated records in pRecords. Their 0-based positions match the list
 * rows and the strings kept in record_pointers. cmdLoad_Click must run before cmdProcess_Click,
 * since it fills pRecords and pMnemonicFile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Lists the records of a file (number, 001, 245$a) to tick some. Delete mode writes the file
    /// without the ticked records; otherwise the ticked records open in a record editor in
    /// extraction mode (array_Extract holds their 0-based numbers, array_DestFile the source), so
    /// saving there writes them back into the source. record_pointers is the list of ticked
    /// numbers.
    /// </summary>
    public partial class frmSelectMARCRecords : Form
    {
        public bool bool_Delete = false;
        public bool bool_Editor = false;
        public meEditor objEditor;
        /// <summary>
        /// Holds row indexes as strings, e.g. "0" and "2", so the filters below look indexes up by
        /// their string form with IndexOf.
        /// </summary>
        public ArrayList record_pointers = new ArrayList();

        /// <summary>
        /// Equals txtSource.Text only when the source was already mnemonic; cmdProcess_Click uses
        /// that to choose between compiling back and plain copying.
        /// </summary>
        private string pMnemonicFile = "";
        private List<List<string>> pRecords = new List<List<string>>();

        public frmSelectMARCRecords()
        {
            InitializeComponent();
        }

        public frmSelectMARCRecords(bool bDelete) : this()
        {
            bool_Delete = bDelete;
        }

        /// <summary>The records of a mnemonic file: their lines, without the blank lines between them.</summary>
        internal static List<List<string>> MnemonicRecords(string sPath, Encoding enc)
        {
            var records = new List<List<string>>();
            var rec = new List<string>();
            foreach (string line in File.ReadAllLines(sPath, enc))
            {
                // Whitespace-only lines end the current record, and runs of them add no empty
                // records; a last record with no trailing blank line is still kept after the loop.
                if (line.Trim().Length == 0)
                {
                    if (rec.Count > 0) { records.Add(rec); rec = new List<string>(); }
                    continue;
                }
                rec.Add(line);
            }
            if (rec.Count > 0) records.Add(rec);
            return records;
        }

        /// <summary>A binary MARC file is broken to a temp mnemonic file; a mnemonic file is used as it is.</summary>
        internal static string AsMnemonic(string sPath)
        {
            // A non-MARC path comes back unchanged, so callers can tell by comparing paths whether
            // a temp file was made.
            if (!cglobal.mglobal.IsMARC(sPath)) return sPath;
            string dest = cglobal.mglobal.GenerateTempFile();
            int err;
            cglobal.mglobal.CreateMARCEngine().ReadMarc(ref sPath, ref dest, out err);
            return dest;
        }

        internal static string FirstValue(List<string> rec, string tag, char code)
        {
            foreach (string line in rec)
            {
                if (!line.StartsWith("=" + tag)) continue;
                // Mnemonic lines look like "=245  10$aTitle": "=", the tag and two spaces fill six
                // characters, so data starts at the indicators or at a control field's value.
                string data = line.Length > 6 ? line.Substring(6) : "";
                // A space as code asks for the whole field, as used for 001.
                if (code == ' ') return data;
                int i = data.IndexOf("$" + code);
                if (i < 0) continue;
                // Example: data "10$aTitle$bsub" with code 'a' gives i = 2, end = 9 and "Title";
                // with no later "$" the rest of the line is returned, and a line lacking the
                // subfield yields to a later line with the same tag.
                int end = data.IndexOf('$', i + 2);
                return end < 0 ? data.Substring(i + 2) : data.Substring(i + 2, end - i - 2);
            }
            return "";
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            string path = cglobal.mglobal.OpenFile(cglobal.mglobal.UserDataPath(), "MARC Files (*.mrc;*.mrk)|*.mrc;*.mrk|All Files (*.*)|*.*", "*.mrk", "Open File");
            if (path.Length > 0) txtSource.Text = path;
        }

        internal void cmdLoad_Click(object sender, EventArgs e)
        {
            // A missing file returns silently and leaves the list as it was.
            if (!File.Exists(txtSource.Text)) return;
            pMnemonicFile = AsMnemonic(txtSource.Text);
            pRecords = MnemonicRecords(pMnemonicFile, Encoding.UTF8);
            lstRecords.Items.Clear();
            for (int i = 0; i < pRecords.Count; i++)
            {
                // The shown number is 1-based, while item.Index, read later, is the 0-based
                // position in pRecords.
                ListViewItem item = new ListViewItem((i + 1).ToString());
                item.SubItems.Add(FirstValue(pRecords[i], "001", ' '));
                item.SubItems.Add(FirstValue(pRecords[i], "245", 'a'));
                lstRecords.Items.Add(item);
            }
            cmdProcess.Text = bool_Delete ? "Delete Selected" : "Edit Selected";
        }

        private void WriteRecords(string sPath, Predicate<int> keep)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < pRecords.Count; i++)
            {
                if (!keep(i)) continue;
                // Every record is followed by a blank line, so the output splits back into the
                // same records through MnemonicRecords.
                foreach (string line in pRecords[i]) sb.Append(line).Append("\r\n");
                sb.Append("\r\n");
            }
            File.WriteAllText(sPath, sb.ToString(), new UTF8Encoding(false));
        }

        internal void cmdProcess_Click(object sender, EventArgs e)
        {
            record_pointers.Clear();
            foreach (ListViewItem item in lstRecords.CheckedItems)
                record_pointers.Add(item.Index.ToString());
            if (record_pointers.Count == 0) return;

            if (bool_Delete)
            {
                string mnemonic = cglobal.mglobal.GenerateTempFile();
                // Keeps unticked records: with rows 2 and 4 ticked out of five, record_pointers
                // holds "1" and "3", and records 0, 2 and 4 are written.
                WriteRecords(mnemonic, i => record_pointers.IndexOf(i.ToString()) < 0);
                string dest = txtSource.Text;
                // The source file itself is overwritten: it is compiled from mnemonic when it was
                // binary, or copied over when it was mnemonic.
                if (pMnemonicFile != txtSource.Text)
                {
                    int err;
                    cglobal.mglobal.CreateMARCEngine().ReadMnemonic(ref mnemonic, ref dest, out err);
                }
                else
                {
                    File.Copy(mnemonic, dest, true);
                }
                cglobal.mglobal.DeleteFile(mnemonic, true);
                cglobal.mglobal.RaiseMessage(record_pointers.Count.ToString() + " record(s) deleted from " + dest);
                // Reloading reads the rewritten file again, so the rows and pRecords match it; all
                // ticks are cleared.
                cmdLoad_Click(sender, e);
                return;
            }

            string extract = cglobal.mglobal.GenerateTempFile();
            WriteRecords(extract, i => record_pointers.IndexOf(i.ToString()) > -1);
            meEditor editor = objEditor;
            if (editor == null)
            {
                editor = new meEditor(null);
                editor.Show();
            }
            editor.LoadFile(extract, false, true, false);
            // A copy, so clearing record_pointers on a later run leaves the editor's list intact.
            editor.array_Extract = new ArrayList(record_pointers);
            // For a binary source this is the temporary mnemonic file, not the path in txtSource.
            editor.array_DestFile = pMnemonicFile;
            this.Close();
        }

        private void lnkSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (ListViewItem item in lstRecords.Items) item.Checked = true;
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
