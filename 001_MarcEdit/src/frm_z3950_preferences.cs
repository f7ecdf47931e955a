using System;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Adds or edits one Z39.50 or SRU server: the service[@id=_id] entry of the database list
    /// (MEBatchPath). pZ3950 and PSRU are the two panels; the one in front when Save is pressed
    /// decides the server's type. Every node the search window reads is written.
    /// </summary>
    public partial class frm_z3950_preferences : Form
    {
        public string _id = "";

        public frm_z3950_preferences()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the panel of the server's type from service[@id=id] and brings it to front. An
        /// empty type is read from the entry.
        /// </summary>
        public void LoadRecord(string id, string type = "")
        {
            _id = id;
            if (string.IsNullOrEmpty(type))
                type = Get("type", "z39.50");
            if (type.ToLower() == "sru")
            {
                txtSRUName.Text = Get("name", "");
                txtSRUHost.Text = Get("host", "");
                txtSRUVersion.Text = Get("structure", "");
                cmbSRUSchema.Text = Get("syntax", "marcxml");
                txtSRUParams.Text = Get("addedparams", "");
                PSRU.BringToFront();
            }
            else
            {
                txtName.Text = Get("name", "");
                txtHost.Text = Get("host", "");
                txtPort.Text = Get("port", "210");
                txtDatabase.Text = Get("database", "");
                cmbSyntax.Text = Get("syntax", "USMARC");
                txtUsername.Text = Get("username", "");
                txtPassword.Text = Get("password", "");
                txtTimeout.Text = Get("timeout", "15");
                txtElementSet.Text = Get("elementset", "");
                ckUTF8.Checked = Get("toUTF8", "0") == "1";
                pZ3950.BringToFront();
            }
        }

        private string Get(string node, string sdefault)
        {
            string value = "";
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + _id + "']", node, sdefault, ref value);
            return value.Length == 0 ? sdefault : value;
        }

        private void Set(string node, string value)
        {
            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + _id + "']", node, value);
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            bool sru = Controls.GetChildIndex(PSRU) < Controls.GetChildIndex(pZ3950);
            if (sru)
            {
                Set("name", txtSRUName.Text.Trim());
                Set("type", "sru");
                Set("host", txtSRUHost.Text.Trim());
                Set("port", "");
                Set("database", "");
                Set("syntax", cmbSRUSchema.Text);
                Set("structure", txtSRUVersion.Text.Trim());
                Set("addedparams", txtSRUParams.Text.Trim());
                Set("username", "");
                Set("password", "");
                Set("timeout", "15");
                Set("elementset", "");
                Set("toUTF8", "1");
            }
            else
            {
                Set("name", txtName.Text.Trim());
                Set("type", "z39.50");
                Set("host", txtHost.Text.Trim());
                Set("port", txtPort.Text.Trim());
                Set("database", txtDatabase.Text.Trim());
                Set("syntax", cmbSyntax.Text);
                Set("structure", "");
                Set("addedparams", "");
                Set("username", txtUsername.Text.Trim());
                Set("password", txtPassword.Text);
                Set("timeout", txtTimeout.Text.Trim());
                Set("elementset", txtElementSet.Text.Trim());
                Set("toUTF8", ckUTF8.Checked ? "1" : "0");
            }
            foreach (string node in new[] { "persistant", "search_syntax", "ilscharset", "show", "threaded", "search_pause" })
                Set(node, Get(node, ""));
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
