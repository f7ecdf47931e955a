namespace MarcEdit
{
    partial class frmTools
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lst_XML = new System.Windows.Forms.ListBox();
            this.lbFunction = new System.Windows.Forms.Label();
            this.lbSource = new System.Windows.Forms.Label();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.cmdOpen = new System.Windows.Forms.PictureBox();
            this.lbDest = new System.Windows.Forms.Label();
            this.txtDest = new System.Windows.Forms.TextBox();
            this.cmdSave = new System.Windows.Forms.PictureBox();
            this.cmdExecute = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.txt_Results = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSave)).BeginInit();
            this.SuspendLayout();
            // 
            // lbSource
            // 
            this.lbSource.Location = new System.Drawing.Point(12, 9);
            this.lbSource.Name = "lbSource";
            this.lbSource.Size = new System.Drawing.Size(200, 23);
            this.lbSource.Text = "Input File:";
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(12, 34);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(420, 26);
            this.txtSource.TabIndex = 0;
            // 
            // cmdOpen
            // 
            this.cmdOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdOpen.Image = global::MarcEdit.Properties.Resources.open_32_t;
            this.cmdOpen.Location = new System.Drawing.Point(440, 33);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(28, 28);
            this.cmdOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdOpen.TabStop = false;
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
            // 
            // lbDest
            // 
            this.lbDest.Location = new System.Drawing.Point(12, 66);
            this.lbDest.Name = "lbDest";
            this.lbDest.Size = new System.Drawing.Size(200, 23);
            this.lbDest.Text = "Output File:";
            // 
            // txtDest
            // 
            this.txtDest.Location = new System.Drawing.Point(12, 91);
            this.txtDest.Name = "txtDest";
            this.txtDest.Size = new System.Drawing.Size(420, 26);
            this.txtDest.TabIndex = 1;
            // 
            // cmdSave
            // 
            this.cmdSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSave.Image = global::MarcEdit.Properties.Resources.save_32_t;
            this.cmdSave.Location = new System.Drawing.Point(440, 90);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(28, 28);
            this.cmdSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdSave.TabStop = false;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // lbFunction
            // 
            this.lbFunction.Location = new System.Drawing.Point(12, 126);
            this.lbFunction.Name = "lbFunction";
            this.lbFunction.Size = new System.Drawing.Size(200, 23);
            this.lbFunction.Text = "Function:";
            // 
            // lst_XML
            // 
            this.lst_XML.IntegralHeight = false;
            this.lst_XML.Items.AddRange(new object[] {
            "MarcBreaker",
            "MarcMaker",
            "MARC => MARCXML",
            "MARCXML => MARC"});
            this.lst_XML.Location = new System.Drawing.Point(12, 151);
            this.lst_XML.Name = "lst_XML";
            this.lst_XML.Size = new System.Drawing.Size(320, 150);
            this.lst_XML.TabIndex = 2;
            // 
            // cmdExecute
            // 
            this.cmdExecute.Location = new System.Drawing.Point(352, 151);
            this.cmdExecute.Name = "cmdExecute";
            this.cmdExecute.Size = new System.Drawing.Size(116, 34);
            this.cmdExecute.TabIndex = 3;
            this.cmdExecute.Text = "Execute";
            this.cmdExecute.UseVisualStyleBackColor = true;
            this.cmdExecute.Click += new System.EventHandler(this.cmdExecute_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(352, 193);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(116, 34);
            this.cmdClose.TabIndex = 4;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // txt_Results
            // 
            this.txt_Results.Location = new System.Drawing.Point(12, 310);
            this.txt_Results.Name = "txt_Results";
            this.txt_Results.Size = new System.Drawing.Size(456, 46);
            this.txt_Results.Text = "";
            // 
            // frmTools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 365);
            this.Controls.Add(this.lbSource);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.cmdOpen);
            this.Controls.Add(this.lbDest);
            this.Controls.Add(this.txtDest);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.lbFunction);
            this.Controls.Add(this.lst_XML);
            this.Controls.Add(this.cmdExecute);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.txt_Results);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmTools";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MARC Tools";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmTools_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSave)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.ListBox lst_XML;
        private System.Windows.Forms.Label lbFunction;
        private System.Windows.Forms.Label lbSource;
        internal System.Windows.Forms.TextBox txtSource;
        private System.Windows.Forms.PictureBox cmdOpen;
        private System.Windows.Forms.Label lbDest;
        internal System.Windows.Forms.TextBox txtDest;
        private System.Windows.Forms.PictureBox cmdSave;
        internal System.Windows.Forms.Button cmdExecute;
        private System.Windows.Forms.Button cmdClose;
        internal System.Windows.Forms.Label txt_Results;
    }
}
