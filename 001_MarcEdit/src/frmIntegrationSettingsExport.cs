/*
 * Exports integration settings as one XML package. Load lists the config sections that exist, and
 * Export copies each checked section whole. It also gathers the Z39.50 ids those sections name and
 * appends the matching service entries from the batch database. Each XML file is read through
 * LoadXml, which returns null for a missing file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace MarcEdit
{
    /// <summary>
    /// Export Integration Settings: writes an XML package of the chosen integration sections
    /// (the ILS integrations and the OCLC API profile) and the Z39.50 services the ILS profiles
    /// name, which Import Integration Settings (frmMain) reads back.
    /// </summary>
    public class frmIntegrationSettingsExport : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbSections;
        internal CheckedListBox lstSections;
        internal Button cmdExport;
        private Button cmdClose;

        /// <summary>
        /// When preset, Export writes here without asking; after a successful export it holds the
        /// path used.
        /// </summary>
        internal string pSaveFile = "";

        public frmIntegrationSettingsExport()
        {
            InitializeComponent();
            cglobal.mglobal.SizeLabels(this);
        }

        private void frmIntegrationSettingsExport_Load(object sender, EventArgs e)
        {
            lstSections.Items.Clear();
            XmlDocument doc = LoadXml(cglobal.mglobal.IntegrationConfigPath());
            if (doc == null)
                return;
            // Only sections present in the config are offered, all checked by default; a missing
            // config leaves the list empty.
            foreach (string s in new string[] { "integrations", "oclcapi" })
            {
                if (doc.SelectSingleNode("/appsettings/" + s) != null)
                    lstSections.Items.Add(s, true);
            }
        }

        private static XmlDocument LoadXml(string sPath)
        {
            if (!File.Exists(sPath))
                return null;
            XmlDocument doc = new XmlDocument();
            // With no resolver, the document does not fetch external DTDs or entities while
            // loading.
            doc.XmlResolver = null;
            doc.Load(sPath);
            return doc;
        }

        private void cmdExport_Click(object sender, EventArgs e)
        {
            string save = pSaveFile;
            if (string.IsNullOrEmpty(save))
            {
                save = cglobal.mglobal.SaveFile("", "XML Files (*.xml)|*.xml", ".xml", "Integration Profile Package");
                if (string.IsNullOrEmpty(save))
                    return;
            }

            try
            {
                XmlDocument doc = LoadXml(cglobal.mglobal.IntegrationConfigPath());
                // A missing batch database only means no services are added.
                XmlDocument batch = LoadXml(cglobal.mglobal.MEBatchPath());
                StringBuilder sb = new StringBuilder();
                sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\n<integration_package>\n");
                List<string> ids = new List<string>();
                foreach (object item in lstSections.CheckedItems)
                {
                    XmlNode node = doc.SelectSingleNode("/appsettings/" + item.ToString());
                    if (node == null)
                        continue;
                    sb.Append(node.OuterXml).Append("\n");
                    foreach (XmlNode child in node.ChildNodes)
                    {
                        // Matches both the default profile's ils_z3950_id and named ones such as
                        // ils_Mainz3950_id.
                        if (child.LocalName.StartsWith("ils") && child.LocalName.EndsWith("z3950_id") && child.InnerText.Trim().Length > 0)
                            ids.Add(child.InnerText.Trim());
                    }
                }
                if (batch != null)
                {
                    // Copies each service whose id attribute matches a collected id; services
                    // without an id are skipped.
                    foreach (XmlNode service in batch.SelectNodes("/mebatch_db/service"))
                    {
                        if (service.Attributes["id"] != null && ids.Contains(service.Attributes["id"].Value))
                            sb.Append(service.OuterXml).Append("\n");
                    }
                }
                sb.Append("</integration_package>\n");
                File.WriteAllText(save, sb.ToString(), new UTF8Encoding(false));
                pSaveFile = save;
                cglobal.mglobal.RaiseMessage("Integration settings have been exported to: " + save);
                // The form closes only after a successful write. On failure the error is reported
                // and the form stays open for another try.
                this.Close();
            }
            catch (Exception err)
            {
                cglobal.mglobal.RaiseError(err);
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbSections = new Label();
            this.lstSections = new CheckedListBox();
            this.cmdExport = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            // 
            // lbSections
            // 
            this.lbSections.AutoSize = true;
            this.lbSections.Location = new System.Drawing.Point(12, 12);
            this.lbSections.Name = "lbSections";
            this.lbSections.Text = "Select the integrations to export:";
            // 
            // lstSections
            // 
            this.lstSections.CheckOnClick = true;
            this.lstSections.Location = new System.Drawing.Point(12, 36);
            this.lstSections.Name = "lstSections";
            this.lstSections.Size = new System.Drawing.Size(300, 100);
            this.lstSections.TabIndex = 0;
            // 
            // cmdExport
            // 
            this.cmdExport.Location = new System.Drawing.Point(96, 148);
            this.cmdExport.Name = "cmdExport";
            this.cmdExport.Size = new System.Drawing.Size(104, 30);
            this.cmdExport.TabIndex = 1;
            this.cmdExport.Text = "&Export";
            this.cmdExport.Click += new EventHandler(this.cmdExport_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(208, 148);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(104, 30);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "&Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            // 
            // frmIntegrationSettingsExport
            // 
            this.ClientSize = new System.Drawing.Size(324, 190);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdExport);
            this.Controls.Add(this.lstSections);
            this.Controls.Add(this.lbSections);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIntegrationSettingsExport";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Export Integration Settings";
            this.Load += new EventHandler(this.frmIntegrationSettingsExport_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
