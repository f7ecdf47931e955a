using System;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// The program's start. Run (Program.Run.cs) does the work; it joins the build with the
    /// program core.
    /// </summary>
    static partial class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // An exception in a handler is reported and the program goes on, as .NET does by default.
            Application.ThreadException += (s, e) => cglobal.mglobal.RaiseError(e.Exception);
            Run(args);
        }

        static partial void Run(string[] args);
    }
}
