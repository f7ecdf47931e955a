/*
 * Collects OAI harvest jobs in a list view and writes them to a job file, one tab-separated line
 * per row. The Load handler picks the first metadata type, which fills the crosswalk box.
 * cmdAdd_Click then adds rows whose column order is the job line's field order. cmdSave_Click asks
 * for a path and hands it to SaveJob.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Builds an OAI batch job (.oai) for the batch harvest. Each job line is tab separated:
    /// server, set, metadata type index (0 Dublin Core, 1 OAI MARC, 2 MODS, 3 MARC21XML),
    /// crosswalk, from, until, engine ("", 1 MSXML, 2 SAXON), user agent, timeout and proxy ("1" the
    /// system proxy). A "#rawdata" line first makes the run save the raw OAI pages to a folder.
    /// </summary>
    public class frmHarvestBatch : Form
    {
        private Label lbServer, lbSet, lbType, lbCrosswalk, lbFrom, lbEngine, lbUserAgent, lbTimeout;
        private TextBox txtServer, txtSet, txtCrosswalk, txtFrom, txtUserAgent, txtTimeout;
        private ComboBox cmbType, cmbEngine;
        private CheckBox ckProxy, ckRaw;
        private Button cmdAdd, cmdRemove, cmdSave, cmdClose, cmdCrosswalk;
        private ListView lstJobs;

        public frmHarvestBatch()
        {
            InitializeComponent();
        }

        private void frmHarvestBatch_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this);
            // Setting the index raises SelectedIndexChanged, which InitializeComponent has already
            // hooked up, so the Dublin Core crosswalk path is filled in before the form is shown.
            cmbType.SelectedIndex = 0;
            cmbEngine.SelectedIndex = 0;
        }

        /// <summary>
        /// Uses the crosswalk at the same index as the chosen type, so this array must follow the
        /// cmbType item order; for example, MODS at index 2 gives the XSLT folder plus
        /// OAIMODS2MARC21slim.xsl.
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same crosswalks the harvester picks for each metadata type.
            string[] crosswalks = { "OAIDCtoMARCXML.xsl", "OAIMARC2MARC21slim.xsl", "OAIMODS2MARC21slim.xsl", "OAIMARC21XML.xsl" };
            // SelectedIndex is -1 when nothing is chosen, which would be out of range for the
            // array.
            if (cmbType.SelectedIndex > -1)
                txtCrosswalk.Text = cglobal.mglobal.XSLTPath() + crosswalks[cmbType.SelectedIndex];
        }

        private void cmdCrosswalk_Click(object sender, EventArgs e)
        {
            string file = cglobal.mglobal.OpenFile(cglobal.mglobal.XSLTPath(), "XSLT Files (*.xsl;*.xslt)|*.xsl;*.xslt|All Files (*.*)|*.*", ".xsl", "Select Crosswalk");
            if (file.Trim().Length > 0)
                txtCrosswalk.Text = file;
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            if (txtServer.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Please enter the OAI server's base URL.");
                return;
            }
            // Engine codes by cmbEngine index. Math.Max turns an unselected -1 into the default
            // empty code, and SAXON at index 2 writes "2".
            string[] engines = { "", "1", "2" };
            // The type is written as its index and the Until field is always empty here. So a MODS
            // row that uses the system proxy has "2" as its third field and "1" as its last.
            var item = new ListViewItem(new string[]
            {
                txtServer.Text.Trim(), txtSet.Text.Trim(), cmbType.SelectedIndex.ToString(), txtCrosswalk.Text.Trim(),
                txtFrom.Text.Trim(), "", engines[Math.Max(0, cmbEngine.SelectedIndex)], txtUserAgent.Text.Trim(),
                txtTimeout.Text.Trim(), ckProxy.Checked ? "1" : ""
            });
            lstJobs.Items.Add(item);
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lstJobs.SelectedItems)
                lstJobs.Items.Remove(item);
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // A job file therefore always holds at least one server line.
            if (lstJobs.Items.Count == 0)
            {
                cglobal.mglobal.RaiseMessage("Add at least one server to the job first.");
                return;
            }
            string jobFile = cglobal.mglobal.SaveFile(cglobal.mglobal.UserDataPath(), "MarcEdit OAI Batch Jobs (*.oai)|*.oai", ".oai", "Save your OAI Job");
            if (jobFile.Trim().Length == 0)
                return;
            SaveJob(jobFile);
            cglobal.mglobal.RaiseMessage("The batch job has been saved to " + jobFile);
        }

        /// <summary>Writes the job file the batch harvest reads.</summary>
        internal void SaveJob(string jobFile)
        {
            // Overwrites any existing file and writes UTF-8 without a byte order mark, so the
            // first line begins directly with the marker or with the first server.
            using (var writer = new StreamWriter(jobFile, false, new UTF8Encoding(false)))
            {
                if (ckRaw.Checked)
                    writer.WriteLine("#rawdata");
                foreach (ListViewItem item in lstJobs.Items)
                {
                    // Copies every subitem, so a row made by cmdAdd_Click gives ten fields joined
                    // by nine tabs.
                    var fields = new string[item.SubItems.Count];
                    for (int i = 0; i < fields.Length; i++)
                        fields[i] = item.SubItems[i].Text;
                    writer.WriteLine(string.Join("\t", fields));
                }
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lbServer = new Label(); this.txtServer = new TextBox();
            this.lbSet = new Label(); this.txtSet = new TextBox();
            this.lbType = new Label(); this.cmbType = new ComboBox();
            this.lbCrosswalk = new Label(); this.txtCrosswalk = new TextBox(); this.cmdCrosswalk = new Button();
            this.lbFrom = new Label(); this.txtFrom = new TextBox();
            this.lbEngine = new Label(); this.cmbEngine = new ComboBox();
            this.lbUserAgent = new Label(); this.txtUserAgent = new TextBox();
            this.lbTimeout = new Label(); this.txtTimeout = new TextBox();
            this.ckProxy = new CheckBox(); this.ckRaw = new CheckBox();
            this.cmdAdd = new Button(); this.cmdRemove = new Button();
            this.lstJobs = new ListView();
            this.cmdSave = new Button(); this.cmdClose = new Button();
            this.SuspendLayout();

            int y = 12;
            Row(this.lbServer, "lbServer", "OAI Server:", this.txtServer, "txtServer", ref y);
            Row(this.lbSet, "lbSet", "Set (optional):", this.txtSet, "txtSet", ref y);
            Row(this.lbType, "lbType", "Metadata Type:", this.cmbType, "cmbType", ref y);
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbType.Items.AddRange(new object[] { "Dublin Core", "OAI MARC", "MODS", "MARC21XML" });
            this.cmbType.SelectedIndexChanged += new EventHandler(this.cmbType_SelectedIndexChanged);
            Row(this.lbCrosswalk, "lbCrosswalk", "Crosswalk:", this.txtCrosswalk, "txtCrosswalk", ref y);
            this.txtCrosswalk.Width -= 34;
            this.cmdCrosswalk.Location = new Point(this.txtCrosswalk.Right + 4, this.txtCrosswalk.Top - 1);
            this.cmdCrosswalk.Name = "cmdCrosswalk";
            this.cmdCrosswalk.Size = new Size(30, 23);
            this.cmdCrosswalk.Text = "...";
            this.cmdCrosswalk.Click += new EventHandler(this.cmdCrosswalk_Click);
            Row(this.lbFrom, "lbFrom", "From (yyyy-mm-dd):", this.txtFrom, "txtFrom", ref y);
            Row(this.lbEngine, "lbEngine", "XSLT Engine:", this.cmbEngine, "cmbEngine", ref y);
            this.cmbEngine.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEngine.Items.AddRange(new object[] { "Default", "MSXML", "SAXON" });
            Row(this.lbUserAgent, "lbUserAgent", "User Agent:", this.txtUserAgent, "txtUserAgent", ref y);
            Row(this.lbTimeout, "lbTimeout", "Timeout (seconds):", this.txtTimeout, "txtTimeout", ref y);
            this.ckProxy.Location = new Point(150, y);
            this.ckProxy.Name = "ckProxy";
            this.ckProxy.Size = new Size(300, 22);
            this.ckProxy.Text = "Use the system proxy";
            y += 28;
            this.cmdAdd.Location = new Point(150, y);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new Size(100, 26);
            this.cmdAdd.Text = "&Add Server";
            this.cmdAdd.Click += new EventHandler(this.cmdAdd_Click);
            this.cmdRemove.Location = new Point(256, y);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new Size(100, 26);
            this.cmdRemove.Text = "&Remove";
            this.cmdRemove.Click += new EventHandler(this.cmdRemove_Click);
            y += 34;
            this.lstJobs.Location = new Point(12, y);
            this.lstJobs.Name = "lstJobs";
            this.lstJobs.Size = new Size(536, 150);
            this.lstJobs.View = View.Details;
            this.lstJobs.FullRowSelect = true;
            foreach (string column in new[] { "Server", "Set", "Type", "Crosswalk", "From", "Until", "Engine", "User Agent", "Timeout", "Proxy" })
                this.lstJobs.Columns.Add(column, 80);
            y += 158;
            this.ckRaw.Location = new Point(12, y);
            this.ckRaw.Name = "ckRaw";
            this.ckRaw.Size = new Size(300, 22);
            this.ckRaw.Text = "Harvest raw data (save the OAI pages to a folder)";
            this.cmdSave.Location = new Point(342, y);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new Size(100, 26);
            this.cmdSave.Text = "&Save Job";
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            this.cmdClose.Location = new Point(448, y);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(100, 26);
            this.cmdClose.Text = "&Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);

            this.Controls.AddRange(new Control[] { this.ckProxy, this.cmdAdd, this.cmdRemove, this.lstJobs, this.ckRaw, this.cmdSave, this.cmdClose, this.cmdCrosswalk });
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(560, y + 38);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHarvestBatch";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Create OAI Batch Job";
            this.Load += new EventHandler(this.frmHarvestBatch_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Places the label 3 px lower than its box so the text lines up, then moves y down 30 px
        /// for the next row. The crosswalk row is narrowed afterwards to make room for its browse
        /// button.
        /// </summary>
        private void Row(Label label, string labelName, string text, Control box, string boxName, ref int y)
        {
            label.Location = new Point(12, y + 3);
            label.Name = labelName;
            label.Size = new Size(134, 18);
            label.Text = text;
            box.Location = new Point(150, y);
            box.Name = boxName;
            box.Size = new Size(398, 22);
            this.Controls.Add(label);
            this.Controls.Add(box);
            y += 30;
        }
    }
}
