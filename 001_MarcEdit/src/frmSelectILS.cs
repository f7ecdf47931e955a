/*
 * Lists the database services read from the batch XML file and passes the chosen service's id to
 * whichever opener form is set, the options form or the profile wizard. ReadDBList fills the list
 * box and a parallel id list in the same order, so a list index maps straight to an id. The two
 * menu handlers make sure the batch file exists, take the next id from its config counter, advance
 * that counter, open the preferences dialog on the SRU or Z39.50 pane, then reload the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace MarcEdit
{
    public partial class frmSelectILS : Form
    {
        System.Collections.ArrayList array_indexes = new System.Collections.ArrayList();
        /// <summary>
        /// Receivers of the selected id; the opener may set either, both or neither before showing
        /// this form.
        /// </summary>
        internal frmOptions objOptions;
        internal frmILSProfileWizard objWiz;
        
        public frmSelectILS()
        {
            InitializeComponent();
        }

        private void frmSelectILS_Load(object sender, EventArgs e)
        {
            ReadDBList();
        }

        private void ReadDBList()
        {
            string strbNFile = cglobal.mglobal.MEBatchPath();
            lst_ils.Items.Clear();
            array_indexes.Clear();
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, loading does not fetch external resources such as DTDs.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(strbNFile);
            XmlNodeList ndlist = xmlDoc.SelectNodes("mebatch_db/service");
            if (ndlist != null)
            {
                foreach (XmlNode nd in ndlist)
                {
                    try
                    {
                        // Services with id -99 are left out. A node lacking @id or name throws
                        // before either Add runs, so the empty catch skips it and keeps the two
                        // lists aligned.
                        if (nd.SelectSingleNode("@id").InnerText != "-99")
                        {
                            lst_ils.Items.Add(nd.SelectSingleNode("name").InnerText);
                            array_indexes.Add(nd.SelectSingleNode("@id").InnerText);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void cmdSelect_Click(object sender, EventArgs e)
        {
            if (lst_ils.SelectedIndex > -1)
            {
                if (objOptions != null)
                {
                    objOptions.cross_form_data = array_indexes[lst_ils.SelectedIndex];
                }

                if (objWiz != null)
                {
                    objWiz.cross_form_data = array_indexes[lst_ils.SelectedIndex];
                }
                Close();
            }
            else
                cglobal.mglobal.RaiseError("Must select an item from the list.");
        }

        private void lnkCreateNew_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void newSRUServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // If the batch file is missing, a default copy comes from the shadow config folder;
            // copy errors are ignored and the read below decides.
            if (!System.IO.File.Exists(cglobal.mglobal.MEBatchPath()))
            {
                try
                {
                    System.IO.File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + System.IO.Path.GetFileName(cglobal.mglobal.MEBatchPath()), cglobal.mglobal.MEBatchPath(), true);
                }
                catch { }
            }
            string strIndex = "";
            // The counter defaults to -100 when absent, and any negative value stops creation.
            // Example: counter "5" gives the new service id 5 and saves 6 back.
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "id", "-100", ref strIndex);
            if (Convert.ToInt32(strIndex) < 0)
            {
                MessageBox.Show("Unable to create new databases.");
                return;
            }
            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "id", (Convert.ToInt32(strIndex) + 1).ToString());
            frm_z3950_preferences frm_Pref = new frm_z3950_preferences();
            frm_Pref._id = strIndex;
            frm_Pref.PSRU.BringToFront();//show specified pane
            frm_Pref.ShowDialog();
            // Reloads so a service saved in the dialog appears in the list.
            ReadDBList();
        }

        private void newZ3950ServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strIndex = "";
            if (!System.IO.File.Exists(cglobal.mglobal.MEBatchPath()))
            {
                try
                {
                    System.IO.File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + System.IO.Path.GetFileName(cglobal.mglobal.MEBatchPath()), cglobal.mglobal.MEBatchPath(), true);
                }
                catch { }
            }
            // Same counter read and check as the SRU handler.
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "id", "-100", ref strIndex);
            if (Convert.ToInt32(strIndex) < 0)
            {
                MessageBox.Show("Unable to create new databases.");
                return;
            }
            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "id", (Convert.ToInt32(strIndex) + 1).ToString());
            frm_z3950_preferences frm_Pref = new frm_z3950_preferences();
            frm_Pref._id = strIndex;
            frm_Pref.pZ3950.BringToFront();//show specified pane
            frm_Pref.ShowDialog();
            ReadDBList();
        }

        private void lnkCreateNew_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel lab = (LinkLabel)sender;
            // The label's bottom-left corner, converted to screen coordinates, opens the menu just
            // below the link.
            Point point = new Point(0, lab.Height); // lower left of label
            point = lab.PointToScreen(point); // in Screen coordinates
            contextMenuStrip1.Show(point);
        }
    }
}
