using System;

namespace MarcEdit
{
    /// <summary>
    /// Carries a progress message, such as the record editor's "Loading file..." text.
    /// </summary>
    public class StatusEventArgs : EventArgs
    {
        public StatusEventArgs(string text)
        {
            StatusText = text;
        }

        public string StatusText { get; }
    }

    public delegate void UpdateLoadStatus(object sender, StatusEventArgs e);
}
