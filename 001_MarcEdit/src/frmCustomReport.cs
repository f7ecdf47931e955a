/*
 * Saves the calling editor's records to a temporary file and reads them back one record at a time,
 * as lists of mnemonic lines. FieldValues is asked for each spec in turn to build one
 * tab-separated row, the text box ends up holding the whole report, and Save writes exactly that
 * text as UTF-8.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// A report of chosen fields from the editor's records: one tab-separated row per record with
    /// a column per field spec ("001", "245$a", "650$ax"; repeated values joined by "; "), shown
    /// and savable as a text file.
    /// </summary>
    public partial class frmCustomReport : Form
    {
        /// <summary>
        /// Must be set before Run Report is clicked; its SaveFile and pEncoding supply the records
        /// and the encoding they are read back with.
        /// </summary>
        public meEditor pCaller;

        public frmCustomReport()
        {
            InitializeComponent();
        }

        internal void cmdRun_Click(object sender, EventArgs e)
        {
            // Empty entries from doubled or trailing commas are dropped, so "001,,245$a," gives
            // two columns; with no specs at all nothing happens.
            string[] specs = txtFields.Text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (specs.Length == 0) return;
            string source = cglobal.mglobal.GenerateTempFile();
            pCaller.SaveFile(source, false, false);
            // The header row is the specs joined by tabs with spaces removed, so "001, 245$a"
            // heads the columns "001" and "245$a".
            StringBuilder sb = new StringBuilder(string.Join("\t", specs).Replace(" ", "")).Append(Environment.NewLine);
            foreach (List<string> rec in frmSelectMARCRecords.MnemonicRecords(source, pCaller.pEncoding))
            {
                List<string> row = new List<string>();
                foreach (string spec in specs)
                    row.Add(string.Join("; ", meedit60.meedit60.FieldValues(rec, spec).ToArray()));
                sb.Append(string.Join("\t", row.ToArray())).Append(Environment.NewLine);
            }
            cglobal.mglobal.DeleteFile(source, true);
            txtReport.Text = sb.ToString();
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            string path = cglobal.mglobal.SaveFile(cglobal.mglobal.UserDataPath(), "Text Files (*.txt)|*.txt|All Files (*.*)|*.*", "*.txt", "Save Report");
            // Nothing is written when the dialog returns an empty path.
            if (path.Length > 0) File.WriteAllText(path, txtReport.Text, Encoding.UTF8);
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
