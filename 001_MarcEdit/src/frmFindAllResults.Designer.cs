namespace MarcEdit
{
    partial class frmFindAllResults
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFindAllResults));
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lstresults = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.button1 = new System.Windows.Forms.Button();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.pic_Copy = new System.Windows.Forms.PictureBox();
            this.pic_save = new System.Windows.Forms.PictureBox();
            this.lb_result_num = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lnkEditQuery = new LinkLabelEx();
            this.lnkJump = new LinkLabelEx();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Copy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_save)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Action";
            this.columnHeader2.Width = 198;
            // 
            // lstresults
            // 
            this.lstresults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstresults.BackColor = System.Drawing.Color.White;
            this.lstresults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lstresults.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstresults.FullRowSelect = true;
            this.lstresults.GridLines = true;
            this.lstresults.HideSelection = false;
            this.lstresults.Location = new System.Drawing.Point(4, 64);
            this.lstresults.Margin = new System.Windows.Forms.Padding(4);
            this.lstresults.MultiSelect = false;
            this.lstresults.Name = "lstresults";
            this.lstresults.Size = new System.Drawing.Size(788, 293);
            this.lstresults.TabIndex = 2;
            this.lstresults.UseCompatibleStateImageBehavior = false;
            this.lstresults.View = System.Windows.Forms.View.Details;
            this.lstresults.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstresults_ColumnClick);
            this.lstresults.SelectedIndexChanged += new System.EventHandler(this.lstresults_SelectedIndexChanged);
            this.lstresults.DoubleClick += new System.EventHandler(this.lstresults_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Found Text";
            this.columnHeader1.Width = 384;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(631, 475);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(146, 39);
            this.button1.TabIndex = 3;
            this.button1.Text = "&Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // pic_Copy
            // 
            this.pic_Copy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pic_Copy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_Copy.Image = global::MarcEdit.Properties.Resources.copy;
            this.pic_Copy.Location = new System.Drawing.Point(6, 365);
            this.pic_Copy.Margin = new System.Windows.Forms.Padding(4);
            this.pic_Copy.Name = "pic_Copy";
            this.pic_Copy.Size = new System.Drawing.Size(16, 16);
            this.pic_Copy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Copy.TabIndex = 6;
            this.pic_Copy.TabStop = false;
            this.pic_Copy.Click += new System.EventHandler(this.pic_Copy_Click);
            // 
            // pic_save
            // 
            this.pic_save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pic_save.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_save.Image = global::MarcEdit.Properties.Resources.save;
            this.pic_save.Location = new System.Drawing.Point(34, 365);
            this.pic_save.Margin = new System.Windows.Forms.Padding(4);
            this.pic_save.Name = "pic_save";
            this.pic_save.Size = new System.Drawing.Size(16, 16);
            this.pic_save.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_save.TabIndex = 7;
            this.pic_save.TabStop = false;
            this.pic_save.Click += new System.EventHandler(this.pic_Print_Click);
            // 
            // lb_result_num
            // 
            this.lb_result_num.AutoSize = true;
            this.lb_result_num.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_result_num.Location = new System.Drawing.Point(10, 15);
            this.lb_result_num.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_result_num.Name = "lb_result_num";
            this.lb_result_num.Size = new System.Drawing.Size(316, 20);
            this.lb_result_num.TabIndex = 8;
            this.lb_result_num.Text = "{search_string} was found {#} times.";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.Color.Ivory;
            this.groupBox1.Controls.Add(this.lnkEditQuery);
            this.groupBox1.Controls.Add(this.lnkJump);
            this.groupBox1.Location = new System.Drawing.Point(6, 388);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(491, 126);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Actions";
            // 
            // lnkEditQuery
            // 
            this.lnkEditQuery.AutoSize = true;
            this.lnkEditQuery.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkEditQuery.Location = new System.Drawing.Point(36, 68);
            this.lnkEditQuery.Name = "lnkEditQuery";
            this.lnkEditQuery.Size = new System.Drawing.Size(125, 20);
            this.lnkEditQuery.TabIndex = 1;
            this.lnkEditQuery.TabStop = true;
            this.lnkEditQuery.Text = "&Edit Find Query";
            this.lnkEditQuery.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkEditQuery.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkEditQuery_LinkClicked);
            // 
            // lnkJump
            // 
            this.lnkJump.AutoSize = true;
            this.lnkJump.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkJump.Location = new System.Drawing.Point(36, 35);
            this.lnkJump.Name = "lnkJump";
            this.lnkJump.Size = new System.Drawing.Size(128, 20);
            this.lnkJump.TabIndex = 0;
            this.lnkJump.TabStop = true;
            this.lnkJump.Text = "&Jump to Record";
            this.lnkJump.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkJump.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkJump_LinkClicked);
            // 
            // frmFindAllResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(799, 526);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lb_result_num);
            this.Controls.Add(this.pic_save);
            this.Controls.Add(this.pic_Copy);
            this.Controls.Add(this.lstresults);
            this.Controls.Add(this.button1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmFindAllResults";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Find All Results";
            this.Activated += new System.EventHandler(this.frmFindAllResults_Activated);
            this.Load += new System.EventHandler(this.frmFindAllResults_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Copy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_save)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button button1;
        internal System.Windows.Forms.ListView lstresults;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.PictureBox pic_Copy;
        private System.Windows.Forms.PictureBox pic_save;
        internal System.Windows.Forms.Label lb_result_num;
        private System.Windows.Forms.GroupBox groupBox1;
        private LinkLabelEx lnkEditQuery;
        private LinkLabelEx lnkJump;
    }
}
