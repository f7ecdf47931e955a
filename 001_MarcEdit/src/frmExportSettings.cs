/*
 * The load handler lists only those folders from the fixed list that exist under the source path,
 * all checked. On export, each checked folder is copied into a fresh temporary directory, that
 * directory is zipped recursively into the target file, and the temporary directory is removed
 * whether or not the export succeeded. SourcePath is recomputed on every use, so MigrateData must
 * be set before the form loads.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace MarcEdit
{
    /// <summary>
    /// Export Settings: zips the chosen user data folders into an .export file, which
    /// import_settings_class reads back. With MigrateData the folders come from the previous
    /// version's data folder (AppData/marcedit) and go to pSaveFile without asking.
    /// </summary>
    public class frmExportSettings : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbFolders;
        internal CheckedListBox lstFolders;
        internal Button cmdExport;
        private Button cmdClose;

        /// <summary>
        /// When set before Export, the save dialog is skipped; after a successful export it holds
        /// the path written, so a caller can read it once the form closes.
        /// </summary>
        internal string pSaveFile = "";
        /// <summary>
        /// Selects the old AppData location as the source and suppresses the completion message.
        /// </summary>
        internal bool MigrateData = false;

        /// <summary>
        /// Folder names relative to the source path; a name only appears in the list when that
        /// folder exists.
        /// </summary>
        private static readonly string[] export_folders = { "configs", "macros", "template", "xslt", "language6", "themes", "plugins" };

        public frmExportSettings()
        {
            InitializeComponent();
            cglobal.mglobal.SizeLabels(this);
        }

        private string SourcePath()
        {
            if (!MigrateData)
                return cglobal.mglobal.UserDataPath();
            // The separator is added only if missing, so the result always ends in "marcedit" plus
            // a separator and item names can be appended directly.
            string app_data = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (!app_data.EndsWith(Path.DirectorySeparatorChar.ToString()))
                app_data += Path.DirectorySeparatorChar;
            return app_data + "marcedit" + Path.DirectorySeparatorChar;
        }

        private void frmExportSettings_Load(object sender, EventArgs e)
        {
            lstFolders.Items.Clear();
            foreach (string s in export_folders)
            {
                if (Directory.Exists(SourcePath() + s))
                    lstFolders.Items.Add(s, true);
            }
        }

        private void cmdExport_Click(object sender, EventArgs e)
        {
            string save = pSaveFile;
            if (string.IsNullOrEmpty(save))
            {
                save = cglobal.mglobal.SaveFile("", "Export File (*.export)|*.export", ".export", "Save Export File");
                if (string.IsNullOrEmpty(save))
                    return;
            }

            // The "N" format gives 32 hex digits with no hyphens, so each export gets its own work
            // folder and the copies never mix with an earlier run.
            string work = cglobal.mglobal.GetTempPath() + "export_" + Guid.NewGuid().ToString("N") + Path.DirectorySeparatorChar;
            try
            {
                Directory.CreateDirectory(work);
                foreach (object item in lstFolders.CheckedItems)
                    cglobal.mglobal.CopyFolder(SourcePath() + item.ToString(), work + item.ToString());
                // A null filter zips every file; the folders were copied under their own names, so
                // the archive holds one top-level folder per checked item, and with none checked
                // it holds no files.
                new FastZip().CreateZip(save, work, true, null);
                pSaveFile = save;
                if (!MigrateData)
                    cglobal.mglobal.RaiseMessage("Settings have been exported to: " + save);
                // The form closes only on success; after an error it stays open so the user can
                // retry.
                this.Close();
            }
            catch (Exception err)
            {
                cglobal.mglobal.RaiseError(err);
            }
            finally
            {
                // Runs on success and failure alike; a failed delete is ignored so it cannot hide
                // the export result or the error already shown.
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
            this.lbFolders = new Label();
            this.lstFolders = new CheckedListBox();
            this.cmdExport = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            // 
            // lbFolders
            // 
            this.lbFolders.AutoSize = true;
            this.lbFolders.Location = new System.Drawing.Point(12, 12);
            this.lbFolders.Name = "lbFolders";
            this.lbFolders.Text = "Select the data to export:";
            // 
            // lstFolders
            // 
            this.lstFolders.CheckOnClick = true;
            this.lstFolders.Location = new System.Drawing.Point(12, 36);
            this.lstFolders.Name = "lstFolders";
            this.lstFolders.Size = new System.Drawing.Size(300, 160);
            this.lstFolders.TabIndex = 0;
            // 
            // cmdExport
            // 
            this.cmdExport.Location = new System.Drawing.Point(96, 208);
            this.cmdExport.Name = "cmdExport";
            this.cmdExport.Size = new System.Drawing.Size(104, 30);
            this.cmdExport.TabIndex = 1;
            this.cmdExport.Text = "&Export";
            this.cmdExport.Click += new EventHandler(this.cmdExport_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(208, 208);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(104, 30);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "&Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            // 
            // frmExportSettings
            // 
            this.ClientSize = new System.Drawing.Size(324, 250);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdExport);
            this.Controls.Add(this.lstFolders);
            this.Controls.Add(this.lbFolders);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExportSettings";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Export Settings";
            this.Load += new EventHandler(this.frmExportSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
