using System;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Raised by the status window's Cancel button; callers set their cancel flag in the handler.
    /// </summary>
    public delegate void ProcessedRecord(object sender, EventArgs e);

    /// <summary>
    /// The small progress window long jobs show: a caption (lbCaption), a second line
    /// (lbInfo), a progress bar and a Cancel button. lbInfo, the bar and Cancel start hidden;
    /// callers show what they use.
    /// </summary>
    public partial class frmStatus : Form
    {
        public event ProcessedRecord UpdateStatus;

        public frmStatus()
        {
            InitializeComponent();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            UpdateStatus?.Invoke(this, EventArgs.Empty);
        }
    }
}
