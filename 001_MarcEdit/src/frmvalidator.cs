using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Checks the structure of a file's records and lists what is wrong, record by record: a
    /// 24-character leader first, well-formed tags, control fields 001-009 without indicators,
    /// data fields with two valid indicators and non-empty subfields with valid codes, one 245 and
    /// no repeated 001, 003, 005, 008 or 245. Binary MARC is broken to mnemonic text first. From
    /// the editor (gMarcEditor) it checks the copy of the editor's records in CurrentFile.
    /// </summary>
    public partial class frmvalidator : Form
    {
        public string CurrentFile = "";
        public bool gMarcEditor = false;

        private static readonly Regex FieldLine = new Regex(@"^=(LDR|[0-9A-Za-z]{3})  (.*)$");
        private static readonly string[] NonRepeatable = { "001", "003", "005", "008", "245" };

        public frmvalidator()
        {
            InitializeComponent();
        }

        /// <summary>Fixes the source to the editor's copy.</summary>
        public void MarcEditorLoad()
        {
            txtSource.Text = gMarcEditor ? "[MarcEditor]" : CurrentFile;
            txtSource.Enabled = !gMarcEditor;
            cmdBrowse.Visible = !gMarcEditor;
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            string path = cglobal.mglobal.OpenFile(cglobal.mglobal.UserDataPath(), "MARC Files (*.mrc;*.mrk)|*.mrc;*.mrk|All Files (*.*)|*.*", "*.mrk", "Open File");
            if (path.Length > 0) txtSource.Text = path;
        }

        /// <summary>The problems of each record of a mnemonic or MARC file, one line each.</summary>
        internal static string ValidateFile(string sPath)
        {
            StringBuilder report = new StringBuilder();
            List<List<string>> records = frmSelectMARCRecords.MnemonicRecords(frmSelectMARCRecords.AsMnemonic(sPath), Encoding.UTF8);
            for (int r = 0; r < records.Count; r++)
            {
                string id = "Record " + (r + 1).ToString() + " (" + frmSelectMARCRecords.FirstValue(records[r], "001", ' ') + "): ";
                var seen = new Dictionary<string, int>();
                for (int i = 0; i < records[r].Count; i++)
                {
                    string line = records[r][i];
                    Match m = FieldLine.Match(line);
                    if (!m.Success) { report.Append(id).Append("malformed line: ").Append(line).Append(Environment.NewLine); continue; }
                    string tag = m.Groups[1].Value, data = m.Groups[2].Value;
                    seen[tag] = seen.ContainsKey(tag) ? seen[tag] + 1 : 1;
                    if (tag == "LDR")
                    {
                        if (i != 0) report.Append(id).Append("leader is not the first field").Append(Environment.NewLine);
                        if (data.Length != 24) report.Append(id).Append("leader is " + data.Length + " characters, not 24").Append(Environment.NewLine);
                        continue;
                    }
                    if (tag.StartsWith("00")) continue;
                    if (data.Length < 3 || !Regex.IsMatch(data.Substring(0, 2), @"^[0-9a-z\\ ]{2}$"))
                        report.Append(id).Append(tag).Append(": invalid indicators").Append(Environment.NewLine);
                    if (data.Length < 3 || data[2] != '$')
                    {
                        report.Append(id).Append(tag).Append(": no subfield").Append(Environment.NewLine);
                        continue;
                    }
                    foreach (string sub in data.Substring(3).Split('$'))
                    {
                        if (sub.Length < 2 || !char.IsLetterOrDigit(sub[0]) || char.IsUpper(sub[0]))
                            report.Append(id).Append(tag).Append(": empty or invalid subfield $").Append(sub).Append(Environment.NewLine);
                    }
                }
                if (!seen.ContainsKey("LDR")) report.Append(id).Append("no leader").Append(Environment.NewLine);
                if (!seen.ContainsKey("245")) report.Append(id).Append("no 245").Append(Environment.NewLine);
                foreach (string tag in NonRepeatable)
                    if (seen.ContainsKey(tag) && seen[tag] > 1) report.Append(id).Append(tag).Append(" is repeated").Append(Environment.NewLine);
            }
            return records.Count.ToString() + " record(s) checked." + Environment.NewLine + (report.Length == 0 ? "No problems found." : report.ToString());
        }

        private void cmdValidate_Click(object sender, EventArgs e)
        {
            string path = gMarcEditor ? CurrentFile : txtSource.Text;
            if (!File.Exists(path)) return;
            txtResults.Text = ValidateFile(path);
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
