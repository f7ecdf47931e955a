namespace MarcEdit
{
    partial class frmMain
    {
        private delegate void VisiblePictureCallback(System.Windows.Forms.PictureBox t, bool b);
        private delegate void SetControlCallback(System.Windows.Forms.Control t, bool b);
        private delegate void ClearComboCallback(System.Windows.Forms.Control t);
        private delegate void SetComboCallback(System.Windows.Forms.Control t, string s);

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.iList = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuStrip2 = new System.Windows.Forms.MenuStrip();
            this.mnuFileUtilities = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileShare = new System.Windows.Forms.ToolStripMenuItem();
            this.applicationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportSettingsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.importSettingsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.importSettingsFromAPreviousVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.integrationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportIntegrationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importIntegrationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetConfigurationDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreConfigurationDataFromBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetZ3950SettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.applicationDataPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xSLTDataPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageDataPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.themeDataPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.temporaryDataPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.viewAllLogFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLogFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.advancedLogManagementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.repairTaskFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreFromBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectTasksToRelinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.downloadNotoFontsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsPreferences = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToolsSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsExtract = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsTabbed = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsGateway = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsMARCProcessingGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsJoin = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsSplit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnutoolsmerge = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsBatch = new System.Windows.Forms.ToolStripMenuItem();
            this.muntoolsMarcCompare = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsDedup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolClusterData = new System.Windows.Forms.ToolStripMenuItem();
            this.openInHexEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenerateCallnumber = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.lCSubjectHeadingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsValidateHeadings = new System.Windows.Forms.ToolStripMenuItem();
            this.openRefineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolOpenRefineExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolOpenRefineImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsCharacterConversion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolCharacterConversionConversionTools = new System.Windows.Forms.ToolStripMenuItem();
            this.characterDetectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsUnimarcTools = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.updateWorldCatRecordHoldingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadBibliographRecordsToWorldCatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oCLCRecordDownloaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToolReports = new System.Windows.Forms.ToolStripMenuItem();
            this.fieldCountReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.materialTypeReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileCharacterizationReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.validateHeadingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToolsExpressionStore = new System.Windows.Forms.ToolStripMenuItem();
            this.mnutoolsVirtualKeyboard = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsXMLEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.pluginsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddinTranslator = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddinZ39_50 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddinValidator = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddScriptWizard = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddinURL = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuaddincdsisis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.harvestOAIRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.batchHarvesterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createBatchJobToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runBatchHarvestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scheduleOAIJobToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddinsEditLinkedData = new System.Windows.Forms.ToolStripMenuItem();
            this.editXMLRulesFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateRulesFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serviceStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.howDoIProfileNewEndPointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAddLang = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAddinPluginManager = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpTutorials = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpError = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBlog = new System.Windows.Forms.ToolStripMenuItem();
            this.marcEditKnownIssuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.systemInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateMarcEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpDebugLoader = new System.Windows.Forms.ToolStripMenuItem();
            this.troubleshootingWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpDeleteTempFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpStartWatcher = new System.Windows.Forms.ToolStripMenuItem();
            this.startWatcherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.endWatcherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRestartIn32bitMode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpAboutGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutTheAuthorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.marcEditEULAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mARCToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.marcEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContextHelp = new System.Windows.Forms.ToolStripComboBox();
            this.tmp_strip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.private_place_holder = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pictTools = new System.Windows.Forms.PictureBox();
            this.lnkMarcToolsStart = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.pictEditor = new System.Windows.Forms.PictureBox();
            this.startEditor = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.cmdResearchBox = new System.Windows.Forms.PictureBox();
            this.lnkResearch = new System.Windows.Forms.LinkLabel();
            this.lb_icon = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.pictUserDefined1 = new System.Windows.Forms.PictureBox();
            this.lnkUserDefined1 = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.pictUserDefined2 = new System.Windows.Forms.PictureBox();
            this.lnkUserDefined2 = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.pictUserDefined3 = new System.Windows.Forms.PictureBox();
            this.lnkUserDefined3 = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.pictUserDefined4 = new System.Windows.Forms.PictureBox();
            this.lnkUserDefined4 = new System.Windows.Forms.LinkLabel();
            this.linux_panel = new System.Windows.Forms.Panel();
            this.linux_box_tools = new System.Windows.Forms.PictureBox();
            this.linux_link_tools = new System.Windows.Forms.LinkLabel();
            this.linux_box_editor = new System.Windows.Forms.PictureBox();
            this.linux_link_editor = new System.Windows.Forms.LinkLabel();
            this.linux_box_harvester = new System.Windows.Forms.PictureBox();
            this.linux_link_harvester = new System.Windows.Forms.LinkLabel();
            this.linux_box_translator = new System.Windows.Forms.PictureBox();
            this.linux_link_translator = new System.Windows.Forms.LinkLabel();
            this.linux_box_z3950 = new System.Windows.Forms.PictureBox();
            this.linux_link_z3950 = new System.Windows.Forms.LinkLabel();
            this.linux_box_rda = new System.Windows.Forms.PictureBox();
            this.linux_link_rda_helper = new System.Windows.Forms.LinkLabel();
            this.linux_box_next = new System.Windows.Forms.PictureBox();
            this.linux_link_next = new System.Windows.Forms.LinkLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictOpenClose = new System.Windows.Forms.PictureBox();
            this.cmdUnicodeHelp = new System.Windows.Forms.PictureBox();
            this.pictUpdate = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbQuickHelp = new System.Windows.Forms.ComboBox();
            this.cmbLastToolUsed = new System.Windows.Forms.ComboBox();
            this.menuStrip1.SuspendLayout();
            this.menuStrip2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.linux_panel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileUtilities,
            this.mnuTools,
            this.pluginsToolStripMenuItem,
            this.mnuHelp,
            this.mnuContextHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 27);
            this.menuStrip1.TabIndex = 0;
            // 
            // mnuFileUtilities
            // 
            this.mnuFileUtilities.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileShare,
            this.configurationSettingsToolStripMenuItem,
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem9,
            this.toolStripMenuItem11,
            this.toolStripMenuItem12,
            this.downloadNotoFontsToolStripMenuItem});
            this.mnuFileUtilities.Name = "mnuFileUtilities";
            this.mnuFileUtilities.Text = "&File";
            // 
            // mnuFileShare
            // 
            this.mnuFileShare.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.applicationSettingsToolStripMenuItem,
            this.integrationSettingsToolStripMenuItem});
            this.mnuFileShare.Name = "mnuFileShare";
            this.mnuFileShare.Text = "Share Settings";
            // 
            // applicationSettingsToolStripMenuItem
            // 
            this.applicationSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportSettingsToolStripMenuItem1,
            this.importSettingsToolStripMenuItem1,
            this.importSettingsFromAPreviousVersionToolStripMenuItem});
            this.applicationSettingsToolStripMenuItem.Name = "applicationSettingsToolStripMenuItem";
            this.applicationSettingsToolStripMenuItem.Text = "Application Settings";
            // 
            // exportSettingsToolStripMenuItem1
            // 
            this.exportSettingsToolStripMenuItem1.Name = "exportSettingsToolStripMenuItem1";
            this.exportSettingsToolStripMenuItem1.Text = "Export Settings";
            this.exportSettingsToolStripMenuItem1.Click += new System.EventHandler(this.exportSettingsToolStripMenuItem1_Click);
            // 
            // importSettingsToolStripMenuItem1
            // 
            this.importSettingsToolStripMenuItem1.Name = "importSettingsToolStripMenuItem1";
            this.importSettingsToolStripMenuItem1.Text = "Import Settings";
            this.importSettingsToolStripMenuItem1.Click += new System.EventHandler(this.importSettingsToolStripMenuItem1_Click);
            // 
            // importSettingsFromAPreviousVersionToolStripMenuItem
            // 
            this.importSettingsFromAPreviousVersionToolStripMenuItem.Name = "importSettingsFromAPreviousVersionToolStripMenuItem";
            this.importSettingsFromAPreviousVersionToolStripMenuItem.Text = "Import Settings from a Previous Version";
            this.importSettingsFromAPreviousVersionToolStripMenuItem.Click += new System.EventHandler(this.importSettingsFromAPreviousVersionToolStripMenuItem_Click);
            // 
            // integrationSettingsToolStripMenuItem
            // 
            this.integrationSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportIntegrationSettingsToolStripMenuItem,
            this.importIntegrationSettingsToolStripMenuItem});
            this.integrationSettingsToolStripMenuItem.Name = "integrationSettingsToolStripMenuItem";
            this.integrationSettingsToolStripMenuItem.Text = "Integration Settings";
            // 
            // exportIntegrationSettingsToolStripMenuItem
            // 
            this.exportIntegrationSettingsToolStripMenuItem.Name = "exportIntegrationSettingsToolStripMenuItem";
            this.exportIntegrationSettingsToolStripMenuItem.Text = "Export Integration Settings";
            this.exportIntegrationSettingsToolStripMenuItem.Click += new System.EventHandler(this.exportIntegrationSettingsToolStripMenuItem_Click);
            // 
            // importIntegrationSettingsToolStripMenuItem
            // 
            this.importIntegrationSettingsToolStripMenuItem.Name = "importIntegrationSettingsToolStripMenuItem";
            this.importIntegrationSettingsToolStripMenuItem.Text = "Import Integration Settings";
            this.importIntegrationSettingsToolStripMenuItem.Click += new System.EventHandler(this.importIntegrationSettingsToolStripMenuItem_Click);
            // 
            // configurationSettingsToolStripMenuItem
            // 
            this.configurationSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetConfigurationDataToolStripMenuItem,
            this.restoreConfigurationDataFromBackupToolStripMenuItem,
            this.resetZ3950SettingsToolStripMenuItem});
            this.configurationSettingsToolStripMenuItem.Name = "configurationSettingsToolStripMenuItem";
            this.configurationSettingsToolStripMenuItem.Text = "Configuration Data";
            // 
            // resetConfigurationDataToolStripMenuItem
            // 
            this.resetConfigurationDataToolStripMenuItem.Name = "resetConfigurationDataToolStripMenuItem";
            this.resetConfigurationDataToolStripMenuItem.Text = "Reset Configuration Data";
            this.resetConfigurationDataToolStripMenuItem.Click += new System.EventHandler(this.resetConfigurationDataToolStripMenuItem_Click);
            // 
            // restoreConfigurationDataFromBackupToolStripMenuItem
            // 
            this.restoreConfigurationDataFromBackupToolStripMenuItem.Name = "restoreConfigurationDataFromBackupToolStripMenuItem";
            this.restoreConfigurationDataFromBackupToolStripMenuItem.Text = "Restore Configuration Data from Backup";
            this.restoreConfigurationDataFromBackupToolStripMenuItem.Click += new System.EventHandler(this.restoreConfigurationDataFromBackupToolStripMenuItem_Click);
            // 
            // resetZ3950SettingsToolStripMenuItem
            // 
            this.resetZ3950SettingsToolStripMenuItem.Name = "resetZ3950SettingsToolStripMenuItem";
            this.resetZ3950SettingsToolStripMenuItem.Text = "Reset Z39.50/SRU Settings";
            this.resetZ3950SettingsToolStripMenuItem.Click += new System.EventHandler(this.resetZ3950SettingsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.applicationDataPathToolStripMenuItem,
            this.xSLTDataPathToolStripMenuItem,
            this.languageDataPathToolStripMenuItem,
            this.themeDataPathToolStripMenuItem,
            this.temporaryDataPathToolStripMenuItem});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "Data Folders";
            // 
            // applicationDataPathToolStripMenuItem
            // 
            this.applicationDataPathToolStripMenuItem.Name = "applicationDataPathToolStripMenuItem";
            this.applicationDataPathToolStripMenuItem.Text = "Application Data";
            this.applicationDataPathToolStripMenuItem.Click += new System.EventHandler(this.applicationDataPathToolStripMenuItem_Click);
            // 
            // xSLTDataPathToolStripMenuItem
            // 
            this.xSLTDataPathToolStripMenuItem.Name = "xSLTDataPathToolStripMenuItem";
            this.xSLTDataPathToolStripMenuItem.Text = "XSLT Data";
            this.xSLTDataPathToolStripMenuItem.Click += new System.EventHandler(this.xSLTDataPathToolStripMenuItem_Click);
            // 
            // languageDataPathToolStripMenuItem
            // 
            this.languageDataPathToolStripMenuItem.Name = "languageDataPathToolStripMenuItem";
            this.languageDataPathToolStripMenuItem.Text = "Language Data";
            this.languageDataPathToolStripMenuItem.Click += new System.EventHandler(this.languageDataPathToolStripMenuItem_Click);
            // 
            // themeDataPathToolStripMenuItem
            // 
            this.themeDataPathToolStripMenuItem.Name = "themeDataPathToolStripMenuItem";
            this.themeDataPathToolStripMenuItem.Text = "Theme Data";
            this.themeDataPathToolStripMenuItem.Click += new System.EventHandler(this.themeDataPathToolStripMenuItem_Click);
            // 
            // temporaryDataPathToolStripMenuItem
            // 
            this.temporaryDataPathToolStripMenuItem.Name = "temporaryDataPathToolStripMenuItem";
            this.temporaryDataPathToolStripMenuItem.Text = "Temporary Data";
            this.temporaryDataPathToolStripMenuItem.Click += new System.EventHandler(this.temporaryDataPathToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewAllLogFilesToolStripMenuItem,
            this.deleteLogFilesToolStripMenuItem,
            this.advancedLogManagementToolStripMenuItem});
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Text = "Log Files";
            // 
            // viewAllLogFilesToolStripMenuItem
            // 
            this.viewAllLogFilesToolStripMenuItem.Name = "viewAllLogFilesToolStripMenuItem";
            this.viewAllLogFilesToolStripMenuItem.Text = "View All Log Files";
            this.viewAllLogFilesToolStripMenuItem.Click += new System.EventHandler(this.viewAllLogFilesToolStripMenuItem_Click);
            // 
            // deleteLogFilesToolStripMenuItem
            // 
            this.deleteLogFilesToolStripMenuItem.Name = "deleteLogFilesToolStripMenuItem";
            this.deleteLogFilesToolStripMenuItem.Text = "Delete Log Files";
            this.deleteLogFilesToolStripMenuItem.Click += new System.EventHandler(this.deleteLogFilesToolStripMenuItem_Click);
            // 
            // advancedLogManagementToolStripMenuItem
            // 
            this.advancedLogManagementToolStripMenuItem.Name = "advancedLogManagementToolStripMenuItem";
            this.advancedLogManagementToolStripMenuItem.Text = "Advanced Log Management";
            this.advancedLogManagementToolStripMenuItem.Click += new System.EventHandler(this.advancedLogManagementToolStripMenuItem_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.repairTaskFileToolStripMenuItem});
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Text = "Task Management";
            // 
            // repairTaskFileToolStripMenuItem
            // 
            this.repairTaskFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restoreFromBackupToolStripMenuItem,
            this.selectTasksToRelinkToolStripMenuItem});
            this.repairTaskFileToolStripMenuItem.Name = "repairTaskFileToolStripMenuItem";
            this.repairTaskFileToolStripMenuItem.Text = "Repair Task File";
            // 
            // restoreFromBackupToolStripMenuItem
            // 
            this.restoreFromBackupToolStripMenuItem.Enabled = false;
            this.restoreFromBackupToolStripMenuItem.Name = "restoreFromBackupToolStripMenuItem";
            this.restoreFromBackupToolStripMenuItem.Text = "Restore from Backup";
            this.restoreFromBackupToolStripMenuItem.Click += new System.EventHandler(this.restoreFromBackupToolStripMenuItem_Click);
            // 
            // selectTasksToRelinkToolStripMenuItem
            // 
            this.selectTasksToRelinkToolStripMenuItem.Name = "selectTasksToRelinkToolStripMenuItem";
            this.selectTasksToRelinkToolStripMenuItem.Text = "Select Tasks to Relink";
            this.selectTasksToRelinkToolStripMenuItem.Click += new System.EventHandler(this.selectTasksToRelinkToolStripMenuItem_Click);
            // 
            // downloadNotoFontsToolStripMenuItem
            // 
            this.downloadNotoFontsToolStripMenuItem.Name = "downloadNotoFontsToolStripMenuItem";
            this.downloadNotoFontsToolStripMenuItem.Text = "Download Noto Fonts";
            this.downloadNotoFontsToolStripMenuItem.Click += new System.EventHandler(this.downloadNotoFontsToolStripMenuItem_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolsPreferences,
            this.toolStripSeparator1,
            this.mnuToolsSelect,
            this.mnuExportGroup,
            this.mnuToolsMARCProcessingGroup,
            this.generateToolStripMenuItem,
            this.toolStripSeparator2,
            this.toolStripMenuItem5,
            this.mnuToolsValidateHeadings,
            this.openRefineToolStripMenuItem,
            this.mnuToolsCharacterConversion,
            this.mnuToolsUnimarcTools,
            this.toolStripMenuItem6,
            this.toolStripSeparator3,
            this.mnuToolReports,
            this.toolStripSeparator13,
            this.mnuToolsExpressionStore,
            this.mnutoolsVirtualKeyboard,
            this.mnuToolsXMLEditor});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Text = "&Tools";
            // 
            // mnuToolsPreferences
            // 
            this.mnuToolsPreferences.Name = "mnuToolsPreferences";
            this.mnuToolsPreferences.Text = "Preferences";
            this.mnuToolsPreferences.Click += new System.EventHandler(this.mnuToolsPreferences_Click);
            // 
            // mnuToolsSelect
            // 
            this.mnuToolsSelect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolsDelete,
            this.mnuToolsExtract});
            this.mnuToolsSelect.Name = "mnuToolsSelect";
            this.mnuToolsSelect.Text = "Select Records";
            // 
            // mnuToolsDelete
            // 
            this.mnuToolsDelete.Name = "mnuToolsDelete";
            this.mnuToolsDelete.Text = "Delete Selected Records";
            this.mnuToolsDelete.Click += new System.EventHandler(this.mnuToolsDelete_Click);
            // 
            // mnuToolsExtract
            // 
            this.mnuToolsExtract.Name = "mnuToolsExtract";
            this.mnuToolsExtract.Text = "Extract Selected Records";
            this.mnuToolsExtract.Click += new System.EventHandler(this.mnuToolsExtract_Click);
            // 
            // mnuExportGroup
            // 
            this.mnuExportGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolsTabbed,
            this.mnuToolsGateway});
            this.mnuExportGroup.Name = "mnuExportGroup";
            this.mnuExportGroup.Text = "Export";
            // 
            // mnuToolsTabbed
            // 
            this.mnuToolsTabbed.Name = "mnuToolsTabbed";
            this.mnuToolsTabbed.Text = "Export Tab Delimited Text";
            this.mnuToolsTabbed.Click += new System.EventHandler(this.mnuToolsTabbed_Click);
            // 
            // mnuToolsGateway
            // 
            this.mnuToolsGateway.Name = "mnuToolsGateway";
            this.mnuToolsGateway.Text = "Export through the TCP Gateway";
            this.mnuToolsGateway.Click += new System.EventHandler(this.mnuToolsGateway_Click);
            // 
            // mnuToolsMARCProcessingGroup
            // 
            this.mnuToolsMARCProcessingGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolsJoin,
            this.mnuToolsSplit,
            this.mnutoolsmerge,
            this.mnuToolsBatch,
            this.muntoolsMarcCompare,
            this.mnuToolsDedup,
            this.toolClusterData,
            this.openInHexEditorToolStripMenuItem});
            this.mnuToolsMARCProcessingGroup.Name = "mnuToolsMARCProcessingGroup";
            this.mnuToolsMARCProcessingGroup.Text = "MARC Processing Tools";
            // 
            // mnuToolsJoin
            // 
            this.mnuToolsJoin.Name = "mnuToolsJoin";
            this.mnuToolsJoin.Text = "Join MARC Files";
            this.mnuToolsJoin.Click += new System.EventHandler(this.mnuToolsJoin_Click);
            // 
            // mnuToolsSplit
            // 
            this.mnuToolsSplit.Name = "mnuToolsSplit";
            this.mnuToolsSplit.Text = "Split MARC Files";
            this.mnuToolsSplit.Click += new System.EventHandler(this.mnuToolsSplit_Click);
            // 
            // mnutoolsmerge
            // 
            this.mnutoolsmerge.Name = "mnutoolsmerge";
            this.mnutoolsmerge.Text = "Merge Records";
            this.mnutoolsmerge.Click += new System.EventHandler(this.mnutoolsmerge_Click);
            // 
            // mnuToolsBatch
            // 
            this.mnuToolsBatch.Name = "mnuToolsBatch";
            this.mnuToolsBatch.Text = "Batch Process Records";
            this.mnuToolsBatch.Click += new System.EventHandler(this.mnuFileToolsBatch_Click);
            // 
            // muntoolsMarcCompare
            // 
            this.muntoolsMarcCompare.Name = "muntoolsMarcCompare";
            this.muntoolsMarcCompare.Text = "Compare MARC Files";
            this.muntoolsMarcCompare.Click += new System.EventHandler(this.muntoolsMarcCompare_Click);
            // 
            // mnuToolsDedup
            // 
            this.mnuToolsDedup.Name = "mnuToolsDedup";
            this.mnuToolsDedup.Text = "Deduplicate Records";
            this.mnuToolsDedup.Click += new System.EventHandler(this.mnuToolsDedup_Click);
            // 
            // toolClusterData
            // 
            this.toolClusterData.Name = "toolClusterData";
            this.toolClusterData.Text = "Cluster Data";
            this.toolClusterData.Click += new System.EventHandler(this.toolClusterData_Click);
            // 
            // openInHexEditorToolStripMenuItem
            // 
            this.openInHexEditorToolStripMenuItem.Name = "openInHexEditorToolStripMenuItem";
            this.openInHexEditorToolStripMenuItem.Text = "Open in Hex Viewer (MARC Spy)";
            this.openInHexEditorToolStripMenuItem.Click += new System.EventHandler(this.mnuFileMARCSpy_Click);
            // 
            // generateToolStripMenuItem
            // 
            this.generateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGenerateCallnumber,
            this.toolStripMenuItem3,
            this.lCSubjectHeadingsToolStripMenuItem});
            this.generateToolStripMenuItem.Name = "generateToolStripMenuItem";
            this.generateToolStripMenuItem.Text = "Generate";
            // 
            // mnuGenerateCallnumber
            // 
            this.mnuGenerateCallnumber.Name = "mnuGenerateCallnumber";
            this.mnuGenerateCallnumber.Text = "Call Numbers";
            this.mnuGenerateCallnumber.Click += new System.EventHandler(this.mnuGenerateCallnumber_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "FAST Headings";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click_2);
            // 
            // lCSubjectHeadingsToolStripMenuItem
            // 
            this.lCSubjectHeadingsToolStripMenuItem.Name = "lCSubjectHeadingsToolStripMenuItem";
            this.lCSubjectHeadingsToolStripMenuItem.Text = "LC Subject Headings";
            this.lCSubjectHeadingsToolStripMenuItem.Click += new System.EventHandler(this.lCSubjectHeadingsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Text = "RDA Helper";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // mnuToolsValidateHeadings
            // 
            this.mnuToolsValidateHeadings.Name = "mnuToolsValidateHeadings";
            this.mnuToolsValidateHeadings.Text = "Validate Headings";
            this.mnuToolsValidateHeadings.Click += new System.EventHandler(this.mnuToolsValidateHeadings_Click);
            // 
            // openRefineToolStripMenuItem
            // 
            this.openRefineToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolOpenRefineExport,
            this.mnuToolOpenRefineImport});
            this.openRefineToolStripMenuItem.Name = "openRefineToolStripMenuItem";
            this.openRefineToolStripMenuItem.Text = "OpenRefine";
            // 
            // mnuToolOpenRefineExport
            // 
            this.mnuToolOpenRefineExport.Name = "mnuToolOpenRefineExport";
            this.mnuToolOpenRefineExport.Text = "Export Data to OpenRefine";
            this.mnuToolOpenRefineExport.Click += new System.EventHandler(this.mnuToolOpenRefineExport_Click);
            // 
            // mnuToolOpenRefineImport
            // 
            this.mnuToolOpenRefineImport.Name = "mnuToolOpenRefineImport";
            this.mnuToolOpenRefineImport.Text = "Import Data from OpenRefine";
            this.mnuToolOpenRefineImport.Click += new System.EventHandler(this.mnuToolOpenRefineImport_Click);
            // 
            // mnuToolsCharacterConversion
            // 
            this.mnuToolsCharacterConversion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolCharacterConversionConversionTools,
            this.characterDetectionToolStripMenuItem});
            this.mnuToolsCharacterConversion.Name = "mnuToolsCharacterConversion";
            this.mnuToolsCharacterConversion.Text = "Character Conversion";
            // 
            // mnuToolCharacterConversionConversionTools
            // 
            this.mnuToolCharacterConversionConversionTools.Name = "mnuToolCharacterConversionConversionTools";
            this.mnuToolCharacterConversionConversionTools.Text = "Convert Character Encoding";
            this.mnuToolCharacterConversionConversionTools.Click += new System.EventHandler(this.convertToolStripMenuItem_Click);
            // 
            // characterDetectionToolStripMenuItem
            // 
            this.characterDetectionToolStripMenuItem.Name = "characterDetectionToolStripMenuItem";
            this.characterDetectionToolStripMenuItem.Text = "Character Detection";
            this.characterDetectionToolStripMenuItem.Click += new System.EventHandler(this.characterDetectionToolStripMenuItem_Click);
            // 
            // mnuToolsUnimarcTools
            // 
            this.mnuToolsUnimarcTools.Name = "mnuToolsUnimarcTools";
            this.mnuToolsUnimarcTools.Text = "UNIMARC Tools";
            this.mnuToolsUnimarcTools.Click += new System.EventHandler(this.mnuToolsUnimarcTools_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateWorldCatRecordHoldingsToolStripMenuItem,
            this.uploadBibliographRecordsToWorldCatToolStripMenuItem,
            this.oCLCRecordDownloaderToolStripMenuItem});
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Text = "OCLC Tools";
            // 
            // updateWorldCatRecordHoldingsToolStripMenuItem
            // 
            this.updateWorldCatRecordHoldingsToolStripMenuItem.Name = "updateWorldCatRecordHoldingsToolStripMenuItem";
            this.updateWorldCatRecordHoldingsToolStripMenuItem.Text = "Update WorldCat Record Holdings";
            this.updateWorldCatRecordHoldingsToolStripMenuItem.Click += new System.EventHandler(this.updateWorldCatRecordHoldingsToolStripMenuItem_Click);
            // 
            // uploadBibliographRecordsToWorldCatToolStripMenuItem
            // 
            this.uploadBibliographRecordsToWorldCatToolStripMenuItem.Name = "uploadBibliographRecordsToWorldCatToolStripMenuItem";
            this.uploadBibliographRecordsToWorldCatToolStripMenuItem.Text = "Upload Bibliographic Records to WorldCat";
            this.uploadBibliographRecordsToWorldCatToolStripMenuItem.Click += new System.EventHandler(this.uploadBibliographRecordsToWorldCatToolStripMenuItem_Click);
            // 
            // oCLCRecordDownloaderToolStripMenuItem
            // 
            this.oCLCRecordDownloaderToolStripMenuItem.Name = "oCLCRecordDownloaderToolStripMenuItem";
            this.oCLCRecordDownloaderToolStripMenuItem.Text = "OCLC Record Downloader";
            this.oCLCRecordDownloaderToolStripMenuItem.Click += new System.EventHandler(this.oCLCRecordDownloaderToolStripMenuItem_Click);
            // 
            // mnuToolReports
            // 
            this.mnuToolReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fieldCountReportToolStripMenuItem,
            this.materialTypeReportToolStripMenuItem,
            this.fileCharacterizationReportToolStripMenuItem,
            this.validateHeadingsToolStripMenuItem});
            this.mnuToolReports.Name = "mnuToolReports";
            this.mnuToolReports.Text = "Reports";
            // 
            // fieldCountReportToolStripMenuItem
            // 
            this.fieldCountReportToolStripMenuItem.Name = "fieldCountReportToolStripMenuItem";
            this.fieldCountReportToolStripMenuItem.Text = "Field Count Report";
            this.fieldCountReportToolStripMenuItem.Click += new System.EventHandler(this.fieldCountReportToolStripMenuItem_Click);
            // 
            // materialTypeReportToolStripMenuItem
            // 
            this.materialTypeReportToolStripMenuItem.Name = "materialTypeReportToolStripMenuItem";
            this.materialTypeReportToolStripMenuItem.Text = "Material Type Report";
            this.materialTypeReportToolStripMenuItem.Click += new System.EventHandler(this.materialTypeReportToolStripMenuItem_Click);
            // 
            // fileCharacterizationReportToolStripMenuItem
            // 
            this.fileCharacterizationReportToolStripMenuItem.Name = "fileCharacterizationReportToolStripMenuItem";
            this.fileCharacterizationReportToolStripMenuItem.Text = "File Characterization Report";
            this.fileCharacterizationReportToolStripMenuItem.Click += new System.EventHandler(this.fileCharacterizationReportToolStripMenuItem_Click);
            // 
            // validateHeadingsToolStripMenuItem
            // 
            this.validateHeadingsToolStripMenuItem.Name = "validateHeadingsToolStripMenuItem";
            this.validateHeadingsToolStripMenuItem.Text = "Headings Validation Report";
            this.validateHeadingsToolStripMenuItem.Click += new System.EventHandler(this.mnuToolsValidateHeadings_Click);
            // 
            // mnuToolsExpressionStore
            // 
            this.mnuToolsExpressionStore.Name = "mnuToolsExpressionStore";
            this.mnuToolsExpressionStore.Text = "Expression Store";
            this.mnuToolsExpressionStore.Click += new System.EventHandler(this.mnuToolsExpressionStore_Click);
            // 
            // mnutoolsVirtualKeyboard
            // 
            this.mnutoolsVirtualKeyboard.Name = "mnutoolsVirtualKeyboard";
            this.mnutoolsVirtualKeyboard.Text = "Virtual Keyboard";
            this.mnutoolsVirtualKeyboard.Click += new System.EventHandler(this.mnutoolsVirtualKeyboard_Click);
            // 
            // mnuToolsXMLEditor
            // 
            this.mnuToolsXMLEditor.Name = "mnuToolsXMLEditor";
            this.mnuToolsXMLEditor.Text = "XML Editor";
            this.mnuToolsXMLEditor.Click += new System.EventHandler(this.mnuToolsXMLEditor_Click);
            // 
            // pluginsToolStripMenuItem
            // 
            this.pluginsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAddinTranslator,
            this.mnuAddinZ39_50,
            this.mnuAddinValidator,
            this.mnuAddScriptWizard,
            this.mnuAddinURL,
            this.mnuaddincdsisis,
            this.mnuExplorer,
            this.toolStripSeparator4,
            this.toolStripMenuItem4,
            this.mnuAddinsEditLinkedData,
            this.toolStripSeparator5,
            this.mnuAddLang,
            this.toolStripSeparator6,
            this.mnuAddinPluginManager});
            this.pluginsToolStripMenuItem.Name = "pluginsToolStripMenuItem";
            this.pluginsToolStripMenuItem.Text = "&Add-ins";
            // 
            // mnuAddinTranslator
            // 
            this.mnuAddinTranslator.Name = "mnuAddinTranslator";
            this.mnuAddinTranslator.Text = "Delimited Text Translator";
            this.mnuAddinTranslator.Click += new System.EventHandler(this.mnuAddinTranslator_Click);
            // 
            // mnuAddinZ39_50
            // 
            this.mnuAddinZ39_50.Name = "mnuAddinZ39_50";
            this.mnuAddinZ39_50.Text = "Z39.50/SRU Client";
            this.mnuAddinZ39_50.Click += new System.EventHandler(this.mnuAddinZ39_50_Click);
            // 
            // mnuAddinValidator
            // 
            this.mnuAddinValidator.Name = "mnuAddinValidator";
            this.mnuAddinValidator.Text = "MARC Validator";
            this.mnuAddinValidator.Click += new System.EventHandler(this.mnuAddinValidator_Click);
            // 
            // mnuAddScriptWizard
            // 
            this.mnuAddScriptWizard.Name = "mnuAddScriptWizard";
            this.mnuAddScriptWizard.Text = "Script Wizard";
            this.mnuAddScriptWizard.Click += new System.EventHandler(this.mnuAddScriptWizard_Click);
            // 
            // mnuAddinURL
            // 
            this.mnuAddinURL.Name = "mnuAddinURL";
            this.mnuAddinURL.Text = "Validate URLs";
            this.mnuAddinURL.Click += new System.EventHandler(this.mnuAddinURL_Click);
            // 
            // mnuaddincdsisis
            // 
            this.mnuaddincdsisis.Name = "mnuaddincdsisis";
            this.mnuaddincdsisis.Text = "Special Formats (CDS/ISIS)";
            this.mnuaddincdsisis.Click += new System.EventHandler(this.mnuaddincdsisis_Click);
            // 
            // mnuExplorer
            // 
            this.mnuExplorer.Name = "mnuExplorer";
            this.mnuExplorer.Text = "MARC SQL Explorer";
            this.mnuExplorer.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.harvestOAIRecordsToolStripMenuItem,
            this.batchHarvesterToolStripMenuItem});
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Text = "OAI Harvesting";
            // 
            // harvestOAIRecordsToolStripMenuItem
            // 
            this.harvestOAIRecordsToolStripMenuItem.Name = "harvestOAIRecordsToolStripMenuItem";
            this.harvestOAIRecordsToolStripMenuItem.Text = "Harvest OAI Records";
            this.harvestOAIRecordsToolStripMenuItem.Click += new System.EventHandler(this.harvestOAIRecordsToolStripMenuItem_Click);
            // 
            // batchHarvesterToolStripMenuItem
            // 
            this.batchHarvesterToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createBatchJobToolStripMenuItem,
            this.runBatchHarvestToolStripMenuItem,
            this.scheduleOAIJobToolStripMenuItem});
            this.batchHarvesterToolStripMenuItem.Name = "batchHarvesterToolStripMenuItem";
            this.batchHarvesterToolStripMenuItem.Text = "Batch Harvester";
            // 
            // createBatchJobToolStripMenuItem
            // 
            this.createBatchJobToolStripMenuItem.Name = "createBatchJobToolStripMenuItem";
            this.createBatchJobToolStripMenuItem.Text = "Create Batch Job";
            this.createBatchJobToolStripMenuItem.Click += new System.EventHandler(this.createBatchJobToolStripMenuItem_Click);
            // 
            // runBatchHarvestToolStripMenuItem
            // 
            this.runBatchHarvestToolStripMenuItem.Name = "runBatchHarvestToolStripMenuItem";
            this.runBatchHarvestToolStripMenuItem.Text = "Run Batch Harvest";
            this.runBatchHarvestToolStripMenuItem.Click += new System.EventHandler(this.runBatchHarvestToolStripMenuItem_Click);
            // 
            // scheduleOAIJobToolStripMenuItem
            // 
            this.scheduleOAIJobToolStripMenuItem.Name = "scheduleOAIJobToolStripMenuItem";
            this.scheduleOAIJobToolStripMenuItem.Text = "Schedule OAI Job";
            this.scheduleOAIJobToolStripMenuItem.Click += new System.EventHandler(this.scheduleOAIJobToolStripMenuItem_Click);
            // 
            // mnuAddinsEditLinkedData
            // 
            this.mnuAddinsEditLinkedData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editXMLRulesFileToolStripMenuItem,
            this.updateRulesFileToolStripMenuItem,
            this.serviceStatusToolStripMenuItem,
            this.howDoIProfileNewEndPointsToolStripMenuItem});
            this.mnuAddinsEditLinkedData.Name = "mnuAddinsEditLinkedData";
            this.mnuAddinsEditLinkedData.Text = "Linked Data Rules";
            // 
            // editXMLRulesFileToolStripMenuItem
            // 
            this.editXMLRulesFileToolStripMenuItem.Name = "editXMLRulesFileToolStripMenuItem";
            this.editXMLRulesFileToolStripMenuItem.Text = "Edit Rules File";
            this.editXMLRulesFileToolStripMenuItem.Click += new System.EventHandler(this.editXMLRulesFileToolStripMenuItem_Click);
            // 
            // updateRulesFileToolStripMenuItem
            // 
            this.updateRulesFileToolStripMenuItem.Name = "updateRulesFileToolStripMenuItem";
            this.updateRulesFileToolStripMenuItem.Text = "Update Rules File";
            this.updateRulesFileToolStripMenuItem.Click += new System.EventHandler(this.updateRulesFileToolStripMenuItem_Click);
            // 
            // serviceStatusToolStripMenuItem
            // 
            this.serviceStatusToolStripMenuItem.Name = "serviceStatusToolStripMenuItem";
            this.serviceStatusToolStripMenuItem.Text = "Service Status";
            this.serviceStatusToolStripMenuItem.Click += new System.EventHandler(this.serviceStatusToolStripMenuItem_Click);
            // 
            // howDoIProfileNewEndPointsToolStripMenuItem
            // 
            this.howDoIProfileNewEndPointsToolStripMenuItem.Name = "howDoIProfileNewEndPointsToolStripMenuItem";
            this.howDoIProfileNewEndPointsToolStripMenuItem.Text = "How Do I Profile New End Points?";
            this.howDoIProfileNewEndPointsToolStripMenuItem.Click += new System.EventHandler(this.howDoIProfileNewEndPointsToolStripMenuItem_Click);
            // 
            // mnuAddLang
            // 
            this.mnuAddLang.Name = "mnuAddLang";
            this.mnuAddLang.Text = "Add Languages";
            this.mnuAddLang.Click += new System.EventHandler(this.mnuAddLang_Click);
            // 
            // mnuAddinPluginManager
            // 
            this.mnuAddinPluginManager.Name = "mnuAddinPluginManager";
            this.mnuAddinPluginManager.Text = "Plugin Manager";
            this.mnuAddinPluginManager.Click += new System.EventHandler(this.mnuAddinPluginManager_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpContents,
            this.mnuHelpTutorials,
            this.mnuHelpOnline,
            this.toolStripSeparator8,
            this.systemInfoToolStripMenuItem,
            this.updateMarcEditToolStripMenuItem,
            this.mnuHelpDebugLoader,
            this.troubleshootingWizardToolStripMenuItem,
            this.mnuHelpDeleteTempFiles,
            this.toolStripMenuItem10,
            this.mnuHelpStartWatcher,
            this.mnuRestartIn32bitMode,
            this.toolStripSeparator12,
            this.mnuHelpAboutGroup});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Text = "&Help";
            // 
            // mnuHelpContents
            // 
            this.mnuHelpContents.Name = "mnuHelpContents";
            this.mnuHelpContents.Text = "Help Contents";
            this.mnuHelpContents.Click += new System.EventHandler(this.mnuHelpContents_Click);
            // 
            // mnuHelpTutorials
            // 
            this.mnuHelpTutorials.Name = "mnuHelpTutorials";
            this.mnuHelpTutorials.Text = "Tutorials";
            this.mnuHelpTutorials.Click += new System.EventHandler(this.mnuHelpTutorials_Click);
            // 
            // mnuHelpOnline
            // 
            this.mnuHelpOnline.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpList,
            this.mnuHelpError,
            this.mnuBlog,
            this.marcEditKnownIssuesToolStripMenuItem});
            this.mnuHelpOnline.Name = "mnuHelpOnline";
            this.mnuHelpOnline.Text = "Online";
            // 
            // mnuHelpList
            // 
            this.mnuHelpList.Name = "mnuHelpList";
            this.mnuHelpList.Text = "Mailing List";
            this.mnuHelpList.Click += new System.EventHandler(this.mnuHelpList_Click);
            // 
            // mnuHelpError
            // 
            this.mnuHelpError.Name = "mnuHelpError";
            this.mnuHelpError.Text = "Report a Bug";
            this.mnuHelpError.Click += new System.EventHandler(this.mnuHelpError_Click);
            // 
            // mnuBlog
            // 
            this.mnuBlog.Name = "mnuBlog";
            this.mnuBlog.Text = "Blog";
            this.mnuBlog.Click += new System.EventHandler(this.mnuBlog_Click);
            // 
            // marcEditKnownIssuesToolStripMenuItem
            // 
            this.marcEditKnownIssuesToolStripMenuItem.Name = "marcEditKnownIssuesToolStripMenuItem";
            this.marcEditKnownIssuesToolStripMenuItem.Text = "Known Issues";
            this.marcEditKnownIssuesToolStripMenuItem.Click += new System.EventHandler(this.marcEditKnownIssuesToolStripMenuItem_Click);
            // 
            // systemInfoToolStripMenuItem
            // 
            this.systemInfoToolStripMenuItem.Name = "systemInfoToolStripMenuItem";
            this.systemInfoToolStripMenuItem.Text = "System Information";
            this.systemInfoToolStripMenuItem.Click += new System.EventHandler(this.systemInfoToolStripMenuItem_Click);
            // 
            // updateMarcEditToolStripMenuItem
            // 
            this.updateMarcEditToolStripMenuItem.Name = "updateMarcEditToolStripMenuItem";
            this.updateMarcEditToolStripMenuItem.Text = "Check for Updates";
            this.updateMarcEditToolStripMenuItem.Click += new System.EventHandler(this.updateMarcEditToolStripMenuItem_Click);
            // 
            // mnuHelpDebugLoader
            // 
            this.mnuHelpDebugLoader.Visible = false;
            this.mnuHelpDebugLoader.Name = "mnuHelpDebugLoader";
            this.mnuHelpDebugLoader.Text = "Debug Loader";
            this.mnuHelpDebugLoader.Click += new System.EventHandler(this.mnuHelpDebugLoader_Click);
            // 
            // troubleshootingWizardToolStripMenuItem
            // 
            this.troubleshootingWizardToolStripMenuItem.Name = "troubleshootingWizardToolStripMenuItem";
            this.troubleshootingWizardToolStripMenuItem.Text = "Troubleshooting Wizard";
            this.troubleshootingWizardToolStripMenuItem.Click += new System.EventHandler(this.troubleshootingWizardToolStripMenuItem_Click);
            // 
            // mnuHelpDeleteTempFiles
            // 
            this.mnuHelpDeleteTempFiles.Name = "mnuHelpDeleteTempFiles";
            this.mnuHelpDeleteTempFiles.Text = "Delete Temporary Files";
            this.mnuHelpDeleteTempFiles.Click += new System.EventHandler(this.mnuHelpDeleteTempFiles_Click);
            // 
            // mnuHelpStartWatcher
            // 
            this.mnuHelpStartWatcher.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startWatcherToolStripMenuItem,
            this.endWatcherToolStripMenuItem});
            this.mnuHelpStartWatcher.Name = "mnuHelpStartWatcher";
            this.mnuHelpStartWatcher.Text = "Watcher";
            // 
            // startWatcherToolStripMenuItem
            // 
            this.startWatcherToolStripMenuItem.Name = "startWatcherToolStripMenuItem";
            this.startWatcherToolStripMenuItem.Text = "Start Watcher";
            this.startWatcherToolStripMenuItem.Click += new System.EventHandler(this.startWatcherToolStripMenuItem_Click);
            // 
            // endWatcherToolStripMenuItem
            // 
            this.endWatcherToolStripMenuItem.Name = "endWatcherToolStripMenuItem";
            this.endWatcherToolStripMenuItem.Text = "End Watcher";
            this.endWatcherToolStripMenuItem.Click += new System.EventHandler(this.endWatcherToolStripMenuItem_Click);
            // 
            // mnuRestartIn32bitMode
            // 
            this.mnuRestartIn32bitMode.Name = "mnuRestartIn32bitMode";
            this.mnuRestartIn32bitMode.Text = "Restart in 32-bit Mode";
            this.mnuRestartIn32bitMode.Click += new System.EventHandler(this.mnuRestartIn32bitMode_Click);
            // 
            // mnuHelpAboutGroup
            // 
            this.mnuHelpAboutGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpAbout,
            this.aboutTheAuthorToolStripMenuItem,
            this.marcEditEULAToolStripMenuItem});
            this.mnuHelpAboutGroup.Name = "mnuHelpAboutGroup";
            this.mnuHelpAboutGroup.Text = "About";
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            this.mnuHelpAbout.Text = "About MarcEdit";
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
            // 
            // aboutTheAuthorToolStripMenuItem
            // 
            this.aboutTheAuthorToolStripMenuItem.Name = "aboutTheAuthorToolStripMenuItem";
            this.aboutTheAuthorToolStripMenuItem.Text = "About the Author";
            this.aboutTheAuthorToolStripMenuItem.Click += new System.EventHandler(this.aboutTheAuthorToolStripMenuItem_Click);
            // 
            // marcEditEULAToolStripMenuItem
            // 
            this.marcEditEULAToolStripMenuItem.Name = "marcEditEULAToolStripMenuItem";
            this.marcEditEULAToolStripMenuItem.Text = "License Agreement";
            this.marcEditEULAToolStripMenuItem.Click += new System.EventHandler(this.marcEditEULAToolStripMenuItem_Click);
            // 
            // mnuContextHelp
            // 
            this.mnuContextHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mnuContextHelp.Name = "mnuContextHelp";
            this.mnuContextHelp.Size = new System.Drawing.Size(200, 23);
            this.mnuContextHelp.ToolTipText = "Search the menus (Ctrl+K)";
            this.mnuContextHelp.Click += new System.EventHandler(this.mnuContextHelp_Click);
            this.mnuContextHelp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mnuContextHelp_KeyDown);
            this.mnuContextHelp.TextChanged += new System.EventHandler(this.mnuContextHelp_TextChanged);
            // 
            // menuStrip2
            // 
            this.menuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mARCToolsToolStripMenuItem,
            this.marcEditorToolStripMenuItem,
            this.preferencesToolStripMenuItem});
            this.menuStrip2.Location = new System.Drawing.Point(0, 27);
            this.menuStrip2.Name = "menuStrip2";
            this.menuStrip2.Size = new System.Drawing.Size(784, 24);
            this.menuStrip2.TabIndex = 1;
            // 
            // mARCToolsToolStripMenuItem
            // 
            this.mARCToolsToolStripMenuItem.Image = global::MarcEdit.Properties.Resources.marctools_new;
            this.mARCToolsToolStripMenuItem.Name = "mARCToolsToolStripMenuItem";
            this.mARCToolsToolStripMenuItem.Text = "MARC Tools";
            this.mARCToolsToolStripMenuItem.Click += new System.EventHandler(this.mARCToolsToolStripMenuItem_Click);
            // 
            // marcEditorToolStripMenuItem
            // 
            this.marcEditorToolStripMenuItem.Image = global::MarcEdit.Properties.Resources.marceditor_new;
            this.marcEditorToolStripMenuItem.Name = "marcEditorToolStripMenuItem";
            this.marcEditorToolStripMenuItem.Text = "MarcEditor";
            this.marcEditorToolStripMenuItem.Click += new System.EventHandler(this.marcEditorToolStripMenuItem_Click);
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Image = global::MarcEdit.Properties.Resources.customize;
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Text = "Preferences";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            // 
            // tmp_strip
            // 
            this.tmp_strip.Name = "tmp_strip";
            this.tmp_strip.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.tmp_strip_Closed);
            // 
            // private_place_holder
            // 
            this.private_place_holder.Name = "private_place_holder";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lb_icon, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel6, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel7, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel8, 3, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.pictTools, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lnkMarcToolsStart, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            // 
            // pictTools
            // 
            this.pictTools.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictTools.Image = global::MarcEdit.Properties.Resources.marctools_new;
            this.pictTools.Name = "pictTools";
            this.pictTools.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictTools.TabStop = false;
            this.pictTools.Click += new System.EventHandler(this.pictTools_Click);
            // 
            // lnkMarcToolsStart
            // 
            this.lnkMarcToolsStart.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lnkMarcToolsStart.AutoSize = true;
            this.lnkMarcToolsStart.Name = "lnkMarcToolsStart";
            this.lnkMarcToolsStart.TabIndex = 3;
            this.lnkMarcToolsStart.TabStop = true;
            this.lnkMarcToolsStart.Text = "MARC Tools";
            this.lnkMarcToolsStart.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMarcToolsStart_LinkClicked_1);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.pictEditor, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.startEditor, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            // 
            // pictEditor
            // 
            this.pictEditor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictEditor.Image = global::MarcEdit.Properties.Resources.marceditor_new;
            this.pictEditor.Name = "pictEditor";
            this.pictEditor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictEditor.TabStop = false;
            this.pictEditor.Click += new System.EventHandler(this.pictEditor_Click);
            // 
            // startEditor
            // 
            this.startEditor.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.startEditor.AutoSize = true;
            this.startEditor.Name = "startEditor";
            this.startEditor.TabIndex = 4;
            this.startEditor.TabStop = true;
            this.startEditor.Text = "MarcEditor";
            this.startEditor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.startEditor_LinkClicked);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.cmdResearchBox, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.lnkResearch, 0, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            // 
            // cmdResearchBox
            // 
            this.cmdResearchBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdResearchBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdResearchBox.Image = global::MarcEdit.Properties.Resources.marcNext_laboratory;
            this.cmdResearchBox.Name = "cmdResearchBox";
            this.cmdResearchBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdResearchBox.TabStop = false;
            this.cmdResearchBox.Click += new System.EventHandler(this.cmdResearchBox_Click);
            // 
            // lnkResearch
            // 
            this.lnkResearch.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lnkResearch.AutoSize = true;
            this.lnkResearch.Name = "lnkResearch";
            this.lnkResearch.TabIndex = 5;
            this.lnkResearch.TabStop = true;
            this.lnkResearch.Text = "MarcNext";
            this.lnkResearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkResearch_LinkClicked);
            // 
            // lb_icon
            // 
            this.lb_icon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_icon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_icon.Image = global::MarcEdit.Properties.Resources.main_icon;
            this.lb_icon.Name = "lb_icon";
            this.lb_icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.lb_icon.TabStop = false;
            this.lb_icon.Click += new System.EventHandler(this.lb_icon_Click);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.pictUserDefined1, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.lnkUserDefined1, 0, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            // 
            // pictUserDefined1
            // 
            this.pictUserDefined1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictUserDefined1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictUserDefined1.Image = global::MarcEdit.Properties.Resources.fw_convert2_icon;
            this.pictUserDefined1.Name = "pictUserDefined1";
            this.pictUserDefined1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictUserDefined1.TabStop = false;
            this.pictUserDefined1.Click += new System.EventHandler(this.UserDefinedPictureBox_Click);
            // 
            // lnkUserDefined1
            // 
            this.lnkUserDefined1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lnkUserDefined1.AutoSize = true;
            this.lnkUserDefined1.Name = "lnkUserDefined1";
            this.lnkUserDefined1.TabIndex = 6;
            this.lnkUserDefined1.TabStop = true;
            this.lnkUserDefined1.Text = "Export Tab Delimited Text";
            this.lnkUserDefined1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.UserDefinedLinkLabel_LinkClicked);
            this.lnkUserDefined1.Resize += new System.EventHandler(this.lnkUserDefined1_Resize);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.pictUserDefined2, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.lnkUserDefined2, 0, 1);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            // 
            // pictUserDefined2
            // 
            this.pictUserDefined2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictUserDefined2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictUserDefined2.Image = global::MarcEdit.Properties.Resources.database;
            this.pictUserDefined2.Name = "pictUserDefined2";
            this.pictUserDefined2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictUserDefined2.TabStop = false;
            this.pictUserDefined2.Click += new System.EventHandler(this.UserDefinedPictureBox_Click);
            // 
            // lnkUserDefined2
            // 
            this.lnkUserDefined2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lnkUserDefined2.AutoSize = true;
            this.lnkUserDefined2.Name = "lnkUserDefined2";
            this.lnkUserDefined2.TabIndex = 7;
            this.lnkUserDefined2.TabStop = true;
            this.lnkUserDefined2.Text = "MARC SQL Explorer";
            this.lnkUserDefined2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.UserDefinedLinkLabel_LinkClicked);
            this.lnkUserDefined2.Resize += new System.EventHandler(this.lnkUserDefined2_Resize);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.pictUserDefined3, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.lnkUserDefined3, 0, 1);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 2;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            // 
            // pictUserDefined3
            // 
            this.pictUserDefined3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictUserDefined3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictUserDefined3.Image = global::MarcEdit.Properties.Resources.oai_harvester_new;
            this.pictUserDefined3.Name = "pictUserDefined3";
            this.pictUserDefined3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictUserDefined3.TabStop = false;
            this.pictUserDefined3.Click += new System.EventHandler(this.UserDefinedPictureBox_Click);
            // 
            // lnkUserDefined3
            // 
            this.lnkUserDefined3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lnkUserDefined3.AutoSize = true;
            this.lnkUserDefined3.Name = "lnkUserDefined3";
            this.lnkUserDefined3.TabIndex = 8;
            this.lnkUserDefined3.TabStop = true;
            this.lnkUserDefined3.Text = "Harvest OAI Records";
            this.lnkUserDefined3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.UserDefinedLinkLabel_LinkClicked);
            this.lnkUserDefined3.Resize += new System.EventHandler(this.lnkUserDefined3_Resize);
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 1;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.pictUserDefined4, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.lnkUserDefined4, 0, 1);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 2;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            // 
            // pictUserDefined4
            // 
            this.pictUserDefined4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictUserDefined4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictUserDefined4.Image = global::MarcEdit.Properties.Resources.z3950_new;
            this.pictUserDefined4.Name = "pictUserDefined4";
            this.pictUserDefined4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictUserDefined4.TabStop = false;
            this.pictUserDefined4.Click += new System.EventHandler(this.UserDefinedPictureBox_Click);
            // 
            // lnkUserDefined4
            // 
            this.lnkUserDefined4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lnkUserDefined4.AutoSize = true;
            this.lnkUserDefined4.Name = "lnkUserDefined4";
            this.lnkUserDefined4.TabIndex = 9;
            this.lnkUserDefined4.TabStop = true;
            this.lnkUserDefined4.Text = "Z39.50/SRU Client";
            this.lnkUserDefined4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.UserDefinedLinkLabel_LinkClicked);
            this.lnkUserDefined4.Resize += new System.EventHandler(this.lnkUserDefined4_Resize);
            // 
            // linux_panel
            // 
            this.linux_panel.Controls.Add(this.linux_box_tools);
            this.linux_panel.Controls.Add(this.linux_link_tools);
            this.linux_panel.Controls.Add(this.linux_box_editor);
            this.linux_panel.Controls.Add(this.linux_link_editor);
            this.linux_panel.Controls.Add(this.linux_box_harvester);
            this.linux_panel.Controls.Add(this.linux_link_harvester);
            this.linux_panel.Controls.Add(this.linux_box_translator);
            this.linux_panel.Controls.Add(this.linux_link_translator);
            this.linux_panel.Controls.Add(this.linux_box_z3950);
            this.linux_panel.Controls.Add(this.linux_link_z3950);
            this.linux_panel.Controls.Add(this.linux_box_rda);
            this.linux_panel.Controls.Add(this.linux_link_rda_helper);
            this.linux_panel.Controls.Add(this.linux_box_next);
            this.linux_panel.Controls.Add(this.linux_link_next);
            this.linux_panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linux_panel.Name = "linux_panel";
            this.linux_panel.TabIndex = 13;
            this.linux_panel.Visible = false;
            // 
            // linux_box_tools
            // 
            this.linux_box_tools.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linux_box_tools.Image = global::MarcEdit.Properties.Resources.marctools_new;
            this.linux_box_tools.Location = new System.Drawing.Point(67, 20);
            this.linux_box_tools.Name = "linux_box_tools";
            this.linux_box_tools.Size = new System.Drawing.Size(80, 80);
            this.linux_box_tools.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.linux_box_tools.TabStop = false;
            this.linux_box_tools.Click += new System.EventHandler(this.linux_box_tools_Click);
            // 
            // linux_link_tools
            // 
            this.linux_link_tools.AutoSize = true;
            this.linux_link_tools.Location = new System.Drawing.Point(77, 106);
            this.linux_link_tools.Name = "linux_link_tools";
            this.linux_link_tools.TabIndex = 14;
            this.linux_link_tools.TabStop = true;
            this.linux_link_tools.Text = "MARC Tools";
            this.linux_link_tools.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linux_link_tools_LinkClicked);
            // 
            // linux_box_editor
            // 
            this.linux_box_editor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linux_box_editor.Image = global::MarcEdit.Properties.Resources.marceditor_new;
            this.linux_box_editor.Location = new System.Drawing.Point(257, 20);
            this.linux_box_editor.Name = "linux_box_editor";
            this.linux_box_editor.Size = new System.Drawing.Size(80, 80);
            this.linux_box_editor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.linux_box_editor.TabStop = false;
            this.linux_box_editor.Click += new System.EventHandler(this.linux_box_editor_Click);
            // 
            // linux_link_editor
            // 
            this.linux_link_editor.AutoSize = true;
            this.linux_link_editor.Location = new System.Drawing.Point(267, 106);
            this.linux_link_editor.Name = "linux_link_editor";
            this.linux_link_editor.TabIndex = 15;
            this.linux_link_editor.TabStop = true;
            this.linux_link_editor.Text = "MarcEditor";
            this.linux_link_editor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linux_link_editor_LinkClicked);
            // 
            // linux_box_harvester
            // 
            this.linux_box_harvester.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linux_box_harvester.Image = global::MarcEdit.Properties.Resources.oai_harvester_new;
            this.linux_box_harvester.Location = new System.Drawing.Point(447, 20);
            this.linux_box_harvester.Name = "linux_box_harvester";
            this.linux_box_harvester.Size = new System.Drawing.Size(80, 80);
            this.linux_box_harvester.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.linux_box_harvester.TabStop = false;
            this.linux_box_harvester.Click += new System.EventHandler(this.linux_box_harvester_Click);
            // 
            // linux_link_harvester
            // 
            this.linux_link_harvester.AutoSize = true;
            this.linux_link_harvester.Location = new System.Drawing.Point(448, 106);
            this.linux_link_harvester.Name = "linux_link_harvester";
            this.linux_link_harvester.TabIndex = 16;
            this.linux_link_harvester.TabStop = true;
            this.linux_link_harvester.Text = "OAI Harvester";
            this.linux_link_harvester.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linux_box_harvester_Click);
            // 
            // linux_box_translator
            // 
            this.linux_box_translator.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linux_box_translator.Image = global::MarcEdit.Properties.Resources.fw_convert2_icon;
            this.linux_box_translator.Location = new System.Drawing.Point(637, 20);
            this.linux_box_translator.Name = "linux_box_translator";
            this.linux_box_translator.Size = new System.Drawing.Size(80, 80);
            this.linux_box_translator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.linux_box_translator.TabStop = false;
            this.linux_box_translator.Click += new System.EventHandler(this.linux_box_translator_Click);
            // 
            // linux_link_translator
            // 
            this.linux_link_translator.AutoSize = true;
            this.linux_link_translator.Location = new System.Drawing.Point(602, 106);
            this.linux_link_translator.Name = "linux_link_translator";
            this.linux_link_translator.TabIndex = 17;
            this.linux_link_translator.TabStop = true;
            this.linux_link_translator.Text = "Delimited Text Translator";
            this.linux_link_translator.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linux_link_translator_LinkClicked);
            // 
            // linux_box_z3950
            // 
            this.linux_box_z3950.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linux_box_z3950.Image = global::MarcEdit.Properties.Resources.z3950_new;
            this.linux_box_z3950.Location = new System.Drawing.Point(67, 170);
            this.linux_box_z3950.Name = "linux_box_z3950";
            this.linux_box_z3950.Size = new System.Drawing.Size(80, 80);
            this.linux_box_z3950.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.linux_box_z3950.TabStop = false;
            this.linux_box_z3950.Click += new System.EventHandler(this.linux_box_z3950_Click);
            // 
            // linux_link_z3950
            // 
            this.linux_link_z3950.AutoSize = true;
            this.linux_link_z3950.Location = new System.Drawing.Point(56, 256);
            this.linux_link_z3950.Name = "linux_link_z3950";
            this.linux_link_z3950.TabIndex = 18;
            this.linux_link_z3950.TabStop = true;
            this.linux_link_z3950.Text = "Z39.50/SRU Client";
            this.linux_link_z3950.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linux_link_z3950_LinkClicked);
            // 
            // linux_box_rda
            // 
            this.linux_box_rda.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linux_box_rda.Image = global::MarcEdit.Properties.Resources.rda_helper_new;
            this.linux_box_rda.Location = new System.Drawing.Point(257, 170);
            this.linux_box_rda.Name = "linux_box_rda";
            this.linux_box_rda.Size = new System.Drawing.Size(80, 80);
            this.linux_box_rda.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.linux_box_rda.TabStop = false;
            this.linux_box_rda.Click += new System.EventHandler(this.linux_box_rda_Click);
            // 
            // linux_link_rda_helper
            // 
            this.linux_link_rda_helper.AutoSize = true;
            this.linux_link_rda_helper.Location = new System.Drawing.Point(267, 256);
            this.linux_link_rda_helper.Name = "linux_link_rda_helper";
            this.linux_link_rda_helper.TabIndex = 19;
            this.linux_link_rda_helper.TabStop = true;
            this.linux_link_rda_helper.Text = "RDA Helper";
            this.linux_link_rda_helper.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linux_link_rda_helper_LinkClicked);
            // 
            // linux_box_next
            // 
            this.linux_box_next.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linux_box_next.Image = global::MarcEdit.Properties.Resources.marcNext_laboratory;
            this.linux_box_next.Location = new System.Drawing.Point(447, 170);
            this.linux_box_next.Name = "linux_box_next";
            this.linux_box_next.Size = new System.Drawing.Size(80, 80);
            this.linux_box_next.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.linux_box_next.TabStop = false;
            this.linux_box_next.Click += new System.EventHandler(this.linux_box_next_Click);
            // 
            // linux_link_next
            // 
            this.linux_link_next.AutoSize = true;
            this.linux_link_next.Location = new System.Drawing.Point(463, 256);
            this.linux_link_next.Name = "linux_link_next";
            this.linux_link_next.TabIndex = 20;
            this.linux_link_next.TabStop = true;
            this.linux_link_next.Text = "MarcNext";
            this.linux_link_next.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linux_link_next_LinkClicked);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pictOpenClose);
            this.groupBox1.Controls.Add(this.cmdUnicodeHelp);
            this.groupBox1.Controls.Add(this.pictUpdate);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.tableLayoutPanel9);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 497);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(784, 64);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Highlights";
            // 
            // pictOpenClose
            // 
            this.pictOpenClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictOpenClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictOpenClose.Image = global::MarcEdit.Properties.Resources.plus_boarder;
            this.pictOpenClose.Location = new System.Drawing.Point(764, 0);
            this.pictOpenClose.Name = "pictOpenClose";
            this.pictOpenClose.Size = new System.Drawing.Size(14, 14);
            this.pictOpenClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictOpenClose.TabStop = false;
            this.pictOpenClose.Click += new System.EventHandler(this.pictOpenClose_Click);
            // 
            // cmdUnicodeHelp
            // 
            this.cmdUnicodeHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdUnicodeHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdUnicodeHelp.Image = global::MarcEdit.Properties.Resources.warning_icon;
            this.cmdUnicodeHelp.Location = new System.Drawing.Point(744, 0);
            this.cmdUnicodeHelp.Name = "cmdUnicodeHelp";
            this.cmdUnicodeHelp.Size = new System.Drawing.Size(14, 14);
            this.cmdUnicodeHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdUnicodeHelp.TabStop = false;
            this.cmdUnicodeHelp.Visible = false;
            this.cmdUnicodeHelp.Click += new System.EventHandler(this.cmdUnicodeHelp_Click);
            // 
            // pictUpdate
            // 
            this.pictUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictUpdate.Image = global::MarcEdit.Properties.Resources.downloads_8;
            this.pictUpdate.Location = new System.Drawing.Point(724, 0);
            this.pictUpdate.Name = "pictUpdate";
            this.pictUpdate.Size = new System.Drawing.Size(14, 14);
            this.pictUpdate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictUpdate.TabStop = false;
            this.pictUpdate.Visible = false;
            this.pictUpdate.Click += new System.EventHandler(this.pictUpdate_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = global::MarcEdit.Properties.Resources.line;
            this.pictureBox1.Location = new System.Drawing.Point(72, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(644, 2);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel9.Controls.Add(this.cmbQuickHelp, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.cmbLastToolUsed, 1, 0);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.TabIndex = 22;
            // 
            // cmbQuickHelp
            // 
            this.cmbQuickHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbQuickHelp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQuickHelp.Items.AddRange(new object[] {
            "Quick Help: choose a topic...",
            "Editing your first record",
            "Harvesting OAI data",
            "Merging MARC data sets",
            "Translating Excel data to MARC",
            "Working with linked data",
            "Exporting tab delimited text",
            "Regular expressions in the MarcEditor",
            "Validating MARC records",
            "XML functions",
            "Batch processing records",
            "More help on the blog"});
            this.cmbQuickHelp.Name = "cmbQuickHelp";
            this.cmbQuickHelp.TabIndex = 23;
            this.cmbQuickHelp.SelectedIndexChanged += new System.EventHandler(this.cmbQuickHelp_SelectedIndexChanged);
            // 
            // cmbLastToolUsed
            // 
            this.cmbLastToolUsed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLastToolUsed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLastToolUsed.Name = "cmbLastToolUsed";
            this.cmbLastToolUsed.TabIndex = 24;
            this.cmbLastToolUsed.SelectionChangeCommitted += new System.EventHandler(this.cmbLastToolUsed_SelectionChangeCommitted);
            // 
            // toolTip1
            // 
            this.toolTip1.SetToolTip(this.pictTools, "MARC Tools (Ctrl+B)");
            this.toolTip1.SetToolTip(this.pictEditor, "MarcEditor (Ctrl+E)");
            this.toolTip1.SetToolTip(this.lb_icon, "Program home page");
            this.toolTip1.SetToolTip(this.pictOpenClose, "Show or hide the highlights");
            this.toolTip1.SetToolTip(this.cmdUnicodeHelp, "No Unicode font found: click for help");
            this.toolTip1.SetToolTip(this.pictUpdate, "An update is available");
            this.toolTip1.SetToolTip(this.cmbQuickHelp, "Quick help topics");
            this.toolTip1.SetToolTip(this.cmbLastToolUsed, "Recently used tools (Ctrl+P)");
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.linux_panel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.menuStrip2);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.Text = "MarcEdit {version}";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_Closed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.menuStrip2.ResumeLayout(false);
            this.menuStrip2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.linux_panel.ResumeLayout(false);
            this.linux_panel.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
