/*
 * Sets up the main window and its startup work. The constructor registers the form in a global,
 * builds and shows the start panel, and then starts an optional update check, a one-time data
 * migration and a plugin version check. On Windows the migration and plugin check run on
 * background threads; elsewhere the migration menu item is hidden and neither runs.
 * SetStartButtons fills the four start-page shortcut slots from the "startwindow" settings and
 * falls back to the fixed set in SetDefaultStartPage when no slot is set or parsing throws. The
 * "marcedit6migration" setting is read both by the constructor, which hides the migration menu
 * item, and by MigrateData, which decides whether to run and records a failure.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Main MarcEdit Form
    /// </summary>
    public partial class frmMain : Form
    {
        
        //Enter private members for class
        private string[] UserDefinedFunctions = new string[4];
        private System.Windows.Forms.ImageList iList;
        private System.Collections.Generic.List<string> pContextHelp_Collection = new System.Collections.Generic.List<string>();
        private System.Collections.Hashtable pContext_Hash = new System.Collections.Hashtable();
        private System.Windows.Forms.Panel pStart;
        private System.Windows.Forms.LinkLabel startEditor;
        private System.Windows.Forms.LinkLabel lnkUserDefined4;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFiletools;
        private System.Windows.Forms.ToolStripMenuItem mnuFileEditor;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuAddins;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuFileToolsBatch;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuFileBreaker;
        private System.Windows.Forms.ToolStripMenuItem mnuFileMaker;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuFileMARCSpy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        private System.Windows.Forms.ToolStripMenuItem mnuFilemXML;
        private System.Windows.Forms.ToolStripMenuItem mnuFileXMLm;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsSelect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsBatch;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsJoin;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsSplit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsPreferences;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsExtract;
        private System.Windows.Forms.ToolStripMenuItem mnuAddLang;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem mnuaddincdsisis;
        private System.Windows.Forms.ToolStripMenuItem mnuAddinTranslator;
        private System.Windows.Forms.ToolStripMenuItem mnuAddinTutorial;
        private System.Windows.Forms.ToolStripMenuItem mnuAddinValidator;
        private System.Windows.Forms.ToolStripMenuItem mnuAddinZ39_50;
        private System.Windows.Forms.ToolStripMenuItem mnuAddScriptWizard;
        private System.Windows.Forms.ToolStripMenuItem mnuAddinURL;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpContents;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.PictureBox lb_icon;
        private System.Windows.Forms.LinkLabel lnkUserDefined2;
        private System.Windows.Forms.ToolStripMenuItem mnuAddinPluginManager;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem pluginsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem systemInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateMarcEditToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem applicationDataPathToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xSLTDataPathToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageDataPathToolStripMenuItem;
        private System.Windows.Forms.LinkLabel lnkMarcToolsStart;
        private System.Windows.Forms.PictureBox pictUserDefined4;
        private System.Windows.Forms.PictureBox pictUserDefined2;
        private System.Windows.Forms.ToolStripMenuItem mnutoolsmerge;
        private System.Windows.Forms.ToolStripMenuItem mnuFileShare;
        private System.Windows.Forms.ToolStripMenuItem exportSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem mnuFileIndividual_Record;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpDebugLoader;
        private System.Windows.Forms.ToolStripMenuItem mnuGenerateCallnumber;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsDedup;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem mnuExplorer;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem harvestOAIRecordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem batchHarvesterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createBatchJobToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem runBatchHarvestToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictUserDefined1;
        private System.Windows.Forms.LinkLabel lnkUserDefined1;
        private System.Windows.Forms.PictureBox pictUserDefined3;
        private System.Windows.Forms.LinkLabel lnkUserDefined3;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpTutorials;
        private System.Windows.Forms.ToolStripMenuItem mnuExportGroup;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsTabbed;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsGateway;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpOnline;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpList;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpError;
        private System.Windows.Forms.ToolStripMenuItem mnuBlog;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpAboutGroup;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpAbout;
        private System.Windows.Forms.ToolStripMenuItem aboutTheAuthorToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictEditor;
        private System.Windows.Forms.PictureBox pictTools;
      private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
    private System.Windows.Forms.ToolStripMenuItem updateWorldCatRecordHoldingsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem uploadBibliographRecordsToWorldCatToolStripMenuItem;
    private System.Windows.Forms.Panel PAbout;
    private System.Windows.Forms.Label lb_AboutDesc;
    private System.Windows.Forms.PictureBox pictureBox6;
    private System.Windows.Forms.PictureBox pictureBox5;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.PictureBox pictureBox4;
    private System.Windows.Forms.Label lb_Authors;
    private System.Windows.Forms.PictureBox pictureBox3;
    private System.Windows.Forms.Panel PAboutMarcEdit;
    private System.Windows.Forms.LinkLabel lnkHomepage;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox txt_Info;
    private System.Windows.Forms.Label lb_modified;
    private System.Windows.Forms.Label lbMod;
    private System.Windows.Forms.LinkLabel lbMailto;
    private System.Windows.Forms.Label lbAuthor;
    private System.Windows.Forms.Label lbVersion;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Label label4;
      private System.Windows.Forms.PictureBox cmdConfig;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem migrateDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem marcEditEULAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem marcEditKnownIssuesToolStripMenuItem;
        private System.Windows.Forms.PictureBox cmdResearchBox;
        private System.Windows.Forms.LinkLabel lnkResearch;
        private System.Windows.Forms.Panel PResearch;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.LinkLabel lnkBibframe;
        private System.Windows.Forms.PictureBox pictBibFrame;
        private System.Windows.Forms.LinkLabel lnkJsonObject;
        private System.Windows.Forms.PictureBox pictJsonObject;
        private System.Windows.Forms.LinkLabel lnkLinkIds;
        private System.Windows.Forms.PictureBox pictLinkIds;
        private System.Windows.Forms.LinkLabel lnkSPARQL;
        private System.Windows.Forms.PictureBox pictureBox2;
    private System.Windows.Forms.PictureBox pictUpdate;
    private System.Windows.Forms.ToolStripMenuItem oCLCRecordDownloaderToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mnuToolsValidateHeadings;
    private System.Windows.Forms.ToolStripMenuItem openRefineToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mnuToolOpenRefineExport;
    private System.Windows.Forms.ToolStripMenuItem mnuToolOpenRefineImport;
    private System.Windows.Forms.ToolStripMenuItem mnuToolsCharacterConversion;
    private System.Windows.Forms.ToolStripMenuItem mnuToolCharacterConversionConversionTools;
    private System.Windows.Forms.ToolStripMenuItem characterDetectionToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripMenuItem mnuToolsUnimarcTools;
        private System.Windows.Forms.ToolStripMenuItem mnuAddinsEditLinkedData;
    private System.Windows.Forms.ToolStripMenuItem editXMLRulesFileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem howDoIProfileNewEndPointsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem updateRulesFileToolStripMenuItem;
    private System.Windows.Forms.Label lbBuildCode;
    private System.Windows.Forms.PictureBox cmd_copy_build_number;
    private System.Windows.Forms.PictureBox cmd_copy_update_code;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
    private System.Windows.Forms.ToolStripMenuItem advancedLogManagementToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem deleteLogFilesToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem viewAllLogFilesToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
    private System.Windows.Forms.ToolStripMenuItem mnuHelpDeleteTempFiles;
    private System.Windows.Forms.ToolStripMenuItem mnuHelpResetConfig;
    private System.Windows.Forms.ToolStripMenuItem repairTaskFileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem restoreFromBackupToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem selectTasksToRelinkToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem serviceStatusToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
    private System.Windows.Forms.ToolStripMenuItem validateHeadingsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
    private System.Windows.Forms.LinkLabel lnkOpenRefine;
    private System.Windows.Forms.PictureBox pictOpenRefine;
    private System.Windows.Forms.ToolStripComboBox mnuContextHelp;
    private System.Windows.Forms.ContextMenuStrip tmp_strip;
    private System.Windows.Forms.ToolStripMenuItem private_place_holder;
    public int itemsFound;

      /// <summary>
      /// Win32 call that writes the short 8.3 form of path into shortPath, which holds up to
      /// shortPathLength characters, and returns the length of the result. The caller must size the
      /// StringBuilder to at least shortPathLength.
      /// </summary>
      [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
       public static extern int GetShortPathName(
           [MarshalAs(UnmanagedType.LPTStr)]
            string path,
           [MarshalAs(UnmanagedType.LPTStr)]
            StringBuilder shortPath,
           int shortPathLength
           );
        
        //Construction
        public frmMain(bool _show = true)
        {
            if (!_show)
            {
                this.Hide();
            }

            // The global is assigned before InitializeComponent and LoadForm, so anything that
            // reads it during those calls already sees this instance.
            cglobal.gfrmMain = this;
            InitializeComponent();
            LoadForm();
            
            cglobal.mglobal.SizeLabels(this);
            SetVisible(this.pStart);
            // Paints the start panel now, queues another repaint and pumps pending messages, so
            // the window appears before the slower startup checks below run on this thread.
            this.pStart.Update();
            this.pStart.Invalidate();
            System.Windows.Forms.Application.DoEvents();
            string tempString = "";
            
            #region Checks are Update is on
            // Any exception in this block is swallowed and silently skips every later step in it,
            // including the migration and plugin threads.
            try
            {
                //Ok - see if we want to update at start
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate","1", ref tempString);
                if (tempString == "1")
                {
                    //Let's see if it helps the user experience if we change the cursor and run the update process directly in another thread..
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                    // On Windows readUpdate runs on its own thread and the cursor is reset right
                    // after the thread starts, so the wait cursor shows only briefly. On other
                    // platforms readUpdate runs synchronously on this thread and the constructor
                    // waits for it.
                    if (cglobal.IsWindows)
                    {
                        System.Threading.Thread tmp = new System.Threading.Thread(new System.Threading.ThreadStart(readUpdate));
                        tmp.Start();
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                    else
                    {
                        readUpdate();
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                }


                if (cglobal.IsWindows)
                {
                    // tempString is reused here. A value of "10" hides the manual migration menu
                    // item; "-1" is the default when the setting was never written.
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marcedit6migration", "-1", ref tempString);
                    if (tempString == "10")
                        this.migrateDataToolStripMenuItem.Visible = false;

                    // The thread is started whatever the marker says, because MigrateData reads
                    // the marker itself and returns without work when migration is already done or
                    // has already failed.
                    System.Threading.Thread MigrateMarcEditData = new System.Threading.Thread(new System.Threading.ThreadStart(MigrateData));
                    MigrateMarcEditData.Start();

                    // The plugin check runs only when mglobal.domains has at least one entry,
                    // since it compares the versions of those entries.
                    if (mglobal.domains.Count > 0)
                    {
                        System.Threading.Thread CheckThreadPlugins = new System.Threading.Thread(new System.Threading.ThreadStart(CheckPlugins));
                        CheckThreadPlugins.Start();
                    }
                }
                else
                {
                    //Turn off data migration for Mac OS X.
                    this.migrateDataToolStripMenuItem.Visible = false;
                }
                
                System.Threading.Thread LogCleaner = new System.Threading.Thread(new System.Threading.ThreadStart(CleanLogs));

                
            }
            catch { }

            #endregion
        }

        /// <summary>
        /// Reads the available-plugin list, finds installed entries in mglobal.domains whose
        /// version is lower, asks the user once, and then downloads or opens each update link. It
        /// can run on a background thread. Any exception outside the version scan silently ends the
        /// whole check.
        /// </summary>
        private void CheckPlugins()
        {
            // update_plugins maps a plugin name to its update URL. available_plugins maps a name
            // to a plugin_funct built from one line of the list.
            System.Collections.Hashtable update_plugins = new System.Collections.Hashtable();
            System.Collections.Hashtable available_plugins = new System.Collections.Hashtable();

            try
            {
                // Each non-blank line is tab-separated: name, then path or URL, then at index 3 an
                // optional version. A line with no tab throws on pArray[1], and the outer catch
                // ends the check.
                foreach (string plugin in cglobal.mglobal.GetAvailablePlugins().Split("\n".ToCharArray()))
                {
                    // Skips blank lines, such as the empty piece left after a trailing newline.
                    if (plugin.Trim().Length > 0)
                    {
                        string[] pArray = plugin.Split("\t".ToCharArray());
                        
                        mglobal.plugin_funct tmp;
                        tmp = default(mglobal.plugin_funct);
                        tmp.name = pArray[0];
                        string tmpKey = tmp.name;
                        // For duplicate names the first line wins and later lines are ignored.
                        if (!available_plugins.ContainsKey(tmpKey))
                        {
                            // "0.0.0" is used when the version field is missing or blank. No
                            // installed version parses lower than it, so such a plugin is never
                            // offered as an update.
                            tmp.version = "0.0.0";
                            tmp.path = pArray[1];

                            if (pArray.Length > 3 && pArray[3].Trim().Length > 0)
                            {
                                tmp.version = pArray[3].Trim();
                            }

                            available_plugins.Add(tmpKey, tmp);
                        }
                    }

                }

                // The keys are copied into an array first, so the loop iterates over a snapshot
                // rather than over the live key collection.
                string[] keys = new string[mglobal.domains.Count];
                mglobal.domains.Keys.CopyTo(keys, 0);
                string pluginNames = "";

                // Version.Parse throws on text such as "beta" or an empty installed version. The
                // catch then ends the scan of the remaining plugins, but updates found before that
                // point are still offered.
                try
                {
                    foreach (string key in keys)
                    {
                        mglobal.plugin_funct current = (mglobal.plugin_funct)mglobal.domains[key];
                        if (available_plugins.ContainsKey(current.name))
                        {
                            if (!String.IsNullOrEmpty(((mglobal.plugin_funct)available_plugins[current.name]).version))
                            {
                                // System.Version compares each part as a number, so installed
                                // "1.2.0" against available "1.10.0" counts as older and is
                                // offered. A plain string comparison would rank "1.10.0" lower.
                                if (Version.Parse(current.version) < Version.Parse(((mglobal.plugin_funct)available_plugins[current.name]).version))
                                {
                                    update_plugins.Add(current.name, ((mglobal.plugin_funct)available_plugins[current.name]).path);
                                    pluginNames += current.name + ";";
                                }
                            }
                        }
                    }
                }
                catch { }

                if (update_plugins.Count > 0)
                {
                    // Removes the separator left after the last name, so "A;B;" becomes "A;B" for
                    // the prompt.
                    pluginNames = pluginNames.TrimEnd(";".ToCharArray());
                    if (MessageBox.Show("The following plugins have been updated: " + pluginNames + ".\nWould you like to update these plugins?", "Plugin Updates Available", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        foreach(string update_url in update_plugins.Values)
                        {
                            Uri update_uri;
                            // Only absolute http or https URLs are acted on. Relative paths, file
                            // URIs and other schemes are skipped without notice.
                            if (!Uri.TryCreate(update_url, UriKind.Absolute, out update_uri) ||
                                (update_uri.Scheme != Uri.UriSchemeHttp && update_uri.Scheme != Uri.UriSchemeHttps))
                            {
                                continue;
                            }

                            // Links on the plugin host are downloaded in place. Any other http(s)
                            // link is handed to the shell, which normally opens the default
                            // browser, and the user fetches the update by hand.
                            if (IsPluginHost(update_uri))
                            {
                                cglobal.mglobal.DownloadPluginFile(update_url);
                            }
                            else
                            {
                                Process.Start(update_uri.AbsoluteUri);
                            }
                        }

                        // This message appears after any Yes answer, even when every URL was
                        // skipped by the scheme check.
                        cglobal.mglobal.RaiseMessage("These plugins will be updated when MarcEdit restarts.");
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// True for the exact host or any subdomain of it, compared without regard to case. The
        /// leading dot in the suffix test stops a host such as "evilmarcedit.lanvolix.net" from
        /// matching, because the match must begin at a label boundary.
        /// </summary>
        private static bool IsPluginHost(Uri uri)
        {
            const string plugin_host = "marcedit.lanvolix.net";
            string host = uri.Host;
            return String.Equals(host, plugin_host, StringComparison.OrdinalIgnoreCase) ||
                   host.EndsWith("." + plugin_host, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Deletes every file in the log data folder that was last written more than 14 days ago.
        /// </summary>
        private void CleanLogs()
        {
            // An exception from listing the folder, for example when it does not exist, is not
            // caught in this method.
            string[] logs = Directory.GetFiles(cglobal.mglobal.LogDataPath());
            foreach (string log in logs)
            {
                if (File.Exists(log) == true)
                {
                    // Each file gets its own catch, so a locked or read-only log is left in place
                    // and the loop moves on to the next file.
                    try
                    {
                        FileInfo fi = new FileInfo(log);
                        // A file last written 15 days ago gives TotalDays 15 > 14 and is deleted.
                        // One written exactly 14.0 days ago is kept.
                        if ((DateTime.Now - fi.LastWriteTime).TotalDays > 14)
                        {
                            File.Delete(log);
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Runs DoMigration unless the "marcedit6migration" marker is "10" or "1". When DoMigration
        /// returns true it reports success; on an exception it writes "1" and tells the user how to
        /// migrate by hand.
        /// </summary>
        private void MigrateData()
        {
            string check = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marcedit6migration", "-1", ref check);
            try
            {

                // "-1", the default when the marker was never written, and any other value let the
                // migration run.
                if (check != "10" && check != "1")
                {
                    if (DoMigration())
                    {
                        cglobal.mglobal.RaiseMessage("MarcEdit 5.0 data has been automatically copied and migrated.");
                    }
                }
            }
            catch
            {
                // Storing "1" stops later startups from retrying the automatic migration. The
                // constructor hides the menu item only for "10", so the manual option stays
                // available.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marcedit6migration", "1");
                cglobal.mglobal.RaiseMessage("Automatic data migration failed.  For mediated migration of content from previous installs of MarcEdit, please see the Help/About Menu Items");
            }
        }

        //Load the Mainform - put in a subroutine in case you need to call this again
        internal void LoadForm()
        { 
            LoadForm(false);
        }

        
        /// <summary>
        /// Reapplies the preferences tooltip and rebuilds the start buttons. Layout is suspended
        /// while the controls change, and ResumeLayout(false) resumes it without forcing an
        /// immediate layout pass.
        /// </summary>
        internal void LoadForm(bool bool_force)
        {
            this.SuspendLayout();
            // Each call creates a new ToolTip component for cmdConfig.
            ToolTip toolTipSave = new ToolTip();
            toolTipSave.SetToolTip(this.cmdConfig, "Set MarcEdit Preferences");
            SetStartButtons();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reads four "startwindow" settings, UserDefined1 to UserDefined4, each of the form
        /// "type\tlabel", and fills the start slots from them in order. If every setting is empty,
        /// or anything throws, all four slots get the defaults.
        /// </summary>
        private void SetStartButtons()
        {
            string[] StartButtons = new string[4];
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined1", "", ref StartButtons[0]);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined2", "", ref StartButtons[1]);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined3", "", ref StartButtons[2]);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined4", "", ref StartButtons[3]);

            // These arrays give the four picture and link controls index access, so the loop can
            // address a slot with the size counter.
            PictureBox[] pictArray = new PictureBox[4];
            LinkLabel[] lnkArray = new LinkLabel[4];
            pictArray[0] = this.pictUserDefined1;
            pictArray[1] = this.pictUserDefined2;
            pictArray[2] = this.pictUserDefined3;
            pictArray[3] = this.pictUserDefined4;

            lnkArray[0] = this.lnkUserDefined1;
            lnkArray[1] = this.lnkUserDefined2;
            lnkArray[2] = this.lnkUserDefined3;
            lnkArray[3] = this.lnkUserDefined4;
            try
            {
                bool Is_Valid = false;
                // size is the next slot to fill. It advances at most once per setting, so it stays
                // within 0 to 3 while indexing.
                int size = 0;
                for (int i = 0; i < StartButtons.Length; i++)
                {
                    // An empty or whitespace setting clears and hides its slot and still uses up
                    // that slot.
                    if (StartButtons[i] == null || StartButtons[i].Trim().Length == 0)
                    {
                        pictArray[size].Image = null;
                        pictArray[size].Tag = "";
                        pictArray[size].Visible = false;
                        lnkArray[size].Tag = "";
                        lnkArray[size].Visible = false;
                        size++;
                        continue;
                    }

                    // Is_Valid becomes true once any setting is non-empty, even if its type is
                    // unknown. In that case the defaults are not applied.
                    Is_Valid = true;
                    // The type comes before the first tab and the label after it. A value with no
                    // tab throws on tempSplit[1], and the catch below then applies the defaults to
                    // all slots.
                    string[] tempSplit = StartButtons[i].Split("\t".ToCharArray());
                    // The slot's type is recorded before the switch. For an unknown type, size
                    // does not advance, so the next setting overwrites this entry and fills the
                    // same slot.
                    UserDefinedFunctions[size] = tempSplit[0];
                    // Matching is case-insensitive through ToLower, but the tags store
                    // tempSplit[0] with its original casing. For example, "Z3950\tZ39.50 Client"
                    // matches "z3950", shows the Z39.50 icon with text "Z39.50 Client" and tags
                    // both controls "Z3950".
                    switch (tempSplit[0].ToLower())
                    {
                        case "delimiter":
                            pictArray[size].Image = global::MarcEdit.Properties.Resources.fw_convert2_icon;
                            pictArray[size].Tag = tempSplit[0];
                            lnkArray[size].Text = tempSplit[1];
                            lnkArray[size].Tag = tempSplit[0];
                            pictArray[size].Visible = true;
                            lnkArray[size].Visible = true;
                            size++;
                            break;
                        case "openrefine":
                            pictArray[size].Image = global::MarcEdit.Properties.Resources.open_refine;
                            pictArray[size].Tag = tempSplit[0];
                            lnkArray[size].Text = tempSplit[1];
                            lnkArray[size].Tag = tempSplit[0];
                            pictArray[size].Visible = true;
                            lnkArray[size].Visible = true;
                            size++;
                            break;
                        case "explorer":
                            pictArray[size].Image = global::MarcEdit.Properties.Resources.database;
                            pictArray[size].Tag = tempSplit[0];
                            lnkArray[size].Text = tempSplit[1];
                            lnkArray[size].Tag = tempSplit[0];
                            pictArray[size].Visible = true;
                            lnkArray[size].Visible = true;
                            size++;
                            break;
                        case "harvester":
                            pictArray[size].Image = global::MarcEdit.Properties.Resources.oai_harvester_new;
                            pictArray[size].Tag = tempSplit[0];
                            lnkArray[size].Text = tempSplit[1];
                            lnkArray[size].Tag = tempSplit[0];
                            pictArray[size].Visible = true;
                            lnkArray[size].Visible = true;
                            size++;
                            break;
                        case "z3950":
                            pictArray[size].Image = global::MarcEdit.Properties.Resources.z3950_new;
                            pictArray[size].Tag = tempSplit[0];
                            lnkArray[size].Text = tempSplit[1];
                            lnkArray[size].Tag = tempSplit[0];
                            pictArray[size].Visible = true;
                            lnkArray[size].Visible = true;
                            size++;
                            break;
                        case "join":
                            pictArray[size].Image = global::MarcEdit.Properties.Resources.marcjoin;
                            pictArray[size].Tag = tempSplit[0];
                            lnkArray[size].Text = tempSplit[1];
                            lnkArray[size].Tag = tempSplit[0];
                            pictArray[size].Visible = true;
                            lnkArray[size].Visible = true;
                            size++;
                            break;
                        case "split":
                            pictArray[size].Image = global::MarcEdit.Properties.Resources.marcsplit;
                            pictArray[size].Tag = tempSplit[0];
                            lnkArray[size].Text = tempSplit[1];
                            lnkArray[size].Tag = tempSplit[0];
                            pictArray[size].Visible = true;
                            lnkArray[size].Visible = true;
                            size++;
                            break;
                        case "merge":
                            pictArray[size].Image = global::MarcEdit.Properties.Resources.marcmerge;
                            pictArray[size].Tag = tempSplit[0];
                            lnkArray[size].Text = tempSplit[1];
                            lnkArray[size].Tag = tempSplit[0];
                            pictArray[size].Visible = true;
                            lnkArray[size].Visible = true;
                            size++;
                            break;
                        case "rda":
                            pictArray[size].Image = global::MarcEdit.Properties.Resources.rda_helper_new;
                            pictArray[size].Tag = tempSplit[0];
                            lnkArray[size].Text = tempSplit[1];
                            lnkArray[size].Tag = tempSplit[0];
                            pictArray[size].Visible = true;
                            lnkArray[size].Visible = true;
                            size++;
                            break;
                        case "validator":
                            pictArray[size].Image = global::MarcEdit.Properties.Resources.validator_new;
                            pictArray[size].Tag = tempSplit[0];
                            lnkArray[size].Text = tempSplit[1];
                            lnkArray[size].Tag = tempSplit[0];
                            pictArray[size].Visible = true;
                            lnkArray[size].Visible = true;
                            size++;
                            break;
                        case "exporttab":
                            pictArray[size].Image = global::MarcEdit.Properties.Resources.marcedit_tabdelimited;
                            pictArray[size].Tag = tempSplit[0];
                            lnkArray[size].Text = tempSplit[1];
                            lnkArray[size].Tag = tempSplit[0];
                            pictArray[size].Visible = true;
                            lnkArray[size].Visible = true;
                            size++;
                            break;
                        case "callnum":
                            pictArray[size].Image = global::MarcEdit.Properties.Resources.callnum_new;
                            pictArray[size].Tag = tempSplit[0];
                            lnkArray[size].Text = tempSplit[1];
                            lnkArray[size].Tag = tempSplit[0];
                            pictArray[size].Visible = true;
                            lnkArray[size].Visible = true;
                            size++;
                            break;
                        case "batchprocess":
                            pictArray[size].Image = global::MarcEdit.Properties.Resources.marcedit_icons_fullscreen_batchprocess_doc;
                            pictArray[size].Tag = tempSplit[0];
                            lnkArray[size].Text = tempSplit[1];
                            lnkArray[size].Tag = tempSplit[0];
                            pictArray[size].Visible = true;
                            lnkArray[size].Visible = true;
                            size++;
                            break;
                        // An unknown type leaves the slot's controls as they were and does not use
                        // up the slot.
                        default:
                            break;
                    }
                }

                if (Is_Valid == true)
                {
                    this.pictUserDefined1 = pictArray[0];
                    this.lnkUserDefined1 = lnkArray[0];
                    this.pictUserDefined2 = pictArray[1];
                    this.lnkUserDefined2 = lnkArray[1];
                    this.pictUserDefined3 = pictArray[2];
                    this.lnkUserDefined3 = lnkArray[2];
                    this.pictUserDefined4 = pictArray[3];
                    this.lnkUserDefined4 = lnkArray[3];
                }
                else
                    SetDefaultStartPage();
            }

            catch (Exception)
            {
                // Any exception in parsing, such as a missing label field, resets all four slots,
                // including any already filled from settings.
                SetDefaultStartPage();
            }

        }

        /// <summary>
        /// Fills all four slots with a fixed set: tab-delimited export, SQL explorer, OAI harvester
        /// and Z39.50/SRU client. The type keys match the case labels in SetStartButtons once
        /// lowercased, so both paths give the same tags for the same tools.
        /// </summary>
        private void SetDefaultStartPage()
        {
            UserDefinedFunctions[0] = "Delimiter";
            UserDefinedFunctions[1] = "Explorer";
            UserDefinedFunctions[2] = "Harvester";
            UserDefinedFunctions[3] = "Z3950";
            pictUserDefined1.Image = global::MarcEdit.Properties.Resources.fw_convert2_icon;
            pictUserDefined1.Tag = UserDefinedFunctions[0];
            pictUserDefined1.Visible = true;
            lnkUserDefined1.Text = "Export Tab Delimited Text";
            lnkUserDefined1.Tag = UserDefinedFunctions[0];
            lnkUserDefined1.Visible = true;
            pictUserDefined2.Image = global::MarcEdit.Properties.Resources.database;
            pictUserDefined2.Tag = UserDefinedFunctions[1];
            pictUserDefined2.Visible = true;
            lnkUserDefined2.Text = "MARC SQL Explorer";
            lnkUserDefined2.Tag = UserDefinedFunctions[1];
            lnkUserDefined2.Visible = true;
            pictUserDefined3.Image = global::MarcEdit.Properties.Resources.oai_harvester_new;
            pictUserDefined3.Tag = UserDefinedFunctions[2];
            pictUserDefined3.Visible = true;
 	    	
            lnkUserDefined3.Text = "Harvest OAI Records";
            lnkUserDefined3.Tag = UserDefinedFunctions[2];
            lnkUserDefined3.Visible = true;
            pictUserDefined4.Image = global::MarcEdit.Properties.Resources.z3950_new;
            pictUserDefined4.Tag = UserDefinedFunctions[3];
            pictUserDefined4.Visible = true;
            lnkUserDefined4.Text = "Z39.50/SRU Client";
            lnkUserDefined4.Tag = UserDefinedFunctions[3];
            lnkUserDefined4.Visible = true;
        }

        /// <summary>
        /// Standard designer dispose pattern. components is released only on an explicit dispose,
        /// not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        } 
    }
}
