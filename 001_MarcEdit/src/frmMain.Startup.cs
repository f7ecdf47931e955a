/*
 * Sets up the main window's startup: the constructor registers the form globally, builds its
 * controls and, when the autoupdate setting is "1", starts update checks. UpdateRDARules fetches a
 * remote abbreviation file and uses GetRDAVersion to compare its version header with the local
 * copy's. When the remote version is newer, it rewrites the local file and keeps the local
 * user-defined section. CheckPlugins compares installed plugins with the available list and offers
 * newer versions. CleanRecoveryFiles and CleanLogs delete files by age, and LoadForm lays out the
 * start buttons inside one layout suspension.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using MarcEdit.Properties;

namespace MarcEdit {
  public partial class frmMain : Form {
    private IContainer components;

    #region Controls

    private ImageList iList;
    private MenuStrip menuStrip1;
    private ToolStripMenuItem mnuTools;
    private ToolStripMenuItem mnuHelp;
    private ToolStripMenuItem mnuToolsSelect;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripMenuItem mnuToolsPreferences;
    private ToolStripMenuItem mnuToolsDelete;
    private ToolStripMenuItem mnuToolsExtract;
    private ToolStripMenuItem mnuHelpContents;
    private ToolStripSeparator toolStripSeparator8;
    private ToolStripMenuItem pluginsToolStripMenuItem;
    private ToolStripMenuItem systemInfoToolStripMenuItem;
    private ToolStripMenuItem updateMarcEditToolStripMenuItem;
    private ToolStripSeparator toolStripMenuItem1;
    private ToolStripMenuItem toolStripMenuItem2;
    private ToolStripMenuItem applicationDataPathToolStripMenuItem;
    private ToolStripMenuItem xSLTDataPathToolStripMenuItem;
    private ToolStripMenuItem languageDataPathToolStripMenuItem;
    private ToolStripMenuItem mnuHelpDebugLoader;
    private ToolStripSeparator toolStripSeparator12;
    private ToolStripMenuItem mnuHelpTutorials;
    private ToolStripMenuItem mnuExportGroup;
    private ToolStripMenuItem mnuToolsTabbed;
    private ToolStripMenuItem mnuToolsGateway;
    private ToolStripMenuItem mnuHelpOnline;
    private ToolStripMenuItem mnuHelpList;
    private ToolStripMenuItem mnuHelpError;
    private ToolStripMenuItem mnuBlog;
    private ToolStripMenuItem mnuHelpAboutGroup;
    private ToolStripMenuItem mnuHelpAbout;
    private ToolStripMenuItem aboutTheAuthorToolStripMenuItem;
    private ToolStripMenuItem toolStripMenuItem6;
    private ToolStripMenuItem updateWorldCatRecordHoldingsToolStripMenuItem;
    private ToolStripMenuItem uploadBibliographRecordsToWorldCatToolStripMenuItem;
    private ToolStripMenuItem marcEditEULAToolStripMenuItem;
    private ToolStripMenuItem marcEditKnownIssuesToolStripMenuItem;
    private ToolStripMenuItem oCLCRecordDownloaderToolStripMenuItem;
    private ToolStripMenuItem mnuToolsValidateHeadings;
    private ToolStripMenuItem openRefineToolStripMenuItem;
    private ToolStripMenuItem mnuToolOpenRefineExport;
    private ToolStripMenuItem mnuToolOpenRefineImport;
    private ToolStripMenuItem mnuToolsCharacterConversion;
    private ToolStripMenuItem mnuToolCharacterConversionConversionTools;
    private ToolStripMenuItem characterDetectionToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripMenuItem mnuToolsUnimarcTools;
    private ToolTip toolTip1;
    private ToolStripMenuItem toolStripMenuItem11;
    private ToolStripSeparator toolStripMenuItem10;
    private ToolStripMenuItem mnuHelpDeleteTempFiles;
    private ToolStripMenuItem repairTaskFileToolStripMenuItem;
    private ToolStripMenuItem restoreFromBackupToolStripMenuItem;
    private ToolStripMenuItem selectTasksToRelinkToolStripMenuItem;
    private ToolStripMenuItem serviceStatusToolStripMenuItem;
    private ToolStripSeparator toolStripMenuItem12;
    private ToolStripMenuItem validateHeadingsToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator13;
    private ToolStripComboBox mnuContextHelp;
    private ContextMenuStrip tmp_strip;
    private ToolStripMenuItem private_place_holder;
    private ToolStripMenuItem troubleshootingWizardToolStripMenuItem;
    private PictureBox pictUpdate;
    private LinkLabel lnkResearch;
    private PictureBox cmdResearchBox;
    private PictureBox pictEditor;
    private PictureBox pictTools;
    private PictureBox pictUserDefined3;
    private LinkLabel lnkUserDefined3;
    private PictureBox pictUserDefined1;
    private LinkLabel lnkUserDefined1;
    private PictureBox pictUserDefined4;
    private PictureBox pictUserDefined2;
    private LinkLabel lnkMarcToolsStart;
    private LinkLabel lnkUserDefined2;
    private PictureBox lb_icon;
    private LinkLabel lnkUserDefined4;
    private LinkLabel startEditor;
    private ToolStripMenuItem mnuRestartIn32bitMode;
    private ToolStripMenuItem mnuFileShare;
    private ToolStripMenuItem mnuToolsMARCProcessingGroup;
    private ToolStripMenuItem mnuToolsJoin;
    private ToolStripMenuItem mnuToolsSplit;
    private ToolStripMenuItem mnutoolsmerge;
    private ToolStripMenuItem mnuToolsBatch;
    private ToolStripMenuItem muntoolsMarcCompare;
    private ToolStripMenuItem toolStripMenuItem5;
    private ToolStripMenuItem generateToolStripMenuItem;
    private ToolStripMenuItem mnuGenerateCallnumber;
    private ToolStripMenuItem toolStripMenuItem3;
    private ToolStripMenuItem lCSubjectHeadingsToolStripMenuItem;
    private ToolStripMenuItem mnuToolsDedup;
    private ToolStripMenuItem mnuAddLang;
    private ToolStripMenuItem mnuAddinPluginManager;
    private ToolStripMenuItem mnuAddinTranslator;
    private ToolStripMenuItem toolStripMenuItem9;
    private ToolStripMenuItem advancedLogManagementToolStripMenuItem;
    private ToolStripMenuItem deleteLogFilesToolStripMenuItem;
    private ToolStripMenuItem viewAllLogFilesToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem mnuAddinsEditLinkedData;
    private ToolStripMenuItem editXMLRulesFileToolStripMenuItem;
    private ToolStripMenuItem howDoIProfileNewEndPointsToolStripMenuItem;
    private ToolStripMenuItem updateRulesFileToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem mnuExplorer;
    private ToolStripMenuItem mnuAddinZ39_50;
    private ToolStripMenuItem mnuAddinValidator;
    private ToolStripMenuItem mnuAddScriptWizard;
    private ToolStripMenuItem mnuAddinURL;
    private ToolStripMenuItem toolStripMenuItem4;
    private ToolStripMenuItem harvestOAIRecordsToolStripMenuItem;
    private ToolStripMenuItem batchHarvesterToolStripMenuItem;
    private ToolStripMenuItem createBatchJobToolStripMenuItem;
    private ToolStripMenuItem runBatchHarvestToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator3;
    private GroupBox groupBox1;
    private ToolStripMenuItem mnuaddincdsisis;
    private ToolStripMenuItem openInHexEditorToolStripMenuItem;
    private TableLayoutPanel tableLayoutPanel1;
    private TableLayoutPanel tableLayoutPanel7;
    private TableLayoutPanel tableLayoutPanel6;
    private TableLayoutPanel tableLayoutPanel5;
    private TableLayoutPanel tableLayoutPanel4;
    private TableLayoutPanel tableLayoutPanel2;
    private TableLayoutPanel tableLayoutPanel3;
    private TableLayoutPanel tableLayoutPanel8;
    private TableLayoutPanel tableLayoutPanel9;
    private ToolStripMenuItem themeDataPathToolStripMenuItem;
    private ToolStripMenuItem toolClusterData;
    private ToolStripMenuItem downloadNotoFontsToolStripMenuItem;
    /// <summary>
    /// Status form reference kept at form level so it can outlive a single method call.
    /// </summary>
    private frmStatus objS;
    private int bytecount;
    private int original_groupbox_height;
    private ToolStripMenuItem mnuToolsExpressionStore;
    private ToolStripMenuItem temporaryDataPathToolStripMenuItem;
    private ToolStripMenuItem applicationSettingsToolStripMenuItem;
    private ToolStripMenuItem exportSettingsToolStripMenuItem1;
    private ToolStripMenuItem importSettingsToolStripMenuItem1;
    private ToolStripMenuItem integrationSettingsToolStripMenuItem;
    private ToolStripMenuItem exportIntegrationSettingsToolStripMenuItem;
    private ToolStripMenuItem importIntegrationSettingsToolStripMenuItem;
    private ToolStripMenuItem mnutoolsVirtualKeyboard;
    private ToolStripMenuItem mnuHelpStartWatcher;
    private PictureBox cmdUnicodeHelp;
    private ToolStripMenuItem startWatcherToolStripMenuItem;
    private ToolStripMenuItem endWatcherToolStripMenuItem;
    private ToolStripMenuItem mnuToolReports;
    private ToolStripMenuItem fieldCountReportToolStripMenuItem;
    private ToolStripMenuItem fileCharacterizationReportToolStripMenuItem;
    private ToolStripMenuItem materialTypeReportToolStripMenuItem;
    private ToolStripMenuItem configurationSettingsToolStripMenuItem;
    private ToolStripMenuItem resetConfigurationDataToolStripMenuItem;
    private ToolStripMenuItem restoreConfigurationDataFromBackupToolStripMenuItem;
    private PictureBox pictOpenClose;
    private PictureBox pictureBox1;
    private ToolStripMenuItem resetZ3950SettingsToolStripMenuItem;
    private ToolStripMenuItem mnuToolsXMLEditor;
    private ToolStripMenuItem mnuFileUtilities;
    private ToolStripMenuItem importSettingsFromAPreviousVersionToolStripMenuItem;
    private ToolStripMenuItem scheduleOAIJobToolStripMenuItem;
    private MenuStrip menuStrip2;
    private ToolStripMenuItem mARCToolsToolStripMenuItem;
    private ToolStripMenuItem marcEditorToolStripMenuItem;
    private ToolStripMenuItem preferencesToolStripMenuItem;
    private ComboBox cmbLastToolUsed;
    private ComboBox cmbQuickHelp;
    private Panel linux_panel;
    private LinkLabel linux_link_tools;
    private PictureBox linux_box_tools;
    private PictureBox linux_box_editor;
    private LinkLabel linux_link_editor;
    private PictureBox linux_box_harvester;
    private PictureBox linux_box_translator;
    private LinkLabel linux_link_harvester;
    private LinkLabel linux_link_translator;
    private PictureBox linux_box_z3950;
    private LinkLabel linux_link_z3950;
    private PictureBox linux_box_rda;
    private LinkLabel linux_link_rda_helper;
    private PictureBox linux_box_next;
    private LinkLabel linux_link_next;
    public int itemsFound = 0;
    #endregion
    #region API Calls
    /// <summary>
    /// Win32 GetShortPathName: writes the short (8.3) form of path into shortPath, whose capacity
    /// is passed as shortPathLength. The return value is the length written, or the buffer size
    /// needed when the buffer is too small, or zero on failure. This is a kernel32 import, so it
    /// works only on Windows.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto)]
    [return: MarshalAs(UnmanagedType.I4)]
    public static extern int GetShortPathName(
        [MarshalAs(UnmanagedType.LPTStr)]String path,
        [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath,
        int shortPathLength);
    #endregion

    /// <summary>
    /// Fixed at four entries, the same count as the lnkUserDefined1 to lnkUserDefined4 links and
    /// their picture boxes.
    /// </summary>
    private string[] UserDefinedFunctions = new string[4];
    private List<string> pContextHelp_Collection = new List<string>();
    private Hashtable pContext_Hash = new Hashtable();
    private string downloadfile = "";
    private Dictionary<string, string> last_run_programs = new Dictionary<string, string>();
    private List<string> program_key_list = new List<string>();

    /// <summary>
    /// Pass false to create the form hidden. The update checks still run in that case.
    /// </summary>
    public frmMain(bool _show = true) {
      if (!_show) {
        this.Hide();
      }
      // Registered before InitializeComponent so that code reaching the form through cglobal
      // during control setup already finds this instance.
      cglobal.gfrmMain = this;
      InitializeComponent();

      string bool_autoupdate = "";
      try {
        // A missing setting defaults to "1", so automatic updates are on unless they are switched
        // off explicitly.
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate", "1", ref bool_autoupdate);
        if (bool_autoupdate == "1") {
          this.Cursor = Cursors.WaitCursor;

          // On Windows both checks run off the UI thread and the constructor does not wait for
          // them. On other platforms readUpdate runs synchronously inside the constructor and the
          // RDA rule update is not run.
          if (cglobal.IsWindows) {
            // Runs on the thread pool. The inner catch means a network or file failure only drops
            // the update silently.
            Task.Factory.StartNew(() => {
              try {
                UpdateRDARules();

              }
              catch { }
            });

            // readUpdate gets its own dedicated thread rather than a pool task.
            System.Threading.Thread t1 =
                      new System.Threading.Thread(readUpdate);
            t1.Start();

            // Resets right away, because neither background job is awaited. The wait cursor is
            // shown only while the work is being scheduled.
            this.Cursor = Cursors.Default;
          }
          else {
            readUpdate();
            this.Cursor = Cursors.Default;
          }
        }
      }
      catch { }
    }

    /// <summary>
    /// Runs on a background task. It never touches controls and only reads and writes the
    /// rda_abbrev.txt file under the config data path.
    /// </summary>
    private void UpdateRDARules() {
      Tuple<string, string> local = new Tuple<string, string>("", "");
      try {
        local = GetRDAVersion(cglobal.mglobal.ConfigDataPath() + "rda_abbrev.txt");
        // A local file with no version header counts as "0.0.0", so any parseable remote version
        // wins. The local user-defined section in Item2 is kept either way.
        if (string.IsNullOrEmpty(local.Item1)) {
          local = new Tuple<string, string>("0.0.0", local.Item2);
        }

        Version localVersion = null;
        // When the local version text exists but cannot be parsed, the remote file is never
        // fetched.
        if (Version.TryParse(local.Item1, out localVersion)) {
          string url = "https://updates.example/software/rda_abbrev.txt";
          clsHttpConnect c = new clsHttpConnect();
          string headerString = "";
          try {
            headerString = "MarcEdit Update Client: " + cglobal.mglobal.GetOSVersion();
          }
          catch {
            headerString = "MarcEdit Update Client: " + Environment.OSVersion.VersionString;
          }
          // Blocks this background thread until the download finishes. A failed request ends up in
          // the outer catch.
          var remoteString = c.GetUrlString(url, headerString, null).Result;
          // Passing false makes GetRDAVersion read the downloaded text itself instead of opening
          // it as a path.
          var remote = GetRDAVersion(remoteString, false);
          Version remoteVersion = null;
          Version.TryParse(remote.Item1, out remoteVersion);
          // Remote text without a usable #VERSION: line leaves remoteVersion null, so nothing is
          // written. Example: local 1.2.0 and remote 1.3.0 gives a rewrite, while equal versions
          // leave the file alone.
          if (remoteVersion != null && remoteVersion > localVersion) {
            // The new file is the remote content, then a blank line, then the local section
            // starting at #USERDEFINED. This keeps user-added entries across updates, and line
            // endings are normalised over the whole result.
            System.IO.File.WriteAllText(cglobal.mglobal.ConfigDataPath() + "rda_abbrev.txt",
              cglobal.mglobal.NormalizeLineEndings(remoteString + Environment.NewLine + Environment.NewLine + local.Item2));
          }
        }
      }
      catch { }
    }

    /// <summary>
    /// Returns (version, user-defined block), where v is a file path when isFile is true and the
    /// raw text when it is false. Any read error returns whatever was collected so far, and empty
    /// strings if nothing was.
    /// </summary>
    private Tuple<string, string> GetRDAVersion(string v, bool isFile = true) {
      string version = "";
      string record = "";
      try {
        TextReader reader = null;
        if (isFile) {
          // Reads UTF-8 with byte-order-mark detection turned off.
          reader = new StreamReader(v, new UTF8Encoding(false), false);
        }
        else {
          reader = new StringReader(v);
        }

        string data = "";

        // Blank lines are skipped. The version keeps the last #VERSION: line seen before
        // #USERDEFINED.
        while (reader.Peek() > -1) {
          data = reader.ReadLine();
          if (data.Trim().Length > 0) {
            if (data.StartsWith("#VERSION:")) {
              version = data.Substring("#VERSION:".Length).Trim();
            }
            else if (data.StartsWith("#USERDEFINED")) {
              // The #USERDEFINED line and everything after it, blank lines included, are captured
              // word for word and reading stops here. Any #VERSION: line after this marker is
              // therefore ignored.
              record = data + Environment.NewLine + reader.ReadToEnd();
              break;
            }
          }
        }
        reader.Close();
      }
      catch { }

      return new Tuple<string, string>(version, record);
    }

    private void CheckPlugins() {
      Hashtable ht = new Hashtable();
      Hashtable ht2 = new Hashtable();

      try {
        // Each line of the available list is tab-separated: name, path or address, an unused
        // column, version, and an optional required application version.
        string[] v = cglobal.mglobal.GetAvailablePlugins().Split("\n".ToCharArray());

        foreach (string z1 in v) {
          if (z1.Trim().Length > 0) {
            string[] g = z1.Split("\t".ToCharArray());
            // 0 -> Plugin name
            // 1 -> Plugin path
            // 3 -> Plugin version

            MarcEdit.mglobal.plugin_funct p = new MarcEdit.mglobal.plugin_funct();
            p.name = g[0];
            string name = p.name;
            // If a plugin name appears more than once, only its first line is kept.
            if (!ht2.ContainsKey(name)) {
              // Without a version column the available version is "0.0.0", which is never newer
              // than an installed version.
              p.version = "0.0.0";
              p.path = g[1];
              if (g.Length > 3 && g[3].Trim().Length > 0)
                p.version = g[3].Trim();
              if (g.Length > 4)
                p.marcedit_version = g[4].Trim();
              ht2.Add(name, p);
            }
          }
        }
        // The keys are copied to an array first, so the loop works on a snapshot of the installed
        // plugin table.
        string[] domains = new string[MarcEdit.mglobal.domains.Count];
        MarcEdit.mglobal.domains.Keys.CopyTo(domains, 0);

        string s = "";
        try {
          foreach (string domain in domains) {
            MarcEdit.mglobal.plugin_funct objFunction = (MarcEdit.mglobal.plugin_funct)MarcEdit.mglobal.domains[domain];
            if (ht2.ContainsKey(objFunction.name)) {
              // This test always passes for parsed entries, because the version defaults to
              // "0.0.0" above.
              if (!string.IsNullOrEmpty(((MarcEdit.mglobal.plugin_funct)(ht2[objFunction.name])).version)) {
                string appVersion = ((MarcEdit.mglobal.plugin_funct)(ht2[objFunction.name])).marcedit_version;

                if (!string.IsNullOrEmpty(appVersion)) {
                  string directive = "";
                  // The two-character directives are tested before ">" and "<". Otherwise ">=7.0"
                  // would be read as ">" with the version text "=7.0", which Version.Parse
                  // rejects.
                  if (appVersion.StartsWith(">=")) {
                    directive = ">=";
                    appVersion = appVersion.Replace(">=", "");
                  }
                  else if (appVersion.StartsWith("<=")) {
                    directive = "<=";
                    appVersion = appVersion.Replace("<=", "");
                  }
                  else if (appVersion.StartsWith(">")) {
                    directive = ">";
                    appVersion = appVersion.Replace(">", "");
                  }
                  else if (appVersion.StartsWith("<")) {
                    directive = "<";
                    appVersion = appVersion.Replace("<", "");
                  }
                  else if (appVersion.StartsWith("=")) {
                    directive = "=";
                    appVersion = appVersion.Replace("=", "");
                  }

                  // A version string that cannot be parsed, here or in the required version below,
                  // throws into the catch below. That ends the scan of the remaining plugins.
                  Version testVersion = Version.Parse(MarcEdit.Properties.Settings.Default["Version"].ToString());
                  Version requiredVersion = Version.Parse(appVersion);
                  // Each continue moves on to the next plugin in the foreach loop, skipping an
                  // update whose version rule the running application fails. Example: ">=7.5.0"
                  // while running 7.3.0 gives 7.3.0 < 7.5.0, so the plugin is skipped. A rule with
                  // no directive matches no case and does not filter.
                  switch (directive) {
                    case "<=":
                      if (testVersion > requiredVersion)
                        continue;
                      break;
                    case ">=":
                      if (testVersion < requiredVersion)
                        continue;
                      break;
                    case ">":
                      if (testVersion <= requiredVersion)
                        continue;
                      break;
                    case "<":
                      if (testVersion >= requiredVersion)
                        continue;
                      break;
                    case "=":
                      if (testVersion != requiredVersion)
                        continue;
                      break;
                  }
                }
                
                // An update is offered only when the available version is strictly higher than the
                // installed one. ht maps the plugin name to the path or address taken from the
                // available list.
                if (Version.Parse(objFunction.version) < Version.Parse(((MarcEdit.mglobal.plugin_funct)(ht2[objFunction.name])).version)) {
                  ht.Add(objFunction.name, ((MarcEdit.mglobal.plugin_funct)(ht2[objFunction.name])).path);
                  s = s + objFunction.name + ";";
                }
              }
            }
          }
        }
        catch { }

        // The prompt appears only when at least one update was found. s holds the names separated
        // by ";", with the trailing separator trimmed.
        if (ht.Count > 0) {
          s = s.TrimEnd(";".ToCharArray());
          if (MessageBox.Show("The following plugins have been updated: " + s + ".\nWould you like to update these plugins?",
            "Plugin Updates Available", MessageBoxButtons.YesNo) == DialogResult.Yes) {
            foreach (string p in ht.Values) {
              // Only absolute http or https addresses go further. Links on the plugin host are
              // downloaded directly; any other address is only opened in the browser.
              Uri pluginUri;
              if (!Uri.TryCreate(p.Trim(), UriKind.Absolute, out pluginUri) ||
                  (pluginUri.Scheme != Uri.UriSchemeHttp && pluginUri.Scheme != Uri.UriSchemeHttps)) {
                continue;
              }
              if (IsPluginHost(pluginUri)) {
                cglobal.mglobal.DownloadPluginFile(p);
              }
              else {
                Process.Start(pluginUri.AbsoluteUri);
              }
            }
            // Shown after the loop whenever the user accepts, even if some entries were skipped by
            // the address checks.
            cglobal.mglobal.RaiseMessage("These plugins will be updated when MarcEdit restarts.");
          }
        }
      }
      catch { }
    }

    /// <summary>
    /// True for the plugin host or any subdomain of it, compared without regard to case. The
    /// leading dot in the suffix test stops a host such as "evilupdates.example" from matching,
    /// because the match must begin at a label boundary.
    /// </summary>
    private static bool IsPluginHost(Uri uri) {
      const string plugin_host = "updates.example";
      string host = uri.Host;
      return String.Equals(host, plugin_host, StringComparison.OrdinalIgnoreCase) ||
             host.EndsWith("." + plugin_host, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Removes recovery files not written in the last day. A missing directory throws from GetFiles
    /// to the caller, because it is outside the per-file try.
    /// </summary>
    private void CleanRecoveryFiles() {
      string[] files = Directory.GetFiles(cglobal.mglobal.RecoveryDataPath());
      foreach (string file in files) {
        if (File.Exists(file)) {
          // The catch is per file, so one locked or protected file does not stop the sweep.
          try {
            FileInfo fileInfo = new FileInfo(file);
            // TimeSpan.Days counts whole days only: a file last written 23 hours ago gives 0 and
            // is kept, and one written 30 hours ago gives 1 and is deleted.
            if ((DateTime.Now - fileInfo.LastWriteTime).Days >= 1) {
              File.Delete(file);
            }
          }
          catch {
          }
        }
      }
    }

    /// <summary>
    /// Same sweep as CleanRecoveryFiles on the log directory, with a three-day limit.
    /// </summary>
    private void CleanLogs() {
      string[] files = Directory.GetFiles(cglobal.mglobal.LogDataPath());
      foreach (string file in files) {
        if (File.Exists(file)) {
          try {
            FileInfo fileInfo = new FileInfo(file);
            // Example: 71 hours old gives Days = 2, so the file is kept, and 72 hours gives 3, so
            // it is deleted.
            if ((DateTime.Now - fileInfo.LastWriteTime).Days >= 3) {
              File.Delete(file);
            }
          }
          catch { }
        }
      }
    }

    #region Methods
    /// <summary>
    /// Convenience overload that calls LoadForm with false.
    /// </summary>
    internal void LoadForm() {
      LoadForm(false);
    }

    internal void LoadForm(bool bool_force) {
      // Layout is suspended while the start buttons are set up, so the form is not re-laid out for
      // each change.
      this.SuspendLayout();
      
      ToolTip t = new ToolTip();
      
      SetStartButtons();
      
      // Passing false resumes layout logic without forcing an immediate layout pass.
      this.ResumeLayout(false);
    }

    #endregion

  }
}
