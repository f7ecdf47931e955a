/*
 * Opens a file as text in an editor box, checks that the text parses as XML and writes it back
 * out. pFile links the operations: LoadFile sets it, and Save writes to it directly or first asks
 * for a path when it is empty. Validate reports only well-formedness and never changes the text or
 * the file.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace MarcEdit
{
    /// <summary>
    /// XML Editor: opens an XML file as text, checks that it is well-formed and saves it.
    /// </summary>
    public class frmXMLEditor : Form
    {
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuOpen;
        private ToolStripMenuItem mnuSave;
        private ToolStripMenuItem mnuValidate;
        private ToolStripMenuItem mnuClose;
        internal TextBox txtXML;
        private StatusStrip statusStrip1;
        internal ToolStripStatusLabel lbStatus;

        /// <summary>
        /// Path of the file being edited. It stays empty until a file is opened or first saved, and
        /// while it is empty Save prompts for a path.
        /// </summary>
        internal string pFile = "";

        public frmXMLEditor()
        {
            InitializeComponent();
            cglobal.mglobal.SizeLabels(this);
        }

        /// <summary>
        /// Reads the whole file as UTF-8 and shows its name in the title bar. Read errors are not
        /// caught here.
        /// </summary>
        internal void LoadFile(string sFile)
        {
            pFile = sFile;
            txtXML.Text = File.ReadAllText(sFile, Encoding.UTF8);
            this.Text = "XML Editor: " + Path.GetFileName(sFile);
        }

        /// <summary>
        /// Empty when the text is well-formed XML, otherwise the parser's message.
        /// </summary>
        internal string Validate()
        {
            // Only an XmlException becomes a message. Any other exception reaches the caller.
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while parsing.
                doc.XmlResolver = null;
                doc.LoadXml(txtXML.Text);
                return "";
            }
            catch (XmlException err)
            {
                return err.Message;
            }
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            string s = cglobal.mglobal.OpenFile("", "XML Files (*.xml;*.xsl)|*.xml;*.xsl|All Files (*.*)|*.*", ".xml", "Open XML File");
            // An empty result from the dialog is taken as a cancel and leaves the current text as
            // it is.
            if (s.Length > 0)
                LoadFile(s);
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            if (pFile.Length == 0)
            {
                pFile = cglobal.mglobal.SaveFile("", "XML Files (*.xml)|*.xml|All Files (*.*)|*.*", ".xml", "Save XML File");
                if (pFile.Length == 0)
                    return;
            }
            // Writes UTF-8 without a byte-order mark and replaces any existing file.
            File.WriteAllText(pFile, txtXML.Text, new UTF8Encoding(false));
            lbStatus.Text = "Saved: " + pFile;
        }

        private void mnuValidate_Click(object sender, EventArgs e)
        {
            string result = Validate();
            lbStatus.Text = result.Length == 0 ? "The document is well-formed." : result;
        }

        private void mnuClose_Click(object sender, EventArgs e)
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
            this.menuStrip1 = new MenuStrip();
            this.mnuFile = new ToolStripMenuItem();
            this.mnuOpen = new ToolStripMenuItem();
            this.mnuSave = new ToolStripMenuItem();
            this.mnuValidate = new ToolStripMenuItem();
            this.mnuClose = new ToolStripMenuItem();
            this.txtXML = new TextBox();
            this.statusStrip1 = new StatusStrip();
            this.lbStatus = new ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.mnuFile, this.mnuValidate });
            this.menuStrip1.Name = "menuStrip1";
            this.mnuFile.DropDownItems.AddRange(new ToolStripItem[] { this.mnuOpen, this.mnuSave, this.mnuClose });
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "&File";
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Text = "&Open";
            this.mnuOpen.Click += new EventHandler(this.mnuOpen_Click);
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Text = "&Save";
            this.mnuSave.Click += new EventHandler(this.mnuSave_Click);
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Text = "&Close";
            this.mnuClose.Click += new EventHandler(this.mnuClose_Click);
            this.mnuValidate.Name = "mnuValidate";
            this.mnuValidate.Text = "&Validate";
            this.mnuValidate.Click += new EventHandler(this.mnuValidate_Click);
            this.txtXML.Dock = DockStyle.Fill;
            this.txtXML.Font = new System.Drawing.Font("Courier New", 10F);
            this.txtXML.Multiline = true;
            this.txtXML.Name = "txtXML";
            this.txtXML.ScrollBars = ScrollBars.Both;
            this.txtXML.WordWrap = false;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.lbStatus });
            this.statusStrip1.Name = "statusStrip1";
            this.lbStatus.Name = "lbStatus";
            this.ClientSize = new System.Drawing.Size(700, 500);
            this.Controls.Add(this.txtXML);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmXMLEditor";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "XML Editor";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
