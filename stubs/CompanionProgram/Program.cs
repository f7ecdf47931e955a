// Stand-in for the companion programs of the suite that the program starts and that are not built
// here (me_tabbed.exe, script_wizard.exe, marc_sql_explorer_mono.exe, mebatch.exe). Copied under
// each of those names, it opens a window naming the program it was started as and the arguments
// it was given, and ends when the window is closed. It writes nothing.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace CompanionProgram
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string name = Path.GetFileName(Assembly.GetEntryAssembly().Location);
            string given = string.Join(" ", args);
            var form = new Form { Text = (name + " " + given).Trim(), Width = 480, Height = 160 };
            form.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(12),
                Text = name + " is a program of the suite that is not built here; this window stands in for it.\n\n" +
                    "Started with: " + (given == "" ? "no arguments" : given)
            });
            Application.Run(form);
        }
    }
}
