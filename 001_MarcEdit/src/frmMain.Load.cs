/*
 * Sets up the start window and sends its menu items and link labels to tool windows and helper
 * actions. frmMain_Load restores saved settings and the window's size and position, and adds a
 * menu item for each loaded plug-in. It then calls RunThreads, which starts background tasks for
 * auto-backup, log cleanup, font detection, network task syncing, config profile copying, the
 * recent-tool list and help search indexing. Those tasks change controls through helpers such as
 * EnableButton and SetControlVisible, which Invoke onto the UI thread when needed. readUpdate
 * compares the local version with a server's answer and offers an update. frmMain_Closed saves the
 * window metrics and highlight state under the same setting keys that Load reads back.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Text;
using System.Windows.Forms;
using System.Media;
using System.Reflection;

using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MarcEdit
{
    public partial class frmMain : Form
    {
        #region Startup 

        /// <summary>
        /// Sends a start-page link to the handler its menu twin uses, chosen by the lowercased Tag
        /// string, so a link and its menu item open the same tool. The Tag must be set on every
        /// label wired to this handler. A tag that matches no case does nothing.
        /// </summary>
        private void UserDefinedLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string link_type = ((LinkLabel)sender).Tag.ToString().ToLower();

            switch (link_type)
            {
                case "delimiter":
                    mnuAddinTranslator_Click(sender, new EventArgs());
                    break;
                case "openrefine":
                    mnuToolOpenRefineExport_Click(sender, new EventArgs());
                    break;
                case "explorer":
                    toolStripMenuItem3_Click(sender, new EventArgs());
                    break;
                case "harvester":
                    // The harvester is not a start-window tool. A new editor is created with a
                    // null argument and shown, and then its own OAI handler is run on that
                    // instance.
                    meEditor n = new meEditor(null);
                    n.Show();
                    n.mnuToolsOAI_Click(sender, new EventArgs());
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
                default:
                    break;
            }
        }

        /// <summary>
        /// Each Task.Run below is started and never awaited. The blocks run concurrently and may
        /// finish in any order, so none of them may depend on another's result. Plug-in checks run
        /// only on Windows and only when at least one plug-in domain is loaded. On other platforms
        /// the highlight panel is collapsed first, but the saved setting read next decides its
        /// final state.
        /// </summary>
        private void RunThreads()
        {
            if (cglobal.IsWindows)
            {
                if (mglobal.domains.Count > 0)
                {
                    Task.Run(() =>
                    {
                        CheckPlugins();
                    });
                }
            }
            else
            {
                SetHightlight(false);
            }

            // The default "1" opens the highlight panel when the key is missing. frmMain_Closed
            // writes this key back after comparing the group box height with its load-time height.
            string open_state = "0";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "frmMain_highlight_open",
                "1", ref open_state);

            if (open_state == "0")
                SetHightlight(false);
            else
                SetHightlight(true); 

            // A backup is made only when autobackup_settings is "1" (the default) and the second
            // item from GetLastBackup is false. A failing CreateAutoBackup is swallowed so startup
            // goes on.
            Task.Run(() =>
            {
                string autobackup_enabled = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autobackup_settings", "1", ref autobackup_enabled);
                if (autobackup_enabled == "1")
                {
                    var backup_status = cglobal.mglobal.GetLastBackup();
                    if (!backup_status.Item2)
                    {
                        try
                        {
                            cglobal.mglobal.CreateAutoBackup();
                        }
                        catch
                        {
                        }
                    }
                }
            });
            
            Task.Run(() =>
            {
                // Old logs and recovery files are removed before the size check, so the check
                // measures what remains. The limit is 1024*1024*1024*5 = 5,368,709,120 bytes. The
                // (long) cast makes that product 64-bit, because the Int32 range cannot hold it.
                CleanLogs();
                CleanRecoveryFiles();

                //Check Log File size
                if (cglobal.mglobal.LogSize() > (1024 * 1024 * 1024 * (long)5))
                {
                    // The prompt is raised from the worker task with no owner window. Only Yes
                    // clears the logs, through CleanLogs(true).
                    DialogResult d = MessageBox.Show("Log file size is over 5 GBs.  Would you like to clear the logs?", "Log File Sizes", MessageBoxButtons.YesNo);
                    if (d == DialogResult.Yes)
                    {
                        cglobal.mglobal.CleanLogs(true);
                    }
                }
               
            });

            Task.Run(() =>
            {

                //check for the following fonts
                try
                {
                    // helpSearch becomes true when any of three font families is found by a
                    // case-insensitive name match. The Unicode help button is enabled and shown
                    // only when none is found in either collection. EnableButton marshals that
                    // change to the UI thread.
                    bool helpSearch = false;

                    if (cglobal.pfc.Families.Length > 0)
                    {
                        foreach (FontFamily f in cglobal.pfc.Families)
                        {
                            if (f.Name.ToLower() == "arial unicode ms")
                                helpSearch = true;
                            if (f.Name.ToLower() == "noto sans")
                                helpSearch = true;
                            if (f.Name.ToLower() == "noto serif")
                                helpSearch = true;
                        }
                    }

                    // Installed fonts are scanned even when the private collection already
                    // matched, and families with blank names are skipped. Any exception from
                    // either scan leaves the help button as it was.
                    InstalledFontCollection installedFonts = new InstalledFontCollection();
                    foreach (FontFamily f in installedFonts.Families)
                    {
                        if (f.Name.Trim().Length > 0)
                        {
                            if (f.Name.ToLower() == "arial unicode ms")
                                helpSearch = true;
                            if (f.Name.ToLower() == "noto sans")
                                helpSearch = true;
                            if (f.Name.ToLower() == "noto serif")
                                helpSearch = true;
                        }
                    }
                    if (!helpSearch)
                        EnableButton(cmdUnicodeHelp, true);

                }
                catch { }
            });

            Task.Run(() =>
            {
                // Network task syncing runs only when the task data folder lies on a network
                // drive. In that case the restore-from-backup menu item is also enabled.
                string task_location = cglobal.mglobal.TaskDataPath(false);

                if (cglobal.mglobal.IsNetworkDrive(task_location))
                {
                    this.restoreFromBackupToolStripMenuItem.Enabled = true;
                    cglobal.mglobal.UpdateNetworkTasks();
                }
            });

            // checks the shadow config folder for a new profile, then copies that new profile to the config folder
            Task.Run(() =>
            {
                //check file length; if the two files have different file lengths AND the config file is older than the shadow config file
                //copy; otherwise, don't. 
                FileInfo file_1 = new FileInfo(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml");
                // file_1 is the live profile and file_2 the shadow copy. Building a FileInfo does
                // not need the file to exist, but reading Length of a missing file throws, and the
                // catch below absorbs that.
                FileInfo file_2 = new FileInfo(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml");

                try
                {
                    // If the live profile is missing and the shadow exists, the shadow is copied
                    // in. Otherwise the shadow replaces it only when the lengths differ and the
                    // live file is older. Example: live 10 KB written earlier than a 12 KB shadow
                    // is replaced. Two 10 KB files are both kept as they are, whatever their
                    // times.
                    if (!(File.Exists(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml")))
                    {
                        if (File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml"))
                        {
                            File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", true);
                        }
                    }
                    else if (file_1.Length != file_2.Length)
                    {
                        if (file_1.LastWriteTime < file_2.LastWriteTime)
                        {
                            File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", true);
                            Application.DoEvents();
                        }
                    }
                }
                catch
                { }
            });

            Task.Run(() =>
            {
                // Each key is appended to program_key_list in the same order its item is added to
                // the combo box. This keeps combo index n matching program_key_list[n].
                this.last_run_programs = cglobal.mglobal.GetRecentPrograms();
                ClearComboItem(this.cmbLastToolUsed);
                if (this.last_run_programs.Count > 0)
                {
                    SetControlVisible(this.cmbLastToolUsed, true);
                    foreach (string k in this.last_run_programs.Keys)
                    {
                        this.program_key_list.Add(k);
                        SetComboItem(this.cmbLastToolUsed, this.last_run_programs[k]);
                    }
                }
                else
                {
                    SetControlVisible(this.cmbLastToolUsed, false);
                }

                // Setting SelectedIndex to 0 throws when the combo box is empty, that is, when no
                // recent programs exist. The empty catch absorbs that case.
                try
                {
                    this.cmbLastToolUsed.SelectedIndex = 0;
                }
                catch
                {

                }
            });

            Task.Run(() =>
            {
                // The menu strip and both help containers are passed by reference, so the search
                // index is built straight into the form's pContext_Hash and
                // pContextHelp_Collection.
                cglobal.mglobal.Help_Initialize_Search(ref menuStrip1,
                   ref pContext_Hash, ref pContextHelp_Collection);
            });
        }

        /// <summary>
        /// Runs synchronous UI setup first: title, platform panels, menu visibility, plug-in items,
        /// saved size and position, then the group box baseline. RunThreads starts last, so its
        /// tasks begin only after this setup is finished.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // Selects the first quick-help entry, so the combo box never starts empty.
            this.cmbQuickHelp.SelectedIndex = 0;

            try
            {
                // The presence of noautoupdate.txt in the application folder is the only test; its
                // content is never read. When the file exists, the update menu item is disabled.
                if (File.Exists(cglobal.mglobal.AppPath() + "noautoupdate.txt"))
                {
                    this.updateMarcEditToolStripMenuItem.Enabled = false;
                }
            }
            catch
            { }

            // Updates the Title Bar with the correct version
            this.Text = this.Text.Replace("{version}", MarcEdit.Properties.Settings.Default["Version"].ToString());
            System.Windows.Forms.ToolTip t = new System.Windows.Forms.ToolTip();

            //its a linux installation, the button setting will be different
            if (cglobal.IsWindows)
            {
                // Windows builds show the start buttons and hide linux_panel. Other platforms
                // bring linux_panel to the front, and DoEvents lets it paint before loading goes
                // on.
                this.linux_panel.Visible = false;
                this.SetStartButtons();
                this.tableLayoutPanel1.Invalidate(true);
            }
            else
            {
                this.linux_panel.BringToFront();
                this.linux_panel.Visible = true;
               this.linux_panel.Invalidate(true);
               Application.DoEvents();
            }

            string runningAsx86 = "0";
            try
            {
                // Takes the distinct assemblies of the current call stack and lowercases the last
                // one's full name. If that name contains "runasx86", " *32" is added to the title.
                // Any failure walking the stack leaves the title unchanged.
                var is_x86 = new System.Diagnostics.StackTrace().GetFrames().Select(f => f.GetMethod().ReflectedType.Assembly).Distinct().Last().FullName.ToLower().IndexOf("runasx86");
                if (is_x86 > -1)
                    this.Text += " *32";
            }
            catch { }

            //metadata services displays
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "IsValidate", "0", ref runningAsx86);
            // At this point runningAsx86 holds the oclcapi IsValidate integration setting,
            // defaulting to "0". The value "0" disables toolStripMenuItem6, and any other value
            // enables it.
            if (runningAsx86 == "0")
            {
                this.toolStripMenuItem6.Enabled = false;
            }
            else
            {
                this.toolStripMenuItem6.Enabled = true;
            }

            // When Z39.50 is not allowed, its menu item and the fourth user-defined link and
            // picture are all hidden together, so no start-page entry points to a missing tool.
            if (cglobal.AllowZ3950 == false)
            {
                this.mnuAddinZ39_50.Visible = false;
                this.lnkUserDefined4.Visible = false;
                this.pictUserDefined4.Visible = false;
            }

            string showDebug = "";
            // Only the values "true" and "1" reveal the debug loader menu. An empty or any other
            // value leaves it as designed.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "debug", "", ref showDebug);
            if (showDebug == "true" || showDebug == "1")
                this.mnuHelpDebugLoader.Visible = true;

            // Centers the window on the screen that holds it and changes only its location.
            // Example: a 1920x1080 screen and an 800x600 window give Left 560 and Top 240.
            this.SetBounds(System.Windows.Forms.Screen.GetBounds(this).Width / 2 - this.Width / 2, System.Windows.Forms.Screen.GetBounds(this).Height / 2 - this.Height / 2, this.Width, this.Height, BoundsSpecified.Location);


            //check and see if there are plugins.
            if (mglobal.domains.Count > 0)
            {

                // The keys are copied to an array first, so the loop does not enumerate the
                // domains collection itself. Each item's Tag holds op.obj_name, which item_Click
                // later uses as the key back into domains. An exception stops adding the rest and
                // is reported through RaiseError.
                string[] plugin_key = new string[mglobal.domains.Count];
                mglobal.domains.Keys.CopyTo(plugin_key, 0);

                try
                {
                    foreach (string s in plugin_key)
                    {
                        mglobal.plugin_funct op = (mglobal.plugin_funct)mglobal.domains[s];

                        ToolStripMenuItem plitem = new ToolStripMenuItem();
                        plitem.Text = op.name;
                        plitem.Tag = op.obj_name;
                        plitem.Click += new EventHandler(item_Click);

                        pluginsToolStripMenuItem.DropDownItems.Add(plitem);
                    }
                }
                catch (Exception error) { cglobal.mglobal.RaiseError(error); }
            }

            cglobal.mglobal.SizeLabels(this,false);

            string bnds = "", bndw = "", bndx = "", bndy = "";

            // Each metric defaults to "-1" when it was never saved, and "-1" means "keep the
            // designer value".
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"startwindowmetrics","toolheight", "-1",ref bnds);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"startwindowmetrics","toolwidth", "-1",ref bndw);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"startwindowmetrics","x", "-1",ref bndx);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"startwindowmetrics","y", "-1",ref bndy);

            try
            {
                // A saved height below three caption heights, or one that does not parse, resets
                // both height and width to "-1". Example: with a 23-pixel caption, any height
                // under 69 is dropped. This keeps a collapsed window from being restored.
                if (Convert.ToInt32(bnds) < (System.Windows.Forms.SystemInformation.CaptionHeight * 3))
                {
                    bnds = "-1";
                    bndw = "-1";
                }
            }
            catch
            {
                bnds = "-1";
                bndw = "-1";
            }

            // The saved size is applied first. If OnScreen reports the saved rectangle as
            // off-screen, the window is centered. Otherwise the saved x and y are applied only
            // when they are above -1. Conversion errors leave whatever was already set.
            if (bnds != "-1" && bndw != "-1")
            {
                try
                {
                    this.Width = Convert.ToInt32(bndw);
                    this.Height = Convert.ToInt32(bnds);

                    if (cglobal.mglobal.OnScreen(Convert.ToInt32(bndx), Convert.ToInt32(bndy), this.Width, this.Height) == false)
                    {
                        this.StartPosition = FormStartPosition.CenterScreen;
                    }
                    else
                    {
                        if (Convert.ToInt32(bndx) > -1)
                            this.Left = Convert.ToInt32(bndx);
                        if (Convert.ToInt32(bndy) > -1)
                            this.Top = Convert.ToInt32(bndy);
                    }
                }
                catch
                { }
            }

            //Get the original groupbox size

            this.original_groupbox_height = this.groupBox1.Height; 

            // By this point original_groupbox_height has been recorded from the group box.
            // frmMain_Closed compares the final height against it to decide the saved highlight
            // state.
            RunThreads();
        }

        /// <summary>
        /// The clicked item's Tag is the plug-in key set during frmMain_Load. Any exception while
        /// casting or looking up the entry shows a message and returns before RunPlugin is reached.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            Assembly t = null;
            try
            {
                ToolStripMenuItem ts = (ToolStripMenuItem)sender;
                t = ((mglobal.plugin_funct)mglobal.domains[ts.Tag]).assembly;
            }
            catch (Exception error)
            {
                cglobal.mglobal.RaiseMessage("Unable to load the plug-in.  Error message to follow:\n" + error.Message);
                return;
            }
            cglobal.mglobal.RunPlugin(t);
        }

        /// <summary>
        /// Sets Enabled and Visible to the same value. A call from a worker thread re-enters this
        /// method on the UI thread through a synchronous Invoke.
        /// </summary>
        private void EnableButton(PictureBox t, bool b)
        {
            if (t.InvokeRequired)
            {
                VisiblePictureCallback d = new VisiblePictureCallback(EnableButton);
                this.Invoke(d, new object[] { t, b });
            }
            else
            {
                t.Enabled = b;
                t.Visible = b;
            }
        }
        #endregion

        #region Tools

        private void mnuToolsGateway_Click(object sender, EventArgs e)
        {
            // Shown modally with the start window as owner, so it stays above it.
            TCPExport t = new TCPExport();
            t.Owner = this;
            t.ShowDialog();
        }

        private void mnuToolsTabbed_Click(object sender, EventArgs e)
        {
            // Each tabbed, join and split handler opens the same utilities form and selects a
            // different panel before the modal ShowDialog.
            frmUtilities t = new frmUtilities();
            t.SetPanelVisible(t.PTabbed);
            t.ShowDialog(this);
        }

        private void mnuToolsJoin_Click(object sender, EventArgs e)
        {
            frmUtilities t = new frmUtilities();
            t.SetPanelVisible(t.PJOIN);
            t.ShowDialog(this);
        }

        private void mnuToolsSplit_Click(object sender, EventArgs e)
        {
            frmUtilities t = new frmUtilities();
            t.SetPanelVisible(t.PSplit);
            t.ShowDialog(this);
        }

        private void mnuToolsDelete_Click(object sender, EventArgs e)
        {
            // Delete mode uses the constructor taking true and sets bool_Delete to true. Extract
            // mode below uses the parameterless constructor and false. Only the title text tells
            // the two dialogs apart otherwise.
            frmSelectMARCRecords t = new frmSelectMARCRecords(true);
            t.bool_Delete = true;
            t.Text = "Delete Selected MARC Records";
            t.ShowDialog(this);
        }

        private void mnuToolsExtract_Click(object sender, EventArgs e)
        {
            frmSelectMARCRecords t = new frmSelectMARCRecords();
            t.bool_Delete = false;
            t.Text = "Modify Selected MARC Records";
            t.ShowDialog(this);
        }

        private void lnkpTools_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The parameterless overload opens the tools window in breaker mode.
            OpenTools();
        }
        #endregion

        #region Tools/Exit

        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Tools/Formats/Breaker

        private void startBreaker_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenTools(opt_type.breaker);
        }
        #endregion

        #region Tools/Formats/Maker

        private void startMaker_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenTools(opt_type.maker);
        }
        #endregion

        #region Tools/Formats

        private void lnkpBreaker_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenTools(opt_type.breaker);
        }

        
        /// <summary>
        /// Hides the start window and opens the tools form modelessly in the requested mode. Layout
        /// is suspended while pSetFunction is set. Any opt_type without its own case falls back to
        /// breaker mode.
        /// </summary>
        private void OpenTools(opt_type myR)
        {
            this.Hide();
            frmTools t = new frmTools();

            t.SuspendLayout();
            switch (myR)
            {
                case opt_type.mxml:
                    t.pSetFunction = frmTools.opt_func.mxml;
                    break;
                case opt_type.maker:
                    t.pSetFunction = frmTools.opt_func.maker;
                    break;
                case opt_type.breaker:
                    t.pSetFunction = frmTools.opt_func.breaker;
                    break;
                case opt_type.xmarc:
                    t.pSetFunction = frmTools.opt_func.xmarc;
                    break;
                default:
                    t.pSetFunction = frmTools.opt_func.breaker;
                    break;
            }
            t.ResumeLayout(true);
            t.Show();
        }
        #endregion

        #region Add-ins/URL

        private void mnuAddinURL_Click(object sender, EventArgs e)
        {
            // Opens the URL add-in as a modal dialog through Spawn_Window.
            Spawn_Window();
        }
        #endregion

        #region About
        private void startHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mnuHelpContents_Click(sender, new EventArgs());
        }
        private void mnuHelpContents_Click(object sender, EventArgs e)
        {
            // An empty topic string is passed, which OpenHelp receives for the general help entry.
            cglobal.mglobal.OpenHelp("");
        }

        private void mnuaddincdsisis_Click(object sender, EventArgs e)
        {
            // Opened modelessly, so the start window stays usable.
            frmSpecial_Formats t = new frmSpecial_Formats();
            t.Show();

        }

        private void lnkHIndex_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mnuHelpContents_Click(sender, new EventArgs());
        }

        private void lnkHTutorial_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Nothing happens when delim_list.txt is absent. Each non-blank line must hold at
            // least four tab-separated fields (title, description, identifier, date), or the index
            // read throws.
            string fPath = cglobal.mglobal.UserDataPath() + "tutorials" + mglobal.gslash + "delim_list.txt";
            string s = "";
            if (File.Exists(fPath))
            {
                Process p = new Process();
                // Example: the line "A\tB\tC\tD" becomes an item with dc.title A, dc.description
                // B, dc.relation Local Tutorial, dc.identifier C and dc.date D.
                string html_doc = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" + Environment.NewLine 
                    + "<tutorial xmlns:dc=\"http://purl.org/dc/elements/1.1/\">" + Environment.NewLine;

                StreamWriter t = new StreamWriter(cglobal.mglobal.UserDataPath() + "tutorials" + mglobal.gslash + "custom_tut.xml");

                StreamReader l = new StreamReader(fPath, Encoding.UTF8);
                while (l.Peek() > -1)
                {
                    s = l.ReadLine();
                    if (s.Trim().Length > 0)
                    {
                        string[] items = s.Split("\t".ToCharArray());

                       html_doc += "<item>" + Environment.NewLine +
                            "<dc.title>" + items[0] + "</dc.title>" + Environment.NewLine +
                            "<dc.description>" + items[1] + "</dc.description>" +
                            Environment.NewLine + "<dc.relation>Local Tutorial</dc.relation>" + Environment.NewLine +
                            "<dc.identifier>" + items[2] + "</dc.identifier>" + Environment.NewLine +
                            "<dc.date>" + items[3] + "</dc.date>" + Environment.NewLine + "</item>" + Environment.NewLine;
                    }
                }
                // The closing tag is written after all items. Both streams are closed before
                // tut_html.html is opened through the process start.
                t.WriteLine(html_doc);
                t.WriteLine("</tutorial>");
                l.Close();
                t.Close();
                p.StartInfo.FileName = cglobal.mglobal.UserDataPath() + "tutorials" + mglobal.gslash + "tut_html.html";
                p.Start();
            }

        }

        private void lnkHError_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mnuHelpError_Click(sender, new EventArgs());
        }

        private void lnkHNotify_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mnuHelpList_Click(sender, new EventArgs());
        }

        private void mnuHelpList_Click(object sender, EventArgs e)
        {
            Process p = new Process();
            // Opens a fixed web address with the system's default handler.
            p.StartInfo.FileName = "http://metis3.gmu.edu/cgi-bin/wa?A0=MARCEDIT-L";
            p.Start();
        }

        #endregion

        #region Add-ins
        private void mnuAddinValidator_Click(object sender, EventArgs e)
        {
            // The validator opens modelessly.
            frmvalidator v = new frmvalidator();
            v.Show();
        }

        private void lnkADelimited_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The delimited-text link runs the same launcher as the translator menu item.
            EventArgs a = new EventArgs();
            this.mnuAddinTranslator_Click(sender, a);
        }

        private void mnuAddinTranslator_Click(object sender, EventArgs e)
        {
            string _wordsize = "";
            string running_as_32 = "0";
                
            // office_version defaults to "32" and legacy_excel to "0". Only the pair "32" and "1"
            // starts me_tabbed.exe through RunAsX86.exe in the base directory. Example:
            // office_version "64" with legacy_excel "1" takes the ExecuteExternalProgram path.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "office_version", "32", ref _wordsize);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "legacy_excel", "0", ref running_as_32);

            if (_wordsize == "32" && running_as_32 == "1")
            {
                Process p = new Process();
                p.StartInfo.FileName = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "RunAsX86.exe");
                p.StartInfo.Arguments = "me_tabbed.exe";
                p.Start();
            }
            else
                cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "me_tabbed.exe");
        }

        #endregion

        #region Help/Error/About/Menu

        private void mnuHelpError_Click(object sender, EventArgs e)
        {
            Process app = new Process();
            // Opens the error-report web page with the default handler.
            app.StartInfo.FileName = "https://software-site.example/bug-report?version=MarcEdit7";
            app.Start();
        }

        private void mnuHelpAbout_Click(object sender, EventArgs e)
        {
            frmAbout fa = new frmAbout();
            // The about panel is brought to the front before the modal dialog opens, so that panel
            // is the one shown.
            fa.PAboutMarcEdit.BringToFront();
            fa.ShowDialog();
        }
        #endregion

        #region Tools/Formats/xMARC

        private void mnuFileXMLm_Click(object sender, EventArgs e)
        {
            OpenTools(opt_type.xmarc);
        }
        #endregion

        #region Tools/Formats/MARC-XML

        private void mnuFilemXML_Click(object sender, EventArgs e)
        {
            OpenTools(opt_type.mxml);
        }
        #endregion

        #region Tools/Formats/Maker

        private void mnuFileMaker_Click(object sender, EventArgs e)
        {
            OpenTools(opt_type.maker);
        }
        #endregion

        #region Tools/Formats/Breaker

        private void mnuFileBreaker_Click(object sender, EventArgs e)
        {
            OpenTools(opt_type.breaker);
        }

        #endregion

        #region Tools/Editor

        private void startEditor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            pictEditor_Click(this, new EventArgs());
        }

        private void mnuToolsPreferences_Click(object sender, EventArgs e)
        {
            // Shows the main-window panel of the options dialog. Only an OK result restarts the
            // application to apply the changes, and any other result leaves it running.
            frmOptions t = new frmOptions();
            t.ShowPanel(t.PMainWindow);
            t.Focus();
            if (t.ShowDialog() == DialogResult.OK)
            {
                cglobal.mglobal.RestartMarcEdit();
            }
        }
        #endregion

        #region Tools/Formats/MARC-XML

        private void lnkpXMLm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Link handlers here reuse OpenTools with the same modes as their menu twins.
            OpenTools(opt_type.mxml);
        }

        private void lnkpMaker_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenTools(opt_type.maker);
        }

        #endregion

        #region Tools
        private void OpenTools()
        {
            OpenTools(opt_type.breaker);
        }

        #endregion

        #region Add-ins
        private void Spawn_Window()
        {
            // Shown modally, so the start window waits until the URL tool closes.
            frmVURL f = new frmVURL();
            f.ShowDialog();

        }

        private void lnkAURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mnuAddinURL_Click(sender, new EventArgs());
        }

        private void mnuAddinZ39_50_Click(object sender, EventArgs e)
        {
            // The Z39.50 query window opens modelessly.
            frmQueryLite t = new frmQueryLite();
            t.Show();
        }
        #endregion

        #region Close
        /// <summary>
        /// Persists the start window's state and then exits the whole application, not just this
        /// form. Errors while saving are swallowed so shutdown always continues.
        /// </summary>
        private void frmMain_Closed(object sender, EventArgs e)
        {

            try
            {
                // The condition is true for every state except Minimized, so the bounds of a
                // minimized window are never saved.
                if (this.WindowState != FormWindowState.Minimized || this.WindowState == FormWindowState.Maximized)
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindowmetrics", "toolheight", this.Height.ToString());
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindowmetrics", "toolwidth", this.Width.ToString());
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindowmetrics", "x", this.Left.ToString());
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindowmetrics", "y", this.Top.ToString());
                }

                // An unchanged group box height saves "1" (panel open), and any other height saves
                // "0". Example: a 300-pixel baseline collapsed to 40 saves "0", which RunThreads
                // reads next start.
                if (this.groupBox1.Height == this.original_groupbox_height)
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "frmMain_highlight_open", "1"); 
                }
                else
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "frmMain_highlight_open", "0");
                }
            }
            catch
            {
            }
            
            this.Hide();

            try
            {
                // Temporary files are deleted after the window hides and before Application.Exit.
                // A failed delete does not block exit.
                cglobal.TmpColl.Delete();
            }
            catch
            {
            }
            
            Application.Exit();

        }
        #endregion

        #region Tools/Formats/Z39.50

        private void startSZ3950_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mnuAddinZ39_50_Click(sender, new EventArgs());
        }

        private void lbWhatsNew_Click(object sender, EventArgs e)
        {
            // Opens the general help entry with an empty topic.
            cglobal.mglobal.OpenHelp("");
        }

        private void mnuFileToolsBatch_Click(object sender, EventArgs e)
        {
            // Batch processing opens as a modal dialog owned by the start window.
            frmBatchProcessRecords f = new frmBatchProcessRecords();
            f.ShowDialog(this);
        }
        #endregion

        #region ReadUpdate
        /// <summary>
        /// Runs the update check and discards both the result and the version string.
        /// </summary>
        private void readUpdate()
        {
            string current_version = "";
            readUpdate(false, out current_version, false);
        }
        
        /// <summary>
        /// Returns true only when the user answered an update prompt, and false in every other
        /// path, including any exception. The server text is expected to hold the newest version on
        /// its first line and an "Updated:" date on its second. current_version receives the first
        /// line once the schedule checks pass.
        /// </summary>
        private bool readUpdate(bool b, out string current_version, bool bool_fallback = false)
        {
            current_version = "";
            try
            {
                string current_ver = MarcEdit.Properties.Settings.Default["Version"].ToString();
                // The update server is read from settings/update_url when set there.
                string URL = "";
                // The update_url setting replaces the default server address. The running version
                // is added as a query parameter.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "update_url", "https://software-site.example/software/update7.php", ref URL);
                URL += "?version=" + current_ver;
                clsHttpConnect http = new clsHttpConnect();

                // Result blocks this thread until the HTTP response arrives.
                string s = http.GetUrlString(URL, "MarcEdit 7.2", null).Result;

                // A response with fewer than two lines makes s1[1] throw. The outer catch then
                // logs the error and returns false.
                string[] s1 = s.Split("\n".ToCharArray());
                string newest_version = s1[0].Trim();

                string updated_date = s1[1].Trim();

                if (updated_date.StartsWith("Updated:") == true)
                {
                    updated_date = updated_date.Replace("Updated:", "").Trim();

                    // This will validate updates based on user preferences for Daily, Weekly, etc.
                    string notify_settings = "";
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings",
                        "notification_settings", "0", ref notify_settings);
                    DateTime update_date = new DateTime();
                    // Values "1" to "7" pick a weekday, with setting minus one compared to
                    // DayOfWeek, where Sunday is 0. Example: "3" lets the check continue only on
                    // Tuesday. Values "8" to "11" wait 1, 3, 7 or 21 days after the server's
                    // Updated date. A schedule is skipped when the date fails to parse, and "0" or
                    // any other value skips all scheduling.
                    switch (notify_settings)
                    {
                        case "0" :
                            break; // if it's 0, then the user has turned off this operation
                        case "1" : // These notification settings show the prompt only on the chosen day of the week...
                        case "2" :
                        case "3" :
                        case "4" :
                        case "5" :
                        case "6" :
                        case "7" :
                            //...so if today isn't that day, we're returning false.
                            if (DateTime.TryParse(updated_date, out update_date))
                            {
                                if ((int)DateTime.Now.DayOfWeek != Convert.ToInt32(notify_settings) -1)
                                return false;
                            }
                            break;
                        case "8" : // This setting only checks for updated daily.  If it hasn't been 24 hours, we're returning false.
                            if (DateTime.TryParse(updated_date, out update_date))
                            {
                                if (DateTime.Now < update_date.AddDays(1))
                                    return false;
                            }
                            break;
                        case "9" : // This setting only checks for updated every three days.  If it hasn't been 72 hours, we're returning false.
                            if (DateTime.TryParse(updated_date, out update_date))
                            {
                                if (DateTime.Now < update_date.AddDays(3))
                                    return false;
                            }
                            break; 
                        case "10" : // This setting only checks for updated once per week.  If it hasn't been one week, we're returning false.
                            if (DateTime.TryParse(updated_date, out update_date))
                            {
                                if (DateTime.Now < update_date.AddDays(7))
                                    return false;
                            }
                            break;
                        // Example: an Updated date 10 days ago returns false here, because 21 days
                        // have not passed.
                        case "11":  
                            if (DateTime.TryParse(updated_date, out update_date))
                            {
                                if (DateTime.Now < update_date.AddDays(21))
                                    return false;
                            }
                            break; 
                    }
                }

                current_version = newest_version;

                if (s1.Length > 1)
                {
                    // The notes shown to the user are every line after the version line, including
                    // the Updated line.
                    s = "\n\n" + "**Update Notes:" + "\n" + string.Join("\n", s1, 1, s1.Length - 1);
                }
                else
                {
                    s = "";
                }

                try
                {
                    current_ver = MarcEdit.Properties.Settings.Default["Version"].ToString();
                    // A malformed version string makes the Version constructor throw. The inner
                    // catch logs it and returns false. Example: local "7.2.1" against server
                    // "7.3.0" counts as newer.
                    Version c_version = new Version(current_ver);
                    Version n_version = new Version(newest_version);

                    //Determine if the update is for all users or a single user
                    if (c_version < n_version)
                    {
                        // autoupdate_delayed "0" means prompt the user. Any other value only
                        // reveals the update icon, so a user who declined is not asked again until
                        // the flag is reset.
                        string ask_for_update_bool = "";
                        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate_delayed", "0", ref ask_for_update_bool);

                        if (ask_for_update_bool == "0")
                        {
                            if (cglobal.IsWindows)
                            {

                                // The admin flag changes the prompt wording and is passed to
                                // DoUpdate.
                                bool admin = false;
                                if (cglobal.IsWindows)
                                {
                                    admin = cglobal.mglobal.IsAdminInstall();
                                }
                                string updateText = "Individual User Installation";
                                if (admin)
                                    updateText = "Administrator Installation";

                                frmUpdate f = new frmUpdate();
                                f.txt_Results.Text = "A MarcEdit Update is available for your installed version: " + 
                                    "MarcEdit 7 " + updateText + " " +
                                    "\nWould you like to update now?  You will have to restart MarcEdit after the update has been applied.\n\n" + s;

                                DialogResult results = f.ShowDialog();

                                // OK clears the delay flag and starts DoUpdate. Cancel or No sets
                                // the flag to "1" and shows the update icon. Any other dialog
                                // result falls through to return false.
                                if (results == DialogResult.OK)
                                {
                                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate_delayed", "0");
                                    DoUpdate("", admin);
                                    return true;
                                }

                                if (results == DialogResult.Cancel || results == DialogResult.No)
                                {
                                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate_delayed", "1");
                                    SetControlVisible(this.pictUpdate, true);
                                    return true;
                                }
                            }
                            else
                            {
                                // This prompt only offers to open the download page; no installer
                                // is run from here.
                                DialogResult result = MessageBox.Show("A MarcEdit Update is Available.  " +
                                            "\nWould you like to Update it now?", "MarcEdit Update", MessageBoxButtons.YesNo);
                                if (result == DialogResult.Yes)
                                {
                                    if (cglobal.IsWindows)
                                    {
                                        try
                                        {
                                            cglobal.mglobal.IsAdminInstall();
                                        }
                                        catch
                                        { }
                                    }

                                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate_delayed", "0");
                                    Process.Start("https://software-site.example/downloads");

                                    return true;
                                }
                                else
                                {
                                    // Declining sets the delay flag, so later checks show only the
                                    // icon.
                                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate_delayed", "1");
                                    this.pictUpdate.Visible = true;
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            SetControlVisible(this.pictUpdate, true);
                        }
                    }
                    else
                    {
                        // When the local version is current or newer, the delay flag is reset to
                        // "0", so the next newer release prompts again.
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate_delayed", "0");
                    }

                    return false;
                }
                catch (Exception error)
                {
                    // A failure in version parsing or the dialogs is logged, and the method
                    // reports no update.
                    cglobal.mglobal.LogError(error.ToString());
                    return false;
                }
            }
            catch (Exception fe)
            {
                cglobal.mglobal.LogError(fe.ToString());
                return false;
            }
        }

        /// <summary>
        /// Shows or hides any control from any thread. A worker-thread call re-enters this method
        /// on the UI thread through a synchronous Invoke.
        /// </summary>
        private void SetControlVisible(Control t, bool b)
        {
            if (t.InvokeRequired)
            {
                SetControlCallback d = new SetControlCallback(SetControlVisible);
                this.Invoke(d, new object[] { t, b });
            }
            else
            {
                t.Visible = b;
            }
        }
        #endregion
    }
}
