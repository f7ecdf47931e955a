using System;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// AtomPub publishing settings: the control field whose value identifies each record
    /// (settings/atompub_controlfield, read by the editor's publish button).
    /// </summary>
    public class frmAtomPubSettings : Form
    {
        private Label label1;
        private TextBox txtControlField;
        private Button cmdOK;
        private Button cmdCancel;

        public frmAtomPubSettings()
        {
            InitializeComponent();
        }

        private void frmAtomPubSettings_Load(object sender, EventArgs e)
        {
            string value = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_controlfield", "001", ref value);
            txtControlField.Text = value;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (txtControlField.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("The control field cannot be left blank.");
                return;
            }
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_controlfield", txtControlField.Text.Trim());
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtControlField = new TextBox();
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Record identifier field:";
            this.txtControlField.Location = new System.Drawing.Point(180, 12);
            this.txtControlField.Name = "txtControlField";
            this.txtControlField.Size = new System.Drawing.Size(100, 24);
            this.txtControlField.TabIndex = 0;
            this.cmdOK.Location = new System.Drawing.Point(100, 52);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(90, 30);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            this.cmdCancel.Location = new System.Drawing.Point(196, 52);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(90, 30);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(300, 94);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtControlField);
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
