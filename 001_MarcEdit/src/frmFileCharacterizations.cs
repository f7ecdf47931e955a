/*
 * Builds a tab-delimited report that gives, for one MARC or mnemonic file or for each file in a
 * folder, its name, record count, byte size and last write time. cmdOpen_Click fills the source
 * box using a file dialog or a folder browser, chosen by the Process Folder checkbox.
 * cmdSave_Click fills the output box. cmdProcess_Click reads both boxes, counts records by running
 * each file through the MARC engine into a temporary file that it then deletes, and updates the
 * status label as it goes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;
using cs = MarcEdit.cglobal;
using ts = System.Text.UTF8Encoding;

namespace MarcEdit
{
    public class frmFileCharacterizations : Form
    {
        #region Form Item Definition
        //This section describes all the global variables used in the form
        private IContainer components;
        private Label label1;
        private TextBox txtSource;
        private TextBox txtOutput;
        private Label label2;
        private PictureBox cmdOpen;
        private PictureBox cmdSave;
        private CheckBox ckAllFiles;
        private Button cmdProcess;
        private Button cmdClose;
        private Label lbStatus;
        /// <summary>
        /// Shorthand for cglobal.mglobal, read again on each access; every dialog, setting and MARC
        /// call in this form goes through it.
        /// </summary>
        private static mglobal mm => cglobal.mglobal;

        public frmFileCharacterizations()
        {
            InitializeComponent();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            string filename = "";
            string path;

            // The same checkbox later decides in cmdProcess_Click whether txtSource is one file or
            // a folder to enumerate, so the picker shown here must match that mode.
            if (!ckAllFiles.Checked)
            {
                path = "";
                // Reads the settings/open value into path, which becomes the file dialog's
                // starting folder.
                cs.cxmlini.GetSettings(mm.XMLPath(),
                            "settings",
                            "open",
                            mm.UserDataPath(),
                            ref path);

                filename = mm.OpenFile(path, "MARC Files (*.mrc)|*.mrc|MARC-8 MARC File (*.mrc)|*.mrc|UTF-8 MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*", "*.mrc", "Select File for Report");
                txtSource.Text = filename;
            }
            else
            {
                BrowseForFolder BFF = new BrowseForFolder();

                string tPath = "";
                // The folder browser starts from the same settings/open value that the file dialog
                // uses.
                cs.cxmlini.GetSettings(mm.XMLPath(),
                            "settings",
                            "open",
                            mm.UserDataPath(),
                            ref tPath);

                filename = BFF.browseDialog("Select Folder to Process", tPath);
                if (!string.IsNullOrEmpty(filename))
                {
                    if (filename.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    {
                        filename = filename + System.IO.Path.DirectorySeparatorChar;
                    }
                }
                txtSource.Text = filename;
            }
        }

        //this routine handles report creation.
        private void cmdProcess_Click(object sender, EventArgs e)
        {
            // Defaults to a one-item list holding the source path; folder mode replaces it below.
            string[] list = { txtSource.Text };
            string outputfile = txtOutput.Text;
            

            // Both paths are checked before anything is written, so a blank field never creates or
            // truncates a file.
            if (String.IsNullOrEmpty(outputfile))
            {
                mm.RaiseError("Output file cannot be left blank.");
                return;
            }

            if (String.IsNullOrEmpty(txtSource.Text))
            {
                mm.RaiseError("Source data cannot be left blank.");
                return;
            }

            lbStatus.Text = "Starting Report Generation....";
            // Processing runs on the UI thread, so DoEvents is what lets the status label repaint
            // between steps.
            Application.DoEvents();

            // The false argument means the report is written as UTF-8 without a byte-order mark.
            UTF8Encoding encoding = new UTF8Encoding(false);
            if (ckAllFiles.Checked)
            {
                // Directory.GetFiles lists only the folder's top level, not its subfolders.
                list = Directory.GetFiles(txtSource.Text);
            }

            StreamWriter sw = new StreamWriter(outputfile, false, encoding);
            string OutLine;
            // Header row; each data row below follows the same four tab-separated columns.
            string TempOut = "Filename\tTotal Records\tFile Size (bytes)\tLast Update Date";

            sw.WriteLine(TempOut);

            string filename = "";
            string record_count = "";
            string size = "";
            string  moddate = "";


            foreach (string FileItem in list)
            {
                FileInfo fi = new FileInfo(FileItem);

                lbStatus.Text = "Generating Report for file: " + fi.Name;
                Application.DoEvents();


                filename = fi.Name;
                size = fi.Length.ToString();
                // The "f" format gives the long date with a short time in the current culture.
                moddate = fi.LastWriteTime.ToString("f");

                
                string TempFile = "";
                string inputfile = FileItem;
                int unused = 0;

                TempFile = mm.GenerateTempFile("");

                if (mm.IsMARC(FileItem))
                {
                    // The engine reads inputfile into TempFile and returns the record count; the
                    // out value is not used.
                    int record_cnt = mm.CreateMARCEngine().ReadMarc(ref inputfile, ref TempFile, out unused);

                    // A negative count is written as an error message in place of a number.
                    if (record_cnt < 0) { record_count = "File format is in error"; }
                    else { record_count = record_cnt.ToString(); }
                  
                }
                else if (mm.IsMnemonicFile(FileItem))
                {
                    int record_cnt = mm.CreateMARCEngine().ReadMnemonic(ref inputfile, ref TempFile, out unused);

                    if (record_cnt < 0) { record_count = "File format is in error"; }
                    else { record_count = record_cnt.ToString(); }
                }
                else
                {
                    // A file that is neither MARC nor mnemonic gets no row in the report.
                    continue;
                }

                OutLine = filename + "\t" + record_count + "\t" + size + "\t" + moddate;

                sw.WriteLine(OutLine);

                // The temporary file is removed after each input, and a failed delete is ignored
                // so the loop goes on.
                if (File.Exists(TempFile))
                {
                    try
                    {
                        File.Delete(TempFile);
                    }
                    catch { }
                }

            }
            sw.Close();
            lbStatus.Text = "Finished Processing";
            Application.DoEvents();

            mm.RaiseMessage("Your report has been generated");
            lbStatus.Text = "Status:";
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            string outfile;
            string path = "";
            string strtype;
            string strExt;
            string formtitle;

            // Reads the settings/save value as the save dialog's starting folder.
            cs.cxmlini.GetSettings(mm.XMLPath(),
                        "settings",
                        "save",
                        mm.UserDataPath(),
                        ref path);

            strtype = "Tabbed Delimited File (*.txt)|*.txt|All Files (*.*)|*.*";
            strExt = "*.txt";


            formtitle = cs.cxmlini.LoadDictionary(cs.objDoc,
                        "global",
                        "tooltip/save",
                        "Save File");

            outfile = mm.SaveFile(path, strtype, strExt, formtitle);

            // On a chosen file, the text before the last mglobal.gslash is stored under
            // settings/save, and that value seeds the next save dialog; on cancel the output box
            // is left unchanged.
            if ((outfile.Length != 0))
            {
                cs.cxmlini.SaveSettings(mm.XMLPath(),
                    "settings",
                    "save",
                    outfile.Substring(0, outfile.LastIndexOf(mglobal.gslash)));
            }
            else
            {
                return;
            }

            txtOutput.Text = outfile;
        }

        private void lbStatus_Click(object sender, EventArgs e)
        {

        }

        private void frmFileCharacterizations_Load(object sender, EventArgs e)
        {
            mm.SizeLabels(this, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the controls and connects the Open, Save, Process, Close,
        /// status and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdOpen = new System.Windows.Forms.PictureBox();
            this.cmdSave = new System.Windows.Forms.PictureBox();
            this.ckAllFiles = new System.Windows.Forms.CheckBox();
            this.cmdProcess = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.lbStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSave)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Source";
            this.txtSource.Location = new System.Drawing.Point(16, 46);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(482, 27);
            this.txtSource.TabIndex = 1;
            this.txtOutput.Location = new System.Drawing.Point(16, 131);
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.Size = new System.Drawing.Size(482, 27);
            this.txtOutput.TabIndex = 3;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 108);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Output";
            this.cmdOpen.Image = global::MarcEdit.Properties.Resources.open_32_t;
            this.cmdOpen.Location = new System.Drawing.Point(513, 43);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(32, 32);
            this.cmdOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdOpen.TabIndex = 4;
            this.cmdOpen.TabStop = false;
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
            this.cmdSave.Image = global::MarcEdit.Properties.Resources.save_32_t;
            this.cmdSave.Location = new System.Drawing.Point(513, 128);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(32, 32);
            this.cmdSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdSave.TabIndex = 5;
            this.cmdSave.TabStop = false;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            this.ckAllFiles.AutoSize = true;
            this.ckAllFiles.Location = new System.Drawing.Point(18, 78);
            this.ckAllFiles.Name = "ckAllFiles";
            this.ckAllFiles.Size = new System.Drawing.Size(145, 24);
            this.ckAllFiles.TabIndex = 6;
            this.ckAllFiles.Text = "Process Folder";
            this.ckAllFiles.UseVisualStyleBackColor = true;
            this.cmdProcess.Location = new System.Drawing.Point(159, 230);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(120, 35);
            this.cmdProcess.TabIndex = 7;
            this.cmdProcess.Text = "Process";
            this.cmdProcess.UseVisualStyleBackColor = true;
            this.cmdProcess.Click += new System.EventHandler(this.cmdProcess_Click);
            this.cmdClose.Location = new System.Drawing.Point(313, 230);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(120, 35);
            this.cmdClose.TabIndex = 8;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            this.lbStatus.Location = new System.Drawing.Point(14, 172);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(484, 51);
            this.lbStatus.TabIndex = 9;
            this.lbStatus.Text = "Status:";
            this.lbStatus.Click += new System.EventHandler(this.lbStatus_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(10f, 20f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            base.ClientSize = new System.Drawing.Size(593, 279);
            base.Controls.Add(this.lbStatus);
            base.Controls.Add(this.cmdClose);
            base.Controls.Add(this.cmdProcess);
            base.Controls.Add(this.ckAllFiles);
            base.Controls.Add(this.cmdSave);
            base.Controls.Add(this.cmdOpen);
            base.Controls.Add(this.txtOutput);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.txtSource);
            base.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.Margin = new System.Windows.Forms.Padding(4);
            base.MaximizeBox = false;
            base.Name = "frmFileCharacterizations";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "File Characterizations";
            base.Load += new System.EventHandler(this.frmFileCharacterizations_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSave)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
    #endregion

}
