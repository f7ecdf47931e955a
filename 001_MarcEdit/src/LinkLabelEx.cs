using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// The link label the Find All results window places for its Jump and Edit Query links.
    /// </summary>
    public class LinkLabelEx : LinkLabel
    {
    }
}
