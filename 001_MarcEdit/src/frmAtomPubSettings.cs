/*
 * Loads the four stored AtomPub values into text boxes on Load and writes them back only when OK
 * passes its one check; Cancel closes without saving.
 */
using System;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// AtomPub publishing settings the editor's publish button and atom_pub read: the collection
    /// URL, the user and password for it, and the field identifying each record
    /// (settings/atompub_url, atompub_username, atompub_password, atompub_controlfield).
    /// </summary>
    public class frmAtomPubSettings : Form
    {
        private Label label1, lbUrl, lbUser, lbPassword;
        private TextBox txtControlField, txtUrl, txtUser, txtPassword;
        private Button cmdOK;
        private Button cmdCancel;

        public frmAtomPubSettings()
        {
            InitializeComponent();
        }

        private void frmAtomPubSettings_Load(object sender, EventArgs e)
        {
            // One variable is reused, and each GetSettings call overwrites it. The default is
            // "001" for the field and empty text for the other values.
            string value = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_controlfield", "001", ref value);
            txtControlField.Text = value;
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_url", "", ref value);
            txtUrl.Text = value;
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_username", "", ref value);
            txtUser.Text = value;
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_password", "", ref value);
            txtPassword.Text = value;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // A blank or spaces-only field stops the save and keeps the dialog open; nothing is
            // written.
            if (txtControlField.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("The control field cannot be left blank.");
                return;
            }
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_controlfield", txtControlField.Text.Trim());
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_url", txtUrl.Text.Trim());
            // The URL and field are trimmed, but the user name and password are stored exactly as
            // typed, spaces included.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_username", txtUser.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_password", txtPassword.Text);
            // ShowDialog returns OK only on this path.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lbUrl = new Label();
            this.txtUrl = new TextBox();
            this.lbUser = new Label();
            this.txtUser = new TextBox();
            this.lbPassword = new Label();
            this.txtPassword = new TextBox();
            this.label1 = new Label();
            this.txtControlField = new TextBox();
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.SuspendLayout();
            Label[] labels = { lbUrl, lbUser, lbPassword, label1 };
            string[] captions = { "Collection URL:", "User name:", "Password:", "Record identifier field:" };
            TextBox[] boxes = { txtUrl, txtUser, txtPassword, txtControlField };
            string[] names = { "txtUrl", "txtUser", "txtPassword", "txtControlField" };
            for (int i = 0; i < boxes.Length; i++)
            {
                labels[i].AutoSize = true;
                labels[i].Location = new System.Drawing.Point(12, 15 + i * 32);
                labels[i].Text = captions[i];
                boxes[i].Location = new System.Drawing.Point(180, 12 + i * 32);
                boxes[i].Name = names[i];
                boxes[i].Size = new System.Drawing.Size(300, 24);
                boxes[i].TabIndex = i;
                this.Controls.Add(labels[i]);
                this.Controls.Add(boxes[i]);
            }
            this.txtPassword.PasswordChar = '*';
            this.cmdOK.Location = new System.Drawing.Point(284, 146);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(95, 30);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            this.cmdCancel.Location = new System.Drawing.Point(385, 146);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(95, 30);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(494, 188);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAtomPubSettings";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "AtomPub Settings";
            this.Load += new EventHandler(this.frmAtomPubSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
