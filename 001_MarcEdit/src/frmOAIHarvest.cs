/*
 * Harvests records from an OAI server through a Windows Forms dialog, then either converts them to
 * MARC and opens the result in an editor, or saves each raw XML page to a folder. The Load handler
 * fills the server list from a tab-separated harvester.txt, and choosing a server copies its saved
 * set, format, crosswalk, dates and XSLT engine into the controls. cmdOK_Click does all the work
 * on the UI thread: it rewrites the history file, fetches the first page, then follows resumption
 * tokens page by page, converting each page and appending it to one growing MARC temp file. On
 * Windows a second thread, WorkerThread, runs a status window that reads pRecs, pError and
 * pIsAlive and sets pCancel through its cancel event, so those fields carry progress and
 * cancellation between the two threads.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using oai2;

#endregion

namespace MarcEdit
{
    public class frmOAIHarvest : Form
    {
        private static bool benabled = true;
        private Label lbTitle;
        private Label lbServer;
        private TextBox txtSet;
        private Label lbSet;
        private Label lbMetadata;
        private Button cmdOK;
        private Button cmdClose;
        private Container components;
        private ComboBox cmbServer;
        /// <summary>
        /// Set true just before a harvest starts and cleared when the harvest ends or fails;
        /// WorkerThread keeps its status window open only while it is true, and clears it itself
        /// once pCancel is set.
        /// </summary>
        private bool pIsAlive;
        /// <summary>
        /// One string[] per saved harvester.txt line, added in the same order as the server names
        /// put into cmbServer, so a combo index selects its matching row here.
        /// </summary>
        private ArrayList gQueries = new ArrayList();
        /// <summary>
        /// Height change caused by cglobal.mglobal.SizeLabels at load, plus a font-growth term;
        /// lnkAdvanced_LinkClicked adds it to fixed base heights when showing or hiding the options
        /// group.
        /// </summary>
        private int screen_modifier;
        /// <summary>
        /// Editor that receives the harvested MARC file; it must be assigned before OK is clicked,
        /// because cmdOK_Click uses it without a null check.
        /// </summary>
        public meEditor objEdit;
        private ComboBox lstType;
        /// <summary>
        /// Running record total, written by cmdOK_Click and read by WorkerThread for its status
        /// text; while it is zero the worker shows the initializing message.
        /// </summary>
        private int pRecs;
        private GroupBox goptions;
        private TextBox txt_token;
        private Label lbtoken;
        private TextBox txt_getRecord;
        private Label lbGetRecord;
        private Label label3;
        private TextBox txt_Timeout;
        private Label lbTimeout;
        private CheckBox ck_Translate;
        private TextBox txt_End;
        private Label label2;
        private TextBox txt_Start;
        private Label label1;
        private PictureBox cmd_save;
        private TextBox txtCrosswalk;
        private Label lbCrosswalk;
        private LinkLabel lnkAdvanced;
        private CheckBox ck_Raw;
        /// <summary>
        /// Set by the status window's cancel event or by cmdOK_Click on some failures; the page
        /// loop checks it after each fetch, and WorkerThread closes its window when it sees it.
        /// </summary>
        private bool pCancel;
        private Button cmdSave;
        private LinkLabel lnkDebug;
        /// <summary>
        /// Retry notice shown by WorkerThread next to the record count; the worker clears it after
        /// each 500 ms tick, so each message is shown about once.
        /// </summary>
        private string pError = "";
        internal RadioButton opt_default;
        internal RadioButton opt_saxon;
        internal RadioButton opt_msxml;
        private Label label4;
        /// <summary>
        /// Crosswalk path kept while raw mode borrows txtCrosswalk for the save folder, and
        /// restored when raw mode is turned off.
        /// </summary>
        private string plocalpath = "";

        /// <summary>
        /// Builds the controls only; the server list, the default crosswalk and the height scaling
        /// are set later by frmOAIHarvest_Load.
        /// </summary>
        public frmOAIHarvest()
        {
            InitializeComponent();
            LoadForm();
        }

        internal void LoadForm()
        {
        }

        /// <summary>
        /// Releases the designer components when disposed from code, then lets the base Form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                {
                    components.Dispose();
                }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, places it and hooks its events. The order of the lstType items
        /// matters: indexes 0 to 3 select the crosswalk files in lstType_SelectedIndexChanged and
        /// are the numbers saved to harvester.txt. The advanced link starts hidden while the
        /// goptions group starts visible.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmOAIHarvest));
            this.lbTitle = new Label();
            this.lbServer = new Label();
            this.txtSet = new TextBox();
            this.lbSet = new Label();
            this.lbMetadata = new Label();
            this.cmdOK = new Button();
            this.cmdClose = new Button();
            this.cmbServer = new ComboBox();
            this.lstType = new ComboBox();
            this.goptions = new GroupBox();
            this.ck_Raw = new CheckBox();
            this.txt_token = new TextBox();
            this.lbtoken = new Label();
            this.lnkAdvanced = new LinkLabel();
            this.txt_getRecord = new TextBox();
            this.lbGetRecord = new Label();
            this.label3 = new Label();
            this.txt_Timeout = new TextBox();
            this.lbTimeout = new Label();
            this.ck_Translate = new CheckBox();
            this.txt_End = new TextBox();
            this.label2 = new Label();
            this.txt_Start = new TextBox();
            this.label1 = new Label();
            this.cmd_save = new PictureBox();
            this.txtCrosswalk = new TextBox();
            this.lbCrosswalk = new Label();
            this.cmdSave = new Button();
            this.lnkDebug = new LinkLabel();
            this.label4 = new Label();
            this.opt_default = new RadioButton();
            this.opt_saxon = new RadioButton();
            this.opt_msxml = new RadioButton();
            this.goptions.SuspendLayout();
            ((ISupportInitialize)(this.cmd_save)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lbTitle.Location = new Point(20, 9);
            this.lbTitle.Margin = new Padding(4, 0, 4, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new Size(158, 20);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "Harvest OAI Data";
            // 
            // lbServer
            // 
            this.lbServer.Location = new Point(29, 46);
            this.lbServer.Margin = new Padding(4, 0, 4, 0);
            this.lbServer.Name = "lbServer";
            this.lbServer.Size = new Size(140, 40);
            this.lbServer.TabIndex = 1;
            this.lbServer.Text = "Server Address:";
            // 
            // txtSet
            // 
            this.txtSet.Location = new Point(179, 94);
            this.txtSet.Margin = new Padding(4);
            this.txtSet.Name = "txtSet";
            this.txtSet.Size = new Size(419, 24);
            this.txtSet.TabIndex = 4;
            // 
            // lbSet
            // 
            this.lbSet.Location = new Point(29, 99);
            this.lbSet.Margin = new Padding(4, 0, 4, 0);
            this.lbSet.Name = "lbSet";
            this.lbSet.Size = new Size(140, 40);
            this.lbSet.TabIndex = 3;
            this.lbSet.Text = "Set Name:";
            // 
            // lbMetadata
            // 
            this.lbMetadata.Location = new Point(29, 149);
            this.lbMetadata.Margin = new Padding(4, 0, 4, 0);
            this.lbMetadata.Name = "lbMetadata";
            this.lbMetadata.Size = new Size(140, 40);
            this.lbMetadata.TabIndex = 5;
            this.lbMetadata.Text = "Metadata Type:";
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cmdOK.FlatStyle = FlatStyle.System;
            this.cmdOK.Location = new Point(159, 614);
            this.cmdOK.Margin = new Padding(4);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(110, 30);
            this.cmdOK.TabIndex = 9;
            this.cmdOK.Text = "&OK";
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cmdClose.FlatStyle = FlatStyle.System;
            this.cmdClose.Location = new Point(451, 614);
            this.cmdClose.Margin = new Padding(4);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(110, 30);
            this.cmdClose.TabIndex = 10;
            this.cmdClose.Text = "&Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            // 
            // cmbServer
            // 
            this.cmbServer.Location = new Point(179, 44);
            this.cmbServer.Margin = new Padding(4);
            this.cmbServer.Name = "cmbServer";
            this.cmbServer.Size = new Size(419, 26);
            this.cmbServer.TabIndex = 1;
            this.cmbServer.SelectedIndexChanged += new EventHandler(this.cmbServer_SelectedIndexChanged);
            // 
            // lstType
            // 
            this.lstType.Items.AddRange(new object[] { "Dublin Core", "OAI MARC", "MODS", "MARC21XML" });
            this.lstType.Location = new Point(179, 146);
            this.lstType.Margin = new Padding(4);
            this.lstType.Name = "lstType";
            this.lstType.Size = new Size(209, 26);
            this.lstType.TabIndex = 19;
            this.lstType.SelectedIndexChanged += new EventHandler(this.lstType_SelectedIndexChanged);
            // 
            // goptions
            // 
            this.goptions.Controls.Add(this.opt_default);
            this.goptions.Controls.Add(this.opt_saxon);
            this.goptions.Controls.Add(this.opt_msxml);
            this.goptions.Controls.Add(this.label4);
            this.goptions.Controls.Add(this.ck_Raw);
            this.goptions.Controls.Add(this.txt_token);
            this.goptions.Controls.Add(this.lbtoken);
            this.goptions.Controls.Add(this.lnkAdvanced);
            this.goptions.Controls.Add(this.txt_getRecord);
            this.goptions.Controls.Add(this.lbGetRecord);
            this.goptions.Controls.Add(this.label3);
            this.goptions.Controls.Add(this.txt_Timeout);
            this.goptions.Controls.Add(this.lbTimeout);
            this.goptions.Controls.Add(this.ck_Translate);
            this.goptions.Controls.Add(this.txt_End);
            this.goptions.Controls.Add(this.label2);
            this.goptions.Controls.Add(this.txt_Start);
            this.goptions.Controls.Add(this.label1);
            this.goptions.Location = new Point(24, 256);
            this.goptions.Margin = new Padding(4);
            this.goptions.Name = "goptions";
            this.goptions.Padding = new Padding(4);
            this.goptions.Size = new Size(659, 344);
            this.goptions.TabIndex = 20;
            this.goptions.TabStop = false;
            this.goptions.Enter += new EventHandler(this.goptions_Enter);
            // 
            // ck_Raw
            // 
            this.ck_Raw.AutoSize = true;
            this.ck_Raw.Location = new Point(19, 260);
            this.ck_Raw.Margin = new Padding(4);
            this.ck_Raw.Name = "ck_Raw";
            this.ck_Raw.Size = new Size(381, 22);
            this.ck_Raw.TabIndex = 40;
            this.ck_Raw.Text = "Harvest Raw Data (save OAI data to local file system)";
            this.ck_Raw.UseVisualStyleBackColor = true;
            this.ck_Raw.CheckedChanged += new EventHandler(this.ck_Raw_CheckedChanged);
            this.ck_Raw.Click += new EventHandler(this.ck_Raw_Click);
            // 
            // txt_token
            // 
            this.txt_token.Location = new Point(166, 79);
            this.txt_token.Margin = new Padding(4);
            this.txt_token.Name = "txt_token";
            this.txt_token.Size = new Size(419, 24);
            this.txt_token.TabIndex = 39;
            // 
            // lbtoken
            // 
            this.lbtoken.AutoSize = true;
            this.lbtoken.Location = new Point(16, 81);
            this.lbtoken.Margin = new Padding(4, 0, 4, 0);
            this.lbtoken.Name = "lbtoken";
            this.lbtoken.Size = new Size(134, 18);
            this.lbtoken.TabIndex = 38;
            this.lbtoken.Text = "ResumptionToken:";
            // 
            // lnkAdvanced
            // 
            this.lnkAdvanced.AutoSize = true;
            this.lnkAdvanced.LinkBehavior = LinkBehavior.HoverUnderline;
            this.lnkAdvanced.Location = new Point(507, 0);
            this.lnkAdvanced.Margin = new Padding(4, 0, 4, 0);
            this.lnkAdvanced.Name = "lnkAdvanced";
            this.lnkAdvanced.Size = new Size(129, 18);
            this.lnkAdvanced.TabIndex = 39;
            this.lnkAdvanced.TabStop = true;
            this.lnkAdvanced.Text = "Advanced Settings";
            this.lnkAdvanced.Visible = false;
            this.lnkAdvanced.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkAdvanced_LinkClicked);
            // 
            // txt_getRecord
            // 
            this.txt_getRecord.Location = new Point(166, 31);
            this.txt_getRecord.Margin = new Padding(4);
            this.txt_getRecord.Name = "txt_getRecord";
            this.txt_getRecord.Size = new Size(419, 24);
            this.txt_getRecord.TabIndex = 37;
            // 
            // lbGetRecord
            // 
            this.lbGetRecord.Location = new Point(16, 34);
            this.lbGetRecord.Margin = new Padding(4, 0, 4, 0);
            this.lbGetRecord.Name = "lbGetRecord";
            this.lbGetRecord.Size = new Size(140, 40);
            this.lbGetRecord.TabIndex = 36;
            this.lbGetRecord.Text = "GetRecord:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(230, 212);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(44, 18);
            this.label3.TabIndex = 34;
            this.label3.Text = "secs.";
            // 
            // txt_Timeout
            // 
            this.txt_Timeout.Location = new Point(120, 208);
            this.txt_Timeout.Margin = new Padding(4);
            this.txt_Timeout.Name = "txt_Timeout";
            this.txt_Timeout.Size = new Size(89, 24);
            this.txt_Timeout.TabIndex = 33;
            this.txt_Timeout.Text = "100";
            // 
            // lbTimeout
            // 
            this.lbTimeout.AutoSize = true;
            this.lbTimeout.Location = new Point(20, 212);
            this.lbTimeout.Margin = new Padding(4, 0, 4, 0);
            this.lbTimeout.Name = "lbTimeout";
            this.lbTimeout.Size = new Size(66, 18);
            this.lbTimeout.TabIndex = 32;
            this.lbTimeout.Text = "Timeout:";
            // 
            // ck_Translate
            // 
            this.ck_Translate.FlatStyle = FlatStyle.System;
            this.ck_Translate.Location = new Point(20, 178);
            this.ck_Translate.Margin = new Padding(4);
            this.ck_Translate.Name = "ck_Translate";
            this.ck_Translate.Size = new Size(360, 20);
            this.ck_Translate.TabIndex = 31;
            this.ck_Translate.Text = "Translate to MARC-8";
            // 
            // txt_End
            // 
            this.txt_End.Location = new Point(266, 125);
            this.txt_End.Margin = new Padding(4);
            this.txt_End.Name = "txt_End";
            this.txt_End.Size = new Size(89, 24);
            this.txt_End.TabIndex = 30;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(206, 130);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(38, 18);
            this.label2.TabIndex = 29;
            this.label2.Text = "End:";
            // 
            // txt_Start
            // 
            this.txt_Start.Location = new Point(86, 125);
            this.txt_Start.Margin = new Padding(4);
            this.txt_Start.Name = "txt_Start";
            this.txt_Start.Size = new Size(89, 24);
            this.txt_Start.TabIndex = 28;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(16, 130);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(43, 18);
            this.label1.TabIndex = 27;
            this.label1.Text = "Start:";
            // 
            // cmd_save
            // 
            this.cmd_save.Cursor = Cursors.Hand;
            this.cmd_save.Image = ((Image)(resources.GetObject("cmd_save.Image")));
            this.cmd_save.Location = new Point(619, 195);
            this.cmd_save.Margin = new Padding(4);
            this.cmd_save.Name = "cmd_save";
            this.cmd_save.Size = new Size(32, 32);
            this.cmd_save.SizeMode = PictureBoxSizeMode.Zoom;
            this.cmd_save.TabIndex = 38;
            this.cmd_save.TabStop = false;
            this.cmd_save.Click += new EventHandler(this.cmd_save_Click);
            // 
            // txtCrosswalk
            // 
            this.txtCrosswalk.Location = new Point(179, 195);
            this.txtCrosswalk.Margin = new Padding(4);
            this.txtCrosswalk.Name = "txtCrosswalk";
            this.txtCrosswalk.Size = new Size(419, 24);
            this.txtCrosswalk.TabIndex = 37;
            // 
            // lbCrosswalk
            // 
            this.lbCrosswalk.Location = new Point(29, 196);
            this.lbCrosswalk.Margin = new Padding(4, 0, 4, 0);
            this.lbCrosswalk.Name = "lbCrosswalk";
            this.lbCrosswalk.Size = new Size(140, 40);
            this.lbCrosswalk.TabIndex = 36;
            this.lbCrosswalk.Text = "Crosswalk Path:";
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cmdSave.FlatStyle = FlatStyle.System;
            this.cmdSave.Location = new Point(309, 614);
            this.cmdSave.Margin = new Padding(4);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new Size(110, 30);
            this.cmdSave.TabIndex = 40;
            this.cmdSave.Text = "&Save";
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            // 
            // lnkDebug
            // 
            this.lnkDebug.AutoSize = true;
            this.lnkDebug.LinkBehavior = LinkBehavior.HoverUnderline;
            this.lnkDebug.Location = new Point(29, 236);
            this.lnkDebug.Name = "lnkDebug";
            this.lnkDebug.Size = new Size(85, 18);
            this.lnkDebug.TabIndex = 41;
            this.lnkDebug.TabStop = true;
            this.lnkDebug.Text = "Debug URL";
            this.lnkDebug.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkDebug_LinkClicked);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(17, 301);
            this.label4.Name = "label4";
            this.label4.Size = new Size(98, 18);
            this.label4.TabIndex = 41;
            this.label4.Text = "XSLT Engine:";
            // 
            // opt_default
            // 
            this.opt_default.AutoSize = true;
            this.opt_default.Checked = true;
            this.opt_default.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.opt_default.Location = new Point(147, 298);
            this.opt_default.Margin = new Padding(4);
            this.opt_default.Name = "opt_default";
            this.opt_default.Size = new Size(84, 24);
            this.opt_default.TabIndex = 44;
            this.opt_default.TabStop = true;
            this.opt_default.Text = "Default";
            // 
            // opt_saxon
            // 
            this.opt_saxon.AutoSize = true;
            this.opt_saxon.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.opt_saxon.Location = new Point(367, 298);
            this.opt_saxon.Margin = new Padding(4);
            this.opt_saxon.Name = "opt_saxon";
            this.opt_saxon.Size = new Size(88, 24);
            this.opt_saxon.TabIndex = 43;
            this.opt_saxon.Text = "SAXON";
            // 
            // opt_msxml
            // 
            this.opt_msxml.AutoSize = true;
            this.opt_msxml.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.opt_msxml.Location = new Point(257, 298);
            this.opt_msxml.Margin = new Padding(4);
            this.opt_msxml.Name = "opt_msxml";
            this.opt_msxml.Size = new Size(90, 24);
            this.opt_msxml.TabIndex = 42;
            this.opt_msxml.Text = "MSXML";
            // 
            // frmOAIHarvest
            // 
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(698, 654);
            this.Controls.Add(this.lnkDebug);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmd_save);
            this.Controls.Add(this.txtCrosswalk);
            this.Controls.Add(this.lbCrosswalk);
            this.Controls.Add(this.goptions);
            this.Controls.Add(this.lstType);
            this.Controls.Add(this.txtSet);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.cmbServer);
            this.Controls.Add(this.lbMetadata);
            this.Controls.Add(this.lbSet);
            this.Controls.Add(this.lbServer);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.Name = "frmOAIHarvest";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Metadata Harvester";
            this.Load += new EventHandler(this.frmOAIHarvest_Load);
            this.KeyDown += new KeyEventHandler(this.frmOAIHarvest_KeyDown);
            this.goptions.ResumeLayout(false);
            this.goptions.PerformLayout();
            ((ISupportInitialize)(this.cmd_save)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Fills the default crosswalk for the chosen format by appending a stylesheet name to the
        /// path returned by XSLTPath(); an index outside 0 to 3 leaves txtCrosswalk unchanged.
        /// </summary>
        private void lstType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstType.SelectedIndex == 0)
            {
                txtCrosswalk.Text = cglobal.mglobal.XSLTPath() + "OAIDCtoMARCXML.xsl";
            }
            else if (lstType.SelectedIndex == 1)
            {
                txtCrosswalk.Text = cglobal.mglobal.XSLTPath() + "OAIMARC2MARC21slim.xsl";
            }
            else if (lstType.SelectedIndex == 2)
            {
                txtCrosswalk.Text = cglobal.mglobal.XSLTPath() + "OAIMODS2MARC21slim.xsl";
            }
            else if (lstType.SelectedIndex == 3)
            {
                txtCrosswalk.Text = cglobal.mglobal.XSLTPath() + "OAIMARC21XML.xsl";
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Measures how much SizeLabels changed the form so the advanced toggle can size it
        /// correctly, then fills the defaults and the saved server list.
        /// </summary>
        private void frmOAIHarvest_Load(object sender, EventArgs e)
        {
            screen_modifier = this.Height;
            var original_Font_height = this.Font.Height;
            cglobal.mglobal.SizeLabels(this);
            // Worked example: if SizeLabels grows the form height by 20 and the font height by 2
            // with a 9-point font, the modifier is 20 + 2 * 9 = 38. If the height did not change,
            // the font term is not added and the modifier is 0.
            if (this.Height != screen_modifier)
            {
                screen_modifier = this.Height - screen_modifier;
                screen_modifier += (this.Font.Height - original_Font_height) * (int)this.Font.Size;
            }
            else
            {
                screen_modifier = 0;
            }

            txtCrosswalk.Text = cglobal.mglobal.XSLTPath() + "OAIDCtoMARCXML.xsl";
            var tip = new ToolTip();
            tip.SetToolTip(txt_token, "Enter a resumption token to resume data processing");
            // Loads saved servers from harvester.txt in the user data configs folder; the same
            // file is rewritten by cmdOK_Click and cmdSave_Click.
            LoadSearches(cglobal.mglobal.UserDataPath() + "configs" + mglobal.gslash + "harvester.txt");
            // Selecting index 0 raises lstType_SelectedIndexChanged, which sets the Dublin Core
            // crosswalk; no saved server row is applied until the user picks one.
            lstType.SelectedIndex = 0;
        }

        /// <summary>
        /// Reads one tab-separated entry per line: server, set, format, crosswalk, then optionally
        /// start, end and XSLT engine code. The server name goes to cmbServer and the whole split
        /// line to gQueries in the same step, which keeps the two lists index-aligned. A missing
        /// file is created empty, and any failure while creating it is ignored.
        /// </summary>
        private void LoadSearches(string path)
        {
            if (File.Exists(path))
            {
                string[] strTemp;
                StreamReader objRead = new StreamReader(path, Encoding.UTF8);

                while (objRead.Peek() > -1)
                {
                    strTemp = objRead.ReadLine().Split("\t".ToCharArray());

                    try
                    {
                        cmbServer.Items.Add(strTemp[0]);
                        gQueries.Add(strTemp);
                    }
                    catch
                    {
                    }
                }
                objRead.Close();
            }
            else
            {
                try
                {
                    // File.Create returns an open stream, so it is closed at once to avoid leaving
                    // the new file locked.
                    File.Create(path).Close();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Copies a saved entry into the form. The bounds check guards against an index of -1 and
        /// against a combo list that is longer than gQueries.
        /// </summary>
        private void cmbServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbServer.SelectedIndex >= 0 && gQueries.Count > cmbServer.SelectedIndex)
            {
                var arData = (string[])gQueries[cmbServer.SelectedIndex];
                cmbServer.Text = arData[0];
                txtSet.Text = arData[1];

                // Field 2 holds either a list index, written when a standard format was selected,
                // or the typed format text when none was. Setting the index raises
                // lstType_SelectedIndexChanged, which overwrites the crosswalk.
                if (!cglobal.mglobal.IsNumeric(arData[2]))
                {
                    lstType.Text = arData[2];
                }
                else
                {
                    lstType.SelectedIndex = Convert.ToInt32(arData[2]);
                }

                // Must come after the format is applied; otherwise the format handler would
                // replace the saved crosswalk with the default one for that format.
                txtCrosswalk.Text = arData[3];
                // Entries written by cmdOK_Click and cmdSave_Click hold start and end values in
                // fields 4 and 5. A line with exactly five fields throws on field 5, and then both
                // date boxes are cleared.
                if (arData.Length > 4) // Has DateRange information
                {
                    try
                    {
                        txt_Start.Text = arData[4];
                        txt_End.Text = arData[5];
                    }
                    catch
                    {
                        txt_Start.Text = "";
                        txt_End.Text = "";
                    }

                }
                else
                {
                    txt_Start.Text = "";
                    txt_End.Text = "";
                }

                // Engine codes match cmdSave_Click: 0 is Default, 1 is MSXML, 2 is SAXON, and
                // anything else falls back to Default. Entries with six fields or fewer leave the
                // radio buttons as they were.
                if (arData.Length > 6)
                {
                    try
                    {
                        var XSLT_Engine = arData[6];
                        if (XSLT_Engine == "0") { opt_default.Checked = true; }
                        else if (XSLT_Engine == "1") { opt_msxml.Checked = true; }
                        else if (XSLT_Engine == "2") { opt_saxon.Checked = true; }
                        else { opt_default.Checked = true; }
                    }
                    catch { opt_default.Checked = true; }
                }
            }
        }

        /// <summary>
        /// Runs the whole harvest on the UI thread and keeps the form responsive with
        /// Application.DoEvents. Temp slots in strtemp: 0 holds the raw XML of the current page, 1
        /// the crosswalked MARCXML, 2 the MARC for that page, 3 the MARC accumulated across pages,
        /// and 4 the final converted copy.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            int itotal = 0, iTokenCount = 0;
            string token = "";
            string err = "";
            frmResults objResults = null;
            pRecs = 0;

            //check crosswalk
            if (ck_Raw.Checked == false)
            {
                if (File.Exists(txtCrosswalk.Text) == false)
                {
                    MessageBox.Show("The defined crosswalk does not appear to exist.  Please verify that this file exists.");
                    return;
                }
            }
            else
            {
                if (Directory.Exists(txtCrosswalk.Text) == false)
                {
                    MessageBox.Show("The defined directory does not appear to exist.  Please verify that this is a valid directory.");
                    return;
                }
            }

            Thread oProcess = null;
            pIsAlive = true;
            pCancel = false;
            var status = new frmStatus();

            // On Windows WorkerThread shows a status window with progress and cancel. On other
            // platforms a status form is shown here without cancel or progress, and the
            // non-Windows branches below close it.
            if (cglobal.IsWindows)
            {
                oProcess = new Thread(WorkerThread) { };
                oProcess.Start();
            }
            else
            {
                status.cmdCancel.Visible = false;
                status.progressBar1.Visible = false;
                status.lbCaption.Text = "Processing request...please wait.";
                status.Show();
                Application.DoEvents();
            }

            int iQueryCount = 0;
            // Rewrites harvester.txt with the current request first, as six fields with no engine
            // code. Up to four older entries for other servers follow, each reduced to its first
            // four fields. Example: with seven saved entries, only the first four are considered
            // and any whose server equals the current one is dropped, so the file ends with at
            // most five lines.
            var objWrite = new StreamWriter(cglobal.mglobal.UserDataPath() + "configs" + mglobal.gslash + "harvester.txt", false, Encoding.UTF8);

            if (cmbServer.Text != "")
            {
                // With no list selection the typed format text is saved; otherwise its index is
                // saved, and cmbServer_SelectedIndexChanged tells the two apart with IsNumeric.
                if (lstType.SelectedIndex < 0)
                {
                    objWrite.WriteLine(cmbServer.Text + "\t" + txtSet.Text + "\t" + lstType.Text + "\t" + txtCrosswalk.Text + "\t" + txt_Start.Text + "\t" + txt_End.Text);
                }
                else
                {
                    objWrite.WriteLine(cmbServer.Text + "\t" + txtSet.Text + "\t" + lstType.SelectedIndex + "\t" + txtCrosswalk.Text + "\t" + txt_Start.Text + "\t" + txt_End.Text);
                }

                if (gQueries.Count >= 5)
                {
                    iQueryCount = 4;
                }
                else
                {
                    iQueryCount = gQueries.Count;
                }

                for (int i = 0; i < iQueryCount; i++)
                {
                    var strData = (string[])gQueries[i];
                    if (strData[0] != cmbServer.Text)
                    {
                        objWrite.WriteLine(strData[0] + "\t" + strData[1] + "\t" + strData[2] + "\t" + strData[3]);
                    }
                }
            }
            objWrite.Close();
            iQueryCount = 0;

            if (cmbServer.Text != "")
            {
                string metadata = "";
                // The array has five slots, but only the first four get temp names here; slot 4 is
                // named in the final conversion step.
                var strtemp = new string[5];
                strtemp[0] = cglobal.mglobal.GenerateTempFile();
                strtemp[1] = cglobal.mglobal.GenerateTempFile(); //transform
                strtemp[2] = cglobal.mglobal.GenerateTempFile();
                strtemp[3] = cglobal.mglobal.GenerateTempFile();
                // UTF8Encoding(false) writes the page files without a byte order mark.
                var utf8Encoding = new UTF8Encoding(false);

                // Maps the format label to an OAI metadataPrefix. The comparison is trimmed and
                // lowercased, so " MODS " maps to mods; a typed value that matches none of the
                // four labels is sent as the prefix unchanged.
                switch (lstType.Text.Trim().ToLower())
                {
                    case "dublin core":
                        metadata = "oai_dc";
                        break;

                    case "oai marc":
                        metadata = "oai_marc";
                        break;

                    case "mods":
                        metadata = "mods";
                        break;

                    case "marc21xml":
                        metadata = "marc21";
                        break;

                    default:
                        metadata = lstType.Text;
                        break;
                }

                int result = 0;
                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/items_processed", "0 items were processed");

                // The Default option leaves the engine's own XSLT setting untouched; only MSXML
                // and SAXON set it explicitly.
                mengine60.mengine60 Engine = cglobal.mglobal.CreateMARCEngine();
                if (opt_msxml.Checked == true) { Engine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.MSXML; }
                else if (opt_saxon.Checked == true) { Engine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.SAXON; }


                objWrite = new StreamWriter(strtemp[0], false, utf8Encoding);
                var listrecordMetadataFormats = new ListMetadataFormats();
                var oai = new OAI(cmbServer.Text);

                ListRecord ilrr = null;
                Record ilrr2 = new Record();

                // A non-numeric or empty timeout falls back to 100 seconds. Appending "000"
                // multiplies the seconds by 1000 through string concatenation, so 100 becomes
                // 100000; a value above 2147483 exceeds the int range, and Convert.ToInt32 throws.
                if (!cglobal.mglobal.IsNumeric(txt_Timeout.Text)) { txt_Timeout.Text = "100"; }
                if (txt_Timeout.Text.Length == 0) { txt_Timeout.Text = "100"; }

                oai.Timeout = Convert.ToInt32(txt_Timeout.Text + "000");

                try
                {
                // Request precedence: a GetRecord identifier wins over a resumption token, and a
                // token wins over a fresh ListRecords with set and date range. Only the
                // ListRecords paths fill ilrr, so for GetRecord it stays null and the page loop
                // below is skipped.
                if (txt_getRecord.Text.Length > 0)
                {
                    ilrr = null;
                    ilrr2 = oai.GetRecord(txt_getRecord.Text, metadata);
                }
                else if (txt_token.Text.Length > 0)
                {
                    var resumeToken = new ResumptionToken();
                    resumeToken.resumptionToken = txt_token.Text;
                    ilrr = oai.ListRecords(resumeToken);
                }
                else
                {
                    ilrr = oai.ListRecords(metadata, txtSet.Text, txt_Start.Text, txt_End.Text);
                }
                }
                catch (Exception ex)
                {
                    // The first request is not retried: any exception ends the harvest and shows
                    // the full exception text.
                    objWrite.Close();
                    pIsAlive = false;
                    if (!cglobal.IsWindows)
                    {
                        status.Close();
                    }
                    MessageBox.Show(ex.ToString());
                    return;
                }

                // A null or blank RawXML counts as an empty result. On Windows, also setting
                // pCancel makes WorkerThread close its window at once.
                if (oai.RawXML == null)
                {
                    if (cglobal.IsWindows)
                    {
                        pIsAlive = false;
                        pCancel = true;
                    }
                    else
                    {
                        status.Close();
                        pIsAlive = false;
                    }
                    MessageBox.Show("No records were returned from " + cmbServer.Text);
                    return;
                }

                if (oai.RawXML.Trim().Length == 0)
                {
                    if (cglobal.IsWindows)
                    {
                        pIsAlive = false;
                        pCancel = true;
                    }
                    else
                    {
                        pIsAlive = false;
                        status.Close();
                    }

                    MessageBox.Show("No records were returned from " + cmbServer.Text);
                    return;
                }

                // An OAI error in the response ends the harvest and shows its name and its
                // description, if one was given.
                if (oai.error.errorName != null)
                {
                    if (cglobal.IsWindows)
                    {
                        pIsAlive = false;
                    }
                    else
                    {
                        status.Close();
                    }

                    MessageBox.Show("Error generated by the OAI request.\nError Name: " +
                                    oai.error.errorName +
                                    "\nError Description (if available): " +
                                    oai.error.errorDescription);
                    return;
                }

                // The first page adds its record count; when ilrr is null, a non-null ilrr2 from
                // GetRecord counts as one record.
                if (ilrr != null)
                {
                    itotal += ilrr.count();
                }
                else if (ilrr2 != null)
                {
                    itotal += 1;
                }

                pRecs = itotal;

                // The page goes to strtemp[0], which is the input of the crosswalk step or, in raw
                // mode, the file that is copied.
                objWrite.WriteLine(oai.RawXML);
                objWrite.Close();

                string xsltPath = txtCrosswalk.Text;

                // Resolves the MARCXML-to-MARC stylesheet. If the configured file is missing, the
                // setting is repointed to MARC21slim2Mnemonic.xsl in the XSLT folder, or failing
                // that in the user data xslt folder, and then read again.
                string marcxmlXslt = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref marcxmlXslt);
                if (File.Exists(marcxmlXslt) == false)
                {
                    if (File.Exists(cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl"))
                    {
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl");
                    }
                    else if (File.Exists(cglobal.mglobal.UserDataPath() + "xslt" + Path.DirectorySeparatorChar + "MARC21slim2Mnemonic.xsl") == true)
                    {
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.UserDataPath() + "xslt" + Path.DirectorySeparatorChar + "MARC21slim2Mnemonic.xsl");
                    }
                }

                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref marcxmlXslt);
                string bUseSax = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marcxml_sax", "1", ref bUseSax);
                // The marcxml_sax setting defaults to "1" when absent; in that case, or when no
                // stylesheet file exists, ReadMARCXMLtoMARC receives null instead of a stylesheet
                // path.
                if (bUseSax == "1" || File.Exists(marcxmlXslt) == false)
                {
                    marcxmlXslt = null;
                }

                // Each page is converted in two steps: the crosswalk turns the OAI XML into
                // MARCXML in strtemp[1], then ReadMARCXMLtoMARC writes MARC to strtemp[2], which
                // AppendFile adds to strtemp[3]. A negative return value or a non-zero result from
                // either step stops the harvest.
                if (ck_Raw.Checked == false)
                {
                    if (Engine.ReadXMLtoXML(ref strtemp[0], ref strtemp[1], ref xsltPath, out result) < 0 || result != 0)
                    {
                        pIsAlive = false;
                        MessageBox.Show("An Error has occurred while attempting to process the following file: " + strtemp[0] + ".  \nDefined XSLT Error: \n" + Engine.XSLTError + "\nProcess will stop.");
                        return;
                    }

                    if (Engine.ReadMARCXMLtoMARC(ref strtemp[1], ref strtemp[2], ref marcxmlXslt, out result) >= 0 && result == 0)
                    {
                        AppendFile(strtemp[2], strtemp[3]);
                    }
                    else
                    {
                        pIsAlive = false;
                        MessageBox.Show("An Error has occurred while attempting to process the following file: " + strtemp[1] + ".  Process will stop.");
                        return;
                    }
                }
                else
                {
                    try
                    {
                        // In raw mode the save folder is stored in txtCrosswalk. Each page is
                        // copied as folder + page number + ".xml". For example, the first page
                        // becomes "...\0.xml". A page that cannot be copied, an existing file
                        // of that name included, stops the harvest.
                        File.Copy(strtemp[0], txtCrosswalk.Text + iTokenCount + ".xml");
                    }
                    catch
                    {
                        if (cglobal.IsWindows)
                            pIsAlive = false;
                        else
                            status.Close();
                        MessageBox.Show("An Error has occurred while attempting to save the following file: " + txtCrosswalk.Text + iTokenCount + ".xml.  Process will stop.");
                        return;
                    }
                }

                if (ilrr != null)
                {
                    iQueryCount = ilrr.count();
                }

                Application.DoEvents();
                var icount = 0;

                // Follows resumption tokens until the server returns none or a blank one, or a
                // stop condition is reached. iTokenCount counts the pages after the first and also
                // numbers the raw files, so the second page is saved as 1.xml.
                if (ilrr != null)
                {
                    bool stopHarvest = false;
                    while (ilrr.token.resumptionToken != null)
                    {
                        if (ilrr.token.resumptionToken.ToString().Trim().Length == 0)
                        {
                            break;
                        }

                        Application.DoEvents();
                        iTokenCount++;

                        if (ilrr.token.resumptionToken != null)
                        {
                            if (ilrr.token.resumptionToken.Length > 0)
                            {
                                // token keeps an unescaped copy for the results report only; the
                                // request itself reuses ilrr.token as it was received.
                                token = cglobal.mglobal.UnEscapeString(ilrr.token.resumptionToken);
                            }
                        }

                        // oldilrr keeps the page whose token is being followed, so a failed
                        // request can be retried with the same token after ilrr has been
                        // overwritten.
                        ListRecord oldilrr = ilrr;
                        // Each failure increments icount, and while icount is below 4 the code
                        // waits and retries through continue, which re-tests icount <= 3. A token
                        // therefore gets at most four attempts with three waits. A success or a
                        // hard stop leaves through break.
                        do
                        {
                            try
                            {
                                objWrite = new StreamWriter(strtemp[0], false, utf8Encoding);
                                // A new OAI object is made for each request, so RawXML and error
                                // describe only this page.
                                oai = new OAI(cmbServer.Text);
                                ilrr = oai.ListRecords(ilrr.token);
                                // Once cancelled, the fetched page is not processed, and the
                                // cancel branch below deletes temp slots 0 to 3 and returns.
                                if (!pCancel)
                                {
                                    if (ilrr != null)
                                    {
                                        // A successful response resets the retry counter, so
                                        // retries are counted separately for each token.
                                        icount = 0;
                                        itotal += ilrr.count();
                                        pRecs = itotal;
                                        if (ilrr.count() > 0)
                                        {
                                            if (oai.RawXML != null)
                                            {
                                                if (oai.RawXML.Length > 0)
                                                {
                                                    objWrite.WriteLine(oai.RawXML);
                                                    objWrite.Close();
                                                    if (ck_Raw.Checked == false)
                                                    {
                                                        // A conversion failure on a later page returns at
                                                        // once, so the pages already appended to strtemp[3]
                                                        // are not loaded into the editor.
                                                        if (Engine.ReadXMLtoXML(ref strtemp[0], ref strtemp[1], ref xsltPath, out result) < 0 || result != 0)
                                                        {
                                                            pIsAlive = false;
                                                            MessageBox.Show("An Error has occurred while attempting to process the following file: " + strtemp[0] + ".  Process will stop.");
                                                            return;
                                                        }

                                                        if (Engine.ReadMARCXMLtoMARC(ref strtemp[1], ref strtemp[2], ref marcxmlXslt, out result) >= 0 && result == 0)
                                                        {
                                                            AppendFile(strtemp[2], strtemp[3]);
                                                        }
                                                        else
                                                        {
                                                            pIsAlive = false;
                                                            MessageBox.Show("An Error has occurred while attempting to process the following file: " + strtemp[1] + ".  Process will stop.");
                                                            return;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        try
                                                        {
                                                            // Uses the same naming as the first page, with the
                                                            // incremented iTokenCount as the file number.
                                                            File.Copy(strtemp[0], txtCrosswalk.Text + iTokenCount + ".xml");
                                                        }
                                                        catch
                                                        {
                                                            if (cglobal.IsWindows)
                                                                pIsAlive = false;
                                                            else
                                                                status.Close();
                                                            MessageBox.Show("An Error has occurred while attempting to save the following file: " + txtCrosswalk.Text + iTokenCount + ".xml.  Process will stop.");
                                                            return;
                                                        }
                                                    }

                                                    iQueryCount = ilrr.count();
                                                    // A page that has records but no token sets
                                                    // stopHarvest, which also ends the outer while loop
                                                    // after this page.
                                                    if (ilrr.token.resumptionToken == null || ilrr.token.resumptionToken.ToString().Trim().Length == 0)
                                                    {
                                                        stopHarvest = true;
                                                    }
                                                }
                                                else
                                                {
                                                    objWrite.Close();
                                                    stopHarvest = true;
                                                }
                                            }
                                            else
                                            {
                                                objWrite.Close();
                                                stopHarvest = true;
                                            }
                                        }
                                        else
                                        {
                                            // A page with zero records ends the harvest even if a
                                            // token is present, and the reason is recorded in err
                                            // for the results window.
                                            if (ilrr.token.resumptionToken != null)
                                            {
                                                err = "ResumptionTokens still present, though no record data is present.  Stopping the harvest to prevent an infinite harvesting loop.";
                                            }
                                            else
                                            {
                                                err = "Harvesting has been interrupted.  No data was returned by the server.  Stopping the harvest to prevent an infinite harvesting loop.";
                                            }
                                            objWrite.Close();
                                            stopHarvest = true;
                                        }
                                    }
                                    else
                                    {
                                        // A null page counts as a failed attempt: it waits 3000 ms
                                        // and restores ilrr from oldilrr so the next attempt
                                        // resends the same token. After the third retry, the OAI
                                        // error name, if any, goes into err and the harvest stops.
                                        objWrite.Close();
                                        icount++;
                                        if (oldilrr.token != null && icount < 4)
                                        {
                                            if (icount == 1)
                                            {
                                                pError = "OAI Error: resending request(1)";
                                                Thread.Sleep(3000);
                                            }
                                            else if (icount == 2)
                                            {
                                                pError = "OAI Error: resending request(2)";
                                                Thread.Sleep(3000);
                                            }
                                            else if (icount == 3)
                                            {
                                                pError = "OAI Error: resending request(3)";
                                                Thread.Sleep(3000);
                                            }
                                            ilrr = oldilrr;
                                            continue;
                                        }

                                        if (oai.error.errorName != null)
                                        {
                                            err = "Generated OAI Error: " + oai.error.errorName + "\n";
                                        }
                                        stopHarvest = true;
                                    }
                                }

                                // Reached on success or on a stop. The cancel cleanup is skipped
                                // when stopHarvest is already set, so a cancel during the last
                                // page still leads to the final loading step.
                                if (pCancel && !stopHarvest)
                                {
                                    for (int j = 0; j < strtemp.Length - 1; j++)
                                    {
                                        try
                                        {
                                            if (File.Exists(strtemp[j]))
                                                File.Delete(strtemp[j]);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    MessageBox.Show("Cancelling harvest.");
                                    return;
                                }
                                break;
                            }
                            catch (TimeoutException tex)
                            {
                                // A timeout follows the same retry rule with a fixed 3000 ms wait.
                                // When the retries run out, the form closes and frmResults reports
                                // the total, the token count and the last token; the pages
                                // converted so far are not loaded into the editor.
                                string eMessage = "";
                                objWrite.Close();
                                icount++;

                                if (oldilrr.token != null && icount < 4)
                                {
                                    if (icount == 1)
                                    {
                                        pError = "Connection Error: resending request(1)";
                                        Thread.Sleep(3000);
                                    }
                                    else if (icount == 2)
                                    {
                                        pError = "Connection Error: resending request(2)";
                                        Thread.Sleep(3000);
                                    }
                                    else if (icount == 3)
                                    {
                                        pError = "Connection Error: resending request(3)";
                                        Thread.Sleep(3000);
                                    }

                                    ilrr = oldilrr;
                                    continue;
                                }
                                pIsAlive = false;

                                if (cglobal.IsWindows)
                                {
                                    pIsAlive = false;
                                    pCancel = true;
                                }
                                else
                                {
                                    pIsAlive = false;
                                    status.Close();
                                }

                                MessageBox.Show(tex.ToString());
                                objResults = new frmResults();
                                if (oai.error.errorName != null)
                                {
                                    eMessage = "Generated OAI Error (1): " + oai.error.errorName;
                                }

                                objResults.rEdit.Text = objResults.rEdit.Text +
                                                        "Total Records Processed: " +
                                                        itotal +
                                                        "\nResumptionToken's Processed: " +
                                                        iTokenCount +
                                                        "\nLast ResumptionToken Processed: " +
                                                        token +
                                                        "\n" +
                                                        eMessage;
                                objResults.Show();
                                Close();
                                return;

                            }
                            catch (WebException wex)
                            {
                                // For an HTTP 503 with a numeric Retry-After header, the wait is
                                // that many seconds; for example, Retry-After 10 gives a 10000 ms
                                // wait. Other web errors wait 3000 ms. When the retries run out,
                                // the harvest ends as in the timeout case, but pCancel is left
                                // false.
                                var wait = 3000;
                                string eMessage = "";
                                objWrite.Close();
                                if (wex.Status == WebExceptionStatus.ProtocolError)
                                {
                                    HttpWebResponse response = wex.Response as HttpWebResponse;
                                    if (response != null && response.StatusCode == HttpStatusCode.ServiceUnavailable)
                                    {
                                        string retry = response.Headers["Retry-After"];
                                        if (retry != null && cglobal.mglobal.IsNumeric(retry))
                                        {
                                            wait = Convert.ToInt32(retry) * 1000;
                                        }
                                    }
                                }

                                icount++;

                                if (oldilrr.token != null && icount < 4)
                                {
                                    if (icount == 1)
                                    {
                                        pError = "Connection Error: resending request(1)";
                                        Thread.Sleep(wait);
                                    }
                                    else if (icount == 2)
                                    {
                                        pError = "Connection Error: resending request(2)";
                                        Thread.Sleep(wait);
                                    }
                                    else if (icount == 3)
                                    {
                                        pError = "Connection Error: resending request(3)";
                                        Thread.Sleep(wait);
                                    }

                                    ilrr = oldilrr;
                                    continue;
                                }

                                if (cglobal.IsWindows)
                                {
                                    pIsAlive = false;
                                    pCancel = false;
                                }
                                else
                                {
                                    pIsAlive = false;
                                    status.Close();
                                }

                                MessageBox.Show(wex.ToString());
                                objResults = new frmResults();
                                if (oai.error.errorName != null)
                                {
                                    eMessage = "Generated OAI Error (1): " + oai.error.errorName;
                                }

                                objResults.rEdit.Text = objResults.rEdit.Text +
                                                        "Total Records Processed: " +
                                                        itotal +
                                                        "\nResumptionToken's Processed: " +
                                                        iTokenCount +
                                                        "\nLast ResumptionToken Processed: " +
                                                        token +
                                                        "\n" +
                                                        eMessage;
                                objResults.Show();
                                Close();
                                return;
                            }
                            catch (Exception ex)
                            {
                                // Any other exception stops the harvest without a retry. Its text
                                // joins err for the results window, and the pages converted so far
                                // are still loaded below.
                                objWrite.Close();
                                icount++;

                                pIsAlive = false;
                                if (oai.error.errorName != null)
                                {
                                    err = "Generated OAI Error (2): " + oai.error.errorName;
                                }

                                err = err + "Inner Error: " + ex.ToString();
                                stopHarvest = true;
                            }
                            // Reached only from the general exception handler, and it leaves the
                            // retry loop.
                            break;
                        } while (icount <= 3);

                        if (stopHarvest)
                        {
                            break;
                        }
                    }
                }

                try
                {
                    // Final conversion for harvests that are not raw. With Translate checked,
                    // CharacterConversion writes strtemp[4] and ReadMarc writes it back over
                    // strtemp[3]. Otherwise ReadMarc copies strtemp[3] to strtemp[4], and
                    // strtemp[3] is repointed there. Either way, strtemp[3] names the file given
                    // to the editor.
                    if (ck_Raw.Checked == false)
                    {
                        if (ck_Translate.Checked)
                        {
                            strtemp[4] = cglobal.mglobal.GenerateTempFile();
                            Engine.CharacterConversion(strtemp[3], strtemp[4], 1);
                            Engine.ReadMarc(ref strtemp[4], ref strtemp[3], out result);
                        }
                        else
                        {
                            strtemp[4] = cglobal.mglobal.GenerateTempFile();
                            Engine.ReadMarc(ref strtemp[3], ref strtemp[4], out result);
                            strtemp[3] = strtemp[4];
                        }

                        // The editor loads the file, and then both branches delete any existing
                        // gModFile and record the harvested file as Loaded_File.
                        objEdit.LoadFile(strtemp[3], false, false, true);
                        if (objEdit.IsPreview == false || objEdit.LoadOverride)
                        {
                            if (objEdit.gModFile != "")
                            {
                                if (File.Exists(objEdit.gModFile))
                                {
                                    File.Delete(objEdit.gModFile);
                                }
                            }

                            objEdit.Loaded_File = strtemp[3];
                        }
                        else
                        {
                            if (objEdit.gModFile != "")
                            {
                                if (File.Exists(objEdit.gModFile))
                                {
                                    File.Delete(objEdit.gModFile);
                                }
                            }

                            objEdit.Loaded_File = strtemp[3];
                        }
                    }

                    // Deletes temp slots 0 to 2; slot 3 is the loaded file, and slot 4 lies
                    // outside the loop bound.
                    for (int i = 0; i < strtemp.Length - 1; i++)
                    {
                        try
                        {
                            if (i != 3)
                                if (File.Exists(strtemp[i]))
                                    File.Delete(strtemp[i]);
                        }
                        catch { }
                    }

                    pIsAlive = false;

                    // On Windows the worker thread is aborted after pIsAlive is cleared; on other
                    // platforms the status form is closed directly.
                    if (cglobal.IsWindows)
                    {
                        oProcess.Abort();
                    }
                    else
                    {
                        status.Close();
                    }

                    // The harvest form closes before the results window opens. An exception thrown
                    // anywhere in this final block is swallowed by the catch below, and then the
                    // results window may not appear.
                    Close();

                    objResults = new frmResults();
                    objResults.rEdit.Text = "Total Records Processed: " + itotal + "\nResumptionToken's Processed: " + iTokenCount + "\nLast ResumptionToken Processed: " + token + "\n" + err;
                    objResults.Show();
                }
                catch { }
            }
        }

        /// <summary>
        /// Appends the whole text of sSource to sDest as UTF-8 without a byte order mark, creating
        /// sDest if needed. The source is read fully into memory, so each page's size sets the
        /// memory used.
        /// </summary>
        private void AppendFile(string sSource, string sDest)
        {
            var utf8Encoding = new UTF8Encoding(false);
            var objRead = new StreamReader(sSource, utf8Encoding);
            var objWrite = new StreamWriter(sDest, true, utf8Encoding);

            objWrite.Write(objRead.ReadToEnd());

            objRead.Close();
            objWrite.Close();
        }

        /// <summary>
        /// Runs on its own thread on Windows and owns the status window for the harvest. Every 500
        /// ms it bounces the progress bar in steps of 10 and shows pRecs with any retry text, until
        /// pIsAlive is cleared. Cancel on the status window raises UpdateStatus, which sets
        /// pCancel, and the loop then closes the window and clears pIsAlive.
        /// </summary>
        private void WorkerThread()
        {
            var objStatus = new frmStatus();
            objStatus.UpdateStatus += objStatus_UpdateStatus;
            objStatus.lbInfo.Visible = true;
            objStatus.lbCaption.Visible = false;
            objStatus.cmdCancel.Visible = true;
            objStatus.TopMost = true;
            try
            {
                objStatus.lbCaption.SendToBack();
                objStatus.lbCaption.Visible = false;
                objStatus.progressBar1.Visible = true;
                objStatus.Show();
                bool ProgressBar = false;

                while (pIsAlive)
                {
                    Application.DoEvents();
                    if (objStatus != null && objStatus.progressBar1 != null)
                    {
                        // Trace: the value rises from 0 by 10 while the flag is false; at 100 it
                        // steps to 90 and sets the flag; it then falls by 10 to 0, where it steps
                        // to 10 and clears the flag again.
                        if (objStatus.progressBar1.Value == 0 & ProgressBar)
                        {
                            objStatus.progressBar1.Value += 10;
                            ProgressBar = false;
                        }
                        else if ((objStatus.progressBar1.Value < 100 && !ProgressBar) || objStatus.progressBar1.Value == 0)
                        {
                            objStatus.progressBar1.Value += 10;
                        }
                        else if (objStatus.progressBar1.Value > 0 & ProgressBar)
                        {
                            objStatus.progressBar1.Value -= 10;
                        }
                        else if (objStatus.progressBar1.Value == 100)
                        {
                            objStatus.progressBar1.Value -= 10;
                            ProgressBar = true;
                        }

                        // While no records have been counted, the initializing text is shown even
                        // if a retry message is pending.
                        if (pRecs == 0)
                        {
                            objStatus.lbInfo.Text = "Initializing harvesting";
                        }
                        else if (pError != "")
                        {
                            objStatus.lbInfo.Text = pError + "; " + pRecs + " records processed.";
                        }
                        else
                        {
                            objStatus.lbInfo.Text = pRecs + " records processed.";
                        }
                    }

                    if (pCancel)
                    {
                        pIsAlive = false;
                        objStatus.Close();
                    }

                    Invalidate(true);
                    Application.DoEvents();
                    pError = "";
                    Thread.Sleep(500);
                }
                objStatus.Close();
            }
            catch
            {
                // Any failure inside the loop closes the window and ends the thread.
                if (objStatus != null)
                {
                    objStatus.Close();
                }
            }
        }

        /// <summary>
        /// Bound to the status window's UpdateStatus event; the cancel takes effect when
        /// cmdOK_Click next checks pCancel after a fetch.
        /// </summary>
        private void objStatus_UpdateStatus(object sender, EventArgs e)
        {
            pCancel = true;
        }

        /// <summary>
        /// KeyPreview is set, so Escape closes the form whichever control has focus.
        /// </summary>
        private void frmOAIHarvest_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Browses for the crosswalk stylesheet, or in raw mode for the save folder. An empty
        /// result from either dialog leaves txtCrosswalk unchanged.
        /// </summary>
        private void cmd_save_Click(object sender, EventArgs e)
        {
            //process xslt;
            string ifile = "";
            if (ck_Raw.Checked == false)
            {
                ifile = cglobal.mglobal.OpenFile(cglobal.mglobal.XSLTPath(), "XSL File (*.xsl)|*.xsl|All Files (*.*)|*.*", "xsl", "Open File");
                if (ifile.Length > 0)
                {
                    txtCrosswalk.Text = ifile;
                }
            }
            else
            {
                var objBrowse = new BrowseForFolder();
                ifile = objBrowse.browseDialog("Browse for folder:");
                if (ifile.Length > 0)
                {
                    // The trailing separator is needed because raw pages are named by plain
                    // concatenation: a folder chosen as C:\out becomes C:\out\, so the first page
                    // is C:\out\0.xml and not C:\out0.xml.
                    if (ifile.EndsWith(Path.DirectorySeparatorChar.ToString()) == false)
                    {
                        ifile = ifile + Path.DirectorySeparatorChar;
                    }

                    txtCrosswalk.Text = ifile;
                }
            }
        }

        private void txt_getRecord_TextChanged(object sender, EventArgs e)
        {
            if (txt_getRecord.Text.Length > 0)
            {
                txt_Start.Enabled = false;
                txt_End.Enabled = false;
            }
            else
            {
                txt_Start.Enabled = true;
                txt_End.Enabled = true;
            }
        }

        private void goptions_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles the advanced group and sets the form height from fixed bases of 294 and 513,
        /// plus screen_modifier, scaled by cglobal.DPI_MOD. Example: with a modifier of 38 and a
        /// DPI_MOD of 1, showing the group gives a height of 551.
        /// </summary>
        private void lnkAdvanced_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (goptions.Visible == true)
            {
                goptions.Visible = false;
                Height = Convert.ToInt32(cglobal.DPI_MOD * (294 + screen_modifier));
            }
            else
            {
                goptions.Visible = true;
                Height = Convert.ToInt32(cglobal.DPI_MOD * (513 + screen_modifier));
            }
        }

        private void ck_Raw_CheckedChanged(object sender, EventArgs e)
        {
        }

        private string localpath
        {
            get { return plocalpath; }
            set { plocalpath = value; }
        }

        /// <summary>
        /// Checked already holds the new state when Click is raised. Switches txtCrosswalk between
        /// the crosswalk path and the raw save folder, keeping the crosswalk in localpath so that
        /// unchecking restores it. Translation is disabled in raw mode because no MARC file is
        /// produced.
        /// </summary>
        private void ck_Raw_Click(object sender, EventArgs e)
        {
            if (ck_Raw.Checked == true)
            {
                localpath = txtCrosswalk.Text;
                ck_Translate.Enabled = false;
                lbCrosswalk.Text = "Save Folder:";
                txtCrosswalk.Text = "";
            }
            else
            {
                ck_Translate.Enabled = true;
                lbCrosswalk.Text = "Crosswalk Path:";
                txtCrosswalk.Text = localpath;
            }
        }

        /// <summary>
        /// Saves the current server settings without harvesting. The current entry is written first
        /// as seven fields, including the engine code 0, 1 or 2 that cmbServer_SelectedIndexChanged
        /// reads back. Older entries follow, each cut to its first four fields, so their dates and
        /// engine codes are not kept.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            string[] strData;
            int iCount = 0;
            string xslt_engine = "0";
            if (opt_msxml.Checked == true) { xslt_engine= "1"; }
            else if (opt_saxon.Checked == true) { xslt_engine= "2"; }
            var objWrite = new StreamWriter(cglobal.mglobal.UserDataPath() + "configs" + mglobal.gslash + "harvester.txt", false, Encoding.UTF8);
            if (cmbServer.Text != "")
            {
                if (lstType.SelectedIndex < 0)
                {
                    objWrite.WriteLine(cmbServer.Text + "\t" + txtSet.Text + "\t" + lstType.Text + "\t" + txtCrosswalk.Text + "\t" + txt_Start.Text + "\t" + txt_End.Text + "\t" + xslt_engine);
                }
                else
                {
                    objWrite.WriteLine(cmbServer.Text + "\t" + txtSet.Text + "\t" + lstType.SelectedIndex + "\t" + txtCrosswalk.Text + "\t" + txt_Start.Text + "\t" + txt_End.Text + "\t" + xslt_engine);
                }

                iCount = gQueries.Count;
                for (int i = 0; i < iCount; i++)
                {
                    strData = (string[])gQueries[i];
                    // An older entry is kept when its server differs, or when it is on the same
                    // server with a different set name.
                    if (strData[0] != cmbServer.Text)
                    {
                        objWrite.WriteLine(strData[0] + "\t" + strData[1] + "\t" + strData[2] + "\t" + strData[3]);
                    }
                    else if (strData[0] == cmbServer.Text && strData[1] != txtSet.Text)
                    {
                        objWrite.WriteLine(strData[0] + "\t" + strData[1] + "\t" + strData[2] + "\t" + strData[3]);
                    }
                }
            }
            objWrite.Close();
            cglobal.mglobal.RaiseMessage("Server info has been saved.");
        }

        /// <summary>
        /// Builds the first ListRecords request with the same prefix mapping as cmdOK_Click, adding
        /// set, from and until only when filled, then shows it and copies it to the clipboard.
        /// Example: Dublin Core with set books and a start value s gives the server text followed
        /// by ?verb=ListRecords&amp;metadataPrefix=oai_dc&amp;set=books&amp;from=s.
        /// </summary>
        private void lnkDebug_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = cmbServer.Text + "?verb=ListRecords&metadataPrefix=";
            string metadata = "";
            switch (lstType.Text.Trim().ToLower())
            {
                case "dublin core":
                    metadata = "oai_dc";
                    break;

                case "oai marc":
                    metadata = "oai_marc";
                    break;

                case "mods":
                    metadata = "mods";
                    break;

                case "marc21xml":
                    metadata = "marc21";
                    break;

                default:
                    metadata = lstType.Text;
                    break;
            }
            url += metadata;

            if (txtSet.Text.Trim().Length > 0)
            {
                url = url + "&set=" + txtSet.Text;
            }

            if (txt_Start.Text.Trim().Length > 0)
            {
                url = url + "&from=" + txt_Start.Text;
            }

            if (txt_End.Text.Trim().Length > 0)
            {
                url = url + "&until=" + txt_End.Text;
            }

            cglobal.mglobal.RaiseMessage("The URL Queried is: \n" + url + "\nThis URL has been copied to the clipboard if you wish to try navigating to the resource.");
            Clipboard.SetText(url);
        }
    }
}
