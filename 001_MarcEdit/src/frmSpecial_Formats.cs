/*
 * Converts a CDS-ISIS .iso export into a MARC file. cmd_Ok_Click first streams the input in
 * Windows-1252 and splits it at each 0x1D end-of-record byte. It removes line breaks, swaps the
 * user's subfield marker for 0x1F and writes each record to the output file. When Advanced
 * Translation is checked, the MARC engine's ReadMarc then turns that output into a mnemonic temp
 * file. The method rewrites those lines according to gAdv_Props, and ReadMnemonic compiles the
 * result back over the output. gAdv_Props is filled by rd_advanced_Click from the four internal
 * fields after the options dialog closes, so those fields are the hand-off between the two forms.
 */
#region

using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

#endregion

namespace MarcEdit
{
    /// <summary>
    /// Fixed-size dialog holding input and output paths, the subfield marker and the Simple or
    /// Advanced choice, and running the whole conversion from the OK button.
    /// </summary>
    public class frmSpecial_Formats:Form
    {
        #region Variables

        private Label lb_title;
        private GroupBox groupBox1;
        private Label lb_input;
        private Label lb_output;
        private TextBox txt_input;
        private TextBox txt_output;
        private PictureBox cmd_open;
        private PictureBox pictureBox1;
        private GroupBox groupBox2;
        private Label lb_subfield;
        private TextBox txt_Subfield;
        private RadioButton rd_simple;
        private RadioButton rd_advanced;
        private Button cmd_Ok;
        private Button cmd_Close;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// bLDR, bInd, bsub and sfield are read only by rd_advanced_Click, right after the options
        /// dialog returns, and copied into gAdv_Props; nothing on this form assigns them.
        /// </summary>
        internal bool bLDR;
        internal bool bInd;
        internal bool bsub;
        internal string sfield = "";
        /// <summary>
        /// Mnemonic leader line that replaces every "=LDR" line during the advanced pass when
        /// bool_LDR is set; it keeps the "=LDR" plus two spaces layout of the engine's text form.
        /// </summary>
        private string sLDR = "=LDR  00000nam  2200000Ia 4500";
        /// <summary>
        /// Starts with no field mappings and all flags off, so an advanced run done without opening
        /// the options dialog changes no lines in the rewrite pass.
        /// </summary>
        internal tyAdvance gAdv_Props = new tyAdvance("", false, false, false);

        /// <summary>
        /// Value type stored in a field, so assignments such as gAdv_Props.bool_LDR = … change the
        /// form's own copy in place.
        /// </summary>
        internal struct tyAdvance
        {
            internal string str_Fields;
            internal bool bool_LDR;
            internal bool bool_indicators;
            internal bool bool_subfields;

            internal tyAdvance(string f, bool ld, bool ind, bool sub)
            {
                this.str_Fields = f;
                this.bool_LDR = ld;
                this.bool_indicators = ind;
                this.bool_subfields = sub;
            }
        }

        #endregion

        //
        // Required for Windows Form Designer support
        //

        #region Events

        public frmSpecial_Formats()
        {
            InitializeComponent();

            LoadForm();
        }

        #endregion

        #region Main

        /// <summary>
        /// Called from the constructor after InitializeComponent; its body is empty.
        /// </summary>
        internal void LoadForm()
        {
        }

        #endregion

        #region Code to clean up any resources being used.

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets Form release its
        /// own handles.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Localization

        #endregion

        #region Methods

        /// <summary>
        /// Designer layout. Simple Translation starts checked and the marker box starts as "^".
        /// Both picture boxes act as the open and save buttons, and the Click events are wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (frmSpecial_Formats));
            this.lb_title = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmd_open = new System.Windows.Forms.PictureBox();
            this.txt_output = new System.Windows.Forms.TextBox();
            this.txt_input = new System.Windows.Forms.TextBox();
            this.lb_output = new System.Windows.Forms.Label();
            this.lb_input = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rd_advanced = new System.Windows.Forms.RadioButton();
            this.rd_simple = new System.Windows.Forms.RadioButton();
            this.txt_Subfield = new System.Windows.Forms.TextBox();
            this.lb_subfield = new System.Windows.Forms.Label();
            this.cmd_Ok = new System.Windows.Forms.Button();
            this.cmd_Close = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.cmd_open)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lb_title
            // 
            this.lb_title.Anchor = AnchorStyles.Top;
            this.lb_title.AutoSize = true;
            this.lb_title.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold,
                                                         System.Drawing.GraphicsUnit.Point, (0));
            this.lb_title.Location = new System.Drawing.Point(105, 20);
            this.lb_title.Margin = new Padding(4, 0, 4, 0);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(274, 23);
            this.lb_title.TabIndex = 0;
            this.lb_title.Text = "CDS-ISIS => MARC Translation";
            this.lb_title.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.cmd_open);
            this.groupBox1.Controls.Add(this.txt_output);
            this.groupBox1.Controls.Add(this.txt_input);
            this.groupBox1.Controls.Add(this.lb_output);
            this.groupBox1.Controls.Add(this.lb_input);
            this.groupBox1.FlatStyle = FlatStyle.System;
            this.groupBox1.ForeColor = System.Drawing.Color.Navy;
            this.groupBox1.Location = new System.Drawing.Point(20, 60);
            this.groupBox1.Margin = new Padding(4, 4, 4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(4, 4, 4, 4);
            this.groupBox1.Size = new System.Drawing.Size(410, 170);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "User Input";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = Cursors.Hand;
            this.pictureBox1.Image = ((System.Drawing.Image) (resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(329, 128);
            this.pictureBox1.Margin = new Padding(4, 4, 4, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(31, 31);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // cmd_open
            // 
            this.cmd_open.Cursor = Cursors.Hand;
            this.cmd_open.Image = ((System.Drawing.Image) (resources.GetObject("cmd_open.Image")));
            this.cmd_open.Location = new System.Drawing.Point(329, 60);
            this.cmd_open.Margin = new Padding(4, 4, 4, 4);
            this.cmd_open.Name = "cmd_open";
            this.cmd_open.Size = new System.Drawing.Size(31, 31);
            this.cmd_open.SizeMode = PictureBoxSizeMode.Zoom;
            this.cmd_open.TabIndex = 4;
            this.cmd_open.TabStop = false;
            this.cmd_open.Click += new System.EventHandler(this.cmd_open_Click);
            // 
            // txt_output
            // 
            this.txt_output.BorderStyle = BorderStyle.FixedSingle;
            this.txt_output.Location = new System.Drawing.Point(20, 130);
            this.txt_output.Margin = new Padding(4, 4, 4, 4);
            this.txt_output.Name = "txt_output";
            this.txt_output.Size = new System.Drawing.Size(300, 29);
            this.txt_output.TabIndex = 3;
            // 
            // txt_input
            // 
            this.txt_input.BorderStyle = BorderStyle.FixedSingle;
            this.txt_input.Location = new System.Drawing.Point(20, 60);
            this.txt_input.Margin = new Padding(4, 4, 4, 4);
            this.txt_input.Name = "txt_input";
            this.txt_input.Size = new System.Drawing.Size(300, 29);
            this.txt_input.TabIndex = 2;
            // 
            // lb_output
            // 
            this.lb_output.AutoSize = true;
            this.lb_output.Location = new System.Drawing.Point(20, 100);
            this.lb_output.Margin = new Padding(4, 0, 4, 0);
            this.lb_output.Name = "lb_output";
            this.lb_output.Size = new System.Drawing.Size(95, 23);
            this.lb_output.TabIndex = 1;
            this.lb_output.Text = "Output File:";
            // 
            // lb_input
            // 
            this.lb_input.AutoSize = true;
            this.lb_input.Location = new System.Drawing.Point(20, 30);
            this.lb_input.Margin = new Padding(4, 0, 4, 0);
            this.lb_input.Name = "lb_input";
            this.lb_input.Size = new System.Drawing.Size(81, 23);
            this.lb_input.TabIndex = 0;
            this.lb_input.Text = "Input File:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rd_advanced);
            this.groupBox2.Controls.Add(this.rd_simple);
            this.groupBox2.Controls.Add(this.txt_Subfield);
            this.groupBox2.Controls.Add(this.lb_subfield);
            this.groupBox2.FlatStyle = FlatStyle.System;
            this.groupBox2.ForeColor = System.Drawing.Color.Navy;
            this.groupBox2.Location = new System.Drawing.Point(20, 240);
            this.groupBox2.Margin = new Padding(4, 4, 4, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Padding(4, 4, 4, 4);
            this.groupBox2.Size = new System.Drawing.Size(410, 140);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Options:";
            // 
            // rd_advanced
            // 
            this.rd_advanced.FlatStyle = FlatStyle.System;
            this.rd_advanced.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rd_advanced.Location = new System.Drawing.Point(20, 100);
            this.rd_advanced.Margin = new Padding(4, 4, 4, 4);
            this.rd_advanced.Name = "rd_advanced";
            this.rd_advanced.Size = new System.Drawing.Size(370, 20);
            this.rd_advanced.TabIndex = 3;
            this.rd_advanced.Text = "Advanced Translation";
            this.rd_advanced.CheckedChanged += new System.EventHandler(this.rd_advanced_CheckedChanged);
            this.rd_advanced.Click += new System.EventHandler(this.rd_advanced_Click);
            // 
            // rd_simple
            // 
            this.rd_simple.Checked = true;
            this.rd_simple.FlatStyle = FlatStyle.System;
            this.rd_simple.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rd_simple.Location = new System.Drawing.Point(20, 70);
            this.rd_simple.Margin = new Padding(4, 4, 4, 4);
            this.rd_simple.Name = "rd_simple";
            this.rd_simple.Size = new System.Drawing.Size(370, 20);
            this.rd_simple.TabIndex = 2;
            this.rd_simple.TabStop = true;
            this.rd_simple.Text = "Simple Translation";
            // 
            // txt_Subfield
            // 
            this.txt_Subfield.BorderStyle = BorderStyle.None;
            this.txt_Subfield.Location = new System.Drawing.Point(20, 40);
            this.txt_Subfield.Margin = new Padding(4, 4, 4, 4);
            this.txt_Subfield.Name = "txt_Subfield";
            this.txt_Subfield.Size = new System.Drawing.Size(50, 22);
            this.txt_Subfield.TabIndex = 1;
            this.txt_Subfield.Text = "^";
            // 
            // lb_subfield
            // 
            this.lb_subfield.AutoSize = true;
            this.lb_subfield.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lb_subfield.Location = new System.Drawing.Point(80, 40);
            this.lb_subfield.Margin = new Padding(4, 0, 4, 0);
            this.lb_subfield.Name = "lb_subfield";
            this.lb_subfield.Size = new System.Drawing.Size(126, 23);
            this.lb_subfield.TabIndex = 0;
            this.lb_subfield.Text = "Subfield Marker";
            // 
            // cmd_Ok
            // 
            this.cmd_Ok.FlatStyle = FlatStyle.System;
            this.cmd_Ok.Location = new System.Drawing.Point(96, 400);
            this.cmd_Ok.Margin = new Padding(4, 4, 4, 4);
            this.cmd_Ok.Name = "cmd_Ok";
            this.cmd_Ok.Size = new System.Drawing.Size(110, 30);
            this.cmd_Ok.TabIndex = 3;
            this.cmd_Ok.Text = "&OK";
            this.cmd_Ok.Click += new System.EventHandler(this.cmd_Ok_Click);
            // 
            // cmd_Close
            // 
            this.cmd_Close.FlatStyle = FlatStyle.System;
            this.cmd_Close.Location = new System.Drawing.Point(256, 400);
            this.cmd_Close.Margin = new Padding(4, 4, 4, 4);
            this.cmd_Close.Name = "cmd_Close";
            this.cmd_Close.Size = new System.Drawing.Size(110, 30);
            this.cmd_Close.TabIndex = 4;
            this.cmd_Close.Text = "&Close";
            this.cmd_Close.Click += new System.EventHandler(this.cmd_Close_Click);
            // 
            // frmSpecial_Formats
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(462, 450);
            this.Controls.Add(this.cmd_Close);
            this.Controls.Add(this.cmd_Ok);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lb_title);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Regular,
                                                System.Drawing.GraphicsUnit.Point, (0));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.Name = "frmSpecial_Formats";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CDS-ISIS .iso => MARC Translation";
            this.Load += new System.EventHandler(this.frmSpecial_Formats_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.cmd_open)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Shows an .iso open dialog starting in the last saved "open" folder, or the user data
        /// path if none. For a non-empty choice it saves everything before the last mglobal.gslash
        /// as the new folder and puts the path in txt_input.
        /// </summary>
        private void cmd_open_Click(object sender, EventArgs e)
        {
            string sXMLPath = "";
            string sPath;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sXMLPath);
            sPath = cglobal.mglobal.OpenFile(sXMLPath, "CDI-ISIS (*.iso)|*.iso", "*.iso",
                                     cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open",
                                                                    "Open File"));
            if (sPath.Length > 0)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open",
                                             sPath.Substring(0, sPath.LastIndexOf(mglobal.gslash)));
                this.txt_input.Text = sPath;
            }
        }

        /// <summary>
        /// Mirror of cmd_open_Click for the output path, using the "save" setting key. It offers
        /// MARC, mnemonic, XML, text and all-files filters with .mrc as default.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            string sXMLPath = "";
            string sPath;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref sXMLPath);
            sPath = cglobal.mglobal.SaveFile(sXMLPath,
                                     "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|XML File (*.xml)|*.xml|Text Files (*.txt)|*.txt|All Files (*.*)|*.*",
                                     "*.mrc",
                                     cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save",
                                                                    "Save File"));
            if (sPath.Length > 0)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save",
                                             sPath.Substring(0, sPath.LastIndexOf(mglobal.gslash)));
                txt_output.Text = sPath;
            }
        }

        /// <summary>
        /// Closes the dialog; nothing is written back anywhere.
        /// </summary>
        private void cmd_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Wired to CheckedChanged, but the body is empty.
        /// </summary>
        private void rd_advanced_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on every click of the Advanced radio button, even when it is already checked. The
        /// options dialog is given this form as objSpecial and its three check boxes are seeded
        /// from gAdv_Props. It is shown modally, so the four fields are read only after it closes.
        /// </summary>
        private void rd_advanced_Click(object sender, EventArgs e)
        {
            var frm = new frmSpecific_Options();
            frm.objSpecial = this;
            frm.ck_indicators.Checked = gAdv_Props.bool_indicators;
            frm.ckLDR.Checked = gAdv_Props.bool_LDR;
            frm.ck_subfield.Checked = gAdv_Props.bool_subfields;
            frm.ShowDialog();
            gAdv_Props.bool_indicators = bInd;
            gAdv_Props.bool_LDR = bLDR;
            gAdv_Props.bool_subfields = bsub;
            gAdv_Props.str_Fields = sfield;
        }

        /// <summary>
        /// Validates the inputs, runs the simple byte-level conversion and, if chosen, the advanced
        /// rewrite. It then shows the outcome in a frmResults window. Each early exit leaves the
        /// output file as it stood at that point.
        /// </summary>
        private void cmd_Ok_Click(object sender, EventArgs e)
        {
            var rEdit = new frmResults();
            string sReturn = "";
            string sRecord = "";

            char chSubfield;

            string sInput = txt_input.Text;
            string sOutput = txt_output.Text;

            // Checks run in order: input given, input exists, output given, marker given. The
            // first failure shows a message and returns before any file is touched.
            if (sInput.Length == 0)
            {
                MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/source_undefined",
                                                               "Source/Input file cannot be left undefined."));
                return;
            }
            if (!File.Exists(sInput))
            {
                sReturn = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/file_not_found_error",
                                                         sInput + " cannot be found.");
                // The localized message may hold a {file_path} placeholder; the fallback text
                // already contains the path.
                sReturn = sReturn.Replace("{file_path}", sInput);
                MessageBox.Show(sReturn);
                return;
            }
            if (sOutput.Length == 0)
            {
                MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/output_undefined",
                                                               "Destination/Output file cannot be left undefined."));
                return;
            }
            sReturn = "";
            if (txt_Subfield.Text.Length == 0)
            {
                MessageBox.Show("Subfield marker cannot be left undefined.");
                return;
            }

            // Both temp names are generated here for both modes; only the advanced path writes to
            // them. The cleanup near the end deletes them when they exist.
            string sTFile = cglobal.mglobal.GenerateTempFile();
            string sTmpFile2 = cglobal.mglobal.GenerateTempFile();
            // A marker written in braces is read as a decimal character code: "{31}" trims to "31"
            // and becomes (char)31. Any other text uses only its first character, so "^x" gives
            // '^'.
            if (txt_Subfield.Text.IndexOf("{") > -1)
            {
                sReturn = txt_Subfield.Text.TrimStart("{".ToCharArray()).TrimEnd("}".ToCharArray()).Trim();
                chSubfield = (char) Convert.ToInt32(sReturn);
            }
            else
                chSubfield = txt_Subfield.Text[0];

            frmStatus Status = new frmStatus();
            Status.lbCaption.Text = "Processing file...please wait.";
            Status.Show();
            // Lets the status window paint before the blocking read loop starts.
            Application.DoEvents();
            StringBuilder sTemp = new StringBuilder();
            int iBytesRead = 0;
            char[] cBuffer = new char[8256];
            StreamReader sRead = new StreamReader(sInput, Encoding.GetEncoding(1252));
            StreamWriter sWrite = new StreamWriter(sOutput, false, Encoding.GetEncoding(1252));

            // Each chunk of up to 8256 chars is appended to sTemp. Then every complete record
            // ending in 0x1D is cut off and written. For example, sTemp "abc<1D>de" writes
            // "abc<1D>" and keeps "de" for the next chunk. Any text after the last 0x1D stays in
            // sTemp and is not written.
            while (sRead.Peek() > -1)
            {
                iBytesRead = sRead.Read(cBuffer, 0, 8256);
                sTemp.Append(cBuffer, 0, iBytesRead);

                while (sTemp.ToString().IndexOf((char) 0x1D) > -1)
                {
                    sReturn = sTemp.ToString().Substring(0, sTemp.ToString().IndexOf((char) 0x1D) + 1);
                    sTemp.Remove(0, sReturn.Length);

                    // Removes every CR and LF so that records wrapped across lines in the export
                    // become one continuous block.
                    sReturn = sReturn.Replace(Environment.NewLine, "");
                    sReturn = sReturn.Replace("\r", "");
                    sReturn = sReturn.Replace("\n", "");

                    // 0x1F is the ISO 2709 subfield delimiter; every occurrence of the chosen
                    // marker in the record is replaced, including any inside data.
                    sReturn = sReturn.Replace(chSubfield, (char) 0x1F);
                    sWrite.Write(sReturn);
                }
            }
            sRead.Close();
            sWrite.Close();

            int iReadMnemonic;
            if (rd_advanced.Checked)
            {
                // From here sInput names the simple output file, so later messages report that
                // path and not the original .iso.
                sInput = sOutput; //loading from a file, now.
                mengine60.mengine60 objMarcInterpreter = cglobal.mglobal.CreateMARCEngine();
                try
                {
                    iReadMnemonic = objMarcInterpreter.ReadMarc(ref sInput, ref sTFile, out iBytesRead);
                    // ReadMarc turns the simple output into mnemonic text in sTFile. A result of 0
                    // or less is treated as failure, and the output keeps the simple translation.
                    if (iReadMnemonic <= 0)
                    {
                        sReturn = "Unable to process the file.  MarcEdit assumes that data will following ISO2709 format with proper field and end of record markers.  Please check your export options and try again.";
                        rEdit.rEdit.Text = sReturn;
                        Status.Close();
                        try
                        {
                            if (File.Exists(sTFile))
                                File.Delete(sTFile);
                            if (File.Exists(sTmpFile2))
                                File.Delete(sTmpFile2);
                        }
                        catch
                        {
                        }
                        rEdit.Show();
                        return;
                    }
                }
                catch
                {
                    sReturn =
                        cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                                                       "frmSpecial_Formats/advanced_error",
                                                       "ADVANCED OPTIONS COULD NOT BE COMPLETED DUE TO A PROCESSING ERROR.  SIMPLE TRANSLATION UTILIZED." +
                                                       Environment.NewLine + sInput +
                                                       " has been processed and converted to MARC.  The record has been converted using the following assumptions: " +
                                                       Environment.NewLine + "\t1) Subfield Markers: " +
                                                       chSubfield.ToString() + Environment.NewLine +
                                                       "\t2) Data needed to be prepared in a continuous block" +
                                                       Environment.NewLine +
                                                       "\t3) That data simply needs to be migrated to MARC, but that all data  manipulation and adding of subfield/indicator data will be done by the user.");

                    sReturn = sReturn.Replace("{file_path}", sInput);
                    sReturn = sReturn.Replace("{subfield_delimiter}", chSubfield.ToString());
                    rEdit.rEdit.Text = sReturn;
                    Status.Close();
                    try
                    {
                        if (File.Exists(sTFile))
                            File.Delete(sTFile);
                        if (File.Exists(sTmpFile2))
                            File.Delete(sTmpFile2);
                    }
                    catch
                    {
                    }
                    rEdit.Show();

                    return;
                }

                // Mapping table indexed by tag 0-999. Each non-blank line of str_Fields whose
                // first and last three characters are numeric maps the first tag to the last three
                // characters. For example, "100 110" sets inds[100] = "110".
                string[] inds = new string[1000];
                string sLapIndicator = "";
                bool bHasIndicators = false;

                if (gAdv_Props.str_Fields.Trim().Length > 0)
                {
                    gAdv_Props.str_Fields = gAdv_Props.str_Fields.Replace("\r", "");
                    string[] arrInd = gAdv_Props.str_Fields.Split("\n".ToCharArray());
                    for (int i = 0; i < arrInd.Length; i++)
                    {
                        if (arrInd[i].Trim().Length > 0)
                        {
                            if (arrInd[i].Length >= 3 && cglobal.mglobal.IsNumeric(arrInd[i].Substring(0, 3), "") &&
                                cglobal.mglobal.IsNumeric(arrInd[i].Substring(arrInd[i].Length - 3), ""))
                            {
                                inds[Convert.ToInt32(arrInd[i].Substring(0, 3))] = arrInd[i].Substring(arrInd[i].Length - 3);
                                bHasIndicators = true;
                            }
                        }
                    }
                }
                // Second pass over the mnemonic file. Field lines build up in sRecord and are
                // written when a blank line or the file's last line is reached. sRecord ends in a
                // newline, so WriteLine leaves a blank line between records. The last line itself
                // is only used as the flush signal.
                sRead = new StreamReader(sTFile, Encoding.GetEncoding(1252));
                sWrite = new StreamWriter(sTmpFile2, false, Encoding.GetEncoding(1252));
                while (sRead.Peek() > -1)
                {
                    sReturn = sRead.ReadLine();
                    if (sReturn.Trim().Length == 0 || sRead.Peek() == -1)
                    {
                        sWrite.WriteLine(sRecord);
                        Application.DoEvents();
                        sRecord = "";
                    }
                    else
                    {
                        // Mnemonic lines start with '=', so characters 1-3 are the tag. LDR lines
                        // go straight to sWrite while field lines wait in sRecord, so each leader
                        // is written ahead of its fields.
                        sLapIndicator = sReturn.Substring(1, 3);
                        if (sLapIndicator.ToLower() == "ldr")
                        {
                            if (gAdv_Props.bool_LDR)
                                sReturn = this.sLDR;
                            sWrite.WriteLine(sReturn);
                        }
                        else
                        {
                            // Replaces the tag with its mapped value: "=100  $aX" with
                            // inds[100]="110" becomes "=110  $aX". For new tags under 10, every
                            // backslash becomes a space, and the tag is re-read so the later
                            // checks use the new one.
                            if (bHasIndicators && inds[Convert.ToInt32(sLapIndicator)] != null)
                            {
                                sReturn = sReturn.Substring(0, 1) + inds[Convert.ToInt32(sLapIndicator)] + sReturn.Substring(4);
                                if (Convert.ToInt32(sLapIndicator) < 10)
                                    sReturn = sReturn.Replace("\\", " ");
                                sLapIndicator = sReturn.Substring(1, 3);
                            }
                        
                            // Indicator filling applies only to tags 10 and up. Lines of 8
                            // characters or fewer are dropped. Lines whose position 7 is a
                            // backslash are left alone. Otherwise two backslash indicators go in
                            // at position 6; "=245  $aTitle" becomes "=245  \\$aTitle".
                            if (gAdv_Props.bool_indicators == true)
                            {
                                if (Convert.ToInt32(sLapIndicator) >= 10)
                                {
                                    if (sReturn.Length > 8)
                                    {
                                        if (sReturn.Substring(7, 1) == "$" || sReturn.Substring(7, 1) != "\\")
                                        {

                                            // With subfield filling on, "$a" is also added when
                                            // neither position 6 nor 7 is '$'. "=245  Title" then becomes
                                            // "=245  \\$aTitle".
                                            if (gAdv_Props.bool_subfields == true)
                                            {
                                                if (sReturn.Substring(7, 1) != "$" && sReturn.Substring(6, 1) != "$")
                                                    sReturn = sReturn.Substring(0, 6) + "\\\\$a" + sReturn.Substring(6);
                                                else
                                                    sReturn = sReturn.Substring(0, 6) + "\\\\" + sReturn.Substring(6);
                                            }
                                            else
                                                sReturn = sReturn.Substring(0, 6) + "\\\\" + sReturn.Substring(6);
                                        }
                                    }
                                    else
                                        sReturn = "";
                                }
                            }
                            // Lines emptied above, and blank lines, never reach sRecord.
                            if (sReturn.Trim().Length > 0)
                                sRecord = sRecord + sReturn + Environment.NewLine;
                        }

                    }
                }
                sRead.Close();
                sWrite.Close();
               
                // Compiles the rewritten mnemonic file into the output, replacing the simple
                // translation. Only a result of exactly 0 takes the failure path.
                iReadMnemonic = objMarcInterpreter.ReadMnemonic(ref sTmpFile2, ref sOutput, out iBytesRead);
                if (iReadMnemonic == 0)
                {
                    sReturn = "ADVANCED OPTIONS COULD NOT BE COMPLETED DUE TO A PROCESSING ERROR.  SIMPLE TRANSLATION UTILIZED." + Environment.NewLine + sInput + " has been processed and converted to MARC.  The record has been converted using the following assumptions: " + Environment.NewLine + 
                        "\t1) Subfield Markers: " + chSubfield.ToString() + Environment.NewLine + 
                        "\t2) Data needed to be prepared in a continuous block" + Environment.NewLine + 
                        "\t3) That data simply needs to be migrated to MARC, but that all data  manipulation and adding of subfield/indicator data will be done by the user.";
                    sReturn = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmSpecial_Formats/advanced_error", sReturn);
                    sReturn = sReturn.Replace("{file_path}", sInput);
                    sReturn = sReturn.Replace("{subfield_delimiter}", chSubfield.ToString());
                    rEdit.rEdit.Text = sReturn;
                    Status.Close();
                    // On failure, sTFile, the mnemonic text from ReadMarc, is copied over sOutput.
                    // The temp files are then deleted.
                    File.Copy(sTFile, sOutput, true);
                   
                    try
                    {
                        if (File.Exists(sTFile)) File.Delete(sTFile);
                        if (File.Exists(sTmpFile2)) File.Delete(sTmpFile2);
                    }
                    catch
                    {
                    }
                    rEdit.Show();
                    return;
                }
                else
                    cglobal.mglobal.RaiseMessage("Data file has been processed.");
            }

            // Reached by simple runs and by advanced runs whose ReadMnemonic result is not 0.
            // Deletion errors are ignored.
            try
            {
                if (File.Exists(sTFile)) File.Delete(sTFile);
                if (File.Exists(sTmpFile2)) File.Delete(sTmpFile2);
            }
            catch
            {
            }
            // Fallback summary used when the localized "advanced_success" entry is missing. Its
            // placeholders are filled just below. In simple mode the three flags shown are
            // whatever gAdv_Props holds, even though the rewrite pass did not run.
            sReturn = sInput + " has been processed and converted to MARC.  The record was converted using the following assumptions:" + Environment.NewLine +
                      "\t1) Subfield Markers: " + chSubfield.ToString() + Environment.NewLine +
                      "\t2) Correct Subfield: " + gAdv_Props.bool_subfields.ToString() + Environment.NewLine +
                      "\t3) Correct LDR: " + gAdv_Props.bool_LDR.ToString() + Environment.NewLine +
                      "\t4) Correct Indicators: " + gAdv_Props.bool_indicators.ToString() + Environment.NewLine;

            sReturn = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmSpecial_Formats/advanced_success", sReturn);
            sReturn = sReturn.Replace("{file_path}", sInput);
            sReturn = sReturn.Replace("{subfield_delimiter}", chSubfield.ToString());
            sReturn = sReturn.Replace("{bool_subfield}", gAdv_Props.bool_subfields.ToString());
            sReturn = sReturn.Replace("{bool_ldr}", gAdv_Props.bool_LDR.ToString());
            sReturn = sReturn.Replace("{bool_ind}", gAdv_Props.bool_indicators.ToString());

            rEdit.rEdit.Text = sReturn;
            Status.Close();
            rEdit.Show();
        }

        /// <summary>
        /// Lets the shared helper resize this form's labels once the form loads.
        /// </summary>
        private void frmSpecial_Formats_Load(Object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this);
        }

        #endregion
    }
}
