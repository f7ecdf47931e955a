/*
 * Edits one ILS profile whose settings live as separate keys in the integrations section of the
 * integration config. LoadProfile fills the form from those keys, and cmdSave_Click writes them
 * back under the same prefix, then adds the profile name to the ils_profiles list. The Z39.50
 * service id arrives in cross_form_data, either from the stored settings or from frmSelectILS, and
 * is saved only when the Z39.50 box is ticked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Adds or edits one ILS profile in the integration config (section integrations): keys
    /// "ils_" + profile + name/hostname/username/password/ignore_ssl/z3950/z3950_id, the default
    /// profile without a name, the password encrypted, and the profile name in ils_profiles.
    /// </summary>
    public class frmILSProfileWizard : Form
    {
        // The Z39.50 service id frmSelectILS hands back.
        internal object cross_form_data;

        private string pProfile = "";
        private Label lbName, lbILS, lbHost, lbUser, lbPassword;
        private TextBox txtProfileName, txtHostname, txtUsername, txtPassword;
        private ComboBox cmbILS;
        private CheckBox ckIgnoreSSL, ckZ3950;
        private LinkLabel lnkSelectZ3950;
        private Button cmdSave, cmdCancel;

        public frmILSProfileWizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// "" or "default" in any case maps to the bare "ils_" prefix, so the default profile's
        /// keys carry no name. Any other profile is appended directly: "Main" gives keys such as
        /// "ils_Mainhostname".
        /// </summary>
        private static string KeyPrefix(string profile)
        {
            return (profile == "" || profile.ToLower() == "default") ? "ils_" : "ils_" + profile;
        }

        /// <summary>
        /// Passes sDefault as the fallback to the config reader and returns what it fills into
        /// value.
        /// </summary>
        private string Get(string key, string sDefault)
        {
            string value = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", key, sDefault, ref value);
            return value;
        }

        /// <summary>
        /// Each call writes one key to the config file at once, so a save is a series of separate
        /// writes.
        /// </summary>
        private void Set(string key, string value)
        {
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", key, value);
        }

        internal void LoadProfile(string profile)
        {
            pProfile = profile;
            string prefix = KeyPrefix(profile);
            txtProfileName.Text = profile;
            // The name is locked so an edit saves back under the same key prefix it was loaded
            // from.
            txtProfileName.ReadOnly = true;
            cmbILS.Text = Get(prefix + "name", "");
            txtHostname.Text = Get(prefix + "hostname", "");
            txtUsername.Text = Get(prefix + "username", "");
            string password = Get(prefix + "password", "");
            // An empty stored password stays empty instead of being decrypted.
            txtPassword.Text = password.Length > 0 ? cglobal.mglobal.Decrypt(password, "ENCRYPTION_KEY_PLACEHOLDER") : "";
            ckIgnoreSSL.Checked = Get(prefix + "ignore_ssl", "0") == "1";
            ckZ3950.Checked = Get(prefix + "z3950", "0") == "1";
            string id = Get(prefix + "z3950_id", "-1");
            // "-1" marks no service and leaves cross_form_data as it was.
            if (id != "-1")
                cross_form_data = id;
        }

        private void lnkSelectZ3950_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmSelectILS f = new frmSelectILS();
            f.objWiz = this;
            // The dialog sets cross_form_data through objWiz. A value already set by LoadProfile
            // also ticks the box here, even if the dialog changes nothing.
            f.ShowDialog();
            if (cross_form_data != null)
                ckZ3950.Checked = true;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Keeps letters only: "My Koha 2" becomes "MyKoha", and a name with no letters is
            // refused.
            string profile = System.Text.RegularExpressions.Regex.Replace(txtProfileName.Text, @"[^a-zA-Z]", "");
            if (profile.Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Enter a profile name (letters only).");
                return;
            }
            if (cmbILS.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("You must select an ILS system.");
                return;
            }
            string prefix = KeyPrefix(profile);
            Set(prefix + "name", cmbILS.Text);
            Set(prefix + "hostname", txtHostname.Text);
            Set(prefix + "username", txtUsername.Text);
            Set(prefix + "password", cglobal.mglobal.Encrypt(txtPassword.Text, "ENCRYPTION_KEY_PLACEHOLDER"));
            Set(prefix + "ignore_ssl", ckIgnoreSSL.Checked ? "1" : "0");
            // The flag and the id are written together. With no ticked box or no id they become
            // "0" and "-1", the values LoadProfile treats as no service.
            Set(prefix + "z3950", ckZ3950.Checked && cross_form_data != null ? "1" : "0");
            Set(prefix + "z3950_id", ckZ3950.Checked && cross_form_data != null ? cross_form_data.ToString() : "-1");

            List<string> profiles = new List<string>();
            // A missing list reads as "default", so the first saved profile "Main" yields
            // "default;Main". Blank entries are dropped, and the list is rewritten only when the
            // name is new.
            foreach (string p in Get("ils_profiles", "default").Split(';'))
                if (p.Trim().Length > 0)
                    profiles.Add(p);
            if (!profiles.Contains(profile))
            {
                profiles.Add(profile);
                Set("ils_profiles", string.Join(";", profiles));
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lbName = new Label(); this.lbILS = new Label(); this.lbHost = new Label();
            this.lbUser = new Label(); this.lbPassword = new Label();
            this.txtProfileName = new TextBox(); this.txtHostname = new TextBox();
            this.txtUsername = new TextBox(); this.txtPassword = new TextBox();
            this.cmbILS = new ComboBox();
            this.ckIgnoreSSL = new CheckBox(); this.ckZ3950 = new CheckBox();
            this.lnkSelectZ3950 = new LinkLabel();
            this.cmdSave = new Button(); this.cmdCancel = new Button();
            this.SuspendLayout();
            Label[] labels = { lbName, lbILS, lbHost, lbUser, lbPassword };
            string[] captions = { "Profile name:", "ILS:", "Host or database:", "User name:", "Password:" };
            Control[] boxes = { txtProfileName, cmbILS, txtHostname, txtUsername, txtPassword };
            string[] names = { "txtProfileName", "cmbILS", "txtHostname", "txtUsername", "txtPassword" };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].AutoSize = true;
                labels[i].Location = new System.Drawing.Point(12, 15 + i * 32);
                labels[i].Text = captions[i];
                boxes[i].Location = new System.Drawing.Point(150, 12 + i * 32);
                boxes[i].Name = names[i];
                boxes[i].Size = new System.Drawing.Size(300, 24);
                boxes[i].TabIndex = i;
                this.Controls.Add(labels[i]);
                this.Controls.Add(boxes[i]);
            }
            this.cmbILS.Items.AddRange(new object[] { "Alma", "Koha", "Local" });
            this.txtPassword.PasswordChar = '*';
            this.ckIgnoreSSL.Location = new System.Drawing.Point(150, 172);
            this.ckIgnoreSSL.Name = "ckIgnoreSSL";
            this.ckIgnoreSSL.Size = new System.Drawing.Size(300, 22);
            this.ckIgnoreSSL.Text = "Ignore SSL errors";
            this.ckZ3950.Location = new System.Drawing.Point(150, 198);
            this.ckZ3950.Name = "ckZ3950";
            this.ckZ3950.Size = new System.Drawing.Size(150, 22);
            this.ckZ3950.Text = "Z39.50 search";
            this.lnkSelectZ3950.Location = new System.Drawing.Point(300, 200);
            this.lnkSelectZ3950.Name = "lnkSelectZ3950";
            this.lnkSelectZ3950.Size = new System.Drawing.Size(150, 22);
            this.lnkSelectZ3950.Text = "Select server";
            this.lnkSelectZ3950.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkSelectZ3950_LinkClicked);
            this.cmdSave.Location = new System.Drawing.Point(244, 236);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(100, 30);
            this.cmdSave.Text = "Save";
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            this.cmdCancel.Location = new System.Drawing.Point(350, 236);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 30);
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.Controls.Add(this.ckIgnoreSSL);
            this.Controls.Add(this.ckZ3950);
            this.Controls.Add(this.lnkSelectZ3950);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdCancel);
            this.AcceptButton = this.cmdSave;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(464, 278);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmILSProfileWizard";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ILS Profile";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
