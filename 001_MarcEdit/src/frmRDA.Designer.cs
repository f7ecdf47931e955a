namespace MarcEdit
{
    partial class frmRDA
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
            this.lb_txtFields = new System.Windows.Forms.Label();
            this.txtFields = new System.Windows.Forms.TextBox();
            this.lb_txtSource = new System.Windows.Forms.Label();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.lb_txtDest = new System.Windows.Forms.Label();
            this.txtDest = new System.Windows.Forms.TextBox();
            this.cmdProcess = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_txtFields
            // 
            this.lb_txtFields.Location = new System.Drawing.Point(10, 15);
            this.lb_txtFields.Name = "lb_txtFields";
            this.lb_txtFields.Size = new System.Drawing.Size(170, 22);
            this.lb_txtFields.TabIndex = 0;
            this.lb_txtFields.Text = "Fields (e.g. 250,300):";
            // 
            // txtFields
            // 
            this.txtFields.Location = new System.Drawing.Point(185, 12);
            this.txtFields.Name = "txtFields";
            this.txtFields.Size = new System.Drawing.Size(300, 26);
            this.txtFields.TabIndex = 1;
            this.txtFields.Text = "250,300";
            // 
            // lb_txtSource
            // 
            this.lb_txtSource.Location = new System.Drawing.Point(10, 49);
            this.lb_txtSource.Name = "lb_txtSource";
            this.lb_txtSource.Size = new System.Drawing.Size(170, 22);
            this.lb_txtSource.TabIndex = 2;
            this.lb_txtSource.Text = "Source file:";
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(185, 46);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(300, 26);
            this.txtSource.TabIndex = 3;
            // 
            // lb_txtDest
            // 
            this.lb_txtDest.Location = new System.Drawing.Point(10, 83);
            this.lb_txtDest.Name = "lb_txtDest";
            this.lb_txtDest.Size = new System.Drawing.Size(170, 22);
            this.lb_txtDest.TabIndex = 4;
            this.lb_txtDest.Text = "Save to:";
            // 
            // txtDest
            // 
            this.txtDest.Location = new System.Drawing.Point(185, 80);
            this.txtDest.Name = "txtDest";
            this.txtDest.Size = new System.Drawing.Size(300, 26);
            this.txtDest.TabIndex = 5;
            // 
            // cmdProcess
            // 
            this.cmdProcess.Location = new System.Drawing.Point(10, 114);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(140, 30);
            this.cmdProcess.TabIndex = 6;
            this.cmdProcess.Text = "Process";
            this.cmdProcess.UseVisualStyleBackColor = true;
            this.cmdProcess.Click += new System.EventHandler(this.cmdProcess_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(385, 148);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(100, 30);
            this.cmdClose.TabIndex = 7;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // frmRDA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(500, 190);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdProcess);
            this.Controls.Add(this.txtDest);
            this.Controls.Add(this.lb_txtDest);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.lb_txtSource);
            this.Controls.Add(this.txtFields);
            this.Controls.Add(this.lb_txtFields);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmRDA";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RDA Helper";
            this.Load += new System.EventHandler(this.frmRDA_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_txtFields;
        internal System.Windows.Forms.TextBox txtFields;
        private System.Windows.Forms.Label lb_txtSource;
        internal System.Windows.Forms.TextBox txtSource;
        private System.Windows.Forms.Label lb_txtDest;
        internal System.Windows.Forms.TextBox txtDest;
        internal System.Windows.Forms.Button cmdProcess;
        private System.Windows.Forms.Button cmdClose;
    }
}
