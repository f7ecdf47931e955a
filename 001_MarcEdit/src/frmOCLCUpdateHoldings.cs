/*
 * Collects a list of OCLC numbers from a chosen file or from an attached editor, then adds or
 * deletes the institution's WorldCat holdings for each number. On load the form fills the
 * institution code and schema from the integration settings. Process checks both values, maps the
 * schema label to a service name and reduces the source to one number per line. A MARC file is
 * converted to mnemonic text by the MARC engine and then scanned by ProcessMnemonicFile; a file of
 * neither type is read as it is. Each number goes through one oclc_api_metadata instance, and
 * failed responses (or every response in debug mode) are written to a temp log that is shown
 * afterwards.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace MarcEdit
{
    public partial class frmOCLCUpdateHoldings : Form
    {
        public frmOCLCUpdateHoldings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When set, the editor's current records are the source instead of the path in
        /// txt_Records; they are saved to a temp file before processing.
        /// </summary>
        public meEditor frmG = null;

        /// <summary>
        /// sValue is shared by both reads: the second GetSettings overwrites it by ref, with
        /// "Library Of Congress" as the schema default.
        /// </summary>
        private void frmOCLCUpdateHoldings_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this);
            string sValue = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "instcode", "", ref sValue);
            this.txt_InstCode.Text = sValue;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "schema", "Library Of Congress", ref sValue);
            this.cmb_schema.Text = sValue;
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The dialog starts in the saved "open" directory, falling back to the user data path; a
        /// blank result (e.g. a cancelled dialog) leaves the current path untouched.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            string sData = "";
            string sDefaultPath = "";


            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sDefaultPath);

            sData = cglobal.mglobal.OpenFile(sDefaultPath, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|Text Files (*.txt)|*.txt|All Files (*.*)|*.*", "mrc", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), false, true);

            if (sData.Trim().Length > 0)
            {
                this.txt_Records.Text = sData;
            }
        }

        /// <summary>
        /// Both validation checks return before any file is touched, so the form stays open for
        /// correction.
        /// </summary>
        private void cmdProcess_Click(object sender, EventArgs e)
        {
            int iProcessed = 0;

            if (this.txt_InstCode.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseError("Institution code must be set");
                return;
            }

            if (this.cmb_schema.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseError("You must select a Classification Schema");
                    return;
            }

            string schema = this.cmb_schema.Text;
            string instCode = this.txt_InstCode.Text;

            // The label is matched case-insensitively. The combo box accepts typed text, so
            // anything that is not one of the seven labels falls to the default: "dewey" becomes
            // LibraryOfCongress, not DeweyDecimal.
            switch (schema.ToLower())
            {
                case "library of congress":
                    schema = "LibraryOfCongress";
                    break;
                case "dewey decimal":
                    schema = "DeweyDecimal";
                    break;
                case "national library of medicine":
                    schema = "NationalLibraryOfMedicine";
                    break;
                case "national agricultural library":
                    schema = "NationalAgriculturalLibrary";
                    break;
                case "government document":
                    schema = "GovernmentDocument";
                    break;
                case "universal decimal":
                    schema = "UniversalDecimal";
                    break;
                case "canadian national library":
                    schema = "CanadianNationalLibrary";
                    break;
                default:
                    schema = "LibraryOfCongress";
                    break;
            }


            string sSource = txt_Records.Text;
            
            //If an editor window is attached, process its records instead
            if (frmG != null)
            {
                // The temp file then goes through the same type detection as a file chosen by the
                // user.
                string sTemp = cglobal.mglobal.GenerateTempFile();
                this.frmG.SaveFile(sTemp, false, false);
                sSource = sTemp;
            }

            string sTempFile = "";

            //Get the recordset...either straight up (if mnemonic) or if marc, convert it
            if (sSource.Trim().Length > 0)
            {
                // IsMARC is tested first. A file that is neither MARC nor mnemonic is taken to be
                // a ready list of numbers, one per line.
                if (cglobal.mglobal.IsMARC(sSource))
                {
                    sTempFile = this.ProcessMARCFile(sSource);
                }
                else if (cglobal.mglobal.IsMnemonicFile(sSource))
                {
                    sTempFile = this.ProcessMnemonicFile(sSource);
                }
                else
                {
                    sTempFile = sSource;
                }

                // A MARC or mnemonic file without OCLC numbers leaves nothing to send.
                if (sTempFile.Length == 0)
                {
                    cglobal.mglobal.RaiseMessage("No OCLC numbers were found in the records.");
                    return;
                }

                string secretKey = "";
                string principalID = "";
                string principalIDNS = "";
                string metadataKey = "";
                string sAuth;

                // The metadata key is decrypted into sAuth, which becomes the first constructor
                // argument; the other three credentials are decrypted in place with the same key.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "metadatakey", "", ref metadataKey);
                sAuth = cglobal.mglobal.Decrypt(metadataKey, "ENCRYPTION_KEY_PLACEHOLDER");

                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "secretkey", "", ref secretKey);
                secretKey = cglobal.mglobal.Decrypt(secretKey, "ENCRYPTION_KEY_PLACEHOLDER");

                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "principalID", "", ref principalID);
                principalID = cglobal.mglobal.Decrypt(principalID, "ENCRYPTION_KEY_PLACEHOLDER");


                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "principalIDNS", "", ref principalIDNS);
                principalIDNS = cglobal.mglobal.Decrypt(principalIDNS, "ENCRYPTION_KEY_PLACEHOLDER");



                // Code page 1252 matches the encoding ProcessMnemonicFile writes its number list
                // in.
                StreamReader SR = new StreamReader(sTempFile, Encoding.GetEncoding(1252));

                oclc_api.oclc_api_metadata oa = new oclc_api.oclc_api_metadata(sAuth, secretKey, principalID, principalIDNS);


                oa.WorldCat_Service_URI = "https://worldcat.org/ih/data";
                


                string sLine = "";
                bool hasErrors = false;
                // The log is written on failures, and on every response when debugging is checked,
                // so it can exist even when all calls succeed.
                string sErrFile = cglobal.mglobal.GenerateTempFile();

                StreamWriter SW = new StreamWriter(sErrFile, false, Encoding.GetEncoding(1252));

                // The status form is shown modelessly. The loop runs synchronously on the UI
                // thread, so the DoEvents calls are what let its caption repaint.
                frmStatus frm = new frmStatus();
                frm.progressBar1.Visible = false;
                frm.lbCaption.Visible = true;
                frm.lbCaption.Text = "Starting Process...";
                Application.DoEvents();
                frm.ShowInTaskbar = true;
                frm.Show();
                while (SR.Peek() > -1)
                {
                    sLine = SR.ReadLine();

                    if (sLine.Trim().Length > 0)
                    {
                        // Strips the prefixes, so "ocm12345678" becomes "12345678"; a line holding
                        // only a prefix ends up empty and is skipped without being counted.
                        sLine = sLine.Replace("ocn", "").Replace("ocm","").Trim();
                        
                        //sLine should be the OCLC Number
                        if (sLine.Trim().Length > 0)
                        {
                            // Blank and prefix-only lines are not counted, so the caption numbers
                            // only the records actually sent.
                            iProcessed++;
                            frm.lbCaption.Text = "Processing Record #" + iProcessed.ToString();
                            Application.DoEvents();

                            // The radio button is read on every record. Each branch logs
                            // LastResponseCode and sets hasErrors on failure, and logs successes
                            // only in debug mode.
                            if (rdAddHolding.Checked == true)
                            {
                                if (oa.WorldCatAddHolding(schema,instCode, sLine) == false)
                                {
                                    SW.WriteLine(oa.LastResponseCode);
                                    if (this.ck_debug.Checked == true)
                                    {
                                        SW.WriteLine("Debugging Info: \n" + oa.Debug_Info);
                                    }

                                    hasErrors = true;
                                }
                                else
                                {
                                    if (this.ck_debug.Checked == true)
                                    {
                                        SW.WriteLine(oa.LastResponseCode);
                                        SW.WriteLine("Debugging Info: \n" + oa.Debug_Info);
                                    }
                                }
                            }
                            else
                            {
                                if (oa.WorldCatDeleteHolding(schema, instCode, sLine) == false)
                                {
                                    SW.WriteLine(oa.LastResponseCode);
                                    if (this.ck_debug.Checked == true)
                                    {
                                        SW.WriteLine("Debugging Info: \n" + oa.Debug_Info);
                                    }

                                    hasErrors = true;
                                }
                                else
                                {
                                    if (this.ck_debug.Checked == true)
                                    {
                                        SW.WriteLine(oa.LastResponseCode);
                                        SW.WriteLine("Debugging Info: \n" + oa.Debug_Info);
                                    }
                                }
                            }
                        }
                    }

                    Application.DoEvents();
                }

                frm.Close();
                SW.Close();
                SR.Close();

                
                // With errors, the log opens in a results window and no completion message
                // appears. Otherwise debug mode shows the log before the message.
                if (hasErrors == true)
                {
                    frmResults rFrmResults = new frmResults();
                    rFrmResults.rEdit.LoadFile(sErrFile, RichTextBoxStreamType.PlainText);
                    rFrmResults.Show();
                }
                else
                {
                    if (ck_debug.Checked == true)
                    {
                        if (File.Exists(sErrFile))
                        {
                            frmResults rFrmResults = new frmResults();
                            rFrmResults.rEdit.LoadFile(sErrFile, RichTextBoxStreamType.PlainText);
                            rFrmResults.Show();
                        }
                    }
                    cglobal.mglobal.RaiseMessage("Holdings data has been processed.");
                }
                
                
                
                // The form closes after any run that reached the service; the earlier returns, and
                // an empty source path, leave it open.
                this.Close();
            }

        }

        /// <summary>
        /// Writes at most one OCLC number per record to a temp file and returns its path, or ""
        /// when none is found. bFoundOCLCNum is reset at each leader line (=LDR or =000). After a
        /// reset, a 001 with an ocn/ocm prefix or the first 035 holding "(OCoLC)" supplies the
        /// number, and later 035 lines of that record are skipped.
        /// </summary>
        private string ProcessMnemonicFile(string sSource)
        {
            string sTemp = cglobal.mglobal.GenerateTempFile();

            string sResult = cglobal.mglobal.GenerateTempFile();
            string sLine = "";
            string sOCLCNum = "";
            bool bFoundOCLCNum = false;
            int iCnt = 0;

            StreamReader SR = new StreamReader(sSource, Encoding.GetEncoding(1252));
            StreamWriter SW = new StreamWriter(sResult, false, Encoding.GetEncoding(1252));

            while (SR.Peek() > -1)
            {
                sLine = SR.ReadLine();
                if (sLine.Trim().Length > 0)
                {
                    //I'm assuming that we can trust that the ocn source is "OCoLC"
                    if (sLine.ToLower().StartsWith("=ldr") || sLine.StartsWith("=000")) { bFoundOCLCNum = false; }

                    if (sLine.StartsWith("=001"))
                    {
                        // Skips the tag and the two indicator characters after it, so "=001
                        // ocm12345678" yields "ocm12345678". A 001 without either prefix is
                        // ignored, which leaves the 035 lines to supply the number.
                        sOCLCNum = sLine.Substring(6);
                        if (sOCLCNum.StartsWith("ocn") || sOCLCNum.StartsWith("ocm"))
                        {
                            sOCLCNum = sOCLCNum.Replace("ocn", "").Replace("ocm", "");
                            SW.WriteLine(sOCLCNum);

                            iCnt++;
                            bFoundOCLCNum = true;
                        }
                    }
                    else if (sLine.StartsWith("=035") && bFoundOCLCNum == false)
                    {
                        if (sLine.IndexOf("(OCoLC)") > -1)
                        {
                            // Keeps everything from the marker to the end of the line, so "=035
                            // \\$a(OCoLC)12345" yields "12345".
                            sOCLCNum = sLine.Substring(sLine.IndexOf("(OCoLC)"));
                            sOCLCNum = sOCLCNum.Replace("(OCoLC)", "");
                            sOCLCNum = sOCLCNum.Trim();
                            SW.WriteLine(sOCLCNum);
                            iCnt++;
                            bFoundOCLCNum = true;
                        }
                    }
                }
            }

            SW.Close();
            SR.Close();

            // The caller treats "" as "no OCLC numbers found" and stops before contacting the
            // service.
            if (iCnt == 0) { return ""; }

            return sResult;

        }

        /// <summary>
        /// Converts binary MARC to mnemonic text with the MARC engine, then reuses
        /// ProcessMnemonicFile. A ReadMarc return above zero counts as success; any other value
        /// returns "", which the caller reports as no numbers found.
        /// </summary>
        private string ProcessMARCFile(string sSource)
        {
            string sTemp = cglobal.mglobal.GenerateTempFile();

            mengine60.mengine60 mMaker = cglobal.mglobal.CreateMARCEngine();

            int iRet = 0;

            int iRecords = 0;
            iRet = mMaker.ReadMarc(ref sSource, ref sTemp, out iRecords);

            if (iRet > 0)
            {
                //Passes through mnemonic subroutine.
                string result = this.ProcessMnemonicFile(sTemp);
                try
                {
                    // Only the intermediate mnemonic file is removed; the number list lives in a
                    // separate temp file, so a failed delete is ignored.
                    File.Delete(sTemp);
                }
                catch { }

                return result;
            }
            else
            {
                return "";
            }
        }

        private void txt_Records_TextChanged(object sender, EventArgs e)
        {

        }

        private void txt_Records_DragEnter(object sender, DragEventArgs e)
        {
            // Any drag over the box is accepted as a copy; the data's format is checked only on
            // drop.
            e.Effect = DragDropEffects.Copy;
        }

        private void txt_Records_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is used; a drop with no "FileName" data does nothing.
            string[] files = (string[])e.Data.GetData("FileName");
            if (files == null || files.Length == 0) { return; }
            string sFileName = files[0];

            if (cglobal.IsWindows == true)
            {
                // On Windows the dropped path is passed through ToLongName before it is shown.
                sFileName = cglobal.mglobal.ToLongName(sFileName);
            }

            this.txt_Records.Text = sFileName;
        }
    }
}
