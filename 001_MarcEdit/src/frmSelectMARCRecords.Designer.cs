namespace MarcEdit
{
    partial class frmSelectMARCRecords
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
            this.lb_txtSource = new System.Windows.Forms.Label();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.cmdLoad = new System.Windows.Forms.Button();
            this.lstRecords = new System.Windows.Forms.ListView();
            this.lnkSelectAll = new System.Windows.Forms.LinkLabel();
            this.cmdProcess = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_txtSource
            // 
            this.lb_txtSource.Location = new System.Drawing.Point(10, 15);
            this.lb_txtSource.Name = "lb_txtSource";
            this.lb_txtSource.Size = new System.Drawing.Size(100, 22);
            this.lb_txtSource.TabIndex = 0;
            this.lb_txtSource.Text = "Source file:";
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(115, 12);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(330, 26);
            this.txtSource.TabIndex = 1;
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
            // cmdLoad
            // 
            this.cmdLoad.Location = new System.Drawing.Point(500, 10);
            this.cmdLoad.Name = "cmdLoad";
            this.cmdLoad.Size = new System.Drawing.Size(100, 30);
            this.cmdLoad.TabIndex = 3;
            this.cmdLoad.Text = "Display";
            this.cmdLoad.UseVisualStyleBackColor = true;
            this.cmdLoad.Click += new System.EventHandler(this.cmdLoad_Click);
            // 
            // lstRecords
            // 
            this.lstRecords.View = System.Windows.Forms.View.Details;
            this.lstRecords.CheckBoxes = true;
            this.lstRecords.FullRowSelect = true;
            this.lstRecords.Columns.Add("#", 70);
            this.lstRecords.Columns.Add("001", 150);
            this.lstRecords.Columns.Add("245$a", 350);
            this.lstRecords.Location = new System.Drawing.Point(10, 50);
            this.lstRecords.Name = "lstRecords";
            this.lstRecords.Size = new System.Drawing.Size(590, 300);
            this.lstRecords.TabIndex = 4;
            // 
            // lnkSelectAll
            // 
            this.lnkSelectAll.Location = new System.Drawing.Point(10, 360);
            this.lnkSelectAll.Name = "lnkSelectAll";
            this.lnkSelectAll.Size = new System.Drawing.Size(120, 22);
            this.lnkSelectAll.TabIndex = 5;
            this.lnkSelectAll.Text = "Select all";
            this.lnkSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectAll_LinkClicked);
            // 
            // cmdProcess
            // 
            this.cmdProcess.Location = new System.Drawing.Point(380, 360);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(110, 30);
            this.cmdProcess.TabIndex = 6;
            this.cmdProcess.Text = "Process";
            this.cmdProcess.UseVisualStyleBackColor = true;
            this.cmdProcess.Click += new System.EventHandler(this.cmdProcess_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(500, 360);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(100, 30);
            this.cmdClose.TabIndex = 7;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // frmSelectMARCRecords
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(610, 400);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdProcess);
            this.Controls.Add(this.lnkSelectAll);
            this.Controls.Add(this.lstRecords);
            this.Controls.Add(this.cmdLoad);
            this.Controls.Add(this.cmdBrowse);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.lb_txtSource);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmSelectMARCRecords";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select MARC Records";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_txtSource;
        public System.Windows.Forms.TextBox txtSource;
        private System.Windows.Forms.Button cmdBrowse;
        private System.Windows.Forms.Button cmdLoad;
        internal System.Windows.Forms.ListView lstRecords;
        private System.Windows.Forms.LinkLabel lnkSelectAll;
        private System.Windows.Forms.Button cmdProcess;
        private System.Windows.Forms.Button cmdClose;
    }
}
