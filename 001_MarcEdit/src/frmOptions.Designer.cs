namespace MarcEdit
{
    partial class frmOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public frmOptions()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flowNav = new System.Windows.Forms.FlowLayoutPanel();
            this.lnkMainWindow = new System.Windows.Forms.LinkLabel();
            this.lnkMarcEditor = new System.Windows.Forms.LinkLabel();
            this.lnkMarcEditorFont = new System.Windows.Forms.LinkLabel();
            this.LinkLabel2 = new System.Windows.Forms.LinkLabel();
            this.lnkLanguage = new System.Windows.Forms.LinkLabel();
            this.LnkApplicationFont = new System.Windows.Forms.LinkLabel();
            this.lnkExport = new System.Windows.Forms.LinkLabel();
            this.lnkMarcEngine = new System.Windows.Forms.LinkLabel();
            this.lnkOther = new System.Windows.Forms.LinkLabel();
            this.lnkFileAssociations = new System.Windows.Forms.LinkLabel();
            this.lnkFilePaths = new System.Windows.Forms.LinkLabel();
            this.lnkOCLCAPI = new System.Windows.Forms.LinkLabel();
            this.lnkILSIntegration = new System.Windows.Forms.LinkLabel();
            this.lnkUpdates = new System.Windows.Forms.LinkLabel();
            this.lnkWatcher = new System.Windows.Forms.LinkLabel();
            this.PMainWindow = new System.Windows.Forms.Panel();
            this.ckstart_delimited = new System.Windows.Forms.CheckBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.txtstart_Delimiter = new System.Windows.Forms.Label();
            this.ckstart_OpenRefine = new System.Windows.Forms.CheckBox();
            this.picstart_OpenRefine = new System.Windows.Forms.PictureBox();
            this.txtstart_OpenRefine = new System.Windows.Forms.Label();
            this.ckstart_Explorer = new System.Windows.Forms.CheckBox();
            this.pictstart_Explorer = new System.Windows.Forms.PictureBox();
            this.txtstart_Explorer = new System.Windows.Forms.Label();
            this.ckstart_Harvester = new System.Windows.Forms.CheckBox();
            this.pictstart_Harvester = new System.Windows.Forms.PictureBox();
            this.txtstart_Harvester = new System.Windows.Forms.Label();
            this.ckstart_Z3950 = new System.Windows.Forms.CheckBox();
            this.pictstart_Z3950 = new System.Windows.Forms.PictureBox();
            this.txtstart_Z3950 = new System.Windows.Forms.Label();
            this.ckstart_Join = new System.Windows.Forms.CheckBox();
            this.pictstart_Join = new System.Windows.Forms.PictureBox();
            this.txtstart_Join = new System.Windows.Forms.Label();
            this.ckstart_Split = new System.Windows.Forms.CheckBox();
            this.pictstart_Split = new System.Windows.Forms.PictureBox();
            this.txtstart_Split = new System.Windows.Forms.Label();
            this.ckstart_Merge = new System.Windows.Forms.CheckBox();
            this.pictstart_Merge = new System.Windows.Forms.PictureBox();
            this.txtstart_Merge = new System.Windows.Forms.Label();
            this.ckstart_RDA = new System.Windows.Forms.CheckBox();
            this.pictstart_RDA = new System.Windows.Forms.PictureBox();
            this.txtstart_RDA = new System.Windows.Forms.Label();
            this.ckstart_Validator = new System.Windows.Forms.CheckBox();
            this.pictstart_Validator = new System.Windows.Forms.PictureBox();
            this.txtstart_Validator = new System.Windows.Forms.Label();
            this.ckstart_ExportTab = new System.Windows.Forms.CheckBox();
            this.pictstart_ExportTab = new System.Windows.Forms.PictureBox();
            this.txtstart_ExportTab = new System.Windows.Forms.Label();
            this.ckstart_CallNum = new System.Windows.Forms.CheckBox();
            this.pictstart_CallNum = new System.Windows.Forms.PictureBox();
            this.txtstart_CallNum = new System.Windows.Forms.Label();
            this.ckstart_BatchProcess = new System.Windows.Forms.CheckBox();
            this.pictstart_BatchProcess = new System.Windows.Forms.PictureBox();
            this.txtstart_BatchProcess = new System.Windows.Forms.Label();
            this.ckstart_clustering = new System.Windows.Forms.CheckBox();
            this.txtstart_Clustering = new System.Windows.Forms.Label();
            this.ckstart_xmleditor = new System.Windows.Forms.CheckBox();
            this.picstart_xmleditor = new System.Windows.Forms.PictureBox();
            this.txtstart_xmleditor = new System.Windows.Forms.Label();
            this.cmbNotifications = new System.Windows.Forms.ComboBox();
            this.lbCaption1 = new System.Windows.Forms.Label();
            this.cktransparency = new System.Windows.Forms.CheckBox();
            this.ckProvideSoundAccess = new System.Windows.Forms.CheckBox();
            this.ckShowDescriptionInScreenTips = new System.Windows.Forms.CheckBox();
            this.ck_touch_friendly = new System.Windows.Forms.CheckBox();
            this.ckAutoBackupSettings = new System.Windows.Forms.CheckBox();
            this.ckForSettingsUpdatesOnline = new System.Windows.Forms.CheckBox();
            this.ck_rss = new System.Windows.Forms.CheckBox();
            this.ck_nwindow = new System.Windows.Forms.CheckBox();
            this.rd_theme_normal = new System.Windows.Forms.RadioButton();
            this.rd_theme_custom = new System.Windows.Forms.RadioButton();
            this.cmb_theme_picker = new System.Windows.Forms.ComboBox();
            this.PMarcEditor = new System.Windows.Forms.Panel();
            this.txt_pages = new System.Windows.Forms.TextBox();
            this.lbCaption2 = new System.Windows.Forms.Label();
            this.cmb_encoding = new System.Windows.Forms.ComboBox();
            this.lbCaption3 = new System.Windows.Forms.Label();
            this.lst_font_props = new System.Windows.Forms.ListBox();
            this.lbCaption4 = new System.Windows.Forms.Label();
            this.cmd_editor_set_font = new System.Windows.Forms.Button();
            this.cmd_editor_font_default = new System.Windows.Forms.Button();
            this.txt_editor_template = new System.Windows.Forms.TextBox();
            this.lbCaption5 = new System.Windows.Forms.Label();
            this.cmd_editor_modify = new System.Windows.Forms.Button();
            this.cmd_editor_template_default = new System.Windows.Forms.Button();
            this.ck_enhanced_editor_loading = new System.Windows.Forms.CheckBox();
            this.ckRDATemplates = new System.Windows.Forms.CheckBox();
            this.ck_intellisense = new System.Windows.Forms.CheckBox();
            this.ckEnableHighlighting = new System.Windows.Forms.CheckBox();
            this.txt_highlight_color = new System.Windows.Forms.TextBox();
            this.lbCaption6 = new System.Windows.Forms.Label();
            this.cmd_global_font = new System.Windows.Forms.Button();
            this.ckRemoveFontStyles = new System.Windows.Forms.CheckBox();
            this.ckAutosave = new System.Windows.Forms.CheckBox();
            this.ckLegacyPaging = new System.Windows.Forms.CheckBox();
            this.ckUsePreview = new System.Windows.Forms.CheckBox();
            this.txtPSize = new System.Windows.Forms.TextBox();
            this.lb_psize = new System.Windows.Forms.Label();
            this.ckEvaluate4Preview = new System.Windows.Forms.CheckBox();
            this.txt_Ignore_4Insert = new System.Windows.Forms.TextBox();
            this.lbCaption7 = new System.Windows.Forms.Label();
            this.ck_append = new System.Windows.Forms.CheckBox();
            this.ckAtomPub = new System.Windows.Forms.CheckBox();
            this.ckLogging = new System.Windows.Forms.CheckBox();
            this.txt_logging = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.cmdLogging = new System.Windows.Forms.Button();
            this.PLanguage = new System.Windows.Forms.Panel();
            this.lst_language = new System.Windows.Forms.ListBox();
            this.lbCaption8 = new System.Windows.Forms.Label();
            this.lst_lang_font = new System.Windows.Forms.ListBox();
            this.lbCaption9 = new System.Windows.Forms.Label();
            this.lb_Example = new System.Windows.Forms.Label();
            this.cmb_global_font_size = new System.Windows.Forms.ComboBox();
            this.lbCaption10 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.PExport = new System.Windows.Forms.Panel();
            this.txt_export_host = new System.Windows.Forms.TextBox();
            this.lbCaption11 = new System.Windows.Forms.Label();
            this.txt_export_port = new System.Windows.Forms.TextBox();
            this.lbCaption12 = new System.Windows.Forms.Label();
            this.txt_export_timeout = new System.Windows.Forms.TextBox();
            this.lbCaption13 = new System.Windows.Forms.Label();
            this.ck_export_output = new System.Windows.Forms.CheckBox();
            this.txt_ControlNumber = new System.Windows.Forms.TextBox();
            this.lbCaption14 = new System.Windows.Forms.Label();
            this.txt_field_isbn = new System.Windows.Forms.TextBox();
            this.lbCaption15 = new System.Windows.Forms.Label();
            this.txt_Call = new System.Windows.Forms.TextBox();
            this.lbCaption16 = new System.Windows.Forms.Label();
            this.txt_title = new System.Windows.Forms.TextBox();
            this.lbCaption17 = new System.Windows.Forms.Label();
            this.txt_Author = new System.Windows.Forms.TextBox();
            this.lbCaption18 = new System.Windows.Forms.Label();
            this.ck_32bit = new System.Windows.Forms.CheckBox();
            this.ck64_bit = new System.Windows.Forms.CheckBox();
            this.ck_use_office_legacy = new System.Windows.Forms.CheckBox();
            this.PMARCEngine = new System.Windows.Forms.Panel();
            this.cmd_encoding = new System.Windows.Forms.ComboBox();
            this.lbCaption19 = new System.Windows.Forms.Label();
            this.ck_Diacritics = new System.Windows.Forms.CheckBox();
            this.grpNormalization = new System.Windows.Forms.GroupBox();
            this.ckKD = new System.Windows.Forms.RadioButton();
            this.ckC = new System.Windows.Forms.RadioButton();
            this.ckCompileMarc8 = new System.Windows.Forms.CheckBox();
            this.cksaveutf8 = new System.Windows.Forms.CheckBox();
            this.ck_marcxml_sax = new System.Windows.Forms.CheckBox();
            this.ck_engine_namespace = new System.Windows.Forms.CheckBox();
            this.txt_engine_xslt = new System.Windows.Forms.TextBox();
            this.lbCaption20 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.grpXslt = new System.Windows.Forms.GroupBox();
            this.rd_MSXML = new System.Windows.Forms.RadioButton();
            this.rd_Saxon = new System.Windows.Forms.RadioButton();
            this.ck_marc21 = new System.Windows.Forms.CheckBox();
            this.ck880Special = new System.Windows.Forms.CheckBox();
            this.ckSort880 = new System.Windows.Forms.CheckBox();
            this.ck880Infile = new System.Windows.Forms.CheckBox();
            this.ckEnforceNormalization = new System.Windows.Forms.CheckBox();
            this.ckEngineReplaceSmartCharacters = new System.Windows.Forms.CheckBox();
            this.ckFixBadMnemonics = new System.Windows.Forms.CheckBox();
            this.txtTransLitFInclude = new System.Windows.Forms.TextBox();
            this.lbCaption21 = new System.Windows.Forms.Label();
            this.txtTransLitExcludeSubs = new System.Windows.Forms.TextBox();
            this.lbCaption22 = new System.Windows.Forms.Label();
            this.txtTransLitExcludeSubsByTag = new System.Windows.Forms.TextBox();
            this.lbCaption23 = new System.Windows.Forms.Label();
            this.POther = new System.Windows.Forms.Panel();
            this.ckDetectProxy = new System.Windows.Forms.CheckBox();
            this.ck_allow_z3950 = new System.Windows.Forms.CheckBox();
            this.txt_mono = new System.Windows.Forms.TextBox();
            this.lbCaption24 = new System.Windows.Forms.Label();
            this.ckSetEnvironmentVariable = new System.Windows.Forms.CheckBox();
            this.txtNetworkTimeout = new System.Windows.Forms.TextBox();
            this.lbCaption25 = new System.Windows.Forms.Label();
            this.PFileAssociations = new System.Windows.Forms.Panel();
            this.ck_mrc = new System.Windows.Forms.CheckBox();
            this.ck_mrk_editor = new System.Windows.Forms.CheckBox();
            this.ck_mrk8_editor = new System.Windows.Forms.CheckBox();
            this.cmdResetAssociations = new System.Windows.Forms.Button();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.txt_file_assoc = new System.Windows.Forms.TextBox();
            this.lbCaption26 = new System.Windows.Forms.Label();
            this.rd_file_assoc_breaker = new System.Windows.Forms.RadioButton();
            this.rd_file_assoc_maker = new System.Windows.Forms.RadioButton();
            this.rd_file_assoc_editor = new System.Windows.Forms.RadioButton();
            this.cmd_file_assoc_save = new System.Windows.Forms.Button();
            this.cmd_file_assoc_delete = new System.Windows.Forms.Button();
            this.cmd_file_assoc_view = new System.Windows.Forms.Button();
            this.POCLCAPI = new System.Windows.Forms.Panel();
            this.txtOCLCSearchKey = new System.Windows.Forms.TextBox();
            this.lbCaption27 = new System.Windows.Forms.Label();
            this.txtOCLCMetadataKey = new System.Windows.Forms.TextBox();
            this.lbCaption28 = new System.Windows.Forms.Label();
            this.txtOCLCSecretKey = new System.Windows.Forms.TextBox();
            this.lbCaption29 = new System.Windows.Forms.Label();
            this.txtOCLCprincipalID = new System.Windows.Forms.TextBox();
            this.lbCaption30 = new System.Windows.Forms.Label();
            this.txtOCLCprincipalIDNS = new System.Windows.Forms.TextBox();
            this.lbCaption31 = new System.Windows.Forms.Label();
            this.ckshow = new System.Windows.Forms.CheckBox();
            this.txt_InstCode = new System.Windows.Forms.TextBox();
            this.lbCaption32 = new System.Windows.Forms.Label();
            this.txt_HoldingCode = new System.Windows.Forms.ComboBox();
            this.lbCaption33 = new System.Windows.Forms.Label();
            this.lnkGetCodes = new System.Windows.Forms.LinkLabel();
            this.cmb_schema = new System.Windows.Forms.ComboBox();
            this.lbCaption34 = new System.Windows.Forms.Label();
            this.cmdValidateKeys = new System.Windows.Forms.Button();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.lstOCLCProfileBox = new System.Windows.Forms.ListBox();
            this.lbCaption35 = new System.Windows.Forms.Label();
            this.PILSInt = new System.Windows.Forms.Panel();
            this.ck_ils_enable = new System.Windows.Forms.CheckBox();
            this.lb_selected_profile = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lstILSProfiles = new System.Windows.Forms.ListBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lnkAddProfile = new System.Windows.Forms.LinkLabel();
            this.lnkProfileEdit = new System.Windows.Forms.LinkLabel();
            this.lnkProfileDelete = new System.Windows.Forms.LinkLabel();
            this.lnkSelectProfile = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lst_ils = new System.Windows.Forms.ListBox();
            this.lbCaption36 = new System.Windows.Forms.Label();
            this.txt_ils_hostname = new System.Windows.Forms.TextBox();
            this.lbCaption37 = new System.Windows.Forms.Label();
            this.cmd_ils_database = new System.Windows.Forms.Button();
            this.txt_ils_username = new System.Windows.Forms.TextBox();
            this.lbCaption38 = new System.Windows.Forms.Label();
            this.txt_ils_password = new System.Windows.Forms.TextBox();
            this.lbCaption39 = new System.Windows.Forms.Label();
            this.ck_ignore_ssl = new System.Windows.Forms.CheckBox();
            this.ck_ils_z3950 = new System.Windows.Forms.CheckBox();
            this.lnkSelectILS = new System.Windows.Forms.LinkLabel();
            this.lnk_ils_z3950_edit = new System.Windows.Forms.LinkLabel();
            this.lnk_ils_delete = new System.Windows.Forms.LinkLabel();
            this.pictureBox15 = new System.Windows.Forms.PictureBox();
            this.pictureBox16 = new System.Windows.Forms.PictureBox();
            this.pictureBox17 = new System.Windows.Forms.PictureBox();
            this.PUpdates = new System.Windows.Forms.Panel();
            this.ckUpdates = new System.Windows.Forms.CheckBox();
            this.labelAutoUpdateDisabled = new System.Windows.Forms.Label();
            this.ck_Update_Validator = new System.Windows.Forms.CheckBox();
            this.txt_install_username = new System.Windows.Forms.TextBox();
            this.lbCaption40 = new System.Windows.Forms.Label();
            this.txt_password_install = new System.Windows.Forms.TextBox();
            this.lbCaption41 = new System.Windows.Forms.Label();
            this.txt_install_domain = new System.Windows.Forms.TextBox();
            this.lbCaption42 = new System.Windows.Forms.Label();
            this.PLocations = new System.Windows.Forms.Panel();
            this.txt_Temp = new System.Windows.Forms.TextBox();
            this.lbCaption43 = new System.Windows.Forms.Label();
            this.cmdTmpPath = new System.Windows.Forms.Button();
            this.txtMARCToolsDrive = new System.Windows.Forms.TextBox();
            this.lbCaption44 = new System.Windows.Forms.Label();
            this.cmdMARCToolsDrive = new System.Windows.Forms.Button();
            this.txt_network_file_path = new System.Windows.Forms.TextBox();
            this.lbCaption45 = new System.Windows.Forms.Label();
            this.btn_task_network = new System.Windows.Forms.Button();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.lnkCopyLocalFiles = new System.Windows.Forms.LinkLabel();
            this.PWatcherSettings = new System.Windows.Forms.Panel();
            this.ckEnableWatcher = new System.Windows.Forms.CheckBox();
            this.lstWatcherProfile = new System.Windows.Forms.ListBox();
            this.lbCaption46 = new System.Windows.Forms.Label();
            this.lnkAddWatcher = new System.Windows.Forms.LinkLabel();
            this.lnkEditWatcher = new System.Windows.Forms.LinkLabel();
            this.lnkDeleteWatcher = new System.Windows.Forms.LinkLabel();
            this.rdContinuousMonitor = new System.Windows.Forms.RadioButton();
            this.rdScheduleMonitor = new System.Windows.Forms.RadioButton();
            this.timepicker = new System.Windows.Forms.DateTimePicker();
            this.cmd_options_ok = new System.Windows.Forms.Button();
            this.cmd_options_apply = new System.Windows.Forms.Button();
            this.cmd_options_cancel = new System.Windows.Forms.Button();
            this.cd = new System.Windows.Forms.ColorDialog();
            this.SuspendLayout();
            // 
            // lnkMainWindow
            // 
            this.lnkMainWindow.Location = new System.Drawing.Point(0, 0);
            this.lnkMainWindow.Name = "lnkMainWindow";
            this.lnkMainWindow.Size = new System.Drawing.Size(170, 22);
            this.lnkMainWindow.TabIndex = 1;
            this.lnkMainWindow.Text = "Main Window";
            this.lnkMainWindow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMainWindow_LinkClicked);
            // 
            // lnkMarcEditor
            // 
            this.lnkMarcEditor.Location = new System.Drawing.Point(0, 0);
            this.lnkMarcEditor.Name = "lnkMarcEditor";
            this.lnkMarcEditor.Size = new System.Drawing.Size(170, 22);
            this.lnkMarcEditor.TabIndex = 2;
            this.lnkMarcEditor.Text = "MarcEditor";
            this.lnkMarcEditor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMarcEditor_LinkClicked);
            // 
            // lnkMarcEditorFont
            // 
            this.lnkMarcEditorFont.Location = new System.Drawing.Point(0, 0);
            this.lnkMarcEditorFont.Name = "lnkMarcEditorFont";
            this.lnkMarcEditorFont.Size = new System.Drawing.Size(170, 22);
            this.lnkMarcEditorFont.TabIndex = 3;
            this.lnkMarcEditorFont.Text = "Editor Font";
            this.lnkMarcEditorFont.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMarcEditorFont_LinkClicked);
            // 
            // LinkLabel2
            // 
            this.LinkLabel2.Location = new System.Drawing.Point(0, 0);
            this.LinkLabel2.Name = "LinkLabel2";
            this.LinkLabel2.Size = new System.Drawing.Size(170, 22);
            this.LinkLabel2.TabIndex = 4;
            this.LinkLabel2.Text = "Editor Templates";
            this.LinkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel2_LinkClicked);
            // 
            // lnkLanguage
            // 
            this.lnkLanguage.Location = new System.Drawing.Point(0, 0);
            this.lnkLanguage.Name = "lnkLanguage";
            this.lnkLanguage.Size = new System.Drawing.Size(170, 22);
            this.lnkLanguage.TabIndex = 5;
            this.lnkLanguage.Text = "Language";
            this.lnkLanguage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLanguage_LinkClicked);
            // 
            // LnkApplicationFont
            // 
            this.LnkApplicationFont.Location = new System.Drawing.Point(0, 0);
            this.LnkApplicationFont.Name = "LnkApplicationFont";
            this.LnkApplicationFont.Size = new System.Drawing.Size(170, 22);
            this.LnkApplicationFont.TabIndex = 6;
            this.LnkApplicationFont.Text = "Application Font";
            this.LnkApplicationFont.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkApplicationFont_LinkClicked);
            // 
            // lnkExport
            // 
            this.lnkExport.Location = new System.Drawing.Point(0, 0);
            this.lnkExport.Name = "lnkExport";
            this.lnkExport.Size = new System.Drawing.Size(170, 22);
            this.lnkExport.TabIndex = 7;
            this.lnkExport.Text = "Export";
            this.lnkExport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExport_LinkClicked);
            // 
            // lnkMarcEngine
            // 
            this.lnkMarcEngine.Location = new System.Drawing.Point(0, 0);
            this.lnkMarcEngine.Name = "lnkMarcEngine";
            this.lnkMarcEngine.Size = new System.Drawing.Size(170, 22);
            this.lnkMarcEngine.TabIndex = 8;
            this.lnkMarcEngine.Text = "MARC Engine";
            this.lnkMarcEngine.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMarcEngine_LinkClicked);
            // 
            // lnkOther
            // 
            this.lnkOther.Location = new System.Drawing.Point(0, 0);
            this.lnkOther.Name = "lnkOther";
            this.lnkOther.Size = new System.Drawing.Size(170, 22);
            this.lnkOther.TabIndex = 9;
            this.lnkOther.Text = "Other";
            this.lnkOther.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOther_LinkClicked);
            // 
            // lnkFileAssociations
            // 
            this.lnkFileAssociations.Location = new System.Drawing.Point(0, 0);
            this.lnkFileAssociations.Name = "lnkFileAssociations";
            this.lnkFileAssociations.Size = new System.Drawing.Size(170, 22);
            this.lnkFileAssociations.TabIndex = 10;
            this.lnkFileAssociations.Text = "File Associations";
            this.lnkFileAssociations.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFileAssociations_LinkClicked);
            // 
            // lnkFilePaths
            // 
            this.lnkFilePaths.Location = new System.Drawing.Point(0, 0);
            this.lnkFilePaths.Name = "lnkFilePaths";
            this.lnkFilePaths.Size = new System.Drawing.Size(170, 22);
            this.lnkFilePaths.TabIndex = 11;
            this.lnkFilePaths.Text = "Locations";
            this.lnkFilePaths.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFilePaths_LinkClicked);
            // 
            // lnkOCLCAPI
            // 
            this.lnkOCLCAPI.Location = new System.Drawing.Point(0, 0);
            this.lnkOCLCAPI.Name = "lnkOCLCAPI";
            this.lnkOCLCAPI.Size = new System.Drawing.Size(170, 22);
            this.lnkOCLCAPI.TabIndex = 12;
            this.lnkOCLCAPI.Text = "OCLC API";
            this.lnkOCLCAPI.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOCLCAPI_LinkClicked);
            // 
            // lnkILSIntegration
            // 
            this.lnkILSIntegration.Location = new System.Drawing.Point(0, 0);
            this.lnkILSIntegration.Name = "lnkILSIntegration";
            this.lnkILSIntegration.Size = new System.Drawing.Size(170, 22);
            this.lnkILSIntegration.TabIndex = 13;
            this.lnkILSIntegration.Text = "ILS Integration";
            this.lnkILSIntegration.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkILSIntegration_LinkClicked);
            // 
            // lnkUpdates
            // 
            this.lnkUpdates.Location = new System.Drawing.Point(0, 0);
            this.lnkUpdates.Name = "lnkUpdates";
            this.lnkUpdates.Size = new System.Drawing.Size(170, 22);
            this.lnkUpdates.TabIndex = 14;
            this.lnkUpdates.Text = "Updates";
            this.lnkUpdates.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUpdates_LinkClicked);
            // 
            // lnkWatcher
            // 
            this.lnkWatcher.Location = new System.Drawing.Point(0, 0);
            this.lnkWatcher.Name = "lnkWatcher";
            this.lnkWatcher.Size = new System.Drawing.Size(170, 22);
            this.lnkWatcher.TabIndex = 15;
            this.lnkWatcher.Text = "Watcher";
            this.lnkWatcher.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWatcher_LinkClicked);
            // 
            // ckstart_delimited
            // 
            this.ckstart_delimited.Location = new System.Drawing.Point(12, 16);
            this.ckstart_delimited.Name = "ckstart_delimited";
            this.ckstart_delimited.Size = new System.Drawing.Size(18, 18);
            this.ckstart_delimited.TabIndex = 16;
            this.ckstart_delimited.UseVisualStyleBackColor = true;
            this.ckstart_delimited.CheckedChanged += new System.EventHandler(this.ckstart_delimited_CheckedChanged);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Location = new System.Drawing.Point(38, 12);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(24, 24);
            this.pictureBox3.TabIndex = 17;
            this.pictureBox3.Image = global::MarcEdit.Properties.Resources.blank;
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // txtstart_Delimiter
            // 
            this.txtstart_Delimiter.Location = new System.Drawing.Point(70, 16);
            this.txtstart_Delimiter.Name = "txtstart_Delimiter";
            this.txtstart_Delimiter.Size = new System.Drawing.Size(240, 20);
            this.txtstart_Delimiter.TabIndex = 18;
            this.txtstart_Delimiter.Text = "Export Tab Delimited Text";
            this.txtstart_Delimiter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtstart_Delimiter.AutoSize = true;
            this.txtstart_Delimiter.Click += new System.EventHandler(this.txtstart_Delimiter_Click);
            // 
            // ckstart_OpenRefine
            // 
            this.ckstart_OpenRefine.Location = new System.Drawing.Point(12, 44);
            this.ckstart_OpenRefine.Name = "ckstart_OpenRefine";
            this.ckstart_OpenRefine.Size = new System.Drawing.Size(18, 18);
            this.ckstart_OpenRefine.TabIndex = 19;
            this.ckstart_OpenRefine.UseVisualStyleBackColor = true;
            this.ckstart_OpenRefine.CheckedChanged += new System.EventHandler(this.ckstart_OpenRefine_CheckedChanged);
            // 
            // picstart_OpenRefine
            // 
            this.picstart_OpenRefine.Location = new System.Drawing.Point(38, 40);
            this.picstart_OpenRefine.Name = "picstart_OpenRefine";
            this.picstart_OpenRefine.Size = new System.Drawing.Size(24, 24);
            this.picstart_OpenRefine.TabIndex = 20;
            this.picstart_OpenRefine.Image = global::MarcEdit.Properties.Resources.blank;
            this.picstart_OpenRefine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picstart_OpenRefine.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picstart_OpenRefine.TabStop = false;
            this.picstart_OpenRefine.Click += new System.EventHandler(this.picstart_OpenRefine_Click);
            // 
            // txtstart_OpenRefine
            // 
            this.txtstart_OpenRefine.Location = new System.Drawing.Point(70, 44);
            this.txtstart_OpenRefine.Name = "txtstart_OpenRefine";
            this.txtstart_OpenRefine.Size = new System.Drawing.Size(240, 20);
            this.txtstart_OpenRefine.TabIndex = 21;
            this.txtstart_OpenRefine.Text = "OpenRefine Data Transfer";
            this.txtstart_OpenRefine.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtstart_OpenRefine.AutoSize = true;
            this.txtstart_OpenRefine.Click += new System.EventHandler(this.txtstart_OpenRefine_Click);
            // 
            // ckstart_Explorer
            // 
            this.ckstart_Explorer.Location = new System.Drawing.Point(12, 72);
            this.ckstart_Explorer.Name = "ckstart_Explorer";
            this.ckstart_Explorer.Size = new System.Drawing.Size(18, 18);
            this.ckstart_Explorer.TabIndex = 22;
            this.ckstart_Explorer.UseVisualStyleBackColor = true;
            this.ckstart_Explorer.CheckedChanged += new System.EventHandler(this.ckstart_Explorer_CheckedChanged);
            // 
            // pictstart_Explorer
            // 
            this.pictstart_Explorer.Location = new System.Drawing.Point(38, 68);
            this.pictstart_Explorer.Name = "pictstart_Explorer";
            this.pictstart_Explorer.Size = new System.Drawing.Size(24, 24);
            this.pictstart_Explorer.TabIndex = 23;
            this.pictstart_Explorer.Image = global::MarcEdit.Properties.Resources.blank;
            this.pictstart_Explorer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictstart_Explorer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictstart_Explorer.TabStop = false;
            this.pictstart_Explorer.Click += new System.EventHandler(this.pictstart_Explorer_Click);
            // 
            // txtstart_Explorer
            // 
            this.txtstart_Explorer.Location = new System.Drawing.Point(70, 72);
            this.txtstart_Explorer.Name = "txtstart_Explorer";
            this.txtstart_Explorer.Size = new System.Drawing.Size(240, 20);
            this.txtstart_Explorer.TabIndex = 24;
            this.txtstart_Explorer.Text = "MARC SQL Explorer";
            this.txtstart_Explorer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtstart_Explorer.AutoSize = true;
            this.txtstart_Explorer.Click += new System.EventHandler(this.txtstart_Explorer_Click);
            // 
            // ckstart_Harvester
            // 
            this.ckstart_Harvester.Location = new System.Drawing.Point(12, 100);
            this.ckstart_Harvester.Name = "ckstart_Harvester";
            this.ckstart_Harvester.Size = new System.Drawing.Size(18, 18);
            this.ckstart_Harvester.TabIndex = 25;
            this.ckstart_Harvester.UseVisualStyleBackColor = true;
            this.ckstart_Harvester.CheckedChanged += new System.EventHandler(this.ckstart_Harvester_CheckedChanged);
            // 
            // pictstart_Harvester
            // 
            this.pictstart_Harvester.Location = new System.Drawing.Point(38, 96);
            this.pictstart_Harvester.Name = "pictstart_Harvester";
            this.pictstart_Harvester.Size = new System.Drawing.Size(24, 24);
            this.pictstart_Harvester.TabIndex = 26;
            this.pictstart_Harvester.Image = global::MarcEdit.Properties.Resources.blank;
            this.pictstart_Harvester.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictstart_Harvester.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictstart_Harvester.TabStop = false;
            this.pictstart_Harvester.Click += new System.EventHandler(this.pictstart_Harvester_Click);
            // 
            // txtstart_Harvester
            // 
            this.txtstart_Harvester.Location = new System.Drawing.Point(70, 100);
            this.txtstart_Harvester.Name = "txtstart_Harvester";
            this.txtstart_Harvester.Size = new System.Drawing.Size(240, 20);
            this.txtstart_Harvester.TabIndex = 27;
            this.txtstart_Harvester.Text = "Harvest OAI Records";
            this.txtstart_Harvester.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtstart_Harvester.AutoSize = true;
            this.txtstart_Harvester.Click += new System.EventHandler(this.txtstart_Harvester_Click);
            // 
            // ckstart_Z3950
            // 
            this.ckstart_Z3950.Location = new System.Drawing.Point(12, 128);
            this.ckstart_Z3950.Name = "ckstart_Z3950";
            this.ckstart_Z3950.Size = new System.Drawing.Size(18, 18);
            this.ckstart_Z3950.TabIndex = 28;
            this.ckstart_Z3950.UseVisualStyleBackColor = true;
            this.ckstart_Z3950.CheckedChanged += new System.EventHandler(this.ckstart_Z3950_CheckedChanged);
            // 
            // pictstart_Z3950
            // 
            this.pictstart_Z3950.Location = new System.Drawing.Point(38, 124);
            this.pictstart_Z3950.Name = "pictstart_Z3950";
            this.pictstart_Z3950.Size = new System.Drawing.Size(24, 24);
            this.pictstart_Z3950.TabIndex = 29;
            this.pictstart_Z3950.Image = global::MarcEdit.Properties.Resources.blank;
            this.pictstart_Z3950.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictstart_Z3950.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictstart_Z3950.TabStop = false;
            this.pictstart_Z3950.Click += new System.EventHandler(this.pictstart_Z3950_Click);
            // 
            // txtstart_Z3950
            // 
            this.txtstart_Z3950.Location = new System.Drawing.Point(70, 128);
            this.txtstart_Z3950.Name = "txtstart_Z3950";
            this.txtstart_Z3950.Size = new System.Drawing.Size(240, 20);
            this.txtstart_Z3950.TabIndex = 30;
            this.txtstart_Z3950.Text = "Z39.50/SRU Client";
            this.txtstart_Z3950.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtstart_Z3950.AutoSize = true;
            this.txtstart_Z3950.Click += new System.EventHandler(this.txtstart_Z3950_Click);
            // 
            // ckstart_Join
            // 
            this.ckstart_Join.Location = new System.Drawing.Point(12, 156);
            this.ckstart_Join.Name = "ckstart_Join";
            this.ckstart_Join.Size = new System.Drawing.Size(18, 18);
            this.ckstart_Join.TabIndex = 31;
            this.ckstart_Join.UseVisualStyleBackColor = true;
            this.ckstart_Join.CheckedChanged += new System.EventHandler(this.ckstart_Join_CheckedChanged);
            // 
            // pictstart_Join
            // 
            this.pictstart_Join.Location = new System.Drawing.Point(38, 152);
            this.pictstart_Join.Name = "pictstart_Join";
            this.pictstart_Join.Size = new System.Drawing.Size(24, 24);
            this.pictstart_Join.TabIndex = 32;
            this.pictstart_Join.Image = global::MarcEdit.Properties.Resources.blank;
            this.pictstart_Join.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictstart_Join.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictstart_Join.TabStop = false;
            this.pictstart_Join.Click += new System.EventHandler(this.pictstart_Join_Click);
            // 
            // txtstart_Join
            // 
            this.txtstart_Join.Location = new System.Drawing.Point(70, 156);
            this.txtstart_Join.Name = "txtstart_Join";
            this.txtstart_Join.Size = new System.Drawing.Size(240, 20);
            this.txtstart_Join.TabIndex = 33;
            this.txtstart_Join.Text = "Join MARC Files";
            this.txtstart_Join.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtstart_Join.AutoSize = true;
            this.txtstart_Join.Click += new System.EventHandler(this.txtstart_Join_Click);
            // 
            // ckstart_Split
            // 
            this.ckstart_Split.Location = new System.Drawing.Point(12, 184);
            this.ckstart_Split.Name = "ckstart_Split";
            this.ckstart_Split.Size = new System.Drawing.Size(18, 18);
            this.ckstart_Split.TabIndex = 34;
            this.ckstart_Split.UseVisualStyleBackColor = true;
            this.ckstart_Split.CheckedChanged += new System.EventHandler(this.ckstart_Split_CheckedChanged);
            // 
            // pictstart_Split
            // 
            this.pictstart_Split.Location = new System.Drawing.Point(38, 180);
            this.pictstart_Split.Name = "pictstart_Split";
            this.pictstart_Split.Size = new System.Drawing.Size(24, 24);
            this.pictstart_Split.TabIndex = 35;
            this.pictstart_Split.Image = global::MarcEdit.Properties.Resources.blank;
            this.pictstart_Split.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictstart_Split.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictstart_Split.TabStop = false;
            this.pictstart_Split.Click += new System.EventHandler(this.pictstart_Split_Click);
            // 
            // txtstart_Split
            // 
            this.txtstart_Split.Location = new System.Drawing.Point(70, 184);
            this.txtstart_Split.Name = "txtstart_Split";
            this.txtstart_Split.Size = new System.Drawing.Size(240, 20);
            this.txtstart_Split.TabIndex = 36;
            this.txtstart_Split.Text = "Split MARC Files";
            this.txtstart_Split.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtstart_Split.AutoSize = true;
            this.txtstart_Split.Click += new System.EventHandler(this.txtstart_Split_Click);
            // 
            // ckstart_Merge
            // 
            this.ckstart_Merge.Location = new System.Drawing.Point(12, 212);
            this.ckstart_Merge.Name = "ckstart_Merge";
            this.ckstart_Merge.Size = new System.Drawing.Size(18, 18);
            this.ckstart_Merge.TabIndex = 37;
            this.ckstart_Merge.UseVisualStyleBackColor = true;
            this.ckstart_Merge.CheckedChanged += new System.EventHandler(this.ckstart_Merge_CheckedChanged);
            // 
            // pictstart_Merge
            // 
            this.pictstart_Merge.Location = new System.Drawing.Point(38, 208);
            this.pictstart_Merge.Name = "pictstart_Merge";
            this.pictstart_Merge.Size = new System.Drawing.Size(24, 24);
            this.pictstart_Merge.TabIndex = 38;
            this.pictstart_Merge.Image = global::MarcEdit.Properties.Resources.blank;
            this.pictstart_Merge.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictstart_Merge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictstart_Merge.TabStop = false;
            this.pictstart_Merge.Click += new System.EventHandler(this.pictstart_Merge_Click);
            // 
            // txtstart_Merge
            // 
            this.txtstart_Merge.Location = new System.Drawing.Point(70, 212);
            this.txtstart_Merge.Name = "txtstart_Merge";
            this.txtstart_Merge.Size = new System.Drawing.Size(240, 20);
            this.txtstart_Merge.TabIndex = 39;
            this.txtstart_Merge.Text = "MARC Merge Records";
            this.txtstart_Merge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtstart_Merge.AutoSize = true;
            this.txtstart_Merge.Click += new System.EventHandler(this.txtstart_Merge_Click);
            // 
            // ckstart_RDA
            // 
            this.ckstart_RDA.Location = new System.Drawing.Point(12, 240);
            this.ckstart_RDA.Name = "ckstart_RDA";
            this.ckstart_RDA.Size = new System.Drawing.Size(18, 18);
            this.ckstart_RDA.TabIndex = 40;
            this.ckstart_RDA.UseVisualStyleBackColor = true;
            this.ckstart_RDA.CheckedChanged += new System.EventHandler(this.ckstart_RDA_CheckedChanged);
            // 
            // pictstart_RDA
            // 
            this.pictstart_RDA.Location = new System.Drawing.Point(38, 236);
            this.pictstart_RDA.Name = "pictstart_RDA";
            this.pictstart_RDA.Size = new System.Drawing.Size(24, 24);
            this.pictstart_RDA.TabIndex = 41;
            this.pictstart_RDA.Image = global::MarcEdit.Properties.Resources.blank;
            this.pictstart_RDA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictstart_RDA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictstart_RDA.TabStop = false;
            this.pictstart_RDA.Click += new System.EventHandler(this.pictstart_RDA_Click);
            // 
            // txtstart_RDA
            // 
            this.txtstart_RDA.Location = new System.Drawing.Point(70, 240);
            this.txtstart_RDA.Name = "txtstart_RDA";
            this.txtstart_RDA.Size = new System.Drawing.Size(240, 20);
            this.txtstart_RDA.TabIndex = 42;
            this.txtstart_RDA.Text = "RDA Helper";
            this.txtstart_RDA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtstart_RDA.AutoSize = true;
            this.txtstart_RDA.Click += new System.EventHandler(this.txtstart_RDA_Click);
            // 
            // ckstart_Validator
            // 
            this.ckstart_Validator.Location = new System.Drawing.Point(12, 268);
            this.ckstart_Validator.Name = "ckstart_Validator";
            this.ckstart_Validator.Size = new System.Drawing.Size(18, 18);
            this.ckstart_Validator.TabIndex = 43;
            this.ckstart_Validator.UseVisualStyleBackColor = true;
            this.ckstart_Validator.CheckedChanged += new System.EventHandler(this.ckstart_Validator_CheckedChanged);
            // 
            // pictstart_Validator
            // 
            this.pictstart_Validator.Location = new System.Drawing.Point(38, 264);
            this.pictstart_Validator.Name = "pictstart_Validator";
            this.pictstart_Validator.Size = new System.Drawing.Size(24, 24);
            this.pictstart_Validator.TabIndex = 44;
            this.pictstart_Validator.Image = global::MarcEdit.Properties.Resources.blank;
            this.pictstart_Validator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictstart_Validator.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictstart_Validator.TabStop = false;
            this.pictstart_Validator.Click += new System.EventHandler(this.pictstart_Validator_Click);
            // 
            // txtstart_Validator
            // 
            this.txtstart_Validator.Location = new System.Drawing.Point(70, 268);
            this.txtstart_Validator.Name = "txtstart_Validator";
            this.txtstart_Validator.Size = new System.Drawing.Size(240, 20);
            this.txtstart_Validator.TabIndex = 45;
            this.txtstart_Validator.Text = "Validate MARC Records";
            this.txtstart_Validator.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtstart_Validator.AutoSize = true;
            this.txtstart_Validator.Click += new System.EventHandler(this.txtstart_Validator_Click);
            // 
            // ckstart_ExportTab
            // 
            this.ckstart_ExportTab.Location = new System.Drawing.Point(12, 296);
            this.ckstart_ExportTab.Name = "ckstart_ExportTab";
            this.ckstart_ExportTab.Size = new System.Drawing.Size(18, 18);
            this.ckstart_ExportTab.TabIndex = 46;
            this.ckstart_ExportTab.UseVisualStyleBackColor = true;
            this.ckstart_ExportTab.CheckedChanged += new System.EventHandler(this.ckstart_ExportTab_CheckedChanged);
            // 
            // pictstart_ExportTab
            // 
            this.pictstart_ExportTab.Location = new System.Drawing.Point(38, 292);
            this.pictstart_ExportTab.Name = "pictstart_ExportTab";
            this.pictstart_ExportTab.Size = new System.Drawing.Size(24, 24);
            this.pictstart_ExportTab.TabIndex = 47;
            this.pictstart_ExportTab.Image = global::MarcEdit.Properties.Resources.blank;
            this.pictstart_ExportTab.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictstart_ExportTab.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictstart_ExportTab.TabStop = false;
            this.pictstart_ExportTab.Click += new System.EventHandler(this.pictstart_ExportTab_Click);
            // 
            // txtstart_ExportTab
            // 
            this.txtstart_ExportTab.Location = new System.Drawing.Point(70, 296);
            this.txtstart_ExportTab.Name = "txtstart_ExportTab";
            this.txtstart_ExportTab.Size = new System.Drawing.Size(240, 20);
            this.txtstart_ExportTab.TabIndex = 48;
            this.txtstart_ExportTab.Text = "Export Tab Delimited Records";
            this.txtstart_ExportTab.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtstart_ExportTab.AutoSize = true;
            this.txtstart_ExportTab.Click += new System.EventHandler(this.txtstart_ExportTab_Click);
            // 
            // ckstart_CallNum
            // 
            this.ckstart_CallNum.Location = new System.Drawing.Point(12, 324);
            this.ckstart_CallNum.Name = "ckstart_CallNum";
            this.ckstart_CallNum.Size = new System.Drawing.Size(18, 18);
            this.ckstart_CallNum.TabIndex = 49;
            this.ckstart_CallNum.UseVisualStyleBackColor = true;
            this.ckstart_CallNum.CheckedChanged += new System.EventHandler(this.ckstart_CallNum_CheckedChanged);
            // 
            // pictstart_CallNum
            // 
            this.pictstart_CallNum.Location = new System.Drawing.Point(38, 320);
            this.pictstart_CallNum.Name = "pictstart_CallNum";
            this.pictstart_CallNum.Size = new System.Drawing.Size(24, 24);
            this.pictstart_CallNum.TabIndex = 50;
            this.pictstart_CallNum.Image = global::MarcEdit.Properties.Resources.blank;
            this.pictstart_CallNum.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictstart_CallNum.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictstart_CallNum.TabStop = false;
            this.pictstart_CallNum.Click += new System.EventHandler(this.pictstart_CallNum_Click);
            // 
            // txtstart_CallNum
            // 
            this.txtstart_CallNum.Location = new System.Drawing.Point(70, 324);
            this.txtstart_CallNum.Name = "txtstart_CallNum";
            this.txtstart_CallNum.Size = new System.Drawing.Size(240, 20);
            this.txtstart_CallNum.TabIndex = 51;
            this.txtstart_CallNum.Text = "Generate Call Numbers";
            this.txtstart_CallNum.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtstart_CallNum.AutoSize = true;
            this.txtstart_CallNum.Click += new System.EventHandler(this.txtstart_CallNum_Click);
            // 
            // ckstart_BatchProcess
            // 
            this.ckstart_BatchProcess.Location = new System.Drawing.Point(12, 352);
            this.ckstart_BatchProcess.Name = "ckstart_BatchProcess";
            this.ckstart_BatchProcess.Size = new System.Drawing.Size(18, 18);
            this.ckstart_BatchProcess.TabIndex = 52;
            this.ckstart_BatchProcess.UseVisualStyleBackColor = true;
            this.ckstart_BatchProcess.CheckedChanged += new System.EventHandler(this.ckstart_BatchProcess_CheckedChanged);
            // 
            // pictstart_BatchProcess
            // 
            this.pictstart_BatchProcess.Location = new System.Drawing.Point(38, 348);
            this.pictstart_BatchProcess.Name = "pictstart_BatchProcess";
            this.pictstart_BatchProcess.Size = new System.Drawing.Size(24, 24);
            this.pictstart_BatchProcess.TabIndex = 53;
            this.pictstart_BatchProcess.Image = global::MarcEdit.Properties.Resources.blank;
            this.pictstart_BatchProcess.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictstart_BatchProcess.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictstart_BatchProcess.TabStop = false;
            this.pictstart_BatchProcess.Click += new System.EventHandler(this.pictstart_BatchProcess_Click);
            // 
            // txtstart_BatchProcess
            // 
            this.txtstart_BatchProcess.Location = new System.Drawing.Point(70, 352);
            this.txtstart_BatchProcess.Name = "txtstart_BatchProcess";
            this.txtstart_BatchProcess.Size = new System.Drawing.Size(240, 20);
            this.txtstart_BatchProcess.TabIndex = 54;
            this.txtstart_BatchProcess.Text = "Batch Process Records";
            this.txtstart_BatchProcess.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtstart_BatchProcess.AutoSize = true;
            this.txtstart_BatchProcess.Click += new System.EventHandler(this.txtstart_BatchProcess_Click);
            // 
            // ckstart_clustering
            // 
            this.ckstart_clustering.Location = new System.Drawing.Point(12, 380);
            this.ckstart_clustering.Name = "ckstart_clustering";
            this.ckstart_clustering.Size = new System.Drawing.Size(18, 18);
            this.ckstart_clustering.TabIndex = 55;
            this.ckstart_clustering.UseVisualStyleBackColor = true;
            this.ckstart_clustering.CheckedChanged += new System.EventHandler(this.ckstart_clustering_CheckedChanged);
            // 
            // txtstart_Clustering
            // 
            this.txtstart_Clustering.Location = new System.Drawing.Point(70, 380);
            this.txtstart_Clustering.Name = "txtstart_Clustering";
            this.txtstart_Clustering.Size = new System.Drawing.Size(240, 20);
            this.txtstart_Clustering.TabIndex = 56;
            this.txtstart_Clustering.Text = "Clustering Tools";
            this.txtstart_Clustering.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtstart_Clustering.AutoSize = true;
            // 
            // ckstart_xmleditor
            // 
            this.ckstart_xmleditor.Location = new System.Drawing.Point(12, 408);
            this.ckstart_xmleditor.Name = "ckstart_xmleditor";
            this.ckstart_xmleditor.Size = new System.Drawing.Size(18, 18);
            this.ckstart_xmleditor.TabIndex = 57;
            this.ckstart_xmleditor.UseVisualStyleBackColor = true;
            this.ckstart_xmleditor.CheckedChanged += new System.EventHandler(this.ckstart_xmleditor_CheckedChanged);
            // 
            // picstart_xmleditor
            // 
            this.picstart_xmleditor.Location = new System.Drawing.Point(38, 404);
            this.picstart_xmleditor.Name = "picstart_xmleditor";
            this.picstart_xmleditor.Size = new System.Drawing.Size(24, 24);
            this.picstart_xmleditor.TabIndex = 58;
            this.picstart_xmleditor.Image = global::MarcEdit.Properties.Resources.blank;
            this.picstart_xmleditor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picstart_xmleditor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picstart_xmleditor.TabStop = false;
            this.picstart_xmleditor.Click += new System.EventHandler(this.picstart_xmleditor_Click);
            // 
            // txtstart_xmleditor
            // 
            this.txtstart_xmleditor.Location = new System.Drawing.Point(70, 408);
            this.txtstart_xmleditor.Name = "txtstart_xmleditor";
            this.txtstart_xmleditor.Size = new System.Drawing.Size(240, 20);
            this.txtstart_xmleditor.TabIndex = 59;
            this.txtstart_xmleditor.Text = "XML Editor";
            this.txtstart_xmleditor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtstart_xmleditor.AutoSize = true;
            // 
            // lbCaption1
            // 
            this.lbCaption1.Location = new System.Drawing.Point(12, 435);
            this.lbCaption1.Name = "lbCaption1";
            this.lbCaption1.Size = new System.Drawing.Size(200, 20);
            this.lbCaption1.TabIndex = 60;
            this.lbCaption1.Text = "Notifications:";
            // 
            // cmbNotifications
            // 
            this.cmbNotifications.Location = new System.Drawing.Point(222, 432);
            this.cmbNotifications.Name = "cmbNotifications";
            this.cmbNotifications.Size = new System.Drawing.Size(300, 24);
            this.cmbNotifications.TabIndex = 61;
            this.cmbNotifications.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNotifications.Items.AddRange(new object[] {
            "Show all notifications",
            "Show errors only",
            "Show no notifications"});
            // 
            // cktransparency
            // 
            this.cktransparency.Location = new System.Drawing.Point(12, 462);
            this.cktransparency.Name = "cktransparency";
            this.cktransparency.Size = new System.Drawing.Size(400, 22);
            this.cktransparency.TabIndex = 62;
            this.cktransparency.Text = "Fade windows when they lose focus";
            this.cktransparency.UseVisualStyleBackColor = true;
            // 
            // ckProvideSoundAccess
            // 
            this.ckProvideSoundAccess.Location = new System.Drawing.Point(12, 490);
            this.ckProvideSoundAccess.Name = "ckProvideSoundAccess";
            this.ckProvideSoundAccess.Size = new System.Drawing.Size(400, 22);
            this.ckProvideSoundAccess.TabIndex = 63;
            this.ckProvideSoundAccess.Text = "Play a click on tool selection";
            this.ckProvideSoundAccess.UseVisualStyleBackColor = true;
            // 
            // ckShowDescriptionInScreenTips
            // 
            this.ckShowDescriptionInScreenTips.Location = new System.Drawing.Point(12, 518);
            this.ckShowDescriptionInScreenTips.Name = "ckShowDescriptionInScreenTips";
            this.ckShowDescriptionInScreenTips.Size = new System.Drawing.Size(400, 22);
            this.ckShowDescriptionInScreenTips.TabIndex = 64;
            this.ckShowDescriptionInScreenTips.Text = "Show descriptions in screen tips";
            this.ckShowDescriptionInScreenTips.UseVisualStyleBackColor = true;
            // 
            // ck_touch_friendly
            // 
            this.ck_touch_friendly.Location = new System.Drawing.Point(12, 546);
            this.ck_touch_friendly.Name = "ck_touch_friendly";
            this.ck_touch_friendly.Size = new System.Drawing.Size(400, 22);
            this.ck_touch_friendly.TabIndex = 65;
            this.ck_touch_friendly.Text = "Touch friendly layout";
            this.ck_touch_friendly.UseVisualStyleBackColor = true;
            // 
            // ckAutoBackupSettings
            // 
            this.ckAutoBackupSettings.Location = new System.Drawing.Point(12, 574);
            this.ckAutoBackupSettings.Name = "ckAutoBackupSettings";
            this.ckAutoBackupSettings.Size = new System.Drawing.Size(400, 22);
            this.ckAutoBackupSettings.TabIndex = 66;
            this.ckAutoBackupSettings.Text = "Back up settings automatically";
            this.ckAutoBackupSettings.UseVisualStyleBackColor = true;
            // 
            // ckForSettingsUpdatesOnline
            // 
            this.ckForSettingsUpdatesOnline.Location = new System.Drawing.Point(12, 602);
            this.ckForSettingsUpdatesOnline.Name = "ckForSettingsUpdatesOnline";
            this.ckForSettingsUpdatesOnline.Size = new System.Drawing.Size(400, 22);
            this.ckForSettingsUpdatesOnline.TabIndex = 67;
            this.ckForSettingsUpdatesOnline.Text = "Check for settings updates online";
            this.ckForSettingsUpdatesOnline.UseVisualStyleBackColor = true;
            // 
            // ck_rss
            // 
            this.ck_rss.Location = new System.Drawing.Point(12, 630);
            this.ck_rss.Name = "ck_rss";
            this.ck_rss.Size = new System.Drawing.Size(400, 22);
            this.ck_rss.TabIndex = 68;
            this.ck_rss.Text = "Show news feed";
            this.ck_rss.UseVisualStyleBackColor = true;
            // 
            // ck_nwindow
            // 
            this.ck_nwindow.Location = new System.Drawing.Point(12, 658);
            this.ck_nwindow.Name = "ck_nwindow";
            this.ck_nwindow.Size = new System.Drawing.Size(400, 22);
            this.ck_nwindow.TabIndex = 69;
            this.ck_nwindow.Text = "Open tools in a new window";
            this.ck_nwindow.UseVisualStyleBackColor = true;
            // 
            // rd_theme_normal
            // 
            this.rd_theme_normal.Location = new System.Drawing.Point(12, 686);
            this.rd_theme_normal.Name = "rd_theme_normal";
            this.rd_theme_normal.Size = new System.Drawing.Size(300, 22);
            this.rd_theme_normal.TabIndex = 70;
            this.rd_theme_normal.Text = "Normal theme";
            this.rd_theme_normal.UseVisualStyleBackColor = true;
            this.rd_theme_normal.Checked = true;
            // 
            // rd_theme_custom
            // 
            this.rd_theme_custom.Location = new System.Drawing.Point(12, 714);
            this.rd_theme_custom.Name = "rd_theme_custom";
            this.rd_theme_custom.Size = new System.Drawing.Size(300, 22);
            this.rd_theme_custom.TabIndex = 71;
            this.rd_theme_custom.Text = "Theme:";
            this.rd_theme_custom.UseVisualStyleBackColor = true;
            // 
            // cmb_theme_picker
            // 
            this.cmb_theme_picker.Location = new System.Drawing.Point(222, 742);
            this.cmb_theme_picker.Name = "cmb_theme_picker";
            this.cmb_theme_picker.Size = new System.Drawing.Size(300, 24);
            this.cmb_theme_picker.TabIndex = 72;
            this.cmb_theme_picker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lbCaption2
            // 
            this.lbCaption2.Location = new System.Drawing.Point(12, 15);
            this.lbCaption2.Name = "lbCaption2";
            this.lbCaption2.Size = new System.Drawing.Size(200, 20);
            this.lbCaption2.TabIndex = 73;
            this.lbCaption2.Text = "Records per page:";
            // 
            // txt_pages
            // 
            this.txt_pages.Location = new System.Drawing.Point(222, 12);
            this.txt_pages.Name = "txt_pages";
            this.txt_pages.Size = new System.Drawing.Size(300, 24);
            this.txt_pages.TabIndex = 74;
            this.txt_pages.TextChanged += new System.EventHandler(this.txt_pages_TextChanged);
            // 
            // lbCaption3
            // 
            this.lbCaption3.Location = new System.Drawing.Point(12, 45);
            this.lbCaption3.Name = "lbCaption3";
            this.lbCaption3.Size = new System.Drawing.Size(200, 20);
            this.lbCaption3.TabIndex = 75;
            this.lbCaption3.Text = "Editor encoding:";
            // 
            // cmb_encoding
            // 
            this.cmb_encoding.Location = new System.Drawing.Point(222, 42);
            this.cmb_encoding.Name = "cmb_encoding";
            this.cmb_encoding.Size = new System.Drawing.Size(300, 24);
            this.cmb_encoding.TabIndex = 76;
            this.cmb_encoding.Items.AddRange(new object[] {
            "UTF8",
            "MARC8"});
            // 
            // lbCaption4
            // 
            this.lbCaption4.Location = new System.Drawing.Point(12, 75);
            this.lbCaption4.Name = "lbCaption4";
            this.lbCaption4.Size = new System.Drawing.Size(200, 20);
            this.lbCaption4.TabIndex = 77;
            this.lbCaption4.Text = "Editor font:";
            // 
            // lst_font_props
            // 
            this.lst_font_props.Location = new System.Drawing.Point(222, 72);
            this.lst_font_props.Name = "lst_font_props";
            this.lst_font_props.Size = new System.Drawing.Size(300, 44);
            this.lst_font_props.TabIndex = 78;
            this.lst_font_props.IntegralHeight = false;
            this.lst_font_props.FormattingEnabled = true;
            // 
            // cmd_editor_set_font
            // 
            this.cmd_editor_set_font.Location = new System.Drawing.Point(12, 122);
            this.cmd_editor_set_font.Name = "cmd_editor_set_font";
            this.cmd_editor_set_font.Size = new System.Drawing.Size(140, 28);
            this.cmd_editor_set_font.TabIndex = 79;
            this.cmd_editor_set_font.Text = "Set Font";
            this.cmd_editor_set_font.UseVisualStyleBackColor = true;
            this.cmd_editor_set_font.Click += new System.EventHandler(this.cmd_editor_set_font_Click);
            // 
            // cmd_editor_font_default
            // 
            this.cmd_editor_font_default.Location = new System.Drawing.Point(12, 156);
            this.cmd_editor_font_default.Name = "cmd_editor_font_default";
            this.cmd_editor_font_default.Size = new System.Drawing.Size(140, 28);
            this.cmd_editor_font_default.TabIndex = 80;
            this.cmd_editor_font_default.Text = "Default Font";
            this.cmd_editor_font_default.UseVisualStyleBackColor = true;
            this.cmd_editor_font_default.Click += new System.EventHandler(this.cmd_editor_font_default_Click);
            // 
            // lbCaption5
            // 
            this.lbCaption5.Location = new System.Drawing.Point(12, 193);
            this.lbCaption5.Name = "lbCaption5";
            this.lbCaption5.Size = new System.Drawing.Size(200, 20);
            this.lbCaption5.TabIndex = 81;
            this.lbCaption5.Text = "Template:";
            // 
            // txt_editor_template
            // 
            this.txt_editor_template.Location = new System.Drawing.Point(222, 190);
            this.txt_editor_template.Name = "txt_editor_template";
            this.txt_editor_template.Size = new System.Drawing.Size(300, 24);
            this.txt_editor_template.TabIndex = 82;
            // 
            // cmd_editor_modify
            // 
            this.cmd_editor_modify.Location = new System.Drawing.Point(12, 220);
            this.cmd_editor_modify.Name = "cmd_editor_modify";
            this.cmd_editor_modify.Size = new System.Drawing.Size(140, 28);
            this.cmd_editor_modify.TabIndex = 83;
            this.cmd_editor_modify.Text = "Select Template";
            this.cmd_editor_modify.UseVisualStyleBackColor = true;
            this.cmd_editor_modify.Click += new System.EventHandler(this.cmd_editor_modify_Click);
            // 
            // cmd_editor_template_default
            // 
            this.cmd_editor_template_default.Location = new System.Drawing.Point(12, 254);
            this.cmd_editor_template_default.Name = "cmd_editor_template_default";
            this.cmd_editor_template_default.Size = new System.Drawing.Size(140, 28);
            this.cmd_editor_template_default.TabIndex = 84;
            this.cmd_editor_template_default.Text = "Default Template";
            this.cmd_editor_template_default.UseVisualStyleBackColor = true;
            this.cmd_editor_template_default.Click += new System.EventHandler(this.cmd_editor_template_default_Click);
            // 
            // ck_enhanced_editor_loading
            // 
            this.ck_enhanced_editor_loading.Location = new System.Drawing.Point(12, 288);
            this.ck_enhanced_editor_loading.Name = "ck_enhanced_editor_loading";
            this.ck_enhanced_editor_loading.Size = new System.Drawing.Size(400, 22);
            this.ck_enhanced_editor_loading.TabIndex = 85;
            this.ck_enhanced_editor_loading.Text = "Enhanced file loading";
            this.ck_enhanced_editor_loading.UseVisualStyleBackColor = true;
            // 
            // ckRDATemplates
            // 
            this.ckRDATemplates.Location = new System.Drawing.Point(12, 316);
            this.ckRDATemplates.Name = "ckRDATemplates";
            this.ckRDATemplates.Size = new System.Drawing.Size(400, 22);
            this.ckRDATemplates.TabIndex = 86;
            this.ckRDATemplates.Text = "Use RDA templates";
            this.ckRDATemplates.UseVisualStyleBackColor = true;
            // 
            // ck_intellisense
            // 
            this.ck_intellisense.Location = new System.Drawing.Point(12, 344);
            this.ck_intellisense.Name = "ck_intellisense";
            this.ck_intellisense.Size = new System.Drawing.Size(400, 22);
            this.ck_intellisense.TabIndex = 87;
            this.ck_intellisense.Text = "Field intellisense";
            this.ck_intellisense.UseVisualStyleBackColor = true;
            // 
            // ckEnableHighlighting
            // 
            this.ckEnableHighlighting.Location = new System.Drawing.Point(12, 372);
            this.ckEnableHighlighting.Name = "ckEnableHighlighting";
            this.ckEnableHighlighting.Size = new System.Drawing.Size(400, 22);
            this.ckEnableHighlighting.TabIndex = 88;
            this.ckEnableHighlighting.Text = "Highlight the current line";
            this.ckEnableHighlighting.UseVisualStyleBackColor = true;
            // 
            // lbCaption6
            // 
            this.lbCaption6.Location = new System.Drawing.Point(12, 403);
            this.lbCaption6.Name = "lbCaption6";
            this.lbCaption6.Size = new System.Drawing.Size(200, 20);
            this.lbCaption6.TabIndex = 89;
            this.lbCaption6.Text = "Highlight colour:";
            // 
            // txt_highlight_color
            // 
            this.txt_highlight_color.Location = new System.Drawing.Point(222, 400);
            this.txt_highlight_color.Name = "txt_highlight_color";
            this.txt_highlight_color.Size = new System.Drawing.Size(300, 24);
            this.txt_highlight_color.TabIndex = 90;
            // 
            // cmd_global_font
            // 
            this.cmd_global_font.Location = new System.Drawing.Point(12, 430);
            this.cmd_global_font.Name = "cmd_global_font";
            this.cmd_global_font.Size = new System.Drawing.Size(140, 28);
            this.cmd_global_font.TabIndex = 91;
            this.cmd_global_font.Text = "Pick Colour";
            this.cmd_global_font.UseVisualStyleBackColor = true;
            this.cmd_global_font.Click += new System.EventHandler(this.cmd_global_font_Click);
            // 
            // ckRemoveFontStyles
            // 
            this.ckRemoveFontStyles.Location = new System.Drawing.Point(12, 464);
            this.ckRemoveFontStyles.Name = "ckRemoveFontStyles";
            this.ckRemoveFontStyles.Size = new System.Drawing.Size(400, 22);
            this.ckRemoveFontStyles.TabIndex = 92;
            this.ckRemoveFontStyles.Text = "Remove font styles";
            this.ckRemoveFontStyles.UseVisualStyleBackColor = true;
            // 
            // ckAutosave
            // 
            this.ckAutosave.Location = new System.Drawing.Point(12, 492);
            this.ckAutosave.Name = "ckAutosave";
            this.ckAutosave.Size = new System.Drawing.Size(400, 22);
            this.ckAutosave.TabIndex = 93;
            this.ckAutosave.Text = "Autosave";
            this.ckAutosave.UseVisualStyleBackColor = true;
            // 
            // ckLegacyPaging
            // 
            this.ckLegacyPaging.Location = new System.Drawing.Point(12, 520);
            this.ckLegacyPaging.Name = "ckLegacyPaging";
            this.ckLegacyPaging.Size = new System.Drawing.Size(400, 22);
            this.ckLegacyPaging.TabIndex = 94;
            this.ckLegacyPaging.Text = "Legacy paging";
            this.ckLegacyPaging.UseVisualStyleBackColor = true;
            // 
            // ckUsePreview
            // 
            this.ckUsePreview.Location = new System.Drawing.Point(12, 548);
            this.ckUsePreview.Name = "ckUsePreview";
            this.ckUsePreview.Size = new System.Drawing.Size(400, 22);
            this.ckUsePreview.TabIndex = 95;
            this.ckUsePreview.Text = "Preview large files";
            this.ckUsePreview.UseVisualStyleBackColor = true;
            this.ckUsePreview.CheckedChanged += new System.EventHandler(this.ckUsePreview_CheckedChanged);
            // 
            // lb_psize
            // 
            this.lb_psize.Location = new System.Drawing.Point(12, 579);
            this.lb_psize.Name = "lb_psize";
            this.lb_psize.Size = new System.Drawing.Size(200, 20);
            this.lb_psize.TabIndex = 96;
            this.lb_psize.Text = "Preview size (bytes):";
            // 
            // txtPSize
            // 
            this.txtPSize.Location = new System.Drawing.Point(222, 576);
            this.txtPSize.Name = "txtPSize";
            this.txtPSize.Size = new System.Drawing.Size(300, 24);
            this.txtPSize.TabIndex = 97;
            // 
            // ckEvaluate4Preview
            // 
            this.ckEvaluate4Preview.Location = new System.Drawing.Point(12, 606);
            this.ckEvaluate4Preview.Name = "ckEvaluate4Preview";
            this.ckEvaluate4Preview.Size = new System.Drawing.Size(400, 22);
            this.ckEvaluate4Preview.TabIndex = 98;
            this.ckEvaluate4Preview.Text = "Evaluate files for preview";
            this.ckEvaluate4Preview.UseVisualStyleBackColor = true;
            // 
            // lbCaption7
            // 
            this.lbCaption7.Location = new System.Drawing.Point(12, 637);
            this.lbCaption7.Name = "lbCaption7";
            this.lbCaption7.Size = new System.Drawing.Size(200, 20);
            this.lbCaption7.TabIndex = 99;
            this.lbCaption7.Text = "Fields ignored on insert:";
            // 
            // txt_Ignore_4Insert
            // 
            this.txt_Ignore_4Insert.Location = new System.Drawing.Point(222, 634);
            this.txt_Ignore_4Insert.Name = "txt_Ignore_4Insert";
            this.txt_Ignore_4Insert.Size = new System.Drawing.Size(300, 24);
            this.txt_Ignore_4Insert.TabIndex = 100;
            // 
            // ck_append
            // 
            this.ck_append.Location = new System.Drawing.Point(12, 664);
            this.ck_append.Name = "ck_append";
            this.ck_append.Size = new System.Drawing.Size(400, 22);
            this.ck_append.TabIndex = 101;
            this.ck_append.Text = "Append on save";
            this.ck_append.UseVisualStyleBackColor = true;
            // 
            // ckAtomPub
            // 
            this.ckAtomPub.Location = new System.Drawing.Point(12, 692);
            this.ckAtomPub.Name = "ckAtomPub";
            this.ckAtomPub.Size = new System.Drawing.Size(400, 22);
            this.ckAtomPub.TabIndex = 102;
            this.ckAtomPub.Text = "AtomPub publishing";
            this.ckAtomPub.UseVisualStyleBackColor = true;
            this.ckAtomPub.Click += new System.EventHandler(this.ckAtomPub_Click);
            // 
            // ckLogging
            // 
            this.ckLogging.Location = new System.Drawing.Point(12, 720);
            this.ckLogging.Name = "ckLogging";
            this.ckLogging.Size = new System.Drawing.Size(400, 22);
            this.ckLogging.TabIndex = 103;
            this.ckLogging.Text = "Log editor actions";
            this.ckLogging.UseVisualStyleBackColor = true;
            this.ckLogging.CheckedChanged += new System.EventHandler(this.ckLogging_CheckedChanged);
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(12, 751);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(200, 20);
            this.label37.TabIndex = 104;
            this.label37.Text = "Log folder:";
            // 
            // txt_logging
            // 
            this.txt_logging.Location = new System.Drawing.Point(222, 748);
            this.txt_logging.Name = "txt_logging";
            this.txt_logging.Size = new System.Drawing.Size(300, 24);
            this.txt_logging.TabIndex = 105;
            // 
            // cmdLogging
            // 
            this.cmdLogging.Location = new System.Drawing.Point(12, 778);
            this.cmdLogging.Name = "cmdLogging";
            this.cmdLogging.Size = new System.Drawing.Size(140, 28);
            this.cmdLogging.TabIndex = 106;
            this.cmdLogging.Text = "Select Folder";
            this.cmdLogging.UseVisualStyleBackColor = true;
            this.cmdLogging.Click += new System.EventHandler(this.cmdLogging_Click);
            // 
            // lbCaption8
            // 
            this.lbCaption8.Location = new System.Drawing.Point(12, 15);
            this.lbCaption8.Name = "lbCaption8";
            this.lbCaption8.Size = new System.Drawing.Size(200, 20);
            this.lbCaption8.TabIndex = 107;
            this.lbCaption8.Text = "Language:";
            // 
            // lst_language
            // 
            this.lst_language.Location = new System.Drawing.Point(222, 12);
            this.lst_language.Name = "lst_language";
            this.lst_language.Size = new System.Drawing.Size(300, 80);
            this.lst_language.TabIndex = 108;
            this.lst_language.IntegralHeight = false;
            this.lst_language.FormattingEnabled = true;
            // 
            // lbCaption9
            // 
            this.lbCaption9.Location = new System.Drawing.Point(12, 101);
            this.lbCaption9.Name = "lbCaption9";
            this.lbCaption9.Size = new System.Drawing.Size(200, 20);
            this.lbCaption9.TabIndex = 109;
            this.lbCaption9.Text = "Application font:";
            // 
            // lst_lang_font
            // 
            this.lst_lang_font.Location = new System.Drawing.Point(222, 98);
            this.lst_lang_font.Name = "lst_lang_font";
            this.lst_lang_font.Size = new System.Drawing.Size(300, 100);
            this.lst_lang_font.TabIndex = 110;
            this.lst_lang_font.IntegralHeight = false;
            this.lst_lang_font.FormattingEnabled = true;
            this.lst_lang_font.SelectedIndexChanged += new System.EventHandler(this.lst_lang_font_SelectedIndexChanged);
            // 
            // lb_Example
            // 
            this.lb_Example.Location = new System.Drawing.Point(12, 204);
            this.lb_Example.Name = "lb_Example";
            this.lb_Example.Size = new System.Drawing.Size(450, 40);
            this.lb_Example.TabIndex = 111;
            this.lb_Example.Text = "AaBbCc 123";
            // 
            // lbCaption10
            // 
            this.lbCaption10.Location = new System.Drawing.Point(12, 253);
            this.lbCaption10.Name = "lbCaption10";
            this.lbCaption10.Size = new System.Drawing.Size(200, 20);
            this.lbCaption10.TabIndex = 112;
            this.lbCaption10.Text = "Font size:";
            // 
            // cmb_global_font_size
            // 
            this.cmb_global_font_size.Location = new System.Drawing.Point(222, 250);
            this.cmb_global_font_size.Name = "cmb_global_font_size";
            this.cmb_global_font_size.Size = new System.Drawing.Size(300, 24);
            this.cmb_global_font_size.TabIndex = 113;
            this.cmb_global_font_size.Items.AddRange(new object[] {
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24"});
            // 
            // pictureBox5
            // 
            this.pictureBox5.Location = new System.Drawing.Point(12, 280);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(24, 24);
            this.pictureBox5.TabIndex = 114;
            this.pictureBox5.Image = global::MarcEdit.Properties.Resources.circle_help;
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Click += new System.EventHandler(this.pictureBox5_Click);
            // 
            // lbCaption11
            // 
            this.lbCaption11.Location = new System.Drawing.Point(12, 15);
            this.lbCaption11.Name = "lbCaption11";
            this.lbCaption11.Size = new System.Drawing.Size(200, 20);
            this.lbCaption11.TabIndex = 115;
            this.lbCaption11.Text = "Export host:";
            // 
            // txt_export_host
            // 
            this.txt_export_host.Location = new System.Drawing.Point(222, 12);
            this.txt_export_host.Name = "txt_export_host";
            this.txt_export_host.Size = new System.Drawing.Size(300, 24);
            this.txt_export_host.TabIndex = 116;
            // 
            // lbCaption12
            // 
            this.lbCaption12.Location = new System.Drawing.Point(12, 45);
            this.lbCaption12.Name = "lbCaption12";
            this.lbCaption12.Size = new System.Drawing.Size(200, 20);
            this.lbCaption12.TabIndex = 117;
            this.lbCaption12.Text = "Export port:";
            // 
            // txt_export_port
            // 
            this.txt_export_port.Location = new System.Drawing.Point(222, 42);
            this.txt_export_port.Name = "txt_export_port";
            this.txt_export_port.Size = new System.Drawing.Size(300, 24);
            this.txt_export_port.TabIndex = 118;
            // 
            // lbCaption13
            // 
            this.lbCaption13.Location = new System.Drawing.Point(12, 75);
            this.lbCaption13.Name = "lbCaption13";
            this.lbCaption13.Size = new System.Drawing.Size(200, 20);
            this.lbCaption13.TabIndex = 119;
            this.lbCaption13.Text = "Export timeout:";
            // 
            // txt_export_timeout
            // 
            this.txt_export_timeout.Location = new System.Drawing.Point(222, 72);
            this.txt_export_timeout.Name = "txt_export_timeout";
            this.txt_export_timeout.Size = new System.Drawing.Size(300, 24);
            this.txt_export_timeout.TabIndex = 120;
            // 
            // ck_export_output
            // 
            this.ck_export_output.Location = new System.Drawing.Point(12, 102);
            this.ck_export_output.Name = "ck_export_output";
            this.ck_export_output.Size = new System.Drawing.Size(400, 22);
            this.ck_export_output.TabIndex = 121;
            this.ck_export_output.Text = "Show export receipt";
            this.ck_export_output.UseVisualStyleBackColor = true;
            // 
            // lbCaption14
            // 
            this.lbCaption14.Location = new System.Drawing.Point(12, 133);
            this.lbCaption14.Name = "lbCaption14";
            this.lbCaption14.Size = new System.Drawing.Size(200, 20);
            this.lbCaption14.TabIndex = 122;
            this.lbCaption14.Text = "Control number field:";
            // 
            // txt_ControlNumber
            // 
            this.txt_ControlNumber.Location = new System.Drawing.Point(222, 130);
            this.txt_ControlNumber.Name = "txt_ControlNumber";
            this.txt_ControlNumber.Size = new System.Drawing.Size(300, 24);
            this.txt_ControlNumber.TabIndex = 123;
            // 
            // lbCaption15
            // 
            this.lbCaption15.Location = new System.Drawing.Point(12, 163);
            this.lbCaption15.Name = "lbCaption15";
            this.lbCaption15.Size = new System.Drawing.Size(200, 20);
            this.lbCaption15.TabIndex = 124;
            this.lbCaption15.Text = "ISBN field:";
            // 
            // txt_field_isbn
            // 
            this.txt_field_isbn.Location = new System.Drawing.Point(222, 160);
            this.txt_field_isbn.Name = "txt_field_isbn";
            this.txt_field_isbn.Size = new System.Drawing.Size(300, 24);
            this.txt_field_isbn.TabIndex = 125;
            // 
            // lbCaption16
            // 
            this.lbCaption16.Location = new System.Drawing.Point(12, 193);
            this.lbCaption16.Name = "lbCaption16";
            this.lbCaption16.Size = new System.Drawing.Size(200, 20);
            this.lbCaption16.TabIndex = 126;
            this.lbCaption16.Text = "Call number field:";
            // 
            // txt_Call
            // 
            this.txt_Call.Location = new System.Drawing.Point(222, 190);
            this.txt_Call.Name = "txt_Call";
            this.txt_Call.Size = new System.Drawing.Size(300, 24);
            this.txt_Call.TabIndex = 127;
            // 
            // lbCaption17
            // 
            this.lbCaption17.Location = new System.Drawing.Point(12, 223);
            this.lbCaption17.Name = "lbCaption17";
            this.lbCaption17.Size = new System.Drawing.Size(200, 20);
            this.lbCaption17.TabIndex = 128;
            this.lbCaption17.Text = "Title field:";
            // 
            // txt_title
            // 
            this.txt_title.Location = new System.Drawing.Point(222, 220);
            this.txt_title.Name = "txt_title";
            this.txt_title.Size = new System.Drawing.Size(300, 24);
            this.txt_title.TabIndex = 129;
            // 
            // lbCaption18
            // 
            this.lbCaption18.Location = new System.Drawing.Point(12, 253);
            this.lbCaption18.Name = "lbCaption18";
            this.lbCaption18.Size = new System.Drawing.Size(200, 20);
            this.lbCaption18.TabIndex = 130;
            this.lbCaption18.Text = "Author field:";
            // 
            // txt_Author
            // 
            this.txt_Author.Location = new System.Drawing.Point(222, 250);
            this.txt_Author.Name = "txt_Author";
            this.txt_Author.Size = new System.Drawing.Size(300, 24);
            this.txt_Author.TabIndex = 131;
            // 
            // ck_32bit
            // 
            this.ck_32bit.Location = new System.Drawing.Point(12, 280);
            this.ck_32bit.Name = "ck_32bit";
            this.ck_32bit.Size = new System.Drawing.Size(400, 22);
            this.ck_32bit.TabIndex = 132;
            this.ck_32bit.Text = "32-bit Office";
            this.ck_32bit.UseVisualStyleBackColor = true;
            this.ck_32bit.CheckedChanged += new System.EventHandler(this.ck_32bit_CheckedChanged);
            // 
            // ck64_bit
            // 
            this.ck64_bit.Location = new System.Drawing.Point(12, 308);
            this.ck64_bit.Name = "ck64_bit";
            this.ck64_bit.Size = new System.Drawing.Size(400, 22);
            this.ck64_bit.TabIndex = 133;
            this.ck64_bit.Text = "64-bit Office";
            this.ck64_bit.UseVisualStyleBackColor = true;
            this.ck64_bit.CheckedChanged += new System.EventHandler(this.ck64_bit_CheckedChanged);
            // 
            // ck_use_office_legacy
            // 
            this.ck_use_office_legacy.Location = new System.Drawing.Point(12, 336);
            this.ck_use_office_legacy.Name = "ck_use_office_legacy";
            this.ck_use_office_legacy.Size = new System.Drawing.Size(400, 22);
            this.ck_use_office_legacy.TabIndex = 134;
            this.ck_use_office_legacy.Text = "Legacy Excel format";
            this.ck_use_office_legacy.UseVisualStyleBackColor = true;
            // 
            // lbCaption19
            // 
            this.lbCaption19.Location = new System.Drawing.Point(12, 15);
            this.lbCaption19.Name = "lbCaption19";
            this.lbCaption19.Size = new System.Drawing.Size(200, 20);
            this.lbCaption19.TabIndex = 135;
            this.lbCaption19.Text = "Default encoding:";
            // 
            // cmd_encoding
            // 
            this.cmd_encoding.Location = new System.Drawing.Point(222, 12);
            this.cmd_encoding.Name = "cmd_encoding";
            this.cmd_encoding.Size = new System.Drawing.Size(300, 24);
            this.cmd_encoding.TabIndex = 136;
            this.cmd_encoding.Items.AddRange(new object[] {
            "MARC8",
            "UTF8",
            "1252 (Windows Latin 1)",
            "28591 (ISO 8859-1)"});
            this.cmd_encoding.SelectedIndexChanged += new System.EventHandler(this.cmd_encoding_SelectedIndexChanged);
            // 
            // ck_Diacritics
            // 
            this.ck_Diacritics.Location = new System.Drawing.Point(12, 42);
            this.ck_Diacritics.Name = "ck_Diacritics";
            this.ck_Diacritics.Size = new System.Drawing.Size(400, 22);
            this.ck_Diacritics.TabIndex = 137;
            this.ck_Diacritics.Text = "Translate diacritics";
            this.ck_Diacritics.UseVisualStyleBackColor = true;
            // 
            // grpNormalization
            // 
            this.grpNormalization.Location = new System.Drawing.Point(12, 70);
            this.grpNormalization.Name = "grpNormalization";
            this.grpNormalization.Size = new System.Drawing.Size(400, 80);
            this.grpNormalization.TabIndex = 138;
            this.grpNormalization.Text = "UTF-8 normalization";
            // 
            // ckKD
            // 
            this.ckKD.Location = new System.Drawing.Point(10, 20);
            this.ckKD.Name = "ckKD";
            this.ckKD.Size = new System.Drawing.Size(300, 22);
            this.ckKD.TabIndex = 139;
            this.ckKD.Text = "Normalize to KD";
            this.ckKD.UseVisualStyleBackColor = true;
            // 
            // ckC
            // 
            this.ckC.Location = new System.Drawing.Point(10, 48);
            this.ckC.Name = "ckC";
            this.ckC.Size = new System.Drawing.Size(300, 22);
            this.ckC.TabIndex = 140;
            this.ckC.Text = "Normalize to C";
            this.ckC.UseVisualStyleBackColor = true;
            // 
            // ckCompileMarc8
            // 
            this.ckCompileMarc8.Location = new System.Drawing.Point(12, 156);
            this.ckCompileMarc8.Name = "ckCompileMarc8";
            this.ckCompileMarc8.Size = new System.Drawing.Size(400, 22);
            this.ckCompileMarc8.TabIndex = 141;
            this.ckCompileMarc8.Text = "Always save MARC-8";
            this.ckCompileMarc8.UseVisualStyleBackColor = true;
            this.ckCompileMarc8.CheckedChanged += new System.EventHandler(this.ckCompileMarc8_CheckedChanged);
            // 
            // cksaveutf8
            // 
            this.cksaveutf8.Location = new System.Drawing.Point(12, 184);
            this.cksaveutf8.Name = "cksaveutf8";
            this.cksaveutf8.Size = new System.Drawing.Size(400, 22);
            this.cksaveutf8.TabIndex = 142;
            this.cksaveutf8.Text = "Always save UTF-8";
            this.cksaveutf8.UseVisualStyleBackColor = true;
            this.cksaveutf8.CheckedChanged += new System.EventHandler(this.cksaveutf8_CheckedChanged);
            // 
            // ck_marcxml_sax
            // 
            this.ck_marcxml_sax.Location = new System.Drawing.Point(12, 212);
            this.ck_marcxml_sax.Name = "ck_marcxml_sax";
            this.ck_marcxml_sax.Size = new System.Drawing.Size(400, 22);
            this.ck_marcxml_sax.TabIndex = 143;
            this.ck_marcxml_sax.Text = "Stream MARCXML (SAX)";
            this.ck_marcxml_sax.UseVisualStyleBackColor = true;
            // 
            // ck_engine_namespace
            // 
            this.ck_engine_namespace.Location = new System.Drawing.Point(12, 240);
            this.ck_engine_namespace.Name = "ck_engine_namespace";
            this.ck_engine_namespace.Size = new System.Drawing.Size(400, 22);
            this.ck_engine_namespace.TabIndex = 144;
            this.ck_engine_namespace.Text = "Write the MARC namespace";
            this.ck_engine_namespace.UseVisualStyleBackColor = true;
            // 
            // lbCaption20
            // 
            this.lbCaption20.Location = new System.Drawing.Point(12, 271);
            this.lbCaption20.Name = "lbCaption20";
            this.lbCaption20.Size = new System.Drawing.Size(200, 20);
            this.lbCaption20.TabIndex = 145;
            this.lbCaption20.Text = "MARCXML stylesheet:";
            // 
            // txt_engine_xslt
            // 
            this.txt_engine_xslt.Location = new System.Drawing.Point(222, 268);
            this.txt_engine_xslt.Name = "txt_engine_xslt";
            this.txt_engine_xslt.Size = new System.Drawing.Size(300, 24);
            this.txt_engine_xslt.TabIndex = 146;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(12, 298);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(24, 24);
            this.pictureBox2.TabIndex = 147;
            this.pictureBox2.Image = global::MarcEdit.Properties.Resources.open_32_t;
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // grpXslt
            // 
            this.grpXslt.Location = new System.Drawing.Point(12, 328);
            this.grpXslt.Name = "grpXslt";
            this.grpXslt.Size = new System.Drawing.Size(400, 80);
            this.grpXslt.TabIndex = 148;
            this.grpXslt.Text = "XSLT engine";
            // 
            // rd_MSXML
            // 
            this.rd_MSXML.Location = new System.Drawing.Point(10, 20);
            this.rd_MSXML.Name = "rd_MSXML";
            this.rd_MSXML.Size = new System.Drawing.Size(300, 22);
            this.rd_MSXML.TabIndex = 149;
            this.rd_MSXML.Text = "Built-in XSLT";
            this.rd_MSXML.UseVisualStyleBackColor = true;
            // 
            // rd_Saxon
            // 
            this.rd_Saxon.Location = new System.Drawing.Point(10, 48);
            this.rd_Saxon.Name = "rd_Saxon";
            this.rd_Saxon.Size = new System.Drawing.Size(300, 22);
            this.rd_Saxon.TabIndex = 150;
            this.rd_Saxon.Text = "Saxon XSLT";
            this.rd_Saxon.UseVisualStyleBackColor = true;
            // 
            // ck_marc21
            // 
            this.ck_marc21.Location = new System.Drawing.Point(12, 414);
            this.ck_marc21.Name = "ck_marc21";
            this.ck_marc21.Size = new System.Drawing.Size(400, 22);
            this.ck_marc21.TabIndex = 151;
            this.ck_marc21.Text = "MARC21 records";
            this.ck_marc21.UseVisualStyleBackColor = true;
            this.ck_marc21.CheckedChanged += new System.EventHandler(this.ck_marc21_CheckedChanged);
            // 
            // ck880Special
            // 
            this.ck880Special.Location = new System.Drawing.Point(12, 442);
            this.ck880Special.Name = "ck880Special";
            this.ck880Special.Size = new System.Drawing.Size(400, 22);
            this.ck880Special.TabIndex = 152;
            this.ck880Special.Text = "880 special rules";
            this.ck880Special.UseVisualStyleBackColor = true;
            // 
            // ckSort880
            // 
            this.ckSort880.Location = new System.Drawing.Point(12, 470);
            this.ckSort880.Name = "ckSort880";
            this.ckSort880.Size = new System.Drawing.Size(400, 22);
            this.ckSort880.TabIndex = 153;
            this.ckSort880.Text = "Sort 880 fields";
            this.ckSort880.UseVisualStyleBackColor = true;
            // 
            // ck880Infile
            // 
            this.ck880Infile.Location = new System.Drawing.Point(12, 498);
            this.ck880Infile.Name = "ck880Infile";
            this.ck880Infile.Size = new System.Drawing.Size(400, 22);
            this.ck880Infile.TabIndex = 154;
            this.ck880Infile.Text = "Sort 880 fields in files";
            this.ck880Infile.UseVisualStyleBackColor = true;
            // 
            // ckEnforceNormalization
            // 
            this.ckEnforceNormalization.Location = new System.Drawing.Point(12, 526);
            this.ckEnforceNormalization.Name = "ckEnforceNormalization";
            this.ckEnforceNormalization.Size = new System.Drawing.Size(400, 22);
            this.ckEnforceNormalization.TabIndex = 155;
            this.ckEnforceNormalization.Text = "Enforce normalization";
            this.ckEnforceNormalization.UseVisualStyleBackColor = true;
            // 
            // ckEngineReplaceSmartCharacters
            // 
            this.ckEngineReplaceSmartCharacters.Location = new System.Drawing.Point(12, 554);
            this.ckEngineReplaceSmartCharacters.Name = "ckEngineReplaceSmartCharacters";
            this.ckEngineReplaceSmartCharacters.Size = new System.Drawing.Size(400, 22);
            this.ckEngineReplaceSmartCharacters.TabIndex = 156;
            this.ckEngineReplaceSmartCharacters.Text = "Replace smart characters";
            this.ckEngineReplaceSmartCharacters.UseVisualStyleBackColor = true;
            // 
            // ckFixBadMnemonics
            // 
            this.ckFixBadMnemonics.Location = new System.Drawing.Point(12, 582);
            this.ckFixBadMnemonics.Name = "ckFixBadMnemonics";
            this.ckFixBadMnemonics.Size = new System.Drawing.Size(400, 22);
            this.ckFixBadMnemonics.TabIndex = 157;
            this.ckFixBadMnemonics.Text = "Fix bad mnemonics";
            this.ckFixBadMnemonics.UseVisualStyleBackColor = true;
            // 
            // lbCaption21
            // 
            this.lbCaption21.Location = new System.Drawing.Point(12, 613);
            this.lbCaption21.Name = "lbCaption21";
            this.lbCaption21.Size = new System.Drawing.Size(200, 20);
            this.lbCaption21.TabIndex = 158;
            this.lbCaption21.Text = "Transliteration fields:";
            // 
            // txtTransLitFInclude
            // 
            this.txtTransLitFInclude.Location = new System.Drawing.Point(222, 610);
            this.txtTransLitFInclude.Name = "txtTransLitFInclude";
            this.txtTransLitFInclude.Size = new System.Drawing.Size(300, 24);
            this.txtTransLitFInclude.TabIndex = 159;
            // 
            // lbCaption22
            // 
            this.lbCaption22.Location = new System.Drawing.Point(12, 643);
            this.lbCaption22.Name = "lbCaption22";
            this.lbCaption22.Size = new System.Drawing.Size(200, 20);
            this.lbCaption22.TabIndex = 160;
            this.lbCaption22.Text = "Excluded subfields:";
            // 
            // txtTransLitExcludeSubs
            // 
            this.txtTransLitExcludeSubs.Location = new System.Drawing.Point(222, 640);
            this.txtTransLitExcludeSubs.Name = "txtTransLitExcludeSubs";
            this.txtTransLitExcludeSubs.Size = new System.Drawing.Size(300, 24);
            this.txtTransLitExcludeSubs.TabIndex = 161;
            // 
            // lbCaption23
            // 
            this.lbCaption23.Location = new System.Drawing.Point(12, 673);
            this.lbCaption23.Name = "lbCaption23";
            this.lbCaption23.Size = new System.Drawing.Size(200, 20);
            this.lbCaption23.TabIndex = 162;
            this.lbCaption23.Text = "Excluded subfields by tag:";
            // 
            // txtTransLitExcludeSubsByTag
            // 
            this.txtTransLitExcludeSubsByTag.Location = new System.Drawing.Point(222, 670);
            this.txtTransLitExcludeSubsByTag.Name = "txtTransLitExcludeSubsByTag";
            this.txtTransLitExcludeSubsByTag.Size = new System.Drawing.Size(300, 24);
            this.txtTransLitExcludeSubsByTag.TabIndex = 163;
            // 
            // ckDetectProxy
            // 
            this.ckDetectProxy.Location = new System.Drawing.Point(12, 12);
            this.ckDetectProxy.Name = "ckDetectProxy";
            this.ckDetectProxy.Size = new System.Drawing.Size(400, 22);
            this.ckDetectProxy.TabIndex = 164;
            this.ckDetectProxy.Text = "Detect proxy";
            this.ckDetectProxy.UseVisualStyleBackColor = true;
            // 
            // ck_allow_z3950
            // 
            this.ck_allow_z3950.Location = new System.Drawing.Point(12, 40);
            this.ck_allow_z3950.Name = "ck_allow_z3950";
            this.ck_allow_z3950.Size = new System.Drawing.Size(400, 22);
            this.ck_allow_z3950.TabIndex = 165;
            this.ck_allow_z3950.Text = "Allow Z39.50";
            this.ck_allow_z3950.UseVisualStyleBackColor = true;
            this.ck_allow_z3950.Visible = false;
            // 
            // lbCaption24
            // 
            this.lbCaption24.Location = new System.Drawing.Point(12, 71);
            this.lbCaption24.Name = "lbCaption24";
            this.lbCaption24.Size = new System.Drawing.Size(200, 20);
            this.lbCaption24.TabIndex = 166;
            this.lbCaption24.Text = "Mono path:";
            // 
            // txt_mono
            // 
            this.txt_mono.Location = new System.Drawing.Point(222, 68);
            this.txt_mono.Name = "txt_mono";
            this.txt_mono.Size = new System.Drawing.Size(300, 24);
            this.txt_mono.TabIndex = 167;
            // 
            // ckSetEnvironmentVariable
            // 
            this.ckSetEnvironmentVariable.Location = new System.Drawing.Point(12, 98);
            this.ckSetEnvironmentVariable.Name = "ckSetEnvironmentVariable";
            this.ckSetEnvironmentVariable.Size = new System.Drawing.Size(400, 22);
            this.ckSetEnvironmentVariable.TabIndex = 168;
            this.ckSetEnvironmentVariable.Text = "Set MARCEDIT_PATH";
            this.ckSetEnvironmentVariable.UseVisualStyleBackColor = true;
            // 
            // lbCaption25
            // 
            this.lbCaption25.Location = new System.Drawing.Point(12, 129);
            this.lbCaption25.Name = "lbCaption25";
            this.lbCaption25.Size = new System.Drawing.Size(200, 20);
            this.lbCaption25.TabIndex = 169;
            this.lbCaption25.Text = "Network folder timeout:";
            // 
            // txtNetworkTimeout
            // 
            this.txtNetworkTimeout.Location = new System.Drawing.Point(222, 126);
            this.txtNetworkTimeout.Name = "txtNetworkTimeout";
            this.txtNetworkTimeout.Size = new System.Drawing.Size(300, 24);
            this.txtNetworkTimeout.TabIndex = 170;
            // 
            // ck_mrc
            // 
            this.ck_mrc.Location = new System.Drawing.Point(12, 12);
            this.ck_mrc.Name = "ck_mrc";
            this.ck_mrc.Size = new System.Drawing.Size(400, 22);
            this.ck_mrc.TabIndex = 171;
            this.ck_mrc.Text = ".mrc files";
            this.ck_mrc.UseVisualStyleBackColor = true;
            this.ck_mrc.CheckedChanged += new System.EventHandler(this.ck_mrc_CheckedChanged);
            // 
            // ck_mrk_editor
            // 
            this.ck_mrk_editor.Location = new System.Drawing.Point(12, 40);
            this.ck_mrk_editor.Name = "ck_mrk_editor";
            this.ck_mrk_editor.Size = new System.Drawing.Size(400, 22);
            this.ck_mrk_editor.TabIndex = 172;
            this.ck_mrk_editor.Text = ".mrk files";
            this.ck_mrk_editor.UseVisualStyleBackColor = true;
            this.ck_mrk_editor.CheckedChanged += new System.EventHandler(this.ck_mrk_editor_CheckedChanged);
            // 
            // ck_mrk8_editor
            // 
            this.ck_mrk8_editor.Location = new System.Drawing.Point(12, 68);
            this.ck_mrk8_editor.Name = "ck_mrk8_editor";
            this.ck_mrk8_editor.Size = new System.Drawing.Size(400, 22);
            this.ck_mrk8_editor.TabIndex = 173;
            this.ck_mrk8_editor.Text = ".mrk8 files";
            this.ck_mrk8_editor.UseVisualStyleBackColor = true;
            this.ck_mrk8_editor.CheckedChanged += new System.EventHandler(this.ck_mrk8_editor_CheckedChanged);
            // 
            // cmdResetAssociations
            // 
            this.cmdResetAssociations.Location = new System.Drawing.Point(12, 96);
            this.cmdResetAssociations.Name = "cmdResetAssociations";
            this.cmdResetAssociations.Size = new System.Drawing.Size(140, 28);
            this.cmdResetAssociations.TabIndex = 174;
            this.cmdResetAssociations.Text = "Reset Associations";
            this.cmdResetAssociations.UseVisualStyleBackColor = true;
            this.cmdResetAssociations.Click += new System.EventHandler(this.cmdResetAssociations_Click);
            // 
            // pictureBox11
            // 
            this.pictureBox11.Location = new System.Drawing.Point(12, 130);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(24, 24);
            this.pictureBox11.TabIndex = 175;
            this.pictureBox11.Image = global::MarcEdit.Properties.Resources.blank;
            this.pictureBox11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox11.TabStop = false;
            this.pictureBox11.Visible = false;
            this.pictureBox11.Click += new System.EventHandler(this.pictureBox11_Click);
            // 
            // lbCaption26
            // 
            this.lbCaption26.Location = new System.Drawing.Point(12, 163);
            this.lbCaption26.Name = "lbCaption26";
            this.lbCaption26.Size = new System.Drawing.Size(200, 20);
            this.lbCaption26.TabIndex = 176;
            this.lbCaption26.Text = "Extension:";
            // 
            // txt_file_assoc
            // 
            this.txt_file_assoc.Location = new System.Drawing.Point(222, 160);
            this.txt_file_assoc.Name = "txt_file_assoc";
            this.txt_file_assoc.Size = new System.Drawing.Size(300, 24);
            this.txt_file_assoc.TabIndex = 177;
            // 
            // rd_file_assoc_breaker
            // 
            this.rd_file_assoc_breaker.Location = new System.Drawing.Point(12, 190);
            this.rd_file_assoc_breaker.Name = "rd_file_assoc_breaker";
            this.rd_file_assoc_breaker.Size = new System.Drawing.Size(300, 22);
            this.rd_file_assoc_breaker.TabIndex = 178;
            this.rd_file_assoc_breaker.Text = "MarcBreaker";
            this.rd_file_assoc_breaker.UseVisualStyleBackColor = true;
            // 
            // rd_file_assoc_maker
            // 
            this.rd_file_assoc_maker.Location = new System.Drawing.Point(12, 218);
            this.rd_file_assoc_maker.Name = "rd_file_assoc_maker";
            this.rd_file_assoc_maker.Size = new System.Drawing.Size(300, 22);
            this.rd_file_assoc_maker.TabIndex = 179;
            this.rd_file_assoc_maker.Text = "MarcMaker";
            this.rd_file_assoc_maker.UseVisualStyleBackColor = true;
            // 
            // rd_file_assoc_editor
            // 
            this.rd_file_assoc_editor.Location = new System.Drawing.Point(12, 246);
            this.rd_file_assoc_editor.Name = "rd_file_assoc_editor";
            this.rd_file_assoc_editor.Size = new System.Drawing.Size(300, 22);
            this.rd_file_assoc_editor.TabIndex = 180;
            this.rd_file_assoc_editor.Text = "MarcEditor";
            this.rd_file_assoc_editor.UseVisualStyleBackColor = true;
            this.rd_file_assoc_editor.Checked = true;
            // 
            // cmd_file_assoc_save
            // 
            this.cmd_file_assoc_save.Location = new System.Drawing.Point(12, 274);
            this.cmd_file_assoc_save.Name = "cmd_file_assoc_save";
            this.cmd_file_assoc_save.Size = new System.Drawing.Size(140, 28);
            this.cmd_file_assoc_save.TabIndex = 181;
            this.cmd_file_assoc_save.Text = "Save";
            this.cmd_file_assoc_save.UseVisualStyleBackColor = true;
            this.cmd_file_assoc_save.Click += new System.EventHandler(this.cmd_file_assoc_save_Click);
            // 
            // cmd_file_assoc_delete
            // 
            this.cmd_file_assoc_delete.Location = new System.Drawing.Point(12, 308);
            this.cmd_file_assoc_delete.Name = "cmd_file_assoc_delete";
            this.cmd_file_assoc_delete.Size = new System.Drawing.Size(140, 28);
            this.cmd_file_assoc_delete.TabIndex = 182;
            this.cmd_file_assoc_delete.Text = "Delete";
            this.cmd_file_assoc_delete.UseVisualStyleBackColor = true;
            this.cmd_file_assoc_delete.Click += new System.EventHandler(this.cmd_file_assoc_delete_Click);
            // 
            // cmd_file_assoc_view
            // 
            this.cmd_file_assoc_view.Location = new System.Drawing.Point(12, 342);
            this.cmd_file_assoc_view.Name = "cmd_file_assoc_view";
            this.cmd_file_assoc_view.Size = new System.Drawing.Size(140, 28);
            this.cmd_file_assoc_view.TabIndex = 183;
            this.cmd_file_assoc_view.Text = "View";
            this.cmd_file_assoc_view.UseVisualStyleBackColor = true;
            this.cmd_file_assoc_view.Click += new System.EventHandler(this.cmd_file_assoc_view_Click);
            // 
            // lbCaption27
            // 
            this.lbCaption27.Location = new System.Drawing.Point(12, 15);
            this.lbCaption27.Name = "lbCaption27";
            this.lbCaption27.Size = new System.Drawing.Size(200, 20);
            this.lbCaption27.TabIndex = 184;
            this.lbCaption27.Text = "Search API key:";
            // 
            // txtOCLCSearchKey
            // 
            this.txtOCLCSearchKey.Location = new System.Drawing.Point(222, 12);
            this.txtOCLCSearchKey.Name = "txtOCLCSearchKey";
            this.txtOCLCSearchKey.Size = new System.Drawing.Size(300, 24);
            this.txtOCLCSearchKey.TabIndex = 185;
            this.txtOCLCSearchKey.PasswordChar = '*';
            // 
            // lbCaption28
            // 
            this.lbCaption28.Location = new System.Drawing.Point(12, 45);
            this.lbCaption28.Name = "lbCaption28";
            this.lbCaption28.Size = new System.Drawing.Size(200, 20);
            this.lbCaption28.TabIndex = 186;
            this.lbCaption28.Text = "Metadata API key:";
            // 
            // txtOCLCMetadataKey
            // 
            this.txtOCLCMetadataKey.Location = new System.Drawing.Point(222, 42);
            this.txtOCLCMetadataKey.Name = "txtOCLCMetadataKey";
            this.txtOCLCMetadataKey.Size = new System.Drawing.Size(300, 24);
            this.txtOCLCMetadataKey.TabIndex = 187;
            this.txtOCLCMetadataKey.PasswordChar = '*';
            // 
            // lbCaption29
            // 
            this.lbCaption29.Location = new System.Drawing.Point(12, 75);
            this.lbCaption29.Name = "lbCaption29";
            this.lbCaption29.Size = new System.Drawing.Size(200, 20);
            this.lbCaption29.TabIndex = 188;
            this.lbCaption29.Text = "Secret key:";
            // 
            // txtOCLCSecretKey
            // 
            this.txtOCLCSecretKey.Location = new System.Drawing.Point(222, 72);
            this.txtOCLCSecretKey.Name = "txtOCLCSecretKey";
            this.txtOCLCSecretKey.Size = new System.Drawing.Size(300, 24);
            this.txtOCLCSecretKey.TabIndex = 189;
            this.txtOCLCSecretKey.PasswordChar = '*';
            // 
            // lbCaption30
            // 
            this.lbCaption30.Location = new System.Drawing.Point(12, 105);
            this.lbCaption30.Name = "lbCaption30";
            this.lbCaption30.Size = new System.Drawing.Size(200, 20);
            this.lbCaption30.TabIndex = 190;
            this.lbCaption30.Text = "Principal ID:";
            // 
            // txtOCLCprincipalID
            // 
            this.txtOCLCprincipalID.Location = new System.Drawing.Point(222, 102);
            this.txtOCLCprincipalID.Name = "txtOCLCprincipalID";
            this.txtOCLCprincipalID.Size = new System.Drawing.Size(300, 24);
            this.txtOCLCprincipalID.TabIndex = 191;
            this.txtOCLCprincipalID.PasswordChar = '*';
            // 
            // lbCaption31
            // 
            this.lbCaption31.Location = new System.Drawing.Point(12, 135);
            this.lbCaption31.Name = "lbCaption31";
            this.lbCaption31.Size = new System.Drawing.Size(200, 20);
            this.lbCaption31.TabIndex = 192;
            this.lbCaption31.Text = "Principal IDNS:";
            // 
            // txtOCLCprincipalIDNS
            // 
            this.txtOCLCprincipalIDNS.Location = new System.Drawing.Point(222, 132);
            this.txtOCLCprincipalIDNS.Name = "txtOCLCprincipalIDNS";
            this.txtOCLCprincipalIDNS.Size = new System.Drawing.Size(300, 24);
            this.txtOCLCprincipalIDNS.TabIndex = 193;
            this.txtOCLCprincipalIDNS.PasswordChar = '*';
            // 
            // ckshow
            // 
            this.ckshow.Location = new System.Drawing.Point(12, 162);
            this.ckshow.Name = "ckshow";
            this.ckshow.Size = new System.Drawing.Size(400, 22);
            this.ckshow.TabIndex = 194;
            this.ckshow.Text = "Show keys";
            this.ckshow.UseVisualStyleBackColor = true;
            this.ckshow.CheckedChanged += new System.EventHandler(this.ckshow_CheckedChanged);
            // 
            // lbCaption32
            // 
            this.lbCaption32.Location = new System.Drawing.Point(12, 193);
            this.lbCaption32.Name = "lbCaption32";
            this.lbCaption32.Size = new System.Drawing.Size(200, 20);
            this.lbCaption32.TabIndex = 195;
            this.lbCaption32.Text = "Institution code:";
            // 
            // txt_InstCode
            // 
            this.txt_InstCode.Location = new System.Drawing.Point(222, 190);
            this.txt_InstCode.Name = "txt_InstCode";
            this.txt_InstCode.Size = new System.Drawing.Size(300, 24);
            this.txt_InstCode.TabIndex = 196;
            // 
            // lbCaption33
            // 
            this.lbCaption33.Location = new System.Drawing.Point(12, 223);
            this.lbCaption33.Name = "lbCaption33";
            this.lbCaption33.Size = new System.Drawing.Size(200, 20);
            this.lbCaption33.TabIndex = 197;
            this.lbCaption33.Text = "Holding code:";
            // 
            // txt_HoldingCode
            // 
            this.txt_HoldingCode.Location = new System.Drawing.Point(222, 220);
            this.txt_HoldingCode.Name = "txt_HoldingCode";
            this.txt_HoldingCode.Size = new System.Drawing.Size(300, 24);
            this.txt_HoldingCode.TabIndex = 198;
            // 
            // lnkGetCodes
            // 
            this.lnkGetCodes.Location = new System.Drawing.Point(12, 250);
            this.lnkGetCodes.Name = "lnkGetCodes";
            this.lnkGetCodes.Size = new System.Drawing.Size(200, 22);
            this.lnkGetCodes.TabIndex = 199;
            this.lnkGetCodes.Text = "Get codes";
            this.lnkGetCodes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGetCodes_LinkClicked);
            // 
            // lbCaption34
            // 
            this.lbCaption34.Location = new System.Drawing.Point(12, 281);
            this.lbCaption34.Name = "lbCaption34";
            this.lbCaption34.Size = new System.Drawing.Size(200, 20);
            this.lbCaption34.TabIndex = 200;
            this.lbCaption34.Text = "Classification schema:";
            // 
            // cmb_schema
            // 
            this.cmb_schema.Location = new System.Drawing.Point(222, 278);
            this.cmb_schema.Name = "cmb_schema";
            this.cmb_schema.Size = new System.Drawing.Size(300, 24);
            this.cmb_schema.TabIndex = 201;
            this.cmb_schema.Items.AddRange(new object[] {
            "Library Of Congress",
            "Dewey Decimal"});
            // 
            // cmdValidateKeys
            // 
            this.cmdValidateKeys.Location = new System.Drawing.Point(12, 308);
            this.cmdValidateKeys.Name = "cmdValidateKeys";
            this.cmdValidateKeys.Size = new System.Drawing.Size(140, 28);
            this.cmdValidateKeys.TabIndex = 202;
            this.cmdValidateKeys.Text = "Validate Keys";
            this.cmdValidateKeys.UseVisualStyleBackColor = true;
            this.cmdValidateKeys.Click += new System.EventHandler(this.cmdValidateKeys_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(12, 342);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(200, 22);
            this.linkLabel1.TabIndex = 203;
            this.linkLabel1.Text = "Get keys";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // pictureBox12
            // 
            this.pictureBox12.Location = new System.Drawing.Point(12, 370);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new System.Drawing.Size(24, 24);
            this.pictureBox12.TabIndex = 204;
            this.pictureBox12.Image = global::MarcEdit.Properties.Resources.circle_help;
            this.pictureBox12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox12.TabStop = false;
            this.pictureBox12.Click += new System.EventHandler(this.pictureBox12_Click);
            // 
            // lbCaption35
            // 
            this.lbCaption35.Location = new System.Drawing.Point(12, 403);
            this.lbCaption35.Name = "lbCaption35";
            this.lbCaption35.Size = new System.Drawing.Size(200, 20);
            this.lbCaption35.TabIndex = 205;
            this.lbCaption35.Text = "Profiles:";
            // 
            // lstOCLCProfileBox
            // 
            this.lstOCLCProfileBox.Location = new System.Drawing.Point(222, 400);
            this.lstOCLCProfileBox.Name = "lstOCLCProfileBox";
            this.lstOCLCProfileBox.Size = new System.Drawing.Size(300, 44);
            this.lstOCLCProfileBox.TabIndex = 206;
            this.lstOCLCProfileBox.IntegralHeight = false;
            this.lstOCLCProfileBox.FormattingEnabled = true;
            // 
            // ck_ils_enable
            // 
            this.ck_ils_enable.Location = new System.Drawing.Point(12, 12);
            this.ck_ils_enable.Name = "ck_ils_enable";
            this.ck_ils_enable.Size = new System.Drawing.Size(400, 22);
            this.ck_ils_enable.TabIndex = 207;
            this.ck_ils_enable.Text = "Enable ILS integration";
            this.ck_ils_enable.UseVisualStyleBackColor = true;
            this.ck_ils_enable.CheckedChanged += new System.EventHandler(this.ck_ils_enable_CheckedChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(12, 43);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(200, 20);
            this.label11.TabIndex = 208;
            this.label11.Text = "Selected profile:";
            this.label11.Enabled = false;
            // 
            // lb_selected_profile
            // 
            this.lb_selected_profile.Location = new System.Drawing.Point(222, 40);
            this.lb_selected_profile.Name = "lb_selected_profile";
            this.lb_selected_profile.Size = new System.Drawing.Size(300, 24);
            this.lb_selected_profile.TabIndex = 209;
            this.lb_selected_profile.Text = "default";
            this.lb_selected_profile.Enabled = false;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(12, 73);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(200, 20);
            this.label10.TabIndex = 210;
            this.label10.Text = "Profiles:";
            this.label10.Enabled = false;
            // 
            // lstILSProfiles
            // 
            this.lstILSProfiles.Location = new System.Drawing.Point(222, 70);
            this.lstILSProfiles.Name = "lstILSProfiles";
            this.lstILSProfiles.Size = new System.Drawing.Size(300, 80);
            this.lstILSProfiles.TabIndex = 211;
            this.lstILSProfiles.Enabled = false;
            this.lstILSProfiles.IntegralHeight = false;
            this.lstILSProfiles.FormattingEnabled = true;
            this.lstILSProfiles.DoubleClick += new System.EventHandler(this.lstILSProfiles_DoubleClick);
            // 
            // lnkAddProfile
            // 
            this.lnkAddProfile.Location = new System.Drawing.Point(12, 156);
            this.lnkAddProfile.Name = "lnkAddProfile";
            this.lnkAddProfile.Size = new System.Drawing.Size(200, 22);
            this.lnkAddProfile.TabIndex = 212;
            this.lnkAddProfile.Text = "Add";
            this.lnkAddProfile.Enabled = false;
            this.lnkAddProfile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddProfile_LinkClicked_1);
            // 
            // lnkProfileEdit
            // 
            this.lnkProfileEdit.Location = new System.Drawing.Point(12, 184);
            this.lnkProfileEdit.Name = "lnkProfileEdit";
            this.lnkProfileEdit.Size = new System.Drawing.Size(200, 22);
            this.lnkProfileEdit.TabIndex = 213;
            this.lnkProfileEdit.Text = "Edit";
            this.lnkProfileEdit.Enabled = false;
            this.lnkProfileEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkProfileEdit_LinkClicked);
            // 
            // lnkProfileDelete
            // 
            this.lnkProfileDelete.Location = new System.Drawing.Point(12, 212);
            this.lnkProfileDelete.Name = "lnkProfileDelete";
            this.lnkProfileDelete.Size = new System.Drawing.Size(200, 22);
            this.lnkProfileDelete.TabIndex = 214;
            this.lnkProfileDelete.Text = "Delete";
            this.lnkProfileDelete.Enabled = false;
            this.lnkProfileDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkProfileDelete_LinkClicked);
            // 
            // lnkSelectProfile
            // 
            this.lnkSelectProfile.Location = new System.Drawing.Point(12, 240);
            this.lnkSelectProfile.Name = "lnkSelectProfile";
            this.lnkSelectProfile.Size = new System.Drawing.Size(200, 22);
            this.lnkSelectProfile.TabIndex = 215;
            this.lnkSelectProfile.Text = "Select";
            this.lnkSelectProfile.Enabled = false;
            this.lnkSelectProfile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectProfile_LinkClicked);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 268);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(520, 300);
            this.tableLayoutPanel1.TabIndex = 216;
            this.tableLayoutPanel1.Enabled = false;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.RowCount = 10;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // lbCaption36
            // 
            this.lbCaption36.Location = new System.Drawing.Point(3, 3);
            this.lbCaption36.Name = "lbCaption36";
            this.lbCaption36.Size = new System.Drawing.Size(200, 20);
            this.lbCaption36.TabIndex = 217;
            this.lbCaption36.Text = "ILS:";
            // 
            // lst_ils
            // 
            this.lst_ils.Location = new System.Drawing.Point(0, 0);
            this.lst_ils.Name = "lst_ils";
            this.lst_ils.Size = new System.Drawing.Size(360, 44);
            this.lst_ils.TabIndex = 218;
            this.lst_ils.IntegralHeight = false;
            this.lst_ils.FormattingEnabled = true;
            this.lst_ils.Items.AddRange(new object[] {
            "Alma",
            "Koha",
            "Local"});
            this.lst_ils.Click += new System.EventHandler(this.lst_ils_Click);
            // 
            // lbCaption37
            // 
            this.lbCaption37.Location = new System.Drawing.Point(3, 3);
            this.lbCaption37.Name = "lbCaption37";
            this.lbCaption37.Size = new System.Drawing.Size(200, 20);
            this.lbCaption37.TabIndex = 219;
            this.lbCaption37.Text = "Host:";
            // 
            // txt_ils_hostname
            // 
            this.txt_ils_hostname.Location = new System.Drawing.Point(0, 0);
            this.txt_ils_hostname.Name = "txt_ils_hostname";
            this.txt_ils_hostname.Size = new System.Drawing.Size(360, 24);
            this.txt_ils_hostname.TabIndex = 220;
            this.txt_ils_hostname.Leave += new System.EventHandler(this.txt_ils_hostname_Leave);
            // 
            // cmd_ils_database
            // 
            this.cmd_ils_database.Location = new System.Drawing.Point(0, 0);
            this.cmd_ils_database.Name = "cmd_ils_database";
            this.cmd_ils_database.Size = new System.Drawing.Size(360, 24);
            this.cmd_ils_database.TabIndex = 221;
            this.cmd_ils_database.Text = "Database";
            this.cmd_ils_database.UseVisualStyleBackColor = true;
            this.cmd_ils_database.Visible = false;
            this.cmd_ils_database.Click += new System.EventHandler(this.cmd_ils_database_Click);
            // 
            // lbCaption38
            // 
            this.lbCaption38.Location = new System.Drawing.Point(3, 3);
            this.lbCaption38.Name = "lbCaption38";
            this.lbCaption38.Size = new System.Drawing.Size(200, 20);
            this.lbCaption38.TabIndex = 222;
            this.lbCaption38.Text = "User:";
            // 
            // txt_ils_username
            // 
            this.txt_ils_username.Location = new System.Drawing.Point(0, 0);
            this.txt_ils_username.Name = "txt_ils_username";
            this.txt_ils_username.Size = new System.Drawing.Size(360, 24);
            this.txt_ils_username.TabIndex = 223;
            // 
            // lbCaption39
            // 
            this.lbCaption39.Location = new System.Drawing.Point(3, 3);
            this.lbCaption39.Name = "lbCaption39";
            this.lbCaption39.Size = new System.Drawing.Size(200, 20);
            this.lbCaption39.TabIndex = 224;
            this.lbCaption39.Text = "Password:";
            // 
            // txt_ils_password
            // 
            this.txt_ils_password.Location = new System.Drawing.Point(0, 0);
            this.txt_ils_password.Name = "txt_ils_password";
            this.txt_ils_password.Size = new System.Drawing.Size(360, 24);
            this.txt_ils_password.TabIndex = 225;
            this.txt_ils_password.PasswordChar = '*';
            // 
            // ck_ignore_ssl
            // 
            this.ck_ignore_ssl.Location = new System.Drawing.Point(0, 0);
            this.ck_ignore_ssl.Name = "ck_ignore_ssl";
            this.ck_ignore_ssl.Size = new System.Drawing.Size(360, 24);
            this.ck_ignore_ssl.TabIndex = 226;
            this.ck_ignore_ssl.Text = "Ignore SSL errors";
            this.ck_ignore_ssl.UseVisualStyleBackColor = true;
            // 
            // ck_ils_z3950
            // 
            this.ck_ils_z3950.Location = new System.Drawing.Point(0, 0);
            this.ck_ils_z3950.Name = "ck_ils_z3950";
            this.ck_ils_z3950.Size = new System.Drawing.Size(360, 24);
            this.ck_ils_z3950.TabIndex = 227;
            this.ck_ils_z3950.Text = "Z39.50 profile";
            this.ck_ils_z3950.UseVisualStyleBackColor = true;
            this.ck_ils_z3950.Click += new System.EventHandler(this.ck_ils_z3950_Click);
            // 
            // lnkSelectILS
            // 
            this.lnkSelectILS.Location = new System.Drawing.Point(0, 0);
            this.lnkSelectILS.Name = "lnkSelectILS";
            this.lnkSelectILS.Size = new System.Drawing.Size(360, 24);
            this.lnkSelectILS.TabIndex = 228;
            this.lnkSelectILS.Text = "Select Z39.50 server";
            this.lnkSelectILS.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectILS_LinkClicked);
            // 
            // lnk_ils_z3950_edit
            // 
            this.lnk_ils_z3950_edit.Location = new System.Drawing.Point(0, 0);
            this.lnk_ils_z3950_edit.Name = "lnk_ils_z3950_edit";
            this.lnk_ils_z3950_edit.Size = new System.Drawing.Size(360, 24);
            this.lnk_ils_z3950_edit.TabIndex = 229;
            this.lnk_ils_z3950_edit.Text = "Edit";
            this.lnk_ils_z3950_edit.Visible = false;
            this.lnk_ils_z3950_edit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_ils_z3950_edit_LinkClicked);
            // 
            // lnk_ils_delete
            // 
            this.lnk_ils_delete.Location = new System.Drawing.Point(0, 0);
            this.lnk_ils_delete.Name = "lnk_ils_delete";
            this.lnk_ils_delete.Size = new System.Drawing.Size(360, 24);
            this.lnk_ils_delete.TabIndex = 230;
            this.lnk_ils_delete.Text = "Delete";
            this.lnk_ils_delete.Visible = false;
            this.lnk_ils_delete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_ils_delete_LinkClicked);
            // 
            // pictureBox15
            // 
            this.pictureBox15.Location = new System.Drawing.Point(12, 574);
            this.pictureBox15.Name = "pictureBox15";
            this.pictureBox15.Size = new System.Drawing.Size(24, 24);
            this.pictureBox15.TabIndex = 231;
            this.pictureBox15.Image = global::MarcEdit.Properties.Resources.blank;
            this.pictureBox15.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox15.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox15.TabStop = false;
            this.pictureBox15.Enabled = false;
            // 
            // pictureBox16
            // 
            this.pictureBox16.Location = new System.Drawing.Point(12, 604);
            this.pictureBox16.Name = "pictureBox16";
            this.pictureBox16.Size = new System.Drawing.Size(24, 24);
            this.pictureBox16.TabIndex = 232;
            this.pictureBox16.Image = global::MarcEdit.Properties.Resources.blank;
            this.pictureBox16.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox16.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox16.TabStop = false;
            this.pictureBox16.Enabled = false;
            // 
            // pictureBox17
            // 
            this.pictureBox17.Location = new System.Drawing.Point(12, 634);
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.Size = new System.Drawing.Size(24, 24);
            this.pictureBox17.TabIndex = 233;
            this.pictureBox17.Image = global::MarcEdit.Properties.Resources.blank;
            this.pictureBox17.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox17.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox17.TabStop = false;
            this.pictureBox17.Enabled = false;
            // 
            // ckUpdates
            // 
            this.ckUpdates.Location = new System.Drawing.Point(12, 12);
            this.ckUpdates.Name = "ckUpdates";
            this.ckUpdates.Size = new System.Drawing.Size(400, 22);
            this.ckUpdates.TabIndex = 234;
            this.ckUpdates.Text = "Check for updates";
            this.ckUpdates.UseVisualStyleBackColor = true;
            // 
            // labelAutoUpdateDisabled
            // 
            this.labelAutoUpdateDisabled.Location = new System.Drawing.Point(12, 40);
            this.labelAutoUpdateDisabled.Name = "labelAutoUpdateDisabled";
            this.labelAutoUpdateDisabled.Size = new System.Drawing.Size(450, 22);
            this.labelAutoUpdateDisabled.TabIndex = 235;
            this.labelAutoUpdateDisabled.Text = "Automatic updates are turned off for this install.";
            this.labelAutoUpdateDisabled.Visible = false;
            // 
            // ck_Update_Validator
            // 
            this.ck_Update_Validator.Location = new System.Drawing.Point(12, 68);
            this.ck_Update_Validator.Name = "ck_Update_Validator";
            this.ck_Update_Validator.Size = new System.Drawing.Size(400, 22);
            this.ck_Update_Validator.TabIndex = 236;
            this.ck_Update_Validator.Text = "Update validator rules";
            this.ck_Update_Validator.UseVisualStyleBackColor = true;
            // 
            // lbCaption40
            // 
            this.lbCaption40.Location = new System.Drawing.Point(12, 99);
            this.lbCaption40.Name = "lbCaption40";
            this.lbCaption40.Size = new System.Drawing.Size(200, 20);
            this.lbCaption40.TabIndex = 237;
            this.lbCaption40.Text = "User name:";
            // 
            // txt_install_username
            // 
            this.txt_install_username.Location = new System.Drawing.Point(222, 96);
            this.txt_install_username.Name = "txt_install_username";
            this.txt_install_username.Size = new System.Drawing.Size(300, 24);
            this.txt_install_username.TabIndex = 238;
            // 
            // lbCaption41
            // 
            this.lbCaption41.Location = new System.Drawing.Point(12, 129);
            this.lbCaption41.Name = "lbCaption41";
            this.lbCaption41.Size = new System.Drawing.Size(200, 20);
            this.lbCaption41.TabIndex = 239;
            this.lbCaption41.Text = "Password:";
            // 
            // txt_password_install
            // 
            this.txt_password_install.Location = new System.Drawing.Point(222, 126);
            this.txt_password_install.Name = "txt_password_install";
            this.txt_password_install.Size = new System.Drawing.Size(300, 24);
            this.txt_password_install.TabIndex = 240;
            this.txt_password_install.PasswordChar = '*';
            // 
            // lbCaption42
            // 
            this.lbCaption42.Location = new System.Drawing.Point(12, 159);
            this.lbCaption42.Name = "lbCaption42";
            this.lbCaption42.Size = new System.Drawing.Size(200, 20);
            this.lbCaption42.TabIndex = 241;
            this.lbCaption42.Text = "Domain:";
            // 
            // txt_install_domain
            // 
            this.txt_install_domain.Location = new System.Drawing.Point(222, 156);
            this.txt_install_domain.Name = "txt_install_domain";
            this.txt_install_domain.Size = new System.Drawing.Size(300, 24);
            this.txt_install_domain.TabIndex = 242;
            // 
            // lbCaption43
            // 
            this.lbCaption43.Location = new System.Drawing.Point(12, 15);
            this.lbCaption43.Name = "lbCaption43";
            this.lbCaption43.Size = new System.Drawing.Size(200, 20);
            this.lbCaption43.TabIndex = 243;
            this.lbCaption43.Text = "Temp folder:";
            // 
            // txt_Temp
            // 
            this.txt_Temp.Location = new System.Drawing.Point(222, 12);
            this.txt_Temp.Name = "txt_Temp";
            this.txt_Temp.Size = new System.Drawing.Size(300, 24);
            this.txt_Temp.TabIndex = 244;
            // 
            // cmdTmpPath
            // 
            this.cmdTmpPath.Location = new System.Drawing.Point(12, 42);
            this.cmdTmpPath.Name = "cmdTmpPath";
            this.cmdTmpPath.Size = new System.Drawing.Size(140, 28);
            this.cmdTmpPath.TabIndex = 245;
            this.cmdTmpPath.Text = "Select";
            this.cmdTmpPath.UseVisualStyleBackColor = true;
            this.cmdTmpPath.Click += new System.EventHandler(this.cmdTmpPath_Click);
            // 
            // lbCaption44
            // 
            this.lbCaption44.Location = new System.Drawing.Point(12, 79);
            this.lbCaption44.Name = "lbCaption44";
            this.lbCaption44.Size = new System.Drawing.Size(200, 20);
            this.lbCaption44.TabIndex = 246;
            this.lbCaption44.Text = "MARCTools drive:";
            // 
            // txtMARCToolsDrive
            // 
            this.txtMARCToolsDrive.Location = new System.Drawing.Point(222, 76);
            this.txtMARCToolsDrive.Name = "txtMARCToolsDrive";
            this.txtMARCToolsDrive.Size = new System.Drawing.Size(300, 24);
            this.txtMARCToolsDrive.TabIndex = 247;
            // 
            // cmdMARCToolsDrive
            // 
            this.cmdMARCToolsDrive.Location = new System.Drawing.Point(12, 106);
            this.cmdMARCToolsDrive.Name = "cmdMARCToolsDrive";
            this.cmdMARCToolsDrive.Size = new System.Drawing.Size(140, 28);
            this.cmdMARCToolsDrive.TabIndex = 248;
            this.cmdMARCToolsDrive.Text = "Select";
            this.cmdMARCToolsDrive.UseVisualStyleBackColor = true;
            this.cmdMARCToolsDrive.Click += new System.EventHandler(this.cmdMARCToolsDrive_Click);
            // 
            // lbCaption45
            // 
            this.lbCaption45.Location = new System.Drawing.Point(12, 143);
            this.lbCaption45.Name = "lbCaption45";
            this.lbCaption45.Size = new System.Drawing.Size(200, 20);
            this.lbCaption45.TabIndex = 249;
            this.lbCaption45.Text = "Task folder:";
            // 
            // txt_network_file_path
            // 
            this.txt_network_file_path.Location = new System.Drawing.Point(222, 140);
            this.txt_network_file_path.Name = "txt_network_file_path";
            this.txt_network_file_path.Size = new System.Drawing.Size(300, 24);
            this.txt_network_file_path.TabIndex = 250;
            // 
            // btn_task_network
            // 
            this.btn_task_network.Location = new System.Drawing.Point(12, 170);
            this.btn_task_network.Name = "btn_task_network";
            this.btn_task_network.Size = new System.Drawing.Size(140, 28);
            this.btn_task_network.TabIndex = 251;
            this.btn_task_network.Text = "Select";
            this.btn_task_network.UseVisualStyleBackColor = true;
            this.btn_task_network.Click += new System.EventHandler(this.btn_task_network_Click);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Location = new System.Drawing.Point(12, 204);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(24, 24);
            this.pictureBox4.TabIndex = 252;
            this.pictureBox4.Image = global::MarcEdit.Properties.Resources.blank;
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Click += new System.EventHandler(this.pictureBox3_Click_1);
            // 
            // lnkCopyLocalFiles
            // 
            this.lnkCopyLocalFiles.Location = new System.Drawing.Point(12, 234);
            this.lnkCopyLocalFiles.Name = "lnkCopyLocalFiles";
            this.lnkCopyLocalFiles.Size = new System.Drawing.Size(200, 22);
            this.lnkCopyLocalFiles.TabIndex = 253;
            this.lnkCopyLocalFiles.Text = "Copy local tasks";
            this.lnkCopyLocalFiles.Visible = false;
            this.lnkCopyLocalFiles.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCopyLocalFiles_LinkClicked);
            // 
            // ckEnableWatcher
            // 
            this.ckEnableWatcher.Location = new System.Drawing.Point(12, 12);
            this.ckEnableWatcher.Name = "ckEnableWatcher";
            this.ckEnableWatcher.Size = new System.Drawing.Size(400, 22);
            this.ckEnableWatcher.TabIndex = 254;
            this.ckEnableWatcher.Text = "Enable the watcher";
            this.ckEnableWatcher.UseVisualStyleBackColor = true;
            // 
            // lbCaption46
            // 
            this.lbCaption46.Location = new System.Drawing.Point(12, 43);
            this.lbCaption46.Name = "lbCaption46";
            this.lbCaption46.Size = new System.Drawing.Size(200, 20);
            this.lbCaption46.TabIndex = 255;
            this.lbCaption46.Text = "Profiles:";
            // 
            // lstWatcherProfile
            // 
            this.lstWatcherProfile.Location = new System.Drawing.Point(222, 40);
            this.lstWatcherProfile.Name = "lstWatcherProfile";
            this.lstWatcherProfile.Size = new System.Drawing.Size(300, 80);
            this.lstWatcherProfile.TabIndex = 256;
            this.lstWatcherProfile.IntegralHeight = false;
            this.lstWatcherProfile.FormattingEnabled = true;
            // 
            // lnkAddWatcher
            // 
            this.lnkAddWatcher.Location = new System.Drawing.Point(12, 126);
            this.lnkAddWatcher.Name = "lnkAddWatcher";
            this.lnkAddWatcher.Size = new System.Drawing.Size(200, 22);
            this.lnkAddWatcher.TabIndex = 257;
            this.lnkAddWatcher.Text = "Add";
            this.lnkAddWatcher.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddWatcher_LinkClicked);
            // 
            // lnkEditWatcher
            // 
            this.lnkEditWatcher.Location = new System.Drawing.Point(12, 154);
            this.lnkEditWatcher.Name = "lnkEditWatcher";
            this.lnkEditWatcher.Size = new System.Drawing.Size(200, 22);
            this.lnkEditWatcher.TabIndex = 258;
            this.lnkEditWatcher.Text = "Edit";
            this.lnkEditWatcher.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEditWatcher_LinkClicked);
            // 
            // lnkDeleteWatcher
            // 
            this.lnkDeleteWatcher.Location = new System.Drawing.Point(12, 182);
            this.lnkDeleteWatcher.Name = "lnkDeleteWatcher";
            this.lnkDeleteWatcher.Size = new System.Drawing.Size(200, 22);
            this.lnkDeleteWatcher.TabIndex = 259;
            this.lnkDeleteWatcher.Text = "Delete";
            this.lnkDeleteWatcher.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDeleteWatcher_LinkClicked);
            // 
            // rdContinuousMonitor
            // 
            this.rdContinuousMonitor.Location = new System.Drawing.Point(12, 210);
            this.rdContinuousMonitor.Name = "rdContinuousMonitor";
            this.rdContinuousMonitor.Size = new System.Drawing.Size(300, 22);
            this.rdContinuousMonitor.TabIndex = 260;
            this.rdContinuousMonitor.Text = "Continuous";
            this.rdContinuousMonitor.UseVisualStyleBackColor = true;
            this.rdContinuousMonitor.Checked = true;
            this.rdContinuousMonitor.CheckedChanged += new System.EventHandler(this.rdContinuousMonitor_CheckedChanged);
            // 
            // rdScheduleMonitor
            // 
            this.rdScheduleMonitor.Location = new System.Drawing.Point(12, 238);
            this.rdScheduleMonitor.Name = "rdScheduleMonitor";
            this.rdScheduleMonitor.Size = new System.Drawing.Size(300, 22);
            this.rdScheduleMonitor.TabIndex = 261;
            this.rdScheduleMonitor.Text = "Scheduled at:";
            this.rdScheduleMonitor.UseVisualStyleBackColor = true;
            this.rdScheduleMonitor.CheckedChanged += new System.EventHandler(this.rdScheduleMonitor_CheckedChanged);
            // 
            // timepicker
            // 
            this.timepicker.Location = new System.Drawing.Point(222, 266);
            this.timepicker.Name = "timepicker";
            this.timepicker.Size = new System.Drawing.Size(300, 24);
            this.timepicker.TabIndex = 262;
            this.timepicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timepicker.ShowUpDown = true;
            this.timepicker.Enabled = false;
            // 
            // cmd_options_ok
            // 
            this.cmd_options_ok.Location = new System.Drawing.Point(560, 570);
            this.cmd_options_ok.Name = "cmd_options_ok";
            this.cmd_options_ok.Size = new System.Drawing.Size(100, 30);
            this.cmd_options_ok.TabIndex = 263;
            this.cmd_options_ok.Text = "OK";
            this.cmd_options_ok.UseVisualStyleBackColor = true;
            this.cmd_options_ok.Click += new System.EventHandler(this.cmd_options_ok_Click);
            // 
            // cmd_options_apply
            // 
            this.cmd_options_apply.Location = new System.Drawing.Point(670, 570);
            this.cmd_options_apply.Name = "cmd_options_apply";
            this.cmd_options_apply.Size = new System.Drawing.Size(100, 30);
            this.cmd_options_apply.TabIndex = 264;
            this.cmd_options_apply.Text = "Apply";
            this.cmd_options_apply.UseVisualStyleBackColor = true;
            this.cmd_options_apply.Click += new System.EventHandler(this.cmd_options_apply_Click);
            // 
            // cmd_options_cancel
            // 
            this.cmd_options_cancel.Location = new System.Drawing.Point(780, 570);
            this.cmd_options_cancel.Name = "cmd_options_cancel";
            this.cmd_options_cancel.Size = new System.Drawing.Size(100, 30);
            this.cmd_options_cancel.TabIndex = 265;
            this.cmd_options_cancel.Text = "Cancel";
            this.cmd_options_cancel.UseVisualStyleBackColor = true;
            this.cmd_options_cancel.Click += new System.EventHandler(this.cmd_options_cancel_Click);
            // 
            // flowNav
            // 
            this.flowNav.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowNav.Location = new System.Drawing.Point(0, 0);
            this.flowNav.Name = "flowNav";
            this.flowNav.Padding = new System.Windows.Forms.Padding(8);
            this.flowNav.Size = new System.Drawing.Size(190, 560);
            this.flowNav.TabIndex = 0;
            this.flowNav.Controls.Add(this.lnkMainWindow);
            this.flowNav.Controls.Add(this.lnkMarcEditor);
            this.flowNav.Controls.Add(this.lnkMarcEditorFont);
            this.flowNav.Controls.Add(this.LinkLabel2);
            this.flowNav.Controls.Add(this.lnkLanguage);
            this.flowNav.Controls.Add(this.LnkApplicationFont);
            this.flowNav.Controls.Add(this.lnkExport);
            this.flowNav.Controls.Add(this.lnkMarcEngine);
            this.flowNav.Controls.Add(this.lnkOther);
            this.flowNav.Controls.Add(this.lnkFileAssociations);
            this.flowNav.Controls.Add(this.lnkFilePaths);
            this.flowNav.Controls.Add(this.lnkOCLCAPI);
            this.flowNav.Controls.Add(this.lnkILSIntegration);
            this.flowNav.Controls.Add(this.lnkUpdates);
            this.flowNav.Controls.Add(this.lnkWatcher);
            // 
            // PMainWindow
            // 
            this.PMainWindow.AutoScroll = true;
            this.PMainWindow.Location = new System.Drawing.Point(195, 0);
            this.PMainWindow.Name = "PMainWindow";
            this.PMainWindow.Size = new System.Drawing.Size(700, 560);
            this.PMainWindow.Tag = "Main Window";
            this.PMainWindow.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PMainWindow_Scroll);
            this.PMainWindow.Controls.Add(this.ckstart_delimited);
            this.PMainWindow.Controls.Add(this.pictureBox3);
            this.PMainWindow.Controls.Add(this.txtstart_Delimiter);
            this.PMainWindow.Controls.Add(this.ckstart_OpenRefine);
            this.PMainWindow.Controls.Add(this.picstart_OpenRefine);
            this.PMainWindow.Controls.Add(this.txtstart_OpenRefine);
            this.PMainWindow.Controls.Add(this.ckstart_Explorer);
            this.PMainWindow.Controls.Add(this.pictstart_Explorer);
            this.PMainWindow.Controls.Add(this.txtstart_Explorer);
            this.PMainWindow.Controls.Add(this.ckstart_Harvester);
            this.PMainWindow.Controls.Add(this.pictstart_Harvester);
            this.PMainWindow.Controls.Add(this.txtstart_Harvester);
            this.PMainWindow.Controls.Add(this.ckstart_Z3950);
            this.PMainWindow.Controls.Add(this.pictstart_Z3950);
            this.PMainWindow.Controls.Add(this.txtstart_Z3950);
            this.PMainWindow.Controls.Add(this.ckstart_Join);
            this.PMainWindow.Controls.Add(this.pictstart_Join);
            this.PMainWindow.Controls.Add(this.txtstart_Join);
            this.PMainWindow.Controls.Add(this.ckstart_Split);
            this.PMainWindow.Controls.Add(this.pictstart_Split);
            this.PMainWindow.Controls.Add(this.txtstart_Split);
            this.PMainWindow.Controls.Add(this.ckstart_Merge);
            this.PMainWindow.Controls.Add(this.pictstart_Merge);
            this.PMainWindow.Controls.Add(this.txtstart_Merge);
            this.PMainWindow.Controls.Add(this.ckstart_RDA);
            this.PMainWindow.Controls.Add(this.pictstart_RDA);
            this.PMainWindow.Controls.Add(this.txtstart_RDA);
            this.PMainWindow.Controls.Add(this.ckstart_Validator);
            this.PMainWindow.Controls.Add(this.pictstart_Validator);
            this.PMainWindow.Controls.Add(this.txtstart_Validator);
            this.PMainWindow.Controls.Add(this.ckstart_ExportTab);
            this.PMainWindow.Controls.Add(this.pictstart_ExportTab);
            this.PMainWindow.Controls.Add(this.txtstart_ExportTab);
            this.PMainWindow.Controls.Add(this.ckstart_CallNum);
            this.PMainWindow.Controls.Add(this.pictstart_CallNum);
            this.PMainWindow.Controls.Add(this.txtstart_CallNum);
            this.PMainWindow.Controls.Add(this.ckstart_BatchProcess);
            this.PMainWindow.Controls.Add(this.pictstart_BatchProcess);
            this.PMainWindow.Controls.Add(this.txtstart_BatchProcess);
            this.PMainWindow.Controls.Add(this.ckstart_clustering);
            this.PMainWindow.Controls.Add(this.txtstart_Clustering);
            this.PMainWindow.Controls.Add(this.ckstart_xmleditor);
            this.PMainWindow.Controls.Add(this.picstart_xmleditor);
            this.PMainWindow.Controls.Add(this.txtstart_xmleditor);
            this.PMainWindow.Controls.Add(this.lbCaption1);
            this.PMainWindow.Controls.Add(this.cmbNotifications);
            this.PMainWindow.Controls.Add(this.cktransparency);
            this.PMainWindow.Controls.Add(this.ckProvideSoundAccess);
            this.PMainWindow.Controls.Add(this.ckShowDescriptionInScreenTips);
            this.PMainWindow.Controls.Add(this.ck_touch_friendly);
            this.PMainWindow.Controls.Add(this.ckAutoBackupSettings);
            this.PMainWindow.Controls.Add(this.ckForSettingsUpdatesOnline);
            this.PMainWindow.Controls.Add(this.ck_rss);
            this.PMainWindow.Controls.Add(this.ck_nwindow);
            this.PMainWindow.Controls.Add(this.rd_theme_normal);
            this.PMainWindow.Controls.Add(this.rd_theme_custom);
            this.PMainWindow.Controls.Add(this.cmb_theme_picker);
            // 
            // PMarcEditor
            // 
            this.PMarcEditor.AutoScroll = true;
            this.PMarcEditor.Location = new System.Drawing.Point(195, 0);
            this.PMarcEditor.Name = "PMarcEditor";
            this.PMarcEditor.Size = new System.Drawing.Size(700, 560);
            this.PMarcEditor.Tag = "MarcEditor";
            this.PMarcEditor.Visible = false;
            this.PMarcEditor.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PMarcEditor_Scroll);
            this.PMarcEditor.Controls.Add(this.lbCaption2);
            this.PMarcEditor.Controls.Add(this.txt_pages);
            this.PMarcEditor.Controls.Add(this.lbCaption3);
            this.PMarcEditor.Controls.Add(this.cmb_encoding);
            this.PMarcEditor.Controls.Add(this.lbCaption4);
            this.PMarcEditor.Controls.Add(this.lst_font_props);
            this.PMarcEditor.Controls.Add(this.cmd_editor_set_font);
            this.PMarcEditor.Controls.Add(this.cmd_editor_font_default);
            this.PMarcEditor.Controls.Add(this.lbCaption5);
            this.PMarcEditor.Controls.Add(this.txt_editor_template);
            this.PMarcEditor.Controls.Add(this.cmd_editor_modify);
            this.PMarcEditor.Controls.Add(this.cmd_editor_template_default);
            this.PMarcEditor.Controls.Add(this.ck_enhanced_editor_loading);
            this.PMarcEditor.Controls.Add(this.ckRDATemplates);
            this.PMarcEditor.Controls.Add(this.ck_intellisense);
            this.PMarcEditor.Controls.Add(this.ckEnableHighlighting);
            this.PMarcEditor.Controls.Add(this.lbCaption6);
            this.PMarcEditor.Controls.Add(this.txt_highlight_color);
            this.PMarcEditor.Controls.Add(this.cmd_global_font);
            this.PMarcEditor.Controls.Add(this.ckRemoveFontStyles);
            this.PMarcEditor.Controls.Add(this.ckAutosave);
            this.PMarcEditor.Controls.Add(this.ckLegacyPaging);
            this.PMarcEditor.Controls.Add(this.ckUsePreview);
            this.PMarcEditor.Controls.Add(this.lb_psize);
            this.PMarcEditor.Controls.Add(this.txtPSize);
            this.PMarcEditor.Controls.Add(this.ckEvaluate4Preview);
            this.PMarcEditor.Controls.Add(this.lbCaption7);
            this.PMarcEditor.Controls.Add(this.txt_Ignore_4Insert);
            this.PMarcEditor.Controls.Add(this.ck_append);
            this.PMarcEditor.Controls.Add(this.ckAtomPub);
            this.PMarcEditor.Controls.Add(this.ckLogging);
            this.PMarcEditor.Controls.Add(this.label37);
            this.PMarcEditor.Controls.Add(this.txt_logging);
            this.PMarcEditor.Controls.Add(this.cmdLogging);
            // 
            // PLanguage
            // 
            this.PLanguage.AutoScroll = true;
            this.PLanguage.Location = new System.Drawing.Point(195, 0);
            this.PLanguage.Name = "PLanguage";
            this.PLanguage.Size = new System.Drawing.Size(700, 560);
            this.PLanguage.Tag = "Language and Fonts";
            this.PLanguage.Visible = false;
            this.PLanguage.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PLanguage_Scroll);
            this.PLanguage.Controls.Add(this.lbCaption8);
            this.PLanguage.Controls.Add(this.lst_language);
            this.PLanguage.Controls.Add(this.lbCaption9);
            this.PLanguage.Controls.Add(this.lst_lang_font);
            this.PLanguage.Controls.Add(this.lb_Example);
            this.PLanguage.Controls.Add(this.lbCaption10);
            this.PLanguage.Controls.Add(this.cmb_global_font_size);
            this.PLanguage.Controls.Add(this.pictureBox5);
            // 
            // PExport
            // 
            this.PExport.AutoScroll = true;
            this.PExport.Location = new System.Drawing.Point(195, 0);
            this.PExport.Name = "PExport";
            this.PExport.Size = new System.Drawing.Size(700, 560);
            this.PExport.Tag = "Export and Fields";
            this.PExport.Visible = false;
            this.PExport.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PExport_Scroll);
            this.PExport.Controls.Add(this.lbCaption11);
            this.PExport.Controls.Add(this.txt_export_host);
            this.PExport.Controls.Add(this.lbCaption12);
            this.PExport.Controls.Add(this.txt_export_port);
            this.PExport.Controls.Add(this.lbCaption13);
            this.PExport.Controls.Add(this.txt_export_timeout);
            this.PExport.Controls.Add(this.ck_export_output);
            this.PExport.Controls.Add(this.lbCaption14);
            this.PExport.Controls.Add(this.txt_ControlNumber);
            this.PExport.Controls.Add(this.lbCaption15);
            this.PExport.Controls.Add(this.txt_field_isbn);
            this.PExport.Controls.Add(this.lbCaption16);
            this.PExport.Controls.Add(this.txt_Call);
            this.PExport.Controls.Add(this.lbCaption17);
            this.PExport.Controls.Add(this.txt_title);
            this.PExport.Controls.Add(this.lbCaption18);
            this.PExport.Controls.Add(this.txt_Author);
            this.PExport.Controls.Add(this.ck_32bit);
            this.PExport.Controls.Add(this.ck64_bit);
            this.PExport.Controls.Add(this.ck_use_office_legacy);
            // 
            // PMARCEngine
            // 
            this.PMARCEngine.AutoScroll = true;
            this.PMARCEngine.Location = new System.Drawing.Point(195, 0);
            this.PMARCEngine.Name = "PMARCEngine";
            this.PMARCEngine.Size = new System.Drawing.Size(700, 560);
            this.PMARCEngine.Tag = "MARC Engine";
            this.PMARCEngine.Visible = false;
            this.PMARCEngine.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PMARCEngine_Scroll);
            this.PMARCEngine.Controls.Add(this.lbCaption19);
            this.PMARCEngine.Controls.Add(this.cmd_encoding);
            this.PMARCEngine.Controls.Add(this.ck_Diacritics);
            this.PMARCEngine.Controls.Add(this.grpNormalization);
            this.PMARCEngine.Controls.Add(this.ckCompileMarc8);
            this.PMARCEngine.Controls.Add(this.cksaveutf8);
            this.PMARCEngine.Controls.Add(this.ck_marcxml_sax);
            this.PMARCEngine.Controls.Add(this.ck_engine_namespace);
            this.PMARCEngine.Controls.Add(this.lbCaption20);
            this.PMARCEngine.Controls.Add(this.txt_engine_xslt);
            this.PMARCEngine.Controls.Add(this.pictureBox2);
            this.PMARCEngine.Controls.Add(this.grpXslt);
            this.PMARCEngine.Controls.Add(this.ck_marc21);
            this.PMARCEngine.Controls.Add(this.ck880Special);
            this.PMARCEngine.Controls.Add(this.ckSort880);
            this.PMARCEngine.Controls.Add(this.ck880Infile);
            this.PMARCEngine.Controls.Add(this.ckEnforceNormalization);
            this.PMARCEngine.Controls.Add(this.ckEngineReplaceSmartCharacters);
            this.PMARCEngine.Controls.Add(this.ckFixBadMnemonics);
            this.PMARCEngine.Controls.Add(this.lbCaption21);
            this.PMARCEngine.Controls.Add(this.txtTransLitFInclude);
            this.PMARCEngine.Controls.Add(this.lbCaption22);
            this.PMARCEngine.Controls.Add(this.txtTransLitExcludeSubs);
            this.PMARCEngine.Controls.Add(this.lbCaption23);
            this.PMARCEngine.Controls.Add(this.txtTransLitExcludeSubsByTag);
            // 
            // POther
            // 
            this.POther.AutoScroll = true;
            this.POther.Location = new System.Drawing.Point(195, 0);
            this.POther.Name = "POther";
            this.POther.Size = new System.Drawing.Size(700, 560);
            this.POther.Tag = "Other";
            this.POther.Visible = false;
            this.POther.Scroll += new System.Windows.Forms.ScrollEventHandler(this.POther_Scroll);
            this.POther.Controls.Add(this.ckDetectProxy);
            this.POther.Controls.Add(this.ck_allow_z3950);
            this.POther.Controls.Add(this.lbCaption24);
            this.POther.Controls.Add(this.txt_mono);
            this.POther.Controls.Add(this.ckSetEnvironmentVariable);
            this.POther.Controls.Add(this.lbCaption25);
            this.POther.Controls.Add(this.txtNetworkTimeout);
            // 
            // PFileAssociations
            // 
            this.PFileAssociations.AutoScroll = true;
            this.PFileAssociations.Location = new System.Drawing.Point(195, 0);
            this.PFileAssociations.Name = "PFileAssociations";
            this.PFileAssociations.Size = new System.Drawing.Size(700, 560);
            this.PFileAssociations.Tag = "File Associations";
            this.PFileAssociations.Visible = false;
            this.PFileAssociations.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PFileAssociations_Scroll);
            this.PFileAssociations.Controls.Add(this.ck_mrc);
            this.PFileAssociations.Controls.Add(this.ck_mrk_editor);
            this.PFileAssociations.Controls.Add(this.ck_mrk8_editor);
            this.PFileAssociations.Controls.Add(this.cmdResetAssociations);
            this.PFileAssociations.Controls.Add(this.pictureBox11);
            this.PFileAssociations.Controls.Add(this.lbCaption26);
            this.PFileAssociations.Controls.Add(this.txt_file_assoc);
            this.PFileAssociations.Controls.Add(this.rd_file_assoc_breaker);
            this.PFileAssociations.Controls.Add(this.rd_file_assoc_maker);
            this.PFileAssociations.Controls.Add(this.rd_file_assoc_editor);
            this.PFileAssociations.Controls.Add(this.cmd_file_assoc_save);
            this.PFileAssociations.Controls.Add(this.cmd_file_assoc_delete);
            this.PFileAssociations.Controls.Add(this.cmd_file_assoc_view);
            // 
            // POCLCAPI
            // 
            this.POCLCAPI.AutoScroll = true;
            this.POCLCAPI.Location = new System.Drawing.Point(195, 0);
            this.POCLCAPI.Name = "POCLCAPI";
            this.POCLCAPI.Size = new System.Drawing.Size(700, 560);
            this.POCLCAPI.Tag = "OCLC API";
            this.POCLCAPI.Visible = false;
            this.POCLCAPI.Scroll += new System.Windows.Forms.ScrollEventHandler(this.POCLCAPI_Scroll);
            this.POCLCAPI.Controls.Add(this.lbCaption27);
            this.POCLCAPI.Controls.Add(this.txtOCLCSearchKey);
            this.POCLCAPI.Controls.Add(this.lbCaption28);
            this.POCLCAPI.Controls.Add(this.txtOCLCMetadataKey);
            this.POCLCAPI.Controls.Add(this.lbCaption29);
            this.POCLCAPI.Controls.Add(this.txtOCLCSecretKey);
            this.POCLCAPI.Controls.Add(this.lbCaption30);
            this.POCLCAPI.Controls.Add(this.txtOCLCprincipalID);
            this.POCLCAPI.Controls.Add(this.lbCaption31);
            this.POCLCAPI.Controls.Add(this.txtOCLCprincipalIDNS);
            this.POCLCAPI.Controls.Add(this.ckshow);
            this.POCLCAPI.Controls.Add(this.lbCaption32);
            this.POCLCAPI.Controls.Add(this.txt_InstCode);
            this.POCLCAPI.Controls.Add(this.lbCaption33);
            this.POCLCAPI.Controls.Add(this.txt_HoldingCode);
            this.POCLCAPI.Controls.Add(this.lnkGetCodes);
            this.POCLCAPI.Controls.Add(this.lbCaption34);
            this.POCLCAPI.Controls.Add(this.cmb_schema);
            this.POCLCAPI.Controls.Add(this.cmdValidateKeys);
            this.POCLCAPI.Controls.Add(this.linkLabel1);
            this.POCLCAPI.Controls.Add(this.pictureBox12);
            this.POCLCAPI.Controls.Add(this.lbCaption35);
            this.POCLCAPI.Controls.Add(this.lstOCLCProfileBox);
            // 
            // PILSInt
            // 
            this.PILSInt.AutoScroll = true;
            this.PILSInt.Location = new System.Drawing.Point(195, 0);
            this.PILSInt.Name = "PILSInt";
            this.PILSInt.Size = new System.Drawing.Size(700, 560);
            this.PILSInt.Tag = "ILS Integration";
            this.PILSInt.Visible = false;
            this.PILSInt.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PILSInt_Scroll);
            this.PILSInt.Controls.Add(this.ck_ils_enable);
            this.PILSInt.Controls.Add(this.label11);
            this.PILSInt.Controls.Add(this.lb_selected_profile);
            this.PILSInt.Controls.Add(this.label10);
            this.PILSInt.Controls.Add(this.lstILSProfiles);
            this.PILSInt.Controls.Add(this.lnkAddProfile);
            this.PILSInt.Controls.Add(this.lnkProfileEdit);
            this.PILSInt.Controls.Add(this.lnkProfileDelete);
            this.PILSInt.Controls.Add(this.lnkSelectProfile);
            this.PILSInt.Controls.Add(this.tableLayoutPanel1);
            this.PILSInt.Controls.Add(this.pictureBox15);
            this.PILSInt.Controls.Add(this.pictureBox16);
            this.PILSInt.Controls.Add(this.pictureBox17);
            // 
            // PUpdates
            // 
            this.PUpdates.AutoScroll = true;
            this.PUpdates.Location = new System.Drawing.Point(195, 0);
            this.PUpdates.Name = "PUpdates";
            this.PUpdates.Size = new System.Drawing.Size(700, 560);
            this.PUpdates.Tag = "Updates";
            this.PUpdates.Visible = false;
            this.PUpdates.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PUpdates_Scroll);
            this.PUpdates.Controls.Add(this.ckUpdates);
            this.PUpdates.Controls.Add(this.labelAutoUpdateDisabled);
            this.PUpdates.Controls.Add(this.ck_Update_Validator);
            this.PUpdates.Controls.Add(this.lbCaption40);
            this.PUpdates.Controls.Add(this.txt_install_username);
            this.PUpdates.Controls.Add(this.lbCaption41);
            this.PUpdates.Controls.Add(this.txt_password_install);
            this.PUpdates.Controls.Add(this.lbCaption42);
            this.PUpdates.Controls.Add(this.txt_install_domain);
            // 
            // PLocations
            // 
            this.PLocations.AutoScroll = true;
            this.PLocations.Location = new System.Drawing.Point(195, 0);
            this.PLocations.Name = "PLocations";
            this.PLocations.Size = new System.Drawing.Size(700, 560);
            this.PLocations.Tag = "Locations";
            this.PLocations.Visible = false;
            this.PLocations.Controls.Add(this.lbCaption43);
            this.PLocations.Controls.Add(this.txt_Temp);
            this.PLocations.Controls.Add(this.cmdTmpPath);
            this.PLocations.Controls.Add(this.lbCaption44);
            this.PLocations.Controls.Add(this.txtMARCToolsDrive);
            this.PLocations.Controls.Add(this.cmdMARCToolsDrive);
            this.PLocations.Controls.Add(this.lbCaption45);
            this.PLocations.Controls.Add(this.txt_network_file_path);
            this.PLocations.Controls.Add(this.btn_task_network);
            this.PLocations.Controls.Add(this.pictureBox4);
            this.PLocations.Controls.Add(this.lnkCopyLocalFiles);
            // 
            // PWatcherSettings
            // 
            this.PWatcherSettings.AutoScroll = true;
            this.PWatcherSettings.Location = new System.Drawing.Point(195, 0);
            this.PWatcherSettings.Name = "PWatcherSettings";
            this.PWatcherSettings.Size = new System.Drawing.Size(700, 560);
            this.PWatcherSettings.Tag = "Watcher";
            this.PWatcherSettings.Visible = false;
            this.PWatcherSettings.Controls.Add(this.ckEnableWatcher);
            this.PWatcherSettings.Controls.Add(this.lbCaption46);
            this.PWatcherSettings.Controls.Add(this.lstWatcherProfile);
            this.PWatcherSettings.Controls.Add(this.lnkAddWatcher);
            this.PWatcherSettings.Controls.Add(this.lnkEditWatcher);
            this.PWatcherSettings.Controls.Add(this.lnkDeleteWatcher);
            this.PWatcherSettings.Controls.Add(this.rdContinuousMonitor);
            this.PWatcherSettings.Controls.Add(this.rdScheduleMonitor);
            this.PWatcherSettings.Controls.Add(this.timepicker);
            this.grpNormalization.Controls.Add(this.ckKD);
            this.grpNormalization.Controls.Add(this.ckC);
            this.grpXslt.Controls.Add(this.rd_MSXML);
            this.grpXslt.Controls.Add(this.rd_Saxon);
            this.tableLayoutPanel1.Controls.Add(this.lbCaption36, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lst_ils, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbCaption37, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txt_ils_hostname, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmd_ils_database, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lbCaption38, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txt_ils_username, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbCaption39, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txt_ils_password, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.ck_ignore_ssl, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.ck_ils_z3950, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.lnkSelectILS, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.lnk_ils_z3950_edit, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.lnk_ils_delete, 1, 9);
            // 
            // frmOptions
            // 
            this.AcceptButton = this.cmd_options_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cmd_options_cancel;
            this.ClientSize = new System.Drawing.Size(900, 610);
            this.Controls.Add(this.cmd_options_cancel);
            this.Controls.Add(this.cmd_options_apply);
            this.Controls.Add(this.cmd_options_ok);
            this.Controls.Add(this.PWatcherSettings);
            this.Controls.Add(this.PLocations);
            this.Controls.Add(this.PUpdates);
            this.Controls.Add(this.PILSInt);
            this.Controls.Add(this.POCLCAPI);
            this.Controls.Add(this.PFileAssociations);
            this.Controls.Add(this.POther);
            this.Controls.Add(this.PMARCEngine);
            this.Controls.Add(this.PExport);
            this.Controls.Add(this.PLanguage);
            this.Controls.Add(this.PMarcEditor);
            this.Controls.Add(this.PMainWindow);
            this.Controls.Add(this.flowNav);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MarcEdit Preferences";
            this.Load += new System.EventHandler(this.frmOptions_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowNav;
        private System.Windows.Forms.LinkLabel lnkMainWindow;
        private System.Windows.Forms.LinkLabel lnkMarcEditor;
        private System.Windows.Forms.LinkLabel lnkMarcEditorFont;
        private System.Windows.Forms.LinkLabel LinkLabel2;
        private System.Windows.Forms.LinkLabel lnkLanguage;
        private System.Windows.Forms.LinkLabel LnkApplicationFont;
        private System.Windows.Forms.LinkLabel lnkExport;
        private System.Windows.Forms.LinkLabel lnkMarcEngine;
        private System.Windows.Forms.LinkLabel lnkOther;
        private System.Windows.Forms.LinkLabel lnkFileAssociations;
        private System.Windows.Forms.LinkLabel lnkFilePaths;
        private System.Windows.Forms.LinkLabel lnkOCLCAPI;
        private System.Windows.Forms.LinkLabel lnkILSIntegration;
        private System.Windows.Forms.LinkLabel lnkUpdates;
        private System.Windows.Forms.LinkLabel lnkWatcher;
        internal System.Windows.Forms.Panel PMainWindow;
        private System.Windows.Forms.CheckBox ckstart_delimited;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label txtstart_Delimiter;
        private System.Windows.Forms.CheckBox ckstart_OpenRefine;
        private System.Windows.Forms.PictureBox picstart_OpenRefine;
        private System.Windows.Forms.Label txtstart_OpenRefine;
        private System.Windows.Forms.CheckBox ckstart_Explorer;
        private System.Windows.Forms.PictureBox pictstart_Explorer;
        private System.Windows.Forms.Label txtstart_Explorer;
        private System.Windows.Forms.CheckBox ckstart_Harvester;
        private System.Windows.Forms.PictureBox pictstart_Harvester;
        private System.Windows.Forms.Label txtstart_Harvester;
        private System.Windows.Forms.CheckBox ckstart_Z3950;
        private System.Windows.Forms.PictureBox pictstart_Z3950;
        private System.Windows.Forms.Label txtstart_Z3950;
        private System.Windows.Forms.CheckBox ckstart_Join;
        private System.Windows.Forms.PictureBox pictstart_Join;
        private System.Windows.Forms.Label txtstart_Join;
        private System.Windows.Forms.CheckBox ckstart_Split;
        private System.Windows.Forms.PictureBox pictstart_Split;
        private System.Windows.Forms.Label txtstart_Split;
        private System.Windows.Forms.CheckBox ckstart_Merge;
        private System.Windows.Forms.PictureBox pictstart_Merge;
        private System.Windows.Forms.Label txtstart_Merge;
        private System.Windows.Forms.CheckBox ckstart_RDA;
        private System.Windows.Forms.PictureBox pictstart_RDA;
        private System.Windows.Forms.Label txtstart_RDA;
        private System.Windows.Forms.CheckBox ckstart_Validator;
        private System.Windows.Forms.PictureBox pictstart_Validator;
        private System.Windows.Forms.Label txtstart_Validator;
        private System.Windows.Forms.CheckBox ckstart_ExportTab;
        private System.Windows.Forms.PictureBox pictstart_ExportTab;
        private System.Windows.Forms.Label txtstart_ExportTab;
        private System.Windows.Forms.CheckBox ckstart_CallNum;
        private System.Windows.Forms.PictureBox pictstart_CallNum;
        private System.Windows.Forms.Label txtstart_CallNum;
        private System.Windows.Forms.CheckBox ckstart_BatchProcess;
        private System.Windows.Forms.PictureBox pictstart_BatchProcess;
        private System.Windows.Forms.Label txtstart_BatchProcess;
        private System.Windows.Forms.CheckBox ckstart_clustering;
        private System.Windows.Forms.Label txtstart_Clustering;
        private System.Windows.Forms.CheckBox ckstart_xmleditor;
        private System.Windows.Forms.PictureBox picstart_xmleditor;
        private System.Windows.Forms.Label txtstart_xmleditor;
        private System.Windows.Forms.ComboBox cmbNotifications;
        private System.Windows.Forms.Label lbCaption1;
        private System.Windows.Forms.CheckBox cktransparency;
        private System.Windows.Forms.CheckBox ckProvideSoundAccess;
        private System.Windows.Forms.CheckBox ckShowDescriptionInScreenTips;
        private System.Windows.Forms.CheckBox ck_touch_friendly;
        private System.Windows.Forms.CheckBox ckAutoBackupSettings;
        private System.Windows.Forms.CheckBox ckForSettingsUpdatesOnline;
        private System.Windows.Forms.CheckBox ck_rss;
        private System.Windows.Forms.CheckBox ck_nwindow;
        private System.Windows.Forms.RadioButton rd_theme_normal;
        private System.Windows.Forms.RadioButton rd_theme_custom;
        private System.Windows.Forms.ComboBox cmb_theme_picker;
        internal System.Windows.Forms.Panel PMarcEditor;
        private System.Windows.Forms.TextBox txt_pages;
        private System.Windows.Forms.Label lbCaption2;
        private System.Windows.Forms.ComboBox cmb_encoding;
        private System.Windows.Forms.Label lbCaption3;
        private System.Windows.Forms.ListBox lst_font_props;
        private System.Windows.Forms.Label lbCaption4;
        private System.Windows.Forms.Button cmd_editor_set_font;
        private System.Windows.Forms.Button cmd_editor_font_default;
        private System.Windows.Forms.TextBox txt_editor_template;
        private System.Windows.Forms.Label lbCaption5;
        private System.Windows.Forms.Button cmd_editor_modify;
        private System.Windows.Forms.Button cmd_editor_template_default;
        private System.Windows.Forms.CheckBox ck_enhanced_editor_loading;
        private System.Windows.Forms.CheckBox ckRDATemplates;
        private System.Windows.Forms.CheckBox ck_intellisense;
        private System.Windows.Forms.CheckBox ckEnableHighlighting;
        private System.Windows.Forms.TextBox txt_highlight_color;
        private System.Windows.Forms.Label lbCaption6;
        private System.Windows.Forms.Button cmd_global_font;
        private System.Windows.Forms.CheckBox ckRemoveFontStyles;
        private System.Windows.Forms.CheckBox ckAutosave;
        private System.Windows.Forms.CheckBox ckLegacyPaging;
        private System.Windows.Forms.CheckBox ckUsePreview;
        private System.Windows.Forms.TextBox txtPSize;
        private System.Windows.Forms.Label lb_psize;
        private System.Windows.Forms.CheckBox ckEvaluate4Preview;
        private System.Windows.Forms.TextBox txt_Ignore_4Insert;
        private System.Windows.Forms.Label lbCaption7;
        private System.Windows.Forms.CheckBox ck_append;
        private System.Windows.Forms.CheckBox ckAtomPub;
        private System.Windows.Forms.CheckBox ckLogging;
        private System.Windows.Forms.TextBox txt_logging;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Button cmdLogging;
        internal System.Windows.Forms.Panel PLanguage;
        private System.Windows.Forms.ListBox lst_language;
        private System.Windows.Forms.Label lbCaption8;
        private System.Windows.Forms.ListBox lst_lang_font;
        private System.Windows.Forms.Label lbCaption9;
        private System.Windows.Forms.Label lb_Example;
        private System.Windows.Forms.ComboBox cmb_global_font_size;
        private System.Windows.Forms.Label lbCaption10;
        private System.Windows.Forms.PictureBox pictureBox5;
        internal System.Windows.Forms.Panel PExport;
        private System.Windows.Forms.TextBox txt_export_host;
        private System.Windows.Forms.Label lbCaption11;
        private System.Windows.Forms.TextBox txt_export_port;
        private System.Windows.Forms.Label lbCaption12;
        private System.Windows.Forms.TextBox txt_export_timeout;
        private System.Windows.Forms.Label lbCaption13;
        private System.Windows.Forms.CheckBox ck_export_output;
        private System.Windows.Forms.TextBox txt_ControlNumber;
        private System.Windows.Forms.Label lbCaption14;
        private System.Windows.Forms.TextBox txt_field_isbn;
        private System.Windows.Forms.Label lbCaption15;
        private System.Windows.Forms.TextBox txt_Call;
        private System.Windows.Forms.Label lbCaption16;
        private System.Windows.Forms.TextBox txt_title;
        private System.Windows.Forms.Label lbCaption17;
        private System.Windows.Forms.TextBox txt_Author;
        private System.Windows.Forms.Label lbCaption18;
        private System.Windows.Forms.CheckBox ck_32bit;
        private System.Windows.Forms.CheckBox ck64_bit;
        private System.Windows.Forms.CheckBox ck_use_office_legacy;
        internal System.Windows.Forms.Panel PMARCEngine;
        private System.Windows.Forms.ComboBox cmd_encoding;
        private System.Windows.Forms.Label lbCaption19;
        private System.Windows.Forms.CheckBox ck_Diacritics;
        private System.Windows.Forms.GroupBox grpNormalization;
        private System.Windows.Forms.RadioButton ckKD;
        private System.Windows.Forms.RadioButton ckC;
        private System.Windows.Forms.CheckBox ckCompileMarc8;
        private System.Windows.Forms.CheckBox cksaveutf8;
        private System.Windows.Forms.CheckBox ck_marcxml_sax;
        private System.Windows.Forms.CheckBox ck_engine_namespace;
        private System.Windows.Forms.TextBox txt_engine_xslt;
        private System.Windows.Forms.Label lbCaption20;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.GroupBox grpXslt;
        private System.Windows.Forms.RadioButton rd_MSXML;
        private System.Windows.Forms.RadioButton rd_Saxon;
        private System.Windows.Forms.CheckBox ck_marc21;
        private System.Windows.Forms.CheckBox ck880Special;
        private System.Windows.Forms.CheckBox ckSort880;
        private System.Windows.Forms.CheckBox ck880Infile;
        private System.Windows.Forms.CheckBox ckEnforceNormalization;
        private System.Windows.Forms.CheckBox ckEngineReplaceSmartCharacters;
        private System.Windows.Forms.CheckBox ckFixBadMnemonics;
        private System.Windows.Forms.TextBox txtTransLitFInclude;
        private System.Windows.Forms.Label lbCaption21;
        private System.Windows.Forms.TextBox txtTransLitExcludeSubs;
        private System.Windows.Forms.Label lbCaption22;
        private System.Windows.Forms.TextBox txtTransLitExcludeSubsByTag;
        private System.Windows.Forms.Label lbCaption23;
        internal System.Windows.Forms.Panel POther;
        private System.Windows.Forms.CheckBox ckDetectProxy;
        private System.Windows.Forms.CheckBox ck_allow_z3950;
        private System.Windows.Forms.TextBox txt_mono;
        private System.Windows.Forms.Label lbCaption24;
        private System.Windows.Forms.CheckBox ckSetEnvironmentVariable;
        private System.Windows.Forms.TextBox txtNetworkTimeout;
        private System.Windows.Forms.Label lbCaption25;
        internal System.Windows.Forms.Panel PFileAssociations;
        private System.Windows.Forms.CheckBox ck_mrc;
        private System.Windows.Forms.CheckBox ck_mrk_editor;
        private System.Windows.Forms.CheckBox ck_mrk8_editor;
        private System.Windows.Forms.Button cmdResetAssociations;
        private System.Windows.Forms.PictureBox pictureBox11;
        private System.Windows.Forms.TextBox txt_file_assoc;
        private System.Windows.Forms.Label lbCaption26;
        private System.Windows.Forms.RadioButton rd_file_assoc_breaker;
        private System.Windows.Forms.RadioButton rd_file_assoc_maker;
        private System.Windows.Forms.RadioButton rd_file_assoc_editor;
        private System.Windows.Forms.Button cmd_file_assoc_save;
        private System.Windows.Forms.Button cmd_file_assoc_delete;
        private System.Windows.Forms.Button cmd_file_assoc_view;
        internal System.Windows.Forms.Panel POCLCAPI;
        private System.Windows.Forms.TextBox txtOCLCSearchKey;
        private System.Windows.Forms.Label lbCaption27;
        private System.Windows.Forms.TextBox txtOCLCMetadataKey;
        private System.Windows.Forms.Label lbCaption28;
        private System.Windows.Forms.TextBox txtOCLCSecretKey;
        private System.Windows.Forms.Label lbCaption29;
        private System.Windows.Forms.TextBox txtOCLCprincipalID;
        private System.Windows.Forms.Label lbCaption30;
        private System.Windows.Forms.TextBox txtOCLCprincipalIDNS;
        private System.Windows.Forms.Label lbCaption31;
        private System.Windows.Forms.CheckBox ckshow;
        private System.Windows.Forms.TextBox txt_InstCode;
        private System.Windows.Forms.Label lbCaption32;
        private System.Windows.Forms.ComboBox txt_HoldingCode;
        private System.Windows.Forms.Label lbCaption33;
        private System.Windows.Forms.LinkLabel lnkGetCodes;
        private System.Windows.Forms.ComboBox cmb_schema;
        private System.Windows.Forms.Label lbCaption34;
        private System.Windows.Forms.Button cmdValidateKeys;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.PictureBox pictureBox12;
        private System.Windows.Forms.ListBox lstOCLCProfileBox;
        private System.Windows.Forms.Label lbCaption35;
        internal System.Windows.Forms.Panel PILSInt;
        private System.Windows.Forms.CheckBox ck_ils_enable;
        private System.Windows.Forms.Label lb_selected_profile;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ListBox lstILSProfiles;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.LinkLabel lnkAddProfile;
        private System.Windows.Forms.LinkLabel lnkProfileEdit;
        private System.Windows.Forms.LinkLabel lnkProfileDelete;
        private System.Windows.Forms.LinkLabel lnkSelectProfile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ListBox lst_ils;
        private System.Windows.Forms.Label lbCaption36;
        private System.Windows.Forms.TextBox txt_ils_hostname;
        private System.Windows.Forms.Label lbCaption37;
        private System.Windows.Forms.Button cmd_ils_database;
        private System.Windows.Forms.TextBox txt_ils_username;
        private System.Windows.Forms.Label lbCaption38;
        private System.Windows.Forms.TextBox txt_ils_password;
        private System.Windows.Forms.Label lbCaption39;
        private System.Windows.Forms.CheckBox ck_ignore_ssl;
        private System.Windows.Forms.CheckBox ck_ils_z3950;
        private System.Windows.Forms.LinkLabel lnkSelectILS;
        private System.Windows.Forms.LinkLabel lnk_ils_z3950_edit;
        private System.Windows.Forms.LinkLabel lnk_ils_delete;
        private System.Windows.Forms.PictureBox pictureBox15;
        private System.Windows.Forms.PictureBox pictureBox16;
        private System.Windows.Forms.PictureBox pictureBox17;
        internal System.Windows.Forms.Panel PUpdates;
        private System.Windows.Forms.CheckBox ckUpdates;
        private System.Windows.Forms.Label labelAutoUpdateDisabled;
        private System.Windows.Forms.CheckBox ck_Update_Validator;
        private System.Windows.Forms.TextBox txt_install_username;
        private System.Windows.Forms.Label lbCaption40;
        private System.Windows.Forms.TextBox txt_password_install;
        private System.Windows.Forms.Label lbCaption41;
        private System.Windows.Forms.TextBox txt_install_domain;
        private System.Windows.Forms.Label lbCaption42;
        internal System.Windows.Forms.Panel PLocations;
        private System.Windows.Forms.TextBox txt_Temp;
        private System.Windows.Forms.Label lbCaption43;
        private System.Windows.Forms.Button cmdTmpPath;
        private System.Windows.Forms.TextBox txtMARCToolsDrive;
        private System.Windows.Forms.Label lbCaption44;
        private System.Windows.Forms.Button cmdMARCToolsDrive;
        private System.Windows.Forms.TextBox txt_network_file_path;
        private System.Windows.Forms.Label lbCaption45;
        private System.Windows.Forms.Button btn_task_network;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.LinkLabel lnkCopyLocalFiles;
        internal System.Windows.Forms.Panel PWatcherSettings;
        private System.Windows.Forms.CheckBox ckEnableWatcher;
        private System.Windows.Forms.ListBox lstWatcherProfile;
        private System.Windows.Forms.Label lbCaption46;
        private System.Windows.Forms.LinkLabel lnkAddWatcher;
        private System.Windows.Forms.LinkLabel lnkEditWatcher;
        private System.Windows.Forms.LinkLabel lnkDeleteWatcher;
        private System.Windows.Forms.RadioButton rdContinuousMonitor;
        private System.Windows.Forms.RadioButton rdScheduleMonitor;
        private System.Windows.Forms.DateTimePicker timepicker;
        private System.Windows.Forms.Button cmd_options_ok;
        private System.Windows.Forms.Button cmd_options_apply;
        private System.Windows.Forms.Button cmd_options_cancel;
        private System.Windows.Forms.ColorDialog cd;
    }
}
