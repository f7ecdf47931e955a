/*
 * Collects the settings for a batch send of MARC records to WorldCat and runs it. Load fills the
 * institution code, holding code and schema from the integration config, and the Get Codes link
 * uses the stored credentials to fill the holding-code list. Process validates the three fields
 * and maps the schema name to a service token. It then resolves the record source, a file or the
 * open editor saved to a temp file, and converts mnemonic text to binary MARC. Finally it calls
 * one of three batch routines in cglobal.mglobal and shows their text in a results window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;


namespace MarcEdit
{
    public class frmOCLCUpload2WorldCat : Form
    {
       
        /// <summary>
        /// Editor that opened this form; it is read only when the records path is the
        /// "[marceditor]" placeholder, and when it is null that placeholder is passed on as a
        /// literal path.
        /// </summary>
        public meEditor frmG;
        private IContainer components;
        private ComboBox cmb_schema;
        private Label label3;
        private TextBox txt_InstCode;
        private Label label2;
        private Button cmdClose;
        private Button cmdProcess;
        private PictureBox pictureBox1;
        private Label label4;
        private Label label1;
        /// <summary>
        /// Path to the records file; internal, so code in the same assembly can set it, for example
        /// to the "[marceditor]" placeholder.
        /// </summary>
        internal TextBox txt_Records;
        private LinkLabel lnkGetHoldings;
        private ComboBox txt_HoldingCode;
        private CheckBox ck_deleterecords;
        /// <summary>
        /// Switches the run to the local bibliographic data service and reveals the delete option;
        /// internal, so other code in the assembly can set it before the form is shown.
        /// </summary>
        internal CheckBox ckLocalBibData;
      
        public frmOCLCUpload2WorldCat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens a file dialog starting at the saved "open" folder, with the user data path as
        /// default; a blank result, such as a cancelled dialog, leaves the current path unchanged.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            string sPath = "";
            string sPath2 = "";
            string sFilter = "";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath (), "settings", "open", cglobal.mglobal.UserDataPath(), ref sPath2);

            sFilter = "MARC Files (*.mrc)|*.mrc|MARC-8 MARC File (*.mrc)|*.mrc|UTF-8 MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*";
            sPath = cglobal.mglobal.OpenFile(sPath2, sFilter, "mrc", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), false, true);

            if (sPath.Trim().Length > 0)
            {
                txt_Records.Text = sPath;
            }
        }

        /// <summary>
        /// sTemp is reused for all three reads, each with its own default: the schema falls back to
        /// "Library Of Congress", the two codes to empty.
        /// </summary>
        private void frmOCLCUpload2WorldCat_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this);

            string sTemp = "";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "instcode", "", ref sTemp);
            this.txt_InstCode.Text = sTemp;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "holdingscode", "", ref sTemp);
            this.txt_HoldingCode.Text = sTemp;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "schema", "Library Of Congress", ref sTemp);
            this.cmb_schema.Text = sTemp;

        }

        /// <summary>
        /// Each validation failure reports an error and returns before any file, conversion or
        /// network work starts.
        /// </summary>
        private void cmdProcess_Click(object sender, EventArgs e)
        {
            if (this.txt_InstCode.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseError("Institution code must be set");
                return;
            }

            if (this.txt_HoldingCode.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseError("Holdings code cannot be left blank.  This is a 4 character code from OCLC.");
                return;
            }

            if (this.cmb_schema.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseError("You must select a Classification Schema");
                return;
            }

            string szClassification = this.cmb_schema.Text;
            string szInstCode = this.txt_InstCode.Text;

            // Maps the displayed schema name, compared in lower case, to the token the batch
            // routines receive; for example "Dewey Decimal" becomes "dewey decimal" and then
            // "DeweyDecimal". Any unmatched text, such as a typed "LC", falls back to
            // LibraryOfCongress, so the run still proceeds.
            switch (szClassification.ToLower())
            {
                case "library of congress":
                    szClassification = "LibraryOfCongress";
                    break;
                case "dewey decimal":
                    szClassification = "DeweyDecimal";
                    break;
                case "national library of medicine":
                    szClassification = "NationalLibraryOfMedicine";
                    break;
                case "national agricultural library":
                    szClassification = "NationalAgriculturalLibrary";
                    break;
                case "government document":
                    szClassification = "GovernmentDocument";
                    break;
                case "universal decimal":
                    szClassification = "UniversalDecimal";
                    break;
                case "canadian national library":
                    szClassification = "CanadianNationalLibrary";
                    break;
                default:
                    szClassification = "LibraryOfCongress";
                    break;
            }


            string sPath = this.txt_Records.Text;
            // The "[marceditor]" placeholder, trimmed and in any case, stands for the open
            // editor's content, which is saved to a fresh temp file that becomes the source.
            if (sPath.ToLower().Trim() == "[marceditor]" && this.frmG != null)
            {
                string szTemp = cglobal.mglobal.GenerateTempFile();
                this.frmG.SaveFile(szTemp, false, false);
                sPath = szTemp;
            }


            // An empty path ends the click here with no message, and the form stays open.
            if (sPath.Trim().Length > 0)
            {
                string szSecretKey, szWSKey, szPrincipalID, szPrincipalIDNS;
                szSecretKey = szWSKey = szPrincipalID = szPrincipalIDNS = "";

                // The four credentials are stored encrypted under the oclcapi section of the
                // integration config and each is decrypted with the same fixed key before the API
                // client is built from them.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "metadatakey", "", ref szWSKey);
          

                szWSKey = cglobal.mglobal.Decrypt(szWSKey, "ENCRYPTION_KEY_PLACEHOLDER");
               
              

                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "secretkey", "", ref szSecretKey);
              
                szSecretKey = cglobal.mglobal.Decrypt(szSecretKey, "ENCRYPTION_KEY_PLACEHOLDER");
               

                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "principalID", "", ref szPrincipalID);
               
                szPrincipalID = cglobal.mglobal.Decrypt(szPrincipalID, "ENCRYPTION_KEY_PLACEHOLDER");
              

                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "principalIDNS", "", ref szPrincipalIDNS);
               
                szPrincipalIDNS = cglobal.mglobal.Decrypt(szPrincipalIDNS, "ENCRYPTION_KEY_PLACEHOLDER");

                //WSKey
                oclc_api.oclc_api_metadata oclc = new oclc_api.oclc_api_metadata(szWSKey, szSecretKey, szPrincipalID, szPrincipalIDNS);

                // The status window shows only a caption; DoEvents lets it paint before the batch
                // call runs on this same thread.
                frmStatus frmS = new frmStatus();
                frmS.progressBar1.Visible = false;
                frmS.lbCaption.Visible = true;
                frmS.lbCaption.Text = "Starting Process...";
                frmS.ShowInTaskbar = true;
                frmS.Show();
                Application.DoEvents();


                //Convert the records from mnemonic format
                string sMARCFile = cglobal.mglobal.GenerateTempFile();
                // Mnemonic text files are converted to binary MARC in a temp file; any other
                // source is passed to the batch routine unchanged.
                if (cglobal.mglobal.IsMnemonicFile(sPath) == true)
                {
                    int in1252 = 0;
                    mengine60.mengine60 meng = cglobal.mglobal.CreateMARCEngine();
                    meng.ReadMnemonic(ref sPath, ref sMARCFile, out in1252);
                }
                else
                    sMARCFile = sPath;


                string sResults = "";

                // The service URI is set on the client before the batch call; unchecked local mode
                // uploads to the bibliographic data service, while checked local mode uploads or
                // deletes local records depending on the delete box.
                if (ckLocalBibData.Checked == false)
                {
                    oclc.WorldCat_Service_URI = "https://worldcat.org/bib/data";
                    cglobal.mglobal.BatchUploadOCLCRecords(sMARCFile, oclc, this.txt_InstCode.Text, szClassification, this.txt_HoldingCode.Text, frmS, out sResults);
                }
                else
                {
                    oclc.WorldCat_Service_URI = "https://worldcat.org/lbd/data";

                    if(ck_deleterecords.Checked == false)               
                        cglobal.mglobal.BatchUploadLocalOCLCRecords(sMARCFile, oclc, this.txt_InstCode.Text, szClassification, this.txt_HoldingCode.Text, frmS, out sResults);
                    else
                        cglobal.mglobal.BatchDeleteLocalOCLCRecords(sMARCFile, oclc, this.txt_InstCode.Text, szClassification, this.txt_HoldingCode.Text, frmS, out sResults);
                }

                // Once the batch routine returns, the status window closes, its result text is
                // shown in a new results window, and this form closes.
                frmS.Close();

                frmResults results = new frmResults();
                results.rEdit.AppendText(sResults);
                results.Show();
                this.Close();
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Builds a client from the same stored credentials through property setters instead of the
        /// constructor, points it at the holding-libraries service and requests the codes for the
        /// typed institution code. A null array is treated as failure and LastError is shown;
        /// otherwise the codes are appended to the list and the first is selected only when the box
        /// is still empty.
        /// </summary>
        private void lnkGetHoldings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string szWSKey, szSecretKey, szPrincipalID, szPrincipalIDNS;
            szWSKey = szSecretKey = szPrincipalID = szPrincipalIDNS = "";

            string szTEMP = "";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "metadatakey", "", ref szTEMP);
            szWSKey = cglobal.mglobal.Decrypt(szTEMP, "ENCRYPTION_KEY_PLACEHOLDER");

            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "secretkey", "", ref szTEMP);
            szSecretKey = cglobal.mglobal.Decrypt(szTEMP, "ENCRYPTION_KEY_PLACEHOLDER");


            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "principalID", "", ref szTEMP);
            szPrincipalID = cglobal.mglobal.Decrypt(szTEMP, "ENCRYPTION_KEY_PLACEHOLDER");


            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "principalIDNS", "", ref szTEMP);
            szPrincipalIDNS = cglobal.mglobal.Decrypt(szTEMP, "ENCRYPTION_KEY_PLACEHOLDER");

            oclc_api.oclc_api_metadata oclc = new oclc_api.oclc_api_metadata();
            oclc.WorldCat_Service_URI = "https://worldcat.org/bib/holdinglibraries";

            oclc.PrincipleID = szPrincipalID;
            oclc.PrincipleIDNS = szPrincipalIDNS;
            oclc.Wskey = szWSKey;
            oclc.Secret_Key = szSecretKey;


            string[] holdingCodes = oclc.WorldCatRetrieveHoldingCodes(this.txt_InstCode.Text);

            if (holdingCodes != null)
            {
                foreach (string holding in holdingCodes)
                {
                    txt_HoldingCode.Items.Add(holding);
                }


                if (txt_HoldingCode.Text.Trim().Length == 0 && txt_HoldingCode.Items.Count > 0)
                    txt_HoldingCode.Text = txt_HoldingCode.Items[0].ToString();
            }
            else
            {
                cglobal.mglobal.RaiseMessage("An error has occurred: \n" + oclc.LastError); ;
            }
        }

        /// <summary>
        /// Delete applies only to local records, so leaving local mode both hides and unchecks it,
        /// and a hidden delete choice can never reach cmdProcess_Click.
        /// </summary>
        private void ckLocalBibData_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckLocalBibData.Checked == true)
            {
                ck_deleterecords.Visible = true;
            }
            else
            {
                ck_deleterecords.Visible = false;
                ck_deleterecords.Checked = false;
            }
        }

        /// <summary>
        /// Releases the designer components only on explicit disposal, then lets the base form
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the schema list texts, lowercased, must match the cases in
        /// cmdProcess_Click's mapping, and ck_deleterecords starts hidden until local mode is
        /// checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmb_schema = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_InstCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdProcess = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txt_Records = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lnkGetHoldings = new System.Windows.Forms.LinkLabel();
            this.txt_HoldingCode = new System.Windows.Forms.ComboBox();
            this.ckLocalBibData = new System.Windows.Forms.CheckBox();
            this.ck_deleterecords = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmb_schema
            // 
            this.cmb_schema.FormattingEnabled = true;
            this.cmb_schema.ItemHeight = 23;
            this.cmb_schema.Items.AddRange(new object[] {
            "Library Of Congress",
            "Dewey Decimal",
            "National Library Of Medicine",
            "National Agricultural Library",
            "Government Document",
            "Universal Decimal",
            "Canadian National Library"});
            this.cmb_schema.Location = new System.Drawing.Point(207, 256);
            this.cmb_schema.Name = "cmb_schema";
            this.cmb_schema.Size = new System.Drawing.Size(201, 31);
            this.cmb_schema.TabIndex = 19;
            this.cmb_schema.Text = "Library Of Congress";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 264);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(178, 23);
            this.label3.TabIndex = 18;
            this.label3.Text = "Classification Schema:";
            // 
            // txt_InstCode
            // 
            this.txt_InstCode.Location = new System.Drawing.Point(147, 175);
            this.txt_InstCode.Name = "txt_InstCode";
            this.txt_InstCode.Size = new System.Drawing.Size(100, 30);
            this.txt_InstCode.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 178);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 23);
            this.label2.TabIndex = 16;
            this.label2.Text = "Institution Code:";
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(497, 126);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(120, 40);
            this.cmdClose.TabIndex = 6;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdProcess
            // 
            this.cmdProcess.Location = new System.Drawing.Point(497, 70);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(120, 40);
            this.cmdProcess.TabIndex = 5;
            this.cmdProcess.Text = "&Process";
            this.cmdProcess.UseVisualStyleBackColor = true;
            this.cmdProcess.Click += new System.EventHandler(this.cmdProcess_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::MarcEdit.Properties.Resources.open;
            this.pictureBox1.Location = new System.Drawing.Point(422, 73);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // txt_Records
            // 
            this.txt_Records.Location = new System.Drawing.Point(12, 69);
            this.txt_Records.Name = "txt_Records";
            this.txt_Records.Size = new System.Drawing.Size(401, 30);
            this.txt_Records.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(577, 57);
            this.label4.TabIndex = 20;
            this.label4.Text = "Bibliographic records with OCLC numbers will be updated in WorldCat.  Bibliographi" +
                "c records without OCLC numbers will be created in WorldCat.\r\n.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 216);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 23);
            this.label1.TabIndex = 21;
            this.label1.Text = "Holding Code:";
            // 
            // lnkGetHoldings
            // 
            this.lnkGetHoldings.AutoSize = true;
            this.lnkGetHoldings.Location = new System.Drawing.Point(262, 216);
            this.lnkGetHoldings.Name = "lnkGetHoldings";
            this.lnkGetHoldings.Size = new System.Drawing.Size(90, 23);
            this.lnkGetHoldings.TabIndex = 22;
            this.lnkGetHoldings.TabStop = true;
            this.lnkGetHoldings.Text = "Get Codes";
            this.lnkGetHoldings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGetHoldings_LinkClicked);
            // 
            // txt_HoldingCode
            // 
            this.txt_HoldingCode.FormattingEnabled = true;
            this.txt_HoldingCode.Location = new System.Drawing.Point(147, 216);
            this.txt_HoldingCode.Name = "txt_HoldingCode";
            this.txt_HoldingCode.Size = new System.Drawing.Size(100, 31);
            this.txt_HoldingCode.TabIndex = 23;
            // 
            // ckLocalBibData
            // 
            this.ckLocalBibData.AutoSize = true;
            this.ckLocalBibData.Font = new System.Drawing.Font("Arial Unicode MS", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckLocalBibData.Location = new System.Drawing.Point(15, 105);
            this.ckLocalBibData.Name = "ckLocalBibData";
            this.ckLocalBibData.Size = new System.Drawing.Size(364, 27);
            this.ckLocalBibData.TabIndex = 24;
            this.ckLocalBibData.Text = "Process as Local Bibliographic Records";
            this.ckLocalBibData.UseVisualStyleBackColor = true;
            this.ckLocalBibData.CheckedChanged += new System.EventHandler(this.ckLocalBibData_CheckedChanged);
            // 
            // ck_deleterecords
            // 
            this.ck_deleterecords.AutoSize = true;
            this.ck_deleterecords.Font = new System.Drawing.Font("Arial Unicode MS", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ck_deleterecords.Location = new System.Drawing.Point(15, 133);
            this.ck_deleterecords.Name = "ck_deleterecords";
            this.ck_deleterecords.Size = new System.Drawing.Size(161, 27);
            this.ck_deleterecords.TabIndex = 25;
            this.ck_deleterecords.Text = "Delete Records";
            this.ck_deleterecords.UseVisualStyleBackColor = true;
            this.ck_deleterecords.Visible = false;
            // 
            // frmOCLCUpload2WorldCat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(644, 299);
            this.Controls.Add(this.ck_deleterecords);
            this.Controls.Add(this.ckLocalBibData);
            this.Controls.Add(this.txt_HoldingCode);
            this.Controls.Add(this.lnkGetHoldings);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmb_schema);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_InstCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdProcess);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.txt_Records);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "frmOCLCUpload2WorldCat";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Upload Records to WorldCat";
            this.Load += new System.EventHandler(this.frmOCLCUpload2WorldCat_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
