using System;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// The ILS processing settings of the default profile: the field and subfield holding the
    /// ILS record number, read by the editor's ILS update ("control_field",
    /// "control_field_subfield" after the profile's key prefix).
    /// </summary>
    public partial class frmILS_Processing_Settings : Form
    {
        internal string _ils_profile = "";

        public frmILS_Processing_Settings()
        {
            InitializeComponent();
        }

        // The key prefix the editor uses: "ils_" for the default profile, else "ils_" + profile.
        private static string Prefix()
        {
            string profile = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_default_profile", "default", ref profile);
            return profile == "default" ? "ils_" : "ils_" + profile;
        }

        private void frmILS_Processing_Settings_Load(object sender, EventArgs e)
        {
            string value = "";
            this.Text = _ils_profile + " Processing Settings";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", Prefix() + "control_field", "999", ref value);
            txtField.Text = value;
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", Prefix() + "control_field_subfield", "d", ref value);
            txtSubfield.Text = value;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", Prefix() + "control_field", txtField.Text.Trim());
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", Prefix() + "control_field_subfield", txtSubfield.Text.Trim());
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
