using System.Windows.Forms;

namespace MarcEdit
{
    partial class frmUtilities
    {
        private System.ComponentModel.IContainer components = null;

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

            this.PBatch = new System.Windows.Forms.Panel();
            this.lb_BSource = new System.Windows.Forms.Label();
            this.txt_BSource = new System.Windows.Forms.TextBox();
            this.lb_Extensions = new System.Windows.Forms.Label();
            this.txt_BFile = new System.Windows.Forms.TextBox();
            this.lb_Operation = new System.Windows.Forms.Label();
            this.cmb_Functions = new System.Windows.Forms.ComboBox();
            this.ck_bTask = new System.Windows.Forms.CheckBox();
            this.ckBatchProcessSubfolders = new System.Windows.Forms.CheckBox();
            this.cmdBClose = new System.Windows.Forms.Button();
            this.PJOIN = new System.Windows.Forms.Panel();
            this.lbJoinDest = new System.Windows.Forms.Label();
            this.txtJoinDest = new System.Windows.Forms.TextBox();
            this.cmdJoinSave = new System.Windows.Forms.PictureBox();
            this.lb_Join_Files = new System.Windows.Forms.Label();
            this.txtJoinSource = new System.Windows.Forms.TextBox();
            this.cmdJoinOpen = new System.Windows.Forms.PictureBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtJoinFileExtension = new System.Windows.Forms.TextBox();
            this.ckJoinSubfolders = new System.Windows.Forms.CheckBox();
            this.ck_JoinIndividual = new System.Windows.Forms.CheckBox();
            this.lnkJoinedFiles = new System.Windows.Forms.LinkLabel();
            this.cmdJoin = new System.Windows.Forms.Button();
            this.cmdJoinClose = new System.Windows.Forms.Button();
            this.PMARC8toUTF8 = new System.Windows.Forms.Panel();
            this.lbM8Source = new System.Windows.Forms.Label();
            this.txtM8Source = new System.Windows.Forms.TextBox();
            this.cmdM8Open = new System.Windows.Forms.PictureBox();
            this.lbM8Dest = new System.Windows.Forms.Label();
            this.txtM8Dest = new System.Windows.Forms.TextBox();
            this.cmdM8Save = new System.Windows.Forms.PictureBox();
            this.lbM8Status = new System.Windows.Forms.Label();
            this.cmdM8Convert = new System.Windows.Forms.Button();
            this.cmdM8Close = new System.Windows.Forms.Button();
            this.PSplit = new System.Windows.Forms.Panel();
            this.lbSplitSource = new System.Windows.Forms.Label();
            this.txtSplitSource = new System.Windows.Forms.TextBox();
            this.cmdSplitOpen = new System.Windows.Forms.PictureBox();
            this.lbSplitDest = new System.Windows.Forms.Label();
            this.txtSplitDest = new System.Windows.Forms.TextBox();
            this.cmdSplitFolder = new System.Windows.Forms.PictureBox();
            this.lbSplitRecords = new System.Windows.Forms.Label();
            this.txtSplitRecords = new System.Windows.Forms.TextBox();
            this.ck_limit_split = new System.Windows.Forms.CheckBox();
            this.txt_files_limit = new System.Windows.Forms.TextBox();
            this.lbSplitStatus = new System.Windows.Forms.Label();
            this.cmdSplit = new System.Windows.Forms.Button();
            this.cmdSplitClose = new System.Windows.Forms.Button();
            this.PTabbed = new System.Windows.Forms.Panel();
            this.lbTSource = new System.Windows.Forms.Label();
            this.txtTSource = new System.Windows.Forms.TextBox();
            this.cmdTOpen = new System.Windows.Forms.PictureBox();
            this.lbTDest = new System.Windows.Forms.Label();
            this.txtTDest = new System.Windows.Forms.TextBox();
            this.cmdTSave = new System.Windows.Forms.PictureBox();
            this.cmdTNext = new System.Windows.Forms.Button();
            this.cmdTClose = new System.Windows.Forms.Button();
            this.PTab2 = new System.Windows.Forms.Panel();
            this.lbTField = new System.Windows.Forms.Label();
            this.cmbTMARC = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtTabSubfield = new System.Windows.Forms.TextBox();
            this.lnkAddField = new System.Windows.Forms.LinkLabel();
            this.lst_args = new System.Windows.Forms.ListBox();
            this.lnkDeleteField = new System.Windows.Forms.LinkLabel();
            this.lnkSettings = new System.Windows.Forms.LinkLabel();
            this.ck_normalize = new System.Windows.Forms.CheckBox();
            this.lbTabStatus = new System.Windows.Forms.Label();
            this.cmd_tab2_back = new System.Windows.Forms.Button();
            this.cmdTExport = new System.Windows.Forms.Button();
            this.cmdTClose2 = new System.Windows.Forms.Button();
            this.PMerge1 = new System.Windows.Forms.Panel();
            this.lbMergeSource = new System.Windows.Forms.Label();
            this.txt_merge_Source = new System.Windows.Forms.TextBox();
            this.cmd_merge_open = new System.Windows.Forms.PictureBox();
            this.lbMergeMerge = new System.Windows.Forms.Label();
            this.txt_merge_merge = new System.Windows.Forms.TextBox();
            this.cmd_merge_save = new System.Windows.Forms.PictureBox();
            this.lbMergeSave = new System.Windows.Forms.Label();
            this.txt_merge_save = new System.Windows.Forms.TextBox();
            this.cmd_merge_save_dialog = new System.Windows.Forms.PictureBox();
            this.lbMergeId = new System.Windows.Forms.Label();
            this.cmb_merge_id = new System.Windows.Forms.ComboBox();
            this.lbMergeConfidence = new System.Windows.Forms.Label();
            this.txt_merge_confidence = new System.Windows.Forms.TextBox();
            this.ck_SameFile = new System.Windows.Forms.CheckBox();
            this.ck_merge_to_source = new System.Windows.Forms.CheckBox();
            this.ck_merge_repeatable = new System.Windows.Forms.CheckBox();
            this.ck_mergeUnique = new System.Windows.Forms.CheckBox();
            this.ck_overlayexisting = new System.Windows.Forms.CheckBox();
            this.ckIsUTF8 = new System.Windows.Forms.CheckBox();
            this.cmd_merge_next = new System.Windows.Forms.Button();
            this.cmd_merge_cancel = new System.Windows.Forms.Button();
            this.P_Merge_SelectFields = new System.Windows.Forms.Panel();
            this.lbMergeFields = new System.Windows.Forms.Label();
            this.txt_merge_select_field = new System.Windows.Forms.TextBox();
            this.lst_merge_select_field = new System.Windows.Forms.ListBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lst_merge_merge_field = new System.Windows.Forms.ListBox();
            this.cmd_merge_select_fields_back = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.cmd_merge_cancel_2 = new System.Windows.Forms.Button();
            this.P_Merge_Final = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.lnk_Merge_Records = new System.Windows.Forms.LinkLabel();
            this.button1 = new System.Windows.Forms.Button();
            this.cmenu1 = new System.Windows.Forms.ContextMenu();
            this.mnusave = new System.Windows.Forms.MenuItem();
            this.mnuLoad = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // cmenu1
            // 
            this.cmenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.mnusave, this.mnuLoad, this.menuItem3});
            this.cmenu1.Popup += new System.EventHandler(this.cmenu1_Popup);
            this.mnusave.Index = 0;
            this.mnusave.Text = "Save Field List";
            this.mnusave.Click += new System.EventHandler(this.mnusave_Click);
            this.mnuLoad.Index = 1;
            this.mnuLoad.Text = "Load Field List";
            this.mnuLoad.Click += new System.EventHandler(this.mnuLoad_Click);
            this.menuItem3.Index = 2;
            this.menuItem3.Text = "Clear Field List";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // PBatch
            // 
            this.PBatch.Controls.Add(this.lb_BSource);
            this.PBatch.Controls.Add(this.txt_BSource);
            this.PBatch.Controls.Add(this.lb_Extensions);
            this.PBatch.Controls.Add(this.txt_BFile);
            this.PBatch.Controls.Add(this.lb_Operation);
            this.PBatch.Controls.Add(this.cmb_Functions);
            this.PBatch.Controls.Add(this.ck_bTask);
            this.PBatch.Controls.Add(this.ckBatchProcessSubfolders);
            this.PBatch.Controls.Add(this.cmdBClose);
            this.PBatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PBatch.Name = "PBatch";
            this.PBatch.Visible = false;
            // 
            // lb_BSource
            // 
            this.lb_BSource.Location = new System.Drawing.Point(10, 10);
            this.lb_BSource.Name = "lb_BSource";
            this.lb_BSource.Size = new System.Drawing.Size(200, 23);
            this.lb_BSource.Text = "Source Directory:";
            // 
            // txt_BSource
            // 
            this.txt_BSource.Location = new System.Drawing.Point(10, 35);
            this.txt_BSource.Name = "txt_BSource";
            this.txt_BSource.Size = new System.Drawing.Size(440, 26);
            // 
            // lb_Extensions
            // 
            this.lb_Extensions.Location = new System.Drawing.Point(10, 70);
            this.lb_Extensions.Name = "lb_Extensions";
            this.lb_Extensions.Size = new System.Drawing.Size(300, 23);
            this.lb_Extensions.Text = "File Extensions (; separated):";
            // 
            // txt_BFile
            // 
            this.txt_BFile.Location = new System.Drawing.Point(10, 95);
            this.txt_BFile.Name = "txt_BFile";
            this.txt_BFile.Size = new System.Drawing.Size(200, 26);
            // 
            // lb_Operation
            // 
            this.lb_Operation.Location = new System.Drawing.Point(10, 130);
            this.lb_Operation.Name = "lb_Operation";
            this.lb_Operation.Size = new System.Drawing.Size(200, 23);
            this.lb_Operation.Text = "Function:";
            // 
            // cmb_Functions
            // 
            this.cmb_Functions.Location = new System.Drawing.Point(10, 155);
            this.cmb_Functions.Name = "cmb_Functions";
            this.cmb_Functions.Size = new System.Drawing.Size(440, 26);
            this.cmb_Functions.Items.AddRange(new object[] {"MARC Tags to ASCII", "MARC in XML to MARC", "MARC to MARC in XML", "MARC to MODS"});
            this.cmb_Functions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // ck_bTask
            // 
            this.ck_bTask.Location = new System.Drawing.Point(10, 190);
            this.ck_bTask.Name = "ck_bTask";
            this.ck_bTask.Size = new System.Drawing.Size(200, 26);
            this.ck_bTask.Text = "Process Task";
            // 
            // ckBatchProcessSubfolders
            // 
            this.ckBatchProcessSubfolders.Location = new System.Drawing.Point(220, 190);
            this.ckBatchProcessSubfolders.Name = "ckBatchProcessSubfolders";
            this.ckBatchProcessSubfolders.Size = new System.Drawing.Size(220, 26);
            this.ckBatchProcessSubfolders.Text = "Include Subfolders";
            // 
            // cmdBClose
            // 
            this.cmdBClose.Location = new System.Drawing.Point(350, 330);
            this.cmdBClose.Name = "cmdBClose";
            this.cmdBClose.Size = new System.Drawing.Size(100, 32);
            this.cmdBClose.Text = "Close";
            this.cmdBClose.UseVisualStyleBackColor = true;
            this.cmdBClose.Click += new System.EventHandler(this.cmdUtilitiesClose_Click);
            // 
            // PJOIN
            // 
            this.PJOIN.Controls.Add(this.lbJoinDest);
            this.PJOIN.Controls.Add(this.txtJoinDest);
            this.PJOIN.Controls.Add(this.cmdJoinSave);
            this.PJOIN.Controls.Add(this.lb_Join_Files);
            this.PJOIN.Controls.Add(this.txtJoinSource);
            this.PJOIN.Controls.Add(this.cmdJoinOpen);
            this.PJOIN.Controls.Add(this.label19);
            this.PJOIN.Controls.Add(this.txtJoinFileExtension);
            this.PJOIN.Controls.Add(this.ckJoinSubfolders);
            this.PJOIN.Controls.Add(this.ck_JoinIndividual);
            this.PJOIN.Controls.Add(this.lnkJoinedFiles);
            this.PJOIN.Controls.Add(this.cmdJoin);
            this.PJOIN.Controls.Add(this.cmdJoinClose);
            this.PJOIN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PJOIN.Name = "PJOIN";
            this.PJOIN.Visible = false;
            // 
            // lbJoinDest
            // 
            this.lbJoinDest.Location = new System.Drawing.Point(10, 10);
            this.lbJoinDest.Name = "lbJoinDest";
            this.lbJoinDest.Size = new System.Drawing.Size(200, 23);
            this.lbJoinDest.Text = "Save File:";
            // 
            // txtJoinDest
            // 
            this.txtJoinDest.Location = new System.Drawing.Point(10, 35);
            this.txtJoinDest.Name = "txtJoinDest";
            this.txtJoinDest.Size = new System.Drawing.Size(400, 26);
            // 
            // cmdJoinSave
            // 
            this.cmdJoinSave.Location = new System.Drawing.Point(420, 35);
            this.cmdJoinSave.Name = "cmdJoinSave";
            this.cmdJoinSave.Size = new System.Drawing.Size(28, 28);
            this.cmdJoinSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdJoinSave.Image = global::MarcEdit.Properties.Resources.save_32_t;
            this.cmdJoinSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdJoinSave.TabStop = false;
            this.cmdJoinSave.Tag = this.txtJoinDest;
            this.cmdJoinSave.Click += new System.EventHandler(this.cmdSavePath_Click);
            // 
            // lb_Join_Files
            // 
            this.lb_Join_Files.Location = new System.Drawing.Point(10, 70);
            this.lb_Join_Files.Name = "lb_Join_Files";
            this.lb_Join_Files.Size = new System.Drawing.Size(200, 23);
            this.lb_Join_Files.Text = "Join Directory:";
            // 
            // txtJoinSource
            // 
            this.txtJoinSource.Location = new System.Drawing.Point(10, 95);
            this.txtJoinSource.Name = "txtJoinSource";
            this.txtJoinSource.Size = new System.Drawing.Size(400, 26);
            // 
            // cmdJoinOpen
            // 
            this.cmdJoinOpen.Location = new System.Drawing.Point(420, 95);
            this.cmdJoinOpen.Name = "cmdJoinOpen";
            this.cmdJoinOpen.Size = new System.Drawing.Size(28, 28);
            this.cmdJoinOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdJoinOpen.Image = global::MarcEdit.Properties.Resources.open_32_t;
            this.cmdJoinOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdJoinOpen.TabStop = false;
            this.cmdJoinOpen.Tag = this.txtJoinSource;
            this.cmdJoinOpen.Click += new System.EventHandler(this.cmdFolderPath_Click);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(10, 130);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(150, 23);
            this.label19.Text = "File Extension:";
            // 
            // txtJoinFileExtension
            // 
            this.txtJoinFileExtension.Location = new System.Drawing.Point(160, 127);
            this.txtJoinFileExtension.Name = "txtJoinFileExtension";
            this.txtJoinFileExtension.Size = new System.Drawing.Size(120, 26);
            this.txtJoinFileExtension.Text = "*.mrc";
            // 
            // ckJoinSubfolders
            // 
            this.ckJoinSubfolders.Location = new System.Drawing.Point(10, 160);
            this.ckJoinSubfolders.Name = "ckJoinSubfolders";
            this.ckJoinSubfolders.Size = new System.Drawing.Size(220, 26);
            this.ckJoinSubfolders.Text = "Include Subfolders";
            // 
            // ck_JoinIndividual
            // 
            this.ck_JoinIndividual.Location = new System.Drawing.Point(230, 160);
            this.ck_JoinIndividual.Name = "ck_JoinIndividual";
            this.ck_JoinIndividual.Size = new System.Drawing.Size(220, 26);
            this.ck_JoinIndividual.Text = "Select Individual Files";
            this.ck_JoinIndividual.CheckedChanged += new System.EventHandler(this.ck_JoinIndividual_CheckedChanged);
            // 
            // lnkJoinedFiles
            // 
            this.lnkJoinedFiles.Location = new System.Drawing.Point(10, 200);
            this.lnkJoinedFiles.Name = "lnkJoinedFiles";
            this.lnkJoinedFiles.Size = new System.Drawing.Size(300, 23);
            this.lnkJoinedFiles.Visible = false;
            this.lnkJoinedFiles.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkJoinedFiles_LinkClicked);
            // 
            // cmdJoin
            // 
            this.cmdJoin.Location = new System.Drawing.Point(240, 330);
            this.cmdJoin.Name = "cmdJoin";
            this.cmdJoin.Size = new System.Drawing.Size(100, 32);
            this.cmdJoin.Text = "Process";
            this.cmdJoin.UseVisualStyleBackColor = true;
            this.cmdJoin.Click += new System.EventHandler(this.cmdJoin_Click);
            // 
            // cmdJoinClose
            // 
            this.cmdJoinClose.Location = new System.Drawing.Point(350, 330);
            this.cmdJoinClose.Name = "cmdJoinClose";
            this.cmdJoinClose.Size = new System.Drawing.Size(100, 32);
            this.cmdJoinClose.Text = "Close";
            this.cmdJoinClose.UseVisualStyleBackColor = true;
            this.cmdJoinClose.Click += new System.EventHandler(this.cmdUtilitiesClose_Click);
            // 
            // PMARC8toUTF8
            // 
            this.PMARC8toUTF8.Controls.Add(this.lbM8Source);
            this.PMARC8toUTF8.Controls.Add(this.txtM8Source);
            this.PMARC8toUTF8.Controls.Add(this.cmdM8Open);
            this.PMARC8toUTF8.Controls.Add(this.lbM8Dest);
            this.PMARC8toUTF8.Controls.Add(this.txtM8Dest);
            this.PMARC8toUTF8.Controls.Add(this.cmdM8Save);
            this.PMARC8toUTF8.Controls.Add(this.lbM8Status);
            this.PMARC8toUTF8.Controls.Add(this.cmdM8Convert);
            this.PMARC8toUTF8.Controls.Add(this.cmdM8Close);
            this.PMARC8toUTF8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PMARC8toUTF8.Name = "PMARC8toUTF8";
            this.PMARC8toUTF8.Visible = false;
            // 
            // lbM8Source
            // 
            this.lbM8Source.Location = new System.Drawing.Point(10, 10);
            this.lbM8Source.Name = "lbM8Source";
            this.lbM8Source.Size = new System.Drawing.Size(250, 23);
            this.lbM8Source.Text = "Source File (MARC-8):";
            // 
            // txtM8Source
            // 
            this.txtM8Source.Location = new System.Drawing.Point(10, 35);
            this.txtM8Source.Name = "txtM8Source";
            this.txtM8Source.Size = new System.Drawing.Size(400, 26);
            // 
            // cmdM8Open
            // 
            this.cmdM8Open.Location = new System.Drawing.Point(420, 35);
            this.cmdM8Open.Name = "cmdM8Open";
            this.cmdM8Open.Size = new System.Drawing.Size(28, 28);
            this.cmdM8Open.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdM8Open.Image = global::MarcEdit.Properties.Resources.open_32_t;
            this.cmdM8Open.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdM8Open.TabStop = false;
            this.cmdM8Open.Tag = this.txtM8Source;
            this.cmdM8Open.Click += new System.EventHandler(this.cmdOpenPath_Click);
            // 
            // lbM8Dest
            // 
            this.lbM8Dest.Location = new System.Drawing.Point(10, 70);
            this.lbM8Dest.Name = "lbM8Dest";
            this.lbM8Dest.Size = new System.Drawing.Size(250, 23);
            this.lbM8Dest.Text = "Destination File (UTF-8):";
            // 
            // txtM8Dest
            // 
            this.txtM8Dest.Location = new System.Drawing.Point(10, 95);
            this.txtM8Dest.Name = "txtM8Dest";
            this.txtM8Dest.Size = new System.Drawing.Size(400, 26);
            // 
            // cmdM8Save
            // 
            this.cmdM8Save.Location = new System.Drawing.Point(420, 95);
            this.cmdM8Save.Name = "cmdM8Save";
            this.cmdM8Save.Size = new System.Drawing.Size(28, 28);
            this.cmdM8Save.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdM8Save.Image = global::MarcEdit.Properties.Resources.save_32_t;
            this.cmdM8Save.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdM8Save.TabStop = false;
            this.cmdM8Save.Tag = this.txtM8Dest;
            this.cmdM8Save.Click += new System.EventHandler(this.cmdSavePath_Click);
            // 
            // lbM8Status
            // 
            this.lbM8Status.Location = new System.Drawing.Point(10, 140);
            this.lbM8Status.Name = "lbM8Status";
            this.lbM8Status.Size = new System.Drawing.Size(440, 46);
            // 
            // cmdM8Convert
            // 
            this.cmdM8Convert.Location = new System.Drawing.Point(240, 330);
            this.cmdM8Convert.Name = "cmdM8Convert";
            this.cmdM8Convert.Size = new System.Drawing.Size(100, 32);
            this.cmdM8Convert.Text = "Convert";
            this.cmdM8Convert.UseVisualStyleBackColor = true;
            this.cmdM8Convert.Click += new System.EventHandler(this.cmdM8Convert_Click);
            // 
            // cmdM8Close
            // 
            this.cmdM8Close.Location = new System.Drawing.Point(350, 330);
            this.cmdM8Close.Name = "cmdM8Close";
            this.cmdM8Close.Size = new System.Drawing.Size(100, 32);
            this.cmdM8Close.Text = "Close";
            this.cmdM8Close.UseVisualStyleBackColor = true;
            this.cmdM8Close.Click += new System.EventHandler(this.cmdUtilitiesClose_Click);
            // 
            // PSplit
            // 
            this.PSplit.Controls.Add(this.lbSplitSource);
            this.PSplit.Controls.Add(this.txtSplitSource);
            this.PSplit.Controls.Add(this.cmdSplitOpen);
            this.PSplit.Controls.Add(this.lbSplitDest);
            this.PSplit.Controls.Add(this.txtSplitDest);
            this.PSplit.Controls.Add(this.cmdSplitFolder);
            this.PSplit.Controls.Add(this.lbSplitRecords);
            this.PSplit.Controls.Add(this.txtSplitRecords);
            this.PSplit.Controls.Add(this.ck_limit_split);
            this.PSplit.Controls.Add(this.txt_files_limit);
            this.PSplit.Controls.Add(this.lbSplitStatus);
            this.PSplit.Controls.Add(this.cmdSplit);
            this.PSplit.Controls.Add(this.cmdSplitClose);
            this.PSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PSplit.Name = "PSplit";
            this.PSplit.Visible = false;
            this.PSplit.Paint += new System.Windows.Forms.PaintEventHandler(this.PSplit_Paint);
            // 
            // lbSplitSource
            // 
            this.lbSplitSource.Location = new System.Drawing.Point(10, 10);
            this.lbSplitSource.Name = "lbSplitSource";
            this.lbSplitSource.Size = new System.Drawing.Size(200, 23);
            this.lbSplitSource.Text = "Source File:";
            // 
            // txtSplitSource
            // 
            this.txtSplitSource.Location = new System.Drawing.Point(10, 35);
            this.txtSplitSource.Name = "txtSplitSource";
            this.txtSplitSource.Size = new System.Drawing.Size(400, 26);
            // 
            // cmdSplitOpen
            // 
            this.cmdSplitOpen.Location = new System.Drawing.Point(420, 35);
            this.cmdSplitOpen.Name = "cmdSplitOpen";
            this.cmdSplitOpen.Size = new System.Drawing.Size(28, 28);
            this.cmdSplitOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSplitOpen.Image = global::MarcEdit.Properties.Resources.open_32_t;
            this.cmdSplitOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdSplitOpen.TabStop = false;
            this.cmdSplitOpen.Tag = this.txtSplitSource;
            this.cmdSplitOpen.Click += new System.EventHandler(this.cmdOpenPath_Click);
            // 
            // lbSplitDest
            // 
            this.lbSplitDest.Location = new System.Drawing.Point(10, 70);
            this.lbSplitDest.Name = "lbSplitDest";
            this.lbSplitDest.Size = new System.Drawing.Size(200, 23);
            this.lbSplitDest.Text = "Destination Folder:";
            // 
            // txtSplitDest
            // 
            this.txtSplitDest.Location = new System.Drawing.Point(10, 95);
            this.txtSplitDest.Name = "txtSplitDest";
            this.txtSplitDest.Size = new System.Drawing.Size(400, 26);
            // 
            // cmdSplitFolder
            // 
            this.cmdSplitFolder.Location = new System.Drawing.Point(420, 95);
            this.cmdSplitFolder.Name = "cmdSplitFolder";
            this.cmdSplitFolder.Size = new System.Drawing.Size(28, 28);
            this.cmdSplitFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSplitFolder.Image = global::MarcEdit.Properties.Resources.open_32_t;
            this.cmdSplitFolder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdSplitFolder.TabStop = false;
            this.cmdSplitFolder.Tag = this.txtSplitDest;
            this.cmdSplitFolder.Click += new System.EventHandler(this.cmdFolderPath_Click);
            // 
            // lbSplitRecords
            // 
            this.lbSplitRecords.Location = new System.Drawing.Point(10, 130);
            this.lbSplitRecords.Name = "lbSplitRecords";
            this.lbSplitRecords.Size = new System.Drawing.Size(160, 23);
            this.lbSplitRecords.Text = "Records per File:";
            // 
            // txtSplitRecords
            // 
            this.txtSplitRecords.Location = new System.Drawing.Point(170, 127);
            this.txtSplitRecords.Name = "txtSplitRecords";
            this.txtSplitRecords.Size = new System.Drawing.Size(100, 26);
            this.txtSplitRecords.Text = "1000";
            // 
            // ck_limit_split
            // 
            this.ck_limit_split.Location = new System.Drawing.Point(10, 160);
            this.ck_limit_split.Name = "ck_limit_split";
            this.ck_limit_split.Size = new System.Drawing.Size(220, 26);
            this.ck_limit_split.Text = "Limit number of files";
            this.ck_limit_split.CheckedChanged += new System.EventHandler(this.ck_limit_split_CheckedChanged);
            // 
            // txt_files_limit
            // 
            this.txt_files_limit.Location = new System.Drawing.Point(240, 160);
            this.txt_files_limit.Name = "txt_files_limit";
            this.txt_files_limit.Size = new System.Drawing.Size(80, 26);
            this.txt_files_limit.Visible = false;
            this.txt_files_limit.Enabled = false;
            // 
            // lbSplitStatus
            // 
            this.lbSplitStatus.Location = new System.Drawing.Point(10, 200);
            this.lbSplitStatus.Name = "lbSplitStatus";
            this.lbSplitStatus.Size = new System.Drawing.Size(440, 46);
            // 
            // cmdSplit
            // 
            this.cmdSplit.Location = new System.Drawing.Point(240, 330);
            this.cmdSplit.Name = "cmdSplit";
            this.cmdSplit.Size = new System.Drawing.Size(100, 32);
            this.cmdSplit.Text = "Process";
            this.cmdSplit.UseVisualStyleBackColor = true;
            this.cmdSplit.Click += new System.EventHandler(this.cmdSplit_Click);
            // 
            // cmdSplitClose
            // 
            this.cmdSplitClose.Location = new System.Drawing.Point(350, 330);
            this.cmdSplitClose.Name = "cmdSplitClose";
            this.cmdSplitClose.Size = new System.Drawing.Size(100, 32);
            this.cmdSplitClose.Text = "Close";
            this.cmdSplitClose.UseVisualStyleBackColor = true;
            this.cmdSplitClose.Click += new System.EventHandler(this.cmdUtilitiesClose_Click);
            // 
            // PTabbed
            // 
            this.PTabbed.Controls.Add(this.lbTSource);
            this.PTabbed.Controls.Add(this.txtTSource);
            this.PTabbed.Controls.Add(this.cmdTOpen);
            this.PTabbed.Controls.Add(this.lbTDest);
            this.PTabbed.Controls.Add(this.txtTDest);
            this.PTabbed.Controls.Add(this.cmdTSave);
            this.PTabbed.Controls.Add(this.cmdTNext);
            this.PTabbed.Controls.Add(this.cmdTClose);
            this.PTabbed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PTabbed.Name = "PTabbed";
            this.PTabbed.Visible = false;
            // 
            // lbTSource
            // 
            this.lbTSource.Location = new System.Drawing.Point(10, 10);
            this.lbTSource.Name = "lbTSource";
            this.lbTSource.Size = new System.Drawing.Size(200, 23);
            this.lbTSource.Text = "Source File:";
            // 
            // txtTSource
            // 
            this.txtTSource.Location = new System.Drawing.Point(10, 35);
            this.txtTSource.Name = "txtTSource";
            this.txtTSource.Size = new System.Drawing.Size(400, 26);
            // 
            // cmdTOpen
            // 
            this.cmdTOpen.Location = new System.Drawing.Point(420, 35);
            this.cmdTOpen.Name = "cmdTOpen";
            this.cmdTOpen.Size = new System.Drawing.Size(28, 28);
            this.cmdTOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdTOpen.Image = global::MarcEdit.Properties.Resources.open_32_t;
            this.cmdTOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdTOpen.TabStop = false;
            this.cmdTOpen.Tag = this.txtTSource;
            this.cmdTOpen.Click += new System.EventHandler(this.cmdOpenPath_Click);
            // 
            // lbTDest
            // 
            this.lbTDest.Location = new System.Drawing.Point(10, 70);
            this.lbTDest.Name = "lbTDest";
            this.lbTDest.Size = new System.Drawing.Size(200, 23);
            this.lbTDest.Text = "Destination File:";
            // 
            // txtTDest
            // 
            this.txtTDest.Location = new System.Drawing.Point(10, 95);
            this.txtTDest.Name = "txtTDest";
            this.txtTDest.Size = new System.Drawing.Size(400, 26);
            // 
            // cmdTSave
            // 
            this.cmdTSave.Location = new System.Drawing.Point(420, 95);
            this.cmdTSave.Name = "cmdTSave";
            this.cmdTSave.Size = new System.Drawing.Size(28, 28);
            this.cmdTSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdTSave.Image = global::MarcEdit.Properties.Resources.save_32_t;
            this.cmdTSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdTSave.TabStop = false;
            this.cmdTSave.Tag = this.txtTDest;
            this.cmdTSave.Click += new System.EventHandler(this.cmdSavePath_Click);
            // 
            // cmdTNext
            // 
            this.cmdTNext.Location = new System.Drawing.Point(240, 330);
            this.cmdTNext.Name = "cmdTNext";
            this.cmdTNext.Size = new System.Drawing.Size(100, 32);
            this.cmdTNext.Text = "Next";
            this.cmdTNext.UseVisualStyleBackColor = true;
            this.cmdTNext.Click += new System.EventHandler(this.cmdTNext_Click);
            // 
            // cmdTClose
            // 
            this.cmdTClose.Location = new System.Drawing.Point(350, 330);
            this.cmdTClose.Name = "cmdTClose";
            this.cmdTClose.Size = new System.Drawing.Size(100, 32);
            this.cmdTClose.Text = "Close";
            this.cmdTClose.UseVisualStyleBackColor = true;
            this.cmdTClose.Click += new System.EventHandler(this.cmdTClose2_Click);
            // 
            // PTab2
            // 
            this.PTab2.Controls.Add(this.lbTField);
            this.PTab2.Controls.Add(this.cmbTMARC);
            this.PTab2.Controls.Add(this.label14);
            this.PTab2.Controls.Add(this.txtTabSubfield);
            this.PTab2.Controls.Add(this.lnkAddField);
            this.PTab2.Controls.Add(this.lst_args);
            this.PTab2.Controls.Add(this.lnkDeleteField);
            this.PTab2.Controls.Add(this.lnkSettings);
            this.PTab2.Controls.Add(this.ck_normalize);
            this.PTab2.Controls.Add(this.lbTabStatus);
            this.PTab2.Controls.Add(this.cmd_tab2_back);
            this.PTab2.Controls.Add(this.cmdTExport);
            this.PTab2.Controls.Add(this.cmdTClose2);
            this.PTab2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PTab2.Name = "PTab2";
            this.PTab2.Visible = false;
            // 
            // lbTField
            // 
            this.lbTField.Location = new System.Drawing.Point(10, 10);
            this.lbTField.Name = "lbTField";
            this.lbTField.Size = new System.Drawing.Size(60, 23);
            this.lbTField.Text = "Field:";
            // 
            // cmbTMARC
            // 
            this.cmbTMARC.Location = new System.Drawing.Point(70, 7);
            this.cmbTMARC.Name = "cmbTMARC";
            this.cmbTMARC.Size = new System.Drawing.Size(80, 26);
            this.cmbTMARC.Leave += new System.EventHandler(this.cmbTMARC_Leave);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(160, 10);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(90, 23);
            this.label14.Text = "Subfield:";
            // 
            // txtTabSubfield
            // 
            this.txtTabSubfield.Location = new System.Drawing.Point(250, 7);
            this.txtTabSubfield.Name = "txtTabSubfield";
            this.txtTabSubfield.Size = new System.Drawing.Size(60, 26);
            // 
            // lnkAddField
            // 
            this.lnkAddField.Location = new System.Drawing.Point(320, 10);
            this.lnkAddField.Name = "lnkAddField";
            this.lnkAddField.Size = new System.Drawing.Size(120, 23);
            this.lnkAddField.Text = "Add Field";
            this.lnkAddField.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddField_LinkClicked);
            // 
            // lst_args
            // 
            this.lst_args.Location = new System.Drawing.Point(10, 45);
            this.lst_args.Name = "lst_args";
            this.lst_args.Size = new System.Drawing.Size(300, 200);
            this.lst_args.AllowDrop = true;
            this.lst_args.SelectedIndexChanged += new System.EventHandler(this.lst_args_SelectedIndexChanged_1);
            this.lst_args.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lst_args_MouseDown);
            this.lst_args.DragDrop += new System.Windows.Forms.DragEventHandler(this.lst_args_DragDrop);
            this.lst_args.DragOver += new System.Windows.Forms.DragEventHandler(this.lst_args_DragOver);
            // 
            // lnkDeleteField
            // 
            this.lnkDeleteField.Location = new System.Drawing.Point(320, 45);
            this.lnkDeleteField.Name = "lnkDeleteField";
            this.lnkDeleteField.Size = new System.Drawing.Size(120, 23);
            this.lnkDeleteField.Text = "Delete Field";
            this.lnkDeleteField.Enabled = false;
            this.lnkDeleteField.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDeleteField_LinkClicked_1);
            // 
            // lnkSettings
            // 
            this.lnkSettings.Location = new System.Drawing.Point(320, 75);
            this.lnkSettings.Name = "lnkSettings";
            this.lnkSettings.Size = new System.Drawing.Size(120, 23);
            this.lnkSettings.Text = "Settings";
            this.lnkSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSettings_LinkClicked);
            // 
            // ck_normalize
            // 
            this.ck_normalize.Location = new System.Drawing.Point(10, 255);
            this.ck_normalize.Name = "ck_normalize";
            this.ck_normalize.Size = new System.Drawing.Size(220, 26);
            this.ck_normalize.Text = "Normalize Data";
            // 
            // lbTabStatus
            // 
            this.lbTabStatus.Location = new System.Drawing.Point(10, 285);
            this.lbTabStatus.Name = "lbTabStatus";
            this.lbTabStatus.Size = new System.Drawing.Size(440, 23);
            // 
            // cmd_tab2_back
            // 
            this.cmd_tab2_back.Location = new System.Drawing.Point(130, 330);
            this.cmd_tab2_back.Name = "cmd_tab2_back";
            this.cmd_tab2_back.Size = new System.Drawing.Size(100, 32);
            this.cmd_tab2_back.Text = "Back";
            this.cmd_tab2_back.UseVisualStyleBackColor = true;
            this.cmd_tab2_back.Click += new System.EventHandler(this.cmd_tab2_back_Click);
            // 
            // cmdTExport
            // 
            this.cmdTExport.Location = new System.Drawing.Point(240, 330);
            this.cmdTExport.Name = "cmdTExport";
            this.cmdTExport.Size = new System.Drawing.Size(100, 32);
            this.cmdTExport.Text = "Export";
            this.cmdTExport.UseVisualStyleBackColor = true;
            this.cmdTExport.Click += new System.EventHandler(this.cmdTExport_Click);
            // 
            // cmdTClose2
            // 
            this.cmdTClose2.Location = new System.Drawing.Point(350, 330);
            this.cmdTClose2.Name = "cmdTClose2";
            this.cmdTClose2.Size = new System.Drawing.Size(100, 32);
            this.cmdTClose2.Text = "Close";
            this.cmdTClose2.UseVisualStyleBackColor = true;
            this.cmdTClose2.Click += new System.EventHandler(this.cmdTClose2_Click);
            // 
            // PMerge1
            // 
            this.PMerge1.Controls.Add(this.lbMergeSource);
            this.PMerge1.Controls.Add(this.txt_merge_Source);
            this.PMerge1.Controls.Add(this.cmd_merge_open);
            this.PMerge1.Controls.Add(this.lbMergeMerge);
            this.PMerge1.Controls.Add(this.txt_merge_merge);
            this.PMerge1.Controls.Add(this.cmd_merge_save);
            this.PMerge1.Controls.Add(this.lbMergeSave);
            this.PMerge1.Controls.Add(this.txt_merge_save);
            this.PMerge1.Controls.Add(this.cmd_merge_save_dialog);
            this.PMerge1.Controls.Add(this.lbMergeId);
            this.PMerge1.Controls.Add(this.cmb_merge_id);
            this.PMerge1.Controls.Add(this.lbMergeConfidence);
            this.PMerge1.Controls.Add(this.txt_merge_confidence);
            this.PMerge1.Controls.Add(this.ck_SameFile);
            this.PMerge1.Controls.Add(this.ck_merge_to_source);
            this.PMerge1.Controls.Add(this.ck_merge_repeatable);
            this.PMerge1.Controls.Add(this.ck_mergeUnique);
            this.PMerge1.Controls.Add(this.ck_overlayexisting);
            this.PMerge1.Controls.Add(this.ckIsUTF8);
            this.PMerge1.Controls.Add(this.cmd_merge_next);
            this.PMerge1.Controls.Add(this.cmd_merge_cancel);
            this.PMerge1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PMerge1.Name = "PMerge1";
            this.PMerge1.Visible = false;
            // 
            // lbMergeSource
            // 
            this.lbMergeSource.Location = new System.Drawing.Point(10, 5);
            this.lbMergeSource.Name = "lbMergeSource";
            this.lbMergeSource.Size = new System.Drawing.Size(200, 20);
            this.lbMergeSource.Text = "Source File:";
            // 
            // txt_merge_Source
            // 
            this.txt_merge_Source.Location = new System.Drawing.Point(10, 25);
            this.txt_merge_Source.Name = "txt_merge_Source";
            this.txt_merge_Source.Size = new System.Drawing.Size(400, 26);
            // 
            // cmd_merge_open
            // 
            this.cmd_merge_open.Location = new System.Drawing.Point(420, 25);
            this.cmd_merge_open.Name = "cmd_merge_open";
            this.cmd_merge_open.Size = new System.Drawing.Size(28, 28);
            this.cmd_merge_open.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmd_merge_open.Image = global::MarcEdit.Properties.Resources.open_32_t;
            this.cmd_merge_open.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmd_merge_open.TabStop = false;
            this.cmd_merge_open.Click += new System.EventHandler(this.cmd_merge_open_Click);
            // 
            // lbMergeMerge
            // 
            this.lbMergeMerge.Location = new System.Drawing.Point(10, 55);
            this.lbMergeMerge.Name = "lbMergeMerge";
            this.lbMergeMerge.Size = new System.Drawing.Size(200, 20);
            this.lbMergeMerge.Text = "Merge File:";
            // 
            // txt_merge_merge
            // 
            this.txt_merge_merge.Location = new System.Drawing.Point(10, 75);
            this.txt_merge_merge.Name = "txt_merge_merge";
            this.txt_merge_merge.Size = new System.Drawing.Size(400, 26);
            // 
            // cmd_merge_save
            // 
            this.cmd_merge_save.Location = new System.Drawing.Point(420, 75);
            this.cmd_merge_save.Name = "cmd_merge_save";
            this.cmd_merge_save.Size = new System.Drawing.Size(28, 28);
            this.cmd_merge_save.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmd_merge_save.Image = global::MarcEdit.Properties.Resources.open_32_t;
            this.cmd_merge_save.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmd_merge_save.TabStop = false;
            this.cmd_merge_save.Click += new System.EventHandler(this.cmd_merge_save_Click);
            // 
            // lbMergeSave
            // 
            this.lbMergeSave.Location = new System.Drawing.Point(10, 105);
            this.lbMergeSave.Name = "lbMergeSave";
            this.lbMergeSave.Size = new System.Drawing.Size(200, 20);
            this.lbMergeSave.Text = "Save File:";
            // 
            // txt_merge_save
            // 
            this.txt_merge_save.Location = new System.Drawing.Point(10, 125);
            this.txt_merge_save.Name = "txt_merge_save";
            this.txt_merge_save.Size = new System.Drawing.Size(400, 26);
            // 
            // cmd_merge_save_dialog
            // 
            this.cmd_merge_save_dialog.Location = new System.Drawing.Point(420, 125);
            this.cmd_merge_save_dialog.Name = "cmd_merge_save_dialog";
            this.cmd_merge_save_dialog.Size = new System.Drawing.Size(28, 28);
            this.cmd_merge_save_dialog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmd_merge_save_dialog.Image = global::MarcEdit.Properties.Resources.save_32_t;
            this.cmd_merge_save_dialog.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmd_merge_save_dialog.TabStop = false;
            this.cmd_merge_save_dialog.Click += new System.EventHandler(this.cmd_merge_save_dialog_Click);
            // 
            // lbMergeId
            // 
            this.lbMergeId.Location = new System.Drawing.Point(10, 160);
            this.lbMergeId.Name = "lbMergeId";
            this.lbMergeId.Size = new System.Drawing.Size(110, 23);
            this.lbMergeId.Text = "Match Point:";
            // 
            // cmb_merge_id
            // 
            this.cmb_merge_id.Location = new System.Drawing.Point(120, 157);
            this.cmb_merge_id.Name = "cmb_merge_id";
            this.cmb_merge_id.Size = new System.Drawing.Size(120, 26);
            this.cmb_merge_id.Items.AddRange(new object[] {"001", "020$a", "035$a", "MARC21"});
            this.cmb_merge_id.TextChanged += new System.EventHandler(this.cmb_merge_id_TextChanged);
            // 
            // lbMergeConfidence
            // 
            this.lbMergeConfidence.Location = new System.Drawing.Point(250, 160);
            this.lbMergeConfidence.Name = "lbMergeConfidence";
            this.lbMergeConfidence.Size = new System.Drawing.Size(100, 23);
            this.lbMergeConfidence.Text = "Confidence:";
            // 
            // txt_merge_confidence
            // 
            this.txt_merge_confidence.Location = new System.Drawing.Point(350, 157);
            this.txt_merge_confidence.Name = "txt_merge_confidence";
            this.txt_merge_confidence.Size = new System.Drawing.Size(60, 26);
            this.txt_merge_confidence.Text = ".7";
            // 
            // ck_SameFile
            // 
            this.ck_SameFile.Location = new System.Drawing.Point(10, 190);
            this.ck_SameFile.Name = "ck_SameFile";
            this.ck_SameFile.Size = new System.Drawing.Size(200, 24);
            this.ck_SameFile.Text = "Same File";
            this.ck_SameFile.CheckedChanged += new System.EventHandler(this.ck_SameFile_CheckedChanged);
            // 
            // ck_merge_to_source
            // 
            this.ck_merge_to_source.Location = new System.Drawing.Point(220, 190);
            this.ck_merge_to_source.Name = "ck_merge_to_source";
            this.ck_merge_to_source.Size = new System.Drawing.Size(220, 24);
            this.ck_merge_to_source.Text = "Save to Source";
            this.ck_merge_to_source.CheckedChanged += new System.EventHandler(this.ck_merge_to_source_CheckedChanged);
            // 
            // ck_merge_repeatable
            // 
            this.ck_merge_repeatable.Location = new System.Drawing.Point(10, 215);
            this.ck_merge_repeatable.Name = "ck_merge_repeatable";
            this.ck_merge_repeatable.Size = new System.Drawing.Size(220, 24);
            this.ck_merge_repeatable.Text = "Merge Repeatable Fields";
            this.ck_merge_repeatable.CheckedChanged += new System.EventHandler(this.ck_merge_repeatable_CheckedChanged);
            // 
            // ck_mergeUnique
            // 
            this.ck_mergeUnique.Location = new System.Drawing.Point(220, 215);
            this.ck_mergeUnique.Name = "ck_mergeUnique";
            this.ck_mergeUnique.Size = new System.Drawing.Size(220, 24);
            this.ck_mergeUnique.Text = "Unique Fields Only";
            // 
            // ck_overlayexisting
            // 
            this.ck_overlayexisting.Location = new System.Drawing.Point(10, 240);
            this.ck_overlayexisting.Name = "ck_overlayexisting";
            this.ck_overlayexisting.Size = new System.Drawing.Size(220, 24);
            this.ck_overlayexisting.Text = "Overlay Existing Fields";
            // 
            // ckIsUTF8
            // 
            this.ckIsUTF8.Location = new System.Drawing.Point(220, 240);
            this.ckIsUTF8.Name = "ckIsUTF8";
            this.ckIsUTF8.Size = new System.Drawing.Size(220, 24);
            this.ckIsUTF8.Text = "Files are UTF-8";
            this.ckIsUTF8.Checked = true;
            // 
            // cmd_merge_next
            // 
            this.cmd_merge_next.Location = new System.Drawing.Point(240, 330);
            this.cmd_merge_next.Name = "cmd_merge_next";
            this.cmd_merge_next.Size = new System.Drawing.Size(100, 32);
            this.cmd_merge_next.Text = "Next";
            this.cmd_merge_next.UseVisualStyleBackColor = true;
            this.cmd_merge_next.Click += new System.EventHandler(this.cmd_merge_next_Click);
            // 
            // cmd_merge_cancel
            // 
            this.cmd_merge_cancel.Location = new System.Drawing.Point(350, 330);
            this.cmd_merge_cancel.Name = "cmd_merge_cancel";
            this.cmd_merge_cancel.Size = new System.Drawing.Size(100, 32);
            this.cmd_merge_cancel.Text = "Cancel";
            this.cmd_merge_cancel.UseVisualStyleBackColor = true;
            this.cmd_merge_cancel.Click += new System.EventHandler(this.cmd_merge_cancel_Click);
            // 
            // P_Merge_SelectFields
            // 
            this.P_Merge_SelectFields.Controls.Add(this.lbMergeFields);
            this.P_Merge_SelectFields.Controls.Add(this.txt_merge_select_field);
            this.P_Merge_SelectFields.Controls.Add(this.lst_merge_select_field);
            this.P_Merge_SelectFields.Controls.Add(this.pictureBox1);
            this.P_Merge_SelectFields.Controls.Add(this.pictureBox2);
            this.P_Merge_SelectFields.Controls.Add(this.lst_merge_merge_field);
            this.P_Merge_SelectFields.Controls.Add(this.cmd_merge_select_fields_back);
            this.P_Merge_SelectFields.Controls.Add(this.button2);
            this.P_Merge_SelectFields.Controls.Add(this.cmd_merge_cancel_2);
            this.P_Merge_SelectFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Merge_SelectFields.Name = "P_Merge_SelectFields";
            this.P_Merge_SelectFields.Visible = false;
            // 
            // lbMergeFields
            // 
            this.lbMergeFields.Location = new System.Drawing.Point(10, 5);
            this.lbMergeFields.Name = "lbMergeFields";
            this.lbMergeFields.Size = new System.Drawing.Size(200, 20);
            this.lbMergeFields.Text = "Fields to Merge:";
            // 
            // txt_merge_select_field
            // 
            this.txt_merge_select_field.Location = new System.Drawing.Point(10, 25);
            this.txt_merge_select_field.Name = "txt_merge_select_field";
            this.txt_merge_select_field.Size = new System.Drawing.Size(180, 26);
            // 
            // lst_merge_select_field
            // 
            this.lst_merge_select_field.Location = new System.Drawing.Point(10, 55);
            this.lst_merge_select_field.Name = "lst_merge_select_field";
            this.lst_merge_select_field.Size = new System.Drawing.Size(180, 220);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(205, 100);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(28, 28);
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = global::MarcEdit.Properties.Resources.plus_boarder;
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(205, 140);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(28, 28);
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Image = global::MarcEdit.Properties.Resources.minus;
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click_1);
            // 
            // lst_merge_merge_field
            // 
            this.lst_merge_merge_field.Location = new System.Drawing.Point(250, 55);
            this.lst_merge_merge_field.Name = "lst_merge_merge_field";
            this.lst_merge_merge_field.Size = new System.Drawing.Size(180, 220);
            // 
            // cmd_merge_select_fields_back
            // 
            this.cmd_merge_select_fields_back.Location = new System.Drawing.Point(20, 330);
            this.cmd_merge_select_fields_back.Name = "cmd_merge_select_fields_back";
            this.cmd_merge_select_fields_back.Size = new System.Drawing.Size(100, 32);
            this.cmd_merge_select_fields_back.Text = "Back";
            this.cmd_merge_select_fields_back.UseVisualStyleBackColor = true;
            this.cmd_merge_select_fields_back.Click += new System.EventHandler(this.cmd_merge_select_fields_back_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(240, 330);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(100, 32);
            this.button2.Text = "Merge";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // cmd_merge_cancel_2
            // 
            this.cmd_merge_cancel_2.Location = new System.Drawing.Point(350, 330);
            this.cmd_merge_cancel_2.Name = "cmd_merge_cancel_2";
            this.cmd_merge_cancel_2.Size = new System.Drawing.Size(100, 32);
            this.cmd_merge_cancel_2.Text = "Cancel";
            this.cmd_merge_cancel_2.UseVisualStyleBackColor = true;
            this.cmd_merge_cancel_2.Click += new System.EventHandler(this.cmd_merge_cancel_2_Click);
            // 
            // P_Merge_Final
            // 
            this.P_Merge_Final.Controls.Add(this.label15);
            this.P_Merge_Final.Controls.Add(this.lnk_Merge_Records);
            this.P_Merge_Final.Controls.Add(this.button1);
            this.P_Merge_Final.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Merge_Final.Name = "P_Merge_Final";
            this.P_Merge_Final.Visible = false;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(10, 10);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(440, 90);
            this.label15.Text = "Merged records have been saved to: {merge_results_file}";
            // 
            // lnk_Merge_Records
            // 
            this.lnk_Merge_Records.Location = new System.Drawing.Point(10, 110);
            this.lnk_Merge_Records.Name = "lnk_Merge_Records";
            this.lnk_Merge_Records.Size = new System.Drawing.Size(300, 23);
            this.lnk_Merge_Records.Text = "Merge more records";
            this.lnk_Merge_Records.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_Merge_Records_LinkClicked);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(350, 330);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 32);
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // frmUtilities
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 372);
            this.Controls.Add(this.PBatch);
            this.Controls.Add(this.PJOIN);
            this.Controls.Add(this.PMARC8toUTF8);
            this.Controls.Add(this.PSplit);
            this.Controls.Add(this.PTabbed);
            this.Controls.Add(this.PTab2);
            this.Controls.Add(this.PMerge1);
            this.Controls.Add(this.P_Merge_SelectFields);
            this.Controls.Add(this.P_Merge_Final);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmUtilities";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MarcEdit Utilities";
            this.Load += new System.EventHandler(this.frmUtilities_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmUtilities_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Panel PBatch;
        internal System.Windows.Forms.Label lb_BSource;
        internal System.Windows.Forms.TextBox txt_BSource;
        internal System.Windows.Forms.Label lb_Extensions;
        internal System.Windows.Forms.TextBox txt_BFile;
        internal System.Windows.Forms.Label lb_Operation;
        internal System.Windows.Forms.ComboBox cmb_Functions;
        internal System.Windows.Forms.CheckBox ck_bTask;
        internal System.Windows.Forms.CheckBox ckBatchProcessSubfolders;
        internal System.Windows.Forms.Button cmdBClose;
        internal System.Windows.Forms.Panel PJOIN;
        internal System.Windows.Forms.Label lbJoinDest;
        internal System.Windows.Forms.TextBox txtJoinDest;
        internal System.Windows.Forms.PictureBox cmdJoinSave;
        internal System.Windows.Forms.Label lb_Join_Files;
        internal System.Windows.Forms.TextBox txtJoinSource;
        internal System.Windows.Forms.PictureBox cmdJoinOpen;
        internal System.Windows.Forms.Label label19;
        internal System.Windows.Forms.TextBox txtJoinFileExtension;
        internal System.Windows.Forms.CheckBox ckJoinSubfolders;
        internal System.Windows.Forms.CheckBox ck_JoinIndividual;
        internal System.Windows.Forms.LinkLabel lnkJoinedFiles;
        internal System.Windows.Forms.Button cmdJoin;
        internal System.Windows.Forms.Button cmdJoinClose;
        internal System.Windows.Forms.Panel PMARC8toUTF8;
        internal System.Windows.Forms.Label lbM8Source;
        internal System.Windows.Forms.TextBox txtM8Source;
        internal System.Windows.Forms.PictureBox cmdM8Open;
        internal System.Windows.Forms.Label lbM8Dest;
        internal System.Windows.Forms.TextBox txtM8Dest;
        internal System.Windows.Forms.PictureBox cmdM8Save;
        internal System.Windows.Forms.Label lbM8Status;
        internal System.Windows.Forms.Button cmdM8Convert;
        internal System.Windows.Forms.Button cmdM8Close;
        internal System.Windows.Forms.Panel PSplit;
        internal System.Windows.Forms.Label lbSplitSource;
        internal System.Windows.Forms.TextBox txtSplitSource;
        internal System.Windows.Forms.PictureBox cmdSplitOpen;
        internal System.Windows.Forms.Label lbSplitDest;
        internal System.Windows.Forms.TextBox txtSplitDest;
        internal System.Windows.Forms.PictureBox cmdSplitFolder;
        internal System.Windows.Forms.Label lbSplitRecords;
        internal System.Windows.Forms.TextBox txtSplitRecords;
        internal System.Windows.Forms.CheckBox ck_limit_split;
        internal System.Windows.Forms.TextBox txt_files_limit;
        internal System.Windows.Forms.Label lbSplitStatus;
        internal System.Windows.Forms.Button cmdSplit;
        internal System.Windows.Forms.Button cmdSplitClose;
        internal System.Windows.Forms.Panel PTabbed;
        internal System.Windows.Forms.Label lbTSource;
        internal System.Windows.Forms.TextBox txtTSource;
        internal System.Windows.Forms.PictureBox cmdTOpen;
        internal System.Windows.Forms.Label lbTDest;
        internal System.Windows.Forms.TextBox txtTDest;
        internal System.Windows.Forms.PictureBox cmdTSave;
        internal System.Windows.Forms.Button cmdTNext;
        internal System.Windows.Forms.Button cmdTClose;
        internal System.Windows.Forms.Panel PTab2;
        internal System.Windows.Forms.Label lbTField;
        internal System.Windows.Forms.ComboBox cmbTMARC;
        internal System.Windows.Forms.Label label14;
        internal System.Windows.Forms.TextBox txtTabSubfield;
        internal System.Windows.Forms.LinkLabel lnkAddField;
        internal System.Windows.Forms.ListBox lst_args;
        internal System.Windows.Forms.LinkLabel lnkDeleteField;
        internal System.Windows.Forms.LinkLabel lnkSettings;
        internal System.Windows.Forms.CheckBox ck_normalize;
        internal System.Windows.Forms.Label lbTabStatus;
        internal System.Windows.Forms.Button cmd_tab2_back;
        internal System.Windows.Forms.Button cmdTExport;
        internal System.Windows.Forms.Button cmdTClose2;
        internal System.Windows.Forms.Panel PMerge1;
        internal System.Windows.Forms.Label lbMergeSource;
        internal System.Windows.Forms.TextBox txt_merge_Source;
        internal System.Windows.Forms.PictureBox cmd_merge_open;
        internal System.Windows.Forms.Label lbMergeMerge;
        internal System.Windows.Forms.TextBox txt_merge_merge;
        internal System.Windows.Forms.PictureBox cmd_merge_save;
        internal System.Windows.Forms.Label lbMergeSave;
        internal System.Windows.Forms.TextBox txt_merge_save;
        internal System.Windows.Forms.PictureBox cmd_merge_save_dialog;
        internal System.Windows.Forms.Label lbMergeId;
        internal System.Windows.Forms.ComboBox cmb_merge_id;
        internal System.Windows.Forms.Label lbMergeConfidence;
        internal System.Windows.Forms.TextBox txt_merge_confidence;
        internal System.Windows.Forms.CheckBox ck_SameFile;
        internal System.Windows.Forms.CheckBox ck_merge_to_source;
        internal System.Windows.Forms.CheckBox ck_merge_repeatable;
        internal System.Windows.Forms.CheckBox ck_mergeUnique;
        internal System.Windows.Forms.CheckBox ck_overlayexisting;
        internal System.Windows.Forms.CheckBox ckIsUTF8;
        internal System.Windows.Forms.Button cmd_merge_next;
        internal System.Windows.Forms.Button cmd_merge_cancel;
        internal System.Windows.Forms.Panel P_Merge_SelectFields;
        internal System.Windows.Forms.Label lbMergeFields;
        internal System.Windows.Forms.TextBox txt_merge_select_field;
        internal System.Windows.Forms.ListBox lst_merge_select_field;
        internal System.Windows.Forms.PictureBox pictureBox1;
        internal System.Windows.Forms.PictureBox pictureBox2;
        internal System.Windows.Forms.ListBox lst_merge_merge_field;
        internal System.Windows.Forms.Button cmd_merge_select_fields_back;
        internal System.Windows.Forms.Button button2;
        internal System.Windows.Forms.Button cmd_merge_cancel_2;
        internal System.Windows.Forms.Panel P_Merge_Final;
        internal System.Windows.Forms.Label label15;
        internal System.Windows.Forms.LinkLabel lnk_Merge_Records;
        internal System.Windows.Forms.Button button1;
        internal System.Windows.Forms.ContextMenu cmenu1;
        internal System.Windows.Forms.MenuItem mnusave;
        internal System.Windows.Forms.MenuItem mnuLoad;
        internal System.Windows.Forms.MenuItem menuItem3;
    }
}
