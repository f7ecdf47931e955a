/*
 * Connects the main window's menus, links, picture buttons and shortcut keys to the program's
 * tools. Most handlers only build a tool form and show it, or pass a folder or web address to the
 * shell. A few do the work themselves: temp and log cleanup, refreshing the linked data rules
 * file, appending task files to the task index, restoring the task folder from a local copy,
 * importing an integration package, a field and subfield count report, and a font archive
 * download. The download spreads over three methods that share the downloadfile, objS and
 * bytecount fields. The menu handler sets those fields before it starts the transfer, and the
 * progress and completion callbacks read them later.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Xml;
using System.Collections;
using System.Runtime;
using ICSharpCode.SharpZipLib.Zip;

namespace MarcEdit {
    public partial class frmMain : Form
    {
        private void pictEditor_Click(object sender, EventArgs e)
        {
            // The editor is opened with a null argument, so it starts without a loaded record set.
            // The cmbLastToolUsed handler builds it the same way.
            meEditor objF = new meEditor(null);
            objF.Show();
        }
        private void toolStripMenuItem3_Click_2(object sender, EventArgs e)
        {
            frm_FASTHeadings objF = new frm_FASTHeadings();
            objF.Show();
        }
        private void updateWorldCatRecordHoldingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmOCLCUpdateHoldings objF = new frmOCLCUpdateHoldings();
            objF.Show();
        }
        private void uploadBibliographRecordsToWorldCatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmOCLCUpload2WorldCat objF = new frmOCLCUpload2WorldCat();
            objF.Show();
        }
        private void marcEditEULAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When the file is missing the click does nothing. Otherwise the shell opens the .rtf
            // with whatever application is registered for that type.
            string path = cglobal.mglobal.AppPath() + "eula_new.rtf";
            if(File.Exists(path)){
                System.Diagnostics.Process.Start(path);
            }
        }

        private void marcEditKnownIssuesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Process.Start with a web address hands it to the shell, which opens the default
            // browser.
            System.Diagnostics.Process.Start("https://docs.example/marcedit-6-known-issues");
        }
        private void lnkUserDefined2_Resize(object sender, EventArgs e)
        {
            // Centres the label under its picture with integer division. For example, a picture at
            // Left 100 and Width 64 with a label Width 40 gives 100 + 32 - 20 = 112. The other
            // three resize handlers do the same for their own pair.
            this.lnkUserDefined2.Left = this.pictUserDefined2.Left + (this.pictUserDefined2.Width / 2) - (this.lnkUserDefined2.Width / 2);
        }
        private void lnkUserDefined1_Resize(object sender, EventArgs e)
        {
            this.lnkUserDefined1.Left = this.pictUserDefined1.Left + (this.pictUserDefined1.Width / 2) - (this.lnkUserDefined1.Width / 2);
        }
        private void lnkUserDefined3_Resize(object sender, EventArgs e)
        {
            this.lnkUserDefined3.Left = this.pictUserDefined3.Left + (this.pictUserDefined3.Width / 2) - (this.lnkUserDefined3.Width / 2);
        }
        private void lnkUserDefined4_Resize(object sender, EventArgs e)
        {
            this.lnkUserDefined4.Left = this.pictUserDefined4.Left + (this.pictUserDefined4.Width / 2) - (this.lnkUserDefined4.Width / 2);
        }

        private void cmdResearchBox_Click(object sender, EventArgs e)
        {
            frmMarcNext frm = new frmMarcNext();
            frm.Show();
        }
        private void lnkResearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Reuses the button handler so the link and the button always open the same form.
            cmdResearchBox_Click(sender, new EventArgs());
        }
        private void pictUpdate_Click(object sender, EventArgs e)
        {
            // Routes the picture click through the menu handler, so both paths share one update
            // flow.
            updateMarcEditToolStripMenuItem_Click(sender, new EventArgs());
        }

        private void oCLCRecordDownloaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmOCLCBulkDownload frm = new frmOCLCBulkDownload();
            frm.Show();
        }

        private void mnuToolsValidateHeadings_Click(object sender, EventArgs e)
        {
            frmValidateHeadings frm = new frmValidateHeadings();
            frm.Show();
        }
        
        private void mnuToolOpenRefineExport_Click(object sender, EventArgs e)
        {
            frmOpenRefine frm = new frmOpenRefine();
            // The radio button is set before Show, so the shared OpenRefine form opens already in
            // export mode. The import handler below sets rdImport instead.
            frm.rdExport.Checked = true;
            frm.Show();
        }
        private void mnuToolOpenRefineImport_Click(object sender, EventArgs e)
        {
            frmOpenRefine frm = new frmOpenRefine();
            frm.rdImport.Checked = true;
            frm.Show();
        }
        private void convertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmCharacterConversions frm = new frmCharacterConversions();
            // Encoding index 0 is preset on both the field and the two combo boxes before the form
            // appears. The form is then shown modally, owned by this window, so the main window
            // waits until it closes.
            frm.charEncoding = 0;
            frm.cmd_encoding.SelectedIndex = 0;
            frm.cmbfinal.SelectedIndex = 0;
            frm.ShowDialog(this);
        }
        private void characterDetectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmCharacterDetection frm = new frmCharacterDetection();
            frm.Show();
        }

        private void mnuToolsUnimarcTools_Click(object sender, EventArgs e)
        {
            frmUnimarc objUn = new frmUnimarc();
            // This is the only tool form here that asks explicitly to be listed in the taskbar.
            objUn.ShowInTaskbar = true;
            objUn.Show();
        }
        private void mnuHelpDeleteTempFiles_Click(object sender, EventArgs e)
        {
            string path = cglobal.mglobal.GetTempPath();
            // The file list is taken before the confirmation prompt and only covers the top level
            // of the temp folder.
            string[] files = Directory.GetFiles(path);

            if (MessageBox.Show("Are you sure you want to remove MarcEdit's temporary files from \n" + path + "?  \nThis cannot be undone.", "Temporary File Cleanup", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {

                frmStatus frmS = new frmStatus();
                frmS.lbCaption.Text = "Removing temporary files...please wait.";
                frmS.Show();
                // The loop below runs on the UI thread, so DoEvents is what lets the status window
                // paint and update its count.
                Application.DoEvents();
                int i = 0;

                foreach (string f in files)
                {
                    // A file that cannot be deleted, for example one still open, is skipped
                    // silently and does not add to the count.
                    try
                    {
                        // GetFiles returns full paths, so the case-sensitive "marc" test looks at
                        // the folder part as well as the file name.
                        if (f.IndexOf("marc") > -1 || f.EndsWith(".tmp"))
                        {
                            File.Delete(f);
                            i++;
                            frmS.lbCaption.Text = "Clean files..." + i.ToString() + " deleted.";
                            Application.DoEvents();
                        }

                    }
                    catch (Exception)
                    {
                    }
                }
                // The status window is closed only when the user confirmed; answering No never
                // creates it.
                frmS.Close();
            }
        }

        private void editXMLRulesFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            rules_file_experiment.frm_rules_file rules_file = new rules_file_experiment.frm_rules_file();
            // The same path is stored on the form and passed to LoadRulesFile, so the form knows
            // which file it is editing.
            rules_file.gLoaded_File = cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml";

            rules_file.LoadRulesFile(rules_file.gLoaded_File);
            rules_file.Show();
        }

        private void howDoIProfileNewEndPointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://docs.example/editing-marcedits-linked-data-rules-file");
        }

        private void updateRulesFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // GetURL returns the downloaded text, or a message starting with "error" on failure,
            // in which case nothing is changed.
            string file = cglobal.mglobal.GetURL("https://docs.example/software/linked_data_profile.xml");
            FileInfo f = new FileInfo(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml");
            if (!file.ToLower().StartsWith("error"))
            {
                // FileInfo.Length counts bytes and string.Length counts characters. The file is
                // only rewritten when these two numbers differ; when they match, no message is
                // shown at all.
                if (f.Length != file.Length)
                {
                    try
                    {
                        // The current rules file is copied to a .bak first, overwriting any
                        // earlier backup. A failure in this copy or in the write below goes to the
                        // catch.
                        File.Copy(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.bak", true);
                        // The new text is written as UTF-8 without a byte-order mark, replacing
                        // the whole file.
                        StreamWriter sw = new StreamWriter(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", false, new System.Text.UTF8Encoding(false));
                        sw.Write(file);
                        sw.Close();
                        cglobal.mglobal.RaiseMessage("Linked Data Rules file has been updated.");
                    }
                    catch
                    {
                        cglobal.mglobal.RaiseMessage("Linked Data Rules file appears to be up to date.");
                    }
                }
            }
        }

        private void viewAllLogFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(cglobal.mglobal.LogDataPath());
        }

        private void deleteLogFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every file in the log folder is tried. Files still held open throw and are skipped,
            // which is why the message only speaks of files not in use.
            var files = Directory.GetFiles(cglobal.mglobal.LogDataPath());
            foreach (var f in files)
            {
                if (File.Exists(f))
                {
                    try
                    {
                        File.Delete(f);
                    }
                    catch { }
                }
            }

            cglobal.mglobal.RaiseMessage("Log files not in use at: " + cglobal.mglobal.LogDataPath() + " have been deleted.");
        }

        private void advancedLogManagementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmLogManager frmLog = new frmLogManager();
            string tempFile = "";
            frmLog.txtLogFile.Text = tempFile;
            frmLog.txtRecords.Text = "";
            frmLog.txtRecords.Enabled = true;
            frmLog.cmdOpen.Visible = true;
            // The form's fields are set before LoadLogs, and it is shown modally.
            frmLog.LoadLogs();

            frmLog.ShowDialog();
        }

        private void restoreFromBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string data_path = cglobal.mglobal.TaskDataPath(false);
            // A restore only happens when the task folder is on a network drive. Otherwise, or
            // when no local copy exists, the click does nothing.
            if (cglobal.mglobal.IsNetworkDrive(data_path))
            {
                string local_path = cglobal.mglobal.TaskDataPath(true);
                // The local copy lives in a ".network" subfolder of the local task data path.
                string backup_path = ".network" + Path.DirectorySeparatorChar;

                if (Directory.Exists(local_path + backup_path))
                {
                    try
                    {
                        // Copies the local ".network" folder back over the network task folder. A
                        // failure is reported as an error instead of thrown.
                        cglobal.mglobal.CopyFolder(cglobal.mglobal.TaskDataPath(true) + ".network" + Path.DirectorySeparatorChar, cglobal.mglobal.TaskDataPath(false) , true);
                    }
                    catch { cglobal.mglobal.RaiseError("Unable to copy the contents of the backup folder to the network folder"); }
                }

            }
        }

        private void selectTasksToRelinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The last argument asks for multiple selection. The result is split on "|" below, and
            // an empty string means the dialog was cancelled.
            string path = cglobal.mglobal.OpenFile(cglobal.mglobal.TaskDataPath(false), "Task Files *.txt|*.txt|All Files *.*|*.*", "*.txt", "Open File", true);
            if (path.Length > 0)
            {
                string base_data = File.ReadAllText(cglobal.mglobal.TaskDataPath(false) + ("_tasks.txt"), System.Text.Encoding.UTF8);
                // A trailing newline is guaranteed first, so the first appended entry never joins
                // the index's last existing line.
                if (!base_data.EndsWith(Environment.NewLine))
                {
                    base_data += Environment.NewLine;
                }

                foreach (string p in path.Split("|".ToCharArray()))
                {
                    // Each selected file adds one line of the form name, tab, name, tab. Selecting
                    // a.txt and b.txt appends "a.txt\ta.txt\t" and "b.txt\tb.txt\t". Entries
                    // already in the index are not checked, so relinking a file twice lists it
                    // twice.
                    base_data += System.IO.Path.GetFileName(p) + "\t" + System.IO.Path.GetFileName(p) + "\t" + Environment.NewLine;
                }

                // The whole index is rewritten with the old text plus the new lines, in UTF-8.
                File.WriteAllText(cglobal.mglobal.TaskDataPath(false) + ("_tasks.txt"), base_data, System.Text.Encoding.UTF8);
                cglobal.mglobal.RaiseMessage("Selected files have been added to the current task index at: \nFile: " + cglobal.mglobal.TaskDataPath(false) + ("_tasks.txt"));
            }

        }

        private void serviceStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cglobal.mglobal.PingLinkedDataServers();
        }


        private void mnuContextHelp_KeyDown(object sender, KeyEventArgs e)
        {
            // Key presses in the help search box go to the shared help routine, together with this
            // form's hash, drop-down strip and placeholder fields. They are passed by ref so that
            // routine can replace them.
            cglobal.mglobal.Help_KeyDownEvent(ref mnuContextHelp, ref pContext_Hash, ref tmp_strip, ref private_place_holder, e);        
        }

        private void mnuContextHelp_TextChanged(object sender, EventArgs e)
        {
            // Text edits pass the box and the help collection by ref to the shared help routine.
            cglobal.mglobal.Help_TextChanged(ref mnuContextHelp, ref pContextHelp_Collection);            
        }

        private void mnuContextHelp_Click(object sender, EventArgs e)
        {
               
        }

        
        private void tmp_strip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // When the help drop-down closes, the strip and placeholder are passed back by ref so
            // the shared routine can update them.
            cglobal.mglobal.Help_Update_Parent(ref private_place_holder, ref tmp_strip);
        }

        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Shortcut keys: Ctrl+K focuses the help box, Ctrl+P opens the recent tool list,
            // Ctrl+M and Ctrl+B open the tools window in its two modes, and Ctrl+E opens the
            // editor.
            if(e.Control && e.KeyCode==Keys.K)
                mnuContextHelp.Focus();
            else if(e.Control && e.KeyCode == Keys.P)
            {
                cmbLastToolUsed.DroppedDown = true;
                // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so
                // nothing launches until the user commits a choice in the opened list.
                cmbLastToolUsed.SelectedIndex = 0;
            }
            else if (e.Control && e.KeyCode == Keys.M)
            {
                OpenTools(opt_type.maker);
            }
            else if (e.Control && e.KeyCode == Keys.B)
            {
                OpenTools(opt_type.breaker);
            }
            else if (e.Control && e.KeyCode == Keys.E)
            {
                pictEditor_Click(this, new EventArgs());
            }
        }

        private void troubleshootingWizardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmTroubleShootingWizard frmTSW = new frmTroubleShootingWizard();
            frmTSW.Show();
        }

        private void mnuRestartIn32bitMode_Click(object sender, EventArgs e)
        {
            // The launcher is started before Application.Exit, so the new process is already
            // running when this one shuts down.
            System.Diagnostics.Process.Start(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RunAsX86.exe"));
            Application.Exit();
        }

        private void muntoolsMarcCompare_Click(object sender, EventArgs e)
        {
            frmRobertCompare objRob = new frmRobertCompare();
            objRob.Show();
        }


        private void lCSubjectHeadingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmGenerateLCSH objLCSH = new frmGenerateLCSH();
            objLCSH.Show();
        }

        private void pictTools_Click(object sender, EventArgs e)
        {
            OpenTools(opt_type.breaker);
        }
        private void lnkMarcToolsStart_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            pictTools_Click(this, new EventArgs());
        }

        private void mnuFileMARCSpy_Click(object sender, EventArgs e)
        {
            try
            {
                HexView objMARCSpy = new HexView();
                objMARCSpy.Show();
            }
            catch (Exception ex)
            {
                // Any failure while building or showing the viewer is shown as the full exception
                // text instead of being thrown.
                MessageBox.Show(ex.ToString());
            }
        }

        private void themeDataPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(cglobal.mglobal.ThemeDataPath());
        }

        private void lnkTopic1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://docs.example/learning_marcedit/welcome-to-marcedit/chapter-3-editing-my-first-record/");
        }

        private void lnkTopic3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://docs.example/learning_marcedit/9-2/chapter-4-merging-marc-data-sets/");
        }

        private void lnkTopic2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://docs.example/harvest-oai-data-in-marcedit");
        }

        private void toolClusterData_Click(object sender, EventArgs e)
        {
            frmClustering Cluster = new frmClustering();
            // A null pCaller means the clustering form is opened on its own rather than for a
            // calling window.
            Cluster.pCaller = null;
            Cluster.Show();
        }


        private void downloadNotoFontsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cglobal.mglobal.RaiseMessage("Beginning download of the Noto Fonts -- please note, this download is ~1.2 GBs");

            string _url = "https://noto-website-2.storage.googleapis.com/pkgs/Noto-hinted.zip";
            // The temp file path is stored in a field because DownloadCompleted, which runs later,
            // needs it to unzip or delete the file.
            downloadfile = cglobal.mglobal.GenerateTempFile("");
            objS = new frmStatus();
            // The cancel button is hidden because nothing here can stop the transfer once it
            // starts.
            objS.cmdCancel.Visible = false;
            objS.Show();

            // Resets the progress counter that DownloadProgressChanged uses to update only on
            // every tenth event.
            bytecount = 1;
            
            WebClient wc = new WebClient();
            wc.DownloadFileCompleted += new AsyncCompletedEventHandler(DownloadCompleted);
            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(DownloadProgressChanged);
            // DownloadFileAsync returns at once. When started from the UI thread, WebClient raises
            // both callbacks on that thread, so they can touch objS directly.
            wc.DownloadFileAsync(new System.Uri(_url), downloadfile);
        }

        private void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                // bytecount++ hands back its old value, so starting from 1 the first update
                // happens on the tenth event, then on every tenth after that. When the total size
                // is unknown, TotalBytesToReceive is -1, and SizeSuffix turns that into "-1.0
                // bytes". Errors here are swallowed so a display problem cannot break the
                // transfer.
                if ((bytecount++ % 10) == 0)
                    objS.lbCaption.Text = SizeSuffix(e.BytesReceived, 1) + " of " + SizeSuffix(e.TotalBytesToReceive, 1) + " downloaded...please wait.";
            }
            catch { }
        }

        private void DownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // On an error or cancel, the status window is closed, the partial temp file is
            // removed, and an error is raised before any unzip is attempted.
            if (e.Error != null || e.Cancelled)
            {
                objS.Close();
                try { File.Delete(downloadfile); } catch { }
                cglobal.mglobal.RaiseError("Font download did not complete.  Please try again.");
                return;
            }

            objS.lbCaption.Text = "Font Downloaded...Uncompressing and installing.  Please wait.";
            Application.DoEvents();

            if (File.Exists(downloadfile))
            {
                // A failure to create the fonts folder is ignored here; the extraction below would
                // be the step that fails.
                if (!Directory.Exists(cglobal.mglobal.PrivateFontsPath()))
                {
                    try
                    {
                        Directory.CreateDirectory(cglobal.mglobal.PrivateFontsPath());
                    }
                    catch { }
                }

                //Uncompress
                FastZip fz = new FastZip();
                // Extracts the archive into the private fonts folder with an empty file filter,
                // then deletes the downloaded zip.
                fz.ExtractZip(downloadfile, cglobal.mglobal.PrivateFontsPath(), "");               
                File.Delete(downloadfile);

                objS.lbCaption.Text = "Font Uncompressed...Creating PrivateFontCollection";
                Application.DoEvents();

                // Only the top level of the fonts folder is listed. That includes files from
                // earlier downloads, which are registered again.
                string[] fonts = Directory.GetFiles(cglobal.mglobal.PrivateFontsPath());
                int len = fonts.Length;
                for (int i = 0; i < len; i++)
                {
                    try
                    {
                        // Each file is added on its own, so a file AddFontFile rejects is skipped
                        // without stopping the rest.
                        cglobal.pfc.AddFontFile(fonts[i]);
                    }catch { }
                }

                objS.Close();

                MessageBox.Show("Font has been installed.  You can now select this font from the Preferences.");
            }

        }

        static string SizeSuffix(Int64 value, int decimalPlaces = 1)
        {
            // A negative size is shown as a minus sign in front of its absolute value, always with
            // one decimal. For example, -1 becomes "-1.0 bytes".
            if (value < 0) { return "-" + SizeSuffix(-value, 1); }
            // Zero is handled here because the logarithm below is undefined for it.
            if (value == 0) { return "0.0 bytes"; }

            // mag is 0 for bytes, 1 for KB, 2, for MB, etc.
            int mag = (int)Math.Log(value, 1024);

            // 1L << (mag * 10) == 2 ^ (10 * mag) 
            // [i.e. the number of bytes in the unit corresponding to mag]
            decimal adjustedSize = (decimal)value / (1L << (mag * 10));

            // make adjustment when the value is large enough that
            // it would round up to 1000 or more
            if (Math.Round(adjustedSize, decimalPlaces) >= 1000)
            {
                // For example, 1,048,000 bytes gives mag 1 and 1023.4375, which rounds to 1023.4,
                // so the value moves to mag 2 as about 0.99945 and prints as "1.0". This relies on
                // SizeSuffixes having an entry at mag + 1.
                mag += 1;
                adjustedSize /= 1024;
            }

            // Builds a format such as "{0:n1} {1}", which gives grouped digits with the requested
            // number of decimals. For example, 1,500,000 bytes gives mag 2 and 1,500,000 /
            // 1,048,576 ≈ 1.43, shown as "1.4" followed by the SizeSuffixes entry at index 2.
            return string.Format("{0:n" + decimalPlaces + "} {1}",
                adjustedSize,
                SizeSuffixes[mag]);
        }

        private void lnkTopic4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://docs.example/translating-excel-data-to-marc");
        }

        private void lnkTopic5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://docs.example/working-with-linked-data-in-marcedit");
        }
        
        private void cmbLastToolUsed_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // program_key_list is indexed in parallel with the combo items, so the selected
                // position picks the key.
                string key = program_key_list[cmbLastToolUsed.SelectedIndex];
                // Any key containing "skip" does nothing when chosen.
                if (key.IndexOf("skip") != -1)
                    return;

                // Keys containing "external" go to existing menu handlers. An external key not
                // listed in the switch does nothing.
                if (key.IndexOf("external") != -1)
                {
                    switch (key)
                    {
                        case "external_delimiter":
                            this.mnuAddinTranslator_Click(this, new EventArgs());
                            break;
                        case "external_explorer":
                            this.toolStripMenuItem3_Click(this, new EventArgs());
                            break;
                    }
                }
                else
                {
                   // The editor is handled apart from the rest because its constructor takes an
                   // argument, while the reflection path below can only call a parameterless one.
                   if(key == "meEditor")

                    {
                        meEditor editor = new meEditor(null);
                        editor.Show();

                    }
                   else
                    {
                        // The key is used as a class name in the program's namespace. If no such
                        // type exists, CreateInstance returns null, so Show throws and the catch
                        // below reports the exception text.
                        Form frm = Assembly.GetExecutingAssembly().CreateInstance("MarcEdit." + key) as Form;
                        frm.Show();
                    }

                }
            }
            catch (Exception ex)
            {
                cglobal.mglobal.RaiseError(ex.ToString());
            }
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only while the editor count is above zero. At zero or below,
            // closing goes ahead without asking.
            if (cglobal.pEditorInstances > 0)
            {
                if (MessageBox.Show("The MarcEditor still appears to be open.  Closing the program now will lose any unsaved worked.  Are you sure you want to continue?", "Closing MarcEdit", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // After the user confirms, the count is set to -1 and the close is allowed to
                    // proceed.
                    cglobal.pEditorInstances = -1;
                    e.Cancel = false;
                }
                else
                {
                    // Cancelling the close keeps the main window and any open editors running.
                    e.Cancel = true;
                }
            }
        }

        private void mnuToolsExpressionStore_Click(object sender, EventArgs e)
        {
            frmExpressionStore frm = new frmExpressionStore();
            frm.Show();
        }

        private void temporaryDataPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(cglobal.mglobal.GetTempPath());
        }

        private void exportSettingsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmExportSettings frm = new frmExportSettings();
            frm.ShowDialog();
        }

        private void importSettingsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // An empty string from OpenFile means the user cancelled, so no import is started.
            string filename = cglobal.mglobal.OpenFile("", "Export File (*.export)|*.export", ".export", "Open Export File");
            if (filename != "")
            {
                import_settings_class import = new import_settings_class();
                import.ImportSharedSettings(filename, false);
            }

        }

        private void exportIntegrationSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmIntegrationSettingsExport frm = new frmIntegrationSettingsExport();
            frm.ShowDialog();
        }

        private void importIntegrationSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path = "";
            // Starts the file dialog in the last folder saved under the "open" setting, or in the
            // user's Personal folder when none is saved.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", Environment.GetFolderPath(Environment.SpecialFolder.Personal), ref path);

            string filename = cglobal.mglobal.OpenFile(path, "XML Files (*.xml)|*.xml|All Files (*.*)|*.*", "xml", "Integration Profile Package");
            if (string.IsNullOrEmpty(filename))
                return;

            // Returns early when the chosen file does not exist, before any backup or config
            // change is made.
            if (!File.Exists(filename))
            {
                cglobal.mglobal.RaiseError("Import package does not appear to exist.");
                return;
            }

            string config_data = File.ReadAllText(filename, new System.Text.UTF8Encoding(false));
            Dictionary<string, string> ids_translate = new Dictionary<string, string>();
            string chunk = "";
            string oclc = "";

            try
            {
                // Both config files are backed up under the next free .bak name, so earlier
                // backups are kept. A failed backup is ignored and the import still goes ahead.
                File.Copy(cglobal.mglobal.IntegrationConfigPath(), cglobal.mglobal.NextAvailableFilename(cglobal.mglobal.IntegrationConfigPath() + ".bak"), true);
                File.Copy(cglobal.mglobal.MEBatchPath(), cglobal.mglobal.NextAvailableFilename(cglobal.mglobal.MEBatchPath() + ".bak"), true);
            }
            catch { }

            XmlTextReader xr;

            try
            {
                // The whole package text is parsed from memory as a document.
                xr = new XmlTextReader(config_data, XmlNodeType.Document, null);
                // With no resolver set, external references inside the package are not fetched.
                xr.XmlResolver = null;
            }
            catch (Exception)
            {
                cglobal.mglobal.RaiseError("Error Processing Config file.  If this continues, please review the xml file for errors.");
                return;
            }

            try{
                while (xr.Read())
                {
                    if (xr.NodeType == XmlNodeType.Element)
                    {
                        // The package is handled in document order. Ids renumbered under
                        // "integrations" are only applied to "service" elements that come after
                        // it; a service that appears earlier keeps its original id.
                        switch (xr.LocalName)
                        {
                            case "integrations":
                                // ReadOuterXml takes the whole element and moves the reader past
                                // it, so its children never reach the outer switch.
                                string data = xr.ReadOuterXml();
                                // The old integrations node is deleted, then the imported one is
                                // appended whole. The per-field loop below then overwrites single
                                // values inside it.
                                cglobal.cxmlini.DeleteConfigNode(cglobal.mglobal.IntegrationConfigPath(), "integrations");
                                cglobal.cxmlini.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "/appsettings", data);
                                // A second reader goes over the same integrations text, so its
                                // fields can be read one by one.
                                XmlTextReader _xr = new XmlTextReader(data, XmlNodeType.Element, null);
                                _xr.XmlResolver = null;
                                // ReadInnerXml leaves the reader on the next node, which is read as it stands.
                                bool onNext = false;
                                while (onNext || _xr.Read())
                                {
                                    onNext = false;
                                    string local = _xr.LocalName;
                                    // Only elements whose names start with "ils" are saved as
                                    // values, and "ils_service" is passed over.
                                    if (local.StartsWith("ils"))
                                    {
                                        if (local != "ils_service")
                                        {
                                            // ReadInnerXml returns the element's content and moves
                                            // the reader past it.
                                            string value = _xr.ReadInnerXml();
                                            onNext = true;
                                            // A z3950 id that already exists in the batch database
                                            // is given the next free id. The old-to-new pair is
                                            // recorded so matching service entries can be
                                            // renumbered later.
                                            if (local.EndsWith("z3950_id"))
                                            {
                                                if (cglobal.cxmlini.BatchIdExists(cglobal.mglobal.MEBatchPath(), "service[@id='" + value + "']"))
                                                {
                                                    int next_id = cglobal.cxmlini.BatchGetNextAvailableId(cglobal.mglobal.MEBatchPath(), false);
                                                    // Dictionary.Add throws if the same old id comes up
                                                    // twice. That exception ends the import through the
                                                    // outer catch.
                                                    ids_translate.Add(value, next_id.ToString());
                                                    value = next_id.ToString();
                                                }
                                            }
                                            // The saved value is the renumbered id when a clash
                                            // was found, and otherwise the original content.
                                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", local, value);
                                        }
                                    }
                                }
                                break;
                            case "oclcapi":
                                // The oclcapi element is swapped in whole, with no per-field
                                // changes.
                                oclc = xr.ReadOuterXml();
                                cglobal.cxmlini.DeleteConfigNode(cglobal.mglobal.IntegrationConfigPath(), "oclcapi");
                                cglobal.cxmlini.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "/appsettings", oclc);
                                break;
                            case "service":
                                // The id is read before ReadOuterXml because that call moves the
                                // reader off the element. A service with no id attribute gives
                                // null, which makes ContainsKey throw and ends the import through
                                // the outer catch.
                                string id = xr.GetAttribute("id");
                                chunk = xr.ReadOuterXml();
                                if (ids_translate.ContainsKey(id))
                                {
                                    // Every occurrence of the old id in double quotes is replaced.
                                    // For example, if "5" maps to "12", then id="5" becomes
                                    // id="12", and so does any other attribute in the chunk whose
                                    // value is exactly "5".
                                    chunk =  chunk.Replace("\"" + id + "\"", "\"" + ids_translate[id] + "\"");
                                }
                                // Services are appended to the batch database; existing entries
                                // are not removed first.
                                cglobal.cxmlini.AppendNode(cglobal.mglobal.MEBatchPath(), "/mebatch_db", chunk);
                                break;
                        }
                    }
                }

                // On any exception the loop stops silently, and whatever was written up to that
                // point stays in place.
                xr.Close();
            }
            catch { }

            // This message appears whether the loop finished or stopped on an error.
            cglobal.mglobal.RaiseMessage("Import has completed.");
        }

        private void mnutoolsVirtualKeyboard_Click(object sender, EventArgs e)
        {
            frmVirtualKeyboard keyboard = new frmVirtualKeyboard();
            keyboard.Show();
        }

        private void cmdUnicodeHelp_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://docs.example/replacement-unicode-fonts");
        }

        private void startWatcherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts a second copy of this executable with the "/headless" argument.
            cglobal.mglobal.ExecuteExternalProgram(Application.ExecutablePath, "/headless", false);
        }

        private void endWatcherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int watcher_id = -1;
            // mglobal.Watchers keeps the processes with no window (Mono reports the title "null").
            System.Diagnostics.Process[] processes = cglobal.mglobal.Watchers();
            // Only the Id of the last listed process is kept, so when there are several, only that
            // one is offered for closing.
            foreach (var p in processes)
            {
                watcher_id = p.Id;
            }

            // An id of -1 means no process was listed, and then no prompt appears.
            if (watcher_id > -1 && MessageBox.Show("Are you sure you want to close the Watcher (id: " + watcher_id.ToString() + ")", "Close MarcEdit Watcher", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                System.Diagnostics.Process.GetProcessById(watcher_id).Kill();
                cglobal.mglobal.RaiseMessage("Process has been shutdown.");
            }
        }

        private void fieldCountReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string _currentDir = "";
            string fname = "";
            string _filter = "";
            string _ext = "";
            // The three report column headings come from the message dictionary, with English
            // fallbacks.
            string html_field = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_header_field", "Field");
            string html_subfield = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_header_subfield", "Subfield");
            string html_total = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_header_total", "Total");
            string opened_file = "";


            // The input dialog opens in the last folder saved under "open", or in the user data
            // path when none is saved.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref _currentDir);
            opened_file = cglobal.mglobal.OpenFile(_currentDir, "MARC Files (*.mrc)|*.mrc|MARC-8 MARC File (*.mrc)|*.mrc|UTF-8 MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*", "*.mrc", "Select File for Report");
            if (string.IsNullOrEmpty(opened_file)) return;
            if(!File.Exists(opened_file))
            {
                cglobal.mglobal.RaiseError("Defined file does not appear to exist.");
                return;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref _currentDir);
            _filter = "Tabbed Delimited File (*.txt)|*.txt|All Files (*.*)|*.*";
            _ext = "*.txt";

            fname = cglobal.mglobal.SaveFile(_currentDir, _filter, _ext, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));
            // The chosen output folder is saved for next time. An empty name means the dialog was
            // cancelled.
            if (fname.Length != 0)
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", fname.Substring(0, fname.LastIndexOf(mglobal.gslash)));
            else return;

            UTF8Encoding utf8Enc = new UTF8Encoding(false);
            // The output file is created, and any existing file truncated, before the report is
            // built. It is filled only at the end.
            FileStream fOutput = new FileStream(fname, FileMode.Create, FileAccess.Write);

            IDictionaryEnumerator idSubfield;
            Hashtable pFields = new Hashtable();
            int loc = 0;
            string fld = "";
            string[] tmpData;
            Hashtable htSubCount = new Hashtable();
            string tmpFile = "";
            string line = "";
            frmStatus frmS = new frmStatus();
            frmS.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/title", "MarcEdit: Generating Report");
            frmS.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/status_window", "Generating Report...Please wait.");
            frmS.Show();
            Application.DoEvents();

            // A file that is not already in mnemonic text is first converted by the MARC engine
            // into a temp file. The count below always reads that text form.
            if (!cglobal.mglobal.IsMnemonicFile(opened_file))
            {
                int tmp = 0;
                tmpFile = cglobal.mglobal.GenerateTempFile("");
                cglobal.mglobal.CreateMARCEngine().ReadMarc(ref opened_file, ref tmpFile, out tmp);
            }
            else
            {
                tmpFile = opened_file;
            }

            Application.DoEvents();
            StreamReader sr2 = new StreamReader(tmpFile, System.Text.Encoding.UTF8);
            while (sr2.Peek() > -1)
            {
                line = sr2.ReadLine();
                if (line.Trim().Length != 0)
                {
                    // The leader is renamed "=000" so it is counted under a numeric tag and sorts
                    // ahead of every other tag.
                    if (line.Substring(0, 4).ToLower() == "=ldr")
                        line = "=000" + line.Substring(4);
                    if (line.Length > 4)
                    {
                        // The tag is the three characters after the leading "=". For example,
                        // "=245  10$aTitle$bSub" gives tag "245".
                        fld = line.Substring(1, 3);
                        // Splitting on "$" leaves the tag and indicators in segment 0. Each later
                        // segment's first character is counted as a subfield code, so the example
                        // counts one a and one b.
                        tmpData = line.Split("$".ToCharArray());

                        // Every tag gets a subfield table, even when it is empty. Control fields
                        // without "$" are then listed with no subfield rows.
                        if (!htSubCount.ContainsKey(fld))
                            htSubCount.Add(fld, new Hashtable());

                        for (loc = 1; loc < tmpData.Length; loc++)
                        {
                            Hashtable htTmp = (Hashtable)htSubCount[fld];

                            // An empty segment, as from "$$", is skipped and not counted as a
                            // code.
                            if (tmpData[loc].Length >= 1)
                            {
                                if (htTmp.ContainsKey(tmpData[loc].Substring(0, 1)))
                                {
                                    htTmp[(tmpData[loc].Substring(0, 1))] = Convert.ToInt32(htTmp[tmpData[loc].Substring(0, 1)].ToString()) + 1;
                                    htSubCount[fld] = htTmp;
                                }
                                else
                                {
                                    htTmp.Add((tmpData[loc].Substring(0, 1)), 1);
                                    htSubCount[fld] = htTmp;
                                }
                            }
                        }

                        // pFields counts how many times each tag occurs, separately from the
                        // subfield counts.
                        if (pFields.ContainsKey(line.Substring(1, 3)))
                            pFields[line.Substring(1, 3)] = Convert.ToInt32(pFields[line.Substring(1, 3)].ToString()) + 1;
                        else
                        {
                            pFields.Add(line.Substring(1, 3), 1);
                        }
                    }
                }
            }
            sr2.Close();

            string[] keys;
            keys = new string[pFields.Keys.Count];
            pFields.Keys.CopyTo(keys, 0);
            // Tags are sorted before output; subfields are not sorted and keep the Hashtable's own
            // enumeration order.
            Array.Sort(keys);
            int cnt = 0;
            // The report is built in memory as one string: a header row first, then for each tag a
            // row of tag, empty column and count.
            line = html_field + "\t" + html_subfield + "\t" + html_total + Environment.NewLine;

            foreach (var tmp in keys)
            {
                if ((Convert.ToInt32(pFields[tmp].ToString()) > 0))
                {
                    idSubfield = ((Hashtable)htSubCount[tmp]).GetEnumerator();
                    cnt++;
                    line += tmp.PadRight(3, '0') + "\t\t" + pFields[tmp].ToString() + Environment.NewLine;
                    while (idSubfield.MoveNext())
                    {
                        // Each subfield row starts with an empty tag column, then "$" and the
                        // code, then its count.
                        line += "\t" + "$" + idSubfield.Key?.ToString() + "\t" + idSubfield.Value?.ToString() + Environment.NewLine;
                    }
                }
            }

            // Only a temp file made by the conversion is deleted; a mnemonic input file is left as
            // it is.
            if (tmpFile != opened_file)
            {
                try
                {
                    File.Delete(tmpFile);
                }
                catch
                {
                }
            }
            frmS.Close();

            StreamWriter sw;
            // The report is written in one step through the stream opened earlier, as UTF-8
            // without a byte-order mark.
            sw = new StreamWriter(fOutput, utf8Enc);
            sw.Write(line);
            sw.Close();
            cglobal.mglobal.RaiseMessage("Your report has been generated");

        }

        
    }
}
