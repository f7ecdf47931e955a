/*
 * Reads OCLC numbers from a file or from the text box and fetches each record from WorldCat
 * through a metadata client built from the stored OCLC API settings. The MARCXML records are
 * gathered into one collection. That collection goes to a temporary file, which the MARC engine
 * turns into binary MARC. The binary file is then copied to the destination, or converted again
 * when the name ends in .mrk. The browse buttons only fill the path boxes; cmdProcess_Click does
 * all the work and lists failed numbers in a results window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Downloads WorldCat records by OCLC number (one number a line, in a file or typed in the
    /// box) through the Metadata API and saves them as a MARC (.mrc) or MARC text (.mrk) file.
    /// Numbers that could not be read are listed in a results window.
    /// </summary>
    public class frmOCLCBulkDownload : Form
    {
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox txt_Records;
        private TextBox txtDest;
        private PictureBox cmdOpen;
        private PictureBox cmdSave;
        private Button cmdProcess;
        private Button cmdClose;
        private Label lbStatus;

        public frmOCLCBulkDownload()
        {
            InitializeComponent();
        }

        private void frmOCLCBulkDownload_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this);
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            string sPath = "";
            // Starts the dialog from the saved open folder, falling back to the user data path.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sPath);
            sPath = cglobal.mglobal.OpenFile(sPath, "Text Files (*.txt)|*.txt|All Files (*.*)|*.*", "txt", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"));
            // A cancelled dialog returns an empty path, which leaves the box unchanged.
            if (sPath.Trim().Length > 0)
                txt_Records.Text = sPath;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            string sPath = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref sPath);
            sPath = cglobal.mglobal.SaveFile(sPath, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", "mrc", "Save File");
            if (sPath.Trim().Length > 0)
                txtDest.Text = sPath;
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            if (txt_Records.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseError("Enter the OCLC numbers or the file that lists them.");
                return;
            }
            if (txtDest.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseError("Destination file cannot be left blank.");
                return;
            }

            // A path lists the numbers one a line; otherwise the box holds the numbers themselves.
            string sList = File.Exists(txt_Records.Text.Trim()) ? File.ReadAllText(txt_Records.Text.Trim()) : txt_Records.Text;
            List<string> numbers = new List<string>();
            // Commas, spaces and tabs split numbers as well as line breaks, so "1234, 5678" gives
            // two numbers. Empty pieces are dropped.
            foreach (string s in sList.Split(new char[] { '\r', '\n', ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Strips the prefixes a number may carry: "(OCoLC)ocm01234567" becomes "01234567".
                // A piece that is nothing but a prefix ends up empty and is skipped.
                string n = s.Replace("(OCoLC)", "").Replace("ocm", "").Replace("ocn", "").Replace("on", "").Trim();
                if (n.Length > 0)
                    numbers.Add(n);
            }

            string[] keys = new string[4];
            string[] nodes = { "metadatakey", "secretkey", "principalID", "principalIDNS" };
            // The four credentials are read in the order the metadata client constructor takes
            // them, and each is passed through Decrypt. A missing setting defaults to empty.
            for (int i = 0; i < nodes.Length; i++)
            {
                string sTemp = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", nodes[i], "", ref sTemp);
                keys[i] = cglobal.mglobal.Decrypt(sTemp, "ENCRYPTION_KEY_PLACEHOLDER");
            }
            string sInst = "", sHolding = "", sSchema = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "instcode", "", ref sInst);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "holdingscode", "", ref sHolding);
            // The schema defaults to LibraryOfCongress; its spaces are removed when each record is
            // requested.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "schema", "LibraryOfCongress", ref sSchema);

            oclc_api.oclc_api_metadata oclc = new oclc_api.oclc_api_metadata(keys[0], keys[1], keys[2], keys[3]);
            oclc.WorldCat_Service_URI = "https://worldcat.org/bib/data";

            StringBuilder collection = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<collection xmlns=\"http://www.loc.gov/MARC21/slim\">");
            StringBuilder errors = new StringBuilder();
            int iFound = 0;
            for (int i = 0; i < numbers.Count; i++)
            {
                lbStatus.Text = "Downloading record " + (i + 1).ToString() + " of " + numbers.Count.ToString() + "...";
                // Lets the status label repaint during the loop, which runs on the UI thread.
                Application.DoEvents();
                string sRecord;
                // A record counts only when the call succeeds and the reply holds a "<record"
                // element. Anything else is logged with the client's last response code.
                if (oclc.WorldCatGetRecord(sSchema.Replace(" ", ""), sInst, sHolding, numbers[i], out sRecord) && sRecord.IndexOf("<record") > -1)
                {
                    // The reply may wrap the record (e.g. in an Atom entry); only the record is kept.
                    int start = sRecord.IndexOf("<record");
                    int end = sRecord.LastIndexOf("</record>");
                    // Keeps the span from the first "<record" through the end of the last
                    // "</record>". With start 40 and end 500, the length is 500 + 9 - 40 = 469.
                    collection.Append(sRecord.Substring(start, end + "</record>".Length - start));
                    iFound++;
                }
                else
                {
                    // Each failure becomes one line (the number, a tab, then the response code),
                    // shown later in frmResults.
                    errors.AppendLine(numbers[i] + "\t" + oclc.LastResponseCode);
                }
            }
            collection.Append("</collection>");

            string sXML = cglobal.mglobal.GenerateTempFile();
            string sMARC = cglobal.mglobal.GenerateTempFile();
            string sDest = txtDest.Text.Trim();
            // Written as UTF-8 without a byte-order mark, matching the encoding declared in the
            // collection header.
            File.WriteAllText(sXML, collection.ToString(), new UTF8Encoding(false));
            mengine60.mengine60 engine = cglobal.mglobal.CreateMARCEngine();
            int iError = 0;
            // When no record was found, nothing is written to the destination, but the temporary
            // files are still removed and the counts still shown.
            if (iFound > 0)
            {
                engine.ReadMARCXMLtoMARC(ref sXML, ref sMARC, out iError);
                // A name ending in .mrk, in any case, gets the binary temp file converted by
                // ReadMarc. Any other name gets the binary file copied over it, replacing an
                // existing file.
                if (sDest.ToLower().EndsWith(".mrk"))
                    engine.ReadMarc(ref sMARC, ref sDest, out iError);
                else
                    File.Copy(sMARC, sDest, true);
            }

            // Cleanup failures are ignored so they cannot stop the result summary from showing.
            try
            {
                File.Delete(sXML);
                File.Delete(sMARC);
            }
            catch { }

            // Shows, for example, "3 of 5 records downloaded."
            lbStatus.Text = iFound.ToString() + " of " + numbers.Count.ToString() + " records downloaded.";
            if (errors.Length > 0)
            {
                frmResults results = new frmResults();
                results.rEdit.AppendText("Records that could not be downloaded:\n" + errors.ToString());
                results.Show();
            }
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
            this.txt_Records = new TextBox();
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
            this.label1.Size = new System.Drawing.Size(460, 36);
            this.label1.Text = "Download WorldCat records by OCLC number. Enter the numbers (one a line) or select a file that lists them.";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 52);
            this.label2.Name = "label2";
            this.label2.Text = "OCLC numbers or file:";
            //
            // txt_Records
            //
            this.txt_Records.Location = new System.Drawing.Point(12, 70);
            this.txt_Records.Multiline = true;
            this.txt_Records.Name = "txt_Records";
            this.txt_Records.ScrollBars = ScrollBars.Vertical;
            this.txt_Records.Size = new System.Drawing.Size(420, 80);
            //
            // cmdOpen
            //
            this.cmdOpen.Image = global::MarcEdit.Properties.Resources.open;
            this.cmdOpen.Location = new System.Drawing.Point(438, 70);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(32, 32);
            this.cmdOpen.SizeMode = PictureBoxSizeMode.StretchImage;
            this.cmdOpen.Click += new EventHandler(this.cmdOpen_Click);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 160);
            this.label3.Name = "label3";
            this.label3.Text = "Save records to (.mrc or .mrk):";
            //
            // txtDest
            //
            this.txtDest.Location = new System.Drawing.Point(12, 178);
            this.txtDest.Name = "txtDest";
            this.txtDest.Size = new System.Drawing.Size(420, 22);
            //
            // cmdSave
            //
            this.cmdSave.Image = global::MarcEdit.Properties.Resources.save;
            this.cmdSave.Location = new System.Drawing.Point(438, 174);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(32, 32);
            this.cmdSave.SizeMode = PictureBoxSizeMode.StretchImage;
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            //
            // lbStatus
            //
            this.lbStatus.Location = new System.Drawing.Point(12, 215);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(260, 30);
            //
            // cmdProcess
            //
            this.cmdProcess.Location = new System.Drawing.Point(282, 215);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(90, 30);
            this.cmdProcess.Text = "Download";
            this.cmdProcess.Click += new EventHandler(this.cmdProcess_Click);
            //
            // cmdClose
            //
            this.cmdClose.Location = new System.Drawing.Point(380, 215);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(90, 30);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            //
            // frmOCLCBulkDownload
            //
            this.ClientSize = new System.Drawing.Size(484, 257);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_Records);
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
            this.Name = "frmOCLCBulkDownload";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "OCLC Record Downloader";
            this.Load += new EventHandler(this.frmOCLCBulkDownload_Load);
            ((ISupportInitialize)(this.cmdOpen)).EndInit();
            ((ISupportInitialize)(this.cmdSave)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
