namespace MarcEdit
{
    partial class frmQueryLite
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel PSingle;
        private System.Windows.Forms.LinkLabel lnkGetNext;
        private System.Windows.Forms.LinkLabel lnkClearResults;
        private System.Windows.Forms.Label lbdbtitle;
        private System.Windows.Forms.PictureBox ScmdSingle;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lbResults;
        private System.Windows.Forms.ColumnHeader col1;
        private System.Windows.Forms.ColumnHeader col2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel rdEditDB;
        private System.Windows.Forms.ComboBox lstAttributes;
        private System.Windows.Forms.TextBox txtKeyword;
        private System.Windows.Forms.Label lbSearchb;
        private System.Windows.Forms.Label lbSearch;
        private System.Windows.Forms.Panel PModify;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader MCol3;
        private System.Windows.Forms.ColumnHeader MCol1;
        private System.Windows.Forms.ColumnHeader MCol2;
        private System.Windows.Forms.Label lb_PModifyTitle;
        private System.Windows.Forms.LinkLabel lnkDownload;
        private System.Windows.Forms.Label lb_encoding_single;
        internal System.Windows.Forms.ComboBox cmd_encoding;
        private System.Windows.Forms.CheckBox ckUnicode;
        private System.Windows.Forms.CheckBox ck_batch;
        private System.Windows.Forms.PictureBox cmd_open;
        internal System.Windows.Forms.LinkLabel rdEditSettings;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem downloadSelectedItemsToolStripMenuItem;
        private System.Windows.Forms.TextBox txtlimitrecords;
        private System.Windows.Forms.Label label4;
        internal System.Windows.Forms.ListView SlstResults;
        private System.Windows.Forms.LinkLabel cmd_Debug_Search;
        private System.Windows.Forms.LinkLabel lnkDownloadAllHoldings;
        private System.Windows.Forms.ToolStripMenuItem downloadSelectedHoldingsRecordsToolStripMenuItem;

        private System.Windows.Forms.ComboBox lstAttributes2;
        private System.Windows.Forms.ComboBox cmbConditional;
        private System.Windows.Forms.TextBox txtKeyword2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtCustom;
        private System.Windows.Forms.CheckBox ckConvert2Marc;
        private System.Windows.Forms.Button cmdSearch_new;
        private System.Windows.Forms.PictureBox pictOpenClose;
        private System.Windows.Forms.TextBox txtBatchResults;
        private System.Windows.Forms.LinkLabel lnkSelectList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox lstPreference;
        private System.Windows.Forms.Button cmdMoveUp;
        private System.Windows.Forms.Button cmdMoveDown;
        private System.Windows.Forms.Button cmdSelectDatabase;
        private System.Windows.Forms.Button cmdDelete_db;
        private System.Windows.Forms.Button cmdDeleteClose;
        private System.Windows.Forms.Panel PPreferences;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdAllRecords;
        private System.Windows.Forms.RadioButton rdDownloadPreferred;
        private System.Windows.Forms.RadioButton rdDownloadMostComplete;
        private System.Windows.Forms.TextBox txtControlfields;
        private System.Windows.Forms.RadioButton ckPromptOverwrite;
        private System.Windows.Forms.RadioButton ckAppendOverwrite;
        private System.Windows.Forms.TextBox txt_global_savefile;
        private System.Windows.Forms.Button cmd_set_save_file;
        private System.Windows.Forms.TextBox txt_batch_save_file;
        private System.Windows.Forms.Button cmd_batch_save_file;
        private System.Windows.Forms.CheckBox ckSystemProxy;
        private System.Windows.Forms.TextBox txtLocalProxy;
        private System.Windows.Forms.Button cmdSaveSettings;
        private System.Windows.Forms.Button cmdCloseSettings;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem actionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addNewZ3950ServerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addNewSRUServerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewSelectedRecordToolStripMenuItem;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQueryLite));
            this.PSingle = new System.Windows.Forms.Panel();
            this.cmd_Debug_Search = new System.Windows.Forms.LinkLabel();
            this.lnkDownload = new System.Windows.Forms.LinkLabel();
            this.txtlimitrecords = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ck_batch = new System.Windows.Forms.CheckBox();
            this.cmd_open = new System.Windows.Forms.PictureBox();
            this.lbdbtitle = new System.Windows.Forms.Label();
            this.ScmdSingle = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lnkDownloadAllHoldings = new System.Windows.Forms.LinkLabel();
            this.lnkClearResults = new System.Windows.Forms.LinkLabel();
            this.lnkGetNext = new System.Windows.Forms.LinkLabel();
            this.lbResults = new System.Windows.Forms.Label();
            this.SlstResults = new System.Windows.Forms.ListView();
            this.col1 = new System.Windows.Forms.ColumnHeader();
            this.col2 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.downloadSelectedItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadSelectedHoldingsRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lb_encoding_single = new System.Windows.Forms.Label();
            this.cmd_encoding = new System.Windows.Forms.ComboBox();
            this.ckUnicode = new System.Windows.Forms.CheckBox();
            this.rdEditDB = new System.Windows.Forms.LinkLabel();
            this.rdEditSettings = new System.Windows.Forms.LinkLabel();
            this.lstAttributes = new System.Windows.Forms.ComboBox();
            this.txtKeyword = new System.Windows.Forms.TextBox();
            this.lbSearchb = new System.Windows.Forms.Label();
            this.lbSearch = new System.Windows.Forms.Label();
            this.PModify = new System.Windows.Forms.Panel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.MCol3 = new System.Windows.Forms.ColumnHeader();
            this.MCol1 = new System.Windows.Forms.ColumnHeader();
            this.MCol2 = new System.Windows.Forms.ColumnHeader();
            this.lb_PModifyTitle = new System.Windows.Forms.Label();
            this.PSingle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_open)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScmdSingle)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.PModify.SuspendLayout();
            this.SuspendLayout();
            // 
            // PSingle
            // 
            this.PSingle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PSingle.AutoScroll = true;
            this.PSingle.Controls.Add(this.cmd_Debug_Search);
            this.PSingle.Controls.Add(this.lnkDownload);
            this.PSingle.Controls.Add(this.txtlimitrecords);
            this.PSingle.Controls.Add(this.label4);
            this.PSingle.Controls.Add(this.ck_batch);
            this.PSingle.Controls.Add(this.cmd_open);
            this.PSingle.Controls.Add(this.lbdbtitle);
            this.PSingle.Controls.Add(this.ScmdSingle);
            this.PSingle.Controls.Add(this.groupBox3);
            this.PSingle.Controls.Add(this.groupBox1);
            this.PSingle.Controls.Add(this.lstAttributes);
            this.PSingle.Controls.Add(this.txtKeyword);
            this.PSingle.Controls.Add(this.lbSearchb);
            this.PSingle.Controls.Add(this.lbSearch);
            this.PSingle.Location = new System.Drawing.Point(1, 22);
            this.PSingle.Margin = new System.Windows.Forms.Padding(4);
            this.PSingle.Name = "PSingle";
            this.PSingle.Size = new System.Drawing.Size(540, 679);
            this.PSingle.TabIndex = 4;
            this.PSingle.Paint += new System.Windows.Forms.PaintEventHandler(this.PSingle_Paint);
            // 
            // cmd_Debug_Search
            // 
            this.cmd_Debug_Search.AutoSize = true;
            this.cmd_Debug_Search.Location = new System.Drawing.Point(150, 179);
            this.cmd_Debug_Search.Name = "cmd_Debug_Search";
            this.cmd_Debug_Search.Size = new System.Drawing.Size(146, 20);
            this.cmd_Debug_Search.TabIndex = 34;
            this.cmd_Debug_Search.TabStop = true;
            this.cmd_Debug_Search.Text = "Debug Last Query";
            this.cmd_Debug_Search.Visible = false;
            this.cmd_Debug_Search.Click += new System.EventHandler(this.cmd_Debug_Search_Click);
            // 
            // lnkDownload
            // 
            this.lnkDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkDownload.AutoSize = true;
            this.lnkDownload.Enabled = false;
            this.lnkDownload.Location = new System.Drawing.Point(31, 632);
            this.lnkDownload.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkDownload.Name = "lnkDownload";
            this.lnkDownload.Size = new System.Drawing.Size(153, 20);
            this.lnkDownload.TabIndex = 14;
            this.lnkDownload.TabStop = true;
            this.lnkDownload.Text = "Download All Items";
            this.lnkDownload.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDownload_LinkClicked);
            // 
            // txtlimitrecords
            // 
            this.txtlimitrecords.Location = new System.Drawing.Point(74, 176);
            this.txtlimitrecords.Margin = new System.Windows.Forms.Padding(4);
            this.txtlimitrecords.Name = "txtlimitrecords";
            this.txtlimitrecords.Size = new System.Drawing.Size(53, 26);
            this.txtlimitrecords.TabIndex = 32;
            this.txtlimitrecords.Text = "5";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 182);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 20);
            this.label4.TabIndex = 33;
            this.label4.Text = "Limit";
            // 
            // ck_batch
            // 
            this.ck_batch.AutoSize = true;
            this.ck_batch.Location = new System.Drawing.Point(311, 178);
            this.ck_batch.Margin = new System.Windows.Forms.Padding(4);
            this.ck_batch.Name = "ck_batch";
            this.ck_batch.Size = new System.Drawing.Size(133, 24);
            this.ck_batch.TabIndex = 10;
            this.ck_batch.Text = "Batch Search";
            this.ck_batch.UseVisualStyleBackColor = true;
            this.ck_batch.CheckedChanged += new System.EventHandler(this.ck_batch_CheckedChanged);
            // 
            // cmd_open
            // 
            this.cmd_open.Image = global::MarcEdit.Properties.Resources.open;
            this.cmd_open.Location = new System.Drawing.Point(268, 98);
            this.cmd_open.Margin = new System.Windows.Forms.Padding(4);
            this.cmd_open.Name = "cmd_open";
            this.cmd_open.Size = new System.Drawing.Size(28, 28);
            this.cmd_open.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmd_open.TabIndex = 9;
            this.cmd_open.TabStop = false;
            this.cmd_open.Visible = false;
            this.cmd_open.Click += new System.EventHandler(this.cmd_open_Click);
            // 
            // lbdbtitle
            // 
            this.lbdbtitle.AutoSize = true;
            this.lbdbtitle.Location = new System.Drawing.Point(30, 40);
            this.lbdbtitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbdbtitle.Name = "lbdbtitle";
            this.lbdbtitle.Size = new System.Drawing.Size(53, 20);
            this.lbdbtitle.TabIndex = 8;
            this.lbdbtitle.Text = "label2";
            // 
            // ScmdSingle
            // 
            this.ScmdSingle.Image = MarcEdit.Properties.Resources.Search_Magnifier;
            this.ScmdSingle.Location = new System.Drawing.Point(465, 95);
            this.ScmdSingle.Margin = new System.Windows.Forms.Padding(4);
            this.ScmdSingle.Name = "ScmdSingle";
            this.ScmdSingle.Size = new System.Drawing.Size(32, 32);
            this.ScmdSingle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ScmdSingle.TabIndex = 7;
            this.ScmdSingle.TabStop = false;
            this.ScmdSingle.Click += new System.EventHandler(this.ScmdSingle_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.lnkClearResults);
            this.groupBox3.Controls.Add(this.lnkGetNext);
            this.groupBox3.Controls.Add(this.lnkDownloadAllHoldings);
            this.groupBox3.Controls.Add(this.lbResults);
            this.groupBox3.Controls.Add(this.SlstResults);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(20, 376);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox3.Size = new System.Drawing.Size(490, 289);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Results";
            // 
            // lnkDownloadAllHoldings
            // 
            this.lnkDownloadAllHoldings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkDownloadAllHoldings.AutoSize = true;
            this.lnkDownloadAllHoldings.Enabled = false;
            this.lnkDownloadAllHoldings.Location = new System.Drawing.Point(184, 256);
            this.lnkDownloadAllHoldings.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkDownloadAllHoldings.Name = "lnkDownloadAllHoldings";
            this.lnkDownloadAllHoldings.Size = new System.Drawing.Size(178, 20);
            this.lnkDownloadAllHoldings.TabIndex = 15;
            this.lnkDownloadAllHoldings.TabStop = true;
            this.lnkDownloadAllHoldings.Text = "Download All Holdings";
            this.lnkDownloadAllHoldings.Visible = false;
            this.lnkDownloadAllHoldings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDownloadAllHoldings_LinkClicked);
            // 
            // lnkClearResults
            // 
            this.lnkClearResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkClearResults.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lnkClearResults.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkClearResults.LinkColor = System.Drawing.Color.Navy;
            this.lnkClearResults.Location = new System.Drawing.Point(360, 219);
            this.lnkClearResults.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkClearResults.Name = "lnkClearResults";
            this.lnkClearResults.Size = new System.Drawing.Size(120, 27);
            this.lnkClearResults.TabIndex = 9;
            this.lnkClearResults.TabStop = true;
            this.lnkClearResults.Text = "Clear Results";
            this.lnkClearResults.Visible = false;
            this.lnkClearResults.VisitedLinkColor = System.Drawing.Color.Navy;
            // 
            // lnkGetNext
            // 
            this.lnkGetNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkGetNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lnkGetNext.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkGetNext.LinkColor = System.Drawing.Color.Navy;
            this.lnkGetNext.Location = new System.Drawing.Point(11, 219);
            this.lnkGetNext.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkGetNext.Name = "lnkGetNext";
            this.lnkGetNext.Size = new System.Drawing.Size(163, 29);
            this.lnkGetNext.TabIndex = 13;
            this.lnkGetNext.TabStop = true;
            this.lnkGetNext.Text = "Get Next {limit}";
            this.lnkGetNext.Visible = false;
            this.lnkGetNext.VisitedLinkColor = System.Drawing.Color.Navy;
            this.lnkGetNext.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGetNext_LinkClicked);
            // 
            // lbResults
            // 
            this.lbResults.Location = new System.Drawing.Point(10, 26);
            this.lbResults.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbResults.Name = "lbResults";
            this.lbResults.Size = new System.Drawing.Size(440, 20);
            this.lbResults.TabIndex = 1;
            // 
            // SlstResults
            // 
            this.SlstResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SlstResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SlstResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col1,
            this.col2});
            this.SlstResults.ContextMenuStrip = this.contextMenuStrip1;
            this.SlstResults.FullRowSelect = true;
            this.SlstResults.GridLines = true;
            this.SlstResults.Location = new System.Drawing.Point(10, 63);
            this.SlstResults.Margin = new System.Windows.Forms.Padding(4);
            this.SlstResults.Name = "SlstResults";
            this.SlstResults.Size = new System.Drawing.Size(470, 145);
            this.SlstResults.TabIndex = 0;
            this.SlstResults.UseCompatibleStateImageBehavior = false;
            this.SlstResults.View = System.Windows.Forms.View.Details;
            this.SlstResults.SelectedIndexChanged += new System.EventHandler(this.SlstResults_SelectedIndexChanged);
            this.SlstResults.DoubleClick += new System.EventHandler(this.SlstResults_DoubleClick);
            // 
            // col1
            // 
            this.col1.Text = "Position";
            this.col1.Width = 78;
            // 
            // col2
            // 
            this.col2.Text = "Title";
            this.col2.Width = 296;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.downloadSelectedItemsToolStripMenuItem,
            this.downloadSelectedHoldingsRecordsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(383, 52);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // downloadSelectedItemsToolStripMenuItem
            // 
            this.downloadSelectedItemsToolStripMenuItem.Name = "downloadSelectedItemsToolStripMenuItem";
            this.downloadSelectedItemsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Control)));
            this.downloadSelectedItemsToolStripMenuItem.Size = new System.Drawing.Size(382, 24);
            this.downloadSelectedItemsToolStripMenuItem.Text = "Download Selected Items";
            this.downloadSelectedItemsToolStripMenuItem.Click += new System.EventHandler(this.downloadSelectedItemsToolStripMenuItem_Click);
            // 
            // downloadSelectedHoldingsRecordsToolStripMenuItem
            // 
            this.downloadSelectedHoldingsRecordsToolStripMenuItem.Name = "downloadSelectedHoldingsRecordsToolStripMenuItem";
            this.downloadSelectedHoldingsRecordsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Control)));
            this.downloadSelectedHoldingsRecordsToolStripMenuItem.Size = new System.Drawing.Size(382, 24);
            this.downloadSelectedHoldingsRecordsToolStripMenuItem.Text = "Download Selected Holdings Records";
            this.downloadSelectedHoldingsRecordsToolStripMenuItem.Visible = false;
            this.downloadSelectedHoldingsRecordsToolStripMenuItem.Click += new System.EventHandler(this.downloadSelectedHoldingsRecordsToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lb_encoding_single);
            this.groupBox1.Controls.Add(this.cmd_encoding);
            this.groupBox1.Controls.Add(this.ckUnicode);
            this.groupBox1.Controls.Add(this.rdEditDB);
            this.groupBox1.Controls.Add(this.rdEditSettings);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(20, 214);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(490, 155);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // lb_encoding_single
            // 
            this.lb_encoding_single.AutoSize = true;
            this.lb_encoding_single.Location = new System.Drawing.Point(26, 121);
            this.lb_encoding_single.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_encoding_single.Name = "lb_encoding_single";
            this.lb_encoding_single.Size = new System.Drawing.Size(165, 20);
            this.lb_encoding_single.TabIndex = 27;
            this.lb_encoding_single.Text = "Server Character set";
            this.lb_encoding_single.Visible = false;
            // 
            // cmd_encoding
            // 
            this.cmd_encoding.Items.AddRange(new object[] {
            "MARC8",
            "UTF8",
            "1250 (Central Europe)",
            "1251 (Cyrillic)",
            "1252 (US/Western European)",
            "28591 (ISO-8859-1)",
            "1253 (Greek)",
            "1254 (Turkish)",
            "1255 (Hebrew)",
            "1256 (Arabic)",
            "1257 (Baltic)",
            "1258 (Vietnam)",
            "874 (Thai)",
            "932 (Japanese Shift-JIS)",
            "936 (Simplified Chinese GBK)",
            "949 (Korean)",
            "950 (Traditional Chinese Big5)"});
            this.cmd_encoding.Location = new System.Drawing.Point(228, 116);
            this.cmd_encoding.Margin = new System.Windows.Forms.Padding(4);
            this.cmd_encoding.Name = "cmd_encoding";
            this.cmd_encoding.Size = new System.Drawing.Size(189, 28);
            this.cmd_encoding.TabIndex = 26;
            this.cmd_encoding.Text = "MARC8";
            this.cmd_encoding.Visible = false;
            // 
            // ckUnicode
            // 
            this.ckUnicode.AutoSize = true;
            this.ckUnicode.Location = new System.Drawing.Point(30, 90);
            this.ckUnicode.Margin = new System.Windows.Forms.Padding(4);
            this.ckUnicode.Name = "ckUnicode";
            this.ckUnicode.Size = new System.Drawing.Size(159, 24);
            this.ckUnicode.TabIndex = 25;
            this.ckUnicode.Text = "Retrieve Unicode";
            this.ckUnicode.UseVisualStyleBackColor = true;
            this.ckUnicode.CheckedChanged += new System.EventHandler(this.ckUnicode_CheckedChanged);
            // 
            // rdEditDB
            // 
            this.rdEditDB.AutoSize = true;
            this.rdEditDB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rdEditDB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdEditDB.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.rdEditDB.Location = new System.Drawing.Point(30, 30);
            this.rdEditDB.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.rdEditDB.Name = "rdEditDB";
            this.rdEditDB.Size = new System.Drawing.Size(133, 20);
            this.rdEditDB.TabIndex = 3;
            this.rdEditDB.TabStop = true;
            this.rdEditDB.Text = "Select Database";
            this.rdEditDB.VisitedLinkColor = System.Drawing.Color.Blue;
            this.rdEditDB.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.rdEditDB_LinkClicked);
            // 
            // rdEditSettings
            // 
            this.rdEditSettings.AutoSize = true;
            this.rdEditSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rdEditSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdEditSettings.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.rdEditSettings.LinkColor = System.Drawing.Color.Blue;
            this.rdEditSettings.Location = new System.Drawing.Point(30, 60);
            this.rdEditSettings.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.rdEditSettings.Name = "rdEditSettings";
            this.rdEditSettings.Size = new System.Drawing.Size(104, 20);
            this.rdEditSettings.TabIndex = 4;
            this.rdEditSettings.TabStop = true;
            this.rdEditSettings.Text = "Edit Settings";
            this.rdEditSettings.VisitedLinkColor = System.Drawing.Color.Navy;
            this.rdEditSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.rdEditSettings_LinkClicked);
            // 
            // lstAttributes
            // 
            this.lstAttributes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstAttributes.Items.AddRange(new object[] {
            "Title",
            "Author",
            "Subject",
            "ISBN",
            "ISSN",
            "Record Number",
            "Keyword",
            "------------------",
            "Raw (Adv.)"});
            this.lstAttributes.Location = new System.Drawing.Point(309, 99);
            this.lstAttributes.Margin = new System.Windows.Forms.Padding(4);
            this.lstAttributes.Name = "lstAttributes";
            this.lstAttributes.Size = new System.Drawing.Size(143, 28);
            this.lstAttributes.TabIndex = 1;
            this.lstAttributes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstAttributes_KeyDown);
            this.lstAttributes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstAttributes_KeyPress);
            // 
            // txtKeyword
            // 
            this.txtKeyword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtKeyword.Location = new System.Drawing.Point(20, 100);
            this.txtKeyword.Margin = new System.Windows.Forms.Padding(4);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(240, 26);
            this.txtKeyword.TabIndex = 0;
            this.txtKeyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKeyword_KeyDown);
            this.txtKeyword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKeyword_KeyPress);
            // 
            // lbSearchb
            // 
            this.lbSearchb.AutoSize = true;
            this.lbSearchb.Location = new System.Drawing.Point(20, 70);
            this.lbSearchb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbSearchb.Name = "lbSearchb";
            this.lbSearchb.Size = new System.Drawing.Size(67, 20);
            this.lbSearchb.TabIndex = 1;
            this.lbSearchb.Text = "Search:";
            // 
            // lbSearch
            // 
            this.lbSearch.AutoSize = true;
            this.lbSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSearch.Location = new System.Drawing.Point(10, 20);
            this.lbSearch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbSearch.Name = "lbSearch";
            this.lbSearch.Size = new System.Drawing.Size(157, 20);
            this.lbSearch.TabIndex = 0;
            this.lbSearch.Text = "Query Database: ";
            // 
            // PModify
            // 
            this.PModify.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.PModify.Controls.Add(this.listView1);
            this.PModify.Controls.Add(this.lb_PModifyTitle);
            this.PModify.Location = new System.Drawing.Point(2, 26);
            this.PModify.Margin = new System.Windows.Forms.Padding(4);
            this.PModify.Name = "PModify";
            this.PModify.Size = new System.Drawing.Size(540, 679);
            this.PModify.TabIndex = 6;
            // 
            // listView1
            // 
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.MCol3,
            this.MCol1,
            this.MCol2});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(20, 50);
            this.listView1.Margin = new System.Windows.Forms.Padding(4);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(500, 422);
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // MCol3
            // 
            this.MCol3.Text = "ID";
            // 
            // MCol1
            // 
            this.MCol1.Text = "Name";
            this.MCol1.Width = 256;
            // 
            // MCol2
            // 
            this.MCol2.Text = "Type";
            this.MCol2.Width = 82;
            // 
            // lb_PModifyTitle
            // 
            this.lb_PModifyTitle.AutoSize = true;
            this.lb_PModifyTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_PModifyTitle.Location = new System.Drawing.Point(20, 20);
            this.lb_PModifyTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_PModifyTitle.Name = "lb_PModifyTitle";
            this.lb_PModifyTitle.Size = new System.Drawing.Size(154, 20);
            this.lb_PModifyTitle.TabIndex = 1;
            this.lb_PModifyTitle.Text = "Select Database:";
            // 
            // frmQueryLite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(545, 700);
            this.Controls.Add(this.PSingle);
            this.Controls.Add(this.PModify);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "frmQueryLite";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Z39.50 Capture";
            this.Load += new System.EventHandler(this.frmQueryLite_Load);
            // 
            // Controls of the 7.x search window: second search term, batch options, database
            // preference order, the preferences panel and the menu.
            // 
            this.lstAttributes2 = new System.Windows.Forms.ComboBox();
            this.lstAttributes2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstAttributes2.Items.AddRange(new object[] {
            "Title",
            "Author",
            "Subject",
            "ISBN",
            "ISSN",
            "Record Number",
            "Keyword",
            "------------------",
            "Raw (Adv.)"});
            this.lstAttributes2.Location = new System.Drawing.Point(309, 136);
            this.lstAttributes2.Name = "lstAttributes2";
            this.lstAttributes2.Size = new System.Drawing.Size(143, 28);
            this.lstAttributes2.SelectedIndexChanged += new System.EventHandler(this.lstAttributes2_SelectedIndexChanged);
            this.cmbConditional = new System.Windows.Forms.ComboBox();
            this.cmbConditional.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConditional.Items.AddRange(new object[] { "AND", "OR", "NOT" });
            this.cmbConditional.Location = new System.Drawing.Point(20, 136);
            this.cmbConditional.Name = "cmbConditional";
            this.cmbConditional.Size = new System.Drawing.Size(70, 28);
            this.txtKeyword2 = new System.Windows.Forms.TextBox();
            this.txtKeyword2.Location = new System.Drawing.Point(95, 136);
            this.txtKeyword2.Name = "txtKeyword2";
            this.txtKeyword2.Size = new System.Drawing.Size(201, 26);
            this.label6 = new System.Windows.Forms.Label();
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 139);
            this.label6.Name = "label6";
            this.label6.Text = "Custom:";
            this.label6.Visible = false;
            this.txtCustom = new System.Windows.Forms.TextBox();
            this.txtCustom.Location = new System.Drawing.Point(95, 136);
            this.txtCustom.Name = "txtCustom";
            this.txtCustom.Size = new System.Drawing.Size(201, 26);
            this.txtCustom.Visible = false;
            this.ckConvert2Marc = new System.Windows.Forms.CheckBox();
            this.ckConvert2Marc.AutoSize = true;
            this.ckConvert2Marc.Location = new System.Drawing.Point(228, 88);
            this.ckConvert2Marc.Name = "ckConvert2Marc";
            this.ckConvert2Marc.Text = "Convert to MARC";
            this.cmdSearch_new = new System.Windows.Forms.Button();
            this.cmdSearch_new.Location = new System.Drawing.Point(440, 60);
            this.cmdSearch_new.Name = "cmdSearch_new";
            this.cmdSearch_new.Size = new System.Drawing.Size(80, 30);
            this.cmdSearch_new.Text = "Search";
            this.cmdSearch_new.Click += new System.EventHandler(this.cmdSearch_new_Click);
            this.pictOpenClose = new System.Windows.Forms.PictureBox();
            this.pictOpenClose.Image = MarcEdit.Properties.Resources.minus;
            this.pictOpenClose.Location = new System.Drawing.Point(465, 10);
            this.pictOpenClose.Name = "pictOpenClose";
            this.pictOpenClose.Size = new System.Drawing.Size(20, 20);
            this.pictOpenClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictOpenClose.Click += new System.EventHandler(this.pictOpenClose_Click);
            this.groupBox1.Controls.Add(this.pictOpenClose);
            this.txtBatchResults = new System.Windows.Forms.TextBox();
            this.txtBatchResults.Location = new System.Drawing.Point(10, 63);
            this.txtBatchResults.Multiline = true;
            this.txtBatchResults.Name = "txtBatchResults";
            this.txtBatchResults.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBatchResults.Size = new System.Drawing.Size(470, 145);
            this.txtBatchResults.Visible = false;
            this.groupBox3.Controls.Add(this.txtBatchResults);
            this.PSingle.Controls.Add(this.lstAttributes2);
            this.PSingle.Controls.Add(this.cmbConditional);
            this.PSingle.Controls.Add(this.txtKeyword2);
            this.PSingle.Controls.Add(this.label6);
            this.PSingle.Controls.Add(this.txtCustom);
            this.groupBox1.Controls.Add(this.ckConvert2Marc);
            this.PSingle.Controls.Add(this.cmdSearch_new);
            this.viewSelectedRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSelectedRecordToolStripMenuItem.Name = "viewSelectedRecordToolStripMenuItem";
            this.viewSelectedRecordToolStripMenuItem.Text = "View Selected Record";
            this.viewSelectedRecordToolStripMenuItem.Click += new System.EventHandler(this.viewSelectedRecordToolStripMenuItem_Click);
            this.contextMenuStrip1.Items.Add(this.viewSelectedRecordToolStripMenuItem);
            // 
            // database picker
            // 
            this.lnkSelectList = new System.Windows.Forms.LinkLabel();
            this.lnkSelectList.AutoSize = true;
            this.lnkSelectList.Location = new System.Drawing.Point(360, 20);
            this.lnkSelectList.Name = "lnkSelectList";
            this.lnkSelectList.Text = "Back to search";
            this.lnkSelectList.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectList_LinkClicked);
            this.listView1.Size = new System.Drawing.Size(500, 300);
            this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
            this.label3 = new System.Windows.Forms.Label();
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 358);
            this.label3.Name = "label3";
            this.label3.Text = "Search order:";
            this.label3.Visible = false;
            this.lstPreference = new System.Windows.Forms.ListBox();
            this.lstPreference.Location = new System.Drawing.Point(20, 380);
            this.lstPreference.Name = "lstPreference";
            this.lstPreference.Size = new System.Drawing.Size(400, 120);
            this.lstPreference.Visible = false;
            this.cmdMoveUp = new System.Windows.Forms.Button();
            this.cmdMoveUp.Location = new System.Drawing.Point(430, 380);
            this.cmdMoveUp.Name = "cmdMoveUp";
            this.cmdMoveUp.Size = new System.Drawing.Size(90, 30);
            this.cmdMoveUp.Text = "Up";
            this.cmdMoveUp.Visible = false;
            this.cmdMoveUp.Click += new System.EventHandler(this.pictureBox1_Click);
            this.cmdMoveDown = new System.Windows.Forms.Button();
            this.cmdMoveDown.Location = new System.Drawing.Point(430, 415);
            this.cmdMoveDown.Name = "cmdMoveDown";
            this.cmdMoveDown.Size = new System.Drawing.Size(90, 30);
            this.cmdMoveDown.Text = "Down";
            this.cmdMoveDown.Visible = false;
            this.cmdMoveDown.Click += new System.EventHandler(this.cmdMoveDown_Click);
            this.cmdSelectDatabase = new System.Windows.Forms.Button();
            this.cmdSelectDatabase.Location = new System.Drawing.Point(20, 520);
            this.cmdSelectDatabase.Name = "cmdSelectDatabase";
            this.cmdSelectDatabase.Size = new System.Drawing.Size(110, 30);
            this.cmdSelectDatabase.Text = "Select";
            this.cmdSelectDatabase.Click += new System.EventHandler(this.cmdSelectDatabase_Click);
            this.cmdDelete_db = new System.Windows.Forms.Button();
            this.cmdDelete_db.Location = new System.Drawing.Point(140, 520);
            this.cmdDelete_db.Name = "cmdDelete_db";
            this.cmdDelete_db.Size = new System.Drawing.Size(110, 30);
            this.cmdDelete_db.Text = "Delete";
            this.cmdDelete_db.Visible = false;
            this.cmdDelete_db.Click += new System.EventHandler(this.cmdDelete_db_Click);
            this.cmdDeleteClose = new System.Windows.Forms.Button();
            this.cmdDeleteClose.Location = new System.Drawing.Point(410, 520);
            this.cmdDeleteClose.Name = "cmdDeleteClose";
            this.cmdDeleteClose.Size = new System.Drawing.Size(110, 30);
            this.cmdDeleteClose.Text = "Close";
            this.cmdDeleteClose.Visible = false;
            this.cmdDeleteClose.Click += new System.EventHandler(this.cmdDeleteClose_Click);
            this.PModify.Controls.Add(this.lnkSelectList);
            this.PModify.Controls.Add(this.label3);
            this.PModify.Controls.Add(this.lstPreference);
            this.PModify.Controls.Add(this.cmdMoveUp);
            this.PModify.Controls.Add(this.cmdMoveDown);
            this.PModify.Controls.Add(this.cmdSelectDatabase);
            this.PModify.Controls.Add(this.cmdDelete_db);
            this.PModify.Controls.Add(this.cmdDeleteClose);
            // 
            // PPreferences
            // 
            this.PPreferences = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdAllRecords = new System.Windows.Forms.RadioButton();
            this.rdDownloadPreferred = new System.Windows.Forms.RadioButton();
            this.rdDownloadMostComplete = new System.Windows.Forms.RadioButton();
            this.txtControlfields = new System.Windows.Forms.TextBox();
            this.ckPromptOverwrite = new System.Windows.Forms.RadioButton();
            this.ckAppendOverwrite = new System.Windows.Forms.RadioButton();
            this.txt_global_savefile = new System.Windows.Forms.TextBox();
            this.cmd_set_save_file = new System.Windows.Forms.Button();
            this.txt_batch_save_file = new System.Windows.Forms.TextBox();
            this.cmd_batch_save_file = new System.Windows.Forms.Button();
            this.ckSystemProxy = new System.Windows.Forms.CheckBox();
            this.txtLocalProxy = new System.Windows.Forms.TextBox();
            this.cmdSaveSettings = new System.Windows.Forms.Button();
            this.cmdCloseSettings = new System.Windows.Forms.Button();
            this.PPreferences.Location = new System.Drawing.Point(2, 26);
            this.PPreferences.Name = "PPreferences";
            this.PPreferences.Size = new System.Drawing.Size(540, 679);
            this.groupBox2.Text = "Batch downloads";
            this.groupBox2.Location = new System.Drawing.Point(20, 20);
            this.groupBox2.Size = new System.Drawing.Size(500, 170);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
            this.rdAllRecords.AutoSize = true;
            this.rdAllRecords.Location = new System.Drawing.Point(15, 25);
            this.rdAllRecords.Name = "rdAllRecords";
            this.rdAllRecords.Text = "Download all records";
            this.rdDownloadPreferred.AutoSize = true;
            this.rdDownloadPreferred.Location = new System.Drawing.Point(15, 55);
            this.rdDownloadPreferred.Name = "rdDownloadPreferred";
            this.rdDownloadPreferred.Text = "Download from the preferred database";
            this.rdDownloadMostComplete.AutoSize = true;
            this.rdDownloadMostComplete.Location = new System.Drawing.Point(15, 85);
            this.rdDownloadMostComplete.Name = "rdDownloadMostComplete";
            this.rdDownloadMostComplete.Text = "Download the most complete record";
            this.txtControlfields.Location = new System.Drawing.Point(15, 125);
            this.txtControlfields.Name = "txtControlfields";
            this.txtControlfields.Size = new System.Drawing.Size(470, 26);
            this.groupBox2.Controls.Add(this.rdAllRecords);
            this.groupBox2.Controls.Add(this.rdDownloadPreferred);
            this.groupBox2.Controls.Add(this.rdDownloadMostComplete);
            this.groupBox2.Controls.Add(this.txtControlfields);
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 72F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28F));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(20, 200);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(500, 250);
            this.tableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
            this.ckPromptOverwrite.AutoSize = true;
            this.ckPromptOverwrite.Name = "ckPromptOverwrite";
            this.ckPromptOverwrite.Text = "Prompt before overwriting a file";
            this.ckAppendOverwrite.AutoSize = true;
            this.ckAppendOverwrite.Name = "ckAppendOverwrite";
            this.ckAppendOverwrite.Text = "Append to an existing file";
            this.txt_global_savefile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_global_savefile.Name = "txt_global_savefile";
            this.cmd_set_save_file.AutoSize = true;
            this.cmd_set_save_file.Name = "cmd_set_save_file";
            this.cmd_set_save_file.Text = "Save file...";
            this.cmd_set_save_file.Click += new System.EventHandler(this.cmd_set_save_file_Click);
            this.txt_batch_save_file.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_batch_save_file.Name = "txt_batch_save_file";
            this.cmd_batch_save_file.AutoSize = true;
            this.cmd_batch_save_file.Name = "cmd_batch_save_file";
            this.cmd_batch_save_file.Text = "Log folder...";
            this.cmd_batch_save_file.Click += new System.EventHandler(this.cmd_batch_save_file_Click);
            this.ckSystemProxy.AutoSize = true;
            this.ckSystemProxy.Name = "ckSystemProxy";
            this.ckSystemProxy.Text = "Use the system proxy";
            this.ckSystemProxy.CheckedChanged += new System.EventHandler(this.CkSystemProxy_CheckedChanged);
            this.txtLocalProxy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLocalProxy.Name = "txtLocalProxy";
            this.tableLayoutPanel1.Controls.Add(this.ckPromptOverwrite, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ckAppendOverwrite, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txt_global_savefile, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cmd_set_save_file, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txt_batch_save_file, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cmd_batch_save_file, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.ckSystemProxy, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtLocalProxy, 0, 5);
            this.cmdSaveSettings.Location = new System.Drawing.Point(300, 520);
            this.cmdSaveSettings.Name = "cmdSaveSettings";
            this.cmdSaveSettings.Size = new System.Drawing.Size(105, 30);
            this.cmdSaveSettings.Text = "Save";
            this.cmdSaveSettings.Click += new System.EventHandler(this.cmdSaveSettings_Click);
            this.cmdCloseSettings.Location = new System.Drawing.Point(415, 520);
            this.cmdCloseSettings.Name = "cmdCloseSettings";
            this.cmdCloseSettings.Size = new System.Drawing.Size(105, 30);
            this.cmdCloseSettings.Text = "Close";
            this.cmdCloseSettings.Click += new System.EventHandler(this.cmdCloseSettings_Click);
            this.PPreferences.Controls.Add(this.groupBox2);
            this.PPreferences.Controls.Add(this.tableLayoutPanel1);
            this.PPreferences.Controls.Add(this.cmdSaveSettings);
            this.PPreferences.Controls.Add(this.cmdCloseSettings);
            // 
            // menuStrip1
            // 
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.actionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewZ3950ServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewSRUServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actionsToolStripMenuItem.Name = "actionsToolStripMenuItem";
            this.actionsToolStripMenuItem.Text = "Actions";
            this.actionsToolStripMenuItem.Click += new System.EventHandler(this.actionsToolStripMenuItem_Click);
            this.addNewZ3950ServerToolStripMenuItem.Name = "addNewZ3950ServerToolStripMenuItem";
            this.addNewZ3950ServerToolStripMenuItem.Text = "Add New Z39.50 Server";
            this.addNewZ3950ServerToolStripMenuItem.Click += new System.EventHandler(this.addNewZ3950ServerToolStripMenuItem_Click);
            this.addNewSRUServerToolStripMenuItem.Name = "addNewSRUServerToolStripMenuItem";
            this.addNewSRUServerToolStripMenuItem.Text = "Add New SRU Server";
            this.addNewSRUServerToolStripMenuItem.Click += new System.EventHandler(this.addNewSRUServerToolStripMenuItem_Click);
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "Edit/Delete Databases";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Text = "Find Servers";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Text = "Preferences";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            this.actionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewZ3950ServerToolStripMenuItem,
            this.addNewSRUServerToolStripMenuItem,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.preferencesToolStripMenuItem});
            this.menuStrip1.Items.Add(this.actionsToolStripMenuItem);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Controls.Add(this.PPreferences);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmQueryLite_FormClosing);
            this.ResizeEnd += new System.EventHandler(this.frmQueryLite_ResizeEnd);
            this.PSingle.ResumeLayout(false);
            this.PSingle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_open)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScmdSingle)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.PModify.ResumeLayout(false);
            this.PModify.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
