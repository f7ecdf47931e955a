namespace MarcEdit
{
    partial class frmRunPowerShellScript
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
            this.lb_txtScript = new System.Windows.Forms.Label();
            this.txtScript = new System.Windows.Forms.TextBox();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.cmdRun = new System.Windows.Forms.Button();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_txtScript
            // 
            this.lb_txtScript.Location = new System.Drawing.Point(10, 15);
            this.lb_txtScript.Name = "lb_txtScript";
            this.lb_txtScript.Size = new System.Drawing.Size(70, 22);
            this.lb_txtScript.TabIndex = 0;
            this.lb_txtScript.Text = "Script:";
            // 
            // txtScript
            // 
            this.txtScript.Location = new System.Drawing.Point(85, 12);
            this.txtScript.Name = "txtScript";
            this.txtScript.Size = new System.Drawing.Size(360, 26);
            this.txtScript.TabIndex = 1;
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.Location = new System.Drawing.Point(450, 10);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new System.Drawing.Size(40, 30);
            this.cmdBrowse.TabIndex = 2;
            this.cmdBrowse.Text = "...";
            this.cmdBrowse.UseVisualStyleBackColor = true;
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // cmdRun
            // 
            this.cmdRun.Location = new System.Drawing.Point(500, 10);
            this.cmdRun.Name = "cmdRun";
            this.cmdRun.Size = new System.Drawing.Size(100, 30);
            this.cmdRun.TabIndex = 3;
            this.cmdRun.Text = "Run";
            this.cmdRun.UseVisualStyleBackColor = true;
            this.cmdRun.Click += new System.EventHandler(this.cmdRun_Click);
            // 
            // txtOutput
            // 
            this.txtOutput.Multiline = true;
            this.txtOutput.ReadOnly = true;
            this.txtOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtOutput.Location = new System.Drawing.Point(10, 50);
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.Size = new System.Drawing.Size(590, 200);
            this.txtOutput.TabIndex = 4;
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(500, 260);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(100, 30);
            this.cmdClose.TabIndex = 5;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // frmRunPowerShellScript
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(610, 300);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.cmdRun);
            this.Controls.Add(this.cmdBrowse);
            this.Controls.Add(this.txtScript);
            this.Controls.Add(this.lb_txtScript);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmRunPowerShellScript";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Run PowerShell Script";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_txtScript;
        internal System.Windows.Forms.TextBox txtScript;
        private System.Windows.Forms.Button cmdBrowse;
        private System.Windows.Forms.Button cmdRun;
        private System.Windows.Forms.TextBox txtOutput;
        private System.Windows.Forms.Button cmdClose;
    }
}
