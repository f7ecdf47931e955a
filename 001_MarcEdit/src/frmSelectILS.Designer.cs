namespace MarcEdit
{
    partial class frmSelectILS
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
            this.lst_ils = new System.Windows.Forms.ListBox();
            this.cmdSelect = new System.Windows.Forms.Button();
            this.lnkCreateNew = new System.Windows.Forms.LinkLabel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newSRUServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newZ3950ServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lst_ils
            // 
            this.lst_ils.FormattingEnabled = true;
            this.lst_ils.ItemHeight = 20;
            this.lst_ils.Location = new System.Drawing.Point(3, 8);
            this.lst_ils.Margin = new System.Windows.Forms.Padding(4);
            this.lst_ils.Name = "lst_ils";
            this.lst_ils.Size = new System.Drawing.Size(367, 284);
            this.lst_ils.TabIndex = 0;
            // 
            // cmdSelect
            // 
            this.cmdSelect.Location = new System.Drawing.Point(130, 321);
            this.cmdSelect.Margin = new System.Windows.Forms.Padding(4);
            this.cmdSelect.Name = "cmdSelect";
            this.cmdSelect.Size = new System.Drawing.Size(100, 32);
            this.cmdSelect.TabIndex = 1;
            this.cmdSelect.Text = "Select";
            this.cmdSelect.UseVisualStyleBackColor = true;
            this.cmdSelect.Click += new System.EventHandler(this.cmdSelect_Click);
            // 
            // lnkCreateNew
            // 
            this.lnkCreateNew.AutoSize = true;
            this.lnkCreateNew.ContextMenuStrip = this.contextMenuStrip1;
            this.lnkCreateNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkCreateNew.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkCreateNew.Location = new System.Drawing.Point(8, 296);
            this.lnkCreateNew.Name = "lnkCreateNew";
            this.lnkCreateNew.Size = new System.Drawing.Size(97, 20);
            this.lnkCreateNew.TabIndex = 2;
            this.lnkCreateNew.TabStop = true;
            this.lnkCreateNew.Text = "Create New";
            this.lnkCreateNew.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCreateNew_LinkClicked_1);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newSRUServerToolStripMenuItem,
            this.newZ3950ServerToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(202, 52);
            // 
            // newSRUServerToolStripMenuItem
            // 
            this.newSRUServerToolStripMenuItem.Name = "newSRUServerToolStripMenuItem";
            this.newSRUServerToolStripMenuItem.Size = new System.Drawing.Size(201, 24);
            this.newSRUServerToolStripMenuItem.Text = "New SRU Server";
            this.newSRUServerToolStripMenuItem.Click += new System.EventHandler(this.newSRUServerToolStripMenuItem_Click);
            // 
            // newZ3950ServerToolStripMenuItem
            // 
            this.newZ3950ServerToolStripMenuItem.Name = "newZ3950ServerToolStripMenuItem";
            this.newZ3950ServerToolStripMenuItem.Size = new System.Drawing.Size(201, 24);
            this.newZ3950ServerToolStripMenuItem.Text = "New Z39.50 Server";
            this.newZ3950ServerToolStripMenuItem.Click += new System.EventHandler(this.newZ3950ServerToolStripMenuItem_Click);
            // 
            // frmSelectILS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(379, 366);
            this.Controls.Add(this.lnkCreateNew);
            this.Controls.Add(this.cmdSelect);
            this.Controls.Add(this.lst_ils);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "frmSelectILS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select ILS";
            this.Load += new System.EventHandler(this.frmSelectILS_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox lst_ils;
        private System.Windows.Forms.Button cmdSelect;
        private System.Windows.Forms.LinkLabel lnkCreateNew;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem newSRUServerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newZ3950ServerToolStripMenuItem;
    }
}
