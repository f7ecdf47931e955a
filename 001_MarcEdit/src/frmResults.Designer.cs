namespace MarcEdit
{
    partial class frmResults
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
            this.components = new System.ComponentModel.Container();
            this.rEdit = new System.Windows.Forms.RichTextBox();
            this.pic_log = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pic_log)).BeginInit();
            this.SuspendLayout();
            // 
            // rEdit
            // 
            this.rEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rEdit.DetectUrls = false;
            this.rEdit.Location = new System.Drawing.Point(12, 12);
            this.rEdit.Name = "rEdit";
            this.rEdit.Size = new System.Drawing.Size(560, 370);
            this.rEdit.TabIndex = 0;
            this.rEdit.Text = "";
            // 
            // pic_log
            // 
            this.pic_log.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pic_log.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_log.Image = System.Drawing.SystemIcons.Information.ToBitmap();
            this.pic_log.Location = new System.Drawing.Point(540, 388);
            this.pic_log.Name = "pic_log";
            this.pic_log.Size = new System.Drawing.Size(32, 32);
            this.pic_log.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_log.TabIndex = 1;
            this.pic_log.TabStop = false;
            this.toolTip1.SetToolTip(this.pic_log, "View log file");
            this.pic_log.Visible = false;
            this.pic_log.Click += new System.EventHandler(this.pic_log_Click);
            // 
            // frmResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(584, 426);
            this.Controls.Add(this.pic_log);
            this.Controls.Add(this.rEdit);
            this.Name = "frmResults";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Results";
            ((System.ComponentModel.ISupportInitialize)(this.pic_log)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.RichTextBox rEdit;
        public System.Windows.Forms.PictureBox pic_log;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
