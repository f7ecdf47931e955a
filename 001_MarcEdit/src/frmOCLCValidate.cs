/*
 * Sends each record of a MARC file, or of the editor that opened the form, to the WorldCat
 * validation service and reports the outcome per record. The Validate button turns editor content
 * or mnemonic text into a temporary MARC file as needed. It then reads the four OCLC credentials
 * from the integration settings and validates records one by one while a status window stays live
 * through DoEvents. The collected report is shown in a results window.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Checks each record of a MARC file (or of the editor that opened the form) with WorldCat's
    /// record validation and lists, record by record, whether it passed and the errors found.
    /// </summary>
    public class frmOCLCValidate : Form
    {
        /// <summary>
        /// Optional editor. When set, "[MarcEditor]" in the path box validates its records.
        /// </summary>
        public meEditor frmG;
        private IContainer components = null;
        private Label label1;
        internal TextBox txt_Records;
        private PictureBox pictureBox1;
        private Button cmdProcess;
        private Button cmdClose;

        public frmOCLCValidate()
        {
            InitializeComponent();
        }

        private void frmOCLCValidate_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            string sPath = "";
            // Seeds the dialog with the last folder stored under settings/open, or with the user
            // data path when none is stored.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sPath);
            sPath = cglobal.mglobal.OpenFile(sPath, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", "mrc", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"));
            if (sPath.Trim().Length > 0)
                txt_Records.Text = sPath;
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            string sPath = txt_Records.Text.Trim();
            // The token is matched without regard to case. Without an editor the token stays as
            // the path, fails the existence check below and raises the error.
            if (sPath.ToLower() == "[marceditor]" && frmG != null)
            {
                sPath = cglobal.mglobal.GenerateTempFile();
                frmG.SaveFile(sPath, false, false);
            }
            if (sPath.Length == 0 || File.Exists(sPath) == false)
            {
                cglobal.mglobal.RaiseError("Select the MARC file to validate.");
                return;
            }

            // Mnemonic text is compiled to MARC first.
            string sMARC = sPath;
            if (cglobal.mglobal.IsMnemonicFile(sPath))
            {
                sMARC = cglobal.mglobal.GenerateTempFile();
                int iError = 0;
                // Both paths go by reference; the compiled output in sMARC is what the loop reads.
                cglobal.mglobal.CreateMARCEngine().ReadMnemonic(ref sPath, ref sMARC, out iError);
            }

            string[] keys = new string[4];
            string[] nodes = { "metadatakey", "secretkey", "principalID", "principalIDNS" };
            // The array order lines up with the constructor arguments of the API client below, so
            // the two must change together.
            for (int i = 0; i < nodes.Length; i++)
            {
                string sTemp = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", nodes[i], "", ref sTemp);
                keys[i] = cglobal.mglobal.Decrypt(sTemp, "ENCRYPTION_KEY_PLACEHOLDER");
            }
            oclc_api.oclc_api_metadata oclc = new oclc_api.oclc_api_metadata(keys[0], keys[1], keys[2], keys[3]);
            oclc.WorldCat_Service_URI = "https://worldcat.org/bib/validateFull";

            frmStatus frmS = new frmStatus();
            frmS.progressBar1.Visible = false;
            frmS.lbCaption.Visible = true;
            frmS.lbCaption.Text = "Starting Process...";
            frmS.Show();
            // Lets the status window paint before the blocking loop starts.
            Application.DoEvents();

            StringBuilder sb = new StringBuilder();
            int iCount = 0, iValid = 0;
            // Splits on the MARC record terminator, which Split removes from each piece. A file
            // holding two records and a final line break yields three pieces: the two records and
            // the trailing break.
            foreach (string r in File.ReadAllText(sMARC, Encoding.UTF8).Split((char)0x1D))
            {
                // Pieces shorter than a 24-character leader, such as that trailing break, are
                // skipped and not counted, so record numbers refer only to real records.
                if (r.Trim().Length < 24)
                    continue;
                iCount++;
                frmS.lbCaption.Text = "Validating record " + iCount.ToString() + "...";
                Application.DoEvents();
                string sResponse;
                // Line breaks left between records are stripped and the terminator removed by
                // Split is put back, so the service receives one whole record.
                if (oclc.WorldCatValidateRecord(r.TrimStart('\r', '\n') + (char)0x1D, out sResponse))
                {
                    iValid++;
                    sb.AppendLine("Record " + iCount.ToString() + ": Valid");
                }
                else
                {
                    sb.AppendLine("Record " + iCount.ToString() + ": Invalid");
                    // Each validationError element becomes a tab-indented line, and the next step
                    // strips the remaining tags. For <r><validationError>Bad
                    // 245</validationError></r> the report gets one line: a tab, then Bad 245.
                    string errors = System.Text.RegularExpressions.Regex.Replace(sResponse, "<validationError>(.*?)</validationError>", "\t$1\n");
                    sb.AppendLine(System.Text.RegularExpressions.Regex.Replace(errors, "<[^>]+>", "").TrimEnd());
                }
            }
            sb.AppendLine(iValid.ToString() + " of " + iCount.ToString() + " records are valid.");
            frmS.Close();

            frmResults results = new frmResults();
            results.rEdit.AppendText(sb.ToString());
            results.Show();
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
            this.txt_Records = new TextBox();
            this.pictureBox1 = new PictureBox();
            this.cmdProcess = new Button();
            this.cmdClose = new Button();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Records to validate:";
            //
            // txt_Records
            //
            this.txt_Records.Location = new System.Drawing.Point(12, 32);
            this.txt_Records.Name = "txt_Records";
            this.txt_Records.Size = new System.Drawing.Size(400, 22);
            //
            // pictureBox1
            //
            this.pictureBox1.Image = global::MarcEdit.Properties.Resources.open;
            this.pictureBox1.Location = new System.Drawing.Point(418, 26);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            //
            // cmdProcess
            //
            this.cmdProcess.Location = new System.Drawing.Point(262, 70);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(90, 28);
            this.cmdProcess.Text = "Validate";
            this.cmdProcess.Click += new EventHandler(this.cmdProcess_Click);
            //
            // cmdClose
            //
            this.cmdClose.Location = new System.Drawing.Point(360, 70);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(90, 28);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            //
            // frmOCLCValidate
            //
            this.ClientSize = new System.Drawing.Size(464, 110);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_Records);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cmdProcess);
            this.Controls.Add(this.cmdClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOCLCValidate";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Validate Records in WorldCat";
            this.Load += new EventHandler(this.frmOCLCValidate_Load);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
