/*
 * Shows the welcome page of the startup wizard, then passes control and a shared settings
 * dictionary on to the migration page.
 */
namespace MarcEdit.Startup_Wizard
{
    /// <summary>
    /// The first page of the first-run wizard (clsMigrations.IsFirstRun). Next goes on to the
    /// migration page, which hands over to the last page; the last page closes this one.
    /// </summary>
    public class frmWizardStart : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbWelcome;
        private System.Windows.Forms.LinkLabel lnkNext;

        /// <summary>
        /// This same dictionary instance is handed to the next page, so entries that later pages
        /// add are also visible here.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, object> current_settings = new System.Collections.Generic.Dictionary<string, object>();

        public frmWizardStart()
        {
            this.InitializeComponent();
        }

        private void frmWizardStart_Load(object sender, System.EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this, false);
        }

        private void lnkNext_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            frmWizardMigrationData newWin = new frmWizardMigrationData();
            newWin.pWiz = this;
            newWin.current_settings = current_settings;
            // This page stays hidden while the migration page runs modally. ShowDialog blocks
            // until that page closes, and only then is this page closed.
            this.Hide();
            newWin.ShowDialog();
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
            this.label1 = new System.Windows.Forms.Label();
            this.lbWelcome = new System.Windows.Forms.Label();
            this.lnkNext = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.label1.Location = new System.Drawing.Point(11, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "Welcome to MarcEdit 7";
            // 
            // lbWelcome
            // 
            this.lbWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbWelcome.Location = new System.Drawing.Point(12, 81);
            this.lbWelcome.Name = "lbWelcome";
            this.lbWelcome.Size = new System.Drawing.Size(452, 64);
            this.lbWelcome.TabIndex = 1;
            this.lbWelcome.Text = "This wizard sets up MarcEdit for its first run.";
            // 
            // lnkNext
            // 
            this.lnkNext.AutoSize = true;
            this.lnkNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkNext.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkNext.LinkColor = System.Drawing.Color.RoyalBlue;
            this.lnkNext.Location = new System.Drawing.Point(24, 154);
            this.lnkNext.Name = "lnkNext";
            this.lnkNext.Size = new System.Drawing.Size(60, 24);
            this.lnkNext.TabIndex = 2;
            this.lnkNext.TabStop = true;
            this.lnkNext.Text = "Next";
            this.lnkNext.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNext_LinkClicked);
            // 
            // frmWizardStart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(778, 431);
            this.Controls.Add(this.lnkNext);
            this.Controls.Add(this.lbWelcome);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWizardStart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MarcEdit 7 Startup Wizard";
            this.Load += new System.EventHandler(this.frmWizardStart_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
