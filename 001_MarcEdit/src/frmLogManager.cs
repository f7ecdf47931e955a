using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Works with the editor's logs (the log folder's files, or the log in txtLogFile): shows a
    /// log's lines (time, code, values, message, tab-separated) and extracts, from the record
    /// file in txtRecords (or masked_file, the editor's own records, when that reads
    /// "[Current File]"), the records whose numbers the log names in its first value column,
    /// opening them in a record editor.
    /// </summary>
    public partial class frmLogManager : Form
    {
        public string masked_file = "";

        public frmLogManager()
        {
            InitializeComponent();
        }

        private void frmLogManager_Load(object sender, EventArgs e)
        {
            LoadLogs();
        }

        /// <summary>Lists the log folder's files, and shows the log in txtLogFile when it is set.</summary>
        public void LoadLogs()
        {
            lstLogs.Items.Clear();
            if (Directory.Exists(cglobal.mglobal.LogDataPath()))
            {
                foreach (string file in Directory.GetFiles(cglobal.mglobal.LogDataPath()))
                    lstLogs.Items.Add(Path.GetFileName(file));
            }
            ShowLog(txtLogFile.Text);
        }

        private void ShowLog(string sPath)
        {
            txtLog.Text = "";
            if (sPath.Length == 0 || !File.Exists(sPath)) return;
            // The editor may still hold the log open, so it is read shared.
            using (FileStream fs = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(fs, Encoding.UTF8))
                txtLog.Text = reader.ReadToEnd();
        }

        private void lstLogs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstLogs.SelectedIndex < 0) return;
            txtLogFile.Text = cglobal.mglobal.LogDataPath() + lstLogs.SelectedItem.ToString();
            ShowLog(txtLogFile.Text);
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            string path = cglobal.mglobal.OpenFile(cglobal.mglobal.LogDataPath(), "Log Files (*.log;*.txt)|*.log;*.txt|All Files (*.*)|*.*", "*.log", "Open Log");
            if (path.Length > 0)
            {
                txtLogFile.Text = path;
                ShowLog(path);
            }
        }

        private void cmdRecords_Click(object sender, EventArgs e)
        {
            string path = cglobal.mglobal.OpenFile(cglobal.mglobal.UserDataPath(), "MARC Files (*.mrc;*.mrk)|*.mrc;*.mrk|All Files (*.*)|*.*", "*.mrk", "Open File");
            if (path.Length > 0) txtRecords.Text = path;
        }

        private void cmdExtract_Click(object sender, EventArgs e)
        {
            string records = txtRecords.Text == "[Current File]" ? masked_file : txtRecords.Text;
            if (!File.Exists(records)) return;
            HashSet<int> wanted = new HashSet<int>();
            foreach (string line in txtLog.Lines)
            {
                string[] col = line.Split('\t');
                int n;
                if (col.Length > 2 && int.TryParse(col[2], out n) && n > 0) wanted.Add(n);
            }
            List<List<string>> all = frmSelectMARCRecords.MnemonicRecords(frmSelectMARCRecords.AsMnemonic(records), Encoding.UTF8);
            StringBuilder sb = new StringBuilder();
            int found = 0;
            for (int i = 0; i < all.Count; i++)
            {
                if (!wanted.Contains(i + 1)) continue;
                foreach (string line in all[i]) sb.Append(line).Append("\r\n");
                sb.Append("\r\n");
                found++;
            }
            if (found == 0)
            {
                cglobal.mglobal.RaiseMessage("The log names no record of this file.");
                return;
            }
            string extract = cglobal.mglobal.GenerateTempFile();
            File.WriteAllText(extract, sb.ToString(), new UTF8Encoding(false));
            meEditor editor = new meEditor(null);
            editor.Show();
            editor.LoadFile(extract, false, false, true);
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (lstLogs.SelectedIndex < 0) return;
            cglobal.mglobal.DeleteFile(cglobal.mglobal.LogDataPath() + lstLogs.SelectedItem.ToString(), true);
            txtLogFile.Text = "";
            LoadLogs();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
