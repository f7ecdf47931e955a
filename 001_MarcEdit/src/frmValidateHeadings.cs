using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Checks the name and subject headings (1XX, 600-651, 7XX) of a file, or of the editor's
    /// records when opened from the editor ("[MarcEditor]"), against the Library of Congress
    /// label service: a heading the service redirects to an authority is valid, one it does not
    /// know is listed as not found. The service base is the setting validate_headings_url.
    /// </summary>
    public partial class frmValidateHeadings : Form
    {
        public meEditor MarcEditor_Window;

        private static readonly string[] NameTags = { "100", "110", "111", "130", "600", "610", "611", "630", "700", "710", "711", "730" };

        public frmValidateHeadings()
        {
            InitializeComponent();
        }

        /// <summary>The heading of a field: its subfields, subdivisions ($v $x $y $z) joined by "--".</summary>
        internal static string Heading(string line)
        {
            StringBuilder sb = new StringBuilder();
            string data = line.Length > 6 ? line.Substring(6) : "";
            string[] parts = data.Split('$');
            for (int i = 1; i < parts.Length; i++)
            {
                if (parts[i].Length < 2 || "abcdqtvxyz".IndexOf(parts[i][0]) < 0) continue;
                string v = parts[i].Substring(1).Trim();
                if (sb.Length > 0) sb.Append("vxyz".IndexOf(parts[i][0]) > -1 ? "--" : " ");
                sb.Append(v);
            }
            return sb.ToString().TrimEnd('.', ',', ' ');
        }

        /// <summary>True when the label service knows the heading (it answers with a redirect).</summary>
        private static bool IsKnown(string sBase, string sScheme, string sHeading)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sBase + sScheme + "/label/" + Uri.EscapeDataString(sHeading));
            request.AllowAutoRedirect = false;
            request.UserAgent = cglobal.HTTPUSERAGENT;
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    return (int)response.StatusCode >= 300 && (int)response.StatusCode < 400;
            }
            catch (WebException)
            {
                return false;
            }
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            string path = cglobal.mglobal.OpenFile(cglobal.mglobal.UserDataPath(), "MARC Files (*.mrc;*.mrk)|*.mrc;*.mrk|All Files (*.*)|*.*", "*.mrk", "Open File");
            if (path.Length > 0) txt_Source.Text = path;
        }

        private void cmdValidate_Click(object sender, EventArgs e)
        {
            string source = txt_Source.Text;
            if (MarcEditor_Window != null)
            {
                source = cglobal.mglobal.GenerateTempFile();
                MarcEditor_Window.SaveFile(source, false, false);
            }
            if (!File.Exists(source)) return;
            string baseUrl = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "validate_headings_url", "https://id.loc.gov/authorities/", ref baseUrl);

            StringBuilder report = new StringBuilder();
            int checkedCount = 0, notFound = 0, record = 0;
            this.Cursor = Cursors.WaitCursor;
            foreach (List<string> rec in frmSelectMARCRecords.MnemonicRecords(frmSelectMARCRecords.AsMnemonic(source), Encoding.UTF8))
            {
                record++;
                foreach (string line in rec)
                {
                    string tag = line.Length > 4 ? line.Substring(1, 3) : "";
                    bool subject = tag == "650" || tag == "651";
                    if (!subject && Array.IndexOf(NameTags, tag) < 0) continue;
                    string heading = Heading(line);
                    if (heading.Length == 0) continue;
                    checkedCount++;
                    // Subject headings, and names with subject subdivisions, are in the subject list.
                    if (!IsKnown(baseUrl, subject || heading.Contains("--") ? "subjects" : "names", heading))
                    {
                        notFound++;
                        report.Append("Record ").Append(record).Append(" (").Append(frmSelectMARCRecords.FirstValue(rec, "001", ' ')).Append(") ").Append(tag).Append(": ").Append(heading).Append(Environment.NewLine);
                    }
                }
            }
            this.Cursor = Cursors.Default;
            txtResults.Text = checkedCount + " heading(s) checked, " + notFound + " not found." + Environment.NewLine + report.ToString();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
