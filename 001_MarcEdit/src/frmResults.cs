using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// A window showing a report or log text in rEdit. When a job hands over its open log
    /// (logfilehandle, log_file_path, pEncoding) and shows pic_log, clicking pic_log opens the log
    /// as written so far in a second results window.
    /// </summary>
    public partial class frmResults : Form
    {
        public StreamWriter logfilehandle;
        public string log_file_path = "";
        public Encoding pEncoding;

        public frmResults()
        {
            InitializeComponent();
        }

        public void LoadString(string s)
        {
            rEdit.Text = s;
        }

        public void LoadFile(string sPath)
        {
            // The file may still be open for writing by the job that made it.
            using (FileStream fs = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(fs, pEncoding ?? Encoding.UTF8, true))
            {
                rEdit.Text = reader.ReadToEnd();
            }
        }

        private void pic_log_Click(object sender, EventArgs e)
        {
            if (logfilehandle != null)
                logfilehandle.Flush();

            frmResults log = new frmResults();
            log.pEncoding = pEncoding;
            log.LoadFile(log_file_path);
            log.Text = "Log File: " + Path.GetFileName(log_file_path);
            log.Show();
        }
    }
}
