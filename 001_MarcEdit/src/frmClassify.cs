using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace MarcEdit
{
    /// <summary>
    /// Call number suggestions from OCLC's Classify service: the Dewey (082) and LC (050) numbers
    /// most used for the work found by ISBN, OCLC number or title and author. Opened from an
    /// editor, it reads those from the record at the caret and can add the numbers to it.
    /// </summary>
    public class frmClassify : Form
    {
        private const string CLASSIFY_URI = "http://classify.oclc.org/classify2/Classify";
        private meEditor pEditor = null;
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private TextBox txtISBN;
        private TextBox txtOCLC;
        private TextBox txtTitle;
        private TextBox txtAuthor;
        private TextBox txtDDC;
        private TextBox txtLCC;
        private Button cmdLookup;
        private Button cmdInsert;
        private Button cmdClose;
        private Label lbStatus;

        public frmClassify()
        {
            InitializeComponent();
            cmdInsert.Visible = false;
        }

        public frmClassify(meEditor editor) : this()
        {
            pEditor = editor;
            cmdInsert.Visible = editor != null;
            if (editor != null)
                ReadRecord();
        }

        private void frmClassify_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this);
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The mnemonic record around the caret: from the line after the blank line before it to
        /// the blank line after it.
        /// </summary>
        private void RecordBounds(string text, int caret, out int start, out int end)
        {
            caret = Math.Min(Math.Max(caret, 0), text.Length);
            int before = text.LastIndexOf("\n\n", Math.Max(caret - 1, 0));
            start = before < 0 ? 0 : before + 2;
            end = text.IndexOf("\n\n", caret);
            if (end < 0)
                end = text.Length;
        }

        private void ReadRecord()
        {
            string text = pEditor.MarcEditor.Text.Replace("\r\n", "\n");
            int start, end;
            RecordBounds(text, pEditor.MarcEditor.SelectionStart, out start, out end);
            foreach (string line in text.Substring(start, end - start).Split('\n'))
            {
                if (line.StartsWith("=020") && txtISBN.Text.Length == 0)
                    txtISBN.Text = Subfield(line, 'a').Split(' ')[0];
                else if (line.StartsWith("=001") && line.Length > 6)
                    txtOCLC.Text = line.Substring(6).Replace("ocm", "").Replace("ocn", "").Trim();
                else if (line.StartsWith("=245"))
                    txtTitle.Text = Subfield(line, 'a').Trim(" /:;,.".ToCharArray());
                else if (line.StartsWith("=100") || line.StartsWith("=110"))
                    txtAuthor.Text = Subfield(line, 'a').Trim(" ,.".ToCharArray());
            }
        }

        private static string Subfield(string line, char code)
        {
            foreach (string part in line.Split('$'))
            {
                if (part.Length > 0 && part[0] == code)
                    return part.Substring(1);
            }
            return "";
        }

        private void cmdLookup_Click(object sender, EventArgs e)
        {
            // One identifier is enough: the ISBN, else the OCLC number, else title and author.
            string query;
            if (txtISBN.Text.Trim().Length > 0)
                query = "isbn=" + Uri.EscapeDataString(txtISBN.Text.Trim());
            else if (txtOCLC.Text.Trim().Length > 0)
                query = "oclc=" + Uri.EscapeDataString(txtOCLC.Text.Trim());
            else
                query = (txtTitle.Text.Trim().Length > 0 ? "title=" + Uri.EscapeDataString(txtTitle.Text.Trim()) + "&" : "") +
                    (txtAuthor.Text.Trim().Length > 0 ? "author=" + Uri.EscapeDataString(txtAuthor.Text.Trim()) : "");
            txtDDC.Text = "";
            txtLCC.Text = "";
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(oclc_api.ServiceHost.Resolve(CLASSIFY_URI) + "?" + query.TrimEnd('&') + "&summary=true");
                if (cglobal.PublicProxy != null)
                    req.Proxy = cglobal.PublicProxy;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                using (WebResponse resp = req.GetResponse())
                using (StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                    doc.LoadXml(sr.ReadToEnd());
                XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("c", "http://classify.oclc.org");
                XmlElement code = (XmlElement)doc.SelectSingleNode("//c:response", ns);
                XmlElement ddc = (XmlElement)doc.SelectSingleNode("//c:recommendations/c:ddc/c:mostPopular", ns);
                XmlElement lcc = (XmlElement)doc.SelectSingleNode("//c:recommendations/c:lcc/c:mostPopular", ns);
                txtDDC.Text = ddc == null ? "" : ddc.GetAttribute("sfa");
                txtLCC.Text = lcc == null ? "" : lcc.GetAttribute("sfa");
                string c = code == null ? "" : code.GetAttribute("code");
                lbStatus.Text = c == "0" || c == "2" ? "One work found." : c == "4" ? "Several works found; the numbers used most are shown." : "No work found (" + c + ").";
            }
            catch (Exception err)
            {
                lbStatus.Text = err.Message;
            }
        }

        /// <summary>
        /// Adds the suggested numbers to the record at the caret as 082 04 and 050 _4, before its
        /// first field from 1XX on.
        /// </summary>
        private void cmdInsert_Click(object sender, EventArgs e)
        {
            string fields = (txtLCC.Text.Length > 0 ? "=050  \\4$a" + txtLCC.Text + "\n" : "") +
                (txtDDC.Text.Length > 0 ? "=082  04$a" + txtDDC.Text + "\n" : "");
            if (fields.Length == 0)
                return;
            string text = pEditor.MarcEditor.Text.Replace("\r\n", "\n");
            int start, end;
            RecordBounds(text, pEditor.MarcEditor.SelectionStart, out start, out end);
            Match m = Regex.Match(text.Substring(start, end - start), "^=[1-9]", RegexOptions.Multiline);
            int at = m.Success ? start + m.Index : end;
            if (!m.Success && at > 0 && text[at - 1] != '\n')
                fields = "\n" + fields.TrimEnd('\n');
            pEditor.MarcEditor.Text = text.Insert(at, fields);
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private TextBox Field(Label label, string caption, int top, string name)
        {
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, top + 3);
            label.Text = caption;
            TextBox box = new TextBox();
            box.Name = name;
            box.Location = new System.Drawing.Point(120, top);
            box.Size = new System.Drawing.Size(300, 22);
            this.Controls.Add(label);
            this.Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.cmdLookup = new Button();
            this.cmdInsert = new Button();
            this.cmdClose = new Button();
            this.lbStatus = new Label();
            this.SuspendLayout();
            this.txtISBN = Field(this.label1, "ISBN:", 12, "txtISBN");
            this.txtOCLC = Field(this.label2, "OCLC number:", 40, "txtOCLC");
            this.txtTitle = Field(this.label3, "Title:", 68, "txtTitle");
            this.txtAuthor = Field(this.label4, "Author:", 96, "txtAuthor");
            this.txtDDC = Field(this.label5, "Dewey (082):", 140, "txtDDC");
            this.txtLCC = Field(this.label6, "LC (050):", 168, "txtLCC");
            //
            // lbStatus
            //
            this.lbStatus.Location = new System.Drawing.Point(12, 200);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(408, 22);
            //
            // cmdLookup
            //
            this.cmdLookup.Location = new System.Drawing.Point(120, 228);
            this.cmdLookup.Name = "cmdLookup";
            this.cmdLookup.Size = new System.Drawing.Size(96, 28);
            this.cmdLookup.Text = "Look up";
            this.cmdLookup.Click += new EventHandler(this.cmdLookup_Click);
            //
            // cmdInsert
            //
            this.cmdInsert.Location = new System.Drawing.Point(222, 228);
            this.cmdInsert.Name = "cmdInsert";
            this.cmdInsert.Size = new System.Drawing.Size(96, 28);
            this.cmdInsert.Text = "Add to record";
            this.cmdInsert.Click += new EventHandler(this.cmdInsert_Click);
            //
            // cmdClose
            //
            this.cmdClose.Location = new System.Drawing.Point(324, 228);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(96, 28);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            //
            // frmClassify
            //
            this.ClientSize = new System.Drawing.Size(434, 268);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.cmdLookup);
            this.Controls.Add(this.cmdInsert);
            this.Controls.Add(this.cmdClose);
            this.AcceptButton = this.cmdLookup;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmClassify";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Classify: Call Number Suggestions";
            this.Load += new EventHandler(this.frmClassify_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
