/*
 * A startup-wizard step that lets the user migrate data or skip. Either link closes the form, and
 * closing opens frmWizardStartPage4 modally, handing on pWiz and current_settings. Migration runs
 * only when a marcedit folder exists under a writable application-data folder: frmExportSettings
 * runs in migrate mode with a temp file as its save target, then that file is imported as shared
 * settings. Failures in either step are swallowed.
 */
namespace MarcEdit.Startup_Wizard
{
    public class frmWizardMigrationData : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.LinkLabel lbSelectData4Migrate;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lbFound;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lnkSkip;

        /// <summary>
        /// Never read here, only passed to the next page, so callers should set both before showing
        /// this form.
        /// </summary>
        internal frmWizardStart pWiz;
        internal System.Collections.Generic.Dictionary<string, object> current_settings;

        public frmWizardMigrationData()
        {
            this.InitializeComponent();
        }

        private void lnkSkip_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            this.Close();
        }

        private void frmWizardMigrationData_Load(object sender, System.EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this, false);
        }

        /// <summary>
        /// Runs however the form closes, so the next page opens after skip, after migration, or if
        /// the window is dismissed.
        /// </summary>
        private void frmWizardMigrationData_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            frmWizardStartPage4 newWin = new frmWizardStartPage4();
            newWin.pWiz = pWiz;
            newWin.current_settings = current_settings;
            newWin.ShowDialog();
        }

        private void lbSelectData4Migrate_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string AppDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            // Stays empty when AppDir is not writable; Directory.Exists returns false for an empty
            // path, so migration is skipped.
            string temp_directory = "";
            if (cglobal.mglobal.IsDirectoryWritable(AppDir))
            {
                // Adds a trailing separator only if missing, so "...\Roaming" becomes
                // "...\Roaming\marcedit\".
                if (!AppDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    AppDir += System.IO.Path.DirectorySeparatorChar.ToString();
                temp_directory = AppDir + "marcedit" + System.IO.Path.DirectorySeparatorChar.ToString();
            }

            if (System.IO.Directory.Exists(temp_directory))
            {
                string location = cglobal.mglobal.GenerateTempFile("");
                import_settings_class import_settings = new import_settings_class();
                frmExportSettings newWin = new frmExportSettings();
                newWin.pSaveFile = location;
                newWin.MigrateData = true;
                try
                {
                    newWin.ShowDialog();
                }
                catch (System.Exception)
                {
                }

                // Runs even if the export dialog threw.
                try
                {
                    import_settings.ImportSharedSettings(location, true);
                }
                catch (System.Exception)
                { }
            }

            // Closing raises FormClosed, which moves on to the next page.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWizardMigrationData));
            this.lbSelectData4Migrate = new System.Windows.Forms.LinkLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lbFound = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lnkSkip = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // lbSelectData4Migrate
            // 
            this.lbSelectData4Migrate.AutoSize = true;
            this.lbSelectData4Migrate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSelectData4Migrate.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lbSelectData4Migrate.LinkColor = System.Drawing.Color.RoyalBlue;
            this.lbSelectData4Migrate.Location = new System.Drawing.Point(24, 154);
            this.lbSelectData4Migrate.Name = "lbSelectData4Migrate";
            this.lbSelectData4Migrate.Size = new System.Drawing.Size(191, 24);
            this.lbSelectData4Migrate.TabIndex = 45;
            this.lbSelectData4Migrate.TabStop = true;
            this.lbSelectData4Migrate.Text = "Select Data to Migrate";
            this.lbSelectData4Migrate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbSelectData4Migrate_LinkClicked);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(484, 81);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(237, 225);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 44;
            this.pictureBox2.TabStop = false;
            // 
            // lbFound
            // 
            this.lbFound.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbFound.Location = new System.Drawing.Point(12, 81);
            this.lbFound.Name = "lbFound";
            this.lbFound.Size = new System.Drawing.Size(452, 64);
            this.lbFound.TabIndex = 43;
            this.lbFound.Text = "Please Select the Data that you would like to Migrate";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.label1.Location = new System.Drawing.Point(11, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(459, 24);
            this.label1.TabIndex = 42;
            this.label1.Text = "MarcEdit 7: Migrate Data from Previous Versions";
            // 
            // lnkSkip
            // 
            this.lnkSkip.AutoSize = true;
            this.lnkSkip.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkSkip.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkSkip.LinkColor = System.Drawing.Color.RoyalBlue;
            this.lnkSkip.Location = new System.Drawing.Point(24, 211);
            this.lnkSkip.Name = "lnkSkip";
            this.lnkSkip.Size = new System.Drawing.Size(128, 24);
            this.lnkSkip.TabIndex = 46;
            this.lnkSkip.TabStop = true;
            this.lnkSkip.Text = "Skip Migration";
            this.lnkSkip.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSkip_LinkClicked);
            // 
            // frmWizardMigrationData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(778, 431);
            this.Controls.Add(this.lnkSkip);
            this.Controls.Add(this.lbSelectData4Migrate);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.lbFound);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWizardMigrationData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MarcEdit 7 Startup Wizard: Migrate Data";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmWizardMigrationData_FormClosed);
            this.Load += new System.EventHandler(this.frmWizardMigrationData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
