using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Asked when downloaded records go to a file that already exists. ShowDialog returns Yes
    /// (append), OK (overwrite), Ignore (standard behavior) or Cancel (change location); the
    /// buttons carry these results.
    /// </summary>
    public partial class frmOverwrite : Form
    {
        public frmOverwrite()
        {
            InitializeComponent();
        }
    }
}
