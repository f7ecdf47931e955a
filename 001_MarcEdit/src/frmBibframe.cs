/*
 * Takes a source file (MARC, MARCXML, or a named format from a tab-separated list) and turns it
 * into BibFrame output in one of two ways. MARC and named-format sources are first converted
 * through the engine into a temporary file. The BibFrame1 profile then runs an XQuery module, and
 * every other profile runs an XSLT stylesheet. On load the form makes sure the known-formats list
 * exists in the config folder and fills the file-type choices from it. It restores the saved base
 * URI and id field, and starts a background connectivity check that reports through the status
 * label. filehash is filled by LoadFileTypes and read by both processing methods to find the
 * stylesheet for a named format.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Text;
 

namespace MarcEdit
{
	public class frmBibframe : System.Windows.Forms.Form
	{
		private bool ptextchanged = false;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button cmdProcess;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtSource;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtSave;
		private System.Windows.Forms.PictureBox pictOpen;
		private System.Windows.Forms.PictureBox pictSave;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cmbSerialization;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtbaseuri;
		private System.Windows.Forms.Label lbStatus;
		private System.Windows.Forms.PictureBox pictwarning;
        private System.Windows.Forms.TextBox xqueryPath;
        /// <summary>
        /// Maps each file-type name from the known-formats file to its second tab-separated column,
        /// either a full stylesheet path or a name later prefixed with XSLTPath. When a name
        /// repeats, the first line wins.
        /// </summary>
        private Hashtable filehash = new Hashtable();
        private Label label6;
        private LinkLabel lnkEditXQuery;
        private Label label7;
        private ComboBox cmbFileType;
        private Label label8;
        private ComboBox cmbProfile;
        private Label label9;
        private TextBox txt_idfield;
        private LinkLabel lnkBibFrame;

		public frmBibframe()
		{
			InitializeComponent();
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

        private void pictOpen_Click(object sender, EventArgs e)
        {
            string path = string.Empty;
            // The last remembered open location is the dialog's start point, defaulting to the
            // user data folder.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref path);
            
            string retVal = cglobal.mglobal.OpenFile
                                (path,
                                "MARC File (*.mrc)|*.mrc|XML File (*.xml)|*.xml|All Files (*.*)|*.*",
                                ".mrc",
                                "Open File");

            txtSource.Text = retVal;
            // Only a non-empty result sets the file type and is remembered. Index 0 is "MARC" and
            // index 1 is "MARCXML" from the designer list, so "Records.MRC" picks MARC and any
            // other extension picks MARCXML.
            if (txtSource.Text.Length > 0)
            {
                if (txtSource.Text.ToLower().EndsWith(".mrc"))
                    this.cmbFileType.SelectedIndex = 0;
                else this.cmbFileType.SelectedIndex = 1;

                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", txtSource.Text);
            }
        }

        private void pictSave_Click(object sender, EventArgs e)
        {
            string path = string.Empty;
            // Same pattern as the open dialog, but under the "save" key, so the input and output
            // folders are remembered separately.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref path);

            string retVal = cglobal.mglobal.SaveFile(path,
                "XML File (*.xml)|*.xml|JSON File (*.json)|*.json|All Files (*.*)|*.*",
                ".xml",
                "Save File");
            txtSave.Text = retVal;
            if (txtSave.Text.Length > 0)
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", txtSave.Text);
        }

        /// <summary>
        /// XQuery route used by the BibFrame1 profile: xl is the fixed Saxon module under
        /// XQueryPath, and transform is whatever the rules box holds (by default the saved module
        /// location). Nothing is saved or changed on screen if ValidateInput rejects the paths.
        /// </summary>
        private void ProcessBibFrame1()
        {
            mengine60.mengine60 xquery = cglobal.mglobal.CreateMARCEngine();
            Hashtable hash = new Hashtable();
            string source = this.txtSource.Text;
            string save = this.txtSave.Text;
            string baseuri = this.txtbaseuri.Text;
            string xl = cglobal.mglobal.XQueryPath() + "module.saxon.xqy";

            string transform = this.xqueryPath.Text;


            if (cglobal.mglobal.ValidateInput(source, save, true) == false)
                return;

            // The rules box value is stored only here, after validation, so a rejected run does
            // not overwrite the saved module location.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_modules", this.xqueryPath.Text.ToString());


            // File-type text is compared in lower case. For MARC input, source is replaced by the
            // temporary file only when ReadMARCXML returns more than 0; otherwise the original
            // path goes on to the transform.
            if (cmbFileType.Text.ToLower() == "marc")
            {
                string tpath = cglobal.mglobal.GenerateTempFile("");
                int err = 0;

                if (xquery.ReadMARCXML(ref source, ref tpath, true, out err) > 0)
                {
                    source = tpath;
                }
            }
            else if (cmbFileType.Text.ToLower() == "marcxml")
            {
                //Skip
            } else
            {
                //We're dealing with a pre-define format
                string format = (string)this.filehash[cmbFileType.Text];
                // A value that is not an existing file is treated as a name relative to the XSLT
                // folder, e.g. "foo.xsl" becomes XSLTPath() + "foo.xsl".
                if (!System.IO.File.Exists(format))
                {
                    format = cglobal.mglobal.XSLTPath() + format; ;
                }

                string tpath = cglobal.mglobal.GenerateTempFile("");
                int err = 0;
                // Unlike the MARC branch, a result of 0 or more counts as success and switches
                // source to the converted temporary file.
                if (xquery.ReadXMLtoXML(ref source, ref tpath, ref format, out err) > -1)
                {
                    source = tpath;
                }
            }

            // These entries are the external parameters handed to the XQuery. marcxmluri points at
            // the possibly converted source, and serialization is lower-cased except for
            // exhibitJSON, which keeps its mixed case.
            hash["marcxmluri"] = source;
            hash["serialization"] = this.cmbSerialization.Text.ToLower();
            hash["usebnodes"] = "false";

            if (cmbSerialization.Text == "exhibitJSON")
                hash["serialization"] = this.cmbSerialization.Text;

            hash["baseuri"] = baseuri;

            int outputcode = 0;
            // Output code is 1 for the RDF/XML forms and for any text not listed, 2 for both JSON
            // forms, and 3 for "ntriple" and "ntriples".
            switch (cmbSerialization.Text.ToLower())
            {
                case "rdfxml":
                case "rdfxml-raw":
                    outputcode = 1; break;
                case "ntriple":
                case "ntriples":
                    outputcode = 3; break;
                case "json":
                    outputcode = 2; break;
                case "exhibitjson":
                    outputcode = 2; break;

                default:
                    outputcode = 1; break;
            }

            // DoEvents lets the status text and wait cursor paint before the transformation blocks
            // the UI thread.
            lbStatus.Text = "Processing file...please wait.";
            cmdProcess.Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            int err2 = 0;

            // On failure the engine's XQueryError text is shown both in a message box and in the
            // status label.
            if (xquery.ProcessXQuery(ref source, ref save, ref xl, ref transform, outputcode, hash, out err2))
                lbStatus.Text = "File has been processed.";
            else
            {
                MessageBox.Show(xquery.XQueryError);
                lbStatus.Text = "Transformation Error: " + xquery.XQueryError;
            }

            cmdProcess.Cursor = Cursors.Default;
        }

        /// <summary>
        /// XSLT route used by BibFrame2 and any unrecognised profile. It prepares the input exactly
        /// as ProcessBibFrame1 does, then applies the stylesheet named in the rules box with the
        /// parameters baseuri, serialization (always lower-cased here) and idfield. Unlike the
        /// XQuery route, it does not save the rules path.
        /// </summary>
        private void ProcessBibFrame2()
        {
            mengine60.mengine60 xquery = cglobal.mglobal.CreateMARCEngine();
            Hashtable hash = new Hashtable();
            string source = this.txtSource.Text;
            string save = this.txtSave.Text;
            string baseuri = this.txtbaseuri.Text;
            string transform = this.xqueryPath.Text;


            if (cglobal.mglobal.ValidateInput(source, save, true) == false)
                return;


            if (cmbFileType.Text.ToLower() == "marc")
            {
                string tpath = cglobal.mglobal.GenerateTempFile("");
                int err = 0;

                if (xquery.ReadMARCXML(ref source, ref tpath, true, out err) > 0)
                {
                    source = tpath;
                }
            }
            else if (cmbFileType.Text.ToLower() == "marcxml")
            {
                //we skip to the save
            } else
            {
                //We're dealing with a pre-define format
                string format = (string)this.filehash[cmbFileType.Text];
                if (!System.IO.File.Exists(format))
                {
                    format = cglobal.mglobal.XSLTPath() + format; ;
                }

                string tpath = cglobal.mglobal.GenerateTempFile("");
                int err = 0;
                if (xquery.ReadXMLtoXML(ref source, ref tpath, ref format, out err) > -1)
                {
                    source = tpath;
                }
            }

            hash["baseuri"] = baseuri;
            hash["serialization"] = this.cmbSerialization.Text.ToLower();
            hash["idfield"] = this.txt_idfield.Text;

            lbStatus.Text = "Processing file...please wait.";
            cmdProcess.Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            int err2 = 0;
            // A return of 0 or more is success; on failure the message comes from XSLTError rather
            // than XQueryError.
            if (xquery.ReadXMLtoXML(ref source, ref save, ref transform, false ,out err2, hash) > -1)
                lbStatus.Text = "File has been processed.";
            else
            {
                MessageBox.Show(xquery.XSLTError);
                lbStatus.Text = "Transformation Error: " + xquery.XSLTError;
            }

            cmdProcess.Cursor = Cursors.Default;
        }

		/// <summary>
		/// Base URI and id field are saved before dispatch, so they persist even if input
		/// validation then stops the run. The status label starts hidden in the designer and
		/// becomes visible from here on.
		/// </summary>
		private void cmdProcess_Click(object sender, System.EventArgs e)
		{
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_baseuri", txtbaseuri.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_idfield", txt_idfield.Text);
            this.lbStatus.Text = "";
            this.lbStatus.Visible = true; 

            // Profile text is matched in lower case; anything other than "bibframe1", including an
            // empty box, runs the BibFrame2 path.
            switch (cmbProfile.Text.ToLower())
            {
                case "bibframe1":
                    ProcessBibFrame1();
                    break;
                case "bibframe2":
                default:
                    ProcessBibFrame2();
                    break;
            }
        }
        private void frmBibframe_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SaveRecentPrograms(new string[2] { Name, Text });

            // The known-formats list is copied from the shadow config folder only when the user
            // copy is missing, so edits to an existing user copy are kept.
            if (!System.IO.File.Exists(cglobal.mglobal.ConfigDataPath() + "bibframeknownformats.txt"))
                System.IO.File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "bibframeknownformats.txt",
                        cglobal.mglobal.ConfigDataPath() + "bibframeknownformats.txt", true);

            string s = "";
           
           

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_modules", "https://xquery.example/software/xquery/modules/" , ref s);
            // The form starts on the BibFrame2 profile, so the rules box shows the bundled
            // marc2bibframe2.xsl path.
            this.xqueryPath.Text = cglobal.mglobal.XSLTPath() + "bibframe2" + System.IO.Path.DirectorySeparatorChar + "marc2bibframe2.xsl";
            // The connectivity check runs on its own thread so a slow network does not delay the
            // form from opening; IsOnLine posts its result back to the UI thread.
            Thread thread = new Thread(new ParameterizedThreadStart(IsOnLine));
            thread.Start();

            LoadFileTypes(cglobal.mglobal.ConfigDataPath() + "bibframeknownformats.txt");
            this.cmbProfile.Text = "BibFrame2";

            // s is reused for each lookup; the saved value, or the given default, is written into
            // the matching box.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_baseuri", "http://www.example.com", ref s);
            this.txtbaseuri.Text = s;
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_idfield", "001", ref s);
            this.txt_idfield.Text = s;
            cglobal.mglobal.SizeLabels(this, false);
        }

        /// <summary>
        /// Reads the list as Windows-1252 text. Each nonblank line must hold a name and a value
        /// separated by a tab, e.g. "Dublin Core\tdc2marc.xsl". The name is always appended to the
        /// file-type choices, even when it is already listed, while filehash keeps the first value
        /// for it.
        /// </summary>
        private void LoadFileTypes(string p)
        {
            System.IO.StreamReader srdr = new System.IO.StreamReader(p, Encoding.GetEncoding(1252), false);
            string Rec = "";
            while (srdr.Peek() > -1)
            {
                Rec = srdr.ReadLine();
                if (Rec.Trim().Length > 0)
                {
                    string[] formats = Rec.Split("\t".ToCharArray());
                    this.cmbFileType.Items.Add(formats[0]);
                    if (!filehash.ContainsKey(formats[0]))
                        filehash.Add(formats[0], formats[1]);
                }
            }
            srdr.Close();
        }

        /// <summary>
        /// Runs on the worker thread started in Load; the control updates are posted back to the UI
        /// thread with BeginInvoke.
        /// </summary>
        private void IsOnLine(object obj)
        {
            bool online = cglobal.mglobal.CheckForInternetConnection();
            // The form may have closed while the check ran.
            if (!this.IsHandleCreated) return;
            this.BeginInvoke((MethodInvoker)delegate
            {
                // When offline, the warning icon is shown and the message appears in red. When
                // online, both are cleared and the text colour is reset to black, so a later
                // status message does not stay red.
                if (online == false)
                {
                    pictwarning.Visible = true;
                    this.lbStatus.ForeColor = System.Drawing.Color.Red;
                    lbStatus.Text = "You must be online to use this function.";
                }
                else
                {
                    this.pictwarning.Visible = false;
                    this.lbStatus.Text = "";
                    this.lbStatus.ForeColor = System.Drawing.Color.Black;
                }

                Application.DoEvents();
            });
            
        }
        private void xqueryPath_TextChanged(object sender, EventArgs e)
        {
            ptextchanged = true;
        }

        private void xqueryPath_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The rules box starts disabled. The Edit link enables it, and losing focus disables it
        /// again, so it can only be edited straight after clicking Edit.
        /// </summary>
        private void xqueryPath_Leave(object sender, EventArgs e)
        {
            this.xqueryPath.Enabled = false;
        }

        private void lnkEditXQuery_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.xqueryPath.Enabled = true;
        }

        private void txtSource_DragEnter(object sender, DragEventArgs e)
        {
            // Only drags carrying the "FileName" format are accepted, shown as a copy.
            e.Effect = e.Data.GetDataPresent("FileName") ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void txtSource_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is used. On Windows the path goes through ToLongName
            // before it is shown.
            string newfile = ((System.String[])e.Data.GetData("FileName"))[0];
            if (cglobal.IsWindows)
            {
                newfile = cglobal.mglobal.ToLongName(newfile);
            }
            this.txtSource.Text = newfile;
        }

        private void txtSave_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent("FileName") ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Same drop handling as the source box, writing into the save path box.
        /// </summary>
        private void txtSave_DragDrop(object sender, DragEventArgs e)
        {
            string newfile = ((System.String[])e.Data.GetData("FileName"))[0];
            if (cglobal.IsWindows)
            {
                newfile = cglobal.mglobal.ToLongName(newfile);
            }
            this.txtSave.Text = newfile;
        }

        /// <summary>
        /// Switches the screen between the two routes that cmdProcess_Click dispatches to.
        /// BibFrame1 loads the saved module location into the rules box, hides and empties the id
        /// field, and calls LoadFileTypes again, which appends the named formats once more to the
        /// file-type list.
        /// </summary>
        private void cmbProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.cmbProfile.Text.ToLower())
            {
                case "bibframe1":
                    string s = "";
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_modules", "https://xquery.example/software/xquery/modules/", ref s);
                    this.xqueryPath.Text = s;
                    LoadFileTypes(cglobal.mglobal.ConfigDataPath() + "bibframeknownformats.txt");
                    this.label9.Visible = false;
                    this.txt_idfield.Visible = false;
                    this.txt_idfield.Text = "";
                    break;
                case "bibframe2":
                // BibFrame2 and any other text restore the bundled stylesheet and the "001" id
                // field. Clearing the serialization items leaves only the text RDFXML with no
                // listed choices, and the BibFrame1 branch does not refill them.
                default:
                    this.xqueryPath.Text = cglobal.mglobal.XSLTPath() + "bibframe2" + System.IO.Path.DirectorySeparatorChar + "marc2bibframe2.xsl";
                    this.cmbSerialization.Items.Clear();
                    this.cmbSerialization.Text = "RDFXML";
                    this.txt_idfield.Text = "001";
                    this.txt_idfield.Visible = true;
                    this.label9.Visible = true;
                    break;
            }
        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        private void cmbSerialization_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the tools form and preselects an entry of its XML list, then closes this form.
        /// DoEvents lets the new form finish showing before its list selection is set.
        /// </summary>
        private void lnkBibFrame_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmTools mef = new frmTools();
            mef.Show();
            Application.DoEvents();
            mef.lst_XML.SelectedIndex = 7;
            this.Close();
        }



        #region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are disposed only on an explicit Dispose call, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBibframe));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmdProcess = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSave = new System.Windows.Forms.TextBox();
            this.pictOpen = new System.Windows.Forms.PictureBox();
            this.pictSave = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbSerialization = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtbaseuri = new System.Windows.Forms.TextBox();
            this.lbStatus = new System.Windows.Forms.Label();
            this.pictwarning = new System.Windows.Forms.PictureBox();
            this.xqueryPath = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lnkEditXQuery = new System.Windows.Forms.LinkLabel();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbFileType = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbProfile = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txt_idfield = new System.Windows.Forms.TextBox();
            this.lnkBibFrame = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictwarning)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(18, 13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(120, 101);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // cmdProcess
            // 
            this.cmdProcess.BackColor = System.Drawing.SystemColors.Control;
            this.cmdProcess.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdProcess.Location = new System.Drawing.Point(569, 50);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(138, 34);
            this.cmdProcess.TabIndex = 1;
            this.cmdProcess.Text = "&Process";
            this.cmdProcess.UseVisualStyleBackColor = true;
            this.cmdProcess.Click += new System.EventHandler(this.cmdProcess_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.BackColor = System.Drawing.SystemColors.Control;
            this.cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdClose.Location = new System.Drawing.Point(569, 100);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(137, 34);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(164, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(344, 115);
            this.label1.TabIndex = 3;
            this.label1.Text = "The BibFrame2 Testbed is a simple to use utility designed to allow metadata specia" +
    "lists the ability to model their data using BibFrame Concepts.  ";
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(177, 124);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(298, 27);
            this.txtSource.TabIndex = 4;
            this.txtSource.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtSource_DragDrop);
            this.txtSource.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtSource_DragEnter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 20);
            this.label2.TabIndex = 5;
            this.label2.Text = "Source File:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 167);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 20);
            this.label3.TabIndex = 7;
            this.label3.Text = "Save File:";
            // 
            // txtSave
            // 
            this.txtSave.Location = new System.Drawing.Point(177, 164);
            this.txtSave.Name = "txtSave";
            this.txtSave.Size = new System.Drawing.Size(298, 27);
            this.txtSave.TabIndex = 6;
            this.txtSave.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtSave_DragDrop);
            this.txtSave.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtSave_DragEnter);
            // 
            // pictOpen
            // 
            this.pictOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictOpen.Image = global::MarcEdit.Properties.Resources.open;
            this.pictOpen.Location = new System.Drawing.Point(484, 124);
            this.pictOpen.Name = "pictOpen";
            this.pictOpen.Size = new System.Drawing.Size(24, 24);
            this.pictOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictOpen.TabIndex = 8;
            this.pictOpen.TabStop = false;
            this.pictOpen.Click += new System.EventHandler(this.pictOpen_Click);
            // 
            // pictSave
            // 
            this.pictSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictSave.Image = global::MarcEdit.Properties.Resources.save;
            this.pictSave.Location = new System.Drawing.Point(484, 164);
            this.pictSave.Name = "pictSave";
            this.pictSave.Size = new System.Drawing.Size(24, 24);
            this.pictSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictSave.TabIndex = 9;
            this.pictSave.TabStop = false;
            this.pictSave.Click += new System.EventHandler(this.pictSave_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 372);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(147, 20);
            this.label4.TabIndex = 10;
            this.label4.Text = "Data Serialization:";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // cmbSerialization
            // 
            this.cmbSerialization.FormattingEnabled = true;
            this.cmbSerialization.Items.AddRange(new object[] {
            "RDFXML",
            "RDFXML-raw",
            "NTriple",
            "JSON",
            "exhibitJSON"});
            this.cmbSerialization.Location = new System.Drawing.Point(177, 369);
            this.cmbSerialization.Name = "cmbSerialization";
            this.cmbSerialization.Size = new System.Drawing.Size(197, 28);
            this.cmbSerialization.TabIndex = 11;
            this.cmbSerialization.Text = "RDFXML";
            this.cmbSerialization.SelectedIndexChanged += new System.EventHandler(this.cmbSerialization_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 333);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(145, 20);
            this.label5.TabIndex = 12;
            this.label5.Text = "Translation Rules:";
            // 
            // txtbaseuri
            // 
            this.txtbaseuri.Location = new System.Drawing.Point(177, 248);
            this.txtbaseuri.Name = "txtbaseuri";
            this.txtbaseuri.Size = new System.Drawing.Size(298, 27);
            this.txtbaseuri.TabIndex = 13;
            this.txtbaseuri.Text = "http://example.com/";
            // 
            // lbStatus
            // 
            this.lbStatus.Location = new System.Drawing.Point(105, 472);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(527, 40);
            this.lbStatus.TabIndex = 14;
            this.lbStatus.Text = "Status:";
            this.lbStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbStatus.Visible = false;
            // 
            // pictwarning
            // 
            this.pictwarning.Image = ((System.Drawing.Image)(resources.GetObject("pictwarning.Image")));
            this.pictwarning.Location = new System.Drawing.Point(34, 472);
            this.pictwarning.Name = "pictwarning";
            this.pictwarning.Size = new System.Drawing.Size(40, 40);
            this.pictwarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictwarning.TabIndex = 15;
            this.pictwarning.TabStop = false;
            this.pictwarning.Visible = false;
            // 
            // xqueryPath
            // 
            this.xqueryPath.Enabled = false;
            this.xqueryPath.Location = new System.Drawing.Point(177, 330);
            this.xqueryPath.Name = "xqueryPath";
            this.xqueryPath.Size = new System.Drawing.Size(298, 27);
            this.xqueryPath.TabIndex = 17;
            this.xqueryPath.Click += new System.EventHandler(this.xqueryPath_Click);
            this.xqueryPath.TextChanged += new System.EventHandler(this.xqueryPath_TextChanged);
            this.xqueryPath.Leave += new System.EventHandler(this.xqueryPath_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 251);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 20);
            this.label6.TabIndex = 16;
            this.label6.Text = "BaseURI:";
            // 
            // lnkEditXQuery
            // 
            this.lnkEditXQuery.AutoSize = true;
            this.lnkEditXQuery.Location = new System.Drawing.Point(492, 333);
            this.lnkEditXQuery.Name = "lnkEditXQuery";
            this.lnkEditXQuery.Size = new System.Drawing.Size(38, 20);
            this.lnkEditXQuery.TabIndex = 18;
            this.lnkEditXQuery.TabStop = true;
            this.lnkEditXQuery.Text = "Edit";
            this.lnkEditXQuery.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEditXQuery_LinkClicked);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 209);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(82, 20);
            this.label7.TabIndex = 19;
            this.label7.Text = "File Type:";
            // 
            // cmbFileType
            // 
            this.cmbFileType.FormattingEnabled = true;
            this.cmbFileType.Items.AddRange(new object[] {
            "MARC",
            "MARCXML"});
            this.cmbFileType.Location = new System.Drawing.Point(177, 205);
            this.cmbFileType.Name = "cmbFileType";
            this.cmbFileType.Size = new System.Drawing.Size(298, 28);
            this.cmbFileType.TabIndex = 20;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 294);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 20);
            this.label8.TabIndex = 21;
            this.label8.Text = "Profile:";
            // 
            // cmbProfile
            // 
            this.cmbProfile.FormattingEnabled = true;
            this.cmbProfile.Items.AddRange(new object[] {
            "BibFrame1",
            "BibFrame2"});
            this.cmbProfile.Location = new System.Drawing.Point(177, 290);
            this.cmbProfile.Name = "cmbProfile";
            this.cmbProfile.Size = new System.Drawing.Size(298, 28);
            this.cmbProfile.TabIndex = 22;
            this.cmbProfile.Text = "BibFrame2";
            this.cmbProfile.SelectedIndexChanged += new System.EventHandler(this.cmbProfile_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 406);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 20);
            this.label9.TabIndex = 23;
            this.label9.Text = "Id Field:";
            // 
            // txt_idfield
            // 
            this.txt_idfield.Location = new System.Drawing.Point(177, 406);
            this.txt_idfield.Name = "txt_idfield";
            this.txt_idfield.Size = new System.Drawing.Size(129, 27);
            this.txt_idfield.TabIndex = 24;
            this.txt_idfield.Text = "001";
            // 
            // lnkBibFrame
            // 
            this.lnkBibFrame.AutoSize = true;
            this.lnkBibFrame.Location = new System.Drawing.Point(173, 445);
            this.lnkBibFrame.Name = "lnkBibFrame";
            this.lnkBibFrame.Size = new System.Drawing.Size(216, 20);
            this.lnkBibFrame.TabIndex = 25;
            this.lnkBibFrame.TabStop = true;
            this.lnkBibFrame.Text = "Convert BIBFrame 2 MARC";
            this.lnkBibFrame.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBibFrame_LinkClicked);
            // 
            // frmBibframe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(735, 522);
            this.Controls.Add(this.lnkBibFrame);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.txt_idfield);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cmbProfile);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cmbFileType);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lnkEditXQuery);
            this.Controls.Add(this.xqueryPath);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.pictwarning);
            this.Controls.Add(this.txtbaseuri);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbSerialization);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pictSave);
            this.Controls.Add(this.pictOpen);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtSave);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdProcess);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "frmBibframe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BibFrame TestBed";
            this.Load += new System.EventHandler(this.frmBibframe_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictwarning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


    }
}
