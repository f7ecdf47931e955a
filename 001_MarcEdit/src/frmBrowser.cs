using System;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// A plain web page window. The caller sets webBrowser1.Url; where the page lists Z39.50/SRU
    /// servers the caller also shows menuStrip1 and its copy item, which copies the text the user
    /// has selected on the page (a server's host, port and database) to the clipboard.
    /// </summary>
    public partial class frmBrowser : Form
    {
        public frmBrowser()
        {
            InitializeComponent();
        }

        private void copyZ3950SRUDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (webBrowser1.Document != null)
                webBrowser1.Document.ExecCommand("Copy", false, null);
        }
    }
}
