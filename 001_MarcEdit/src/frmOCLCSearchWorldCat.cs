/*
 * Runs a WorldCat search on the chosen index and lists up to 50 matches with their 001, 245 $a and
 * main entry $a. Each result's MARCXML is kept in the records list at the same position as its
 * row. Download wraps the checked records in a MARCXML collection and converts it through the MARC
 * engine to binary, then to MARC text. That text is appended to the attached editor or saved to a
 * file. A search must run before Download, which reads only the records gathered by the last
 * search.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace MarcEdit
{
    /// <summary>
    /// Searches WorldCat (Search API) by keyword, title, author, ISBN or OCLC number, lists the
    /// records found, and adds the checked ones to the editor that opened the form (or saves them
    /// to a MARC text file when no editor is attached).
    /// </summary>
    public class frmOCLCSearchWorldCat : Form
    {
        private const string MARC_NS = "http://www.loc.gov/MARC21/slim";
        private IContainer components = null;
        private Label label1;
        private TextBox txtSearch;
        private ComboBox cmbIndex;
        private Button cmdSearch;
        private ListView lstResults;
        private Button cmdDownload;
        private Button cmdClose;
        private Label lbStatus;
        /// <summary>
        /// Holds each result's record XML at the same index as its row in lstResults. Both are
        /// cleared together before each search, so the indexes stay aligned.
        /// </summary>
        private List<string> records = new List<string>();

        /// <summary>The editor the downloaded records are added to.</summary>
        public meEditor FrmG { get; set; }

        public frmOCLCSearchWorldCat()
        {
            InitializeComponent();
        }

        private void frmOCLCSearchWorldCat_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this);
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            if (txtSearch.Text.Trim().Length == 0)
                return;
            // Ordered to match the cmbIndex items, so the combo's selected index picks the query
            // type.
            oclc_api.oclc_api_search.Query_Type[] types = {
                oclc_api.oclc_api_search.Query_Type.Keyword, oclc_api.oclc_api_search.Query_Type.TITLE,
                oclc_api.oclc_api_search.Query_Type.AUTHOR, oclc_api.oclc_api_search.Query_Type.ISBN,
                oclc_api.oclc_api_search.Query_Type.OCLCNumber };
            oclc_api.oclc_api_search search = new oclc_api.oclc_api_search(cglobal.mglobal.LoadOCLCCurrentProfile("").metadata_key);
            search.SetProxy = cglobal.PublicProxy;
            // Math.Max turns a selected index of -1 into 0 (Keyword). The extra parameter caps the
            // reply at 50 records.
            string sXML = search.SearchWorldCatMulti(new string[] { txtSearch.Text.Trim() },
                new oclc_api.oclc_api_search.Query_Type[] { types[Math.Max(0, cmbIndex.SelectedIndex)] }, "", "&maximumRecords=50");

            // Cleared before parsing, so a failed search leaves an empty list rather than the old
            // results.
            lstResults.Items.Clear();
            records.Clear();
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external references in the reply are not fetched while
                // loading.
                doc.XmlResolver = null;
                doc.LoadXml(sXML);
                XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("marc", MARC_NS);
                // Matches records at any depth, whatever wrapper the reply puts around them.
                foreach (XmlElement rec in doc.SelectNodes("//marc:record", ns))
                {
                    records.Add(rec.OuterXml);
                    ListViewItem item = new ListViewItem(Value(rec, ns, "marc:controlfield[@tag='001']"));
                    item.SubItems.Add(Value(rec, ns, "marc:datafield[@tag='245']/marc:subfield[@code='a']"));
                    // Takes the first of 100, 110 or 111 in document order, whichever is present.
                    item.SubItems.Add(Value(rec, ns, "marc:datafield[@tag='100' or @tag='110' or @tag='111']/marc:subfield[@code='a']"));
                    lstResults.Items.Add(item);
                }
                lbStatus.Text = records.Count.ToString() + " records found.";
            }
            catch (XmlException)
            {
                // A reply that is not well-formed XML, such as an error page or empty text, lands
                // here with the list left empty.
                lbStatus.Text = "No results returned. " + search.LastError;
            }
        }

        /// <summary>
        /// Returns the trimmed text of the first node under rec that matches xpath, or an empty
        /// string when none matches.
        /// </summary>
        private static string Value(XmlElement rec, XmlNamespaceManager ns, string xpath)
        {
            XmlNode n = rec.SelectSingleNode(xpath, ns);
            return n == null ? "" : n.InnerText.Trim();
        }

        private void cmdDownload_Click(object sender, EventArgs e)
        {
            StringBuilder collection = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<collection xmlns=\"" + MARC_NS + "\">");
            int iCount = 0;
            foreach (ListViewItem item in lstResults.Items)
            {
                if (item.Checked)
                {
                    // item.Index is the row position, which lines up with records because both
                    // were filled in the same loop.
                    collection.Append(records[item.Index]);
                    iCount++;
                }
            }
            // Nothing is written or converted unless at least one row is checked.
            if (iCount == 0)
            {
                cglobal.mglobal.RaiseMessage("Check the records to download.");
                return;
            }
            collection.Append("</collection>");

            string sXML = cglobal.mglobal.GenerateTempFile();
            string sMARC = cglobal.mglobal.GenerateTempFile();
            string sText = cglobal.mglobal.GenerateTempFile();
            File.WriteAllText(sXML, collection.ToString(), new UTF8Encoding(false));
            mengine60.mengine60 engine = cglobal.mglobal.CreateMARCEngine();
            int iError = 0;
            // Two passes turn MARCXML into binary MARC, then binary MARC into MARC text, which is
            // read back as UTF-8.
            engine.ReadMARCXMLtoMARC(ref sXML, ref sMARC, out iError);
            engine.ReadMarc(ref sMARC, ref sText, out iError);
            string sRecords = File.ReadAllText(sText, Encoding.UTF8);

            if (FrmG != null)
            {
                // The records go after the editor's last record, a blank line apart.
                RichTextBox rEdit = FrmG.MarcEditor;
                // Separator examples: an empty editor, or text ending in "\n\n", gets none. Text
                // ending in one "\n" gets one more. Any other ending gets two.
                string sep = rEdit.TextLength == 0 || rEdit.Text.EndsWith("\n\n") ? "" : (rEdit.Text.EndsWith("\n") ? "\n" : "\n\n");
                // CRLF line ends in the converted text are reduced to LF before appending, so the
                // next separator check sees plain "\n" endings.
                rEdit.AppendText(sep + sRecords.Replace("\r\n", "\n"));
            }
            else
            {
                string sPath = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref sPath);
                sPath = cglobal.mglobal.SaveFile(sPath, "MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", "mrk", "Save File");
                // A cancelled dialog saves nothing; the temporary files are deleted either way.
                if (sPath.Trim().Length > 0)
                    File.Copy(sText, sPath, true);
            }

            // Each delete is tried on its own, so one failure does not stop the others.
            foreach (string f in new string[] { sXML, sMARC, sText })
            {
                try { File.Delete(f); }
                catch { }
            }
            lbStatus.Text = iCount.ToString() + " records downloaded.";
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
            this.txtSearch = new TextBox();
            this.cmbIndex = new ComboBox();
            this.cmdSearch = new Button();
            this.lstResults = new ListView();
            this.cmdDownload = new Button();
            this.cmdClose = new Button();
            this.lbStatus = new Label();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Search WorldCat:";
            //
            // txtSearch
            //
            this.txtSearch.Location = new System.Drawing.Point(12, 32);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(360, 22);
            //
            // cmbIndex
            //
            this.cmbIndex.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbIndex.Items.AddRange(new object[] { "Keyword", "Title", "Author", "ISBN", "OCLC Number" });
            this.cmbIndex.Location = new System.Drawing.Point(380, 32);
            this.cmbIndex.Name = "cmbIndex";
            this.cmbIndex.Size = new System.Drawing.Size(120, 24);
            this.cmbIndex.SelectedIndex = 0;
            //
            // cmdSearch
            //
            this.cmdSearch.Location = new System.Drawing.Point(508, 30);
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(90, 28);
            this.cmdSearch.Text = "Search";
            this.cmdSearch.Click += new EventHandler(this.cmdSearch_Click);
            //
            // lstResults
            //
            this.lstResults.CheckBoxes = true;
            this.lstResults.Columns.Add("OCLC #", 100);
            this.lstResults.Columns.Add("Title", 300);
            this.lstResults.Columns.Add("Author", 170);
            this.lstResults.FullRowSelect = true;
            this.lstResults.Location = new System.Drawing.Point(12, 66);
            this.lstResults.Name = "lstResults";
            this.lstResults.Size = new System.Drawing.Size(586, 260);
            this.lstResults.View = View.Details;
            //
            // lbStatus
            //
            this.lbStatus.Location = new System.Drawing.Point(12, 338);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(380, 24);
            //
            // cmdDownload
            //
            this.cmdDownload.Location = new System.Drawing.Point(400, 334);
            this.cmdDownload.Name = "cmdDownload";
            this.cmdDownload.Size = new System.Drawing.Size(100, 28);
            this.cmdDownload.Text = "Download";
            this.cmdDownload.Click += new EventHandler(this.cmdDownload_Click);
            //
            // cmdClose
            //
            this.cmdClose.Location = new System.Drawing.Point(508, 334);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(90, 28);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            //
            // frmOCLCSearchWorldCat
            //
            this.ClientSize = new System.Drawing.Size(610, 374);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.cmbIndex);
            this.Controls.Add(this.cmdSearch);
            this.Controls.Add(this.lstResults);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.cmdDownload);
            this.Controls.Add(this.cmdClose);
            this.AcceptButton = this.cmdSearch;
            this.Name = "frmOCLCSearchWorldCat";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Search WorldCat";
            this.Load += new EventHandler(this.frmOCLCSearchWorldCat_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
