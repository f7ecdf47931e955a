/*
 * Extends RichTextBox with a static helper that loads a native library by file path through the
 * Unicode LoadLibraryW export. The helper throws when loading fails.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MarcEdit
{
    class clsExtendedRichtextbox : RichTextBox
    {
        [DllImport("kernel32.dll", EntryPoint = "LoadLibraryW",
   CharSet = CharSet.Unicode, SetLastError = true)]
        static extern IntPtr LoadLibraryW(string s_File);
        public static IntPtr LoadLibrary(string s_File)
        {
            IntPtr nReturn;

            nReturn = LoadLibraryW(s_File);

            if (nReturn != IntPtr.Zero)
                return nReturn;

            // This works because the import sets SetLastError = true, and the Win32 error code
            // goes into the exception message.
            int nError = Marshal.GetLastWin32Error();

            Exception e = new Exception("LoadLibrary Failed with: " + nError);

            throw e;
        }
        protected override CreateParams CreateParams
        {
            get
            {
                // The base window parameters are returned unchanged.
                CreateParams cp = base.CreateParams;

                return cp;
            }

        }
    }
}
