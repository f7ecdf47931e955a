using System;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// The editors' rich text box. With ShouldHighlightLine on, the line holding the caret is
    /// shaded in HighlightColor, drawn over the text after each paint so the text shows through.
    /// </summary>
    public class RichEdit80 : RichTextBox
    {
        private const int WM_PAINT = 0x000F;

        private bool pShouldHighlightLine = false;
        private Color pHighlightColor = Color.Yellow;
        private int pLastLine = -1;

        public bool ShouldHighlightLine
        {
            get { return pShouldHighlightLine; }
            set
            {
                pShouldHighlightLine = value;
                Invalidate();
            }
        }

        public Color HighlightColor
        {
            get { return pHighlightColor; }
            set
            {
                pHighlightColor = value;
                Invalidate();
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && pShouldHighlightLine && IsHandleCreated)
            {
                using (Graphics g = CreateGraphics())
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(96, pHighlightColor)))
                {
                    g.FillRectangle(brush, CurrentLineBounds());
                }
            }
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            // Repainted only when the caret moves to another line.
            int line = GetLineFromCharIndex(SelectionStart);
            if (pShouldHighlightLine && line != pLastLine)
                Invalidate();
            pLastLine = line;
        }

        protected override void OnVScroll(EventArgs e)
        {
            base.OnVScroll(e);
            if (pShouldHighlightLine)
                Invalidate();
        }

        // The band of the caret's line across the client area, as tall as the line (the distance
        // to the next line's top, or the font height on the last line).
        private Rectangle CurrentLineBounds()
        {
            int line = GetLineFromCharIndex(SelectionStart);
            int first = GetFirstCharIndexFromLine(line);
            int top = GetPositionFromCharIndex(first < 0 ? 0 : first).Y;
            int height = Font.Height;
            int next = GetFirstCharIndexFromLine(line + 1);
            if (next > first)
            {
                int nextTop = GetPositionFromCharIndex(next).Y;
                if (nextTop > top)
                    height = nextTop - top;
            }
            return new Rectangle(0, top, ClientSize.Width, height);
        }
    }
}
