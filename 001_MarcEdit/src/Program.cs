using System;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// The program's start.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
