/*
 * Converts a MARC file, or each MARC file in a folder, from one character set to another through a
 * dialog. The open and save handlers fill the source and destination boxes and keep those paths in
 * the settings file. The batch check box switches both boxes between files and folders. Processing
 * runs through ConvertCharacterFile, which checks the paths and maps each combo box's text to a
 * number, then pMARC82UTF8, which drives the MARC engine through temporary files. A separate
 * results window reports the outcome.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    public class frmCharacterConversions : Form
    {
        internal int charEncoding;
        private IContainer components = null;

        /// <summary>
        /// Shows the full chosen path as a tooltip on txtSource and txtDest. The dialog handlers
        /// reset it each time; dropped paths do not update it.
        /// </summary>
        private ToolTip objTip = new ToolTip();
        private CheckBox ck_batch_character_process;
        internal ComboBox cmbfinal;
        private Label lb_final;
        private Label lbCaption;
        internal ComboBox cmd_encoding;
        private Label lb_encoding;
        internal Label lb_UTF8_Header;
        internal Button cmdCancel;
        internal Button cmdOK;
        internal PictureBox cmdSave;
        internal PictureBox cmdOpen;
        internal TextBox txtDest;
        internal TextBox txtSource;
        internal Label lb_UTF8_Dest;
        internal Label lb_UTF8_Source;
        private GroupBox groupBox1;

        public frmCharacterConversions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Records this form's Name and Text in the recent-programs list, then sizes the labels.
        /// </summary>
        private void frmCharacterConversions_Load(object sender, EventArgs e )
        {
            cglobal.mglobal.SaveRecentPrograms(new string[]{this.Name, this.Text});
            cglobal.mglobal.SizeLabels(this, false);
        }

        /// <summary>
        /// In single mode the open dialog preselects the .mrk filter (index 2) when the destination
        /// box already ends in mrk, and .mrc (index 1) otherwise. It starts from the path stored
        /// under the "open" setting.
        /// </summary>
        private void cmdOpen_Click(object sender, EventArgs e )
        {

            if (!ck_batch_character_process.Checked) {
                string strCntlValue = "";
                int filter = 1;
                if (txtDest.Text.Length > 0 && txtDest.Text.EndsWith("mrk")) {
                    filter = 2;
                }
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref strCntlValue);
                txtSource.Text = cglobal.mglobal.OpenFile(strCntlValue, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrc", filter, cglobal.cxmlini.LoadDictionary(cglobal.objDoc,  "global", "tooltip/open", "Open File"));

            // Only a non-empty path overwrites the stored "open" setting.
            if (txtSource.Text.Length > 0) 
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", txtSource.Text);
                }
                objTip.SetToolTip(txtSource, txtSource.Text);
            }
            else {
                string strsaveFile = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref strsaveFile);
                // In batch mode a folder is picked instead, started from and saved to the same
                // "open" setting.
                BrowseForFolder BF = new BrowseForFolder();
                string strDir = BF.browseDialog("Source Directory", strsaveFile);
                txtSource.Text = strDir;

                if (txtSource.Text.Length > 0) {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", txtSource.Text);
                }

                objTip.SetToolTip(txtSource, txtSource.Text);
            }

        }

        private void cmdCancel_Click(object sender, EventArgs e )
        {
            this.Close();
        }

        /// <summary>
        /// Only the captions change; text already in either box is kept. A file path left over from
        /// single mode therefore fails the Directory.Exists check when batch processing runs.
        /// </summary>
        private void ck_batch_character_process_CheckedChanged(object sender, EventArgs e )
        {
            if (ck_batch_character_process.Checked) {
                lb_UTF8_Source.Text = "Source Directory:";
                lb_UTF8_Dest.Text = "Destination Directory:";
            }
            else {
                lb_UTF8_Source.Text = "Source File:";
                lb_UTF8_Dest.Text = "Destination File:";
            }
        }

        /// <summary>
        /// The success and error lists collect one file name per line in batch mode and stay empty
        /// otherwise.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            string SuccessFiles = "";
            string ErrorFiles = "";

            if (!ck_batch_character_process.Checked) {
                // A file that was not converted gets no completion message.
                if (!ConvertCharacterFile(txtSource.Text, txtDest.Text))
                    return;
            }
            else {
                // A missing source folder stops the run with a message. A missing destination
                // folder is created, and if creating it throws, the run ends with no message.
                if (!System.IO.Directory.Exists(txtSource.Text)) {
                    cglobal.mglobal.RaiseMessage("Source Directory does not appear to exist.");
                    return;
                }

                if (!System.IO.Directory.Exists(txtDest.Text)) {
                    try {
                        System.IO.Directory.CreateDirectory(txtDest.Text);
                    }
                    catch {
                        return;
                    }
                }
                string output_path = txtDest.Text;

                if (!output_path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    output_path += System.IO.Path.DirectorySeparatorChar.ToString();

                // Only files directly in the source folder are visited, since GetFiles is called
                // without a search option. Files that IsMARC rejects are skipped and appear in
                // neither list. Each accepted file keeps its name in the destination folder.
                foreach (string s in System.IO.Directory.GetFiles(txtSource.Text)) {
                    if (System.IO.File.Exists(s)) {
                        if (cglobal.mglobal.IsMARC(s)) {
                            // ConvertCharacterFile can raise its own message for each failing
                            // file, so one batch may show several dialogs before the summary. For
                            // example, when the source and destination folders are the same, every
                            // file fails the equal-path check.
                            if (ConvertCharacterFile(s, System.IO.Path.Combine(output_path, System.IO.Path.GetFileName(s)))) 
                                SuccessFiles += System.IO.Path.GetFileName(s) + "\n";
                            else 
                                ErrorFiles += System.IO.Path.GetFileName(s) + "\n"; 
                        }
                    }
                }

            }

            frmResults f5 = new frmResults();
            // The built-in sentence is passed to LoadDictionary as its default text. Any
            // {file_path} or {dest_path} tokens in the returned text are then replaced by the two
            // box texts.
            string strmsg = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,  "messages", "frmUtilities/uft8_status_success", txtSource.Text + " has been converted to the " + cmbfinal.Text + " characterset and saved to " + txtDest.Text + ".");
            strmsg = strmsg.Replace("{file_path}", txtSource.Text).Replace("{dest_path}", txtDest.Text);

            // In batch mode the summary opens even when every file failed; only the two lists show
            // which files succeeded.
            if (ck_batch_character_process.Checked) {
                strmsg += "\nBatch Files Processed Successfully:\n" + SuccessFiles + "\n\n";
                strmsg += "Batch Files Not Processed:\n" + ErrorFiles + "\n";
            }

            f5.rEdit.Text = strmsg;
            f5.Show();
        }

        /// <summary>
        /// Returns false only for the validation failures below. Once pMARC82UTF8 is called it
        /// returns true, because that method reports its errors by message box and returns nothing.
        /// </summary>
        private bool ConvertCharacterFile(string sSource, string sDest)
        {
            string strSource = cmd_encoding.Text;
            string strDest = cmbfinal.Text;
            int iSource = 0;
            int iDest = 0;

            // The case-insensitive equality test runs first, so two empty paths report equal
            // filenames rather than an undefined source.
            if (sSource.ToLower() == sDest.ToLower()) {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/equal_filenames", "Source/Input file cannot be equal to the Destination/Output file"));
                return false;
            }

            if (sSource == "") {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/source_undefined", "Source/Input file cannot be left undefined."));
                return false;
            }

            if (sDest == "") {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/output_undefined", "Destination/Output file cannot be left undefined."));
                return false;
            }

            // Text other than MARC8 or UTF8 must be a code page number or a listed "number
            // (label)" entry. For "1251 (Cyrillic)", IndexOf("(") is 5 and Substring(0, 4) gives
            // "1251", so iDest becomes 1251. Because of the > 0 test, text that starts with "("
            // goes to the error branch.
            if (strDest != "" && strDest.ToLower() != "marc8" && strDest.ToLower() != "utf8") {
                if (cglobal.mglobal.IsNumeric(strDest, "")) {
                    iDest = Convert.ToInt32(strDest);
                }
                else if (strDest.IndexOf("(") > 0) {
                    strDest = strDest.Substring(0, strDest.IndexOf("(") - 1).Trim();
                    iDest = Convert.ToInt32(strDest);
                }
                else {
                    // Typed text that is neither a number nor a listed "number (label)" entry.
                    cglobal.mglobal.RaiseMessage("Unknown character set: " + strDest);
                    return false;
                }

            }
            else {
                // Here the text is MARC8, UTF8 (in any case) or empty. UTF8 maps to 1; MARC8 and
                // empty both map to 0.
                switch (strDest.ToLower()) {
                    case "utf8":
                        iDest = 1;
                        break;
                    case "marc8":
                        iDest = 0;
                        break;
                    default:
                        iDest = 0;
                        break;
                }
            }

            // The source text is parsed the same way. Only the source list offers "5426
            // (ISO-5426)", which parses to 5426.
            if (strSource != "" && strSource.ToLower() != "marc8" && strSource.ToLower() != "utf8") {
                if (cglobal.mglobal.IsNumeric(strSource, "")) {
                    iSource = Convert.ToInt32(strSource);
                }
                else if (strSource.IndexOf("(") > 0) {
                    strSource = strSource.Substring(0, strSource.IndexOf("(") - 1).Trim();
                    iSource = Convert.ToInt32(strSource);
                }
                else {
                    cglobal.mglobal.RaiseMessage("Unknown character set: " + strSource);
                    return false;
                }
            }
            else {
                switch (strSource.ToLower()) {
                    case "utf8":
                        iSource = 1;
                        break;
                    case "marc8":
                        iSource = 0;
                        break;
                    default:
                        iSource = 0;
                        break;
                }
            }


            pMARC82UTF8(sSource, sDest, iSource, iDest);

            return true;
        }

        /// <summary>
        /// Shorthand for a conversion from code 0 to code 1, the values the parser gives MARC8 and
        /// UTF8.
        /// </summary>
        private void pMARC82UTF8(string s, string d)
        {
            pMARC82UTF8(s, d, 0, 1);
        }

        // s = Source file
        // d = Destination
        private void pMARC82UTF8(string s, string d, int codepage, int destcodepage)
        {
            // m1 tracks the file that the next engine step reads and is repointed to each step's
            // output, while m keeps the original source path. Each time a temp file becomes input,
            // tmp1 is replaced by a fresh one so the next step does not write over its own input.
            string m1 = s;
            string m2 = d;
            string buffer = "";
            string tmp1 = cglobal.mglobal.GenerateTempFile("");
            string tmp2 = cglobal.mglobal.GenerateTempFile("");
            bool bIsMRK = false;
            int error = 0;
            string m = s;

            mengine60.mengine60 objMARC = cglobal.mglobal.CreateMARCEngine();

            // if the source is not a MARC file, compile it first
            if (!cglobal.mglobal.IsMARC(m1)) {
                // A source that IsMARC rejects is treated as mnemonic text and compiled into a
                // temp MARC file first. The output stays mnemonic unless the form's destination
                // box ends in mrc. This test reads txtDest.Text, not d, so in batch mode it checks
                // the destination folder's name.
                bIsMRK = true;

                if (txtDest.Text.ToLower().EndsWith("mrc"))
                    bIsMRK = false;

                objMARC.ReadMnemonic(ref m1, ref tmp1, out error);
                m1 = tmp1;
                tmp1 = cglobal.mglobal.GenerateTempFile("");
            }
            else
                m1 = m;

            // The MARC file is read with a flag chosen by the source code: 4 for 0, the default
            // for 1, and 2 for any code page. On a nonzero error the method returns at once,
            // before any output is written or temp files are removed.
            if (cglobal.mglobal.IsMARC(m1)) {
                if (codepage == 0)
                    objMARC.ReadMarc(ref m1, ref tmp1, out error, 4);
                else if (codepage == 1)
                    objMARC.ReadMarc(ref m1, ref tmp1, out error);
                else
                    objMARC.ReadMarc(ref m1, ref tmp1, out error, 2);
                m1 = tmp1;
                tmp1 = cglobal.mglobal.GenerateTempFile("");

                if (error != 0) {
                    System.Windows.Forms.MessageBox.Show("An Error occurred while attempting to process the records.  Generally, these kinds of errors are related to data formatting issues.  Please use the MarcValidator to Identify Record Structure Errors to determine if the problem is format related.");
                    return;
                }
            }

            // Each branch below picks engine calls by the (source, destination) pair. Branches
            // that chain calls overwrite error each time, so only the last call's status reaches
            // the checks after them. The pair (0, 0) takes the second branch and (1, 1) the sixth.
            // The final else covers two code pages outside 0 and 1, for example 5426 to 1251.
            error = 0;
            if (codepage == 0 && destcodepage == 1) {
                //From 0 To 1
                objMARC.ReadMnemonic(ref m1, ref m2, out error);
            }
            else if (codepage == 0 && destcodepage != 1) {
                //From 0 To something else
                objMARC.ReadMnemonic(ref m1, ref tmp1, out error, 2);
                objMARC.ReadMarc(ref tmp1, ref tmp2, out error);
                buffer = objMARC.ConvertCustomEncoding(ref tmp2, destcodepage);
                objMARC.ReadMnemonic(ref buffer, ref m2, out error);

            }
            else if (codepage != 0 && codepage != 1 && destcodepage == 0) {
                //From something else to 0
                buffer = objMARC.ConvertCustomEncodingEx(ref m1, codepage, 1);
                // Example: 1251 to MARC8 calls ConvertCustomEncodingEx(ref m1, 1251, 1) and then
                // writes with flag 3, the same flag the UTF-8 to MARC8 branch uses.
                objMARC.ReadMnemonic(ref buffer, ref m2, out error, 3);

            }
            else if (codepage != 0 && codepage != 1 && destcodepage == 1) {
                //From something else to 1
                buffer = objMARC.ConvertCustomEncodingEx(ref m1, codepage, destcodepage);
                objMARC.ReadMnemonic(ref buffer, ref m2, out error);
            }
            else if (codepage == 1 && destcodepage == 0) {
                //From UTF-8 to 0
                objMARC.ReadMnemonic(ref m1, ref m2, out error, 3);

            }
            else if (codepage == 1 && destcodepage != 0) {
                //From UTF-8 to something else
                buffer = objMARC.ConvertCustomEncodingEx(ref m1, codepage, destcodepage);
                objMARC.ReadMnemonic(ref buffer, ref m2, out error);
            }
            else {
                //From whatever to whatever
                buffer = objMARC.ConvertCustomEncodingEx(ref m1, codepage, destcodepage);
                objMARC.ReadMnemonic(ref buffer, ref m2, out error);
            }


            // When the output should stay mnemonic, the written MARC file is read back into a temp
            // file, with flag 1 for code 0 and 2 otherwise, and that file then replaces d. If the
            // read reports an error, d keeps the MARC output; delete or move exceptions are
            // ignored.
            if (bIsMRK) {
                //we need to convert back to the mnemonic format; a code page's bytes are written as
                //they are (flag 2), not read as MARC-8 mnemonics
                string t = cglobal.mglobal.GenerateTempFile("");
                objMARC.ReadMarc(ref m2, ref t, out error, destcodepage == 0 ? 1 : 2);
                if (error == 0) {
                    try {
                        System.IO.File.Delete(m2);
                        System.IO.File.Move(t, m2);
                    }
                    catch {
                    }
                }
            }

            // Temp files are removed only when error is zero; after a failure they stay on disk.
            if (error == 0) {
                //the load marc commands were successful - we can delete our temp files
                try {
                    if (System.IO.File.Exists(tmp1))
                        System.IO.File.Delete(tmp1);
                    if (System.IO.File.Exists(tmp2))
                        System.IO.File.Delete(tmp2);
                    // buffer is deleted only if the string the engine returned names an existing
                    // file.
                    if (System.IO.File.Exists(buffer))
                        System.IO.File.Delete(buffer);
                }
                catch {
                }
            }
        }


        /// <summary>
        /// Mirrors cmdOpen_Click: in single mode the .mrk filter is preselected when the source box
        /// ends in mrk. In batch mode the folder dialog starts from the stored "open" path, while
        /// the chosen folder is stored under "save".
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e )
        {
            if (!ck_batch_character_process.Checked) {
                string strcntlValue = "";
                int filter = 1;
                if (txtSource.Text.Length > 0 && txtSource.Text.EndsWith("mrk")) {
                    filter = 2;
                }
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref strcntlValue);
                txtDest.Text = cglobal.mglobal.SaveFile(strcntlValue, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrc", filter, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));


                if (txtDest.Text.Length > 0) 
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", txtDest.Text);
                }

                objTip.SetToolTip(txtDest, txtDest.Text);
            }
            else {
                string strsaveFile = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref strsaveFile);
                BrowseForFolder BF = new BrowseForFolder();
                string strDir = BF.browseDialog("Destination Directory", strsaveFile);
                txtDest.Text = strDir;

                if (txtDest.Text.Length > 0) {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", txtDest.Text);
                }

                objTip.SetToolTip(txtDest, txtDest.Text);
            }

        }

        private void txtSource_DragEnter(object sender, DragEventArgs e )
        {
            // Accepts only drags that carry the "FileName" format, and only as a Copy.
            e.Effect = e.Data.GetDataPresent("FileName") ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void txtSource_DragDrop(object sender, DragEventArgs e )
        {
            // Only the first dropped path is used. On Windows it is expanded to its long form
            // first.
            string FileList = ((string[])(e.Data.GetData("FileName")))[0];
            if ( cglobal.IsWindows) {
                FileList = cglobal.mglobal.ToLongName(FileList);
            }
            txtSource.Text = FileList;
        }

        private void txtDest_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent("FileName") ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void txtDest_DragDrop(object sender, DragEventArgs e)
        {
            // Same as the source drop, but fills the destination box.
            string FileList = ((string[])(e.Data.GetData("FileName")))[0];
            
            if (cglobal.IsWindows) {
                FileList = cglobal.mglobal.ToLongName(FileList);
            }

            txtDest.Text = FileList;
        }


        protected override void Dispose(bool disposing )
        {
            // Components are disposed only when called through Dispose(), not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both encoding lists use the "number (label)" form that
        /// ConvertCharacterFile parses, and both boxes start at MARC8. The source list also holds
        /// "5426 (ISO-5426)", which the final list lacks.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCharacterConversions));
            this.ck_batch_character_process = new System.Windows.Forms.CheckBox();
            this.cmbfinal = new System.Windows.Forms.ComboBox();
            this.lb_final = new System.Windows.Forms.Label();
            this.lbCaption = new System.Windows.Forms.Label();
            this.cmd_encoding = new System.Windows.Forms.ComboBox();
            this.lb_encoding = new System.Windows.Forms.Label();
            this.lb_UTF8_Header = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.PictureBox();
            this.cmdOpen = new System.Windows.Forms.PictureBox();
            this.txtDest = new System.Windows.Forms.TextBox();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.lb_UTF8_Dest = new System.Windows.Forms.Label();
            this.lb_UTF8_Source = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ck_batch_character_process
            // 
            this.ck_batch_character_process.AutoSize = true;
            this.ck_batch_character_process.Location = new System.Drawing.Point(17, 192);
            this.ck_batch_character_process.Name = "ck_batch_character_process";
            this.ck_batch_character_process.Size = new System.Drawing.Size(142, 24);
            this.ck_batch_character_process.TabIndex = 41;
            this.ck_batch_character_process.Text = "Batch Process";
            this.ck_batch_character_process.UseVisualStyleBackColor = true;
            this.ck_batch_character_process.CheckedChanged += new System.EventHandler(this.ck_batch_character_process_CheckedChanged);
            // 
            // cmbfinal
            // 
            this.cmbfinal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbfinal.Items.AddRange(new object[] {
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
            this.cmbfinal.Location = new System.Drawing.Point(266, 71);
            this.cmbfinal.Margin = new System.Windows.Forms.Padding(4);
            this.cmbfinal.Name = "cmbfinal";
            this.cmbfinal.Size = new System.Drawing.Size(189, 28);
            this.cmbfinal.TabIndex = 40;
            this.cmbfinal.Text = "MARC8";
            // 
            // lb_final
            // 
            this.lb_final.AutoSize = true;
            this.lb_final.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_final.Location = new System.Drawing.Point(254, 46);
            this.lb_final.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_final.Name = "lb_final";
            this.lb_final.Size = new System.Drawing.Size(124, 20);
            this.lb_final.TabIndex = 39;
            this.lb_final.Text = "Final Encoding:";
            // 
            // lbCaption
            // 
            this.lbCaption.Location = new System.Drawing.Point(20, 408);
            this.lbCaption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCaption.Name = "lbCaption";
            this.lbCaption.Size = new System.Drawing.Size(502, 81);
            this.lbCaption.TabIndex = 38;
            // 
            // cmd_encoding
            // 
            this.cmd_encoding.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            "950 (Traditional Chinese Big5)",
            "5426 (ISO-5426)"});
            this.cmd_encoding.Location = new System.Drawing.Point(21, 73);
            this.cmd_encoding.Margin = new System.Windows.Forms.Padding(4);
            this.cmd_encoding.Name = "cmd_encoding";
            this.cmd_encoding.Size = new System.Drawing.Size(189, 28);
            this.cmd_encoding.TabIndex = 37;
            this.cmd_encoding.Text = "MARC8";
            // 
            // lb_encoding
            // 
            this.lb_encoding.AutoSize = true;
            this.lb_encoding.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_encoding.Location = new System.Drawing.Point(7, 46);
            this.lb_encoding.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_encoding.Name = "lb_encoding";
            this.lb_encoding.Size = new System.Drawing.Size(146, 20);
            this.lb_encoding.TabIndex = 36;
            this.lb_encoding.Text = "Original Encoding:";
            // 
            // lb_UTF8_Header
            // 
            this.lb_UTF8_Header.AutoSize = true;
            this.lb_UTF8_Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_UTF8_Header.Location = new System.Drawing.Point(13, 25);
            this.lb_UTF8_Header.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_UTF8_Header.Name = "lb_UTF8_Header";
            this.lb_UTF8_Header.Size = new System.Drawing.Size(234, 25);
            this.lb_UTF8_Header.TabIndex = 35;
            this.lb_UTF8_Header.Text = "Character Conversions";
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.SystemColors.Control;
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmdCancel.Location = new System.Drawing.Point(569, 148);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(110, 40);
            this.cmdCancel.TabIndex = 34;
            this.cmdCancel.Text = "&Close";
            this.cmdCancel.UseVisualStyleBackColor = false;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.SystemColors.Control;
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmdOK.Location = new System.Drawing.Point(569, 94);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(4);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(110, 40);
            this.cmdOK.TabIndex = 33;
            this.cmdOK.Text = "&Process";
            this.cmdOK.UseVisualStyleBackColor = false;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdSave.Image")));
            this.cmdSave.Location = new System.Drawing.Point(490, 157);
            this.cmdSave.Margin = new System.Windows.Forms.Padding(4);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(32, 32);
            this.cmdSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdSave.TabIndex = 32;
            this.cmdSave.TabStop = false;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdOpen
            // 
            this.cmdOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdOpen.Image = ((System.Drawing.Image)(resources.GetObject("cmdOpen.Image")));
            this.cmdOpen.Location = new System.Drawing.Point(490, 94);
            this.cmdOpen.Margin = new System.Windows.Forms.Padding(4);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(32, 32);
            this.cmdOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdOpen.TabIndex = 31;
            this.cmdOpen.TabStop = false;
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
            // 
            // txtDest
            // 
            this.txtDest.AllowDrop = true;
            this.txtDest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDest.Location = new System.Drawing.Point(16, 160);
            this.txtDest.Margin = new System.Windows.Forms.Padding(4);
            this.txtDest.Name = "txtDest";
            this.txtDest.Size = new System.Drawing.Size(462, 27);
            this.txtDest.TabIndex = 30;
            this.txtDest.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtDest_DragDrop);
            this.txtDest.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtDest_DragEnter);
            // 
            // txtSource
            // 
            this.txtSource.AllowDrop = true;
            this.txtSource.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSource.Location = new System.Drawing.Point(17, 97);
            this.txtSource.Margin = new System.Windows.Forms.Padding(4);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(462, 27);
            this.txtSource.TabIndex = 29;
            this.txtSource.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtSource_DragDrop);
            this.txtSource.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtSource_DragEnter);
            // 
            // lb_UTF8_Dest
            // 
            this.lb_UTF8_Dest.AutoSize = true;
            this.lb_UTF8_Dest.Location = new System.Drawing.Point(14, 135);
            this.lb_UTF8_Dest.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_UTF8_Dest.Name = "lb_UTF8_Dest";
            this.lb_UTF8_Dest.Size = new System.Drawing.Size(131, 20);
            this.lb_UTF8_Dest.TabIndex = 28;
            this.lb_UTF8_Dest.Text = "Destination File:";
            // 
            // lb_UTF8_Source
            // 
            this.lb_UTF8_Source.AutoSize = true;
            this.lb_UTF8_Source.Location = new System.Drawing.Point(14, 73);
            this.lb_UTF8_Source.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_UTF8_Source.Name = "lb_UTF8_Source";
            this.lb_UTF8_Source.Size = new System.Drawing.Size(99, 20);
            this.lb_UTF8_Source.TabIndex = 27;
            this.lb_UTF8_Source.Text = "Source File:";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Ivory;
            this.groupBox1.Controls.Add(this.lb_encoding);
            this.groupBox1.Controls.Add(this.cmd_encoding);
            this.groupBox1.Controls.Add(this.cmbfinal);
            this.groupBox1.Controls.Add(this.lb_final);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(24, 239);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(498, 148);
            this.groupBox1.TabIndex = 42;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Encoding Settings";
            // 
            // frmCharacterConversions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(704, 444);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ck_batch_character_process);
            this.Controls.Add(this.lbCaption);
            this.Controls.Add(this.lb_UTF8_Header);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdOpen);
            this.Controls.Add(this.txtDest);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.lb_UTF8_Dest);
            this.Controls.Add(this.lb_UTF8_Source);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCharacterConversions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Characterset Conversions";
            this.Load += new System.EventHandler(this.frmCharacterConversions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmdSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
 
        }

    }
}
