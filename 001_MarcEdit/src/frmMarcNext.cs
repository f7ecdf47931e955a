/*
 * Lists three research tools and opens the chosen one as a new window, without blocking this one,
 * when Open is clicked or an item is double-clicked. Both routes pass the list's selected index to
 * OpenTool, so its case numbers must follow the order in which the constructor adds the items.
 */
using System;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// MarcNext, the research toolkit of the start page: opens the research tools, which nothing
    /// else on the main window opens (BIBFRAME testbed, SPARQL browser, XML tree view).
    /// </summary>
    public class frmMarcNext : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbTitle;
        internal ListBox lstTools;
        internal Button cmdOpen;
        private Button cmdClose;

        public frmMarcNext()
        {
            InitializeComponent();
            // Runs after InitializeComponent, since the labels it sizes must already exist.
            cglobal.mglobal.SizeLabels(this);
            lstTools.Items.AddRange(new object[] { "BIBFRAME Testbed", "SPARQL Browser", "XML Tree View" });
            // Preselecting the first item lets Open work before the user picks anything.
            lstTools.SelectedIndex = 0;
        }

        /// <summary>
        /// Each call builds and shows a fresh form, so repeated clicks open several copies. An
        /// index outside 0 to 2, such as -1, matches no case and returns null without showing
        /// anything.
        /// </summary>
        internal Form OpenTool(int index)
        {
            Form f = null;
            switch (index)
            {
                case 0:
                    f = new frmBibframe();
                    break;
                case 1:
                    f = new frmSPARQL_Browser();
                    break;
                case 2:
                    f = new frmXMLTreeView();
                    break;
            }
            if (f != null)
                f.Show();
            return f;
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            OpenTool(lstTools.SelectedIndex);
        }

        private void lstTools_DoubleClick(object sender, EventArgs e)
        {
            OpenTool(lstTools.SelectedIndex);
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
            this.lbTitle = new Label();
            this.lstTools = new ListBox();
            this.cmdOpen = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.lbTitle.AutoSize = true;
            this.lbTitle.Location = new System.Drawing.Point(12, 12);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Text = "Research tools:";
            this.lstTools.Location = new System.Drawing.Point(12, 36);
            this.lstTools.Name = "lstTools";
            this.lstTools.Size = new System.Drawing.Size(300, 120);
            this.lstTools.TabIndex = 0;
            this.lstTools.DoubleClick += new EventHandler(this.lstTools_DoubleClick);
            this.cmdOpen.Location = new System.Drawing.Point(96, 168);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(104, 30);
            this.cmdOpen.TabIndex = 1;
            this.cmdOpen.Text = "&Open";
            this.cmdOpen.Click += new EventHandler(this.cmdOpen_Click);
            this.cmdClose.Location = new System.Drawing.Point(208, 168);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(104, 30);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "&Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ClientSize = new System.Drawing.Size(324, 210);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdOpen);
            this.Controls.Add(this.lstTools);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmMarcNext";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MarcNext Research Toolkit";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
