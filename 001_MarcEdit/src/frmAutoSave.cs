using System;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Lists the autosave files (*.asf in the autosave folder) left by editors that did not
    /// close, with their time and size, and opens the chosen one in the record editor as unsaved
    /// text, or deletes it.
    /// </summary>
    public partial class frmAutoSave : Form
    {
        public meEditor pCaller;

        public frmAutoSave()
        {
            InitializeComponent();
        }

        private void frmAutoSave_Load(object sender, EventArgs e)
        {
            LoadFiles();
        }

        private void LoadFiles()
        {
            lstFiles.Items.Clear();
            if (!Directory.Exists(cglobal.mglobal.AutoSavePath())) return;
            foreach (string file in Directory.GetFiles(cglobal.mglobal.AutoSavePath(), "*.asf"))
            {
                FileInfo info = new FileInfo(file);
                ListViewItem item = new ListViewItem(info.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss"));
                item.SubItems.Add(info.Length.ToString());
                item.Tag = file;
                lstFiles.Items.Add(item);
            }
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            if (lstFiles.SelectedItems.Count == 0) return;
            // The text comes back as a new document: no file name, marked as changed.
            pCaller.LoadFile((string)lstFiles.SelectedItems[0].Tag, false, false, true);
            this.Close();
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lstFiles.SelectedItems)
                cglobal.mglobal.DeleteFile((string)item.Tag, true);
            LoadFiles();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
