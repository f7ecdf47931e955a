/*
 * Checks the user's data setup and lists one pass or fail line per check in a read-only box.
 * RunChecks rebuilds the whole report each time it runs: on load, on Check and after Repair.
 * Repair backs up the settings file and then runs the clsMigrations checks before reporting again,
 * so the box shows the state after the repair.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Troubleshooting Wizard: checks the user data the program runs on (settings files valid,
    /// folders writable, log size) and lists the results; Repair runs the start-up checks of
    /// clsMigrations that put valid copies of the shipped settings back.
    /// </summary>
    public class frmTroubleShootingWizard : Form
    {
        private System.ComponentModel.IContainer components = null;
        internal TextBox txtResults;
        internal Button cmdCheck;
        internal Button cmdRepair;
        private Button cmdClose;

        public frmTroubleShootingWizard()
        {
            InitializeComponent();
            // Runs after InitializeComponent, since the labels must already exist before they can
            // be sized.
            cglobal.mglobal.SizeLabels(this);
        }

        private void frmTroubleShootingWizard_Load(object sender, EventArgs e)
        {
            RunChecks();
        }

        internal void RunChecks()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("User data folder: " + cglobal.mglobal.UserDataPath());
            sb.AppendLine(Result("User data folder is writable", cglobal.mglobal.IsDirectoryWritable(cglobal.mglobal.UserDataPath())));
            sb.AppendLine(Result("Temporary folder is writable", cglobal.mglobal.IsDirectoryWritable(cglobal.mglobal.GetTempPath())));
            sb.AppendLine(Result("Settings file (config.xml) is valid", cglobal.cxmlini.isXMLValid(cglobal.mglobal.XMLPath())));
            // These two files are optional: a missing file counts as OK, and only a file that
            // exists has to be valid XML.
            sb.AppendLine(Result("Integration settings (integrations.xml) are valid", !File.Exists(cglobal.mglobal.IntegrationConfigPath()) || cglobal.cxmlini.isXMLValid(cglobal.mglobal.IntegrationConfigPath())));
            sb.AppendLine(Result("Z39.50/SRU database list is valid", !File.Exists(cglobal.mglobal.MEBatchPath()) || cglobal.cxmlini.isXMLValid(cglobal.mglobal.MEBatchPath())));
            sb.AppendLine(Result("Task folder exists", Directory.Exists(cglobal.mglobal.TaskDataPath(false))));
            // Integer division by 1024 truncates, so a LogSize of 2047 shows as 1 KB.
            sb.AppendLine("Log files: " + (cglobal.mglobal.LogSize() / 1024).ToString() + " KB");
            txtResults.Text = sb.ToString();
        }

        private static string Result(string sCheck, bool bOk)
        {
            // Both prefixes are nine characters wide, so the check names line up.
            return (bOk ? "[OK]     " : "[FAILED] ") + sCheck;
        }

        private void cmdCheck_Click(object sender, EventArgs e)
        {
            RunChecks();
        }

        private void cmdRepair_Click(object sender, EventArgs e)
        {
            clsMigrations migrations = new clsMigrations();
            // The backup is taken before the checks that may replace files.
            migrations.BackupConfigFile();
            migrations.IsConfigFileValidXML();
            migrations.IsLinkedDataProfileValid();
            migrations.IsMarcXMLXSLTValid();
            RunChecks();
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
            this.txtResults = new TextBox();
            this.cmdCheck = new Button();
            this.cmdRepair = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            // 
            // txtResults
            // 
            this.txtResults.Location = new System.Drawing.Point(12, 12);
            this.txtResults.Multiline = true;
            this.txtResults.Name = "txtResults";
            this.txtResults.ReadOnly = true;
            this.txtResults.ScrollBars = ScrollBars.Both;
            this.txtResults.Size = new System.Drawing.Size(480, 220);
            this.txtResults.TabIndex = 0;
            // 
            // cmdCheck
            // 
            this.cmdCheck.Location = new System.Drawing.Point(164, 244);
            this.cmdCheck.Name = "cmdCheck";
            this.cmdCheck.Size = new System.Drawing.Size(104, 30);
            this.cmdCheck.TabIndex = 1;
            this.cmdCheck.Text = "&Check";
            this.cmdCheck.Click += new EventHandler(this.cmdCheck_Click);
            // 
            // cmdRepair
            // 
            this.cmdRepair.Location = new System.Drawing.Point(276, 244);
            this.cmdRepair.Name = "cmdRepair";
            this.cmdRepair.Size = new System.Drawing.Size(104, 30);
            this.cmdRepair.TabIndex = 2;
            this.cmdRepair.Text = "&Repair";
            this.cmdRepair.Click += new EventHandler(this.cmdRepair_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(388, 244);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(104, 30);
            this.cmdClose.TabIndex = 3;
            this.cmdClose.Text = "C&lose";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            // 
            // frmTroubleShootingWizard
            // 
            this.ClientSize = new System.Drawing.Size(504, 286);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdRepair);
            this.Controls.Add(this.cmdCheck);
            this.Controls.Add(this.txtResults);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmTroubleShootingWizard";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Troubleshooting Wizard";
            this.Load += new EventHandler(this.frmTroubleShootingWizard_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
