/*
 * Shows the update prompt; it has no handlers of its own. The caller fills txt_Results and reads
 * the DialogResult: Enter or Update Now gives OK, and Escape or Later gives Cancel.
 */
using System;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// The update prompt of the update check (frmMain.readUpdate): the notes in txt_Results,
    /// Update Now answers OK and Later answers Cancel.
    /// </summary>
    public class frmUpdate : Form
    {
        private System.ComponentModel.IContainer components = null;
        internal TextBox txt_Results;
        private Button cmdUpdate;
        private Button cmdLater;

        public frmUpdate()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the controls exist.
            cglobal.mglobal.SizeLabels(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txt_Results = new TextBox();
            this.cmdUpdate = new Button();
            this.cmdLater = new Button();
            this.SuspendLayout();
            // 
            // txt_Results
            // 
            this.txt_Results.Location = new System.Drawing.Point(12, 12);
            this.txt_Results.Multiline = true;
            this.txt_Results.Name = "txt_Results";
            this.txt_Results.ReadOnly = true;
            this.txt_Results.ScrollBars = ScrollBars.Vertical;
            this.txt_Results.Size = new System.Drawing.Size(460, 220);
            this.txt_Results.TabIndex = 0;
            // 
            // cmdUpdate
            // 
            this.cmdUpdate.DialogResult = DialogResult.OK;
            this.cmdUpdate.Location = new System.Drawing.Point(236, 244);
            this.cmdUpdate.Name = "cmdUpdate";
            this.cmdUpdate.Size = new System.Drawing.Size(112, 30);
            this.cmdUpdate.TabIndex = 1;
            this.cmdUpdate.Text = "&Update Now";
            // 
            // cmdLater
            // 
            this.cmdLater.DialogResult = DialogResult.Cancel;
            this.cmdLater.Location = new System.Drawing.Point(360, 244);
            this.cmdLater.Name = "cmdLater";
            this.cmdLater.Size = new System.Drawing.Size(112, 30);
            this.cmdLater.TabIndex = 2;
            this.cmdLater.Text = "&Later";
            // 
            // frmUpdate
            // 
            this.AcceptButton = this.cmdUpdate;
            this.CancelButton = this.cmdLater;
            this.ClientSize = new System.Drawing.Size(484, 286);
            this.Controls.Add(this.cmdLater);
            this.Controls.Add(this.cmdUpdate);
            this.Controls.Add(this.txt_Results);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdate";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MarcEdit Update";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
