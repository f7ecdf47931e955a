namespace MarcEdit
{
    partial class meEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rtxt_Edit = new RichEdit80();
            this.LineNumberTextBox = new System.Windows.Forms.RichTextBox();
            this.intellisense_list = new System.Windows.Forms.ListBox();
            this.pPreview = new System.Windows.Forms.Panel();
            this.cmdlock = new System.Windows.Forms.PictureBox();
            this.lb_bytes = new System.Windows.Forms.Label();
            this.lnkLoadAll = new System.Windows.Forms.LinkLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblPage = new System.Windows.Forms.Label();
            this.txtCPP = new System.Windows.Forms.TextBox();
            this.btnFirst = new System.Windows.Forms.Button();
            this.btnPre = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnLast = new System.Windows.Forms.Button();
            this.lnkLoadAutoSave = new System.Windows.Forms.LinkLabel();
            this.SBar1 = new System.Windows.Forms.StatusBar();
            this.timer_autosave = new System.Windows.Forms.Timer(this.components);
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.mnuObj = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNewDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNewBook = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNewSerial = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileVisualMat = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNewMap = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNewSound = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNewScore = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNewER = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNewMix = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileNewAuthoritySubject = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNewAuthorityName = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNewWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.FileSelectIndividualMake = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileCompile = new System.Windows.Forms.ToolStripMenuItem();
            this.recoverPreviousVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem34 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileRecent = new System.Windows.Forms.ToolStripMenuItem();
            this.mnunone1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnunone2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnunone3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnunone4 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnunone5 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnunone6 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnunone7 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnunone8 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnunone9 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnunone10 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileClearList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileMain = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditSpecialUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditClear = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditDupLines = new System.Windows.Forms.ToolStripMenuItem();
            this.strikeThroughToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.underlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditFind = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditJumpTo = new System.Windows.Forms.ToolStripMenuItem();
            this.jumpToPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditWrap = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowLineNumbers = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditRTL = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFontFont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFontColor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEdit006 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit006Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit006Book = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit006Serial = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit006Map = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit006Sound = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit006Score = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit006ER = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit006Visual = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit006Mixed = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit008 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit008Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit008Book = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit008Serial = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit008Map = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit008Sound = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit008Score = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit008ER = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit008Visual = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit008Mixed = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditALA = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditUTF8CharacterMap = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditConverttoUTF8 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditConvertoMarc8 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCase = new System.Windows.Forms.ToolStripMenuItem();
            this.lowerCaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upperCaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sentenceCaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.initialCaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.capitalizeInitialCharacterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditTransliterate = new System.Windows.Forms.ToolStripMenuItem();
            this.toArabicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromArabicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toRussianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromRussianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toBulgarianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromBulgarianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toUkrainianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromUkrainianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromGreekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem51 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem54 = new System.Windows.Forms.ToolStripMenuItem();
            this.internationalKeyboardKeystrokesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditInfoOCLC = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditInfoLC = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsSort = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsSortRecords = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsSortbyTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsSortAuthor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsSortByCall = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsSortControl = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem18 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsCustomSort = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsSortRecordOrderCustom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToolsEditField = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsSubfield = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsIndicator = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsSwap = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem26 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFieldEditsBuildProxy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsRDAHelpers = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsRemoveEmpty = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsLC = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditShortCuts = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditShortCutsMissingWord = new System.Windows.Forms.ToolStripMenuItem();
            this.findRecordsMissingFieldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem39 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditFindMaterial = new System.Windows.Forms.ToolStripMenuItem();
            this.booksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem32 = new System.Windows.Forms.ToolStripMenuItem();
            this.continuingResourcesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mixedMaterialsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scoresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.soundRecordingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visualMaterialsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.swapTitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem33 = new System.Windows.Forms.ToolStripMenuItem();
            this.generatePairedISBN13ValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.validateISBNSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.validateISSNSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditShortcutFieldEditCleanSmartChars = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditShortCutFieldEditCleanISBDPunct = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceHTMLEntitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.correctlcubrcubMnemonicErrorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeBlankLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normalizeMicrolifRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem59 = new System.Windows.Forms.ToolStripMenuItem();
            this.convertToDecimalDegreesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToolsDedup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsCluster = new System.Windows.Forms.ToolStripMenuItem();
            this.buildLinkedRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.validateHeadingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateCuttersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sanbornTable3CuttersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsCallNum = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsExpressionStore = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsCalculator = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuAutomationPowershell = new System.Windows.Forms.ToolStripMenuItem();
            this.viewInAHexEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openRefineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openRefineExport = new System.Windows.Forms.ToolStripMenuItem();
            this.openRefineImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToolsEditConstant = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsConstants = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConstant1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConstant2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConstant3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConstant4 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConstant5 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConstant6 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConstant7 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConstant8 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConstant9 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConstant10 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsAssignedTasks = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDefTask = new System.Windows.Forms.ToolStripMenuItem();
            this.task1 = new System.Windows.Forms.ToolStripMenuItem();
            this.task2 = new System.Windows.Forms.ToolStripMenuItem();
            this.task3 = new System.Windows.Forms.ToolStripMenuItem();
            this.task4 = new System.Windows.Forms.ToolStripMenuItem();
            this.task5 = new System.Windows.Forms.ToolStripMenuItem();
            this.task6 = new System.Windows.Forms.ToolStripMenuItem();
            this.task7 = new System.Windows.Forms.ToolStripMenuItem();
            this.task8 = new System.Windows.Forms.ToolStripMenuItem();
            this.task9 = new System.Windows.Forms.ToolStripMenuItem();
            this.task10 = new System.Windows.Forms.ToolStripMenuItem();
            this.task11 = new System.Windows.Forms.ToolStripMenuItem();
            this.task12 = new System.Windows.Forms.ToolStripMenuItem();
            this.task13 = new System.Windows.Forms.ToolStripMenuItem();
            this.task14 = new System.Windows.Forms.ToolStripMenuItem();
            this.task15 = new System.Windows.Forms.ToolStripMenuItem();
            this.task16 = new System.Windows.Forms.ToolStripMenuItem();
            this.task17 = new System.Windows.Forms.ToolStripMenuItem();
            this.task18 = new System.Windows.Forms.ToolStripMenuItem();
            this.task19 = new System.Windows.Forms.ToolStripMenuItem();
            this.task20 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnutoolmanageAutomate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsCMacros = new System.Windows.Forms.ToolStripMenuItem();
            this.macro1 = new System.Windows.Forms.ToolStripMenuItem();
            this.macro2 = new System.Windows.Forms.ToolStripMenuItem();
            this.macro3 = new System.Windows.Forms.ToolStripMenuItem();
            this.macro4 = new System.Windows.Forms.ToolStripMenuItem();
            this.macro5 = new System.Windows.Forms.ToolStripMenuItem();
            this.macro6 = new System.Windows.Forms.ToolStripMenuItem();
            this.macro7 = new System.Windows.Forms.ToolStripMenuItem();
            this.macro8 = new System.Windows.Forms.ToolStripMenuItem();
            this.macro9 = new System.Windows.Forms.ToolStripMenuItem();
            this.macro10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToolsValidate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsOAI = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.pluginsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToolsZ3950 = new System.Windows.Forms.ToolStripMenuItem();
            this.marcEditZ3950SRUClientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadEditedRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolz3950delete = new System.Windows.Forms.ToolStripMenuItem();
            this.z3950UpdateHoldingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOCLC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem31 = new System.Windows.Forms.ToolStripMenuItem();
            this.createUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOCLCLocalBibData = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteHoldingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.validateRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ILS = new System.Windows.Forms.ToolStripMenuItem();
            this.updateCreateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ils_search = new System.Windows.Forms.ToolStripMenuItem();
            this.processSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReports = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsField = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsValidate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsCustom = new System.Windows.Forms.ToolStripMenuItem();
            this.generateReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.viewCurrentLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewAllLogFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLogFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.advancedLogManagmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.packageFilesForDebuggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serviceStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContextHelp = new System.Windows.Forms.ToolStripComboBox();
            this.private_place_holder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpRDAToolkit = new System.Windows.Forms.ToolStripMenuItem();
            this.clearEditReplaceHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cEditMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem57 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem58 = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextAuthoritySubject = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextAuthorityName = new System.Windows.Forms.ToolStripMenuItem();
            this.cTransliterate = new System.Windows.Forms.ToolStripMenuItem();
            this.toArabicToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fromArabicToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toRussianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fromRussianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toUkrainianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fromUkrainianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toBelorussianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fromBelorussianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tmp_strip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tbar1 = new System.Windows.Forms.ToolStrip();
            this.tbNew = new System.Windows.Forms.ToolStripSplitButton();
            this.cBook = new System.Windows.Forms.ToolStripMenuItem();
            this.cSerial = new System.Windows.Forms.ToolStripMenuItem();
            this.cVisualMat = new System.Windows.Forms.ToolStripMenuItem();
            this.cMaps = new System.Windows.Forms.ToolStripMenuItem();
            this.cSoundRec = new System.Windows.Forms.ToolStripMenuItem();
            this.cScore = new System.Windows.Forms.ToolStripMenuItem();
            this.cElectMat = new System.Windows.Forms.ToolStripMenuItem();
            this.cMixedMat = new System.Windows.Forms.ToolStripMenuItem();
            this.tbCut = new System.Windows.Forms.ToolStripButton();
            this.tbCopy = new System.Windows.Forms.ToolStripButton();
            this.tbDelete = new System.Windows.Forms.ToolStripButton();
            this.toolbar_atompublish = new System.Windows.Forms.ToolStripButton();
            this.toolStripEncoding = new System.Windows.Forms.ToolStripComboBox();
            this.mnuObj.SuspendLayout();
            this.cEditMenu.SuspendLayout();
            this.tmp_strip.SuspendLayout();
            this.tbar1.SuspendLayout();
            this.pPreview.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuObj
            // 
            this.mnuObj.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuTools,
            this.mnuReports,
            this.mnuHelp});
            this.mnuObj.Name = "mnuObj";
            this.mnuObj.Location = new System.Drawing.Point(0, 0);
            this.mnuObj.Size = new System.Drawing.Size(800, 24);
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileNew,
            this.mnuFileNewWindow,
            this.menuItem17,
            this.mnuFileOpen,
            this.FileSelectIndividualMake,
            this.menuItem1,
            this.toolStripSeparator2,
            this.mnuFileSave,
            this.mnuFileSaveAs,
            this.mnuFileCompile,
            this.recoverPreviousVersionToolStripMenuItem,
            this.mnuFileClose,
            this.toolStripSeparator3,
            this.mnuFilePrint,
            this.toolStripMenuItem34,
            this.toolStripSeparator4,
            this.mnuFileRecent,
            this.mnuFileClearList,
            this.toolStripSeparator5,
            this.mnuFileMain,
            this.mnuFileExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "&File";
            // 
            // mnuFileNew
            // 
            this.mnuFileNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileNewDefault,
            this.mnuFileNewBook,
            this.mnuFileNewSerial,
            this.mnuFileVisualMat,
            this.mnuFileNewMap,
            this.mnuFileNewSound,
            this.mnuFileNewScore,
            this.mnuFileNewER,
            this.mnuFileNewMix,
            this.toolStripSeparator1,
            this.mnuFileNewAuthoritySubject,
            this.mnuFileNewAuthorityName});
            this.mnuFileNew.Name = "mnuFileNew";
            this.mnuFileNew.Text = "&New";
            // 
            // mnuFileNewDefault
            // 
            this.mnuFileNewDefault.Name = "mnuFileNewDefault";
            this.mnuFileNewDefault.Text = "Default Record";
            this.mnuFileNewDefault.Click += new System.EventHandler(this.mnuFileNewDefault_Click);
            // 
            // mnuFileNewBook
            // 
            this.mnuFileNewBook.Name = "mnuFileNewBook";
            this.mnuFileNewBook.Text = "Book";
            this.mnuFileNewBook.Click += new System.EventHandler(this.mnuFileNewBook_Click);
            // 
            // mnuFileNewSerial
            // 
            this.mnuFileNewSerial.Name = "mnuFileNewSerial";
            this.mnuFileNewSerial.Text = "Serial";
            this.mnuFileNewSerial.Click += new System.EventHandler(this.mnuFileNewSerial_Click);
            // 
            // mnuFileVisualMat
            // 
            this.mnuFileVisualMat.Name = "mnuFileVisualMat";
            this.mnuFileVisualMat.Text = "Visual Materials";
            this.mnuFileVisualMat.Click += new System.EventHandler(this.mnuFileVisualMat_Click);
            // 
            // mnuFileNewMap
            // 
            this.mnuFileNewMap.Name = "mnuFileNewMap";
            this.mnuFileNewMap.Text = "Map";
            this.mnuFileNewMap.Click += new System.EventHandler(this.mnuFileNewMap_Click);
            // 
            // mnuFileNewSound
            // 
            this.mnuFileNewSound.Name = "mnuFileNewSound";
            this.mnuFileNewSound.Text = "Sound Recording";
            this.mnuFileNewSound.Click += new System.EventHandler(this.mnuFileNewSound_Click);
            // 
            // mnuFileNewScore
            // 
            this.mnuFileNewScore.Name = "mnuFileNewScore";
            this.mnuFileNewScore.Text = "Score";
            this.mnuFileNewScore.Click += new System.EventHandler(this.mnuFileNewScore_Click);
            // 
            // mnuFileNewER
            // 
            this.mnuFileNewER.Name = "mnuFileNewER";
            this.mnuFileNewER.Text = "Electronic Resource";
            this.mnuFileNewER.Click += new System.EventHandler(this.mnuFileNewER_Click);
            // 
            // mnuFileNewMix
            // 
            this.mnuFileNewMix.Name = "mnuFileNewMix";
            this.mnuFileNewMix.Text = "Mixed Materials";
            this.mnuFileNewMix.Click += new System.EventHandler(this.mnuFileNewMix_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // mnuFileNewAuthoritySubject
            // 
            this.mnuFileNewAuthoritySubject.Name = "mnuFileNewAuthoritySubject";
            this.mnuFileNewAuthoritySubject.Text = "Authority Record: Subject";
            this.mnuFileNewAuthoritySubject.Click += new System.EventHandler(this.mnuFileNewAuthoritySubject_Click);
            // 
            // mnuFileNewAuthorityName
            // 
            this.mnuFileNewAuthorityName.Name = "mnuFileNewAuthorityName";
            this.mnuFileNewAuthorityName.Text = "Authority Record: Name";
            this.mnuFileNewAuthorityName.Click += new System.EventHandler(this.mnuFileNewAuthorityName_Click);
            // 
            // mnuFileNewWindow
            // 
            this.mnuFileNewWindow.Name = "mnuFileNewWindow";
            this.mnuFileNewWindow.Text = "New &Window";
            this.mnuFileNewWindow.Click += new System.EventHandler(this.mnuFileNewWindow_Click);
            // 
            // menuItem17
            // 
            this.menuItem17.Name = "menuItem17";
            this.menuItem17.Text = "New Editor Window";
            this.menuItem17.Click += new System.EventHandler(this.menuItem17_Click);
            // 
            // mnuFileOpen
            // 
            this.mnuFileOpen.Name = "mnuFileOpen";
            this.mnuFileOpen.Text = "&Open...";
            this.mnuFileOpen.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
            // 
            // FileSelectIndividualMake
            // 
            this.FileSelectIndividualMake.Name = "FileSelectIndividualMake";
            this.FileSelectIndividualMake.Text = "Select Records to Edit...";
            this.FileSelectIndividualMake.Click += new System.EventHandler(this.FileSelectIndividualMake_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Name = "menuItem1";
            this.menuItem1.Text = "Process URL(s)...";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // mnuFileSave
            // 
            this.mnuFileSave.Name = "mnuFileSave";
            this.mnuFileSave.Text = "&Save";
            this.mnuFileSave.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
            // 
            // mnuFileSaveAs
            // 
            this.mnuFileSaveAs.Name = "mnuFileSaveAs";
            this.mnuFileSaveAs.Text = "Save &As...";
            this.mnuFileSaveAs.Click += new System.EventHandler(this.mnuFileSaveAs_Click);
            // 
            // mnuFileCompile
            // 
            this.mnuFileCompile.Name = "mnuFileCompile";
            this.mnuFileCompile.Text = "Compile File into MARC...";
            this.mnuFileCompile.Click += new System.EventHandler(this.mnuFileCompile_Click);
            // 
            // recoverPreviousVersionToolStripMenuItem
            // 
            this.recoverPreviousVersionToolStripMenuItem.Name = "recoverPreviousVersionToolStripMenuItem";
            this.recoverPreviousVersionToolStripMenuItem.Text = "Recover Previous Version";
            this.recoverPreviousVersionToolStripMenuItem.Enabled = false;
            // 
            // mnuFileClose
            // 
            this.mnuFileClose.Name = "mnuFileClose";
            this.mnuFileClose.Text = "&Close Document";
            this.mnuFileClose.Click += new System.EventHandler(this.mnuFileClose_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // mnuFilePrint
            // 
            this.mnuFilePrint.Name = "mnuFilePrint";
            this.mnuFilePrint.Text = "&Print...";
            this.mnuFilePrint.Click += new System.EventHandler(this.mnuFilePrint_Click);
            // 
            // toolStripMenuItem34
            // 
            this.toolStripMenuItem34.Name = "toolStripMenuItem34";
            this.toolStripMenuItem34.Text = "Print Records...";
            this.toolStripMenuItem34.Click += new System.EventHandler(this.toolStripMenuItem34_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // mnuFileRecent
            // 
            this.mnuFileRecent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnunone1,
            this.mnunone2,
            this.mnunone3,
            this.mnunone4,
            this.mnunone5,
            this.mnunone6,
            this.mnunone7,
            this.mnunone8,
            this.mnunone9,
            this.mnunone10});
            this.mnuFileRecent.Name = "mnuFileRecent";
            this.mnuFileRecent.Text = "Recent Files";
            this.mnuFileRecent.Click += new System.EventHandler(this.mnuFileRecent_Click);
            // 
            // mnunone1
            // 
            this.mnunone1.Name = "mnunone1";
            this.mnunone1.Text = "mnunone1";
            this.mnunone1.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnunone2
            // 
            this.mnunone2.Name = "mnunone2";
            this.mnunone2.Text = "mnunone2";
            this.mnunone2.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnunone3
            // 
            this.mnunone3.Name = "mnunone3";
            this.mnunone3.Text = "mnunone3";
            this.mnunone3.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnunone4
            // 
            this.mnunone4.Name = "mnunone4";
            this.mnunone4.Text = "mnunone4";
            this.mnunone4.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnunone5
            // 
            this.mnunone5.Name = "mnunone5";
            this.mnunone5.Text = "mnunone5";
            this.mnunone5.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnunone6
            // 
            this.mnunone6.Name = "mnunone6";
            this.mnunone6.Text = "mnunone6";
            this.mnunone6.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnunone7
            // 
            this.mnunone7.Name = "mnunone7";
            this.mnunone7.Text = "mnunone7";
            this.mnunone7.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnunone8
            // 
            this.mnunone8.Name = "mnunone8";
            this.mnunone8.Text = "mnunone8";
            this.mnunone8.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnunone9
            // 
            this.mnunone9.Name = "mnunone9";
            this.mnunone9.Text = "mnunone9";
            this.mnunone9.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnunone10
            // 
            this.mnunone10.Name = "mnunone10";
            this.mnunone10.Text = "mnunone10";
            this.mnunone10.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnuFileClearList
            // 
            this.mnuFileClearList.Name = "mnuFileClearList";
            this.mnuFileClearList.Text = "Clear Recent List";
            this.mnuFileClearList.Click += new System.EventHandler(this.mnuFileClearList_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // mnuFileMain
            // 
            this.mnuFileMain.Name = "mnuFileMain";
            this.mnuFileMain.Text = "Main Window";
            this.mnuFileMain.Click += new System.EventHandler(this.mnuFileMain_Click);
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.Text = "E&xit";
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditUndo,
            this.mnuEditRedo,
            this.mnuEditSpecialUndo,
            this.toolStripSeparator6,
            this.mnuEditCut,
            this.mnuEditCopy,
            this.mnuEditPaste,
            this.mnuEditClear,
            this.mnuEditSelectAll,
            this.mnuEditDupLines,
            this.strikeThroughToolStripMenuItem,
            this.underlineToolStripMenuItem,
            this.toolStripSeparator7,
            this.mnuEditFind,
            this.mnuEditReplace,
            this.mnuEditJumpTo,
            this.jumpToPageToolStripMenuItem,
            this.toolStripSeparator8,
            this.mnuEditWrap,
            this.mnuShowLineNumbers,
            this.mnuEditRTL,
            this.mnuFont,
            this.toolStripSeparator9,
            this.mnuEdit006,
            this.mnuEdit008,
            this.mnuEditALA,
            this.mnuEditUTF8CharacterMap,
            this.mnuEditConverttoUTF8,
            this.mnuEditConvertoMarc8,
            this.mnuEditCase,
            this.mnuEditTransliterate,
            this.toolStripMenuItem51,
            this.toolStripMenuItem54,
            this.internationalKeyboardKeystrokesToolStripMenuItem,
            this.toolStripSeparator10,
            this.mnuEditInfoOCLC,
            this.mnuEditInfoLC});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Text = "&Edit";
            // 
            // mnuEditUndo
            // 
            this.mnuEditUndo.Name = "mnuEditUndo";
            this.mnuEditUndo.Text = "&Undo";
            this.mnuEditUndo.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z;
            this.mnuEditUndo.Click += new System.EventHandler(this.mnuEditUndo_Click);
            // 
            // mnuEditRedo
            // 
            this.mnuEditRedo.Name = "mnuEditRedo";
            this.mnuEditRedo.Text = "&Redo";
            this.mnuEditRedo.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y;
            this.mnuEditRedo.Click += new System.EventHandler(this.mnuEditRedo_Click);
            // 
            // mnuEditSpecialUndo
            // 
            this.mnuEditSpecialUndo.Name = "mnuEditSpecialUndo";
            this.mnuEditSpecialUndo.Text = "Special Undo";
            this.mnuEditSpecialUndo.Click += new System.EventHandler(this.mnuEditSpecialUndo_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // mnuEditCut
            // 
            this.mnuEditCut.Name = "mnuEditCut";
            this.mnuEditCut.Text = "Cu&t";
            this.mnuEditCut.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X;
            this.mnuEditCut.Click += new System.EventHandler(this.mnuEditCut_Click);
            // 
            // mnuEditCopy
            // 
            this.mnuEditCopy.Name = "mnuEditCopy";
            this.mnuEditCopy.Text = "&Copy";
            this.mnuEditCopy.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.mnuEditCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
            // 
            // mnuEditPaste
            // 
            this.mnuEditPaste.Name = "mnuEditPaste";
            this.mnuEditPaste.Text = "&Paste";
            this.mnuEditPaste.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.mnuEditPaste.Click += new System.EventHandler(this.mnuEditPaste_Click);
            // 
            // mnuEditClear
            // 
            this.mnuEditClear.Name = "mnuEditClear";
            this.mnuEditClear.Text = "&Delete";
            this.mnuEditClear.Click += new System.EventHandler(this.mnuEditClear_Click);
            // 
            // mnuEditSelectAll
            // 
            this.mnuEditSelectAll.Name = "mnuEditSelectAll";
            this.mnuEditSelectAll.Text = "Select &All";
            this.mnuEditSelectAll.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
            this.mnuEditSelectAll.Click += new System.EventHandler(this.mnuEditSelectAll_Click);
            // 
            // mnuEditDupLines
            // 
            this.mnuEditDupLines.Name = "mnuEditDupLines";
            this.mnuEditDupLines.Text = "Duplicate Selection";
            this.mnuEditDupLines.Click += new System.EventHandler(this.mnuEditDupLines_Click);
            // 
            // strikeThroughToolStripMenuItem
            // 
            this.strikeThroughToolStripMenuItem.Name = "strikeThroughToolStripMenuItem";
            this.strikeThroughToolStripMenuItem.Text = "Strike Through";
            this.strikeThroughToolStripMenuItem.Click += new System.EventHandler(this.strikeThroughToolStripMenuItem_Click);
            // 
            // underlineToolStripMenuItem
            // 
            this.underlineToolStripMenuItem.Name = "underlineToolStripMenuItem";
            this.underlineToolStripMenuItem.Text = "Underline";
            this.underlineToolStripMenuItem.Click += new System.EventHandler(this.underlineToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // mnuEditFind
            // 
            this.mnuEditFind.Name = "mnuEditFind";
            this.mnuEditFind.Text = "&Find...";
            this.mnuEditFind.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
            this.mnuEditFind.Click += new System.EventHandler(this.mnuEditFind_Click);
            // 
            // mnuEditReplace
            // 
            this.mnuEditReplace.Name = "mnuEditReplace";
            this.mnuEditReplace.Text = "&Replace...";
            this.mnuEditReplace.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H;
            this.mnuEditReplace.Click += new System.EventHandler(this.mnuEditReplace_Click);
            // 
            // mnuEditJumpTo
            // 
            this.mnuEditJumpTo.Name = "mnuEditJumpTo";
            this.mnuEditJumpTo.Text = "Jump to Record...";
            this.mnuEditJumpTo.Click += new System.EventHandler(this.mnuEditJumpTo_Click);
            // 
            // jumpToPageToolStripMenuItem
            // 
            this.jumpToPageToolStripMenuItem.Name = "jumpToPageToolStripMenuItem";
            this.jumpToPageToolStripMenuItem.Text = "Jump to Page...";
            this.jumpToPageToolStripMenuItem.Click += new System.EventHandler(this.jumpToPageToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // mnuEditWrap
            // 
            this.mnuEditWrap.Name = "mnuEditWrap";
            this.mnuEditWrap.Text = "Word Wrap";
            this.mnuEditWrap.Click += new System.EventHandler(this.mnuEditWrap_Click);
            this.mnuEditWrap.Checked = true;
            // 
            // mnuShowLineNumbers
            // 
            this.mnuShowLineNumbers.Name = "mnuShowLineNumbers";
            this.mnuShowLineNumbers.Text = "Show Line Numbers";
            this.mnuShowLineNumbers.Click += new System.EventHandler(this.mnuShowLineNumbers_Click);
            // 
            // mnuEditRTL
            // 
            this.mnuEditRTL.Name = "mnuEditRTL";
            this.mnuEditRTL.Text = "Right to Left";
            this.mnuEditRTL.Click += new System.EventHandler(this.mnuEditRTL_Click);
            // 
            // mnuFont
            // 
            this.mnuFont.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFontFont,
            this.mnuFontColor});
            this.mnuFont.Name = "mnuFont";
            this.mnuFont.Text = "Font";
            // 
            // mnuFontFont
            // 
            this.mnuFontFont.Name = "mnuFontFont";
            this.mnuFontFont.Text = "Font...";
            this.mnuFontFont.Click += new System.EventHandler(this.mnuFontFont_Click);
            // 
            // mnuFontColor
            // 
            this.mnuFontColor.Name = "mnuFontColor";
            this.mnuFontColor.Text = "Color...";
            this.mnuFontColor.Click += new System.EventHandler(this.mnuFontColor_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // mnuEdit006
            // 
            this.mnuEdit006.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEdit006Edit,
            this.mnuEdit006Book,
            this.mnuEdit006Serial,
            this.mnuEdit006Map,
            this.mnuEdit006Sound,
            this.mnuEdit006Score,
            this.mnuEdit006ER,
            this.mnuEdit006Visual,
            this.mnuEdit006Mixed});
            this.mnuEdit006.Name = "mnuEdit006";
            this.mnuEdit006.Text = "006 Editor";
            // 
            // mnuEdit006Edit
            // 
            this.mnuEdit006Edit.Name = "mnuEdit006Edit";
            this.mnuEdit006Edit.Text = "Edit 006";
            this.mnuEdit006Edit.Click += new System.EventHandler(this.mnuEdit006Edit_Click);
            // 
            // mnuEdit006Book
            // 
            this.mnuEdit006Book.Name = "mnuEdit006Book";
            this.mnuEdit006Book.Text = "Books";
            this.mnuEdit006Book.Click += new System.EventHandler(this.mnuEdit006Book_Click);
            // 
            // mnuEdit006Serial
            // 
            this.mnuEdit006Serial.Name = "mnuEdit006Serial";
            this.mnuEdit006Serial.Text = "Continuing Resources";
            this.mnuEdit006Serial.Click += new System.EventHandler(this.mnuEdit006Serial_Click);
            // 
            // mnuEdit006Map
            // 
            this.mnuEdit006Map.Name = "mnuEdit006Map";
            this.mnuEdit006Map.Text = "Maps";
            this.mnuEdit006Map.Click += new System.EventHandler(this.mnuEdit006Map_Click);
            // 
            // mnuEdit006Sound
            // 
            this.mnuEdit006Sound.Name = "mnuEdit006Sound";
            this.mnuEdit006Sound.Text = "Sound Recordings";
            this.mnuEdit006Sound.Click += new System.EventHandler(this.mnuEdit006Sound_Click);
            // 
            // mnuEdit006Score
            // 
            this.mnuEdit006Score.Name = "mnuEdit006Score";
            this.mnuEdit006Score.Text = "Scores";
            this.mnuEdit006Score.Click += new System.EventHandler(this.mnuEdit006Score_Click);
            // 
            // mnuEdit006ER
            // 
            this.mnuEdit006ER.Name = "mnuEdit006ER";
            this.mnuEdit006ER.Text = "Computer Files";
            this.mnuEdit006ER.Click += new System.EventHandler(this.mnuEdit006ER_Click);
            // 
            // mnuEdit006Visual
            // 
            this.mnuEdit006Visual.Name = "mnuEdit006Visual";
            this.mnuEdit006Visual.Text = "Visual Materials";
            this.mnuEdit006Visual.Click += new System.EventHandler(this.mnuEdit006Visual_Click);
            // 
            // mnuEdit006Mixed
            // 
            this.mnuEdit006Mixed.Name = "mnuEdit006Mixed";
            this.mnuEdit006Mixed.Text = "Mixed Materials";
            this.mnuEdit006Mixed.Click += new System.EventHandler(this.mnuEdit006Mixed_Click);
            // 
            // mnuEdit008
            // 
            this.mnuEdit008.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEdit008Edit,
            this.mnuEdit008Book,
            this.mnuEdit008Serial,
            this.mnuEdit008Map,
            this.mnuEdit008Sound,
            this.mnuEdit008Score,
            this.mnuEdit008ER,
            this.mnuEdit008Visual,
            this.mnuEdit008Mixed});
            this.mnuEdit008.Name = "mnuEdit008";
            this.mnuEdit008.Text = "008 Editor";
            // 
            // mnuEdit008Edit
            // 
            this.mnuEdit008Edit.Name = "mnuEdit008Edit";
            this.mnuEdit008Edit.Text = "Edit 008";
            this.mnuEdit008Edit.Click += new System.EventHandler(this.mnuEdit008Edit_Click);
            // 
            // mnuEdit008Book
            // 
            this.mnuEdit008Book.Name = "mnuEdit008Book";
            this.mnuEdit008Book.Text = "Books";
            this.mnuEdit008Book.Click += new System.EventHandler(this.mnuEdit008Book_Click);
            // 
            // mnuEdit008Serial
            // 
            this.mnuEdit008Serial.Name = "mnuEdit008Serial";
            this.mnuEdit008Serial.Text = "Continuing Resources";
            this.mnuEdit008Serial.Click += new System.EventHandler(this.mnuEdit008Serial_Click);
            // 
            // mnuEdit008Map
            // 
            this.mnuEdit008Map.Name = "mnuEdit008Map";
            this.mnuEdit008Map.Text = "Maps";
            this.mnuEdit008Map.Click += new System.EventHandler(this.mnuEdit008Map_Click);
            // 
            // mnuEdit008Sound
            // 
            this.mnuEdit008Sound.Name = "mnuEdit008Sound";
            this.mnuEdit008Sound.Text = "Sound Recordings";
            this.mnuEdit008Sound.Click += new System.EventHandler(this.mnuEdit008Sound_Click);
            // 
            // mnuEdit008Score
            // 
            this.mnuEdit008Score.Name = "mnuEdit008Score";
            this.mnuEdit008Score.Text = "Scores";
            this.mnuEdit008Score.Click += new System.EventHandler(this.mnuEdit008Score_Click);
            // 
            // mnuEdit008ER
            // 
            this.mnuEdit008ER.Name = "mnuEdit008ER";
            this.mnuEdit008ER.Text = "Computer Files";
            this.mnuEdit008ER.Click += new System.EventHandler(this.mnuEdit008ER_Click);
            // 
            // mnuEdit008Visual
            // 
            this.mnuEdit008Visual.Name = "mnuEdit008Visual";
            this.mnuEdit008Visual.Text = "Visual Materials";
            this.mnuEdit008Visual.Click += new System.EventHandler(this.mnuEdit008Visual_Click);
            // 
            // mnuEdit008Mixed
            // 
            this.mnuEdit008Mixed.Name = "mnuEdit008Mixed";
            this.mnuEdit008Mixed.Text = "Mixed Materials";
            this.mnuEdit008Mixed.Click += new System.EventHandler(this.mnuEdit008Mixed_Click);
            // 
            // mnuEditALA
            // 
            this.mnuEditALA.Name = "mnuEditALA";
            this.mnuEditALA.Text = "Special Characters...";
            this.mnuEditALA.Click += new System.EventHandler(this.mnuEditALA_Click);
            // 
            // mnuEditUTF8CharacterMap
            // 
            this.mnuEditUTF8CharacterMap.Name = "mnuEditUTF8CharacterMap";
            this.mnuEditUTF8CharacterMap.Text = "Character Map";
            this.mnuEditUTF8CharacterMap.Click += new System.EventHandler(this.mnuEditUTF8CharacterMap_Click);
            // 
            // mnuEditConverttoUTF8
            // 
            this.mnuEditConverttoUTF8.Name = "mnuEditConverttoUTF8";
            this.mnuEditConverttoUTF8.Text = "Convert Clipboard to UTF-8";
            this.mnuEditConverttoUTF8.Click += new System.EventHandler(this.mnuEditConverttoUTF8_Click);
            // 
            // mnuEditConvertoMarc8
            // 
            this.mnuEditConvertoMarc8.Name = "mnuEditConvertoMarc8";
            this.mnuEditConvertoMarc8.Text = "Convert Clipboard to MARC-8";
            this.mnuEditConvertoMarc8.Click += new System.EventHandler(this.mnuEditConvertoMarc8_Click);
            // 
            // mnuEditCase
            // 
            this.mnuEditCase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lowerCaseToolStripMenuItem,
            this.upperCaseToolStripMenuItem,
            this.sentenceCaseToolStripMenuItem,
            this.initialCaseToolStripMenuItem,
            this.capitalizeInitialCharacterToolStripMenuItem});
            this.mnuEditCase.Name = "mnuEditCase";
            this.mnuEditCase.Text = "Change Case";
            // 
            // lowerCaseToolStripMenuItem
            // 
            this.lowerCaseToolStripMenuItem.Name = "lowerCaseToolStripMenuItem";
            this.lowerCaseToolStripMenuItem.Text = "Lower Case";
            this.lowerCaseToolStripMenuItem.Click += new System.EventHandler(this.lowerCaseToolStripMenuItem_Click);
            // 
            // upperCaseToolStripMenuItem
            // 
            this.upperCaseToolStripMenuItem.Name = "upperCaseToolStripMenuItem";
            this.upperCaseToolStripMenuItem.Text = "Upper Case";
            this.upperCaseToolStripMenuItem.Click += new System.EventHandler(this.upperCaseToolStripMenuItem_Click);
            // 
            // sentenceCaseToolStripMenuItem
            // 
            this.sentenceCaseToolStripMenuItem.Name = "sentenceCaseToolStripMenuItem";
            this.sentenceCaseToolStripMenuItem.Text = "Title Case";
            this.sentenceCaseToolStripMenuItem.Click += new System.EventHandler(this.sentenceCaseToolStripMenuItem_Click);
            // 
            // initialCaseToolStripMenuItem
            // 
            this.initialCaseToolStripMenuItem.Name = "initialCaseToolStripMenuItem";
            this.initialCaseToolStripMenuItem.Text = "Initial Case";
            this.initialCaseToolStripMenuItem.Click += new System.EventHandler(this.initialCaseToolStripMenuItem_Click);
            // 
            // capitalizeInitialCharacterToolStripMenuItem
            // 
            this.capitalizeInitialCharacterToolStripMenuItem.Name = "capitalizeInitialCharacterToolStripMenuItem";
            this.capitalizeInitialCharacterToolStripMenuItem.Text = "Capitalize Initial Character";
            this.capitalizeInitialCharacterToolStripMenuItem.Click += new System.EventHandler(this.capitalizeInitialCharacterToolStripMenuItem_Click);
            // 
            // mnuEditTransliterate
            // 
            this.mnuEditTransliterate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toArabicToolStripMenuItem,
            this.fromArabicToolStripMenuItem,
            this.toRussianToolStripMenuItem,
            this.fromRussianToolStripMenuItem,
            this.toBulgarianToolStripMenuItem,
            this.fromBulgarianToolStripMenuItem,
            this.toUkrainianToolStripMenuItem,
            this.fromUkrainianToolStripMenuItem,
            this.fromGreekToolStripMenuItem});
            this.mnuEditTransliterate.Name = "mnuEditTransliterate";
            this.mnuEditTransliterate.Text = "Transliterations";
            // 
            // toArabicToolStripMenuItem
            // 
            this.toArabicToolStripMenuItem.Name = "toArabicToolStripMenuItem";
            this.toArabicToolStripMenuItem.Text = "To Arabic";
            this.toArabicToolStripMenuItem.Click += new System.EventHandler(this.toArabicToolStripMenuItem_Click);
            // 
            // fromArabicToolStripMenuItem
            // 
            this.fromArabicToolStripMenuItem.Name = "fromArabicToolStripMenuItem";
            this.fromArabicToolStripMenuItem.Text = "From Arabic";
            this.fromArabicToolStripMenuItem.Click += new System.EventHandler(this.fromArabicToolStripMenuItem_Click);
            // 
            // toRussianToolStripMenuItem
            // 
            this.toRussianToolStripMenuItem.Name = "toRussianToolStripMenuItem";
            this.toRussianToolStripMenuItem.Text = "To Russian";
            this.toRussianToolStripMenuItem.Click += new System.EventHandler(this.toRussianToolStripMenuItem_Click);
            // 
            // fromRussianToolStripMenuItem
            // 
            this.fromRussianToolStripMenuItem.Name = "fromRussianToolStripMenuItem";
            this.fromRussianToolStripMenuItem.Text = "From Russian";
            this.fromRussianToolStripMenuItem.Click += new System.EventHandler(this.fromRussianToolStripMenuItem_Click);
            // 
            // toBulgarianToolStripMenuItem
            // 
            this.toBulgarianToolStripMenuItem.Name = "toBulgarianToolStripMenuItem";
            this.toBulgarianToolStripMenuItem.Text = "To Bulgarian";
            this.toBulgarianToolStripMenuItem.Click += new System.EventHandler(this.toBulgarianToolStripMenuItem_Click);
            // 
            // fromBulgarianToolStripMenuItem
            // 
            this.fromBulgarianToolStripMenuItem.Name = "fromBulgarianToolStripMenuItem";
            this.fromBulgarianToolStripMenuItem.Text = "From Bulgarian";
            this.fromBulgarianToolStripMenuItem.Click += new System.EventHandler(this.fromBulgarianToolStripMenuItem_Click);
            // 
            // toUkrainianToolStripMenuItem
            // 
            this.toUkrainianToolStripMenuItem.Name = "toUkrainianToolStripMenuItem";
            this.toUkrainianToolStripMenuItem.Text = "To Ukrainian";
            this.toUkrainianToolStripMenuItem.Click += new System.EventHandler(this.toUkrainianToolStripMenuItem_Click);
            // 
            // fromUkrainianToolStripMenuItem
            // 
            this.fromUkrainianToolStripMenuItem.Name = "fromUkrainianToolStripMenuItem";
            this.fromUkrainianToolStripMenuItem.Text = "From Ukrainian";
            this.fromUkrainianToolStripMenuItem.Click += new System.EventHandler(this.fromUkrainianToolStripMenuItem_Click);
            // 
            // fromGreekToolStripMenuItem
            // 
            this.fromGreekToolStripMenuItem.Name = "fromGreekToolStripMenuItem";
            this.fromGreekToolStripMenuItem.Text = "From Greek";
            this.fromGreekToolStripMenuItem.Click += new System.EventHandler(this.fromGreekToolStripMenuItem_Click);
            // 
            // toolStripMenuItem51
            // 
            this.toolStripMenuItem51.Name = "toolStripMenuItem51";
            this.toolStripMenuItem51.Text = "Virtual Keyboard";
            this.toolStripMenuItem51.Click += new System.EventHandler(this.toolStripMenuItem51_Click);
            // 
            // toolStripMenuItem54
            // 
            this.toolStripMenuItem54.Name = "toolStripMenuItem54";
            this.toolStripMenuItem54.Text = "International Keyboard Shortcuts";
            this.toolStripMenuItem54.Click += new System.EventHandler(this.toolStripMenuItem54_Click);
            // 
            // internationalKeyboardKeystrokesToolStripMenuItem
            // 
            this.internationalKeyboardKeystrokesToolStripMenuItem.Name = "internationalKeyboardKeystrokesToolStripMenuItem";
            this.internationalKeyboardKeystrokesToolStripMenuItem.Text = "International Keyboard Keystrokes";
            this.internationalKeyboardKeystrokesToolStripMenuItem.Click += new System.EventHandler(this.internationalKeyboardKeystrokesToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // mnuEditInfoOCLC
            // 
            this.mnuEditInfoOCLC.Name = "mnuEditInfoOCLC";
            this.mnuEditInfoOCLC.Text = "OCLC Field Help";
            this.mnuEditInfoOCLC.Click += new System.EventHandler(this.mnuEditInfoOCLC_Click);
            // 
            // mnuEditInfoLC
            // 
            this.mnuEditInfoLC.Name = "mnuEditInfoLC";
            this.mnuEditInfoLC.Text = "LC Field Help";
            this.mnuEditInfoLC.Click += new System.EventHandler(this.mnuEditInfoLC_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolsSort,
            this.mnuToolsSortRecords,
            this.toolStripSeparator11,
            this.mnuToolsEditField,
            this.mnuToolsAdd,
            this.mnuToolsSubfield,
            this.mnuToolsIndicator,
            this.mnuToolsSwap,
            this.toolStripMenuItem26,
            this.mnuFieldEditsBuildProxy,
            this.mnuToolsRDAHelpers,
            this.mnuToolsRemoveEmpty,
            this.mnuToolsLC,
            this.mnuEditShortCuts,
            this.toolStripSeparator12,
            this.mnuToolsDedup,
            this.mnuToolsCluster,
            this.buildLinkedRecordsToolStripMenuItem,
            this.validateHeadingsToolStripMenuItem,
            this.generateCuttersToolStripMenuItem,
            this.sanbornTable3CuttersToolStripMenuItem,
            this.mnuToolsCallNum,
            this.mnuToolsExpressionStore,
            this.mnuToolsCalculator,
            this.MnuAutomationPowershell,
            this.viewInAHexEditorToolStripMenuItem,
            this.openRefineToolStripMenuItem,
            this.toolStripSeparator13,
            this.mnuToolsEditConstant,
            this.mnuToolsConstants,
            this.mnuToolsAssignedTasks,
            this.mnutoolmanageAutomate,
            this.mnuToolsCMacros,
            this.toolStripSeparator14,
            this.mnuToolsValidate,
            this.mnuToolsOAI,
            this.mnuToolsOptions,
            this.pluginsToolStripMenuItem,
            this.toolStripSeparator15,
            this.mnuToolsZ3950,
            this.mnuOCLC,
            this.mnu_ILS});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Text = "&Tools";
            // 
            // mnuToolsSort
            // 
            this.mnuToolsSort.Name = "mnuToolsSort";
            this.mnuToolsSort.Text = "Sort Fields";
            this.mnuToolsSort.Click += new System.EventHandler(this.mnuToolsSort_Click);
            // 
            // mnuToolsSortRecords
            // 
            this.mnuToolsSortRecords.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolsSortbyTitle,
            this.mnuToolsSortAuthor,
            this.mnuToolsSortByCall,
            this.mnuToolsSortControl,
            this.menuItem18,
            this.mnuToolsCustomSort,
            this.mnuToolsSortRecordOrderCustom});
            this.mnuToolsSortRecords.Name = "mnuToolsSortRecords";
            this.mnuToolsSortRecords.Text = "Sort Records";
            // 
            // mnuToolsSortbyTitle
            // 
            this.mnuToolsSortbyTitle.Name = "mnuToolsSortbyTitle";
            this.mnuToolsSortbyTitle.Text = "By Title";
            this.mnuToolsSortbyTitle.Click += new System.EventHandler(this.mnuToolsSortbyTitle_Click);
            // 
            // mnuToolsSortAuthor
            // 
            this.mnuToolsSortAuthor.Name = "mnuToolsSortAuthor";
            this.mnuToolsSortAuthor.Text = "By Author";
            this.mnuToolsSortAuthor.Click += new System.EventHandler(this.mnuToolsSortAuthor_Click);
            // 
            // mnuToolsSortByCall
            // 
            this.mnuToolsSortByCall.Name = "mnuToolsSortByCall";
            this.mnuToolsSortByCall.Text = "By Call Number";
            this.mnuToolsSortByCall.Click += new System.EventHandler(this.mnuToolsSortByCall_Click);
            // 
            // mnuToolsSortControl
            // 
            this.mnuToolsSortControl.Name = "mnuToolsSortControl";
            this.mnuToolsSortControl.Text = "By Control Number";
            this.mnuToolsSortControl.Click += new System.EventHandler(this.mnuToolsSortControl_Click);
            // 
            // menuItem18
            // 
            this.menuItem18.Name = "menuItem18";
            this.menuItem18.Text = "Sort 0xx Fields";
            this.menuItem18.Click += new System.EventHandler(this.menuItem18_Click);
            // 
            // mnuToolsCustomSort
            // 
            this.mnuToolsCustomSort.Name = "mnuToolsCustomSort";
            this.mnuToolsCustomSort.Text = "Custom Sort...";
            this.mnuToolsCustomSort.Click += new System.EventHandler(this.mnuToolsCustomSort_Click);
            // 
            // mnuToolsSortRecordOrderCustom
            // 
            this.mnuToolsSortRecordOrderCustom.Name = "mnuToolsSortRecordOrderCustom";
            this.mnuToolsSortRecordOrderCustom.Text = "Custom Record Order...";
            this.mnuToolsSortRecordOrderCustom.Click += new System.EventHandler(this.mnuToolsSortRecordOrderCustom_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // mnuToolsEditField
            // 
            this.mnuToolsEditField.Name = "mnuToolsEditField";
            this.mnuToolsEditField.Text = "Edit Field Data...";
            this.mnuToolsEditField.Click += new System.EventHandler(this.mnuToolsEditField_Click);
            // 
            // mnuToolsAdd
            // 
            this.mnuToolsAdd.Name = "mnuToolsAdd";
            this.mnuToolsAdd.Text = "Add/Delete Field...";
            this.mnuToolsAdd.Click += new System.EventHandler(this.mnuToolsAdd_Click);
            // 
            // mnuToolsSubfield
            // 
            this.mnuToolsSubfield.Name = "mnuToolsSubfield";
            this.mnuToolsSubfield.Text = "Edit Subfield Data...";
            this.mnuToolsSubfield.Click += new System.EventHandler(this.mnuToolsSubfield_Click);
            // 
            // mnuToolsIndicator
            // 
            this.mnuToolsIndicator.Name = "mnuToolsIndicator";
            this.mnuToolsIndicator.Text = "Edit Indicators...";
            this.mnuToolsIndicator.Click += new System.EventHandler(this.mnuToolsIndicator_Click);
            // 
            // mnuToolsSwap
            // 
            this.mnuToolsSwap.Name = "mnuToolsSwap";
            this.mnuToolsSwap.Text = "Swap Field Data...";
            this.mnuToolsSwap.Click += new System.EventHandler(this.mnuToolsSwap_Click);
            // 
            // toolStripMenuItem26
            // 
            this.toolStripMenuItem26.Name = "toolStripMenuItem26";
            this.toolStripMenuItem26.Text = "Copy Field Data...";
            this.toolStripMenuItem26.Click += new System.EventHandler(this.toolStripMenuItem26_Click);
            // 
            // mnuFieldEditsBuildProxy
            // 
            this.mnuFieldEditsBuildProxy.Name = "mnuFieldEditsBuildProxy";
            this.mnuFieldEditsBuildProxy.Text = "Build New Field...";
            this.mnuFieldEditsBuildProxy.Click += new System.EventHandler(this.mnuFieldEditsBuildProxy_Click_1);
            // 
            // mnuToolsRDAHelpers
            // 
            this.mnuToolsRDAHelpers.Name = "mnuToolsRDAHelpers";
            this.mnuToolsRDAHelpers.Text = "RDA Helper...";
            this.mnuToolsRDAHelpers.Click += new System.EventHandler(this.mnuToolsRDAHelpers_Click);
            // 
            // mnuToolsRemoveEmpty
            // 
            this.mnuToolsRemoveEmpty.Name = "mnuToolsRemoveEmpty";
            this.mnuToolsRemoveEmpty.Text = "Remove Empty Fields";
            this.mnuToolsRemoveEmpty.Click += new System.EventHandler(this.mnuToolsRemoveEmpty_Click);
            // 
            // mnuToolsLC
            // 
            this.mnuToolsLC.Name = "mnuToolsLC";
            this.mnuToolsLC.Text = "Normalize LC Data";
            this.mnuToolsLC.Click += new System.EventHandler(this.mnuToolsLC_Click);
            // 
            // mnuEditShortCuts
            // 
            this.mnuEditShortCuts.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditShortCutsMissingWord,
            this.findRecordsMissingFieldToolStripMenuItem,
            this.toolStripMenuItem39,
            this.mnuEditFindMaterial,
            this.swapTitleToolStripMenuItem,
            this.toolStripMenuItem33,
            this.generatePairedISBN13ValuesToolStripMenuItem,
            this.validateISBNSToolStripMenuItem,
            this.validateISSNSToolStripMenuItem,
            this.mnuEditShortcutFieldEditCleanSmartChars,
            this.mnuEditShortCutFieldEditCleanISBDPunct,
            this.replaceHTMLEntitiesToolStripMenuItem,
            this.correctlcubrcubMnemonicErrorsToolStripMenuItem,
            this.removeBlankLinesToolStripMenuItem,
            this.normalizeMicrolifRecordsToolStripMenuItem,
            this.toolStripMenuItem59,
            this.convertToDecimalDegreesToolStripMenuItem});
            this.mnuEditShortCuts.Name = "mnuEditShortCuts";
            this.mnuEditShortCuts.Text = "Specialized Edits";
            // 
            // mnuEditShortCutsMissingWord
            // 
            this.mnuEditShortCutsMissingWord.Name = "mnuEditShortCutsMissingWord";
            this.mnuEditShortCutsMissingWord.Text = "Find Records Missing a Word...";
            this.mnuEditShortCutsMissingWord.Click += new System.EventHandler(this.mnuEditShortCutsMissingWord_Click);
            // 
            // findRecordsMissingFieldToolStripMenuItem
            // 
            this.findRecordsMissingFieldToolStripMenuItem.Name = "findRecordsMissingFieldToolStripMenuItem";
            this.findRecordsMissingFieldToolStripMenuItem.Text = "Find Records Missing a Field...";
            this.findRecordsMissingFieldToolStripMenuItem.Click += new System.EventHandler(this.findRecordsMissingFieldToolStripMenuItem_Click);
            // 
            // toolStripMenuItem39
            // 
            this.toolStripMenuItem39.Name = "toolStripMenuItem39";
            this.toolStripMenuItem39.Text = "Find Records with a Duplicate Field...";
            this.toolStripMenuItem39.Click += new System.EventHandler(this.toolStripMenuItem39_Click);
            // 
            // mnuEditFindMaterial
            // 
            this.mnuEditFindMaterial.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.booksToolStripMenuItem,
            this.toolStripMenuItem32,
            this.continuingResourcesToolStripMenuItem,
            this.mapsToolStripMenuItem,
            this.mixedMaterialsToolStripMenuItem,
            this.scoresToolStripMenuItem,
            this.soundRecordingsToolStripMenuItem,
            this.visualMaterialsToolStripMenuItem});
            this.mnuEditFindMaterial.Name = "mnuEditFindMaterial";
            this.mnuEditFindMaterial.Text = "Find Records by Material Type";
            // 
            // booksToolStripMenuItem
            // 
            this.booksToolStripMenuItem.Name = "booksToolStripMenuItem";
            this.booksToolStripMenuItem.Text = "Books";
            this.booksToolStripMenuItem.Click += new System.EventHandler(this.booksToolStripMenuItem_Click);
            // 
            // toolStripMenuItem32
            // 
            this.toolStripMenuItem32.Name = "toolStripMenuItem32";
            this.toolStripMenuItem32.Text = "Computer Files";
            this.toolStripMenuItem32.Click += new System.EventHandler(this.toolStripMenuItem32_Click);
            // 
            // continuingResourcesToolStripMenuItem
            // 
            this.continuingResourcesToolStripMenuItem.Name = "continuingResourcesToolStripMenuItem";
            this.continuingResourcesToolStripMenuItem.Text = "Continuing Resources";
            this.continuingResourcesToolStripMenuItem.Click += new System.EventHandler(this.continuingResourcesToolStripMenuItem_Click);
            // 
            // mapsToolStripMenuItem
            // 
            this.mapsToolStripMenuItem.Name = "mapsToolStripMenuItem";
            this.mapsToolStripMenuItem.Text = "Maps";
            this.mapsToolStripMenuItem.Click += new System.EventHandler(this.mapsToolStripMenuItem_Click);
            // 
            // mixedMaterialsToolStripMenuItem
            // 
            this.mixedMaterialsToolStripMenuItem.Name = "mixedMaterialsToolStripMenuItem";
            this.mixedMaterialsToolStripMenuItem.Text = "Mixed Materials";
            this.mixedMaterialsToolStripMenuItem.Click += new System.EventHandler(this.mixedMaterialsToolStripMenuItem_Click);
            // 
            // scoresToolStripMenuItem
            // 
            this.scoresToolStripMenuItem.Name = "scoresToolStripMenuItem";
            this.scoresToolStripMenuItem.Text = "Scores";
            this.scoresToolStripMenuItem.Click += new System.EventHandler(this.scoresToolStripMenuItem_Click);
            // 
            // soundRecordingsToolStripMenuItem
            // 
            this.soundRecordingsToolStripMenuItem.Name = "soundRecordingsToolStripMenuItem";
            this.soundRecordingsToolStripMenuItem.Text = "Sound Recordings";
            this.soundRecordingsToolStripMenuItem.Click += new System.EventHandler(this.soundRecordingsToolStripMenuItem_Click);
            // 
            // visualMaterialsToolStripMenuItem
            // 
            this.visualMaterialsToolStripMenuItem.Name = "visualMaterialsToolStripMenuItem";
            this.visualMaterialsToolStripMenuItem.Text = "Visual Materials";
            this.visualMaterialsToolStripMenuItem.Click += new System.EventHandler(this.visualMaterialsToolStripMenuItem_Click);
            // 
            // swapTitleToolStripMenuItem
            // 
            this.swapTitleToolStripMenuItem.Name = "swapTitleToolStripMenuItem";
            this.swapTitleToolStripMenuItem.Text = "Swap 245$a Title...";
            this.swapTitleToolStripMenuItem.Click += new System.EventHandler(this.swapTitleToolStripMenuItem_Click);
            // 
            // toolStripMenuItem33
            // 
            this.toolStripMenuItem33.Name = "toolStripMenuItem33";
            this.toolStripMenuItem33.Text = "Set Maximum Field Occurrences...";
            this.toolStripMenuItem33.Click += new System.EventHandler(this.toolStripMenuItem33_Click);
            // 
            // generatePairedISBN13ValuesToolStripMenuItem
            // 
            this.generatePairedISBN13ValuesToolStripMenuItem.Name = "generatePairedISBN13ValuesToolStripMenuItem";
            this.generatePairedISBN13ValuesToolStripMenuItem.Text = "Generate Paired ISBN-13 Values";
            this.generatePairedISBN13ValuesToolStripMenuItem.Click += new System.EventHandler(this.generatePairedISBN13ValuesToolStripMenuItem_Click);
            // 
            // validateISBNSToolStripMenuItem
            // 
            this.validateISBNSToolStripMenuItem.Name = "validateISBNSToolStripMenuItem";
            this.validateISBNSToolStripMenuItem.Text = "Validate ISBNs";
            this.validateISBNSToolStripMenuItem.Click += new System.EventHandler(this.validateISBNSToolStripMenuItem_Click);
            // 
            // validateISSNSToolStripMenuItem
            // 
            this.validateISSNSToolStripMenuItem.Name = "validateISSNSToolStripMenuItem";
            this.validateISSNSToolStripMenuItem.Text = "Validate ISSNs";
            this.validateISSNSToolStripMenuItem.Click += new System.EventHandler(this.validateISSNSToolStripMenuItem_Click);
            // 
            // mnuEditShortcutFieldEditCleanSmartChars
            // 
            this.mnuEditShortcutFieldEditCleanSmartChars.Name = "mnuEditShortcutFieldEditCleanSmartChars";
            this.mnuEditShortcutFieldEditCleanSmartChars.Text = "Clean Smart Characters";
            this.mnuEditShortcutFieldEditCleanSmartChars.Click += new System.EventHandler(this.mnuEditShortcutFieldEditCleanSmartChars_Click);
            // 
            // mnuEditShortCutFieldEditCleanISBDPunct
            // 
            this.mnuEditShortCutFieldEditCleanISBDPunct.Name = "mnuEditShortCutFieldEditCleanISBDPunct";
            this.mnuEditShortCutFieldEditCleanISBDPunct.Text = "Clean ISBD Punctuation";
            this.mnuEditShortCutFieldEditCleanISBDPunct.Click += new System.EventHandler(this.mnuEditShortCutFieldEditCleanISBDPunct_Click);
            // 
            // replaceHTMLEntitiesToolStripMenuItem
            // 
            this.replaceHTMLEntitiesToolStripMenuItem.Name = "replaceHTMLEntitiesToolStripMenuItem";
            this.replaceHTMLEntitiesToolStripMenuItem.Text = "Replace HTML Entities";
            this.replaceHTMLEntitiesToolStripMenuItem.Click += new System.EventHandler(this.replaceHTMLEntitiesToolStripMenuItem_Click);
            // 
            // correctlcubrcubMnemonicErrorsToolStripMenuItem
            // 
            this.correctlcubrcubMnemonicErrorsToolStripMenuItem.Name = "correctlcubrcubMnemonicErrorsToolStripMenuItem";
            this.correctlcubrcubMnemonicErrorsToolStripMenuItem.Text = "Correct {lcub}/{rcub} Mnemonic Errors";
            this.correctlcubrcubMnemonicErrorsToolStripMenuItem.Click += new System.EventHandler(this.correctlcubrcubMnemonicErrorsToolStripMenuItem_Click);
            // 
            // removeBlankLinesToolStripMenuItem
            // 
            this.removeBlankLinesToolStripMenuItem.Name = "removeBlankLinesToolStripMenuItem";
            this.removeBlankLinesToolStripMenuItem.Text = "Remove Blank Lines";
            this.removeBlankLinesToolStripMenuItem.Click += new System.EventHandler(this.removeBlankLinesToolStripMenuItem_Click);
            // 
            // normalizeMicrolifRecordsToolStripMenuItem
            // 
            this.normalizeMicrolifRecordsToolStripMenuItem.Name = "normalizeMicrolifRecordsToolStripMenuItem";
            this.normalizeMicrolifRecordsToolStripMenuItem.Text = "Normalize Microlif Records";
            this.normalizeMicrolifRecordsToolStripMenuItem.Click += new System.EventHandler(this.normalizeMicrolifRecordsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem59
            // 
            this.toolStripMenuItem59.Name = "toolStripMenuItem59";
            this.toolStripMenuItem59.Text = "Insert Missing LDRs...";
            this.toolStripMenuItem59.Click += new System.EventHandler(this.toolStripMenuItem59_Click);
            // 
            // convertToDecimalDegreesToolStripMenuItem
            // 
            this.convertToDecimalDegreesToolStripMenuItem.Name = "convertToDecimalDegreesToolStripMenuItem";
            this.convertToDecimalDegreesToolStripMenuItem.Text = "Convert to Decimal Degrees...";
            this.convertToDecimalDegreesToolStripMenuItem.Click += new System.EventHandler(this.convertToDecimalDegreesToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // mnuToolsDedup
            // 
            this.mnuToolsDedup.Name = "mnuToolsDedup";
            this.mnuToolsDedup.Text = "Deduplicate Records...";
            this.mnuToolsDedup.Click += new System.EventHandler(this.mnuToolsDedup_Click);
            // 
            // mnuToolsCluster
            // 
            this.mnuToolsCluster.Name = "mnuToolsCluster";
            this.mnuToolsCluster.Text = "Clustering Tools...";
            this.mnuToolsCluster.Click += new System.EventHandler(this.mnuToolsCluster_Click);
            // 
            // buildLinkedRecordsToolStripMenuItem
            // 
            this.buildLinkedRecordsToolStripMenuItem.Name = "buildLinkedRecordsToolStripMenuItem";
            this.buildLinkedRecordsToolStripMenuItem.Text = "Build Linked Records...";
            this.buildLinkedRecordsToolStripMenuItem.Click += new System.EventHandler(this.buildLinkedRecordsToolStripMenuItem_Click);
            // 
            // validateHeadingsToolStripMenuItem
            // 
            this.validateHeadingsToolStripMenuItem.Name = "validateHeadingsToolStripMenuItem";
            this.validateHeadingsToolStripMenuItem.Text = "Validate Headings...";
            this.validateHeadingsToolStripMenuItem.Click += new System.EventHandler(this.validateHeadingsToolStripMenuItem_Click);
            // 
            // generateCuttersToolStripMenuItem
            // 
            this.generateCuttersToolStripMenuItem.Name = "generateCuttersToolStripMenuItem";
            this.generateCuttersToolStripMenuItem.Text = "Generate LC Cutters...";
            this.generateCuttersToolStripMenuItem.Click += new System.EventHandler(this.generateCuttersToolStripMenuItem_Click);
            // 
            // sanbornTable3CuttersToolStripMenuItem
            // 
            this.sanbornTable3CuttersToolStripMenuItem.Name = "sanbornTable3CuttersToolStripMenuItem";
            this.sanbornTable3CuttersToolStripMenuItem.Text = "Generate Sanborn Table 3 Cutters...";
            this.sanbornTable3CuttersToolStripMenuItem.Click += new System.EventHandler(this.sanbornTable3CuttersToolStripMenuItem_Click);
            // 
            // mnuToolsCallNum
            // 
            this.mnuToolsCallNum.Name = "mnuToolsCallNum";
            this.mnuToolsCallNum.Text = "Generate Call Numbers...";
            this.mnuToolsCallNum.Click += new System.EventHandler(this.mnuToolsCallNum_Click);
            // 
            // mnuToolsExpressionStore
            // 
            this.mnuToolsExpressionStore.Name = "mnuToolsExpressionStore";
            this.mnuToolsExpressionStore.Text = "Expression Store...";
            this.mnuToolsExpressionStore.Click += new System.EventHandler(this.mnuToolsExpressionStore_Click);
            // 
            // mnuToolsCalculator
            // 
            this.mnuToolsCalculator.Name = "mnuToolsCalculator";
            this.mnuToolsCalculator.Text = "Catalog Calculator...";
            this.mnuToolsCalculator.Click += new System.EventHandler(this.mnuToolsCalculator_Click);
            // 
            // MnuAutomationPowershell
            // 
            this.MnuAutomationPowershell.Name = "MnuAutomationPowershell";
            this.MnuAutomationPowershell.Text = "Run PowerShell Script...";
            this.MnuAutomationPowershell.Click += new System.EventHandler(this.MnuAutomationPowershell_Click);
            // 
            // viewInAHexEditorToolStripMenuItem
            // 
            this.viewInAHexEditorToolStripMenuItem.Name = "viewInAHexEditorToolStripMenuItem";
            this.viewInAHexEditorToolStripMenuItem.Text = "View in a Hex Editor...";
            this.viewInAHexEditorToolStripMenuItem.Click += new System.EventHandler(this.viewInAHexEditorToolStripMenuItem_Click);
            // 
            // openRefineToolStripMenuItem
            // 
            this.openRefineToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openRefineExport,
            this.openRefineImport});
            this.openRefineToolStripMenuItem.Name = "openRefineToolStripMenuItem";
            this.openRefineToolStripMenuItem.Text = "OpenRefine";
            // 
            // openRefineExport
            // 
            this.openRefineExport.Name = "openRefineExport";
            this.openRefineExport.Text = "Export...";
            this.openRefineExport.Click += new System.EventHandler(this.openRefineExport_Click);
            // 
            // openRefineImport
            // 
            this.openRefineImport.Name = "openRefineImport";
            this.openRefineImport.Text = "Import...";
            this.openRefineImport.Click += new System.EventHandler(this.openRefineImport_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // mnuToolsEditConstant
            // 
            this.mnuToolsEditConstant.Name = "mnuToolsEditConstant";
            this.mnuToolsEditConstant.Text = "Edit Constant Data...";
            this.mnuToolsEditConstant.Click += new System.EventHandler(this.mnuToolsEditConstant_Click);
            // 
            // mnuToolsConstants
            // 
            this.mnuToolsConstants.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConstant1,
            this.mnuConstant2,
            this.mnuConstant3,
            this.mnuConstant4,
            this.mnuConstant5,
            this.mnuConstant6,
            this.mnuConstant7,
            this.mnuConstant8,
            this.mnuConstant9,
            this.mnuConstant10});
            this.mnuToolsConstants.Name = "mnuToolsConstants";
            this.mnuToolsConstants.Text = "Insert Constant Data";
            // 
            // mnuConstant1
            // 
            this.mnuConstant1.Name = "mnuConstant1";
            this.mnuConstant1.Text = "1) Undefined String";
            this.mnuConstant1.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F1;
            this.mnuConstant1.Click += new System.EventHandler(this.mnuConstant1_Click);
            // 
            // mnuConstant2
            // 
            this.mnuConstant2.Name = "mnuConstant2";
            this.mnuConstant2.Text = "2) Undefined String";
            this.mnuConstant2.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F2;
            this.mnuConstant2.Click += new System.EventHandler(this.mnuConstant2_Click);
            // 
            // mnuConstant3
            // 
            this.mnuConstant3.Name = "mnuConstant3";
            this.mnuConstant3.Text = "3) Undefined String";
            this.mnuConstant3.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F3;
            this.mnuConstant3.Click += new System.EventHandler(this.mnuConstant3_Click);
            // 
            // mnuConstant4
            // 
            this.mnuConstant4.Name = "mnuConstant4";
            this.mnuConstant4.Text = "4) Undefined String";
            this.mnuConstant4.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F4;
            this.mnuConstant4.Click += new System.EventHandler(this.mnuConstant4_Click);
            // 
            // mnuConstant5
            // 
            this.mnuConstant5.Name = "mnuConstant5";
            this.mnuConstant5.Text = "5) Undefined String";
            this.mnuConstant5.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F5;
            this.mnuConstant5.Click += new System.EventHandler(this.mnuConstant5_Click);
            // 
            // mnuConstant6
            // 
            this.mnuConstant6.Name = "mnuConstant6";
            this.mnuConstant6.Text = "6) Undefined String";
            this.mnuConstant6.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F6;
            this.mnuConstant6.Click += new System.EventHandler(this.mnuConstant6_Click);
            // 
            // mnuConstant7
            // 
            this.mnuConstant7.Name = "mnuConstant7";
            this.mnuConstant7.Text = "7) Undefined String";
            this.mnuConstant7.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F7;
            this.mnuConstant7.Click += new System.EventHandler(this.mnuConstant7_Click);
            // 
            // mnuConstant8
            // 
            this.mnuConstant8.Name = "mnuConstant8";
            this.mnuConstant8.Text = "8) Undefined String";
            this.mnuConstant8.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F8;
            this.mnuConstant8.Click += new System.EventHandler(this.mnuConstant8_Click);
            // 
            // mnuConstant9
            // 
            this.mnuConstant9.Name = "mnuConstant9";
            this.mnuConstant9.Text = "9) Undefined String";
            this.mnuConstant9.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F9;
            this.mnuConstant9.Click += new System.EventHandler(this.mnuConstant9_Click);
            // 
            // mnuConstant10
            // 
            this.mnuConstant10.Name = "mnuConstant10";
            this.mnuConstant10.Text = "10) Undefined String";
            this.mnuConstant10.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F10;
            this.mnuConstant10.Click += new System.EventHandler(this.mnuConstant10_Click);
            // 
            // mnuToolsAssignedTasks
            // 
            this.mnuToolsAssignedTasks.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDefTask,
            this.task1,
            this.task2,
            this.task3,
            this.task4,
            this.task5,
            this.task6,
            this.task7,
            this.task8,
            this.task9,
            this.task10,
            this.task11,
            this.task12,
            this.task13,
            this.task14,
            this.task15,
            this.task16,
            this.task17,
            this.task18,
            this.task19,
            this.task20});
            this.mnuToolsAssignedTasks.Name = "mnuToolsAssignedTasks";
            this.mnuToolsAssignedTasks.Text = "Assigned Tasks";
            // 
            // mnuDefTask
            // 
            this.mnuDefTask.Name = "mnuDefTask";
            this.mnuDefTask.Text = "Tasks";
            // 
            // task1
            // 
            this.task1.Name = "task1";
            this.task1.Text = "1) Undefined Task";
            this.task1.Click += new System.EventHandler(this.task1_Click);
            // 
            // task2
            // 
            this.task2.Name = "task2";
            this.task2.Text = "2) Undefined Task";
            this.task2.Click += new System.EventHandler(this.task2_Click);
            // 
            // task3
            // 
            this.task3.Name = "task3";
            this.task3.Text = "3) Undefined Task";
            this.task3.Click += new System.EventHandler(this.task3_Click);
            // 
            // task4
            // 
            this.task4.Name = "task4";
            this.task4.Text = "4) Undefined Task";
            this.task4.Click += new System.EventHandler(this.task4_Click);
            // 
            // task5
            // 
            this.task5.Name = "task5";
            this.task5.Text = "5) Undefined Task";
            this.task5.Click += new System.EventHandler(this.task5_Click);
            // 
            // task6
            // 
            this.task6.Name = "task6";
            this.task6.Text = "6) Undefined Task";
            this.task6.Click += new System.EventHandler(this.task6_Click);
            // 
            // task7
            // 
            this.task7.Name = "task7";
            this.task7.Text = "7) Undefined Task";
            this.task7.Click += new System.EventHandler(this.task7_Click);
            // 
            // task8
            // 
            this.task8.Name = "task8";
            this.task8.Text = "8) Undefined Task";
            this.task8.Click += new System.EventHandler(this.task8_Click);
            // 
            // task9
            // 
            this.task9.Name = "task9";
            this.task9.Text = "9) Undefined Task";
            this.task9.Click += new System.EventHandler(this.task9_Click);
            // 
            // task10
            // 
            this.task10.Name = "task10";
            this.task10.Text = "10) Undefined Task";
            this.task10.Click += new System.EventHandler(this.task10_Click);
            // 
            // task11
            // 
            this.task11.Name = "task11";
            this.task11.Text = "11) Undefined Task";
            this.task11.Click += new System.EventHandler(this.task11_Click);
            // 
            // task12
            // 
            this.task12.Name = "task12";
            this.task12.Text = "12) Undefined Task";
            this.task12.Click += new System.EventHandler(this.task12_Click);
            // 
            // task13
            // 
            this.task13.Name = "task13";
            this.task13.Text = "13) Undefined Task";
            this.task13.Click += new System.EventHandler(this.task13_Click);
            // 
            // task14
            // 
            this.task14.Name = "task14";
            this.task14.Text = "14) Undefined Task";
            this.task14.Click += new System.EventHandler(this.task14_Click);
            // 
            // task15
            // 
            this.task15.Name = "task15";
            this.task15.Text = "15) Undefined Task";
            this.task15.Click += new System.EventHandler(this.task15_Click);
            // 
            // task16
            // 
            this.task16.Name = "task16";
            this.task16.Text = "16) Undefined Task";
            this.task16.Click += new System.EventHandler(this.task16_Click);
            // 
            // task17
            // 
            this.task17.Name = "task17";
            this.task17.Text = "17) Undefined Task";
            this.task17.Click += new System.EventHandler(this.task17_Click);
            // 
            // task18
            // 
            this.task18.Name = "task18";
            this.task18.Text = "18) Undefined Task";
            this.task18.Click += new System.EventHandler(this.task18_Click);
            // 
            // task19
            // 
            this.task19.Name = "task19";
            this.task19.Text = "19) Undefined Task";
            this.task19.Click += new System.EventHandler(this.task19_Click);
            // 
            // task20
            // 
            this.task20.Name = "task20";
            this.task20.Text = "20) Undefined Task";
            this.task20.Click += new System.EventHandler(this.task20_Click);
            // 
            // mnutoolmanageAutomate
            // 
            this.mnutoolmanageAutomate.Name = "mnutoolmanageAutomate";
            this.mnutoolmanageAutomate.Text = "Manage Tasks...";
            this.mnutoolmanageAutomate.Click += new System.EventHandler(this.mnutoolmanageAutomate_Click);
            // 
            // mnuToolsCMacros
            // 
            this.mnuToolsCMacros.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.macro1,
            this.macro2,
            this.macro3,
            this.macro4,
            this.macro5,
            this.macro6,
            this.macro7,
            this.macro8,
            this.macro9,
            this.macro10});
            this.mnuToolsCMacros.Name = "mnuToolsCMacros";
            this.mnuToolsCMacros.Text = "Macros";
            this.mnuToolsCMacros.Click += new System.EventHandler(this.mnuToolsCMacros_Click);
            // 
            // macro1
            // 
            this.macro1.Name = "macro1";
            this.macro1.Text = "1) Undefined Macro";
            // 
            // macro2
            // 
            this.macro2.Name = "macro2";
            this.macro2.Text = "2) Undefined Macro";
            // 
            // macro3
            // 
            this.macro3.Name = "macro3";
            this.macro3.Text = "3) Undefined Macro";
            // 
            // macro4
            // 
            this.macro4.Name = "macro4";
            this.macro4.Text = "4) Undefined Macro";
            // 
            // macro5
            // 
            this.macro5.Name = "macro5";
            this.macro5.Text = "5) Undefined Macro";
            // 
            // macro6
            // 
            this.macro6.Name = "macro6";
            this.macro6.Text = "6) Undefined Macro";
            // 
            // macro7
            // 
            this.macro7.Name = "macro7";
            this.macro7.Text = "7) Undefined Macro";
            // 
            // macro8
            // 
            this.macro8.Name = "macro8";
            this.macro8.Text = "8) Undefined Macro";
            // 
            // macro9
            // 
            this.macro9.Name = "macro9";
            this.macro9.Text = "9) Undefined Macro";
            // 
            // macro10
            // 
            this.macro10.Name = "macro10";
            this.macro10.Text = "10) Undefined Macro";
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // mnuToolsValidate
            // 
            this.mnuToolsValidate.Name = "mnuToolsValidate";
            this.mnuToolsValidate.Text = "Validate Records...";
            this.mnuToolsValidate.Click += new System.EventHandler(this.mnuToolsValidate_Click);
            // 
            // mnuToolsOAI
            // 
            this.mnuToolsOAI.Name = "mnuToolsOAI";
            this.mnuToolsOAI.Text = "OAI Harvester...";
            this.mnuToolsOAI.Click += new System.EventHandler(this.mnuToolsOAI_Click);
            // 
            // mnuToolsOptions
            // 
            this.mnuToolsOptions.Name = "mnuToolsOptions";
            this.mnuToolsOptions.Text = "Preferences...";
            this.mnuToolsOptions.Click += new System.EventHandler(this.mnuToolsOptions_Click);
            // 
            // pluginsToolStripMenuItem
            // 
            this.pluginsToolStripMenuItem.Name = "pluginsToolStripMenuItem";
            this.pluginsToolStripMenuItem.Text = "Plugins";
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            // 
            // mnuToolsZ3950
            // 
            this.mnuToolsZ3950.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.marcEditZ3950SRUClientToolStripMenuItem,
            this.importRecordToolStripMenuItem,
            this.uploadEditedRecordToolStripMenuItem,
            this.toolz3950delete,
            this.z3950UpdateHoldingsToolStripMenuItem});
            this.mnuToolsZ3950.Name = "mnuToolsZ3950";
            this.mnuToolsZ3950.Text = "Z39.50/SRU";
            this.mnuToolsZ3950.Click += new System.EventHandler(this.mnuToolsZ3950_Click);
            // 
            // marcEditZ3950SRUClientToolStripMenuItem
            // 
            this.marcEditZ3950SRUClientToolStripMenuItem.Name = "marcEditZ3950SRUClientToolStripMenuItem";
            this.marcEditZ3950SRUClientToolStripMenuItem.Text = "Z39.50/SRU Client...";
            this.marcEditZ3950SRUClientToolStripMenuItem.Click += new System.EventHandler(this.marcEditZ3950SRUClientToolStripMenuItem_Click);
            // 
            // importRecordToolStripMenuItem
            // 
            this.importRecordToolStripMenuItem.Name = "importRecordToolStripMenuItem";
            this.importRecordToolStripMenuItem.Text = "Import Record...";
            this.importRecordToolStripMenuItem.Click += new System.EventHandler(this.importRecordToolStripMenuItem_Click);
            // 
            // uploadEditedRecordToolStripMenuItem
            // 
            this.uploadEditedRecordToolStripMenuItem.Name = "uploadEditedRecordToolStripMenuItem";
            this.uploadEditedRecordToolStripMenuItem.Text = "Upload Edited Record";
            this.uploadEditedRecordToolStripMenuItem.Click += new System.EventHandler(this.uploadEditedRecordToolStripMenuItem_Click);
            // 
            // toolz3950delete
            // 
            this.toolz3950delete.Name = "toolz3950delete";
            this.toolz3950delete.Text = "Delete Record";
            this.toolz3950delete.Click += new System.EventHandler(this.toolz3950delete_Click);
            // 
            // z3950UpdateHoldingsToolStripMenuItem
            // 
            this.z3950UpdateHoldingsToolStripMenuItem.Name = "z3950UpdateHoldingsToolStripMenuItem";
            this.z3950UpdateHoldingsToolStripMenuItem.Text = "Update Holdings";
            this.z3950UpdateHoldingsToolStripMenuItem.Click += new System.EventHandler(this.z3950UpdateHoldingsToolStripMenuItem_Click);
            // 
            // mnuOCLC
            // 
            this.mnuOCLC.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem31,
            this.createUpdateToolStripMenuItem,
            this.mnuOCLCLocalBibData,
            this.deleteHoldingsToolStripMenuItem,
            this.validateRecordsToolStripMenuItem});
            this.mnuOCLC.Name = "mnuOCLC";
            this.mnuOCLC.Text = "OCLC";
            // 
            // toolStripMenuItem31
            // 
            this.toolStripMenuItem31.Name = "toolStripMenuItem31";
            this.toolStripMenuItem31.Text = "Search WorldCat...";
            this.toolStripMenuItem31.Click += new System.EventHandler(this.toolStripMenuItem31_Click);
            // 
            // createUpdateToolStripMenuItem
            // 
            this.createUpdateToolStripMenuItem.Name = "createUpdateToolStripMenuItem";
            this.createUpdateToolStripMenuItem.Text = "Create/Update Records...";
            this.createUpdateToolStripMenuItem.Click += new System.EventHandler(this.createUpdateToolStripMenuItem_Click);
            // 
            // mnuOCLCLocalBibData
            // 
            this.mnuOCLCLocalBibData.Name = "mnuOCLCLocalBibData";
            this.mnuOCLCLocalBibData.Text = "Local Bib Data...";
            this.mnuOCLCLocalBibData.Click += new System.EventHandler(this.mnuOCLCLocalBibData_Click);
            // 
            // deleteHoldingsToolStripMenuItem
            // 
            this.deleteHoldingsToolStripMenuItem.Name = "deleteHoldingsToolStripMenuItem";
            this.deleteHoldingsToolStripMenuItem.Text = "Delete Holdings...";
            this.deleteHoldingsToolStripMenuItem.Click += new System.EventHandler(this.deleteHoldingsToolStripMenuItem_Click);
            // 
            // validateRecordsToolStripMenuItem
            // 
            this.validateRecordsToolStripMenuItem.Name = "validateRecordsToolStripMenuItem";
            this.validateRecordsToolStripMenuItem.Text = "Validate Records...";
            this.validateRecordsToolStripMenuItem.Click += new System.EventHandler(this.validateRecordsToolStripMenuItem_Click);
            // 
            // mnu_ILS
            // 
            this.mnu_ILS.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateCreateToolStripMenuItem,
            this.mnu_ils_search,
            this.processSettingsToolStripMenuItem});
            this.mnu_ILS.Name = "mnu_ILS";
            this.mnu_ILS.Text = "ILS";
            this.mnu_ILS.Visible = false;
            // 
            // updateCreateToolStripMenuItem
            // 
            this.updateCreateToolStripMenuItem.Name = "updateCreateToolStripMenuItem";
            this.updateCreateToolStripMenuItem.Text = "Update/Create Records";
            this.updateCreateToolStripMenuItem.Click += new System.EventHandler(this.updateCreateToolStripMenuItem_Click);
            // 
            // mnu_ils_search
            // 
            this.mnu_ils_search.Name = "mnu_ils_search";
            this.mnu_ils_search.Text = "Search";
            this.mnu_ils_search.Click += new System.EventHandler(this.mnu_ils_search_Click);
            // 
            // processSettingsToolStripMenuItem
            // 
            this.processSettingsToolStripMenuItem.Name = "processSettingsToolStripMenuItem";
            this.processSettingsToolStripMenuItem.Text = "Processing Settings...";
            this.processSettingsToolStripMenuItem.Click += new System.EventHandler(this.processSettingsToolStripMenuItem_Click);
            // 
            // mnuReports
            // 
            this.mnuReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReportsField,
            this.mnuReportsValidate,
            this.mnuReportsCustom,
            this.generateReportToolStripMenuItem,
            this.mnuReportsLogs,
            this.packageFilesForDebuggingToolStripMenuItem,
            this.serviceStatusToolStripMenuItem});
            this.mnuReports.Name = "mnuReports";
            this.mnuReports.Text = "&Reports";
            // 
            // mnuReportsField
            // 
            this.mnuReportsField.Name = "mnuReportsField";
            this.mnuReportsField.Text = "Field Count";
            this.mnuReportsField.Click += new System.EventHandler(this.mnuReportsField_Click);
            // 
            // mnuReportsValidate
            // 
            this.mnuReportsValidate.Name = "mnuReportsValidate";
            this.mnuReportsValidate.Text = "Validate Records";
            this.mnuReportsValidate.Click += new System.EventHandler(this.mnuReportsValidate_Click);
            // 
            // mnuReportsCustom
            // 
            this.mnuReportsCustom.Name = "mnuReportsCustom";
            this.mnuReportsCustom.Text = "Custom Report...";
            this.mnuReportsCustom.Click += new System.EventHandler(this.mnuReportsCustom_Click);
            // 
            // generateReportToolStripMenuItem
            // 
            this.generateReportToolStripMenuItem.Name = "generateReportToolStripMenuItem";
            this.generateReportToolStripMenuItem.Text = "Material Type Report";
            this.generateReportToolStripMenuItem.Click += new System.EventHandler(this.generateReportToolStripMenuItem_Click);
            // 
            // mnuReportsLogs
            // 
            this.mnuReportsLogs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewCurrentLogFileToolStripMenuItem,
            this.viewAllLogFilesToolStripMenuItem,
            this.deleteLogFilesToolStripMenuItem,
            this.advancedLogManagmentToolStripMenuItem});
            this.mnuReportsLogs.Name = "mnuReportsLogs";
            this.mnuReportsLogs.Text = "Logs";
            // 
            // viewCurrentLogFileToolStripMenuItem
            // 
            this.viewCurrentLogFileToolStripMenuItem.Name = "viewCurrentLogFileToolStripMenuItem";
            this.viewCurrentLogFileToolStripMenuItem.Text = "View Current Log File";
            this.viewCurrentLogFileToolStripMenuItem.Click += new System.EventHandler(this.viewCurrentLogFileToolStripMenuItem_Click);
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
            // advancedLogManagmentToolStripMenuItem
            // 
            this.advancedLogManagmentToolStripMenuItem.Name = "advancedLogManagmentToolStripMenuItem";
            this.advancedLogManagmentToolStripMenuItem.Text = "Log Manager...";
            this.advancedLogManagmentToolStripMenuItem.Click += new System.EventHandler(this.advancedLogManagmentToolStripMenuItem_Click);
            // 
            // packageFilesForDebuggingToolStripMenuItem
            // 
            this.packageFilesForDebuggingToolStripMenuItem.Name = "packageFilesForDebuggingToolStripMenuItem";
            this.packageFilesForDebuggingToolStripMenuItem.Text = "Package Files for Debugging";
            this.packageFilesForDebuggingToolStripMenuItem.Click += new System.EventHandler(this.packageFilesForDebuggingToolStripMenuItem_Click);
            // 
            // serviceStatusToolStripMenuItem
            // 
            this.serviceStatusToolStripMenuItem.Name = "serviceStatusToolStripMenuItem";
            this.serviceStatusToolStripMenuItem.Text = "Linked Data Service Status";
            this.serviceStatusToolStripMenuItem.Click += new System.EventHandler(this.serviceStatusToolStripMenuItem_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuContextHelp,
            this.private_place_holder,
            this.mnuHelpRDAToolkit,
            this.clearEditReplaceHistoryToolStripMenuItem});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Text = "&Help";
            // 
            // mnuContextHelp
            // 
            this.mnuContextHelp.Name = "mnuContextHelp";
            this.mnuContextHelp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mnuContextHelp_KeyDown);
            this.mnuContextHelp.TextChanged += new System.EventHandler(this.mnuContextHelp_TextChanged);
            // 
            // private_place_holder
            // 
            this.private_place_holder.Name = "private_place_holder";
            this.private_place_holder.Text = "Search Results";
            this.private_place_holder.Visible = false;
            // 
            // mnuHelpRDAToolkit
            // 
            this.mnuHelpRDAToolkit.Name = "mnuHelpRDAToolkit";
            this.mnuHelpRDAToolkit.Text = "RDA Toolkit";
            this.mnuHelpRDAToolkit.Click += new System.EventHandler(this.mnuHelpRDAToolkit_Click);
            // 
            // clearEditReplaceHistoryToolStripMenuItem
            // 
            this.clearEditReplaceHistoryToolStripMenuItem.Name = "clearEditReplaceHistoryToolStripMenuItem";
            this.clearEditReplaceHistoryToolStripMenuItem.Text = "Clear Find/Replace History";
            this.clearEditReplaceHistoryToolStripMenuItem.Click += new System.EventHandler(this.clearEditReplaceHistoryToolStripMenuItem_Click);
            // 
            // cEditMenu
            // 
            this.cEditMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.clearToolStripMenuItem,
            this.toolStripSeparator16,
            this.findToolStripMenuItem,
            this.replaceToolStripMenuItem,
            this.toolStripSeparator17,
            this.toolStripMenuItem57,
            this.toolStripMenuItem58,
            this.ContextAuthoritySubject,
            this.ContextAuthorityName,
            this.cTransliterate});
            this.cEditMenu.Name = "cEditMenu";
            this.cEditMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cEditMenu_Opening);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Text = "Delete";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            this.findToolStripMenuItem.Text = "Find...";
            this.findToolStripMenuItem.Click += new System.EventHandler(this.findToolStripMenuItem_Click);
            // 
            // replaceToolStripMenuItem
            // 
            this.replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
            this.replaceToolStripMenuItem.Text = "Replace...";
            this.replaceToolStripMenuItem.Click += new System.EventHandler(this.replaceToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            // 
            // toolStripMenuItem57
            // 
            this.toolStripMenuItem57.Name = "toolStripMenuItem57";
            this.toolStripMenuItem57.Text = "Edit 006";
            this.toolStripMenuItem57.Click += new System.EventHandler(this.toolStripMenuItem57_Click);
            // 
            // toolStripMenuItem58
            // 
            this.toolStripMenuItem58.Name = "toolStripMenuItem58";
            this.toolStripMenuItem58.Text = "Edit 008";
            this.toolStripMenuItem58.Click += new System.EventHandler(this.toolStripMenuItem58_Click);
            // 
            // ContextAuthoritySubject
            // 
            this.ContextAuthoritySubject.Name = "ContextAuthoritySubject";
            this.ContextAuthoritySubject.Text = "New Authority Record: Subject";
            this.ContextAuthoritySubject.Click += new System.EventHandler(this.ContextAuthoritySubject_Click);
            // 
            // ContextAuthorityName
            // 
            this.ContextAuthorityName.Name = "ContextAuthorityName";
            this.ContextAuthorityName.Text = "New Authority Record: Name";
            this.ContextAuthorityName.Click += new System.EventHandler(this.ContextAuthorityName_Click);
            // 
            // cTransliterate
            // 
            this.cTransliterate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toArabicToolStripMenuItem1,
            this.fromArabicToolStripMenuItem1,
            this.toRussianToolStripMenuItem1,
            this.fromRussianToolStripMenuItem1,
            this.toUkrainianToolStripMenuItem1,
            this.fromUkrainianToolStripMenuItem1,
            this.toBelorussianToolStripMenuItem1,
            this.fromBelorussianToolStripMenuItem1});
            this.cTransliterate.Name = "cTransliterate";
            this.cTransliterate.Text = "Transliterate to Clipboard";
            // 
            // toArabicToolStripMenuItem1
            // 
            this.toArabicToolStripMenuItem1.Name = "toArabicToolStripMenuItem1";
            this.toArabicToolStripMenuItem1.Text = "To Arabic";
            this.toArabicToolStripMenuItem1.Click += new System.EventHandler(this.toArabicToolStripMenuItem1_Click);
            // 
            // fromArabicToolStripMenuItem1
            // 
            this.fromArabicToolStripMenuItem1.Name = "fromArabicToolStripMenuItem1";
            this.fromArabicToolStripMenuItem1.Text = "From Arabic";
            this.fromArabicToolStripMenuItem1.Click += new System.EventHandler(this.fromArabicToolStripMenuItem1_Click);
            // 
            // toRussianToolStripMenuItem1
            // 
            this.toRussianToolStripMenuItem1.Name = "toRussianToolStripMenuItem1";
            this.toRussianToolStripMenuItem1.Text = "To Russian";
            this.toRussianToolStripMenuItem1.Click += new System.EventHandler(this.toRussianToolStripMenuItem1_Click);
            // 
            // fromRussianToolStripMenuItem1
            // 
            this.fromRussianToolStripMenuItem1.Name = "fromRussianToolStripMenuItem1";
            this.fromRussianToolStripMenuItem1.Text = "From Russian";
            this.fromRussianToolStripMenuItem1.Click += new System.EventHandler(this.fromRussianToolStripMenuItem1_Click);
            // 
            // toUkrainianToolStripMenuItem1
            // 
            this.toUkrainianToolStripMenuItem1.Name = "toUkrainianToolStripMenuItem1";
            this.toUkrainianToolStripMenuItem1.Text = "To Ukrainian";
            this.toUkrainianToolStripMenuItem1.Click += new System.EventHandler(this.toUkrainianToolStripMenuItem1_Click);
            // 
            // fromUkrainianToolStripMenuItem1
            // 
            this.fromUkrainianToolStripMenuItem1.Name = "fromUkrainianToolStripMenuItem1";
            this.fromUkrainianToolStripMenuItem1.Text = "From Ukrainian";
            this.fromUkrainianToolStripMenuItem1.Click += new System.EventHandler(this.fromUkrainianToolStripMenuItem1_Click);
            // 
            // toBelorussianToolStripMenuItem1
            // 
            this.toBelorussianToolStripMenuItem1.Name = "toBelorussianToolStripMenuItem1";
            this.toBelorussianToolStripMenuItem1.Text = "To Belorussian";
            this.toBelorussianToolStripMenuItem1.Click += new System.EventHandler(this.toBelorussianToolStripMenuItem1_Click);
            // 
            // fromBelorussianToolStripMenuItem1
            // 
            this.fromBelorussianToolStripMenuItem1.Name = "fromBelorussianToolStripMenuItem1";
            this.fromBelorussianToolStripMenuItem1.Text = "From Belorussian";
            this.fromBelorussianToolStripMenuItem1.Click += new System.EventHandler(this.fromBelorussianToolStripMenuItem1_Click);
            // 
            // tmp_strip
            // 
            this.tmp_strip.Name = "tmp_strip";
            this.tmp_strip.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.tmp_strip_Closed);
            // 
            // tbar1
            // 
            this.tbar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbNew,
            this.tbCut,
            this.tbCopy,
            this.tbDelete,
            this.toolbar_atompublish,
            this.toolStripEncoding});
            this.tbar1.Name = "tbar1";
            this.tbar1.Location = new System.Drawing.Point(0, 24);
            this.tbar1.Size = new System.Drawing.Size(800, 25);
            // 
            // tbNew
            // 
            this.tbNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cBook,
            this.cSerial,
            this.cVisualMat,
            this.cMaps,
            this.cSoundRec,
            this.cScore,
            this.cElectMat,
            this.cMixedMat});
            this.tbNew.Name = "tbNew";
            this.tbNew.Text = "New";
            this.tbNew.ButtonClick += new System.EventHandler(this.tbNew_ButtonClick);
            // 
            // cBook
            // 
            this.cBook.Name = "cBook";
            this.cBook.Text = "Book";
            this.cBook.Click += new System.EventHandler(this.cBook_Click);
            // 
            // cSerial
            // 
            this.cSerial.Name = "cSerial";
            this.cSerial.Text = "Serial";
            this.cSerial.Click += new System.EventHandler(this.cSerial_Click);
            // 
            // cVisualMat
            // 
            this.cVisualMat.Name = "cVisualMat";
            this.cVisualMat.Text = "Visual Materials";
            this.cVisualMat.Click += new System.EventHandler(this.cVisualMat_Click);
            // 
            // cMaps
            // 
            this.cMaps.Name = "cMaps";
            this.cMaps.Text = "Maps";
            this.cMaps.Click += new System.EventHandler(this.cMaps_Click);
            // 
            // cSoundRec
            // 
            this.cSoundRec.Name = "cSoundRec";
            this.cSoundRec.Text = "Sound Recording";
            this.cSoundRec.Click += new System.EventHandler(this.cSoundRec_Click);
            // 
            // cScore
            // 
            this.cScore.Name = "cScore";
            this.cScore.Text = "Score";
            this.cScore.Click += new System.EventHandler(this.cScore_Click);
            // 
            // cElectMat
            // 
            this.cElectMat.Name = "cElectMat";
            this.cElectMat.Text = "Electronic Resource";
            this.cElectMat.Click += new System.EventHandler(this.cElectMat_Click);
            // 
            // cMixedMat
            // 
            this.cMixedMat.Name = "cMixedMat";
            this.cMixedMat.Text = "Mixed Materials";
            this.cMixedMat.Click += new System.EventHandler(this.cMixedMat_Click);
            // 
            // tbCut
            // 
            this.tbCut.Name = "tbCut";
            this.tbCut.Text = "Cut";
            // 
            // tbCopy
            // 
            this.tbCopy.Name = "tbCopy";
            this.tbCopy.Text = "Copy";
            // 
            // tbDelete
            // 
            this.tbDelete.Name = "tbDelete";
            this.tbDelete.Text = "Delete";
            // 
            // toolbar_atompublish
            // 
            this.toolbar_atompublish.Name = "toolbar_atompublish";
            this.toolbar_atompublish.Text = "Publish";
            this.toolbar_atompublish.Click += new System.EventHandler(this.toolbar_atompublish_Click);
            this.toolbar_atompublish.Visible = false;
            // 
            // toolStripEncoding
            // 
            this.toolStripEncoding.Name = "toolStripEncoding";
            this.toolStripEncoding.SelectedIndexChanged += new System.EventHandler(this.toolStripEncoding_SelectedIndexChanged);
            this.toolStripEncoding.Items.AddRange(new object[] {
            "UTF8",
            "1252 (Western European)"});
            this.toolStripEncoding.Visible = false;
            // 
            // rtxt_Edit
            // 
            this.rtxt_Edit.Name = "rtxt_Edit";
            this.rtxt_Edit.ContextMenuStrip = this.cEditMenu;
            this.rtxt_Edit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtxt_Edit.AcceptsTab = true;
            this.rtxt_Edit.DetectUrls = false;
            this.rtxt_Edit.HideSelection = false;
            this.rtxt_Edit.Font = new System.Drawing.Font("Courier New", 10F);
            this.rtxt_Edit.Location = new System.Drawing.Point(0, 49);
            this.rtxt_Edit.Size = new System.Drawing.Size(800, 443);
            this.rtxt_Edit.TabIndex = 0;
            this.rtxt_Edit.Text = "";
            this.rtxt_Edit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rtxt_Edit_MouseMove);
            this.rtxt_Edit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtxt_Edit_KeyDown);
            this.rtxt_Edit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtxt_Edit_MouseDown);
            this.rtxt_Edit.DoubleClick += new System.EventHandler(this.rtxt_Edit_DoubleClick);
            this.rtxt_Edit.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rtxt_Edit_MouseClick);
            this.rtxt_Edit.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.rtxt_Edit_MouseDoubleClick);
            this.rtxt_Edit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rtxt_Edit_KeyUp);
            this.rtxt_Edit.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.rtxt_Edit_PreviewKeyDown);
            this.rtxt_Edit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rtxt_Edit_KeyPress);
            this.rtxt_Edit.SelectionChanged += new System.EventHandler(this.rtxt_Edit_SelectionChanged_1);
            this.rtxt_Edit.VScroll += new System.EventHandler(this.rtxt_Edit_VScroll);
            this.rtxt_Edit.FontChanged += new System.EventHandler(this.rtxt_Edit_FontChanged);
            this.rtxt_Edit.ImeModeChanged += new System.EventHandler(this.rtxt_Edit_ImeChange);
            this.rtxt_Edit.TextChanged += new System.EventHandler(this.rtxt_Edit_TextChanged);
            // 
            // LineNumberTextBox
            // 
            this.LineNumberTextBox.Name = "LineNumberTextBox";
            this.LineNumberTextBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.LineNumberTextBox.ReadOnly = true;
            this.LineNumberTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.LineNumberTextBox.Size = new System.Drawing.Size(40, 443);
            this.LineNumberTextBox.Visible = false;
            this.LineNumberTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LineNumberTextBox_MouseDown);
            // 
            // intellisense_list
            // 
            this.intellisense_list.Name = "intellisense_list";
            this.intellisense_list.Size = new System.Drawing.Size(200, 120);
            this.intellisense_list.Visible = false;
            this.intellisense_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.intellisense_list_KeyDown);
            this.intellisense_list.DoubleClick += new System.EventHandler(this.intellisense_list_DoubleClick);
            this.intellisense_list.SelectedIndexChanged += new System.EventHandler(this.intellisense_list_SelectedIndexChanged);
            // 
            // pPreview
            // 
            this.pPreview.Name = "pPreview";
            this.pPreview.Controls.Add(this.cmdlock);
            this.pPreview.Controls.Add(this.lb_bytes);
            this.pPreview.Controls.Add(this.lnkLoadAll);
            this.pPreview.Dock = System.Windows.Forms.DockStyle.Top;
            this.pPreview.Size = new System.Drawing.Size(800, 28);
            // 
            // cmdlock
            // 
            this.cmdlock.Name = "cmdlock";
            this.cmdlock.Location = new System.Drawing.Point(4, 4);
            this.cmdlock.Size = new System.Drawing.Size(20, 20);
            this.cmdlock.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // lb_bytes
            // 
            this.lb_bytes.Name = "lb_bytes";
            this.lb_bytes.AutoSize = true;
            this.lb_bytes.Location = new System.Drawing.Point(30, 7);
            // 
            // lnkLoadAll
            // 
            this.lnkLoadAll.Name = "lnkLoadAll";
            this.lnkLoadAll.AutoSize = true;
            this.lnkLoadAll.Location = new System.Drawing.Point(600, 7);
            this.lnkLoadAll.Text = "Load all records";
            this.lnkLoadAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLoadAll_LinkClicked);
            // 
            // groupBox1
            // 
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Controls.Add(this.btnFirst);
            this.groupBox1.Controls.Add(this.btnPre);
            this.groupBox1.Controls.Add(this.lblPage);
            this.groupBox1.Controls.Add(this.btnNext);
            this.groupBox1.Controls.Add(this.btnLast);
            this.groupBox1.Controls.Add(this.txtCPP);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Size = new System.Drawing.Size(800, 40);
            this.groupBox1.Visible = false;
            // 
            // btnFirst
            // 
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Location = new System.Drawing.Point(6, 12);
            this.btnFirst.Size = new System.Drawing.Size(40, 23);
            this.btnFirst.Text = "|<";
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnPre
            // 
            this.btnPre.Name = "btnPre";
            this.btnPre.Location = new System.Drawing.Point(50, 12);
            this.btnPre.Size = new System.Drawing.Size(40, 23);
            this.btnPre.Text = "<";
            this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
            // 
            // lblPage
            // 
            this.lblPage.Name = "lblPage";
            this.lblPage.AutoSize = true;
            this.lblPage.Location = new System.Drawing.Point(100, 17);
            // 
            // btnNext
            // 
            this.btnNext.Name = "btnNext";
            this.btnNext.Location = new System.Drawing.Point(220, 12);
            this.btnNext.Size = new System.Drawing.Size(40, 23);
            this.btnNext.Text = ">";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnLast
            // 
            this.btnLast.Name = "btnLast";
            this.btnLast.Location = new System.Drawing.Point(264, 12);
            this.btnLast.Size = new System.Drawing.Size(40, 23);
            this.btnLast.Text = ">|";
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // txtCPP
            // 
            this.txtCPP.Name = "txtCPP";
            this.txtCPP.Location = new System.Drawing.Point(320, 13);
            this.txtCPP.ReadOnly = true;
            this.txtCPP.Size = new System.Drawing.Size(80, 20);
            // 
            // lnkLoadAutoSave
            // 
            this.lnkLoadAutoSave.Name = "lnkLoadAutoSave";
            this.lnkLoadAutoSave.AutoSize = true;
            this.lnkLoadAutoSave.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lnkLoadAutoSave.Text = "Recover autosaved files";
            this.lnkLoadAutoSave.Visible = false;
            this.lnkLoadAutoSave.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLoadAutoSave_LinkClicked);
            // 
            // SBar1
            // 
            this.SBar1.Name = "SBar1";
            this.SBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.SBar1.Size = new System.Drawing.Size(800, 22);
            // 
            // timer_autosave
            // 
            this.timer_autosave.Interval = 300000;
            this.timer_autosave.Tick += new System.EventHandler(this.timer_autosave_Tick);
            // 
            // printDialog
            // 
            this.printDialog.AllowSomePages = true;
            this.printDialog.UseEXDialog = true;
            // 
            // meEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 556);
            this.Controls.Add(this.rtxt_Edit);
            this.Controls.Add(this.intellisense_list);
            this.Controls.Add(this.LineNumberTextBox);
            this.Controls.Add(this.pPreview);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lnkLoadAutoSave);
            this.Controls.Add(this.SBar1);
            this.Controls.Add(this.tbar1);
            this.Controls.Add(this.mnuObj);
            this.KeyPreview = true;
            this.MainMenuStrip = this.mnuObj;
            this.Name = "meEditor";
            this.Text = "MarcEditor";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.meEditor_Closing);
            this.Closed += new System.EventHandler(this.meEditor_Closed);
            this.Load += new System.EventHandler(this.meEditor_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.meEditor_KeyDown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.meEditor_FormClosed);
            this.Resize += new System.EventHandler(this.meEditor_Resize_1);
            this.mnuObj.ResumeLayout(false);
            this.mnuObj.PerformLayout();
            this.cEditMenu.ResumeLayout(false);
            this.tmp_strip.ResumeLayout(false);
            this.tbar1.ResumeLayout(false);
            this.tbar1.PerformLayout();
            this.pPreview.ResumeLayout(false);
            this.pPreview.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal RichEdit80 rtxt_Edit;
        private System.Windows.Forms.RichTextBox LineNumberTextBox;
        private System.Windows.Forms.ListBox intellisense_list;
        private System.Windows.Forms.Panel pPreview;
        private System.Windows.Forms.PictureBox cmdlock;
        private System.Windows.Forms.Label lb_bytes;
        private System.Windows.Forms.LinkLabel lnkLoadAll;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblPage;
        private System.Windows.Forms.TextBox txtCPP;
        private System.Windows.Forms.Button btnFirst;
        private System.Windows.Forms.Button btnPre;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnLast;
        private System.Windows.Forms.LinkLabel lnkLoadAutoSave;
        private System.Windows.Forms.StatusBar SBar1;
        private System.Windows.Forms.Timer timer_autosave;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.MenuStrip mnuObj;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNew;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNewDefault;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNewBook;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNewSerial;
        private System.Windows.Forms.ToolStripMenuItem mnuFileVisualMat;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNewMap;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNewSound;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNewScore;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNewER;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNewMix;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNewAuthoritySubject;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNewAuthorityName;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNewWindow;
        private System.Windows.Forms.ToolStripMenuItem menuItem17;
        private System.Windows.Forms.ToolStripMenuItem mnuFileOpen;
        private System.Windows.Forms.ToolStripMenuItem FileSelectIndividualMake;
        private System.Windows.Forms.ToolStripMenuItem menuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSave;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSaveAs;
        private System.Windows.Forms.ToolStripMenuItem mnuFileCompile;
        private System.Windows.Forms.ToolStripMenuItem recoverPreviousVersionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuFileClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuFilePrint;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem34;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnuFileRecent;
        private System.Windows.Forms.ToolStripMenuItem mnunone1;
        private System.Windows.Forms.ToolStripMenuItem mnunone2;
        private System.Windows.Forms.ToolStripMenuItem mnunone3;
        private System.Windows.Forms.ToolStripMenuItem mnunone4;
        private System.Windows.Forms.ToolStripMenuItem mnunone5;
        private System.Windows.Forms.ToolStripMenuItem mnunone6;
        private System.Windows.Forms.ToolStripMenuItem mnunone7;
        private System.Windows.Forms.ToolStripMenuItem mnunone8;
        private System.Windows.Forms.ToolStripMenuItem mnunone9;
        private System.Windows.Forms.ToolStripMenuItem mnunone10;
        private System.Windows.Forms.ToolStripMenuItem mnuFileClearList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mnuFileMain;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuEditUndo;
        private System.Windows.Forms.ToolStripMenuItem mnuEditRedo;
        private System.Windows.Forms.ToolStripMenuItem mnuEditSpecialUndo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCut;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuEditPaste;
        private System.Windows.Forms.ToolStripMenuItem mnuEditClear;
        private System.Windows.Forms.ToolStripMenuItem mnuEditSelectAll;
        private System.Windows.Forms.ToolStripMenuItem mnuEditDupLines;
        private System.Windows.Forms.ToolStripMenuItem strikeThroughToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem underlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem mnuEditFind;
        private System.Windows.Forms.ToolStripMenuItem mnuEditReplace;
        private System.Windows.Forms.ToolStripMenuItem mnuEditJumpTo;
        private System.Windows.Forms.ToolStripMenuItem jumpToPageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem mnuEditWrap;
        private System.Windows.Forms.ToolStripMenuItem mnuShowLineNumbers;
        private System.Windows.Forms.ToolStripMenuItem mnuEditRTL;
        private System.Windows.Forms.ToolStripMenuItem mnuFont;
        private System.Windows.Forms.ToolStripMenuItem mnuFontFont;
        private System.Windows.Forms.ToolStripMenuItem mnuFontColor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit006;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit006Edit;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit006Book;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit006Serial;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit006Map;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit006Sound;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit006Score;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit006ER;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit006Visual;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit006Mixed;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit008;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit008Edit;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit008Book;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit008Serial;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit008Map;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit008Sound;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit008Score;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit008ER;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit008Visual;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit008Mixed;
        private System.Windows.Forms.ToolStripMenuItem mnuEditALA;
        private System.Windows.Forms.ToolStripMenuItem mnuEditUTF8CharacterMap;
        private System.Windows.Forms.ToolStripMenuItem mnuEditConverttoUTF8;
        private System.Windows.Forms.ToolStripMenuItem mnuEditConvertoMarc8;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCase;
        private System.Windows.Forms.ToolStripMenuItem lowerCaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem upperCaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sentenceCaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem initialCaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem capitalizeInitialCharacterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuEditTransliterate;
        private System.Windows.Forms.ToolStripMenuItem toArabicToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromArabicToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toRussianToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromRussianToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toBulgarianToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromBulgarianToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toUkrainianToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromUkrainianToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromGreekToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem51;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem54;
        private System.Windows.Forms.ToolStripMenuItem internationalKeyboardKeystrokesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem mnuEditInfoOCLC;
        private System.Windows.Forms.ToolStripMenuItem mnuEditInfoLC;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsSort;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsSortRecords;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsSortbyTitle;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsSortAuthor;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsSortByCall;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsSortControl;
        private System.Windows.Forms.ToolStripMenuItem menuItem18;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsCustomSort;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsSortRecordOrderCustom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsEditField;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsAdd;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsSubfield;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsIndicator;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsSwap;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem26;
        private System.Windows.Forms.ToolStripMenuItem mnuFieldEditsBuildProxy;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsRDAHelpers;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsRemoveEmpty;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsLC;
        private System.Windows.Forms.ToolStripMenuItem mnuEditShortCuts;
        private System.Windows.Forms.ToolStripMenuItem mnuEditShortCutsMissingWord;
        private System.Windows.Forms.ToolStripMenuItem findRecordsMissingFieldToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem39;
        private System.Windows.Forms.ToolStripMenuItem mnuEditFindMaterial;
        private System.Windows.Forms.ToolStripMenuItem booksToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem32;
        private System.Windows.Forms.ToolStripMenuItem continuingResourcesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mapsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mixedMaterialsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scoresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem soundRecordingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visualMaterialsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem swapTitleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem33;
        private System.Windows.Forms.ToolStripMenuItem generatePairedISBN13ValuesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem validateISBNSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem validateISSNSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuEditShortcutFieldEditCleanSmartChars;
        private System.Windows.Forms.ToolStripMenuItem mnuEditShortCutFieldEditCleanISBDPunct;
        private System.Windows.Forms.ToolStripMenuItem replaceHTMLEntitiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem correctlcubrcubMnemonicErrorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeBlankLinesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem normalizeMicrolifRecordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem59;
        private System.Windows.Forms.ToolStripMenuItem convertToDecimalDegreesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsDedup;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsCluster;
        private System.Windows.Forms.ToolStripMenuItem buildLinkedRecordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem validateHeadingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generateCuttersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sanbornTable3CuttersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsCallNum;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsExpressionStore;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsCalculator;
        private System.Windows.Forms.ToolStripMenuItem MnuAutomationPowershell;
        private System.Windows.Forms.ToolStripMenuItem viewInAHexEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openRefineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openRefineExport;
        private System.Windows.Forms.ToolStripMenuItem openRefineImport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsEditConstant;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsConstants;
        private System.Windows.Forms.ToolStripMenuItem mnuConstant1;
        private System.Windows.Forms.ToolStripMenuItem mnuConstant2;
        private System.Windows.Forms.ToolStripMenuItem mnuConstant3;
        private System.Windows.Forms.ToolStripMenuItem mnuConstant4;
        private System.Windows.Forms.ToolStripMenuItem mnuConstant5;
        private System.Windows.Forms.ToolStripMenuItem mnuConstant6;
        private System.Windows.Forms.ToolStripMenuItem mnuConstant7;
        private System.Windows.Forms.ToolStripMenuItem mnuConstant8;
        private System.Windows.Forms.ToolStripMenuItem mnuConstant9;
        private System.Windows.Forms.ToolStripMenuItem mnuConstant10;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsAssignedTasks;
        private System.Windows.Forms.ToolStripMenuItem mnuDefTask;
        private System.Windows.Forms.ToolStripMenuItem task1;
        private System.Windows.Forms.ToolStripMenuItem task2;
        private System.Windows.Forms.ToolStripMenuItem task3;
        private System.Windows.Forms.ToolStripMenuItem task4;
        private System.Windows.Forms.ToolStripMenuItem task5;
        private System.Windows.Forms.ToolStripMenuItem task6;
        private System.Windows.Forms.ToolStripMenuItem task7;
        private System.Windows.Forms.ToolStripMenuItem task8;
        private System.Windows.Forms.ToolStripMenuItem task9;
        private System.Windows.Forms.ToolStripMenuItem task10;
        private System.Windows.Forms.ToolStripMenuItem task11;
        private System.Windows.Forms.ToolStripMenuItem task12;
        private System.Windows.Forms.ToolStripMenuItem task13;
        private System.Windows.Forms.ToolStripMenuItem task14;
        private System.Windows.Forms.ToolStripMenuItem task15;
        private System.Windows.Forms.ToolStripMenuItem task16;
        private System.Windows.Forms.ToolStripMenuItem task17;
        private System.Windows.Forms.ToolStripMenuItem task18;
        private System.Windows.Forms.ToolStripMenuItem task19;
        private System.Windows.Forms.ToolStripMenuItem task20;
        private System.Windows.Forms.ToolStripMenuItem mnutoolmanageAutomate;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsCMacros;
        private System.Windows.Forms.ToolStripMenuItem macro1;
        private System.Windows.Forms.ToolStripMenuItem macro2;
        private System.Windows.Forms.ToolStripMenuItem macro3;
        private System.Windows.Forms.ToolStripMenuItem macro4;
        private System.Windows.Forms.ToolStripMenuItem macro5;
        private System.Windows.Forms.ToolStripMenuItem macro6;
        private System.Windows.Forms.ToolStripMenuItem macro7;
        private System.Windows.Forms.ToolStripMenuItem macro8;
        private System.Windows.Forms.ToolStripMenuItem macro9;
        private System.Windows.Forms.ToolStripMenuItem macro10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsValidate;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsOAI;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsOptions;
        private System.Windows.Forms.ToolStripMenuItem pluginsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsZ3950;
        private System.Windows.Forms.ToolStripMenuItem marcEditZ3950SRUClientToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importRecordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uploadEditedRecordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolz3950delete;
        private System.Windows.Forms.ToolStripMenuItem z3950UpdateHoldingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuOCLC;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem31;
        private System.Windows.Forms.ToolStripMenuItem createUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuOCLCLocalBibData;
        private System.Windows.Forms.ToolStripMenuItem deleteHoldingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem validateRecordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnu_ILS;
        private System.Windows.Forms.ToolStripMenuItem updateCreateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnu_ils_search;
        private System.Windows.Forms.ToolStripMenuItem processSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuReports;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsField;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsValidate;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsCustom;
        private System.Windows.Forms.ToolStripMenuItem generateReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsLogs;
        private System.Windows.Forms.ToolStripMenuItem viewCurrentLogFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewAllLogFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteLogFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem advancedLogManagmentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem packageFilesForDebuggingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serviceStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripComboBox mnuContextHelp;
        private System.Windows.Forms.ToolStripMenuItem private_place_holder;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpRDAToolkit;
        private System.Windows.Forms.ToolStripMenuItem clearEditReplaceHistoryToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cEditMenu;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem findToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem replaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem57;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem58;
        private System.Windows.Forms.ToolStripMenuItem ContextAuthoritySubject;
        private System.Windows.Forms.ToolStripMenuItem ContextAuthorityName;
        private System.Windows.Forms.ToolStripMenuItem cTransliterate;
        private System.Windows.Forms.ToolStripMenuItem toArabicToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fromArabicToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toRussianToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fromRussianToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toUkrainianToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fromUkrainianToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toBelorussianToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fromBelorussianToolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip tmp_strip;
        private System.Windows.Forms.ToolStrip tbar1;
        private System.Windows.Forms.ToolStripSplitButton tbNew;
        private System.Windows.Forms.ToolStripMenuItem cBook;
        private System.Windows.Forms.ToolStripMenuItem cSerial;
        private System.Windows.Forms.ToolStripMenuItem cVisualMat;
        private System.Windows.Forms.ToolStripMenuItem cMaps;
        private System.Windows.Forms.ToolStripMenuItem cSoundRec;
        private System.Windows.Forms.ToolStripMenuItem cScore;
        private System.Windows.Forms.ToolStripMenuItem cElectMat;
        private System.Windows.Forms.ToolStripMenuItem cMixedMat;
        private System.Windows.Forms.ToolStripButton tbCut;
        private System.Windows.Forms.ToolStripButton tbCopy;
        private System.Windows.Forms.ToolStripButton tbDelete;
        private System.Windows.Forms.ToolStripButton toolbar_atompublish;
        private System.Windows.Forms.ToolStripComboBox toolStripEncoding;
    }
}
