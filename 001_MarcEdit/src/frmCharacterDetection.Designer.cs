using System;
using System.Collections;
using System.IO;
using System.Text;

namespace MarcEdit
{
    public partial class frmCharacterDetection : System.Windows.Forms.Form
    {
        private const int CHUNK_SIZE = 8256;
        public frmCharacterDetection()
        {
            InitializeComponent();
        }
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSource;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button cmdDetect;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.TextBox txtResults;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox ckDetailed;

        private void pictureBox1_Click(object sender, System.EventArgs e)
        {
            string sDir = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sDir);
            string sFilter = "MARC Files (*.mrc)|*.mrc|All Files (*.*)|*.*";
            string sExtension = ".mrc";
            string sDiag = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global/tooltip", "open", "Open File:");
            this.txtSource.Text = cglobal.mglobal.OpenFile(sDir, sFilter, sExtension, sDiag);
            if (this.txtSource.Text.Length > 0)
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", this.txtSource.Text.Substring(0,this.txtSource.Text.LastIndexOf(MarcEdit.mglobal.gslash)));
        }

        private void cmdDetect_Click(object sender, System.EventArgs e)
        {
            string filename = this.txtSource.Text;
            Hashtable vals = new Hashtable();
            string detailed = "";

            if (string.IsNullOrEmpty(filename) == true)
            {
                cglobal.mglobal.RaiseError("Source file cannot be left blank.");
                return;
            }
            if (File.Exists(filename) == false)
            {
                cglobal.mglobal.RaiseError("Source file cannot be found.");
                return;
            }


            bool verbose = this.ckDetailed.Checked;


            mengine60.mengine60 objMarc = cglobal.mglobal.CreateMARCEngine();
            char[] data = new char[CHUNK_SIZE];
            int m = 0;
            StringBuilder sb = new StringBuilder(3500);
            string value = "";
            using (StreamReader sr = new StreamReader(filename, System.Text.Encoding.GetEncoding(1252)))
            {
            int charsread = 0;
            int count = 0;
            while (sr.Peek() > -1)
            {
                charsread = sr.Read(data, 0, CHUNK_SIZE);
                sb.Append(data, 0, charsread);
                m = sb.ToString().IndexOf('\x001d');
                while (m > -1)
                {
                    value = sb.ToString().Substring(0, m + 1); //record is m + 1;
                    value = value.Replace("\r\n", "  ");
                    value = value.TrimEnd(new char[] { '\0', ' ', '\r', '\n' });
                    this.txtResults.Text = "Processing Record #" + (count + 1).ToString();
                    System.Windows.Forms.Application.DoEvents();
                    Hashtable htResults = objMarc.DetectCharacterEncoding(value);
                    if (verbose == true)
                    {
                        detailed += "Record # " + count++ + ": " + (string)htResults["encoding"] + ", Confidence: " + Convert.ToString(htResults["confidence"]) + Environment.NewLine;
                    }
                    else
                    {
                        if (vals.ContainsKey(((string)htResults["encoding"])) == false)
                        {
                            vals.Add((string)htResults["encoding"], Convert.ToString(htResults["confidence"]));
                        }
                    }
                    sb.Remove(0, value.Length);
                    m = sb.ToString().IndexOf('\x001d');
                }
            }
            }

            this.txtResults.Text = "Detected Encodings:" + Environment.NewLine +
                                    "* Please note, MARC-8 is often identified as Windows-1252 because some values overlap.  Likewise, a file identified as USASCII means that the file has no values beyond the lower latin characters (charcter  value 127).  A file identified as USASCII could be encoded as UTF8 or MARC8 in the record and be valid. " + Environment.NewLine + "*****************************************************" + Environment.NewLine + Environment.NewLine;

            if (verbose == true)
            {
                this.txtResults.AppendText(detailed);
            }
            else
            {
                foreach (string val in new ArrayList(vals.Keys))
                {
                    this.txtResults.AppendText(val + Environment.NewLine);
                }
            }
        }

        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void pictureBox2_Click(object sender, System.EventArgs e)
        {
            if (this.txtResults.Text.Length > 0)
                System.Windows.Forms.Clipboard.SetText(this.txtResults.Text);
        }

        private void txtSource_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent("FileName") ? System.Windows.Forms.DragDropEffects.Copy : System.Windows.Forms.DragDropEffects.None;
        }

        private void txtSource_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            string file = ((string[])e.Data.GetData("FileName"))[0];

            if (cglobal.IsWindows == true)
            {
                file = cglobal.mglobal.ToLongName(file);
            }

            this.txtSource.Text = file; 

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCharacterDetection));
            this.label1 = new System.Windows.Forms.Label();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmdDetect = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.txtResults = new System.Windows.Forms.TextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ckDetailed = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(18, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(375, 89);
            this.label1.TabIndex = 0;
            this.label1.Text = "The Character Detection Tool uses a heuristical process to give a best guess rela" +
    "ted to a file\'s character encoding.  ";
            // 
            // txtSource
            // 
            this.txtSource.AllowDrop = true;
            this.txtSource.Location = new System.Drawing.Point(22, 90);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(340, 30);
            this.txtSource.TabIndex = 1;
            this.txtSource.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtSource_DragDrop);
            this.txtSource.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtSource_DragEnter);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = global::MarcEdit.Properties.Resources.open;
            this.pictureBox1.Location = new System.Drawing.Point(380, 90);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(28, 28);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // cmdDetect
            // 
            this.cmdDetect.Location = new System.Drawing.Point(464, 90);
            this.cmdDetect.Name = "cmdDetect";
            this.cmdDetect.Size = new System.Drawing.Size(107, 34);
            this.cmdDetect.TabIndex = 3;
            this.cmdDetect.Text = "Detect";
            this.cmdDetect.UseVisualStyleBackColor = true;
            this.cmdDetect.Click += new System.EventHandler(this.cmdDetect_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(464, 142);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(107, 34);
            this.cmdClose.TabIndex = 4;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // txtResults
            // 
            this.txtResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            
            this.txtResults.Location = new System.Drawing.Point(22, 199);
            this.txtResults.Multiline = true;
            this.txtResults.Name = "txtResults";
            this.txtResults.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtResults.Size = new System.Drawing.Size(402, 198);
            this.txtResults.TabIndex = 5;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Image = global::MarcEdit.Properties.Resources.copy;
            this.pictureBox2.Location = new System.Drawing.Point(95, 172);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(18, 18);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 6;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 170);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 23);
            this.label2.TabIndex = 7;
            this.label2.Text = "Results:";
            // 
            // ckDetailed
            // 
            this.ckDetailed.AutoSize = true;
            this.ckDetailed.Location = new System.Drawing.Point(22, 125);
            this.ckDetailed.Name = "ckDetailed";
            this.ckDetailed.Size = new System.Drawing.Size(155, 27);
            this.ckDetailed.TabIndex = 8;
            this.ckDetailed.Text = "Verbose Results";
            this.ckDetailed.UseVisualStyleBackColor = true;
            // 
            // frmCharacterDetection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 23F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(593, 409);
            this.Controls.Add(this.ckDetailed);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.txtResults);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdDetect);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "frmCharacterDetection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Character Detection";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
