/*
 * Shows the collections of a linked data profile XML in a five-column grid, with a separate VIAF
 * text box, and writes the edited values back to the same path. LoadRulesFile must run first,
 * because it records gLoaded_File, the path the Save button later writes to. The Columns array
 * ties each grid column position to an XML element name, so loading and saving use the same
 * elements in the same order. Save errors are shown through cglobal.mglobal instead of being
 * thrown.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using MarcEdit;

namespace rules_file_experiment
{
    /// <summary>
    /// Edits the linked data rules file (linked_data_profile.xml): one grid row per collection
    /// (name, label service URI, tags, subfields, second indicator) and the VIAF service URI. Saving
    /// keeps the previous file as .bak beside it.
    /// </summary>
    public class frm_rules_file : Form
    {
        /// <summary>
        /// Stays empty until LoadRulesFile sets it, so saving before a load fails and is reported
        /// as an error.
        /// </summary>
        public string gLoaded_File = "";
        private DataGridView gridCollections;
        private Label lbViaf;
        private TextBox txtViaf;
        private Button cmdSave, cmdClose;
        /// <summary>
        /// The order must match the grid columns added in InitializeComponent, since loading fills
        /// cells by index and saving reads them by index.
        /// </summary>
        private static readonly string[] Columns = { "name", "uri", "tags", "subfields", "ind2" };

        public frm_rules_file()
        {
            InitializeComponent();
        }

        /// <summary>Fills the grid from a rules file; a missing file leaves the grid empty.</summary>
        public void LoadRulesFile(string sFile)
        {
            // The path is recorded before the existence check, so loading a missing file and then
            // saving creates that file.
            gLoaded_File = sFile;
            this.Text = "Linked Data Rules File: " + sFile;
            gridCollections.Rows.Clear();
            txtViaf.Text = "";
            if (!File.Exists(sFile))
                return;
            var doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(sFile);
            foreach (XmlNode node in doc.SelectNodes("/marcedit_linked_data_profile/collections/collection"))
            {
                var values = new object[Columns.Length];
                for (int i = 0; i < Columns.Length; i++)
                {
                    XmlNode child = node.SelectSingleNode(Columns[i]);
                    // A collection lacking an element gets an empty cell; for example, a
                    // collection with no ind2 leaves the last column blank.
                    values[i] = child == null ? "" : child.InnerText.Trim();
                }
                gridCollections.Rows.Add(values);
            }
            XmlNode viaf = doc.SelectSingleNode("/marcedit_linked_data_profile/viaf");
            if (viaf != null)
                txtViaf.Text = viaf.InnerText.Trim();
        }

        /// <summary>Writes the grid and the VIAF URI back to the loaded file, the old one kept as .bak.</summary>
        private void SaveRulesFile(string sFile)
        {
            // Any earlier backup is overwritten. ChangeExtension replaces the extension rather
            // than adding to it, so profile.xml is kept as profile.bak.
            if (File.Exists(sFile))
                File.Copy(sFile, Path.ChangeExtension(sFile, ".bak"), true);
            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter writer = XmlWriter.Create(sFile, settings))
            {
                writer.WriteStartElement("marcedit_linked_data_profile");
                writer.WriteStartElement("collections");
                foreach (DataGridViewRow row in gridCollections.Rows)
                {
                    if (row.IsNewRow)
                        continue;
                    writer.WriteStartElement("collection");
                    for (int i = 0; i < Columns.Length; i++)
                        writer.WriteElementString(Columns[i], Convert.ToString(row.Cells[i].Value).Trim());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                // A blank VIAF box writes no viaf element, and a later load reads that back as an
                // empty box.
                if (txtViaf.Text.Trim().Length > 0)
                    writer.WriteElementString("viaf", txtViaf.Text.Trim());
                writer.WriteEndElement();
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveRulesFile(gLoaded_File);
                cglobal.mglobal.RaiseMessage("Linked Data Rules file has been saved.");
            }
            catch (Exception ex)
            {
                cglobal.mglobal.RaiseError("The rules file could not be saved: " + ex.Message);
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.gridCollections = new DataGridView();
            this.lbViaf = new Label();
            this.txtViaf = new TextBox();
            this.cmdSave = new Button();
            this.cmdClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridCollections)).BeginInit();
            this.SuspendLayout();
            this.gridCollections.Location = new Point(12, 12);
            this.gridCollections.Name = "gridCollections";
            this.gridCollections.Size = new Size(700, 300);
            this.gridCollections.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridCollections.Columns.Add("name", "Name");
            this.gridCollections.Columns.Add("uri", "Label Service URI");
            this.gridCollections.Columns.Add("tags", "Tags");
            this.gridCollections.Columns.Add("subfields", "Subfields");
            this.gridCollections.Columns.Add("ind2", "2nd Indicator");
            this.gridCollections.Columns[1].Width = 260;
            this.gridCollections.Columns[2].Width = 180;
            this.lbViaf.Location = new Point(12, 325);
            this.lbViaf.Name = "lbViaf";
            this.lbViaf.Size = new Size(100, 18);
            this.lbViaf.Text = "VIAF Service:";
            this.lbViaf.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtViaf.Location = new Point(116, 322);
            this.txtViaf.Name = "txtViaf";
            this.txtViaf.Size = new Size(380, 22);
            this.txtViaf.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdSave.Location = new Point(506, 320);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new Size(100, 26);
            this.cmdSave.Text = "&Save";
            this.cmdSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            this.cmdClose.Location = new Point(612, 320);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(100, 26);
            this.cmdClose.Text = "&Close";
            this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.Controls.AddRange(new Control[] { this.gridCollections, this.lbViaf, this.txtViaf, this.cmdSave, this.cmdClose });
            this.ClientSize = new Size(724, 358);
            this.Name = "frm_rules_file";
            this.Text = "Linked Data Rules File";
            ((System.ComponentModel.ISupportInitialize)(this.gridCollections)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
