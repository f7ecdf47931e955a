namespace MarcEdit {
    
    
    public partial class frmBuildLinks : System.Windows.Forms.Form {
        
        private System.Windows.Forms.PictureBox pictSave;
        
        private System.Windows.Forms.PictureBox pictOpen;
        
        private System.Windows.Forms.Label label3;
        
        private System.Windows.Forms.Label label2;
        
        private System.Windows.Forms.PictureBox pictureBox1;
        
        private System.Windows.Forms.Label label1;
        
        private System.Windows.Forms.Button cmdCancel;
        
        private System.Windows.Forms.GroupBox groupBox1;
        
        internal System.Windows.Forms.TextBox txtSave;
        
        internal System.Windows.Forms.TextBox txtSource;
        
        internal System.Windows.Forms.Button cmdProcess;
        
        internal System.Windows.Forms.CheckBox ck_viaf;
        
        internal System.Windows.Forms.CheckBox ck_loc;
        
        internal System.Windows.Forms.CheckBox ckAutodetect;
        
        private System.Windows.Forms.ComboBox cmb_viaf_index;
        
        private System.Windows.Forms.CheckBox ckWorkId;
        
        private System.Windows.Forms.Label label4;
        
        private System.Windows.Forms.TextBox txtOCLCNum;
        
        private System.ComponentModel.IContainer components;
        
        private System.Windows.Forms.ToolTip toolTip1;
        
        private System.Windows.Forms.ToolTip toolTip2;
        
        private System.Windows.Forms.PictureBox pictureBox3;
        
        private System.Windows.Forms.PictureBox pictureBox2;
        
        private System.Windows.Forms.PictureBox pictureBox4;
        
        private System.Windows.Forms.CheckBox ck3xxFields;
        
        private System.Windows.Forms.PictureBox cmdRules;
        
        private System.Windows.Forms.Label label5;
        
        internal System.Windows.Forms.TextBox txtRules;
        
        private System.Windows.Forms.ComboBox cmb_collection;
        
        private System.Windows.Forms.CheckBox ckLimiter;
        
        private System.Windows.Forms.Button cmdStatus;
        
        private System.Windows.Forms.Label lbstatus;
        
        private System.Windows.Forms.Label label6;
        
        private System.Windows.Forms.ComboBox cmb2Process;
        
        private System.Windows.Forms.ComboBox cmbWorksheet;
        
        private System.Windows.Forms.Label label7;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBuildLinks));
            this.pictSave = new System.Windows.Forms.PictureBox();
            this.pictOpen = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSave = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdProcess = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmb_collection = new System.Windows.Forms.ComboBox();
            this.ckLimiter = new System.Windows.Forms.CheckBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.ck3xxFields = new System.Windows.Forms.CheckBox();
            this.txtOCLCNum = new System.Windows.Forms.TextBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ckWorkId = new System.Windows.Forms.CheckBox();
            this.cmb_viaf_index = new System.Windows.Forms.ComboBox();
            this.ckAutodetect = new System.Windows.Forms.CheckBox();
            this.ck_viaf = new System.Windows.Forms.CheckBox();
            this.ck_loc = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.cmdRules = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtRules = new System.Windows.Forms.TextBox();
            this.cmdStatus = new System.Windows.Forms.Button();
            this.lbstatus = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmb2Process = new System.Windows.Forms.ComboBox();
            this.cmbWorksheet = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdRules)).BeginInit();
            this.SuspendLayout();
            // 
            // pictSave
            // 
            this.pictSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictSave.Image = global::MarcEdit.Properties.Resources.save;
            this.pictSave.Location = new System.Drawing.Point(498, 181);
            this.pictSave.Margin = new System.Windows.Forms.Padding(2);
            this.pictSave.Name = "pictSave";
            this.pictSave.Size = new System.Drawing.Size(28, 28);
            this.pictSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictSave.TabIndex = 15;
            this.pictSave.TabStop = false;
            this.pictSave.Click += new System.EventHandler(this.pictSave_Click);
            // 
            // pictOpen
            // 
            this.pictOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictOpen.Image = global::MarcEdit.Properties.Resources.open;
            this.pictOpen.Location = new System.Drawing.Point(498, 132);
            this.pictOpen.Margin = new System.Windows.Forms.Padding(2);
            this.pictOpen.Name = "pictOpen";
            this.pictOpen.Size = new System.Drawing.Size(28, 28);
            this.pictOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictOpen.TabIndex = 14;
            this.pictOpen.TabStop = false;
            this.pictOpen.Click += new System.EventHandler(this.pictOpen_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(20, 165);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 18);
            this.label3.TabIndex = 13;
            this.label3.Text = "Save File:";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // txtSave
            // 
            this.txtSave.AllowDrop = true;
            this.txtSave.Location = new System.Drawing.Point(20, 185);
            this.txtSave.Margin = new System.Windows.Forms.Padding(2);
            this.txtSave.Name = "txtSave";
            this.txtSave.Size = new System.Drawing.Size(452, 24);
            this.txtSave.TabIndex = 12;
            this.txtSave.TextChanged += new System.EventHandler(this.txtSave_TextChanged);
            this.txtSave.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtSave_DragDrop);
            this.txtSave.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtSave_DragEnter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(20, 112);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 18);
            this.label2.TabIndex = 11;
            this.label2.Text = "Source File:";
            // 
            // txtSource
            // 
            this.txtSource.AllowDrop = true;
            this.txtSource.Location = new System.Drawing.Point(20, 132);
            this.txtSource.Margin = new System.Windows.Forms.Padding(2);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(452, 24);
            this.txtSource.TabIndex = 10;
            this.txtSource.TextChanged += new System.EventHandler(this.txtSource_TextChanged);
            this.txtSource.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtSource_DragDrop);
            this.txtSource.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtSource_DragEnter);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 6);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(101, 95);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(145, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(414, 92);
            this.label1.TabIndex = 17;
            this.label1.Text = "The Linked Data Tool has been designed to loop through a set of MARC records and " +
                "resolve access points in the 1xx, 6xx, and 7xx data elements to their linked dat" +
                "a end-points.";
            // 
            // cmdProcess
            // 
            this.cmdProcess.Location = new System.Drawing.Point(565, 114);
            this.cmdProcess.Margin = new System.Windows.Forms.Padding(2);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(138, 38);
            this.cmdProcess.TabIndex = 18;
            this.cmdProcess.Text = "Process";
            this.cmdProcess.UseVisualStyleBackColor = true;
            this.cmdProcess.Click += new System.EventHandler(this.cmdProcess_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(565, 215);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(2);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(138, 39);
            this.cmdCancel.TabIndex = 19;
            this.cmdCancel.Text = "Close";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Ivory;
            this.groupBox1.Controls.Add(this.cmb_collection);
            this.groupBox1.Controls.Add(this.ckLimiter);
            this.groupBox1.Controls.Add(this.pictureBox4);
            this.groupBox1.Controls.Add(this.ck3xxFields);
            this.groupBox1.Controls.Add(this.txtOCLCNum);
            this.groupBox1.Controls.Add(this.pictureBox3);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.ckWorkId);
            this.groupBox1.Controls.Add(this.cmb_viaf_index);
            this.groupBox1.Controls.Add(this.ckAutodetect);
            this.groupBox1.Controls.Add(this.ck_viaf);
            this.groupBox1.Controls.Add(this.ck_loc);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 367);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(725, 153);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ID Services";
            // 
            // cmb_collection
            // 
            this.cmb_collection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_collection.FormattingEnabled = true;
            this.cmb_collection.Location = new System.Drawing.Point(220, 115);
            this.cmb_collection.Name = "cmb_collection";
            this.cmb_collection.Size = new System.Drawing.Size(133, 26);
            this.cmb_collection.TabIndex = 12;
            // 
            // ckLimiter
            // 
            this.ckLimiter.AutoSize = true;
            this.ckLimiter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckLimiter.Location = new System.Drawing.Point(49, 119);
            this.ckLimiter.Name = "ckLimiter";
            this.ckLimiter.Size = new System.Drawing.Size(161, 22);
            this.ckLimiter.TabIndex = 11;
            this.ckLimiter.Text = "Limit Resolution to: ";
            this.ckLimiter.UseVisualStyleBackColor = true;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::MarcEdit.Properties.Resources.get_info_build_ld;
            this.pictureBox4.Location = new System.Drawing.Point(18, 89);
            this.pictureBox4.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(25, 24);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox4.TabIndex = 10;
            this.pictureBox4.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox4, "LCMPT\r\nLCDGT\r\nRDA Vocabularies");
            // 
            // ck3xxFields
            // 
            this.ck3xxFields.AutoSize = true;
            this.ck3xxFields.Checked = true;
            this.ck3xxFields.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ck3xxFields.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ck3xxFields.Location = new System.Drawing.Point(49, 90);
            this.ck3xxFields.Margin = new System.Windows.Forms.Padding(2);
            this.ck3xxFields.Name = "ck3xxFields";
            this.ck3xxFields.Size = new System.Drawing.Size(155, 22);
            this.ck3xxFields.TabIndex = 9;
            this.ck3xxFields.Text = "Process 3xx Fields";
            this.ck3xxFields.UseVisualStyleBackColor = true;
            // 
            // txtOCLCNum
            // 
            this.txtOCLCNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOCLCNum.Location = new System.Drawing.Point(565, 50);
            this.txtOCLCNum.Margin = new System.Windows.Forms.Padding(2);
            this.txtOCLCNum.Name = "txtOCLCNum";
            this.txtOCLCNum.Size = new System.Drawing.Size(55, 24);
            this.txtOCLCNum.TabIndex = 5;
            this.txtOCLCNum.Text = "001";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::MarcEdit.Properties.Resources.get_info_build_ld;
            this.pictureBox3.Location = new System.Drawing.Point(18, 59);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(25, 24);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 8;
            this.pictureBox3.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox3, "AAT\r\nAGROVOC\r\nGND\r\nLC/NACO\r\nLCSH\r\nLCSH Children\r\nLCGFT\r\nLCMPT\r\nLCDGT\r\nMESH\r\nTGM");
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::MarcEdit.Properties.Resources.get_info_build_ld;
            this.pictureBox2.Location = new System.Drawing.Point(18, 28);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(25, 24);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 7;
            this.pictureBox2.TabStop = false;
            this.toolTip2.SetToolTip(this.pictureBox2, "LC/NACO\r\nGND\r\nULAN");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(450, 54);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(111, 18);
            this.label4.TabIndex = 6;
            this.label4.Text = "OCLC Number:";
            // 
            // ckWorkId
            // 
            this.ckWorkId.AutoSize = true;
            this.ckWorkId.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckWorkId.Location = new System.Drawing.Point(434, 28);
            this.ckWorkId.Margin = new System.Windows.Forms.Padding(2);
            this.ckWorkId.Name = "ckWorkId";
            this.ckWorkId.Size = new System.Drawing.Size(182, 22);
            this.ckWorkId.TabIndex = 4;
            this.ckWorkId.Text = "Embed OCLC Work ID";
            this.ckWorkId.UseVisualStyleBackColor = true;
            // 
            // cmb_viaf_index
            // 
            this.cmb_viaf_index.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_viaf_index.FormattingEnabled = true;
            this.cmb_viaf_index.Items.AddRange(new object[] {
            "All VIAF",
            "Australia",
            "Belgium (Flemish)",
            "Canada",
            "Catalunya",
            "Croatia",
            "Czech",
            "Denmark (DBC)",
            "Egypt",
            "France (BnF)",
            "France (Sudoc)",
            "Germany",
            "Getty (ULAN)",
            "Hispánica",
            "Hungary",
            "ISNI",
            "Japan (NDL)",
            "Israel",
            "Italy",
            "Latvia",
            "Lebanon",
            "LC (NACO)",
            "Netherlands",
            "Norway",
            "Perseus",
            "Poland (National Library)",
            "Poland (NUKAT)",
            "Portugal",
            "Singapore",
            "Spain",
            "Sweden",
            "Swiss (National Library)",
            "Syriac",
            "Swiss (RERO)",
            "Russia",
            "Vatican",
            "Wikipedia",
            "xA",
            "xR"});
            this.cmb_viaf_index.Location = new System.Drawing.Point(550, 91);
            this.cmb_viaf_index.Margin = new System.Windows.Forms.Padding(2);
            this.cmb_viaf_index.Name = "cmb_viaf_index";
            this.cmb_viaf_index.Size = new System.Drawing.Size(122, 26);
            this.cmb_viaf_index.TabIndex = 3;
            this.cmb_viaf_index.Text = "LC (NACO)";
            this.cmb_viaf_index.Visible = false;
            // 
            // ckAutodetect
            // 
            this.ckAutodetect.AutoSize = true;
            this.ckAutodetect.Checked = true;
            this.ckAutodetect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckAutodetect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckAutodetect.Location = new System.Drawing.Point(49, 58);
            this.ckAutodetect.Margin = new System.Windows.Forms.Padding(2);
            this.ckAutodetect.Name = "ckAutodetect";
            this.ckAutodetect.Size = new System.Drawing.Size(174, 22);
            this.ckAutodetect.TabIndex = 2;
            this.ckAutodetect.Text = "AutoDetect Subject ID";
            this.ckAutodetect.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ckAutodetect.UseVisualStyleBackColor = true;
            // 
            // ck_viaf
            // 
            this.ck_viaf.AutoSize = true;
            this.ck_viaf.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ck_viaf.Location = new System.Drawing.Point(434, 91);
            this.ck_viaf.Margin = new System.Windows.Forms.Padding(2);
            this.ck_viaf.Name = "ck_viaf";
            this.ck_viaf.Size = new System.Drawing.Size(106, 22);
            this.ck_viaf.TabIndex = 1;
            this.ck_viaf.Text = "OCLC VIAF";
            this.ck_viaf.UseVisualStyleBackColor = true;
            this.ck_viaf.Visible = false;
            this.ck_viaf.CheckedChanged += new System.EventHandler(this.ck_viaf_CheckedChanged);
            // 
            // ck_loc
            // 
            this.ck_loc.AutoSize = true;
            this.ck_loc.Checked = true;
            this.ck_loc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ck_loc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ck_loc.Location = new System.Drawing.Point(49, 28);
            this.ck_loc.Margin = new System.Windows.Forms.Padding(2);
            this.ck_loc.Name = "ck_loc";
            this.ck_loc.Size = new System.Drawing.Size(222, 22);
            this.ck_loc.TabIndex = 0;
            this.ck_loc.Text = "AutoDetect Main/Added Entry";
            this.ck_loc.UseVisualStyleBackColor = true;
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ToolTipTitle = "AutoDetected Data";
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // toolTip2
            // 
            this.toolTip2.ToolTipTitle = "AutoDetected Data";
            // 
            // cmdRules
            // 
            this.cmdRules.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdRules.Image = global::MarcEdit.Properties.Resources.open;
            this.cmdRules.Location = new System.Drawing.Point(498, 237);
            this.cmdRules.Margin = new System.Windows.Forms.Padding(2);
            this.cmdRules.Name = "cmdRules";
            this.cmdRules.Size = new System.Drawing.Size(28, 28);
            this.cmdRules.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdRules.TabIndex = 24;
            this.cmdRules.TabStop = false;
            this.cmdRules.Click += new System.EventHandler(this.cmdRules_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(20, 218);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 18);
            this.label5.TabIndex = 23;
            this.label5.Text = "Rules File:";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // txtRules
            // 
            this.txtRules.Location = new System.Drawing.Point(20, 237);
            this.txtRules.Margin = new System.Windows.Forms.Padding(2);
            this.txtRules.Name = "txtRules";
            this.txtRules.Size = new System.Drawing.Size(452, 24);
            this.txtRules.TabIndex = 22;
            this.txtRules.TextChanged += new System.EventHandler(this.txtRules_TextChanged);
            // 
            // cmdStatus
            // 
            this.cmdStatus.Location = new System.Drawing.Point(565, 164);
            this.cmdStatus.Margin = new System.Windows.Forms.Padding(2);
            this.cmdStatus.Name = "cmdStatus";
            this.cmdStatus.Size = new System.Drawing.Size(138, 39);
            this.cmdStatus.TabIndex = 25;
            this.cmdStatus.Text = "Service Status";
            this.cmdStatus.UseVisualStyleBackColor = true;
            this.cmdStatus.Click += new System.EventHandler(this.cmdStatus_Click);
            // 
            // lbstatus
            // 
            this.lbstatus.AutoSize = true;
            this.lbstatus.Location = new System.Drawing.Point(17, 334);
            this.lbstatus.Name = "lbstatus";
            this.lbstatus.Size = new System.Drawing.Size(54, 18);
            this.lbstatus.TabIndex = 26;
            this.lbstatus.Text = "Status:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(315, 270);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 18);
            this.label6.TabIndex = 28;
            this.label6.Text = "Column";
            this.label6.Visible = false;
            // 
            // cmb2Process
            // 
            this.cmb2Process.FormattingEnabled = true;
            this.cmb2Process.Location = new System.Drawing.Point(315, 292);
            this.cmb2Process.Name = "cmb2Process";
            this.cmb2Process.Size = new System.Drawing.Size(154, 26);
            this.cmb2Process.TabIndex = 29;
            this.cmb2Process.Visible = false;
            // 
            // cmbWorksheet
            // 
            this.cmbWorksheet.FormattingEnabled = true;
            this.cmbWorksheet.Location = new System.Drawing.Point(22, 292);
            this.cmbWorksheet.Name = "cmbWorksheet";
            this.cmbWorksheet.Size = new System.Drawing.Size(200, 26);
            this.cmbWorksheet.TabIndex = 31;
            this.cmbWorksheet.Visible = false;
            this.cmbWorksheet.SelectedIndexChanged += new System.EventHandler(this.cmbWorksheet_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(22, 271);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 18);
            this.label7.TabIndex = 30;
            this.label7.Text = "Worksheet";
            this.label7.Visible = false;
            // 
            // frmBuildLinks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(748, 530);
            this.Controls.Add(this.cmbWorksheet);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmb2Process);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lbstatus);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.cmdStatus);
            this.Controls.Add(this.cmdRules);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtRules);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdProcess);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictSave);
            this.Controls.Add(this.pictOpen);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtSave);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.Name = "frmBuildLinks";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Build Linked Records";
            this.Activated += new System.EventHandler(this.frmBuildLinks_Activated);
            this.Load += new System.EventHandler(this.frmBuildLinks_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdRules)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
