/*
 * Checks the web addresses held in chosen subfields of a record file. A binary MARC source is
 * first read into a mnemonic temp file, and the field list is parsed into tag and subfield-code
 * pairs. Every line is then scanned, counting records at each leader line. Each matching subfield
 * is sent to Check as a HEAD request, and its status is added to an in-memory report. The report
 * is written to the save file only after all checks end, and then shown in a results window. The
 * controls are built in code, with Row laying out each label, box and button line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Validate URLs: reads a MARC or mnemonic file, asks each URL in the chosen fields (856$u by
    /// default) for its status and writes a tab-separated report (record, field, URL, status),
    /// which is also shown in a results window.
    /// </summary>
    public class frmVURL : Form
    {
        private Label lbSource, lbSave, lbFields, lbStatus;
        private TextBox txtSource, txtSave, txtFields;
        private Button cmdSource, cmdSave, cmdProcess, cmdClose;

        public frmVURL()
        {
            InitializeComponent();
        }

        private void frmVURL_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this);
        }

        private void cmdSource_Click(object sender, EventArgs e)
        {
            string path = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref path);
            string file = cglobal.mglobal.OpenFile(path, "MARC File (*.mrc)|*.mrc|MARC Text File (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrc", "Open File");
            if (file.Trim().Length > 0)
                txtSource.Text = file;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            string path = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref path);
            string file = cglobal.mglobal.SaveFile(path, "Text File (*.txt)|*.txt|All Files (*.*)|*.*", ".txt", "Save Report");
            if (file.Trim().Length > 0)
                txtSave.Text = file;
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            // Processing stops when ValidateInput rejects the source and save paths.
            if (!cglobal.mglobal.ValidateInput(txtSource.Text, txtSave.Text, true))
                return;

            string source = txtSource.Text;
            if (cglobal.mglobal.IsMARC(source))
            {
                string temp = cglobal.mglobal.GenerateTempFile("");
                int count = 0;
                cglobal.mglobal.CreateMARCEngine().ReadMarc(ref source, ref temp, out count);
                source = temp;
            }

            // Field specifications such as "856$u" or "856u", separated by commas or blanks.
            var wanted = new List<KeyValuePair<string, char>>();
            // Specs are split on commas, blanks or semicolons, and "$" is removed. The first three
            // characters are the tag and the fourth the code: "856$u" gives ("856", 'u'). A bare
            // "856" is ignored, and characters past the fourth are ignored too.
            foreach (string spec in txtFields.Text.Split(new[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string s = spec.Replace("$", "");
                if (s.Length >= 4)
                    wanted.Add(new KeyValuePair<string, char>(s.Substring(0, 3), s[3]));
            }

            var report = new StringBuilder();
            int record = 0, checkedUrls = 0, failed = 0;
            foreach (string line in File.ReadAllLines(source, new UTF8Encoding(false)))
            {
                // Each leader line starts a new record, so the report numbers records from 1.
                // Lines before the first leader get 0.
                if (line.StartsWith("=LDR"))
                    record++;
                if (line.Length < 7 || line[0] != '=')
                    continue;
                string tag = line.Substring(1, 3);
                // Element 0 holds the indicators; later elements start with their subfield code.
                string[] subfields = line.Substring(6).Split('$');
                for (int i = 1; i < subfields.Length; i++)
                {
                    if (subfields[i].Length < 2 || !wanted.Exists(w => w.Key == tag && w.Value == subfields[i][0]))
                        continue;
                    // The text {dollar} in the data is turned back into "$" before the URL is
                    // checked.
                    string url = subfields[i].Substring(1).Replace("{dollar}", "$").Trim();
                    string status = Check(url);
                    checkedUrls++;
                    // Only 2xx and 3xx statuses count as reachable. Redirects are not followed, so
                    // a 301 or 302 counts as reachable. "Not reachable" and "Not a valid URL"
                    // results count as failed.
                    if (!status.StartsWith("2") && !status.StartsWith("3"))
                        failed++;
                    report.Append(record).Append('\t').Append(tag).Append('\t').Append(url).Append('\t').Append(status).Append("\r\n");
                    lbStatus.Text = "Record " + record + ": " + checkedUrls + " URLs checked";
                    // DoEvents lets the status label repaint, and other window events run, during
                    // this long loop.
                    Application.DoEvents();
                }
            }

            File.WriteAllText(txtSave.Text, report.ToString(), new UTF8Encoding(false));
            lbStatus.Text = checkedUrls + " URLs checked, " + failed + " not reachable.";
            frmResults results = new frmResults();
            // The report's CRLF line ends are turned into single newlines for the results text
            // box.
            results.rEdit.Text = lbStatus.Text + "\n" + report.ToString().Replace("\r\n", "\n");
            results.Show();
        }

        /// <summary>The HTTP status of a URL ("200 OK"), or the reason it could not be reached.</summary>
        private string Check(string url)
        {
            try
            {
                // WebRequest.Create throws on a malformed address. A non-HTTP scheme fails the
                // cast. Both land in the last catch as "Not a valid URL".
                var request = (HttpWebRequest)WebRequest.Create(url);
                // HEAD asks for the status without the body. A server that gives no answer within
                // 30 seconds times out.
                request.Method = "HEAD";
                request.Timeout = 30000;
                request.AllowAutoRedirect = false;
                request.UserAgent = cglobal.HTTPUSERAGENT;
                // The global proxy is used only when one is set.
                if (cglobal.PublicProxy != null)
                    request.Proxy = cglobal.PublicProxy;
                using (var response = (HttpWebResponse)request.GetResponse())
                    return ((int)response.StatusCode) + " " + response.StatusDescription;
            }
            catch (WebException ex)
            {
                // HTTP error statuses such as 404 arrive as a WebException carrying the response,
                // and they are reported like a success. Failures without a response, such as a
                // timeout or unknown host, report the exception message.
                var response = ex.Response as HttpWebResponse;
                if (response != null)
                    return ((int)response.StatusCode) + " " + response.StatusDescription;
                return "Not reachable: " + ex.Message;
            }
            catch (Exception ex)
            {
                return "Not a valid URL: " + ex.Message;
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lbSource = new Label(); this.txtSource = new TextBox(); this.cmdSource = new Button();
            this.lbSave = new Label(); this.txtSave = new TextBox(); this.cmdSave = new Button();
            this.lbFields = new Label(); this.txtFields = new TextBox();
            this.lbStatus = new Label();
            this.cmdProcess = new Button(); this.cmdClose = new Button();
            this.SuspendLayout();
            Row(this.lbSource, "lbSource", "Source File:", this.txtSource, "txtSource", this.cmdSource, "cmdSource", 12);
            this.cmdSource.Click += new EventHandler(this.cmdSource_Click);
            Row(this.lbSave, "lbSave", "Save Report:", this.txtSave, "txtSave", this.cmdSave, "cmdSave", 44);
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            Row(this.lbFields, "lbFields", "URL Fields:", this.txtFields, "txtFields", null, null, 76);
            this.txtFields.Text = "856$u";
            this.lbStatus.Location = new Point(12, 112);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new Size(300, 36);
            this.cmdProcess.Location = new Point(318, 112);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new Size(90, 26);
            this.cmdProcess.Text = "&Validate";
            this.cmdProcess.Click += new EventHandler(this.cmdProcess_Click);
            this.cmdClose.Location = new Point(414, 112);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(90, 26);
            this.cmdClose.Text = "&Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.Controls.AddRange(new Control[] { this.lbStatus, this.cmdProcess, this.cmdClose });
            this.ClientSize = new Size(516, 154);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVURL";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Validate URLs";
            this.Load += new EventHandler(this.frmVURL_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Lays out one row at height y. The label sits 3 pixels lower to line up with the box
        /// text. The box widens to 400 when there is no picker button, and the button sits 1 pixel
        /// higher.
        /// </summary>
        private void Row(Label label, string labelName, string text, TextBox box, string boxName, Button button, string buttonName, int y)
        {
            label.Location = new Point(12, y + 3);
            label.Name = labelName;
            label.Size = new Size(90, 18);
            label.Text = text;
            box.Location = new Point(104, y);
            box.Name = boxName;
            box.Size = new Size(button == null ? 400 : 364, 22);
            this.Controls.Add(label);
            this.Controls.Add(box);
            if (button == null)
                return;
            button.Location = new Point(472, y - 1);
            button.Name = buttonName;
            button.Size = new Size(32, 24);
            button.Text = "...";
            this.Controls.Add(button);
        }
    }
}
