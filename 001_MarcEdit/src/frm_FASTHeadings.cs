/*
 * Adds FAST headings to each record of a MARC file by copying them from the matching WorldCat
 * record. cmdProcess_Click turns the source into mnemonic text when needed and splits it into
 * records at blank lines. For each record it calls FindInWorldCat, which searches WorldCat and
 * converts the returned MARCXML to mnemonic lines through temp files. New FAST lines are inserted
 * into the record, and the result is written as mnemonic text or compiled to MARC depending on the
 * destination's extension. All of this runs on the UI thread, one record at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Adds FAST headings (6XX with second indicator 7 and $2 fast) to each record of a file: the
    /// record is found in WorldCat by its OCLC number (001 or 035 (OCoLC)), or else by its title,
    /// and the FAST headings of the WorldCat record that the local record lacks are added before
    /// its first 7XX field.
    /// </summary>
    public class frm_FASTHeadings : Form
    {
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox txt_Source;
        private TextBox txtDest;
        private PictureBox cmdOpen;
        private PictureBox cmdSave;
        private Button cmdProcess;
        private Button cmdClose;
        private Label lbStatus;

        public frm_FASTHeadings()
        {
            InitializeComponent();
        }

        private void frm_FASTHeadings_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this);
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            string sPath = "";
            // The saved open setting read into sPath seeds the dialog. A blank result leaves the
            // box unchanged.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sPath);
            sPath = cglobal.mglobal.OpenFile(sPath, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", "mrc", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"));
            if (sPath.Trim().Length > 0)
                txt_Source.Text = sPath;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            string sPath = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref sPath);
            sPath = cglobal.mglobal.SaveFile(sPath, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", "mrc", "Save File");
            if (sPath.Trim().Length > 0)
                txtDest.Text = sPath;
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            string sSource = txt_Source.Text.Trim();
            string sDest = txtDest.Text.Trim();
            if (sSource.Length == 0 || File.Exists(sSource) == false)
            {
                cglobal.mglobal.RaiseError("Source File cannot be left blank.");
                return;
            }
            if (sDest.Length == 0)
            {
                cglobal.mglobal.RaiseError("Destination file cannot be left blank.");
                return;
            }

            mengine60.mengine60 engine = cglobal.mglobal.CreateMARCEngine();
            int iError = 0;
            string sText = sSource;
            // Binary MARC is first converted to a mnemonic temp file, and any other source is read
            // as text as it is. So sText differs from sSource only when a temp file was made,
            // which the cleanup below relies on.
            if (cglobal.mglobal.IsMARC(sSource))
            {
                sText = cglobal.mglobal.GenerateTempFile();
                engine.ReadMarc(ref sSource, ref sText, out iError);
            }

            // The search key comes from the current OCLC profile, and requests go through the
            // shared proxy setting.
            oclc_api.oclc_api_search search = new oclc_api.oclc_api_search(cglobal.mglobal.LoadOCLCCurrentProfile("").metadata_key);
            search.SetProxy = cglobal.PublicProxy;

            StringBuilder output = new StringBuilder();
            int iRecords = 0, iAdded = 0;
            string data = File.ReadAllText(sText, Encoding.UTF8).Replace("\r\n", "\n");
            // Line ends are normalised to \n first, so a record ends at any empty or
            // whitespace-only line.
            foreach (string rec in Regex.Split(data, "\n\\s*\n"))
            {
                if (rec.Trim().Length == 0)
                    continue;
                iRecords++;
                lbStatus.Text = "Processing Record...." + iRecords.ToString();
                // Lets the status label repaint between network lookups.
                Application.DoEvents();
                string record = rec.Trim('\n');
                List<string> fast = new List<string>();
                foreach (string line in FindInWorldCat(search, engine, record).Split('\n'))
                {
                    string l = line.TrimEnd('\r');
                    // Keeps 6XX lines whose second indicator is 7 and that carry $2fast. It skips
                    // any line already in the record as exact text and any repeat within the
                    // WorldCat result.
                    if (Regex.IsMatch(l, "^=6\\d\\d  .7") && l.Contains("$2fast") && !record.Contains(l) && !fast.Contains(l))
                        fast.Add(l);
                }
                if (fast.Count > 0)
                {
                    iAdded += fast.Count;
                    // FAST lines go before the first 7XX-9XX field. For example, if =700 starts at
                    // index 240, the block plus a newline is inserted at 240 and that field
                    // follows it. With no such field, they are appended at the end.
                    Match m = Regex.Match(record, "^=[7-9]", RegexOptions.Multiline);
                    string block = string.Join("\n", fast.ToArray());
                    record = m.Success ? record.Insert(m.Index, block + "\n") : record + "\n" + block;
                }
                output.Append(record).Append("\n\n");
            }

            string sTemp = cglobal.mglobal.GenerateTempFile();
            // Records are written separated by blank lines, with platform line ends and no
            // byte-order mark. A destination ending in .mrc, in any letter case, is compiled to
            // MARC; any other destination receives the mnemonic text.
            File.WriteAllText(sTemp, output.ToString().Replace("\n", Environment.NewLine), new UTF8Encoding(false));
            if (sDest.ToLower().EndsWith(".mrc"))
                engine.ReadMnemonic(ref sTemp, ref sDest, out iError);
            else
                File.Copy(sTemp, sDest, true);
            // Failures to delete temp files are ignored, and the run is still reported as
            // complete.
            try
            {
                File.Delete(sTemp);
                if (sText != sSource)
                    File.Delete(sText);
            }
            catch { }

            lbStatus.Text = "Processed Completed...A total of " + iAdded.ToString() + " FAST headings have been added.";
        }

        /// <summary>
        /// The WorldCat record (as mnemonic text) for the record: searched by OCLC number, or by
        /// title when it has none; "" when nothing is found.
        /// </summary>
        private string FindInWorldCat(oclc_api.oclc_api_search search, mengine60.mengine60 engine, string record)
        {
            // The OCLC number is taken from 001, allowing an ocm, ocn or on prefix and trailing
            // spaces; for example "=001  ocm12345678" gives 12345678. Failing that, it comes from
            // the first 035 whose $a starts with (OCoLC).
            Match ocn = Regex.Match(record, "^=001  (?:ocm|ocn|on)?(\\d+)\\s*$", RegexOptions.Multiline);
            if (!ocn.Success)
                ocn = Regex.Match(record, "^=035  ..\\$a\\(OCoLC\\)(?:ocm|ocn|on)?(\\d+)", RegexOptions.Multiline);
            // The title is the 245 $a up to the next subfield or line end, trimmed of spaces and /
            // : ; , . characters. So "Cats and dogs /" is searched as "Cats and dogs", and the
            // title search asks for one record.
            Match title = Regex.Match(record, "^=245  ..\\$a([^$\\n]*)", RegexOptions.Multiline);
            string sXML;
            if (ocn.Success)
                sXML = search.SearchWorldCat(ocn.Groups[1].Value, oclc_api.oclc_api_search.Query_Type.OCLCNumber);
            else if (title.Success)
                sXML = search.SearchWorldCatMulti(new string[] { title.Groups[1].Value.Trim(" /:;,.".ToCharArray()) },
                    new oclc_api.oclc_api_search.Query_Type[] { oclc_api.oclc_api_search.Query_Type.TITLE }, "", "&maximumRecords=1");
            else
                return "";

            // Only the first recordData element is used. A missing or misordered pair gives "".
            int start = sXML.IndexOf("<recordData>");
            int end = sXML.IndexOf("</recordData>");
            if (start < 0 || end < start)
                return "";
            string sIn = cglobal.mglobal.GenerateTempFile();
            string sMARC = cglobal.mglobal.GenerateTempFile();
            string sOut = cglobal.mglobal.GenerateTempFile();
            // The record is wrapped in a MARC21 slim collection so the engine can read it as
            // MARCXML. It is then converted to binary MARC and on to mnemonic text, which is
            // returned only if both conversions succeed.
            File.WriteAllText(sIn, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<collection xmlns=\"http://www.loc.gov/MARC21/slim\">" +
                sXML.Substring(start + "<recordData>".Length, end - start - "<recordData>".Length) + "</collection>", new UTF8Encoding(false));
            int iError = 0;
            string result = "";
            if (engine.ReadMARCXMLtoMARC(ref sIn, ref sMARC, out iError) > -1 && engine.ReadMarc(ref sMARC, ref sOut, out iError) > 0)
                result = File.ReadAllText(sOut, Encoding.UTF8).Replace("\r\n", "\n");
            foreach (string f in new string[] { sIn, sMARC, sOut })
            {
                try { File.Delete(f); }
                catch { }
            }
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.txt_Source = new TextBox();
            this.txtDest = new TextBox();
            this.cmdOpen = new PictureBox();
            this.cmdSave = new PictureBox();
            this.cmdProcess = new Button();
            this.cmdClose = new Button();
            this.lbStatus = new Label();
            ((ISupportInitialize)(this.cmdOpen)).BeginInit();
            ((ISupportInitialize)(this.cmdSave)).BeginInit();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(460, 48);
            this.label1.Text = "Each record is looked up in WorldCat by its OCLC number (or its title), and the FAST headings of the WorldCat record are added to it.";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 62);
            this.label2.Name = "label2";
            this.label2.Text = "Source file:";
            //
            // txt_Source
            //
            this.txt_Source.Location = new System.Drawing.Point(12, 80);
            this.txt_Source.Name = "txt_Source";
            this.txt_Source.Size = new System.Drawing.Size(420, 22);
            //
            // cmdOpen
            //
            this.cmdOpen.Image = global::MarcEdit.Properties.Resources.open;
            this.cmdOpen.Location = new System.Drawing.Point(438, 75);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(32, 32);
            this.cmdOpen.SizeMode = PictureBoxSizeMode.StretchImage;
            this.cmdOpen.Click += new EventHandler(this.cmdOpen_Click);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 112);
            this.label3.Name = "label3";
            this.label3.Text = "Save to (.mrc or .mrk):";
            //
            // txtDest
            //
            this.txtDest.Location = new System.Drawing.Point(12, 130);
            this.txtDest.Name = "txtDest";
            this.txtDest.Size = new System.Drawing.Size(420, 22);
            //
            // cmdSave
            //
            this.cmdSave.Image = global::MarcEdit.Properties.Resources.save;
            this.cmdSave.Location = new System.Drawing.Point(438, 125);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(32, 32);
            this.cmdSave.SizeMode = PictureBoxSizeMode.StretchImage;
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            //
            // lbStatus
            //
            this.lbStatus.Location = new System.Drawing.Point(12, 168);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(260, 36);
            //
            // cmdProcess
            //
            this.cmdProcess.Location = new System.Drawing.Point(282, 168);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(90, 30);
            this.cmdProcess.Text = "Process";
            this.cmdProcess.Click += new EventHandler(this.cmdProcess_Click);
            //
            // cmdClose
            //
            this.cmdClose.Location = new System.Drawing.Point(380, 168);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(90, 30);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            //
            // frm_FASTHeadings
            //
            this.ClientSize = new System.Drawing.Size(484, 212);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_Source);
            this.Controls.Add(this.cmdOpen);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDest);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.cmdProcess);
            this.Controls.Add(this.cmdClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_FASTHeadings";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Generate FAST Headings";
            this.Load += new EventHandler(this.frm_FASTHeadings_Load);
            ((ISupportInitialize)(this.cmdOpen)).EndInit();
            ((ISupportInitialize)(this.cmdSave)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
