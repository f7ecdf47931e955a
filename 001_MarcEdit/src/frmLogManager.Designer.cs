namespace MarcEdit
{
    partial class frmLogManager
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
            this.lstLogs = new System.Windows.Forms.ListBox();
            this.lb_txtLogFile = new System.Windows.Forms.Label();
            this.txtLogFile = new System.Windows.Forms.TextBox();
            this.lb_txtRecords = new System.Windows.Forms.Label();
            this.txtRecords = new System.Windows.Forms.TextBox();
            this.cmdOpen = new System.Windows.Forms.Button();
            this.cmdRecords = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.cmdExtract = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstLogs
            // 
            this.lstLogs.Location = new System.Drawing.Point(10, 10);
            this.lstLogs.Name = "lstLogs";
            this.lstLogs.Size = new System.Drawing.Size(200, 340);
            this.lstLogs.TabIndex = 0;
            this.lstLogs.SelectedIndexChanged += new System.EventHandler(this.lstLogs_SelectedIndexChanged);
            // 
            // lb_txtLogFile
            // 
            this.lb_txtLogFile.Location = new System.Drawing.Point(220, 15);
            this.lb_txtLogFile.Name = "lb_txtLogFile";
            this.lb_txtLogFile.Size = new System.Drawing.Size(70, 22);
            this.lb_txtLogFile.TabIndex = 1;
            this.lb_txtLogFile.Text = "Log:";
            // 
            // txtLogFile
            // 
            this.txtLogFile.Location = new System.Drawing.Point(295, 12);
            this.txtLogFile.Name = "txtLogFile";
            this.txtLogFile.Size = new System.Drawing.Size(270, 26);
            this.txtLogFile.TabIndex = 2;
            // 
            // lb_txtRecords
            // 
            this.lb_txtRecords.Location = new System.Drawing.Point(220, 49);
            this.lb_txtRecords.Name = "lb_txtRecords";
            this.lb_txtRecords.Size = new System.Drawing.Size(70, 22);
            this.lb_txtRecords.TabIndex = 3;
            this.lb_txtRecords.Text = "Records:";
            // 
            // txtRecords
            // 
            this.txtRecords.Location = new System.Drawing.Point(295, 46);
            this.txtRecords.Name = "txtRecords";
            this.txtRecords.Size = new System.Drawing.Size(270, 26);
            this.txtRecords.TabIndex = 4;
            // 
            // cmdOpen
            // 
            this.cmdOpen.Location = new System.Drawing.Point(570, 10);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(40, 30);
            this.cmdOpen.TabIndex = 5;
            this.cmdOpen.Text = "...";
            this.cmdOpen.UseVisualStyleBackColor = true;
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
            // 
            // cmdRecords
            // 
            this.cmdRecords.Location = new System.Drawing.Point(570, 44);
            this.cmdRecords.Name = "cmdRecords";
            this.cmdRecords.Size = new System.Drawing.Size(40, 30);
            this.cmdRecords.TabIndex = 6;
            this.cmdRecords.Text = "...";
            this.cmdRecords.UseVisualStyleBackColor = true;
            this.cmdRecords.Click += new System.EventHandler(this.cmdRecords_Click);
            // 
            // txtLog
            // 
            this.txtLog.Multiline = true;
            this.txtLog.ReadOnly = true;
            this.txtLog.WordWrap = false;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Location = new System.Drawing.Point(220, 84);
            this.txtLog.Name = "txtLog";
            this.txtLog.Size = new System.Drawing.Size(390, 266);
            this.txtLog.TabIndex = 7;
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(10, 360);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(120, 30);
            this.cmdDelete.TabIndex = 8;
            this.cmdDelete.Text = "Delete Log";
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdExtract
            // 
            this.cmdExtract.Location = new System.Drawing.Point(330, 360);
            this.cmdExtract.Name = "cmdExtract";
            this.cmdExtract.Size = new System.Drawing.Size(170, 30);
            this.cmdExtract.TabIndex = 9;
            this.cmdExtract.Text = "Extract Records";
            this.cmdExtract.UseVisualStyleBackColor = true;
            this.cmdExtract.Click += new System.EventHandler(this.cmdExtract_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(510, 360);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(100, 30);
            this.cmdClose.TabIndex = 10;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // frmLogManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(620, 400);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdExtract);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.cmdRecords);
            this.Controls.Add(this.cmdOpen);
            this.Controls.Add(this.txtRecords);
            this.Controls.Add(this.lb_txtRecords);
            this.Controls.Add(this.txtLogFile);
            this.Controls.Add(this.lb_txtLogFile);
            this.Controls.Add(this.lstLogs);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmLogManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Log Manager";
            this.Load += new System.EventHandler(this.frmLogManager_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox lstLogs;
        private System.Windows.Forms.Label lb_txtLogFile;
        public System.Windows.Forms.TextBox txtLogFile;
        private System.Windows.Forms.Label lb_txtRecords;
        public System.Windows.Forms.TextBox txtRecords;
        public System.Windows.Forms.Button cmdOpen;
        private System.Windows.Forms.Button cmdRecords;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.Button cmdExtract;
        private System.Windows.Forms.Button cmdClose;
    }
}
