/*
 * Connects the main form's context-help combo box to shared help routines in cglobal.mglobal, and
 * forwards two link clicks to the matching picture-box handlers. Key-downs and text changes in the
 * combo box pass the form's hash, list, context menu and placeholder item by reference. Closing
 * the temporary strip hands the placeholder back through the same helper. Ctrl+K on the form moves
 * focus to the combo box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.XPath;
using MarcProcessingInstructions;
using MarcEditCommandLine;

namespace MarcEdit
{
    public partial class frmMain : Form
    {
      

        private ToolStripComboBox mnuContextHelp;
        /// <summary>
        /// The strip and the placeholder item are passed by ref, so the shared help routines can
        /// reassign these form fields, not only modify them.
        /// </summary>
        private ContextMenuStrip tmp_strip = new ContextMenuStrip();
        private ToolStripMenuItem private_place_holder = new ToolStripMenuItem();

        private List<string> pContextHelp_Collection = new List<string>();
        private Hashtable pContext_Hash = new Hashtable();

        private void lnkSPARQL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Reuses the picture-box handler so the link and the picture behave the same.
            pictureBox2_Click(sender, new EventArgs());
        }

        private void pictOpenRefine_Click(object sender, EventArgs e)
        {
            frmOpenRefine frm = new frmOpenRefine();
            // Show is modeless, so each click opens another window while the main form stays
            // usable.
            frm.Show();
        }

        private void lnkOpenRefine_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            pictOpenRefine_Click(sender, new EventArgs());
        }

        enum opt_type {breaker, maker, mxml, xmarc};

        private void mnuContextHelp_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void mnuContextHelp_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void mnuContextHelp_DropDown(object sender, EventArgs e)
        {
        }

        private void mnuContextHelp_KeyDown(object sender, KeyEventArgs e)
        {
            cglobal.mglobal.Help_KeyDownEvent(ref this.mnuContextHelp, ref pContext_Hash, ref this.tmp_strip, ref private_place_holder, e);
        }

        private void mnuContextHelp_TextChanged(object sender, EventArgs e)
        {
            cglobal.mglobal.Help_TextChanged(ref this.mnuContextHelp, ref pContextHelp_Collection);
        }

        private void mnuContextHelp_Click(object sender, EventArgs e)
        {
        }

        private void mnuContextHelp_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void tmp_strip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            cglobal.mglobal.Help_Update_Parent(ref private_place_holder, ref tmp_strip);
        }

      

        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl+K is handled here; all other keys fall through untouched.
            if ((e.Control == true) && (e.KeyCode == Keys.K))
            {
                this.mnuContextHelp.Focus();
            }
        }
    }
}
