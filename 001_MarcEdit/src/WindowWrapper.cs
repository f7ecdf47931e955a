using System;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Lets a window handle stand as the owner passed to Form.Show(IWin32Window).
    /// </summary>
    public class WindowWrapper : IWin32Window
    {
        private IntPtr _hwnd;

        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public IntPtr Handle
        {
            get { return _hwnd; }
        }
    }
}
