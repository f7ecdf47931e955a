/*
 * Edits a watcher profile, a UTF-8 text file of "key: value" lines followed by a "processes:"
 * section listing the steps to run. LoadProfile fills the controls from an existing file and
 * records its path in profile_string, so a later save overwrites that file instead of creating a
 * new one. The Select button builds the ordered process list in lstProcess, and the "Task" action
 * fills a frmListTasks dialog from the task file. After that dialog closes, the form reads the
 * chosen task back from SetTask. cmdSave_Click serializes the controls and FTP credentials, hands
 * the file path and name to pCaller, and closes the form.
 */
using ftpbrowseDialog;
using System.ComponentModel;
using System.Windows.Forms;
using System;
using System.IO;
using System.Text;

namespace MarcEdit
{
    public class frmBuildWatcherProfile : Form
    {
        /// <summary>
        /// Receives the saved profile's path and name in cmdSave_Click, so it must be set before
        /// Save is clicked.
        /// </summary>
        public frmOptions pCaller;
        #region Properties
        /// <summary>
        /// Read after the task dialog closes; any non-empty value is appended to the process list.
        /// </summary>
        public string SetTask { get; set; }

        #endregion

        #region Variables
        /// <summary>
        /// Path of the profile passed to LoadProfile; when it is empty, cmdSave_Click writes to a
        /// new timestamped file instead.
        /// </summary>
        internal string profile_string = "";
        /// <summary>
        /// Filled by the FTP/SFTP pickers or by LoadProfile and written on the "folder:" line next
        /// to the folder; these stay empty for a local folder picked through the dialog.
        /// </summary>
        internal string ftp_username = "";
        internal string ftp_password = "";
        #endregion

        #region Constructor
        public frmBuildWatcherProfile()
        {
            InitializeComponent();
        }
        #endregion

        #region Helper Methods
        private void cmdSelectAction_Click(object sender, EventArgs e)
        {
            if (this.cmbActions.SelectedIndex < 0)
                return;

            // Matching uses the lowercased item text, so the combo's sort order does not matter,
            // but each case label must equal an item's text in lowercase.
            switch (this.cmbActions.Items[this.cmbActions.SelectedIndex].ToString().ToLower())
            {
                case "marcxml => marc":
                    this.lstProcess.Items.Add("MARCXML");
                    break;
                case "join files first":
                    // JOINFIRST goes to the top of the list at once, and cmdSave_Click also moves
                    // it to the front of the saved process list.
                    this.lstProcess.Items.Insert(0, "JOINFIRST");
                    break;
                case "join files last":
                    this.lstProcess.Items.Add("JOINLAST");
                    break;
                case "task":
                    frmListTasks a = new frmListTasks();
                    //Load tasks from the task file...
                    a.pWatcher = this;
                    StreamReader sread = null;
                    try
                    {

                        // The task file is tab-separated: column one becomes the list item text
                        // and column two its sub-item. Blank lines are skipped.
                        if (File.Exists(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt"))
                        {

                            sread = new StreamReader(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt", Encoding.UTF8);
                            string data = "";
                            while (sread.Peek() > -1)
                            {
                                data = sread.ReadLine();
                                if (data.Trim().Length > 0)
                                {
                                    string[] conts = data.Split(new char[] { '\t' });
                                    ListViewItem li = new ListViewItem(conts[0]);
                                    li.SubItems.Add(conts[1]);
                                    a.lstMacros.Items.Add(li);
                                }

                            }

                            sread.Close();
                        }


                    }
                    catch (Exception)
                    {

                        // Any read or parse error is swallowed, so the dialog still opens with
                        // whatever rows were added before the failure.
                        if (sread != null)
                        {
                            sread.Close();
                        }
                    }
                    if (sread != null)
                    {
                        sread.Close();
                    }
                    a.ShowDialog();
                    if (!string.IsNullOrEmpty(SetTask))
                    { this.lstProcess.Items.Add(this.SetTask); }
                    break;
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            string name = this.txt_Watcher_Name.Text;
            string folder = this.txt_folder.Text;
            bool subfolders = this.ckSubfolders.Checked;
            string filenames = this.txtfilenames.Text;
            bool pattern = false;
            if (this.rdFilePattern.Checked)
                pattern = true;

            string inputFolder = this.txtOutputFolder.Text;


            string processstr = "";

            bool JoinLast = false;
            // Reorders the steps on save. Every JOINFIRST is prepended, other items keep their
            // order, and JOINLAST is dropped here and written once at the end. Example: [MARCXML,
            // JOINLAST, JOINFIRST, TaskA] becomes JOINFIRST, MARCXML, TaskA, JOINLAST.
            for (int i = 0; i < this.lstProcess.Items.Count; i++)
            {
                if (this.lstProcess.Items[i].ToString().ToUpper() == "JOINFIRST")
                {
                    processstr = this.lstProcess.Items[i].ToString() + System.Environment.NewLine + processstr;
                }
                else if (this.lstProcess.Items[i].ToString().ToUpper() == "JOINLAST")
                {
                    JoinLast = true;
                    continue;
                }
                else
                {
                    processstr += this.lstProcess.Items[i].ToString() + System.Environment.NewLine;
                }
            }

            if (JoinLast == true)
            {
                processstr += "JOINLAST" + System.Environment.NewLine;
            }

            DateTime date = DateTime.Now;
            // New profiles get a timestamped name: year as four digits, month and day as two, then
            // hour, minute and second packed together, then milliseconds with no padding (7 ms
            // gives "7", not "007").
            string filename = cglobal.mglobal.TaskDataPath(false) + "watchfile-" + date.Year.ToString("0000") + "_" + date.Month.ToString("00") + "_" + date.Day.ToString("00") + "_" + date.Hour.ToString("00") + date.Minute.ToString("00") + date.Second.ToString("00") + date.Millisecond.ToString() + ".txt";
            if (this.profile_string != "")
            {
                filename = this.profile_string;
            }

            // The folder line always carries two tabs, even when the username and password are
            // empty, so profiles saved here always take the tab branch in LoadProfile. The
            // password is encrypted with the same key string that LoadProfile passes to Decrypt.
            string final = "name: " + name + System.Environment.NewLine +
                "folder: " + folder + "\t" + this.ftp_username + "\t" + cglobal.mglobal.Encrypt(this.ftp_password, "ENCRYPTION_KEY_PLACEHOLDER") + System.Environment.NewLine +
                "subfolders: " + subfolders.ToString() + System.Environment.NewLine +
                "filenames: " + filenames + System.Environment.NewLine +
                "pattern: " + pattern.ToString() +System.Environment.NewLine +
                "output: " + inputFolder + System.Environment.NewLine +
                System.Environment.NewLine + "processes:" + System.Environment.NewLine + processstr;

            // Writes UTF-8 without a byte-order mark, matching the encoding LoadProfile reads
            // with, so the first line starts exactly with "name: ".
            File.WriteAllText(filename, final, new UTF8Encoding(false));
            this.pCaller.Watchfile = filename;
            this.pCaller.WatchName = name;
            this.Close();
        }

        /// <summary>
        /// Assigns the controls from each recognised line; a missing or empty path leaves the form
        /// untouched. Process lines are appended to lstProcess without clearing it, so this should
        /// run on a fresh form before it is shown.
        /// </summary>
        internal void LoadProfile(string profile)
        {
            if (!string.IsNullOrEmpty(profile))
            {
                if (System.IO.File.Exists(profile))
                {
                    this.profile_string = profile;
                    StreamReader sread = new StreamReader(profile, new UTF8Encoding(false));

                    string data = "";

                    while (sread.Peek() > -1)
                    {
                        data = sread.ReadLine();
                        if (!string.IsNullOrEmpty(data))
                        {
                            if (data.StartsWith("name: "))
                            {
                                this.txt_Watcher_Name.Text = data.Substring("name: ".Length);
                            }
                            else if (data.StartsWith("folder: "))
                            {
                                string final = data.Substring("folder: ".Length);
                                // A tab means the line holds folder, username and encrypted
                                // password in that order.
                                if (final.IndexOf("\t") > -1)
                                {
                                    var split = final.Split('\t');
                                    this.txt_folder.Text = split[0];
                                    this.ftp_username = split[1];
                                    this.ftp_password = cglobal.mglobal.Decrypt(split[2], "ENCRYPTION_KEY_PLACEHOLDER");
                                }
                                else
                                {
                                    this.txt_folder.Text = data.Substring("folder: ".Length);
                                }
                            }
                            else if (data.StartsWith("subfolders: "))
                            {
                                // Reads back the "True"/"False" text written by bool.ToString in
                                // cmdSave_Click.
                                this.ckSubfolders.Checked = Convert.ToBoolean(data.Substring("subfolders: ".Length));
                            }
                            else if (data.StartsWith("filenames: "))
                            {
                                this.txtfilenames.Text = data.Substring("filenames: ".Length);
                            }
                            else if (data.StartsWith("pattern: "))
                            {
                                // Choosing one of the two radio buttons clears the other, so both
                                // branches restore the single saved choice.
                                if (Convert.ToBoolean(data.Substring("pattern: ".Length)))
                                {
                                    rdFilePattern.Checked = true;
                                }
                                else
                                {
                                    rdAllFiles.Checked = true;
                                }
                            }
                            else if (data.StartsWith("output: "))
                            {
                                this.txtOutputFolder.Text = data.Substring("output: ".Length);
                            }
                            else if (data.StartsWith("processes:"))
                            {
                                // Everything after "processes:" is consumed here as process items,
                                // skipping blank lines, so no other keys are recognised after this
                                // header.
                                while (sread.Peek() > -1)
                                {
                                    data = sread.ReadLine();
                                    if (!string.IsNullOrEmpty(data))
                                    {
                                        this.lstProcess.Items.Add(data);
                                    }
                                }
                            }
                        }
                    }

                    sread.Close();
                }
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Opens the folder-source menu (local, FTP or SFTP) at the cursor, converted to
            // coordinates relative to the clicked picture box.
            this.contextMenuStrip2.Show(((Control)sender), ((Control)sender).PointToClient(Cursor.Position));
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog f = new FolderBrowserDialog();
            f.ShowDialog();
            // Sets the output folder, which cmdSave_Click saves on the "output: " line.
            this.txtOutputFolder.Text = f.SelectedPath;
        }
        #endregion


        #region Methods


        #region InitializeComponent

        private IContainer components;
        private Label label1;
        private TextBox txt_folder;
        private PictureBox pictureBox1;
        private CheckBox ckSubfolders;
        private TextBox txtfilenames;
        private Label label2;
        private RadioButton rdAllFiles;
        private RadioButton rdFilePattern;
        private Label label3;
        private ListBox lstProcess;
        private ComboBox cmbActions;
        private Button cmdSelectAction;
        private PictureBox pictureBox2;
        private TextBox txtOutputFolder;
        private Label label4;
        private Button cmdSave;
        private Button cmdClose;
        private PictureBox pictureBox3;
        private TextBox txt_Watcher_Name;
        private Label label5;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem deleteItemToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem chooseLocalFolderToolStripMenuItem;
        private ToolStripMenuItem fTPFolderToolStripMenuItem;
        private ToolStripMenuItem fTPFolderToolStripMenuItem1;
        private ToolStripMenuItem sFTPFolderToolStripMenuItem1;

        /// <summary>
        /// Disposes the container that owns the two context menus before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_folder = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ckSubfolders = new System.Windows.Forms.CheckBox();
            this.txtfilenames = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rdAllFiles = new System.Windows.Forms.RadioButton();
            this.rdFilePattern = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.lstProcess = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmbActions = new System.Windows.Forms.ComboBox();
            this.cmdSelectAction = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.txtOutputFolder = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.txt_Watcher_Name = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.chooseLocalFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fTPFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fTPFolderToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.sFTPFolderToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Folder:";
            // 
            // txt_folder
            // 
            this.txt_folder.Location = new System.Drawing.Point(20, 88);
            this.txt_folder.Name = "txt_folder";
            this.txt_folder.Size = new System.Drawing.Size(500, 24);
            this.txt_folder.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = global::MarcEdit.Properties.Resources.open_32_t;
            this.pictureBox1.Location = new System.Drawing.Point(541, 84);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // ckSubfolders
            // 
            this.ckSubfolders.AutoSize = true;
            this.ckSubfolders.Location = new System.Drawing.Point(24, 124);
            this.ckSubfolders.Name = "ckSubfolders";
            this.ckSubfolders.Size = new System.Drawing.Size(151, 22);
            this.ckSubfolders.TabIndex = 3;
            this.ckSubfolders.Text = "Include Subfolders";
            this.ckSubfolders.UseVisualStyleBackColor = true;
            this.ckSubfolders.Visible = false;
            // 
            // txtfilenames
            // 
            this.txtfilenames.Location = new System.Drawing.Point(20, 182);
            this.txtfilenames.Name = "txtfilenames";
            this.txtfilenames.Size = new System.Drawing.Size(500, 24);
            this.txtfilenames.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 160);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 18);
            this.label2.TabIndex = 4;
            this.label2.Text = "Filenames:";
            // 
            // rdAllFiles
            // 
            this.rdAllFiles.AutoSize = true;
            this.rdAllFiles.Checked = true;
            this.rdAllFiles.Location = new System.Drawing.Point(19, 212);
            this.rdAllFiles.Name = "rdAllFiles";
            this.rdAllFiles.Size = new System.Drawing.Size(79, 22);
            this.rdAllFiles.TabIndex = 6;
            this.rdAllFiles.TabStop = true;
            this.rdAllFiles.Text = "All Files";
            this.rdAllFiles.UseVisualStyleBackColor = true;
            // 
            // rdFilePattern
            // 
            this.rdFilePattern.AutoSize = true;
            this.rdFilePattern.Location = new System.Drawing.Point(19, 236);
            this.rdFilePattern.Name = "rdFilePattern";
            this.rdFilePattern.Size = new System.Drawing.Size(140, 22);
            this.rdFilePattern.TabIndex = 7;
            this.rdFilePattern.Text = "Matching Pattern";
            this.rdFilePattern.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 339);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(145, 18);
            this.label3.TabIndex = 8;
            this.label3.Text = "Attached Processes:";
            // 
            // lstProcess
            // 
            this.lstProcess.ContextMenuStrip = this.contextMenuStrip1;
            this.lstProcess.FormattingEnabled = true;
            this.lstProcess.IntegralHeight = false;
            this.lstProcess.ItemHeight = 18;
            this.lstProcess.Location = new System.Drawing.Point(20, 360);
            this.lstProcess.Name = "lstProcess";
            this.lstProcess.Size = new System.Drawing.Size(500, 112);
            this.lstProcess.TabIndex = 9;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteItemToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(157, 28);
            // 
            // deleteItemToolStripMenuItem
            // 
            this.deleteItemToolStripMenuItem.Name = "deleteItemToolStripMenuItem";
            this.deleteItemToolStripMenuItem.Size = new System.Drawing.Size(156, 24);
            this.deleteItemToolStripMenuItem.Text = "Delete Item";
            this.deleteItemToolStripMenuItem.Click += new System.EventHandler(this.deleteItemToolStripMenuItem_Click);
            // 
            // cmbActions
            // 
            this.cmbActions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActions.FormattingEnabled = true;
            this.cmbActions.Items.AddRange(new object[] {
            "Join Files First",
            "Join Files Last",
            "MARCXML => MARC",
            "Task"});
            this.cmbActions.Location = new System.Drawing.Point(19, 499);
            this.cmbActions.Name = "cmbActions";
            this.cmbActions.Size = new System.Drawing.Size(198, 26);
            this.cmbActions.Sorted = true;
            this.cmbActions.TabIndex = 10;
            // 
            // cmdSelectAction
            // 
            this.cmdSelectAction.Location = new System.Drawing.Point(237, 498);
            this.cmdSelectAction.Name = "cmdSelectAction";
            this.cmdSelectAction.Size = new System.Drawing.Size(83, 30);
            this.cmdSelectAction.TabIndex = 11;
            this.cmdSelectAction.Text = "Select";
            this.cmdSelectAction.UseVisualStyleBackColor = true;
            this.cmdSelectAction.Click += new System.EventHandler(this.cmdSelectAction_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Image = global::MarcEdit.Properties.Resources.save_32_t;
            this.pictureBox2.Location = new System.Drawing.Point(541, 292);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 14;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // txtOutputFolder
            // 
            this.txtOutputFolder.Location = new System.Drawing.Point(20, 296);
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.Size = new System.Drawing.Size(500, 24);
            this.txtOutputFolder.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 274);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 18);
            this.label4.TabIndex = 12;
            this.label4.Text = "Output Folder:";
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(194, 554);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(89, 36);
            this.cmdSave.TabIndex = 15;
            this.cmdSave.Text = "Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(314, 554);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(89, 36);
            this.cmdClose.TabIndex = 16;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::MarcEdit.Properties.Resources.line;
            this.pictureBox3.Location = new System.Drawing.Point(12, 536);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(561, 3);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 17;
            this.pictureBox3.TabStop = false;
            // 
            // txt_Watcher_Name
            // 
            this.txt_Watcher_Name.Location = new System.Drawing.Point(20, 30);
            this.txt_Watcher_Name.Name = "txt_Watcher_Name";
            this.txt_Watcher_Name.Size = new System.Drawing.Size(500, 24);
            this.txt_Watcher_Name.TabIndex = 19;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 18);
            this.label5.TabIndex = 18;
            this.label5.Text = "Watcher Name:";
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chooseLocalFolderToolStripMenuItem,
            this.fTPFolderToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(213, 52);
            // 
            // chooseLocalFolderToolStripMenuItem
            // 
            this.chooseLocalFolderToolStripMenuItem.Name = "chooseLocalFolderToolStripMenuItem";
            this.chooseLocalFolderToolStripMenuItem.Size = new System.Drawing.Size(212, 24);
            this.chooseLocalFolderToolStripMenuItem.Text = "Choose Local Folder";
            this.chooseLocalFolderToolStripMenuItem.Click += new System.EventHandler(this.chooseLocalFolderToolStripMenuItem_Click);
            // 
            // fTPFolderToolStripMenuItem
            // 
            this.fTPFolderToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fTPFolderToolStripMenuItem1,
            this.sFTPFolderToolStripMenuItem1});
            this.fTPFolderToolStripMenuItem.Name = "fTPFolderToolStripMenuItem";
            this.fTPFolderToolStripMenuItem.Size = new System.Drawing.Size(212, 24);
            this.fTPFolderToolStripMenuItem.Text = "Remote Folder";
            // 
            // fTPFolderToolStripMenuItem1
            // 
            this.fTPFolderToolStripMenuItem1.Name = "fTPFolderToolStripMenuItem1";
            this.fTPFolderToolStripMenuItem1.Size = new System.Drawing.Size(161, 26);
            this.fTPFolderToolStripMenuItem1.Text = "FTP Folder";
            this.fTPFolderToolStripMenuItem1.Click += new System.EventHandler(this.fTPFolderToolStripMenuItem1_Click);
            // 
            // sFTPFolderToolStripMenuItem1
            // 
            this.sFTPFolderToolStripMenuItem1.Name = "sFTPFolderToolStripMenuItem1";
            this.sFTPFolderToolStripMenuItem1.Size = new System.Drawing.Size(161, 26);
            this.sFTPFolderToolStripMenuItem1.Text = "SFTP Folder";
            this.sFTPFolderToolStripMenuItem1.Click += new System.EventHandler(this.sFTPFolderToolStripMenuItem1_Click);
            // 
            // frmBuildWatcherProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(597, 603);
            this.Controls.Add(this.txt_Watcher_Name);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.txtOutputFolder);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmdSelectAction);
            this.Controls.Add(this.cmbActions);
            this.Controls.Add(this.lstProcess);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.rdFilePattern);
            this.Controls.Add(this.rdAllFiles);
            this.Controls.Add(this.txtfilenames);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ckSubfolders);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.txt_folder);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmBuildWatcherProfile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Watcher Profile";
            this.Load += new System.EventHandler(this.frmBuildWatcherProfile_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion

        private void frmBuildWatcherProfile_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this, false);
        }

        /// <summary>
        /// Removes only the selected process; with no selection the list is unchanged.
        /// </summary>
        private void deleteItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.lstProcess.SelectedIndex > -1)
            {
                this.lstProcess.Items.RemoveAt(this.lstProcess.SelectedIndex);
            }
        }

        private void chooseLocalFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Build folder selection dialog
            FolderBrowserDialog f = new FolderBrowserDialog();
            f.ShowDialog();
            // A local folder does not reset ftp_username or ftp_password, so values from an
            // earlier FTP pick or loaded profile are still saved with it.
            this.txt_folder.Text = f.SelectedPath;
        }

  

        private void fTPFolderToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ftpbrowseDialog.ftpDialogFactory f = new ftpbrowseDialog.ftpDialogFactory("", "", "", 21);
            // The returned folder and the username and password entered in the browse dialog are
            // kept for cmdSave_Click to write.
            string final = f.OpenFtpBrowseFolder();
            this.txt_folder.Text = final;
            this.ftp_username = f.Username;
            this.ftp_password = f.Password;

        }

        private void sFTPFolderToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ftpbrowseDialog.ftpDialogFactory f = new ftpbrowseDialog.ftpDialogFactory("", "", "", 21);
            // Same flow as the FTP picker, with UseSFTP set on the factory before the browse
            // dialog opens.
            f.UseSFTP = true;
            string final = f.OpenFtpBrowseFolder();
            this.txt_folder.Text = final;
            this.ftp_username = f.Username;
            this.ftp_password = f.Password;

        }
    }
}
