using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// The terms agreement asked before an OCLC web service is first used. Callers set lb_text,
    /// lnk_Terms and its Click handler; ShowDialog returns Yes for agree, No for decline and
    /// Cancel when the window is closed.
    /// </summary>
    public partial class oclc_agree : Form
    {
        public oclc_agree()
        {
            InitializeComponent();
        }
    }
}
