using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Shows a file byte by byte: offset, sixteen bytes in hex and the same bytes as text, with
    /// the MARC delimiters (0x1D record, 0x1E field, 0x1F subfield) marked in the text column.
    /// </summary>
    public partial class HexView : Form
    {
        public HexView()
        {
            InitializeComponent();
        }

        public void OpenFile(string sPath)
        {
            byte[] data = File.ReadAllBytes(sPath);
            StringBuilder sb = new StringBuilder();
            for (int row = 0; row < data.Length; row += 16)
            {
                sb.Append(row.ToString("X8")).Append("  ");
                StringBuilder text = new StringBuilder();
                for (int i = row; i < row + 16; i++)
                {
                    if (i < data.Length)
                    {
                        byte b = data[i];
                        sb.Append(b.ToString("X2")).Append(' ');
                        text.Append(b == 0x1D ? ']' : b == 0x1E ? '^' : b == 0x1F ? '$' : (b < 0x20 || b > 0x7E ? '.' : (char)b));
                    }
                    else
                    {
                        sb.Append("   ");
                    }
                }
                sb.Append(' ').Append(text).Append('\n');
            }
            rtxtHex.Text = sb.ToString();
            this.Text = "Hex View: " + Path.GetFileName(sPath);
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            string path = cglobal.mglobal.OpenFile(cglobal.mglobal.UserDataPath(), "MARC Files (*.mrc)|*.mrc|All Files (*.*)|*.*", "*.mrc", "Open File");
            if (path.Length > 0) OpenFile(path);
        }
    }
}
