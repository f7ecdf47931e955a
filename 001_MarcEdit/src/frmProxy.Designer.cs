namespace MarcEdit
{
    partial class frmProxy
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
            this.lb_txtPattern = new System.Windows.Forms.Label();
            this.txtPattern = new System.Windows.Forms.TextBox();
            this.ckEscape = new System.Windows.Forms.CheckBox();
            this.ckReplace = new System.Windows.Forms.CheckBox();
            this.ckIfNotPresent = new System.Windows.Forms.CheckBox();
            this.ckAlwaysAdd = new System.Windows.Forms.CheckBox();
            this.cmdProcess = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_txtPattern
            // 
            this.lb_txtPattern.Location = new System.Drawing.Point(10, 15);
            this.lb_txtPattern.Name = "lb_txtPattern";
            this.lb_txtPattern.Size = new System.Drawing.Size(120, 22);
            this.lb_txtPattern.TabIndex = 0;
            this.lb_txtPattern.Text = "Field pattern:";
            // 
            // txtPattern
            // 
            this.txtPattern.Location = new System.Drawing.Point(135, 12);
            this.txtPattern.Name = "txtPattern";
            this.txtPattern.Size = new System.Drawing.Size(420, 26);
            this.txtPattern.TabIndex = 1;
            // 
            // ckEscape
            // 
            this.ckEscape.Location = new System.Drawing.Point(10, 46);
            this.ckEscape.Name = "ckEscape";
            this.ckEscape.Size = new System.Drawing.Size(300, 28);
            this.ckEscape.TabIndex = 2;
            this.ckEscape.Text = "URL-escape the values put in";
            this.ckEscape.UseVisualStyleBackColor = true;
            // 
            // ckReplace
            // 
            this.ckReplace.Location = new System.Drawing.Point(10, 80);
            this.ckReplace.Name = "ckReplace";
            this.ckReplace.Size = new System.Drawing.Size(300, 28);
            this.ckReplace.TabIndex = 3;
            this.ckReplace.Text = "Replace fields with this tag";
            this.ckReplace.UseVisualStyleBackColor = true;
            // 
            // ckIfNotPresent
            // 
            this.ckIfNotPresent.Location = new System.Drawing.Point(10, 114);
            this.ckIfNotPresent.Name = "ckIfNotPresent";
            this.ckIfNotPresent.Size = new System.Drawing.Size(300, 28);
            this.ckIfNotPresent.TabIndex = 4;
            this.ckIfNotPresent.Text = "Only where the tag is missing";
            this.ckIfNotPresent.UseVisualStyleBackColor = true;
            // 
            // ckAlwaysAdd
            // 
            this.ckAlwaysAdd.Location = new System.Drawing.Point(10, 148);
            this.ckAlwaysAdd.Name = "ckAlwaysAdd";
            this.ckAlwaysAdd.Size = new System.Drawing.Size(300, 28);
            this.ckAlwaysAdd.TabIndex = 5;
            this.ckAlwaysAdd.Text = "Build even when a value is missing";
            this.ckAlwaysAdd.UseVisualStyleBackColor = true;
            // 
            // cmdProcess
            // 
            this.cmdProcess.Location = new System.Drawing.Point(10, 182);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(140, 30);
            this.cmdProcess.TabIndex = 6;
            this.cmdProcess.Text = "Build Field";
            this.cmdProcess.UseVisualStyleBackColor = true;
            this.cmdProcess.Click += new System.EventHandler(this.cmdProcess_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(500, 180);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(100, 30);
            this.cmdClose.TabIndex = 7;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // frmProxy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(610, 220);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdProcess);
            this.Controls.Add(this.ckAlwaysAdd);
            this.Controls.Add(this.ckIfNotPresent);
            this.Controls.Add(this.ckReplace);
            this.Controls.Add(this.ckEscape);
            this.Controls.Add(this.txtPattern);
            this.Controls.Add(this.lb_txtPattern);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmProxy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Build New Field";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_txtPattern;
        internal System.Windows.Forms.TextBox txtPattern;
        internal System.Windows.Forms.CheckBox ckEscape;
        internal System.Windows.Forms.CheckBox ckReplace;
        internal System.Windows.Forms.CheckBox ckIfNotPresent;
        internal System.Windows.Forms.CheckBox ckAlwaysAdd;
        internal System.Windows.Forms.Button cmdProcess;
        private System.Windows.Forms.Button cmdClose;
    }
}
