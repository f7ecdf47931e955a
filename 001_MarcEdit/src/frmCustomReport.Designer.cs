namespace MarcEdit
{
    partial class frmCustomReport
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
            this.cmdRun = new System.Windows.Forms.Button();
            this.txtReport = new System.Windows.Forms.TextBox();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_txtFields
            // 
            this.lb_txtFields.Location = new System.Drawing.Point(10, 15);
            this.lb_txtFields.Name = "lb_txtFields";
            this.lb_txtFields.Size = new System.Drawing.Size(190, 22);
            this.lb_txtFields.TabIndex = 0;
            this.lb_txtFields.Text = "Fields (e.g. 001,245$a):";
            // 
            // txtFields
            // 
            this.txtFields.Location = new System.Drawing.Point(205, 12);
            this.txtFields.Name = "txtFields";
            this.txtFields.Size = new System.Drawing.Size(280, 26);
            this.txtFields.TabIndex = 1;
            // 
            // cmdRun
            // 
            this.cmdRun.Location = new System.Drawing.Point(490, 10);
            this.cmdRun.Name = "cmdRun";
            this.cmdRun.Size = new System.Drawing.Size(110, 30);
            this.cmdRun.TabIndex = 2;
            this.cmdRun.Text = "Run Report";
            this.cmdRun.UseVisualStyleBackColor = true;
            this.cmdRun.Click += new System.EventHandler(this.cmdRun_Click);
            // 
            // txtReport
            // 
            this.txtReport.Multiline = true;
            this.txtReport.ReadOnly = true;
            this.txtReport.WordWrap = false;
            this.txtReport.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtReport.Location = new System.Drawing.Point(10, 50);
            this.txtReport.Name = "txtReport";
            this.txtReport.Size = new System.Drawing.Size(590, 300);
            this.txtReport.TabIndex = 3;
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(390, 360);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(100, 30);
            this.cmdSave.TabIndex = 4;
            this.cmdSave.Text = "Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(500, 360);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(100, 30);
            this.cmdClose.TabIndex = 5;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // frmCustomReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(610, 400);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.txtReport);
            this.Controls.Add(this.cmdRun);
            this.Controls.Add(this.txtFields);
            this.Controls.Add(this.lb_txtFields);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmCustomReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Custom Report";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_txtFields;
        internal System.Windows.Forms.TextBox txtFields;
        private System.Windows.Forms.Button cmdRun;
        internal System.Windows.Forms.TextBox txtReport;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Button cmdClose;
    }
}
