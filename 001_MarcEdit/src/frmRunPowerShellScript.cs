using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Runs a PowerShell script over the editor's records: the script is called with the path of
    /// a copy of the records and the path it is to write its result to
    /// (script.ps1 input.mrk output.mrk); a result it writes is loaded into the editor.
    /// </summary>
    public partial class frmRunPowerShellScript : Form
    {
        public meEditor pCaller;

        public frmRunPowerShellScript()
        {
            InitializeComponent();
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            string path = cglobal.mglobal.OpenFile(cglobal.mglobal.UserDataPath(), "PowerShell Scripts (*.ps1)|*.ps1|All Files (*.*)|*.*", "*.ps1", "Open Script");
            if (path.Length > 0) txtScript.Text = path;
        }

        private void cmdRun_Click(object sender, EventArgs e)
        {
            if (!File.Exists(txtScript.Text)) return;
            string source = cglobal.mglobal.GenerateTempFile();
            string output = cglobal.mglobal.GenerateTempFile();
            pCaller.SaveFile(source, false, false);
            File.Delete(output);

            ProcessStartInfo info = new ProcessStartInfo(cglobal.IsWindows ? "powershell.exe" : "pwsh",
                "-NoProfile -ExecutionPolicy Bypass -File \"" + txtScript.Text + "\" \"" + source + "\" \"" + output + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.CreateNoWindow = true;
            try
            {
                using (Process p = Process.Start(info))
                {
                    string messages = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    txtOutput.Text = messages;
                }
            }
            catch (Exception ex)
            {
                txtOutput.Text = ex.Message;
                return;
            }
            if (File.Exists(output) && new FileInfo(output).Length > 0)
                cglobal.mglobal.UpdateEditor(pCaller, source, output, 1, true, false);
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
