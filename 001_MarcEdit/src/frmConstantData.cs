/*
 * Keeps a list of constant strings, each held as one "text, tab, shortcut" line, and lets the user
 * edit it. The constructor loads the file into the list. Selecting an entry splits it back into
 * the text box and shortcut box. Add puts a new entry in the list, and Save writes the whole list
 * back to the file.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Edits the constant data strings the editor pastes with Ctrl+F1 to Ctrl+F10: _constant.txt
    /// in the task folder, one "text, tab, shortcut" line each. Saving reloads the editor's
    /// Constant Data menu.
    /// </summary>
    public partial class frmConstantData : Form
    {
        /// <summary>
        /// May stay null; Save then writes the file without reloading any editor.
        /// </summary>
        public meEditor objEditor;

        private string ConstantFile
        {
            get { return cglobal.mglobal.TaskDataPath(false) + "_constant.txt"; }
        }

        public frmConstantData()
        {
            InitializeComponent();
            for (int i = 1; i <= 10; i++) cmbShortcut.Items.Add("ctrl+f" + i);
            if (File.Exists(ConstantFile))
            {
                // Lines without a tab are dropped, so every loaded entry splits into at least two
                // parts when selected.
                foreach (string line in File.ReadAllLines(ConstantFile, Encoding.UTF8))
                    if (line.Trim().Length > 0 && line.IndexOf('\t') > -1) lstConstants.Items.Add(line);
            }
        }

        private void lstConstants_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstConstants.SelectedIndex < 0) return;
            string[] item = lstConstants.SelectedItem.ToString().Split('\t');
            txtData.Text = item[0];
            cmbShortcut.Text = item[1];
        }

        /// <summary>Adds the string, taking its shortcut from any string that had it.</summary>
        internal void cmdAdd_Click(object sender, EventArgs e)
        {
            if (txtData.Text.Trim().Length == 0 || cmbShortcut.Text.Length == 0) return;
            // Walks backwards so that RemoveAt does not shift entries not yet checked; this keeps
            // each shortcut on at most one entry.
            for (int i = lstConstants.Items.Count - 1; i > -1; i--)
                if (lstConstants.Items[i].ToString().Split('\t')[1] == cmbShortcut.Text) lstConstants.Items.RemoveAt(i);
            // Tabs in the text become spaces because tab is the separator, so "a\tb" on ctrl+f3 is
            // stored as "a b\tctrl+f3".
            lstConstants.Items.Add(txtData.Text.Replace("\t", " ") + "\t" + cmbShortcut.Text);
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            if (lstConstants.SelectedIndex > -1) lstConstants.Items.RemoveAt(lstConstants.SelectedIndex);
        }

        internal void cmdSave_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            foreach (object item in lstConstants.Items) sb.Append(item.ToString()).Append(Environment.NewLine);
            // Overwrites the whole file, so an empty list leaves an empty file.
            File.WriteAllText(ConstantFile, sb.ToString(), Encoding.UTF8);
            if (objEditor != null) objEditor.SetConstantData();
            this.Close();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
