namespace MarcEdit
{
    partial class frmOCLCUpdateHoldings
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Records = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdDeleteHoldings = new System.Windows.Forms.RadioButton();
            this.rdAddHolding = new System.Windows.Forms.RadioButton();
            this.cmdProcess = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_InstCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmb_schema = new System.Windows.Forms.ComboBox();
            this.ck_debug = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(294, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Update your OCLC WorldCat Holdings";
            // 
            // txt_Records
            // 
            this.txt_Records.AllowDrop = true;
            this.txt_Records.Location = new System.Drawing.Point(24, 47);
            this.txt_Records.Name = "txt_Records";
            this.txt_Records.Size = new System.Drawing.Size(401, 30);
            this.txt_Records.TabIndex = 1;
            this.txt_Records.TextChanged += new System.EventHandler(this.txt_Records_TextChanged);
            this.txt_Records.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_Records_DragDrop);
            this.txt_Records.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_Records_DragEnter);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::MarcEdit.Properties.Resources.open;
            this.pictureBox1.Location = new System.Drawing.Point(434, 51);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdDeleteHoldings);
            this.groupBox1.Controls.Add(this.rdAddHolding);
            this.groupBox1.Location = new System.Drawing.Point(12, 190);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(433, 106);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // rdDeleteHoldings
            // 
            this.rdDeleteHoldings.AutoSize = true;
            this.rdDeleteHoldings.Location = new System.Drawing.Point(18, 62);
            this.rdDeleteHoldings.Name = "rdDeleteHoldings";
            this.rdDeleteHoldings.Size = new System.Drawing.Size(146, 27);
            this.rdDeleteHoldings.TabIndex = 1;
            this.rdDeleteHoldings.Text = "Delete Holdings";
            this.rdDeleteHoldings.UseVisualStyleBackColor = true;
            // 
            // rdAddHolding
            // 
            this.rdAddHolding.AutoSize = true;
            this.rdAddHolding.Checked = true;
            this.rdAddHolding.Location = new System.Drawing.Point(18, 29);
            this.rdAddHolding.Name = "rdAddHolding";
            this.rdAddHolding.Size = new System.Drawing.Size(128, 27);
            this.rdAddHolding.TabIndex = 0;
            this.rdAddHolding.TabStop = true;
            this.rdAddHolding.Text = "Add Holdings";
            this.rdAddHolding.UseVisualStyleBackColor = true;
            // 
            // cmdProcess
            // 
            this.cmdProcess.Location = new System.Drawing.Point(509, 48);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(120, 40);
            this.cmdProcess.TabIndex = 4;
            this.cmdProcess.Text = "&Process";
            this.cmdProcess.UseVisualStyleBackColor = true;
            this.cmdProcess.Click += new System.EventHandler(this.cmdProcess_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(509, 104);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(120, 40);
            this.cmdClose.TabIndex = 5;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 107);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 23);
            this.label2.TabIndex = 6;
            this.label2.Text = "Institution Code:";
            // 
            // txt_InstCode
            // 
            this.txt_InstCode.Location = new System.Drawing.Point(164, 104);
            this.txt_InstCode.Name = "txt_InstCode";
            this.txt_InstCode.Size = new System.Drawing.Size(100, 30);
            this.txt_InstCode.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 153);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(178, 23);
            this.label3.TabIndex = 8;
            this.label3.Text = "Classification Schema:";
            // 
            // cmb_schema
            // 
            this.cmb_schema.FormattingEnabled = true;
            this.cmb_schema.Items.AddRange(new object[] {
            "Library Of Congress",
            "Dewey Decimal",
            "National Library Of Medicine",
            "National Agricultural Library",
            "Government Document",
            "Universal Decimal",
            "Canadian National Library"});
            this.cmb_schema.Location = new System.Drawing.Point(224, 145);
            this.cmb_schema.Name = "cmb_schema";
            this.cmb_schema.Size = new System.Drawing.Size(201, 31);
            this.cmb_schema.TabIndex = 9;
            this.cmb_schema.Text = "Library Of Congress";
            // 
            // ck_debug
            // 
            this.ck_debug.AutoSize = true;
            this.ck_debug.Location = new System.Drawing.Point(12, 302);
            this.ck_debug.Name = "ck_debug";
            this.ck_debug.Size = new System.Drawing.Size(181, 27);
            this.ck_debug.TabIndex = 10;
            this.ck_debug.Text = "Print Debugging Info";
            this.ck_debug.UseVisualStyleBackColor = true;
            // 
            // frmOCLCUpdateHoldings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(668, 336);
            this.Controls.Add(this.ck_debug);
            this.Controls.Add(this.cmb_schema);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_InstCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdProcess);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.txt_Records);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "frmOCLCUpdateHoldings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Update WorldCat Holdings";
            this.Load += new System.EventHandler(this.frmOCLCUpdateHoldings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdDeleteHoldings;
        private System.Windows.Forms.RadioButton rdAddHolding;
        private System.Windows.Forms.Button cmdProcess;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_InstCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmb_schema;
        internal System.Windows.Forms.TextBox txt_Records;
        private System.Windows.Forms.CheckBox ck_debug;
    }
}
