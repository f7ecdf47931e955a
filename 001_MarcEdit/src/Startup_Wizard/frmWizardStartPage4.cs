/*
 * Writes every value in current_settings to the settings file when Finish is clicked, then closes
 * this page and the wizard form held in pWiz.
 */
namespace MarcEdit.Startup_Wizard
{
    /// <summary>
    /// The last page of the first-run wizard: Finish saves the settings the pages gathered
    /// (settings/key = value) and closes the wizard.
    /// </summary>
    public class frmWizardStartPage4 : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbDone;
        private System.Windows.Forms.LinkLabel lnkFinish;

        internal frmWizardStart pWiz;
        internal System.Collections.Generic.Dictionary<string, object> current_settings;

        public frmWizardStartPage4()
        {
            this.InitializeComponent();
        }

        private void frmWizardStartPage4_Load(object sender, System.EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this, false);
        }

        private void lnkFinish_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // If no settings were collected, nothing is saved but the wizard still closes. Each
            // value is stored as text through Convert.ToString, so true becomes "True" and a null
            // value becomes an empty string.
            if (current_settings != null)
            {
                foreach (System.Collections.Generic.KeyValuePair<string, object> s in current_settings)
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", s.Key, System.Convert.ToString(s.Value));
            }
            // Both forms close whether or not saving ran. A null pWiz closes only this page.
            this.Close();
            if (pWiz != null)
                pWiz.Close();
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
            this.lbDone = new System.Windows.Forms.Label();
            this.lnkFinish = new System.Windows.Forms.LinkLabel();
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
            this.label1.Text = "MarcEdit 7: Setup Complete";
            // 
            // lbDone
            // 
            this.lbDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDone.Location = new System.Drawing.Point(12, 81);
            this.lbDone.Name = "lbDone";
            this.lbDone.Size = new System.Drawing.Size(452, 64);
            this.lbDone.TabIndex = 1;
            this.lbDone.Text = "MarcEdit is ready to use.";
            // 
            // lnkFinish
            // 
            this.lnkFinish.AutoSize = true;
            this.lnkFinish.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkFinish.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkFinish.LinkColor = System.Drawing.Color.RoyalBlue;
            this.lnkFinish.Location = new System.Drawing.Point(24, 154);
            this.lnkFinish.Name = "lnkFinish";
            this.lnkFinish.Size = new System.Drawing.Size(60, 24);
            this.lnkFinish.TabIndex = 2;
            this.lnkFinish.TabStop = true;
            this.lnkFinish.Text = "Finish";
            this.lnkFinish.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFinish_LinkClicked);
            // 
            // frmWizardStartPage4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(778, 431);
            this.Controls.Add(this.lnkFinish);
            this.Controls.Add(this.lbDone);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWizardStartPage4";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MarcEdit 7 Startup Wizard: Finish";
            this.Load += new System.EventHandler(this.frmWizardStartPage4_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
