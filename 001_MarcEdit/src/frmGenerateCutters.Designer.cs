namespace MarcEdit
{
    partial class frmGenerateCutters
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lb_txtLCField = new System.Windows.Forms.Label();
            this.txtLCField = new System.Windows.Forms.TextBox();
            this.lb_txtLCSubfield = new System.Windows.Forms.Label();
            this.txtLCSubfield = new System.Windows.Forms.TextBox();
            this.lb_numDigits = new System.Windows.Forms.Label();
            this.numDigits = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lb_txtTable = new System.Windows.Forms.Label();
            this.txtTable = new System.Windows.Forms.TextBox();
            this.lb_txtSanbornField = new System.Windows.Forms.Label();
            this.txtSanbornField = new System.Windows.Forms.TextBox();
            this.lb_txtSanbornSubfield = new System.Windows.Forms.Label();
            this.txtSanbornSubfield = new System.Windows.Forms.TextBox();
            this.cmdProcess = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lb_txtLCField);
            this.groupBox1.Controls.Add(this.txtLCField);
            this.groupBox1.Controls.Add(this.lb_txtLCSubfield);
            this.groupBox1.Controls.Add(this.txtLCSubfield);
            this.groupBox1.Controls.Add(this.lb_numDigits);
            this.groupBox1.Controls.Add(this.numDigits);
            this.groupBox1.Location = new System.Drawing.Point(10, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(480, 150);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "LC Cutter";
            // 
            // lb_txtLCField
            // 
            this.lb_txtLCField.Location = new System.Drawing.Point(10, 31);
            this.lb_txtLCField.Name = "lb_txtLCField";
            this.lb_txtLCField.Size = new System.Drawing.Size(170, 22);
            this.lb_txtLCField.TabIndex = 1;
            this.lb_txtLCField.Text = "Call number field:";
            // 
            // txtLCField
            // 
            this.txtLCField.Location = new System.Drawing.Point(185, 28);
            this.txtLCField.Name = "txtLCField";
            this.txtLCField.Size = new System.Drawing.Size(80, 26);
            this.txtLCField.TabIndex = 2;
            this.txtLCField.Text = "050";
            // 
            // lb_txtLCSubfield
            // 
            this.lb_txtLCSubfield.Location = new System.Drawing.Point(10, 65);
            this.lb_txtLCSubfield.Name = "lb_txtLCSubfield";
            this.lb_txtLCSubfield.Size = new System.Drawing.Size(170, 22);
            this.lb_txtLCSubfield.TabIndex = 3;
            this.lb_txtLCSubfield.Text = "Cutter subfield:";
            // 
            // txtLCSubfield
            // 
            this.txtLCSubfield.Location = new System.Drawing.Point(185, 62);
            this.txtLCSubfield.Name = "txtLCSubfield";
            this.txtLCSubfield.Size = new System.Drawing.Size(80, 26);
            this.txtLCSubfield.TabIndex = 4;
            this.txtLCSubfield.Text = "b";
            // 
            // lb_numDigits
            // 
            this.lb_numDigits.Location = new System.Drawing.Point(10, 99);
            this.lb_numDigits.Name = "lb_numDigits";
            this.lb_numDigits.Size = new System.Drawing.Size(170, 22);
            this.lb_numDigits.TabIndex = 5;
            this.lb_numDigits.Text = "Numbers in the cutter:";
            // 
            // numDigits
            // 
            this.numDigits.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDigits.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.numDigits.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numDigits.Location = new System.Drawing.Point(185, 96);
            this.numDigits.Name = "numDigits";
            this.numDigits.Size = new System.Drawing.Size(80, 26);
            this.numDigits.TabIndex = 6;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lb_txtTable);
            this.groupBox2.Controls.Add(this.txtTable);
            this.groupBox2.Controls.Add(this.lb_txtSanbornField);
            this.groupBox2.Controls.Add(this.txtSanbornField);
            this.groupBox2.Controls.Add(this.lb_txtSanbornSubfield);
            this.groupBox2.Controls.Add(this.txtSanbornSubfield);
            this.groupBox2.Location = new System.Drawing.Point(10, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(480, 150);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.Text = "Cutter-Sanborn Three-Figure";
            // 
            // lb_txtTable
            // 
            this.lb_txtTable.Location = new System.Drawing.Point(10, 31);
            this.lb_txtTable.Name = "lb_txtTable";
            this.lb_txtTable.Size = new System.Drawing.Size(170, 22);
            this.lb_txtTable.TabIndex = 8;
            this.lb_txtTable.Text = "Table file:";
            // 
            // txtTable
            // 
            this.txtTable.Location = new System.Drawing.Point(185, 28);
            this.txtTable.Name = "txtTable";
            this.txtTable.Size = new System.Drawing.Size(280, 26);
            this.txtTable.TabIndex = 9;
            // 
            // lb_txtSanbornField
            // 
            this.lb_txtSanbornField.Location = new System.Drawing.Point(10, 65);
            this.lb_txtSanbornField.Name = "lb_txtSanbornField";
            this.lb_txtSanbornField.Size = new System.Drawing.Size(170, 22);
            this.lb_txtSanbornField.TabIndex = 10;
            this.lb_txtSanbornField.Text = "Call number field:";
            // 
            // txtSanbornField
            // 
            this.txtSanbornField.Location = new System.Drawing.Point(185, 62);
            this.txtSanbornField.Name = "txtSanbornField";
            this.txtSanbornField.Size = new System.Drawing.Size(80, 26);
            this.txtSanbornField.TabIndex = 11;
            this.txtSanbornField.Text = "092";
            // 
            // lb_txtSanbornSubfield
            // 
            this.lb_txtSanbornSubfield.Location = new System.Drawing.Point(10, 99);
            this.lb_txtSanbornSubfield.Name = "lb_txtSanbornSubfield";
            this.lb_txtSanbornSubfield.Size = new System.Drawing.Size(170, 22);
            this.lb_txtSanbornSubfield.TabIndex = 12;
            this.lb_txtSanbornSubfield.Text = "Cutter subfield:";
            // 
            // txtSanbornSubfield
            // 
            this.txtSanbornSubfield.Location = new System.Drawing.Point(185, 96);
            this.txtSanbornSubfield.Name = "txtSanbornSubfield";
            this.txtSanbornSubfield.Size = new System.Drawing.Size(80, 26);
            this.txtSanbornSubfield.TabIndex = 13;
            this.txtSanbornSubfield.Text = "b";
            // 
            // cmdProcess
            // 
            this.cmdProcess.Location = new System.Drawing.Point(280, 170);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(100, 30);
            this.cmdProcess.TabIndex = 14;
            this.cmdProcess.Text = "Process";
            this.cmdProcess.UseVisualStyleBackColor = true;
            this.cmdProcess.Click += new System.EventHandler(this.cmdProcess_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(390, 170);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(100, 30);
            this.cmdClose.TabIndex = 15;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // frmGenerateCutters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(500, 210);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdProcess);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmGenerateCutters";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Generate Cutters";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lb_txtLCField;
        private System.Windows.Forms.TextBox txtLCField;
        private System.Windows.Forms.Label lb_txtLCSubfield;
        private System.Windows.Forms.TextBox txtLCSubfield;
        private System.Windows.Forms.Label lb_numDigits;
        private System.Windows.Forms.NumericUpDown numDigits;
        internal System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lb_txtTable;
        private System.Windows.Forms.TextBox txtTable;
        private System.Windows.Forms.Label lb_txtSanbornField;
        private System.Windows.Forms.TextBox txtSanbornField;
        private System.Windows.Forms.Label lb_txtSanbornSubfield;
        private System.Windows.Forms.TextBox txtSanbornSubfield;
        private System.Windows.Forms.Button cmdProcess;
        private System.Windows.Forms.Button cmdClose;
    }
}
