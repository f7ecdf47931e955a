/*
 * Runs the main window's update, diagnostics and launcher commands. DoUpdate picks an installer
 * name, downloads it with a live byte count, zips the task data folder as a backup, then starts
 * msiexec, using stored credentials if any are set; off Windows it only opens the download URL.
 * The system information view joins runtime, path and assembly details with a framework version
 * read from the registry through GetInstalledVersions and Get45PlusFromRegistry. The batch harvest
 * handler reads a tab-separated job file, harvests each line and rewrites the file with updated
 * dates. The remaining handlers open forms, pages or helper programs, often by calling another
 * handler.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;

namespace MarcEdit
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Clears a ComboBox from any thread. Off the UI thread it re-invokes itself through this
        /// form's Invoke, so the second call sees InvokeRequired false and clears the list. t must
        /// be a ComboBox, or the cast throws.
        /// </summary>
        private void ClearComboItem(Control t)
        {
            if (t.InvokeRequired)
            {
                // The delegate points back at this method, so the marshalled call runs the same
                // body on the UI thread.
                ClearComboCallback callback = new ClearComboCallback(ClearComboItem);
                this.Invoke(callback, new object[] { t });
                return;
            }
            ((ComboBox)t).Items.Clear();
        }

        /// <summary>
        /// Adds one string to a ComboBox from any thread, with the same self-reinvoking pattern as
        /// ClearComboItem. Invoke blocks until the add has run, so calls made in sequence add their
        /// items in that order.
        /// </summary>
        private void SetComboItem(Control t, string s)
        {
            if (t.InvokeRequired)
            {
                SetComboCallback callback = new SetComboCallback(SetComboItem);
                this.Invoke(callback, new object[] { t, s });
                return;
            }
            ((ComboBox)t).Items.Add(s);
        }

        /// <summary>
        /// Downloads and starts an installer. It returns true once the installer or the download
        /// page has been launched, and false when the credential check fails or any step throws.
        /// The isUser flag chooses the names ending in "Admin"; mnuHelpDebugLoader passes
        /// IsAdminInstall here. An empty URL is replaced by a default built from the chosen
        /// installer name. On Windows a successful run closes this form.
        /// </summary>
        private bool DoUpdate(string URL, bool isUser)
        {
            string installerName;
            try
            {
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.CheckCertificateRevocationList = false;
                // Every nonzero SecurityProtocolType member is ORed into the allowed protocols.
                // The zero member is skipped because ORing zero adds nothing. Failures are
                // ignored, so the current settings stay as they are.
                foreach (SecurityProtocolType protocol in Enum.GetValues(typeof(SecurityProtocolType)))
                {
                    if ((int)protocol != 0)
                    {
                        ServicePointManager.SecurityProtocol |= protocol;
                    }
                }
            }
            catch
            {
            }

            installerName = "";
            // Windows installs pick the 32- or 64-bit package from is64bitInstall. The zip name
            // replaces either choice when cglobal.IsWindows is false.
            if (!isUser)
            {
                installerName = "MarcEdit_Setup32.msi";
                if (cglobal.mglobal.is64bitInstall())
                {
                    installerName = "MarcEdit_Setup64.msi";
                }
                if (!cglobal.IsWindows)
                {
                    installerName = "marcedit.bin.zip";
                }
            }
            else
            {
                installerName = "MarcEdit_Setup32Admin.msi";
                if (cglobal.mglobal.is64bitInstall())
                {
                    installerName = "MarcEdit_Setup64Admin.msi";
                }
                if (!cglobal.IsWindows)
                {
                    installerName = "marcedit.bin.zip";
                }
            }

            // Whitespace-only input counts as empty here, so the default location is used for it
            // too.
            if (URL.Trim().Length == 0)
            {
                URL = "https://marcedit.lanvolix.net/software/marcedit7/" + installerName;
            }

            // Off Windows the URL goes to the shell through Process.Start, and the method returns
            // true without downloading anything or checking credentials.
            if (!cglobal.IsWindows)
            {
                Process.Start(URL);
                return true;
            }

            try
            {
                // Repeats the protocol setup from the start of the method, this time inside the
                // outer try, before the request is made.
                try
                {
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.CheckCertificateRevocationList = false;
                    foreach (SecurityProtocolType protocol in Enum.GetValues(typeof(SecurityProtocolType)))
                    {
                        if ((int)protocol != 0)
                        {
                            ServicePointManager.SecurityProtocol |= protocol;
                        }
                    }
                }
                catch
                {
                }

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
                // A proxy is set only when cglobal.PublicProxy is not null; otherwise the request
                // keeps its default proxy.
                if (cglobal.PublicProxy != null)
                {
                    request.Proxy = cglobal.PublicProxy;
                }
                request.UserAgent = "MarcEdit Client";

                // A request failure throws here and is handled by the outer catch, which opens the
                // URL instead.
                WebResponse response = request.GetResponse();

                string localFile = cglobal.mglobal.GetTempPath() + installerName;
                // Any earlier copy is removed first. If the delete fails, FileMode.Create below
                // still truncates the file, as long as it can be opened.
                try
                {
                    if (File.Exists(localFile))
                    {
                        File.Delete(localFile);
                    }
                }
                catch
                {
                }

                Stream responseStream = response.GetResponseStream();
                FileStream fileStream = new FileStream(localFile, FileMode.Create, FileAccess.Write);
                byte[] buffer = new byte[8192];
                int bytesRead;
                frmStatus status = new frmStatus();
                int totalBytes = 0;
                status.lbCaption.Visible = true;
                status.progressBar1.Visible = false;
                status.Text = "Updating MarcEdit";
                Application.DoEvents();
                status.Show();
                // Copies the response in 8192-byte chunks and shows the running total. DoEvents
                // keeps the status form painted. The loop ends when Read returns 0; that last pass
                // writes 0 bytes and leaves the total unchanged. Example: 20000 bytes arrive as
                // reads of 8192, 8192, 3616 and 0, so the caption shows 8192, 16384, 20000 and
                // then 20000 again.
                do
                {
                    bytesRead = responseStream.Read(buffer, 0, buffer.Length);
                    fileStream.Write(buffer, 0, bytesRead);
                    totalBytes += bytesRead;
                    status.lbCaption.Text = "Downloading Update..." + totalBytes.ToString() + " bytes downloaded.";
                    Application.DoEvents();
                } while (bytesRead > 0);

                // Zips the whole task data folder, recursively and with no name filter, into
                // task_backup.zip under the config data path, replacing any older backup. Any
                // failure here is ignored, so the update goes ahead without the backup.
                try
                {
                    if (Directory.Exists(cglobal.mglobal.TaskDataPath(false)))
                    {
                        FastZip zip = new FastZip();
                        string backupFile = Path.Combine(cglobal.mglobal.ConfigDataPath(), "task_backup.zip");
                        if (File.Exists(backupFile))
                        {
                            try
                            {
                                File.Delete(backupFile);
                            }
                            catch
                            {
                            }
                        }
                        zip.CreateZip(backupFile, cglobal.mglobal.TaskDataPath(false), true, null);
                    }
                }
                catch
                {
                }

                // The file is flushed and closed before msiexec is started, so the installer reads
                // the complete download.
                fileStream.Flush();
                responseStream.Close();
                fileStream.Close();
                status.Close();

                string userName = "";
                string password = "";
                string domain = "";
                // Credentials come from the update_domain, update_username and update_password
                // settings, with empty defaults. The password is decrypted only when it is not
                // blank.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "update_domain", "", ref domain);
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "update_username", "", ref userName);
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "update_password", "", ref password);
                if (password.Trim().Length > 0)
                {
                    password = cglobal.mglobal.Decrypt(password, "ENCRYPTION_KEY_PLACEHOLDER");
                }

                // Copies the password into a read-only SecureString, the type
                // ProcessStartInfo.Password takes. An empty password gives an empty SecureString.
                SecureString securePassword = new SecureString();
                for (int index = 0; index < password.Length; index++)
                {
                    securePassword.AppendChar(password[index]);
                }
                securePassword.MakeReadOnly();

                // Gets the short form of the downloaded file's path into a buffer with capacity
                // 255, and passes that form to msiexec.
                StringBuilder shortPath = new StringBuilder(255);
                GetShortPathName(localFile, shortPath, shortPath.Capacity);

                ProcessStartInfo startInfo = new ProcessStartInfo();
                // With a domain set, the username and password are applied only if a username is
                // also set; a domain alone just sets startInfo.Domain. A username without a domain
                // shows the message and returns false before anything is launched.
                if (domain.Trim().Length > 0)
                {
                    startInfo.Domain = domain;
                    if (userName.Trim().Length > 0)
                    {
                        startInfo.UserName = userName;
                        startInfo.Password = securePassword;
                    }
                }
                else if (userName.Trim().Length > 0)
                {
                    if (domain.Trim().Length == 0)
                    {
                        cglobal.mglobal.RaiseMessage("The automatic updating tool using the username and password must also be part of a domain as well.  If you have a Professional or Enterprise version of Windows, the computer name is also a domain name.  If you are on the Home version of Windows Vista+, you cannot belong to a domain and will need to enter the username and password manually.  To continue the install, please clear the username and password and then re-install.");
                        return false;
                    }
                    startInfo.UserName = userName;
                    startInfo.Password = securePassword;
                }
                // Installs the package with "/i" and the quoted short path. UseShellExecute must
                // be false when UserName and Password are set, because ProcessStartInfo only
                // accepts credentials without the shell.
                startInfo.FileName = "msiexec";
                startInfo.Arguments = "/i \"" + shortPath.ToString() + "\"";
                startInfo.UseShellExecute = false;
                Process.Start(startInfo);
                // Closes this form right after msiexec starts; the method does not wait for the
                // install to finish.
                Close();
                return true;
            }
            catch (Exception ex)
            {
                try
                {
                    Process.Start(URL);
                }
                catch
                {
                    MessageBox.Show("An error occurred.  You will need to download this file manually at: https://marcedit.lanvolix.net/downloads. \nError:\n" + ex.ToString());
                }
                return false;
            }
        }

        /// <summary>
        /// Opens the language files repository in the default browser.
        /// </summary>
        private void mnuAddLang_Click(object sender, EventArgs e)
        {
            Process.Start("https://github.com/lanvolix/marcedit_language_files");
        }

        private void mnuBlog_Click(object sender, EventArgs e)
        {
            Process.Start("http://blog.lanvolix.net");
        }

        /// <summary>
        /// Opens the batch record processing form as a modal dialog owned by this window.
        /// </summary>
        private void menuItem10_Click(object sender, EventArgs e)
        {
            frmBatchProcessRecords batchForm = new frmBatchProcessRecords();
            batchForm.ShowDialog(this);
        }

        private void mnuAddScriptWizard_Click(object sender, EventArgs e)
        {
            cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "script_wizard.exe");
        }

        /// <summary>
        /// Link-label route to the same script wizard launch as the menu item.
        /// </summary>
        private void lnkScriptMaker_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mnuAddScriptWizard_Click(sender, e);
        }

        /// <summary>
        /// Starting a Process with a web address as FileName opens the site through the shell
        /// default.
        /// </summary>
        private void lb_icon_Click(object sender, EventArgs e)
        {
            Process process = new Process();
            process.StartInfo.FileName = "https://marcedit.lanvolix.net/";
            process.Start();
        }

        /// <summary>
        /// Opens a new editor with no record and calls its OAI harvest handler straight away, so
        /// the harvest tool appears on top of the editor.
        /// </summary>
        private void lnkOAIHarvest_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            meEditor editor = new meEditor(null);
            editor.Show();
            editor.mnuToolsOAI_Click(sender, new EventArgs());
        }

        private void mnuAddinPluginManager_Click(object sender, EventArgs e)
        {
            frmPluginManager pluginManager = new frmPluginManager();
            pluginManager.ShowDialog();
        }

        /// <summary>
        /// Builds a plain-text diagnostics report and shows it in a results window. IntPtr.Size
        /// gives the bitness of this process, not of the OS, so a 32-bit process on 64-bit Windows
        /// reports "32-Bit". Any other size leaves the "System Type:" line with no value or
        /// newline.
        /// </summary>
        private void systemInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string info = "";
            info = "Operating System: " + cglobal.mglobal.GetOSVersion() + "\n";
            info += "System Type: ";
            if (IntPtr.Size == 4)
            {
                info += "32-Bit\n";
            }
            else if (IntPtr.Size == 8)
            {
                info += "64-Bit\n";
            }
            // AppContext.TargetFrameworkName is the framework the app was built against;
            // GetInstalledVersions reports what the registry says is installed. The two can
            // differ.
            info = info + ".NET Framework Version Compiled Against (Targeted):\n" + AppContext.TargetFrameworkName + "\n";
            info = info + ".NET Framework Versions Installed: \n" + GetInstalledVersions() + "\n";
            info = info + "UserDataPath: \n" + cglobal.mglobal.UserDataPath() + "\n";
            info = info + "AutoUpdate Versioning: " + MarcEdit.Properties.Settings.Default["Version"].ToString() + "\n";
            // The install type shown comes only from IsAdminInstall.
            if (!cglobal.mglobal.IsAdminInstall())
            {
                info += "Install Type: User";
            }
            else
            {
                info += "Install Type: Administrator";
            }

            // Lists every assembly loaded in the current AppDomain, then the assemblies this
            // executable references. A referenced assembly that is not yet loaded appears only in
            // the second list.
            string assemblies = "Loaded Assemblies:\n\n";
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                assemblies = assemblies + assembly.FullName + "\n\n";
            }
            assemblies += "\n*******************************************\nReferenced Assemblies: \n\n";
            foreach (AssemblyName assemblyName in Assembly.GetExecutingAssembly().GetReferencedAssemblies())
            {
                assemblies = assemblies + assemblyName.FullName + "\n\n";
            }
            assemblies += "\n";

            frmResults results = new frmResults();
            results.Show();
            results.LoadString(info + "\n" + assemblies);
            Application.DoEvents();
        }

        /// <summary>
        /// Returns one framework version line from the 32-bit view of the HKLM NDP setup key; it
        /// stops at the first subkey that yields a result. Off Windows it returns a fixed text and
        /// reads no registry.
        /// </summary>
        private string GetInstalledVersions()
        {
            if (!cglobal.IsWindows)
            {
                return "Mono version Installed";
            }

            using (RegistryKey ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\"))
            {
                // A subkey named exactly "v4" hands off to Get45PlusFromRegistry at once, whatever
                // other keys remain. Other "v" keys are read in the order GetSubKeyNames returns
                // them.
                foreach (string versionKeyName in ndpKey.GetSubKeyNames())
                {
                    if (versionKeyName == "v4")
                    {
                        return Get45PlusFromRegistry();
                    }
                    if (versionKeyName.StartsWith("v"))
                    {
                        RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);
                        string version = (string)versionKey.GetValue("Version", "");
                        string servicePack = versionKey.GetValue("SP", "").ToString();
                        string install = versionKey.GetValue("Install", "").ToString();
                        // An empty Install value returns right away with the name and version.
                        // Example: key "v3.5" with Version "3.5.1", SP "1" and Install "1" passes
                        // this check and returns "v3.5 3.5.1SP1", with no space before SP.
                        if (string.IsNullOrEmpty(install))
                        {
                            return versionKeyName + " " + version;
                        }
                        if (!string.IsNullOrEmpty(servicePack) && install == "1")
                        {
                            return versionKeyName + " " + version + "SP" + servicePack;
                        }
                        // When the version key has no Version value, its own subkeys are read
                        // instead. Those results use the subkey's name, except for the
                        // empty-Install case, which still uses the parent key's name.
                        if (string.IsNullOrEmpty(version))
                        {
                            foreach (string subKeyName in versionKey.GetSubKeyNames())
                            {
                                RegistryKey subKey = versionKey.OpenSubKey(subKeyName);
                                version = (string)subKey.GetValue("Version", "");
                                if (!string.IsNullOrEmpty(version))
                                {
                                    // A subkey with no Version keeps the SP value read earlier, so
                                    // the next check can still use that older SP.
                                    servicePack = subKey.GetValue("SP", "").ToString();
                                }
                                install = subKey.GetValue("Install", "").ToString();
                                if (string.IsNullOrEmpty(install))
                                {
                                    return versionKeyName + " " + version;
                                }
                                if (!string.IsNullOrEmpty(servicePack) && install == "1")
                                {
                                    return subKeyName + " " + version + " SP " + servicePack;
                                }
                                if (install == "1")
                                {
                                    return subKeyName + " " + version;
                                }
                            }
                        }
                    }
                }
            }
            // Reached when no subkey produced a result, including when none starts with "v".
            return "Unable to determine installed versions";
        }

        /// <summary>
        /// Turns the v4 Full Release DWORD into a version label. It returns an empty string when
        /// the Full key or its Release value is missing.
        /// </summary>
        private string Get45PlusFromRegistry()
        {
            // The thresholds are checked from highest to lowest, so the first one the value
            // reaches decides the label. Example: 461814 fails the 528040 check, passes 461808 and
            // returns "4.7.2". A value below 378389 gives the "not detected" text.
            string CheckFor45PlusVersion(int releaseKey)
            {
                if (releaseKey >= 528040)
                {
                    return "4.8 or later";
                }
                if (releaseKey >= 461808)
                {
                    return "4.7.2";
                }
                if (releaseKey >= 461308)
                {
                    return "4.7.1";
                }
                if (releaseKey >= 460798)
                {
                    return "4.7";
                }
                if (releaseKey >= 394802)
                {
                    return "4.6.2";
                }
                if (releaseKey >= 394254)
                {
                    return "4.6.1";
                }
                if (releaseKey >= 393295)
                {
                    return "4.6";
                }
                if (releaseKey >= 379893)
                {
                    return "4.5.2";
                }
                if (releaseKey >= 378675)
                {
                    return "4.5.1";
                }
                if (releaseKey >= 378389)
                {
                    return "4.5";
                }
                return "No 4.5 or later version detected";
            }

            using (RegistryKey fullKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\"))
            {
                if (fullKey != null && fullKey.GetValue("Release") != null)
                {
                    // The Release value is cast straight to int; the label is prefixed with ".NET
                    // Framework Version: ".
                    return ".NET Framework Version: " + CheckFor45PlusVersion((int)fullKey.GetValue("Release"));
                }
                return "";
            }
        }

        /// <summary>
        /// Manual update check. First it checks that the update server answers, blocking on the
        /// async call through .Result; any exception shows the no-connection message and stops. It
        /// then sets autoupdate_delayed to "0" and calls readUpdate. A false result is reported as
        /// up to date, together with the build version readUpdate returns through its out
        /// parameter.
        /// </summary>
        private void updateMarcEditToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string buildVersion;
            try
            {
                clsHttpConnect connection = new clsHttpConnect();
                // The connection is tried on the update server that settings/update_url names, when set.
                string probe = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "update_url", "https://lanvolix.net", ref probe);
                // The response text is thrown away; only whether the call throws matters.
                _ = connection.GetUrlString(probe, "MarcEdit 7.2", null).Result;
            }
            catch
            {
                MessageBox.Show("A connection doesn't appear to be present.", "MarcEdit Update", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate_delayed", "0");
            buildVersion = "";
            if (!readUpdate(false, out buildVersion, false))
            {
                MessageBox.Show("MarcEdit is currently up to date.\nBuild Version: " + buildVersion, "MarcEdit Update", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Opens the user data folder through the shell.
        /// </summary>
        private void applicationDataPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(cglobal.mglobal.UserDataPath());
        }

        private void xSLTDataPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(cglobal.mglobal.XSLTPath());
        }

        /// <summary>
        /// LangPath6 is called with an empty argument, and the path it returns is opened.
        /// </summary>
        private void languageDataPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(cglobal.mglobal.LangPath6(""));
        }

        /// <summary>
        /// Starts the mebatch helper program from the application folder.
        /// </summary>
        private void lb_z3950_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "mebatch.exe");
        }

        /// <summary>
        /// The link, the picture box and pictureBox7 all open the same tools window in breaker
        /// mode.
        /// </summary>
        private void lnkMarcToolsStart_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenTools(frmMain.opt_type.breaker);
        }

        private void picmarctools_Click(object sender, EventArgs e)
        {
            OpenTools(frmMain.opt_type.breaker);
        }

        /// <summary>
        /// Routes to the help contents handler.
        /// </summary>
        private void picHelp_Click(object sender, EventArgs e)
        {
            mnuHelpContents_Click(sender, new EventArgs());
        }

        private void picEditor_Click(object sender, EventArgs e)
        {
            meEditor editor = new meEditor(null);
            editor.Show();
        }

        /// <summary>
        /// Shows the utilities form with its merge panel made visible, as a modal dialog owned by
        /// this window.
        /// </summary>
        private void mnutoolsmerge_Click(object sender, EventArgs e)
        {
            frmUtilities mergeForm = new frmUtilities();
            mergeForm.SetPanelVisible(mergeForm.PMerge1);
            mergeForm.ShowDialog(this);
        }

        /// <summary>
        /// Asks for a download URL and runs DoUpdate with it. The admin-install flag picks the
        /// Admin installer names. A blank entry does nothing.
        /// </summary>
        private void mnuHelpDebugLoader_Click(object sender, EventArgs e)
        {
            string downloadUrl = "";
            InputBox.ShowInputBox("Enter the URL to download", "Debug download", out downloadUrl, "");
            bool isAdmin = cglobal.mglobal.IsAdminInstall();
            if (downloadUrl.Trim().Length > 0)
            {
                DoUpdate(downloadUrl, isAdmin);
            }
        }

        /// <summary>
        /// Asks once for agreement to the Classify terms before opening the call number form.
        /// Cancel or No stops with a message; Yes saves the setting as "1" so the prompt is skipped
        /// next time. Any other result opens the form without saving, so the prompt comes back on
        /// the next use.
        /// </summary>
        private void mnuGenerateCallnumber_Click(object sender, EventArgs e)
        {
            string agreed = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "oclc_classify", "0", ref agreed);
            if (agreed == "0")
            {
                oclc_agree agreeForm = new oclc_agree();
                agreeForm.lb_text.Text = "This service makes use of OCLC's Classify webservice to provide call number suggestions for individual records.  In order to utilize these services, you must agree to follow and abide by the terms and conditions set forth by OCLC regarding the use and fidelity of these services.";
                agreeForm.lnk_Terms.Text = "View the Terms of use";
                // The terms handler is attached to this form's link only, and each new prompt form
                // gets its own subscription.
                agreeForm.lnk_Terms.Click += new EventHandler(lnk_Terms_Click);
                DialogResult result = agreeForm.ShowDialog();
                if (result == DialogResult.Cancel || result == DialogResult.No)
                {
                    MessageBox.Show("You will be unable to run this function until you have agreed to the OCLC Terms and Conditions.");
                    return;
                }
                if (result == DialogResult.Yes)
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "oclc_classify", "1");
                }
            }
            frmClassify classifyForm = new frmClassify();
            classifyForm.ShowDialog();
        }

        private void lnk_Terms_Click(object sender, EventArgs e)
        {
            Process.Start("http://oclc.org/developer/services/classify");
        }

        /// <summary>
        /// Brings the start panel to the front before the non-modal deduplication form is shown.
        /// </summary>
        private void mnuToolsDedup_Click(object sender, EventArgs e)
        {
            frmDedup dedupForm = new frmDedup();
            dedupForm.PStart.BringToFront();
            dedupForm.Show();
        }

        /// <summary>
        /// Windows runs marc_sql_explorer.exe; any other platform runs the mono build from the same
        /// application folder.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (cglobal.IsWindows)
            {
                cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "marc_sql_explorer.exe");
                return;
            }
            cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "marc_sql_explorer_mono.exe");
        }

        private void harvestOAIRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            meEditor editor = new meEditor(null);
            editor.Show();
            editor.mnuToolsOAI_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Runs an OAI batch job file. Lines starting with "#setdata" or "#rawdata" set flags,
        /// blank lines are dropped, and the rest are jobs. "#rawdata" asks for an output folder and
        /// stops if none is picked. Otherwise an output file is requested, starting in the saved
        /// folder. The job file is copied to ".bak" and then rewritten in place, line by line, as
        /// the jobs run.
        /// </summary>
        private void runBatchHarvestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string jobFile = "";
            jobFile = cglobal.mglobal.OpenFile(cglobal.mglobal.UserDataPath(), "MarcEdit OAI Batch Jobs (*.oai)|*.oai", ".oai", "Select your OAI Job");
            if (jobFile.Trim().Length > 0)
            {
                string savePath = "";
                string saveFolder = "";
                bool hasSetData = false;
                bool isRaw = false;
                StreamReader jobReader = new StreamReader(jobFile, false);
                ArrayList jobLines = new ArrayList();
                string line = "";
                // Peek returns -1 at end of stream, so the loop reads until the whole job file is
                // consumed.
                while (jobReader.Peek() > -1)
                {
                    line = jobReader.ReadLine();
                    if (line.StartsWith("#setdata"))
                    {
                        hasSetData = true;
                    }
                    else if (line.StartsWith("#rawdata"))
                    {
                        isRaw = true;
                        BrowseForFolder folderBrowser = new BrowseForFolder();
                        savePath = folderBrowser.browseDialog("Select Save Folder");
                        if (string.IsNullOrEmpty(savePath))
                        {
                            return;
                        }
                    }
                    else if (line.Trim().Length > 0)
                    {
                        jobLines.Add(line);
                    }
                }
                jobReader.Close();

                if (string.IsNullOrEmpty(savePath))
                {
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref saveFolder);
                    savePath = cglobal.mglobal.SaveFile(saveFolder, "MARC Text File (*.mrk)|*.mrk|MARC File (*.mrc)|*.mrc", "mrk", "Save Harvested Data");
                }

                try
                {
                    File.Copy(jobFile, jobFile + ".bak", true);
                }
                catch
                {
                }

                // Nothing is deleted, rewritten or harvested when the file held no job lines, so
                // the earlier copy to ".bak" is the only change in that case.
                if (jobLines.Count > 0)
                {
                    // The output file is removed first because harvested records are appended to
                    // it below.
                    if (File.Exists(savePath))
                    {
                        try
                        {
                            File.Delete(savePath);
                        }
                        catch
                        {
                        }
                    }

                    // Rewrites the job file as UTF-8 without a byte order mark, putting any marker
                    // lines back first so the next run keeps the same mode.
                    StreamWriter jobWriter = new StreamWriter(jobFile, false, new UTF8Encoding(false));
                    if (hasSetData)
                    {
                        jobWriter.WriteLine("#setdata");
                    }
                    if (isRaw)
                    {
                        jobWriter.WriteLine("#rawdata");
                    }

                    frmStatus status = new frmStatus();
                    status.lbCaption.Text = "Starting to process records";
                    status.cmdCancel.Visible = false;
                    status.Show();

                    string report = "";
                    foreach (object jobLine in jobLines)
                    {
                        // Each job line is tab-separated: URL, set, prefix code, crosswalk, then
                        // optional from date at index 4, engine at 6, user agent at 7, timeout at
                        // 8 and proxy at 9. The first three fields are read with no length check,
                        // so a kept line needs at least three.
                        clsOAIHarvest harvester = new clsOAIHarvest();
                        string[] fields = ((string)jobLine).Split("\t".ToCharArray());
                        Hashtable options = new Hashtable();
                        options.Add("baseURL", "");
                        options.Add("set", "");
                        options.Add("prefix", "");
                        options.Add("from", "");
                        options.Add("timeout", "");
                        options.Add("useragent", "");
                        options.Add("proxy", "");
                        if (isRaw)
                        {
                            options.Add("israw", "1");
                        }

                        options["baseURL"] = fields[0];
                        options["set"] = fields[1];
                        // The prefix is stored as a code: "0" dublin core, "1" oai marc, "2" mods,
                        // "3" marc21xml, and anything else oai_dc.
                        switch (fields[2])
                        {
                            case "0":
                                options["prefix"] = "dublin core";
                                break;
                            case "1":
                                options["prefix"] = "oai marc";
                                break;
                            case "2":
                                options["prefix"] = "mods";
                                break;
                            case "3":
                                options["prefix"] = "marc21xml";
                                break;
                            default:
                                options["prefix"] = "oai_dc";
                                break;
                        }

                        // Short lines are padded step by step so the rewritten line always has
                        // room for the date at index 4. Example: a four-field line gets "" at
                        // index 4, then grows to 6, 7, 8 and 9 fields, and Join writes the added
                        // null slots as empty text.
                        if (fields.Length < 5)
                        {
                            options["from"] = "";
                            Array.Resize(ref fields, 5);
                            fields[4] = "";
                        }
                        else
                        {
                            options["from"] = fields[4];
                        }

                        options["crosswalk"] = fields[3];
                        // In raw mode the crosswalk field is replaced by the output folder, and
                        // the israw option is set.
                        if (isRaw)
                        {
                            options["crosswalk"] = savePath;
                        }

                        if (fields.Length < 7)
                        {
                            options["engine"] = "";
                            Array.Resize(ref fields, 6);
                        }
                        else
                        {
                            options["engine"] = fields[6];
                        }

                        if (fields.Length >= 8)
                        {
                            options["useragent"] = fields[7];
                        }
                        else
                        {
                            Array.Resize(ref fields, 7);
                        }

                        if (fields.Length >= 9)
                        {
                            options["timeout"] = fields[8];
                        }
                        else
                        {
                            Array.Resize(ref fields, 8);
                        }

                        if (fields.Length >= 10)
                        {
                            options["proxy"] = fields[9];
                        }
                        else
                        {
                            Array.Resize(ref fields, 9);
                        }

                        status.lbCaption.Text = "Processing: " + (string)options["baseURL"];
                        Application.DoEvents();

                        try
                        {
                            string harvestFile = harvester.HarvestResource(options);
                            // After a harvest that produced a file, its records are appended to
                            // the output and index 4 is set to today's date as yyyy-MM-dd, so the
                            // next run passes that date as the from value. A line whose harvest
                            // throws or returns nothing is written back with its date unchanged.
                            if (!isRaw)
                            {
                                if (harvestFile.Trim().Length > 0)
                                {
                                    harvester.AppendFile(harvestFile, savePath);
                                    fields[4] = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00");
                                    jobWriter.WriteLine(string.Join("\t", fields));
                                }
                                else
                                {
                                    jobWriter.WriteLine(string.Join("\t", fields));
                                }
                                try
                                {
                                    // The harvest's temporary file is deleted once it has been
                                    // appended.
                                    File.Delete(harvestFile);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                jobWriter.WriteLine(string.Join("\t", fields));
                            }
                        }
                        catch
                        {
                            jobWriter.WriteLine(string.Join("\t", fields));
                        }

                        // Adds this job's host, set, record and resumption token counts and the
                        // harvester's last error to the report. A job that failed is reported too.
                        report = report + "Host: " + options["baseURL"]?.ToString() + "\nSet: " + options["set"]?.ToString() + "\nTotal Records Processed: " + harvester.TotalRecords.ToString() + "\nTotal ResumptionTokens: " + harvester.TotalTokens.ToString() + "\nOAI Error Messages: \n" + harvester.LastError + "\n**********************************************************\n";
                    }

                    jobWriter.Close();
                    status.Close();

                    // Harvested records are appended as mnemonic text. For a .mrc target,
                    // ReadMnemonic converts the file into a temp file; a result above -1 copies
                    // that over the output. A failed copy raises an error, and a failed conversion
                    // leaves the text as it is.
                    if (savePath.EndsWith(".mrc"))
                    {
                        mengine60.mengine60 marcEngine = cglobal.mglobal.CreateMARCEngine();
                        string tempFile = cglobal.mglobal.GenerateTempFile("");
                        int recordCount = 0;
                        if (marcEngine.ReadMnemonic(ref savePath, ref tempFile, out recordCount) > -1)
                        {
                            try
                            {
                                File.Copy(tempFile, savePath, true);
                            }
                            catch
                            {
                                cglobal.mglobal.RaiseError("Harvested data could not be translated...Check the results for errors.");
                            }
                        }
                    }

                    // The output path is put at the top of the report.
                    report = "Output to: " + savePath + "\n**********************************************************\n" + report;
                    frmResults results = new frmResults();
                    results.rEdit.Text = report;
                    results.Show();
                }
            }
        }

        private void createBatchJobToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmHarvestBatch batchForm = new frmHarvestBatch();
            batchForm.ShowDialog();
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            frmRDA rdaForm = new frmRDA();
            rdaForm.Show();
        }

        private void aboutTheAuthorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout aboutForm = new frmAbout();
            aboutForm.PAbout.BringToFront();
            aboutForm.Show();
        }

        /// <summary>
        /// Dispatches a picture-box click by its Tag, lowercased, to the matching handler; a tag
        /// not listed does nothing. The delimiter and explorer entries also record the tool in the
        /// recent programs list first. The harvester entry opens a new editor and its OAI tool, as
        /// the harvest menu item does.
        /// </summary>
        private void UserDefinedPictureBox_Click(object sender, EventArgs e)
        {
            string tag = ((PictureBox)sender).Tag.ToString().ToLower();
            switch (tag)
            {
                case "delimiter":
                    cglobal.mglobal.SaveRecentPrograms(new string[] { "external_delimiter", "Delimited Text Translator" });
                    mnuAddinTranslator_Click(sender, new EventArgs());
                    break;
                case "openrefine":
                    mnuToolOpenRefineExport_Click(sender, new EventArgs());
                    break;
                case "explorer":
                    cglobal.mglobal.SaveRecentPrograms(new string[] { "external_explorer", "MARC SQL Explorer" });
                    toolStripMenuItem3_Click(sender, new EventArgs());
                    break;
                case "harvester":
                    meEditor editor = new meEditor(null);
                    editor.Show();
                    editor.mnuToolsOAI_Click(sender, new EventArgs());
                    break;
                case "z3950":
                    mnuAddinZ39_50_Click(sender, new EventArgs());
                    break;
                case "join":
                    mnuToolsJoin_Click(sender, new EventArgs());
                    break;
                case "split":
                    mnuToolsSplit_Click(sender, new EventArgs());
                    break;
                case "merge":
                    mnutoolsmerge_Click(sender, new EventArgs());
                    break;
                case "rda":
                    toolStripMenuItem5_Click(sender, new EventArgs());
                    break;
                case "validator":
                    mnuAddinValidator_Click(sender, new EventArgs());
                    break;
                case "exporttab":
                    mnuToolsTabbed_Click(sender, new EventArgs());
                    break;
                case "callnum":
                    mnuGenerateCallnumber_Click(sender, new EventArgs());
                    break;
                case "batchprocess":
                    mnuFileToolsBatch_Click(sender, new EventArgs());
                    break;
                case "clustering":
                    toolClusterData_Click(sender, new EventArgs());
                    break;
                case "xmleditor":
                    mnuToolsXMLEditor_Click(sender, new EventArgs());
                    break;
            }
        }

        private void mnuHelpTutorials_Click(object sender, EventArgs e)
        {
            Process.Start("https://marcedit.lanvolix.net/tutorials");
        }

        private void toolStripMenuItem3_Click_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same blog page as the menu item.
        /// </summary>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            Process.Start("http://blog.lanvolix.net");
        }

        /// <summary>
        /// Opens preferences with this form as the sender.
        /// </summary>
        private void cmdConfig_Click(object sender, EventArgs e)
        {
            mnuToolsPreferences_Click(this, new EventArgs());
        }

        /// <summary>
        /// Same tools-window entry as the start link and its picture.
        /// </summary>
        private void pictureBox7_Click(object sender, EventArgs e)
        {
            OpenTools(frmMain.opt_type.breaker);
        }
    }
}
