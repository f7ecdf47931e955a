/*
 * Handles the main window's menu, link and panel actions: downloading and launching an installer
 * update, opening tools, folders and web pages, showing system information, and importing an
 * exported settings archive. DoUpdate streams an installer into the temp path, zips the task data
 * folder as a backup, then starts msiexec with optional stored credentials and closes the form.
 * The update menu handler first probes the update endpoint and then defers to readUpdate.
 * Importing settings extracts a zip into a fixed temp folder, copies recognised subfolders into
 * the user, XSLT and task data paths, and then calls FixConfigPaths and FixMacrosPaths. Those path
 * fixers share one approach: they keep the text after the last separator in a stored path and put
 * it under a folder on this machine.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Security;

namespace MarcEdit
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Downloads an installer from URL, or from a default location built from a
        /// platform-specific file name when URL is blank, and runs it. Returns true once the
        /// installer or a shell launch has been started. Returns false when the stored credentials
        /// are inconsistent or the download or launch fails. On non-Windows systems nothing is
        /// downloaded; the URL is simply handed to Process.Start.
        /// </summary>
        bool DoUpdate(string URL)
        {
            string fi = "MarcEdit_Setup.msi";
            // The 64-bit package is chosen from the operating system's bitness, not the process's,
            // so a 32-bit process on 64-bit Windows still gets the 64-bit installer.
            if (Environment.Is64BitOperatingSystem)
            {
                fi = "MarcEdit_Setup64.msi";
            }

            // Non-Windows platforms override either installer name with a zip archive name, so
            // this check has to come after the bitness check.
            if (cglobal.IsWindows == false)
            {
                fi = "marcedit.bin.zip";
            }

            // A blank or whitespace-only URL falls back to the default download folder plus the
            // chosen file name; the debug loader passes a user-entered URL instead.
            if (URL.Trim().Length == 0)
            {
                URL = @"https://marcedit.lanvolix.net/software/" + fi;
            }

            if (cglobal.IsWindows == false)
            {
                // Outside Windows the URL is opened with the shell and success is reported at
                // once, without downloading anything or closing the form.
                Process.Start(URL);
                return true;
            }
            
            try
            {
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(URL);
                // The shared proxy is applied only when one has been configured; otherwise the
                // request keeps its default proxy.
                if (cglobal.PublicProxy != null)
                {
                    req.Proxy = cglobal.PublicProxy;
                }
                req.UserAgent = "MarcEdit Client";
                // GetResponse throws on connection failures and on HTTP error statuses, which
                // sends control to the outer catch that tries to open the URL with the shell
                // instead.
                System.Net.WebResponse wibble = req.GetResponse();
                if (wibble.Headers[System.Net.HttpResponseHeader.ContentLength] != null)
                {
                    wibble.Headers[System.Net.HttpResponseHeader.ContentLength].ToString();
                }

                //now attempt to save the file.
                string FilePath = "";
                // The installer is saved under the temp path with the same file name that was
                // chosen above. The plain concatenation needs GetTempPath's result to end with a
                // separator.
                FilePath = cglobal.mglobal.GetTempPath();
                FilePath += fi;

                try
                {
                    // A stale copy is removed first. If it is locked, that failure is ignored
                    // here, and the FileMode.Create open below then throws into the outer catch.
                    if (File.Exists(FilePath)){ File.Delete(FilePath);}
                }
                catch { }
                Stream strResponse = wibble.GetResponseStream();
                FileStream strFile = new FileStream(FilePath, FileMode.Create, FileAccess.Write);
                // The loop below copies the response in chunks of at most this 8 KB buffer.
                Byte[] arBuff = new Byte[8192];
                int iCount = 0;
                // The progress window shows only a running byte count; the bar stays hidden
                // because no total size is tracked.
                frmStatus frmProg = new frmStatus();
                int intTotal = 0;
                frmProg.lbCaption.Visible = true;
                frmProg.progressBar1.Visible = false;
                frmProg.Text = "Updating MarcEdit";
                // The download runs on the UI thread, so DoEvents lets the window paint between
                // blocking reads.
                System.Windows.Forms.Application.DoEvents();
                frmProg.Show();
                // Read returns 0 at the end of the stream, which ends the loop after a harmless
                // zero-length Write. For example, a 20000-byte file could arrive as reads of 8192,
                // 8192 and 3616 bytes and then 0, leaving intTotal at 20000.
                do
                {
                    iCount = strResponse.Read(arBuff, 0, arBuff.Length);
                    strFile.Write(arBuff, 0, iCount);
                    intTotal += iCount;
                    frmProg.lbCaption.Text = "Downloading Update..." + intTotal.ToString() + " bytes downloaded.";
                    System.Windows.Forms.Application.DoEvents();
                } while (iCount > 0);

                //back up the task data before installing the update.
                try
                {
                    // Before the installer runs, the task data folder is zipped into
                    // task_backup.zip in the config folder, replacing any earlier backup. Every
                    // failure inside this block is swallowed, so a backup problem does not stop
                    // the update.
                    if (Directory.Exists(cglobal.mglobal.TaskDataPath(false)))
                    {
                        ICSharpCode.SharpZipLib.Zip.FastZip fz = new ICSharpCode.SharpZipLib.Zip.FastZip();
                        string backupFile = Path.Combine(cglobal.mglobal.ConfigDataPath(), "task_backup.zip");
                        if (File.Exists(backupFile))
                        {
                            try { File.Delete(backupFile); }
                            catch { }
                        }
                        // The true argument makes FastZip recurse into subfolders of the task data
                        // folder.
                        fz.CreateZip(backupFile, cglobal.mglobal.TaskDataPath(false), true, null);
                    }
                }
                catch { }

                // The file must be flushed and closed before msiexec opens it; the progress window
                // is closed at the same point.
                strFile.Flush();
                strResponse.Close();
                strFile.Close();
                frmProg.Close();

                string domain, username, password;
                domain = ""; username = ""; password = "";
                // Optional update credentials are read from the settings file, with an empty
                // string passed as the default for each one.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "update_domain", "", ref domain);
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "update_username", "", ref username);
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "update_password", "", ref password);
                if (password.Trim().Length > 0)
                {
                    // The stored password is decrypted only when it is non-blank; a blank one
                    // stays empty.
                    password = cglobal.mglobal.Decrypt(password, "DECRYPTION_KEY_PLACEHOLDER");
                }

                // ProcessStartInfo.Password takes a SecureString, so the plain password is copied
                // into one character by character and then sealed read-only.
                SecureString ss = new SecureString();
                for (int i2 = 0; i2 < password.Length; i2++)
                {
                    ss.AppendChar(password[i2]);
                }
                ss.MakeReadOnly();
                StringBuilder shortPath = new StringBuilder(255);
                // The short (8.3) form of the installer path is requested into a 255-character
                // buffer because it is appended to the msiexec arguments without quotes.
                GetShortPathName(FilePath, shortPath, shortPath.Capacity);

                ProcessStartInfo psi = new ProcessStartInfo();
                // Credentials are attached only together with a username. With a domain and a
                // username, the installer runs as that account. With a domain alone, only Domain
                // is set. With a username but no domain, a message is raised and false is returned
                // before anything starts. With neither, the installer runs as the current user.
                if (domain.Trim().Length > 0)
                {
                    psi.Domain = domain;
                    if (username.Trim().Length > 0)
                    {
                        psi.UserName = username;
                        psi.Password = ss;
                    }
                }
                else
                {
                    if (username.Trim().Length > 0)
                    {
                        if (domain.Trim().Length == 0)
                        {
                            cglobal.mglobal.RaiseMessage("The automatic updating tool using the username and password must also be part of a domain as well.  If you have a Professional or Enterprise version of Windows, the computer name is also a domain name.  If you are on the Home version of Windows Vista+, you cannot belong to a domain and will need to enter the username and password manually.  To continue the install, please clear the username and password and then re-install.");
                            // Returning here leaves the downloaded installer in the temp folder
                            // without launching it.
                            return false;
                        }
                        else
                        {
                            psi.UserName = username;
                            psi.Password = ss;
                        }
                    }
                }

                // UseShellExecute must be false for the UserName and Password fields to take
                // effect; msiexec /i performs the install of the given package.
                psi.FileName = "msiexec";
                psi.Arguments = "/i " + shortPath.ToString();
                psi.UseShellExecute = false;
                Process.Start(psi);
                // The main form closes right after the launch, and the installer's own outcome is
                // not awaited before true is returned.
                Close();
                return true;
            }
            catch (Exception ex)
            {
                try
                {
                    // A failure anywhere in the download or launch falls back to opening the URL
                    // with the shell. If that fails too, the exception text is shown along with a
                    // manual download hint. Both paths return false.
                    Process.Start(URL);
                }
                catch
                {
                    MessageBox.Show("An error occurred.  You will need to download this file manually at: http://marcedit.lanvolix.net/downloads. \nError:\n" + ex.ToString());
                }
                return false;
            }
        }
        
    #region MenuStrip

        private void mnuAddLang_Click(object sender, EventArgs e)
        {
            // Opens the language file repository page through the shell's default browser.
            Process.Start("https://github.com/lanvolix/marcedit_language_files");
        }

        private void mnuBlog_Click(object sender, EventArgs e)
        {
            Process.Start(@"http://blog.lanvolix.net");
        }

        private void menuItem10_Click(object sender, EventArgs e)
        {
            frmUtilities fu = new frmUtilities();

            // SetPanelVisible has to run before ShowDialog because ShowDialog blocks until the
            // utilities dialog closes; this form is passed as the owner.
            fu.SetPanelVisible(fu.PBatch);
            fu.ShowDialog(this);
        }

        private void mnuAddScriptWizard_Click(object sender, EventArgs e)
        {
            // AppPath is joined to the file name without a separator, so its result must already
            // end with one.
            cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "script_wizard.exe");
        }

        private void lnkScriptMaker_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link reuses the menu handler, so both open the same external wizard.
            mnuAddScriptWizard_Click(sender, e);
        }

        private void mnuHelp_Click(object sender, EventArgs e)
        {
        }

        private void PNav_Paint(object sender, PaintEventArgs e)
        {
        }

        private void lb_icon_Click(object sender, EventArgs e)
        {
            // A Process whose FileName is a URL relies on shell execution to open the page in the
            // browser.
            new Process() { StartInfo = { FileName = @"http://marcedit.lanvolix.net" } }.Start();

        }

        private void lnkOAIHarvest_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A new editor with no file is shown first, and then its OAI menu handler is called
            // directly, as if the user had picked it in that editor.
            meEditor fr = new meEditor(null);
            fr.Show();
            fr.mnuToolsOAI_Click(sender, new EventArgs());
        }


        private void mnuAddinPluginManager_Click(object sender, EventArgs e)
        {
            frmPluginManager fpm = new frmPluginManager();
            // The plugin manager is shown modally without an owner form.
            fpm.ShowDialog();

        }

        private void pStart_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Builds a plain-text report of the OS version, process bitness, runtime version, user
        /// data path and update version, followed by the loaded and referenced assemblies, and
        /// shows it in a non-modal results window.
        /// </summary>
        private void systemInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string text = "";
            text = "Operating System: " + cglobal.mglobal.GetOSVersion() + "\n";
            text += "System Type: ";
            // IntPtr.Size reports the process's bitness, 4 bytes for 32-bit and 8 for 64-bit. So a
            // 32-bit process on a 64-bit OS reports 32-Bit here, unlike the OS check in DoUpdate.
            if (IntPtr.Size == 4)
            {
                text += "32-Bit\n";
            }
            else if (IntPtr.Size == 8)
            {
                text += "64-Bit\n";
            }
            text += ".NET Framework Version: " + System.Runtime.InteropServices.RuntimeEnvironment.GetSystemVersion() + "\n";
            text += "UserDataPath: \n" + cglobal.mglobal.UserDataPath() + "\n";
            text += "AutoUpdate Versioning: " + MarcEdit.Properties.Settings.Default["Version"].ToString() + "\n";

            string loaded = "Loaded Assemblies:\n\n";
            // The first list holds the assemblies loaded into the current AppDomain at this
            // moment. The second holds those the executing assembly references, whether or not
            // they are loaded.
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                loaded += (a.FullName + "\n\n");
            }
            loaded += "\n*******************************************\nReferenced Assemblies: \n\n";
            foreach (AssemblyName a in Assembly.GetExecutingAssembly().GetReferencedAssemblies())
            {
                loaded += (a.FullName + "\n\n");
            }
            loaded += "\n";

            frmResults frmResults = new frmResults();
            frmResults.rEdit.Text = (text + "\n" + loaded);
            // Word wrap is turned off so each long assembly name stays on one line.
            frmResults.rEdit.WordWrap = false;
            frmResults.Show();
            Application.DoEvents();

        }

        /// <summary>
        /// Checks reachability of the update endpoint, passing the current version. Any exception,
        /// whether from creating the request or from GetResponse, is reported as no connection and
        /// ends the handler.
        /// </summary>
        private void updateMarcEditToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string UpdateValue;
            try
            {
                string version = MarcEdit.Properties.Settings.Default["Version"].ToString();
                System.Net.WebRequest req = System.Net.WebRequest.Create(@"http://marcedit.lanvolix.net/software/update.php?version=" + version);
                if (cglobal.PublicProxy != null)
                {
                    req.Proxy = cglobal.PublicProxy;
                }


                System.Net.WebResponse wibble = req.GetResponse();
                // Only reachability matters here: the response body is never read, and the request
                // is aborted right away.
                req.Abort();
            }
            catch
            {
                MessageBox.Show(@"A connection doesn't appear to be present.", "MarcEdit Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //Save that we've successfully updated the application to the settings file...
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate_delayed", "0");
            // The delayed-update flag is reset before the check. When readUpdate returns false,
            // the version it wrote to UpdateValue is shown as up to date; a true result shows
            // nothing from this handler.
            UpdateValue = "";
            if (readUpdate(false, out UpdateValue)) { }
            else
            {
                MessageBox.Show("MarcEdit is currently up to date.\nBuild Version: " + UpdateValue, @"MarcEdit Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void applicationDataPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // These folder handlers pass a directory path to Process.Start, which opens it with
            // the shell's default handler for folders.
            Process.Start(cglobal.mglobal.UserDataPath());
        }

        private void xSLTDataPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(cglobal.mglobal.XSLTPath());
        }

        private void languageDataPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(cglobal.mglobal.LangPath6(""));
        }
        private void lb_z3950_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link starts the separate batch executable rather than opening a window inside
            // this process.
            cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "mebatch.exe");

        }
        private void lnkMarcToolsStart_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Both the start link and the panel picture call OpenTools with opt_type.breaker.
            OpenTools(opt_type.breaker);
        }


        //Panel items
        private void picmarctools_Click(object sender, EventArgs e)
        {
            OpenTools(opt_type.breaker);
        }

        private void picHelp_Click(object sender, EventArgs e)
        {
            // A fresh EventArgs is passed because the help handler does not expect a click event
            // from a picture.
            mnuHelpContents_Click(sender, new EventArgs());
        }

        private void picEditor_Click(object sender, EventArgs e)
        {
            meEditor ef = new meEditor(null);
            ef.Show();
        }

        /// <summary>
        /// Shows one of four content panels and hides the others. Inside the loop, p is brought
        /// forward when it matches and sent back once for every other panel. Only the BringToFront
        /// after the loop guarantees that p ends up on top. For example, for pStart the loop brings
        /// it forward, then PAboutMarcEdit and PResearch each send it back, and the final call
        /// restores it. If p is not one of the four, all four are hidden.
        /// </summary>
        private void SetVisible(Panel p)
        {
            Panel[] pan = { PAbout, pStart, PAboutMarcEdit, PResearch};
            foreach (Panel pa in pan)
            {
                if (pa == p)
                {
                    pa.Visible = true;
                    p.BringToFront();
                }
                else
                {
                    pa.Visible = false;
                    p.SendToBack();
                }
            }

            p.BringToFront();
            // Outside Windows, an explicit Update, Invalidate and DoEvents force the panel to
            // repaint.
            if (cglobal.IsWindows == false)
            {
                p.Update();
                p.Invalidate();
                Application.DoEvents();
            }
        }

        private void mnutoolsmerge_Click(object sender, EventArgs e)
        {
            frmUtilities fu = new frmUtilities();

            // The merge panel is selected before the modal dialog opens; unlike the batch item, no
            // owner form is passed.
            fu.SetPanelVisible(fu.PMerge1);
            fu.ShowDialog();
        }

        private void lnkMARCSpy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mnuFileMARCSpy_Click(sender, new EventArgs());
        }

        private void mnuTools_Click(object sender, EventArgs e)
        {

        }

        private void exportSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmExportSettings fes = new frmExportSettings();
            // The export settings form is shown modally without an owner.
            fes.ShowDialog();

        }

        private void importSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Open the importSettings form.
            string FileName = cglobal.mglobal.OpenFile("", "Export File (*.export)|*.export", ".export", "Open Export File");
            // Nothing happens when OpenFile returns an empty string.
            if (FileName != "")
            {
                //Each export file is a zip archive.  Basically, the import tool extracts the file to a temporary folder and then reads the sub folders and distributes them in the correct places.
                ICSharpCode.SharpZipLib.Zip.FastZip fz = new ICSharpCode.SharpZipLib.Zip.FastZip();
                // The system temp path is given a trailing separator so the fixed subfolder name
                // can be appended to it.
                string TempDir = System.IO.Path.GetTempPath();
                if (TempDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) == false) { TempDir += @System.IO.Path.DirectorySeparatorChar; }
                try
                {
                    // An existing extraction folder is deleted and recreated so files from an
                    // earlier import cannot mix with this one. Errors in this step are ignored.
                    TempDir += "meconfig_export_temp" + @System.IO.Path.DirectorySeparatorChar;
                    if (System.IO.Directory.Exists(TempDir) == false)
                    {
                        System.IO.Directory.CreateDirectory(TempDir);
                    }
                    else
                    {
                        System.IO.Directory.Delete(TempDir, true);
                        System.IO.Directory.CreateDirectory(TempDir);
                    }
                }
                catch { }

                // A file that cannot be extracted ends the import with an error before any
                // settings are touched.
                try { fz.ExtractZip(FileName, TempDir, ""); }
                catch
                {
                    cglobal.mglobal.RaiseError(@"Unable to import export file.  Please ensure that this file is in the correct format.");
                    return;
                }
                // Only the top-level folders configs, xslt, template and macros are copied;
                // anything else in the archive is ignored. The configs and template folders go
                // under the user data path with the same names, macros goes into the task data
                // folder, and xslt goes into the shared XSLT path.
                foreach (string s in System.IO.Directory.GetDirectories(TempDir))
                {
                    System.IO.DirectoryInfo fi = new System.IO.DirectoryInfo(s);
                    if (fi.Name == "configs")
                    {
                        cglobal.mglobal.CopyFolder(s, cglobal.mglobal.UserDataPath() + fi.Name, true);
                    }
                    else if (fi.Name == "xslt")
                    {
                        // Copying into the XSLT path can fail without administrator rights. The
                        // user can then choose a desktop copy or skip the XSLT folder, and the
                        // rest of the import carries on either way.
                        try { cglobal.mglobal.CopyFolder(s, cglobal.mglobal.XSLTPath(), true); }
                        catch
                        {
                            if (System.Windows.Forms.MessageBox.Show(@"By default, XSLT data is copied into the application file path so that they can be accessed by all users.  In order for this function to be completed as designed, you will need to run MarcEdit as an administrator.  MarcEdit can, however; copy this folder to your desktop.  Would you like MarcEdit to create a copy of the extracted XSLT data on your desktop?", "Import Setting Error", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                            {
                                string path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                                // The desktop path gets a trailing separator so the folder name
                                // can be appended.
                                if (path.EndsWith(Path.DirectorySeparatorChar.ToString()) == false) { path += Path.DirectorySeparatorChar; }
                                cglobal.mglobal.CopyFolder(s, path + fi.Name, true);
                            }
                            else
                            {
                                cglobal.mglobal.RaiseMessage(@"Per instructions, the XSLT data folder has not been extracted from the import file.");
                            }
                        }
                    }
                    else if (fi.Name == "template")
                    {
                        cglobal.mglobal.CopyFolder(s, cglobal.mglobal.UserDataPath() + fi.Name, true);
                    }
                    else if (fi.Name == "macros")
                    {
                        cglobal.mglobal.CopyFolder(s, cglobal.mglobal.TaskDataPath(false), true);
                    }
                }

                // The temp folder is removed after copying; a failure is reported but does not
                // stop the path fixes.
                try { System.IO.Directory.Delete(TempDir, true); }
                catch (Exception ex) { cglobal.mglobal.RaiseError(ex); }

                // These run after the copy because FixMacrosPaths reads the _macros.txt and
                // _tasks.txt that were just placed in the task data folder. Both rewrite stored
                // paths so they point at this machine's folders.
                FixConfigPaths(); FixMacrosPaths();

                cglobal.mglobal.RaiseMessage("Your settings have been imported.");
            }
        }

        /// <summary>
        /// Rewrites path-valued settings so they sit under this machine's data folders. The
        /// separator used for splitting comes from the mebrowser/local value: the platform
        /// separator if it is present there, otherwise '/' or '\' if found. That one choice is then
        /// reused for every other setting in this method. For example, C:\data\template\book.mrk
        /// split on '\' yields book.mrk.
        /// </summary>
        private void FixConfigPaths()
        {
            //this function just fixes any path files so that they are using platform appropriate direction separators
            string URL = "";
            string config = "";
            string directory_tree = "";
            directory_tree = Path.DirectorySeparatorChar.ToString();
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "mebrowser", "local", "", ref URL);
            if (URL.IndexOf(directory_tree) == -1)
            {
                if (URL.IndexOf(@"/") > -1)
                {
                    directory_tree = "/";
                }
                else if (URL.IndexOf(@"\") > -1)
                {
                    directory_tree = @"\";
                }
            }

            try
            {
                // When no separator is found, LastIndexOf returns -1, and the +1 makes
                // Substring(0) keep the whole value; an empty setting yields an empty name.
                config = URL.Substring(URL.LastIndexOf(directory_tree) + 1);
                // The browser config is reset to c_tut.dat in the user configs folder. The open,
                // save and recent-list settings are cleared rather than translated.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "mebrowser", "local", cglobal.mglobal.UserDataPath() + "configs" + @Path.DirectorySeparatorChar + "c_tut.dat");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", "");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", "");
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "template", "", ref URL);
                config = URL.Substring(URL.LastIndexOf(directory_tree) + 1);
                // The template setting is re-rooted under the user template folder. For example, a
                // stored D:/old/template/book.mrk with '/' chosen becomes UserDataPath, then
                // template, a separator, and book.mrk.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "template", cglobal.mglobal.UserDataPath() + "template" + @Path.DirectorySeparatorChar + config);
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recentlist", "");

                //fix the xslt entries...
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref URL);
                config = URL.Substring(URL.LastIndexOf(directory_tree) + 1);
                // XSLT settings are joined to XSLTPath with no added separator, so that path must
                // end with one. An empty stored value leaves just the XSLT folder.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.XSLTPath() + config);
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "translations/mods/tomarc", "", ref URL);
                config = URL.Substring(URL.LastIndexOf(directory_tree) + 1);
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "translations/mods/tomarc", cglobal.mglobal.XSLTPath() + config);
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "translations/mods/toxml", "", ref URL);
                config = URL.Substring(URL.LastIndexOf(directory_tree) + 1);
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "translations/mods/toxml", cglobal.mglobal.XSLTPath() + config);

                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "MARCValidator", "Rules", "", ref URL);
                config = URL.Substring(URL.LastIndexOf(directory_tree) + 1);
                // The validator rules setting points into the application's configs folder, not
                // the user's.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "MARCValidator", "Rules", cglobal.mglobal.AppPath() + "configs" + @Path.DirectorySeparatorChar + config);

                //now make sure the other window settings are cleared...
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "height", "");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "width", "");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "x", "");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "y", "");
                // Tool window geometry is blanked the same way as the main window's, so neither
                // window's imported size or position carries over.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "toolwindowmetrics", "toolheight", "");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "toolwindowmetrics", "toolwidth", "");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "toolwindowmetrics", "x", "");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "toolwindowmetrics", "y", "");
            }
            catch (Exception ex) { cglobal.mglobal.RaiseError(ex); }
        }

        /// <summary>
        /// Rewrites function_list.dat so that the second tab-separated column points into the XSLT
        /// folder, but only when a file with the same name exists there; other lines keep their
        /// path. Blank lines are dropped, and the file is rebuilt in memory before being
        /// overwritten. A non-blank line with fewer than two columns throws, which is reported and
        /// leaves the file unchanged.
        /// </summary>
        private void FixXSLTPaths()
        {
            try
            {
                StreamReader sr = new StreamReader(cglobal.mglobal.UserDataPath() + "configs" + @Path.DirectorySeparatorChar + "function_list.dat");
                string line = "";
                string[] values;
                string newLine = "";
                string directory_tree = "";
                directory_tree = Path.DirectorySeparatorChar.ToString();
                string file_name = "";
                while (sr.Peek() > -1)
                {
                    line = sr.ReadLine();
                    if (line.Trim().Length > 0)
                    {
                        values = line.Split("\t".ToCharArray());
                        // directory_tree is not reset per line, so a separator detected on one
                        // line stays in use for following lines that contain it.
                        if (values[1].IndexOf(directory_tree) == -1)
                        {
                            //Determine which direction to split the tree...
                            if (values[1].IndexOf(@"/") > -1)
                            {
                                directory_tree = "/";
                            }
                            else if (values[1].IndexOf(@"\") > -1)
                            {
                                directory_tree = @"\";
                            }
                        }

                        file_name = values[1].Substring(values[1].LastIndexOf(directory_tree) + 1);
                        if (File.Exists(cglobal.mglobal.XSLTPath() + file_name))
                        {
                            // For example, C:/old/xslt/marc.xsl splits on '/' to marc.xsl and
                            // becomes XSLTPath plus marc.xsl, but only if that file exists.
                            values[1] = cglobal.mglobal.XSLTPath() + file_name;
                        }
                        newLine += String.Join("\t", values) + Environment.NewLine;
                    }
                }
                sr.Close();
                StreamWriter sw = new StreamWriter(cglobal.mglobal.UserDataPath() + "configs" + @Path.DirectorySeparatorChar + "function_list.dat", false);
                sw.Write(newLine);
                sw.Close();

            }
            catch (Exception xx) { cglobal.mglobal.RaiseError(xx); }
        }

        private void FixHarvesterPaths()
        {
            try
            {
                StreamReader sr = new StreamReader(cglobal.mglobal.UserDataPath() + "configs" + @Path.DirectorySeparatorChar + "harvester.txt");
                string line = "";
                string[] values;
                string directory_tree = "";
                directory_tree = Path.DirectorySeparatorChar.ToString();
                string newLine = "";
                string file_name = "";
                while (sr.Peek() > -1)
                {
                    line = sr.ReadLine();
                    if (line.Trim().Length > 0)
                    {
                        values = line.Split("\t".ToCharArray());
                        // Uses the same separator detection as FixXSLTPaths but on the third
                        // column, so each non-blank line needs at least three tab-separated
                        // fields.
                        if (values[2].IndexOf(directory_tree) == -1)
                        {
                            //Determine which direction to split the tree...
                            if (values[2].IndexOf(@"/") > -1)
                            {
                                directory_tree = "/";
                            }
                            else if (values[2].IndexOf(@"\") > -1)
                            {
                                directory_tree = @"\";
                            }
                        }

                        file_name = values[2].Substring(values[2].LastIndexOf(directory_tree) + 1);
                        if (File.Exists(cglobal.mglobal.XSLTPath() + file_name))
                        {
                            values[2] = cglobal.mglobal.XSLTPath() + file_name;
                        }
                        newLine += String.Join("\t", values) + Environment.NewLine;
                    }
                }
                sr.Close();
                StreamWriter sw = new StreamWriter(cglobal.mglobal.UserDataPath() + "configs" + @Path.DirectorySeparatorChar + "harvester.txt", false);
                sw.Write(newLine);
                sw.Close();

            }
            catch (Exception xx) { cglobal.mglobal.RaiseError(xx); }
        }

        /// <summary>
        /// Unlike the XSLT fixes, this re-roots every entry under the task data folder whether or
        /// not the file exists there. _macros.txt is processed first, then _tasks.txt. If the first
        /// file is missing, the exception skips the tasks file as well.
        /// </summary>
        private void FixMacrosPaths()
        {
            //First, the macro list.
            //This function assures that the macros and tasks saved to disk are using the current task data path.
            try
            {
                string line;
                string[] values;
                string newLine;
                string newFileContent = "";
                string directory_tree = "";
                directory_tree = Path.DirectorySeparatorChar.ToString();
                string file_name;
                // TaskDataPath(false) is joined directly to the file name, so it must end with a
                // separator.
                StreamReader sr = new StreamReader(cglobal.mglobal.TaskDataPath(false) + "_macros.txt");
                while (sr.Peek() > -1)
                {
                    line = sr.ReadLine();
                    if (line.Trim().Length > 0)
                    {
                        values = line.Split("\t".ToCharArray());
                        if (values[1].IndexOf(directory_tree) == -1)
                        {
                            //Determine which direction to split the tree...
                            if (values[1].IndexOf(@"/") > -1)
                            {
                                directory_tree = "/";
                            }
                            else if (values[1].IndexOf(@"\") > -1)
                            {
                                directory_tree = @"\";
                            }
                        }

                        file_name = values[1].Substring(values[1].LastIndexOf(directory_tree) + 1);
                        // For example, a line whose second column is C:\old\tasks\clean.txt, with
                        // '\' chosen, gets TaskDataPath(false) plus clean.txt there; the other
                        // columns are kept as they were.
                        values[1] = cglobal.mglobal.TaskDataPath(false) + file_name;
                        newLine = string.Join("\t", values);
                        newFileContent += newLine + Environment.NewLine;
                    }
                }
                sr.Close();

                StreamWriter sw = new StreamWriter(cglobal.mglobal.TaskDataPath(false) + "_macros.txt", false);
                sw.Write(newFileContent);
                sw.Close();

                newFileContent = "";
                // directory_tree carries over from the macros pass, so the separator last chosen
                // there is the starting choice for the tasks file.
                sr = new StreamReader(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt");
                while (sr.Peek() > -1)
                {
                    line = sr.ReadLine();
                    if (line.Trim().Length > 0)
                    {
                        values = line.Split("\t".ToCharArray());
                        if (values[1].IndexOf(directory_tree) == -1)
                        {
                            //Determine which direction to split the tree...
                            if (values[1].IndexOf(@"/") > -1)
                            {
                                directory_tree = "/";
                            }
                            else if (values[1].IndexOf(@"\") > -1)
                            {
                                directory_tree = @"\";
                            }
                        }

                        file_name = values[1].Substring(values[1].LastIndexOf(directory_tree) + 1);
                        values[1] = cglobal.mglobal.TaskDataPath(false) + file_name;
                        newLine = string.Join("\t", values);
                        newFileContent += newLine + Environment.NewLine;
                    }
                }
                sr.Close();

                sw = new StreamWriter(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt", false);
                sw.Write(newFileContent);
                sw.Close();
            }
            catch (Exception xx) { cglobal.mglobal.RaiseError(xx); }
        }
    #endregion

        private void lnkIndividual_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void mnuFileIndividual_Record_Click(object sender, EventArgs e)
        {

        }

        private void mnuHelpDebugLoader_Click(object sender, EventArgs e)
        {
            string URL = "";
            // A non-blank URL entered here goes straight to DoUpdate in place of the default
            // download location.
            InputBox.ShowInputBox("Enter the URL to download", "Debug download", out URL, "");
            if (URL.Trim().Length > 0)
            {
                DoUpdate(URL);
            }
        }

        private void mnuGenerateCallnumber_Click(object sender, EventArgs e)
        {
            //This function checks to see if the user has agreed to use the OCLC service.
            string val = "";
            // Consent to the external classification service is stored in the oclc_classify
            // setting; "0", which is also the default when the setting is missing, triggers the
            // agreement dialog.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "oclc_classify", "0", ref val);

            if (val == "0")
            {//We need to ask...
                oclc_agree frm = new oclc_agree();
                frm.lb_text.Text = "This service makes use of OCLC's Classify webservice to provide call number suggestions for individual records.  In order to utilize these services, you must agree to follow and abide by the terms and conditions set forth by OCLC regarding the use and fidelity of these services.";
                frm.lnk_Terms.Text = "View the Terms of use";
                // The terms link handler is attached to a newly created dialog each time, so it is
                // subscribed only once per dialog.
                frm.lnk_Terms.Click += new EventHandler(lnk_Terms_Click);

                DialogResult dr = frm.ShowDialog();
                // Cancel or No ends the handler here, and Yes saves consent so the dialog is
                // skipped next time. Any other result proceeds to the classify window without
                // saving consent.
                if (dr == DialogResult.Cancel || dr == DialogResult.No)
                {
                    MessageBox.Show("You will be unable to run this function until you have agreed to the OCLC Terms and Conditions.");
                    return;
                }
                else if (dr == DialogResult.Yes)
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "oclc_classify", "1");
                }
            }

            //Once we've come here, we can assume the user has properly agreed and continue with the procedure.
            frmClassify fc = new frmClassify();
            fc.ShowDialog();
        }

        private void lnk_Terms_Click(object sender, EventArgs e)
        {
            Process.Start("http://oclc.org/developer/services/classify");
        }

        private void mnuToolsDedup_Click(object sender, EventArgs e)
        {
            frmDedup fd = new frmDedup();
            // The dedup window is shown non-modally with its start panel brought to the front.
            fd.PStart.BringToFront();
            fd.Show();
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // A different executable is started on Windows than on other runtimes.
            if (cglobal.IsWindows)
            {
                cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "marc_sql_explorer.exe");
            }
            else
            {
                cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "marc_sql_explorer_mono.exe");
            }
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
        }

    	private void harvestOAIRecordsToolStripMenuItem_Click(object sender, EventArgs e)
    	{
    		// Follows the same sequence as the OAI harvest link: a blank editor is shown, and then
    		// its OAI handler is run.
    		meEditor fr = new meEditor(null);
    		fr.Show();
    		fr.mnuToolsOAI_Click(sender, new EventArgs());
    	}

    }
}
