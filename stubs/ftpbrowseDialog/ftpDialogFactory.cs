// Stand-in for ftpbrowseDialog (the FTP/SFTP folder browser the watcher profile calls; no registry
// serves it): ftpDialogFactory with the members the project uses. The dialog connects with the
// host, port, user and password given, lists the folders of the current path over FTP
// (System.Net.FtpWebRequest) or SFTP (SSH.NET), and hands back the chosen folder as a URL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace ftpbrowseDialog
{
    public class ftpDialogFactory
    {
        public string Host { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int Port { get; set; }
        public bool UseSFTP { get; set; }

        public ftpDialogFactory(string host, string username, string password, int port)
        {
            Host = host;
            Username = username;
            Password = password;
            Port = port;
        }

        /// <summary>
        /// Shows the browser; the chosen folder as ftp://host:port/path (sftp:// with UseSFTP),
        /// or "" when cancelled. Username and Password then hold what was used.
        /// </summary>
        public string OpenFtpBrowseFolder()
        {
            using (var f = new FtpBrowseForm(this))
            {
                if (f.ShowDialog() != DialogResult.OK)
                    return "";
                return (UseSFTP ? "sftp://" : "ftp://") + Host + ":" + Port + f.SelectedPath;
            }
        }

        /// <summary>
        /// The names of the folders directly under path.
        /// </summary>
        internal List<string> ListFolders(string path)
        {
            var folders = new List<string>();
            if (UseSFTP)
            {
                using (var client = new Renci.SshNet.SftpClient(Host, Port, Username, Password))
                {
                    client.Connect();
                    foreach (var entry in client.ListDirectory(path))
                        if (entry.IsDirectory && entry.Name != "." && entry.Name != "..")
                            folders.Add(entry.Name);
                    client.Disconnect();
                }
            }
            else
            {
                var request = (FtpWebRequest)WebRequest.Create("ftp://" + Host + ":" + Port + path);
                request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                request.Credentials = new NetworkCredential(Username, Password);
                using (var response = (FtpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Unix listings start with "d" for a folder; DOS listings carry <DIR>.
                        string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length == 0)
                            continue;
                        if (line.StartsWith("d") && parts.Length >= 9)
                            folders.Add(string.Join(" ", parts, 8, parts.Length - 8));
                        else if (parts.Length >= 4 && parts[2] == "<DIR>")
                            folders.Add(string.Join(" ", parts, 3, parts.Length - 3));
                    }
                }
            }
            folders.Remove(".");
            folders.Remove("..");
            return folders;
        }
    }

    internal class FtpBrowseForm : Form
    {
        private readonly ftpDialogFactory factory;
        private readonly TextBox txtHost = new TextBox(), txtPort = new TextBox(), txtUser = new TextBox(), txtPassword = new TextBox(), txtPath = new TextBox();
        private readonly ListBox lstFolders = new ListBox();
        private readonly Button cmdConnect = new Button(), cmdUp = new Button(), cmdSelect = new Button(), cmdCancel = new Button();
        internal string SelectedPath = "/";

        internal FtpBrowseForm(ftpDialogFactory factory)
        {
            this.factory = factory;
            Text = factory.UseSFTP ? "Select SFTP Folder" : "Select FTP Folder";
            ClientSize = new System.Drawing.Size(460, 420);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            string[] captions = { "Host:", "Port:", "User:", "Password:", "Folder:" };
            TextBox[] boxes = { txtHost, txtPort, txtUser, txtPassword, txtPath };
            for (int i = 0; i < boxes.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Location = new System.Drawing.Point(12, 15 + i * 30), AutoSize = true });
                boxes[i].Location = new System.Drawing.Point(100, 12 + i * 30);
                boxes[i].Size = new System.Drawing.Size(240, 24);
                Controls.Add(boxes[i]);
            }
            txtHost.Text = factory.Host ?? "";
            txtPort.Text = (factory.UseSFTP && factory.Port == 21 ? 22 : factory.Port).ToString();
            txtUser.Text = factory.Username ?? "";
            txtPassword.Text = factory.Password ?? "";
            txtPassword.PasswordChar = '*';
            txtPath.Text = "/";
            cmdConnect.Text = "Connect";
            cmdConnect.Location = new System.Drawing.Point(350, 10);
            cmdConnect.Click += (s, e) => Browse(txtPath.Text);
            cmdUp.Text = "Up";
            cmdUp.Location = new System.Drawing.Point(350, 130);
            cmdUp.Click += (s, e) => Browse(Parent(txtPath.Text));
            lstFolders.Location = new System.Drawing.Point(12, 165);
            lstFolders.Size = new System.Drawing.Size(436, 200);
            lstFolders.DoubleClick += (s, e) =>
            {
                if (lstFolders.SelectedItem != null)
                    Browse(txtPath.Text.TrimEnd('/') + "/" + lstFolders.SelectedItem);
            };
            cmdSelect.Text = "Select";
            cmdSelect.Location = new System.Drawing.Point(268, 380);
            cmdSelect.Click += (s, e) => { SelectedPath = txtPath.Text; DialogResult = DialogResult.OK; };
            cmdCancel.Text = "Cancel";
            cmdCancel.Location = new System.Drawing.Point(364, 380);
            cmdCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { cmdConnect, cmdUp, lstFolders, cmdSelect, cmdCancel });
            CancelButton = cmdCancel;
        }

        private static string Parent(string path)
        {
            string p = path.TrimEnd('/');
            int i = p.LastIndexOf('/');
            return i <= 0 ? "/" : p.Substring(0, i);
        }

        private void Browse(string path)
        {
            int port;
            if (!int.TryParse(txtPort.Text, out port))
            {
                MessageBox.Show("The port must be a number.");
                return;
            }
            factory.Host = txtHost.Text.Trim();
            factory.Port = port;
            factory.Username = txtUser.Text;
            factory.Password = txtPassword.Text;
            if (!path.StartsWith("/"))
                path = "/" + path;
            try
            {
                List<string> folders = factory.ListFolders(path);
                lstFolders.Items.Clear();
                lstFolders.Items.AddRange(folders.ToArray());
                txtPath.Text = path;
            }
            catch (Exception err)
            {
                MessageBox.Show("Unable to list " + path + ":\n" + err.Message);
            }
        }
    }
}
