/*
 * Looks up a term over SRU and lets the user pick one authority heading for the individual record
 * editor. Search builds an SRU client from the two text boxes, loads each MARCXML record it
 * returns, and adds the first 1xx field of each record to the list as a "$a...$x..." string. Use,
 * or a double-click on the list, copies the selected string into the editor's Query_String and
 * closes the window. Whoever opens the window has to set gobjInd before Use is pressed.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace MarcEdit
{
    /// <summary>
    /// Term lookup for the individual record editor: searches a terminology service over SRU
    /// (base URL typed in the window) for the term entered, lists the headings of the authority
    /// records returned (their 1xx field, as "$a...$x..."), and hands the chosen heading to the
    /// caller's Query_String.
    /// </summary>
    public class frmTermSearch : Form
    {
        /// <summary>
        /// Editor that receives the chosen heading; nothing in this class assigns it.
        /// </summary>
        internal frmIndividual_Editor gobjInd;
        private Label lb_server;
        internal TextBox txt_server;
        private Label lb_term;
        internal TextBox txt_term;
        internal Button cmd_search;
        internal ListBox lst_terms;
        internal Button cmd_use;
        private Button cmd_close;

        public frmTermSearch()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lb_server = new Label();
            this.txt_server = new TextBox();
            this.lb_term = new Label();
            this.txt_term = new TextBox();
            this.cmd_search = new Button();
            this.lst_terms = new ListBox();
            this.cmd_use = new Button();
            this.cmd_close = new Button();
            this.SuspendLayout();
            // 
            // lb_server
            // 
            this.lb_server.AutoSize = true;
            this.lb_server.Location = new System.Drawing.Point(8, 12);
            this.lb_server.Name = "lb_server";
            this.lb_server.Text = "Service (SRU):";
            // 
            // txt_server
            // 
            this.txt_server.Location = new System.Drawing.Point(100, 8);
            this.txt_server.Name = "txt_server";
            this.txt_server.Size = new System.Drawing.Size(300, 20);
            this.txt_server.TabIndex = 0;
            // 
            // lb_term
            // 
            this.lb_term.AutoSize = true;
            this.lb_term.Location = new System.Drawing.Point(8, 40);
            this.lb_term.Name = "lb_term";
            this.lb_term.Text = "Term:";
            // 
            // txt_term
            // 
            this.txt_term.Location = new System.Drawing.Point(100, 36);
            this.txt_term.Name = "txt_term";
            this.txt_term.Size = new System.Drawing.Size(220, 20);
            this.txt_term.TabIndex = 1;
            // 
            // cmd_search
            // 
            this.cmd_search.Location = new System.Drawing.Point(326, 34);
            this.cmd_search.Name = "cmd_search";
            this.cmd_search.Size = new System.Drawing.Size(74, 24);
            this.cmd_search.TabIndex = 2;
            this.cmd_search.Text = "Search";
            this.cmd_search.Click += new EventHandler(this.cmd_search_Click);
            // 
            // lst_terms
            // 
            this.lst_terms.Location = new System.Drawing.Point(8, 66);
            this.lst_terms.Name = "lst_terms";
            this.lst_terms.Size = new System.Drawing.Size(392, 160);
            this.lst_terms.TabIndex = 3;
            this.lst_terms.DoubleClick += new EventHandler(this.cmd_use_Click);
            // 
            // cmd_use
            // 
            this.cmd_use.Location = new System.Drawing.Point(246, 234);
            this.cmd_use.Name = "cmd_use";
            this.cmd_use.Size = new System.Drawing.Size(74, 24);
            this.cmd_use.TabIndex = 4;
            this.cmd_use.Text = "Use";
            this.cmd_use.Click += new EventHandler(this.cmd_use_Click);
            // 
            // cmd_close
            // 
            this.cmd_close.Location = new System.Drawing.Point(326, 234);
            this.cmd_close.Name = "cmd_close";
            this.cmd_close.Size = new System.Drawing.Size(74, 24);
            this.cmd_close.TabIndex = 5;
            this.cmd_close.Text = "Close";
            this.cmd_close.Click += new EventHandler(this.cmd_close_Click);
            // 
            // frmTermSearch
            // 
            this.AcceptButton = this.cmd_search;
            this.ClientSize = new System.Drawing.Size(408, 266);
            this.Controls.Add(this.lb_server);
            this.Controls.Add(this.txt_server);
            this.Controls.Add(this.lb_term);
            this.Controls.Add(this.txt_term);
            this.Controls.Add(this.cmd_search);
            this.Controls.Add(this.lst_terms);
            this.Controls.Add(this.cmd_use);
            this.Controls.Add(this.cmd_close);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTermSearch";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Query for Terms";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void cmd_search_Click(object sender, EventArgs e)
        {
            // Cleared first so each search shows only its own results, and a failed query leaves
            // the list empty.
            lst_terms.Items.Clear();
            SearchRetrieve.SruClient sru = new SearchRetrieve.SruClient();
            sru.baseURL = txt_server.Text.Trim();
            sru.Version = "1.1";
            if (!sru.sruQuery(Uri.EscapeDataString(txt_term.Text.Trim()), 1, 25, "marcxml"))
            {
                cglobal.mglobal.RaiseError(sru.ErrorMessage);
                return;
            }
            foreach (string record in sru.RecordSet)
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, a record that names a DTD or external entity is parsed without
                // fetching it.
                doc.XmlResolver = null;
                try
                {
                    doc.LoadXml(record);
                }
                catch
                {
                    // A record that is not well-formed XML is skipped rather than ending the
                    // search.
                    continue;
                }
                // local-name() matches datafields whatever namespace prefix the service uses.
                foreach (XmlNode field in doc.SelectNodes("//*[local-name()='datafield']"))
                {
                    string tag = field.Attributes["tag"] != null ? field.Attributes["tag"].Value : "";
                    if (!tag.StartsWith("1")) continue;
                    string heading = "";
                    foreach (XmlNode sub in field.SelectNodes("*[local-name()='subfield']"))
                        heading += "$" + sub.Attributes["code"].Value + sub.InnerText;
                    if (heading.Length > 0 && !lst_terms.Items.Contains(heading)) lst_terms.Items.Add(heading);
                    // Only the first 1xx field of a record is used, and a heading already in the
                    // list is not added twice.
                    break;
                }
            }
            if (lst_terms.Items.Count == 0) cglobal.mglobal.RaiseMessage("No terms found.");
        }

        private void cmd_use_Click(object sender, EventArgs e)
        {
            if (lst_terms.SelectedItem == null) return;
            gobjInd.Query_String = lst_terms.SelectedItem.ToString();
            Close();
        }

        private void cmd_close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
