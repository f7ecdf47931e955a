/*
 * Lists the zip archives in the backups folder under the user data path, newest first, and selects
 * the top one. Restoring extracts the chosen archive into a new temp folder and copies its configs
 * and macros subfolders over the live config and task data paths. The temp folder is then removed
 * whether or not the copy succeeded. The constructor has to build the controls before it fills the
 * list.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace MarcEdit
{
    /// <summary>
    /// Restore Configuration Data from Backup: lists the settings backups (backups/*.zip, made by
    /// mglobal.CreateAutoBackup), newest first, and puts the chosen one's configs and macros back.
    /// </summary>
    public class frmRestoreBackup : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbBackups;
        internal ListBox lstBackups;
        internal Button cmdRestore;
        private Button cmdClose;

        public frmRestoreBackup()
        {
            InitializeComponent();
            cglobal.mglobal.SizeLabels(this);
            // LoadBackups writes into lstBackups, so it must run after InitializeComponent has
            // created it.
            LoadBackups();
        }

        private string BackupFolder()
        {
            // The trailing separator lets callers append a file name directly, as cmdRestore_Click
            // does with the listed name.
            return cglobal.mglobal.UserDataPath() + "backups" + Path.DirectorySeparatorChar;
        }

        private void LoadBackups()
        {
            lstBackups.Items.Clear();
            // A missing folder leaves the list empty, so Restore then asks the user to select a
            // backup.
            if (!Directory.Exists(BackupFolder()))
                return;
            // Files are ordered by last-write time, descending: with archives written at 09:00 and
            // 10:00, the 10:00 one is listed and selected first. Only the bare file name is shown.
            foreach (string f in Directory.GetFiles(BackupFolder(), "*.zip").OrderByDescending(f => File.GetLastWriteTime(f)))
                lstBackups.Items.Add(Path.GetFileName(f));
            if (lstBackups.Items.Count > 0)
                lstBackups.SelectedIndex = 0;
        }

        private void cmdRestore_Click(object sender, EventArgs e)
        {
            if (lstBackups.SelectedItem == null)
            {
                cglobal.mglobal.RaiseMessage("Please select a backup to restore.");
                return;
            }

            // The GUID, in "N" format (32 hex digits), gives each restore its own extraction
            // folder, so files from another run cannot mix in.
            string work = cglobal.mglobal.GetTempPath() + "restore_" + Guid.NewGuid().ToString("N") + Path.DirectorySeparatorChar;
            try
            {
                new FastZip().ExtractZip(BackupFolder() + lstBackups.SelectedItem.ToString(), work, "");
                // Configs are copied before macros. If either copy throws, the catch reports the
                // error and anything already copied stays in place.
                cglobal.mglobal.CopyFolder(work + "configs", cglobal.mglobal.ConfigDataPath(), true);
                cglobal.mglobal.CopyFolder(work + "macros", cglobal.mglobal.TaskDataPath(true), true);
                cglobal.mglobal.RaiseMessage("The configuration data has been restored.  Please restart MarcEdit.");
                this.Close();
            }
            catch (Exception err)
            {
                cglobal.mglobal.RaiseError(err);
            }
            finally
            {
                // Cleanup runs on success and on failure, and a failed delete is ignored so it
                // cannot replace the restore's own message.
                try { Directory.Delete(work, true); }
                catch { }
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbBackups = new Label();
            this.lstBackups = new ListBox();
            this.cmdRestore = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            // 
            // lbBackups
            // 
            this.lbBackups.AutoSize = true;
            this.lbBackups.Location = new System.Drawing.Point(12, 12);
            this.lbBackups.Name = "lbBackups";
            this.lbBackups.Text = "Available backups:";
            // 
            // lstBackups
            // 
            this.lstBackups.Location = new System.Drawing.Point(12, 36);
            this.lstBackups.Name = "lstBackups";
            this.lstBackups.Size = new System.Drawing.Size(360, 180);
            this.lstBackups.TabIndex = 0;
            // 
            // cmdRestore
            // 
            this.cmdRestore.Location = new System.Drawing.Point(156, 228);
            this.cmdRestore.Name = "cmdRestore";
            this.cmdRestore.Size = new System.Drawing.Size(104, 30);
            this.cmdRestore.TabIndex = 1;
            this.cmdRestore.Text = "&Restore";
            this.cmdRestore.Click += new EventHandler(this.cmdRestore_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(268, 228);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(104, 30);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "&Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            // 
            // frmRestoreBackup
            // 
            this.ClientSize = new System.Drawing.Size(384, 270);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdRestore);
            this.Controls.Add(this.lstBackups);
            this.Controls.Add(this.lbBackups);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRestoreBackup";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Restore Configuration Data";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
