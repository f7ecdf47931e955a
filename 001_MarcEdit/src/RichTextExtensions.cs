using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Helpers for the editor's text boxes. The Unicode normalization of saved text is in
    /// RichTextExtensions.Normalization.cs.
    /// </summary>
    public static partial class RichTextExtensions
    {
        private const int WM_USER = 0x0400;
        private const int EM_SETTEXTMODE = WM_USER + 89;
        private const int TM_PLAINTEXT = 1;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Gives the whole text one font and the box's own colors, keeping the selection and
        /// the scroll position.
        /// </summary>
        public static void ClearAllFormatting(this RichTextBox box, Font font)
        {
            int start = box.SelectionStart;
            int length = box.SelectionLength;

            box.SelectAll();
            box.SelectionFont = font;
            box.SelectionColor = box.ForeColor;
            box.SelectionBackColor = box.BackColor;
            box.Select(start, length);
        }

        /// <summary>
        /// Puts a Windows rich edit control into plain text mode (the control must be empty).
        /// Callers only call this on Windows.
        /// </summary>
        public static void SetPlainText(RichTextBox box)
        {
            SendMessage(box.Handle, EM_SETTEXTMODE, (IntPtr)TM_PLAINTEXT, IntPtr.Zero);
        }
    }
}
