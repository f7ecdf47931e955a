/*
 * Builds a fixed-size tool window for editing the positions of a 006/008 field. Eight panels, one
 * per material type (book, electronic resource, map, mixed materials, score, continuing resource,
 * sound recording, visual materials), are stacked at the same spot on the left. Each panel holds
 * one-character text boxes with default values and link labels, most of them wired to click
 * handlers. A second column on the right holds boxes added to the form itself, and OK and Close
 * buttons sit at the far right. The constructor runs InitializeComponent before SizeLabels, and
 * Dispose releases the component container before the form.
 */
#region
using System.ComponentModel;
using System.Windows.Forms;
#endregion

namespace MarcEdit
{
	/// <summary>
	/// Summary description for frm008.
	/// </summary>
	public partial class frm008 : Form
	{
		/// <summary>
		/// Each panel owns the fields whose name carries its prefix: b for pBook, c for pComp, m
		/// for pMap, mm for pMixed, sc for pScore, sl for pSerial, sd for PSoundRec and vm for
		/// pVisual.
		/// </summary>
		private Panel pBook;
        private LinkLabel lnkbType;
        private LinkLabel lnkbIlls;
		private LinkLabel lnkbAudn;
		private LinkLabel lnkbForm;
		private LinkLabel lnkbCont;
		private LinkLabel lnkbGPub;
		private LinkLabel lnkbConf;
		private LinkLabel lnkbFest;
		private LinkLabel lnkbIndx;
		private LinkLabel lnkbLitF;
		private LinkLabel lnkbBiog;
		private TextBox txtbType;
		/// <summary>
		/// A code that is longer than one character is split over numbered one-character boxes
		/// placed 24 pixels apart, for example txtbIlls1 to txtbIlls4 at x = 56, 80, 104 and 128.
		/// </summary>
		private TextBox txtbIlls1;
		private TextBox txtbIlls2;
		private TextBox txtbIlls3;
		private TextBox txtbIlls4;
		private TextBox txtbAudn;
		private TextBox txtbForm;
		private TextBox txtbCont1;
		private TextBox txtbCont2;
		private TextBox txtbCont3;
		private TextBox txtbCont4;
		private TextBox txtbGPub;
		private TextBox txtbConf;
		private TextBox txtbFest;
		private TextBox txtbIndx;
		private TextBox txtbLitF;
		private TextBox txtbBiog;
		private Label lbbTitle;
		private Panel pComp;
		private Label label5;
		private TextBox txtcFile;
		private TextBox txtcGPub;
		private TextBox txtcAudn;
		private TextBox txtcType;
		private LinkLabel lnkcFile;
		private LinkLabel lnkcGPub;
		private LinkLabel lnkcAudn;
		private LinkLabel lnkcType;
		private Label label2;
		/// <summary>
		/// Despite the b prefix, these link labels are added to the form rather than pBook. With
		/// their text boxes they lie right of the panels, which end at x = 312, so no panel covers
		/// them.
		/// </summary>
		private LinkLabel lnkbDates;
		private LinkLabel lnkbDtSt;
		private LinkLabel lnkbCtry;
		private LinkLabel lnkbLang;
		private LinkLabel lnkbMRec;
		/// <summary>
		/// pictureBox1 and pictureBox2 are 3-pixel-wide images zoomed to 216 pixels high. They sit
		/// at x = 320 and x = 528, between the three columns.
		/// </summary>
		private PictureBox pictureBox1;
		private Label label1;
		private Panel pMap;
		private Label label3;
		private TextBox txtmSpFm1;
		private TextBox txtmIndx;
		private TextBox txtmForm;
		private TextBox txtmGPub;
		private TextBox txtmCrTp;
		private TextBox txtmProj;
		private TextBox txtmRelf4;
		private TextBox txtmRelf3;
		private TextBox txtmRelf2;
		private TextBox txtmRelf1;
		private TextBox txtmType;
		private LinkLabel lnkmSpFm;
		private LinkLabel lnkmIndx;
		private LinkLabel lnkmForm;
		private LinkLabel lnkmGPub;
		private LinkLabel lnkmCrTp;
		private LinkLabel lnkmProj;
		private LinkLabel lnkmRelf;
		private LinkLabel lnkmType;
		private TextBox txtmSpFm2;
		private Panel pMixed;
		private Label label4;
		private TextBox txtmmForm;
		private TextBox txtmmType;
		private LinkLabel lnkmmForm;
		private LinkLabel lnkmmType;
		private Panel pScore;
		private Label label6;
		private TextBox txtscLTxt1;
		private TextBox txtscAccM1;
		private TextBox txtscForm;
		private TextBox txtscAudn;
		private TextBox txtscFMus;
		private TextBox txtscComp2;
		private TextBox txtscComp1;
		private TextBox txtscType;
		private LinkLabel lnkscLTxt;
		private LinkLabel lnkscAccM;
		private LinkLabel lnkscForm;
		private LinkLabel lnkscAudn;
		private LinkLabel lnkscFMus;
		private LinkLabel lnkscComp;
		private LinkLabel lnkscType;
		private TextBox txtscLTxt2;
		private TextBox txtscAccM2;
		private TextBox txtscAccM3;
		private TextBox txtscAccM4;
		private TextBox txtscAccM5;
		private TextBox txtscAccM6;
		private Panel pSerial;
		private Label label7;
		private TextBox txtslAlph;
		private TextBox txtslConf;
		private TextBox txtslGPub;
		private TextBox txtslCont1;
		private TextBox txtslForm;
		private TextBox txtslOrig;
		private TextBox txtslSrTp;
		private TextBox txtslISSN;
		private TextBox txtslRegl;
		private TextBox txtslFreq;
		private TextBox txtslType;
		private LinkLabel lnkslAlph;
		private LinkLabel lnkslConf;
		private LinkLabel lnkslGPub;
		private LinkLabel lnkslCont;
		private LinkLabel lnkslForm;
		private LinkLabel lnkslOrig;
		private LinkLabel lnkslSrTp;
		private LinkLabel lnkslISSN;
		private LinkLabel lnkslRegl;
		private LinkLabel lnkslFreq;
		private LinkLabel lnkslType;
		private TextBox txtslS_L;
		private LinkLabel lnkslS_L;
		private TextBox txtslCont2;
		private TextBox txtslCont3;
		private Panel PSoundRec;
		private Label label8;
		private TextBox txtsdType;
		private LinkLabel lnksdLTxt;
		private LinkLabel lnksdAccM;
		private LinkLabel lnksdForm;
		private LinkLabel lnksdAudn;
		private LinkLabel lnksdFMus;
		private LinkLabel lnksdComp;
		private LinkLabel lnksdType;
		private Panel pVisual;
		private Label label9;
		private TextBox txtvmTech;
		private TextBox txtvmTMat;
		private TextBox txtvmForm;
		private TextBox txtvmGPub;
		private TextBox txtvmAudn;
		private TextBox txtvmTime3;
		private TextBox txtvmTime2;
		private TextBox txtvmTime1;
		private TextBox txtvmType;
		private LinkLabel lnkvmTech;
		private LinkLabel lnkvmTMat;
		private LinkLabel lnkvmForm;
		private LinkLabel lnkvmGPub;
		private LinkLabel lnkvmAudn;
		private LinkLabel lnkvmTime;
		private LinkLabel lnkvmType;
		private Button cmd_Ok;
		private Button cmd_Close;
		private TextBox txtsdAccM6;
		private TextBox txtsdAccM5;
		private TextBox txtsdAccM4;
		private TextBox txtsdAccM3;
		private TextBox txtsdAccM2;
		private TextBox txtsdAccM1;
		private TextBox txtsdForm;
		private TextBox txtsdAudn;
		private TextBox txtsdFMus;
		private TextBox txtsdComp2;
		private TextBox txtsdComp1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		public frm008()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must follow InitializeComponent, which creates and adds every control, so SizeLabels
			// receives a fully built form.
			cglobal.mglobal.SizeLabels(this, false);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// False when called from a finalizer; in that case only the base class cleans up.
			if( disposing )
			{
                // InitializeComponent never assigns components, so it stays null unless other code
                // sets it, and this check keeps Dispose from throwing.
                if (components != null)
				    components.Dispose();
			}
			// Runs in both cases; the base Form disposes the child controls added in
			// InitializeComponent.
			base.Dispose( disposing );
		}

        private PictureBox pictureBox2;
		/// <summary>
		/// These fields are public, unlike the controls, so the creating code can set or read them
		/// directly. They start as false, null and an empty string, and the two ints start at 0.
		/// </summary>
		public bool insert_field = false;
		public ActionItems gItems;
        private TextBox txtslEntW;
        private LinkLabel lnkslEntW;
		private TextBox txtsdLTxt1;
		private TextBox txtsdLTxt2;
		/// <summary>
		/// Country and language boxes take up to three characters and default to three backslashes.
		/// </summary>
		private TextBox txtCtry;
		private TextBox txtLang;
		private TextBox txtMRec;
		/// <summary>
		/// Each date box takes up to four characters. txtDates1 defaults to "9999" and txtDates2 to
		/// four backslashes, with label2's comma drawn between them.
		/// </summary>
		private TextBox txtDates2;
		private TextBox txtDates1;
		private TextBox txtDtSt;
		private TextBox txtSrce;
		private LinkLabel lnkSrce;
		private Label label10;
		private Label label11;
		private Label label12;
		private Label label13;
		private Label label14;
		private Label label15;
		private Label label16;
		private Label label17;
		public meEditor objEditor = null;
		public int gIndex;
        /// <summary>
        /// Despite the generic name, linkLabel1 belongs to pComp together with txtcForm, at y = 124
        /// below the Audn row.
        /// </summary>
        private TextBox txtcForm;
        private LinkLabel linkLabel1;
		public string gfield = "";
        private TextBox txtsdTrAr;
        private LinkLabel lnksdtrar;
        private TextBox txtsdPart;
        private LinkLabel lnksdPart;
        private TextBox txtscTrAr;
        private LinkLabel lnkscTrAr;
        private TextBox txtscPart;
        private LinkLabel lnkscPart;
        public int gStart;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(MarcEdit.frm008));
			pBook = new System.Windows.Forms.Panel();
			label11 = new System.Windows.Forms.Label();
			lbbTitle = new System.Windows.Forms.Label();
			txtbBiog = new System.Windows.Forms.TextBox();
			txtbLitF = new System.Windows.Forms.TextBox();
			txtbIndx = new System.Windows.Forms.TextBox();
			txtbFest = new System.Windows.Forms.TextBox();
			txtbConf = new System.Windows.Forms.TextBox();
			txtbGPub = new System.Windows.Forms.TextBox();
			txtbCont4 = new System.Windows.Forms.TextBox();
			txtbCont3 = new System.Windows.Forms.TextBox();
			txtbCont2 = new System.Windows.Forms.TextBox();
			txtbCont1 = new System.Windows.Forms.TextBox();
			txtbForm = new System.Windows.Forms.TextBox();
			txtbAudn = new System.Windows.Forms.TextBox();
			txtbIlls4 = new System.Windows.Forms.TextBox();
			txtbIlls3 = new System.Windows.Forms.TextBox();
			txtbIlls2 = new System.Windows.Forms.TextBox();
			txtbIlls1 = new System.Windows.Forms.TextBox();
			txtbType = new System.Windows.Forms.TextBox();
			lnkbBiog = new System.Windows.Forms.LinkLabel();
			lnkbLitF = new System.Windows.Forms.LinkLabel();
			lnkbIndx = new System.Windows.Forms.LinkLabel();
			lnkbFest = new System.Windows.Forms.LinkLabel();
			lnkbConf = new System.Windows.Forms.LinkLabel();
			lnkbGPub = new System.Windows.Forms.LinkLabel();
			lnkbCont = new System.Windows.Forms.LinkLabel();
			lnkbForm = new System.Windows.Forms.LinkLabel();
			lnkbAudn = new System.Windows.Forms.LinkLabel();
			lnkbIlls = new System.Windows.Forms.LinkLabel();
			lnkbType = new System.Windows.Forms.LinkLabel();
			pComp = new System.Windows.Forms.Panel();
			label12 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			txtcFile = new System.Windows.Forms.TextBox();
			txtcGPub = new System.Windows.Forms.TextBox();
			txtcAudn = new System.Windows.Forms.TextBox();
			txtcType = new System.Windows.Forms.TextBox();
			lnkcFile = new System.Windows.Forms.LinkLabel();
			lnkcGPub = new System.Windows.Forms.LinkLabel();
			lnkcAudn = new System.Windows.Forms.LinkLabel();
			lnkcType = new System.Windows.Forms.LinkLabel();
			txtDates2 = new System.Windows.Forms.TextBox();
			label2 = new System.Windows.Forms.Label();
			txtDates1 = new System.Windows.Forms.TextBox();
			lnkbDates = new System.Windows.Forms.LinkLabel();
			txtDtSt = new System.Windows.Forms.TextBox();
			lnkbDtSt = new System.Windows.Forms.LinkLabel();
			txtCtry = new System.Windows.Forms.TextBox();
			lnkbCtry = new System.Windows.Forms.LinkLabel();
			txtLang = new System.Windows.Forms.TextBox();
			lnkbLang = new System.Windows.Forms.LinkLabel();
			txtMRec = new System.Windows.Forms.TextBox();
			lnkbMRec = new System.Windows.Forms.LinkLabel();
			pictureBox1 = new System.Windows.Forms.PictureBox();
			label1 = new System.Windows.Forms.Label();
			pMap = new System.Windows.Forms.Panel();
			label13 = new System.Windows.Forms.Label();
			txtmSpFm2 = new System.Windows.Forms.TextBox();
			label3 = new System.Windows.Forms.Label();
			txtmSpFm1 = new System.Windows.Forms.TextBox();
			txtmIndx = new System.Windows.Forms.TextBox();
			txtmForm = new System.Windows.Forms.TextBox();
			txtmGPub = new System.Windows.Forms.TextBox();
			txtmCrTp = new System.Windows.Forms.TextBox();
			txtmProj = new System.Windows.Forms.TextBox();
			txtmRelf4 = new System.Windows.Forms.TextBox();
			txtmRelf3 = new System.Windows.Forms.TextBox();
			txtmRelf2 = new System.Windows.Forms.TextBox();
			txtmRelf1 = new System.Windows.Forms.TextBox();
			txtmType = new System.Windows.Forms.TextBox();
			lnkmSpFm = new System.Windows.Forms.LinkLabel();
			lnkmIndx = new System.Windows.Forms.LinkLabel();
			lnkmForm = new System.Windows.Forms.LinkLabel();
			lnkmGPub = new System.Windows.Forms.LinkLabel();
			lnkmCrTp = new System.Windows.Forms.LinkLabel();
			lnkmProj = new System.Windows.Forms.LinkLabel();
			lnkmRelf = new System.Windows.Forms.LinkLabel();
			lnkmType = new System.Windows.Forms.LinkLabel();
			pMixed = new System.Windows.Forms.Panel();
			label14 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			txtmmForm = new System.Windows.Forms.TextBox();
			txtmmType = new System.Windows.Forms.TextBox();
			lnkmmForm = new System.Windows.Forms.LinkLabel();
			lnkmmType = new System.Windows.Forms.LinkLabel();
			pScore = new System.Windows.Forms.Panel();
			label15 = new System.Windows.Forms.Label();
			txtscAccM6 = new System.Windows.Forms.TextBox();
			txtscAccM5 = new System.Windows.Forms.TextBox();
			txtscAccM4 = new System.Windows.Forms.TextBox();
			txtscAccM3 = new System.Windows.Forms.TextBox();
			txtscAccM2 = new System.Windows.Forms.TextBox();
			txtscLTxt2 = new System.Windows.Forms.TextBox();
			label6 = new System.Windows.Forms.Label();
			txtscLTxt1 = new System.Windows.Forms.TextBox();
			txtscAccM1 = new System.Windows.Forms.TextBox();
			txtscForm = new System.Windows.Forms.TextBox();
			txtscAudn = new System.Windows.Forms.TextBox();
			txtscFMus = new System.Windows.Forms.TextBox();
			txtscPart = new System.Windows.Forms.TextBox();
			lnkscPart = new System.Windows.Forms.LinkLabel();
			txtscTrAr = new System.Windows.Forms.TextBox();
			lnkscTrAr = new System.Windows.Forms.LinkLabel();
			txtscComp2 = new System.Windows.Forms.TextBox();
			txtscComp1 = new System.Windows.Forms.TextBox();
			txtscType = new System.Windows.Forms.TextBox();
			lnkscLTxt = new System.Windows.Forms.LinkLabel();
			lnkscAccM = new System.Windows.Forms.LinkLabel();
			lnkscForm = new System.Windows.Forms.LinkLabel();
			lnkscAudn = new System.Windows.Forms.LinkLabel();
			lnkscFMus = new System.Windows.Forms.LinkLabel();
			lnkscComp = new System.Windows.Forms.LinkLabel();
			lnkscType = new System.Windows.Forms.LinkLabel();
			pSerial = new System.Windows.Forms.Panel();
			label10 = new System.Windows.Forms.Label();
			txtslEntW = new System.Windows.Forms.TextBox();
			lnkslEntW = new System.Windows.Forms.LinkLabel();
			txtslCont3 = new System.Windows.Forms.TextBox();
			txtslCont2 = new System.Windows.Forms.TextBox();
			txtslS_L = new System.Windows.Forms.TextBox();
			lnkslS_L = new System.Windows.Forms.LinkLabel();
			label7 = new System.Windows.Forms.Label();
			txtslAlph = new System.Windows.Forms.TextBox();
			txtslConf = new System.Windows.Forms.TextBox();
			txtslGPub = new System.Windows.Forms.TextBox();
			txtslCont1 = new System.Windows.Forms.TextBox();
			txtslForm = new System.Windows.Forms.TextBox();
			txtslOrig = new System.Windows.Forms.TextBox();
			txtslSrTp = new System.Windows.Forms.TextBox();
			txtslISSN = new System.Windows.Forms.TextBox();
			txtslRegl = new System.Windows.Forms.TextBox();
			txtslFreq = new System.Windows.Forms.TextBox();
			txtslType = new System.Windows.Forms.TextBox();
			lnkslAlph = new System.Windows.Forms.LinkLabel();
			lnkslConf = new System.Windows.Forms.LinkLabel();
			lnkslGPub = new System.Windows.Forms.LinkLabel();
			lnkslCont = new System.Windows.Forms.LinkLabel();
			lnkslForm = new System.Windows.Forms.LinkLabel();
			lnkslOrig = new System.Windows.Forms.LinkLabel();
			lnkslSrTp = new System.Windows.Forms.LinkLabel();
			lnkslISSN = new System.Windows.Forms.LinkLabel();
			lnkslRegl = new System.Windows.Forms.LinkLabel();
			lnkslFreq = new System.Windows.Forms.LinkLabel();
			lnkslType = new System.Windows.Forms.LinkLabel();
			PSoundRec = new System.Windows.Forms.Panel();
			label16 = new System.Windows.Forms.Label();
			txtsdLTxt2 = new System.Windows.Forms.TextBox();
			txtsdAccM6 = new System.Windows.Forms.TextBox();
			txtsdAccM5 = new System.Windows.Forms.TextBox();
			txtsdAccM4 = new System.Windows.Forms.TextBox();
			txtsdAccM3 = new System.Windows.Forms.TextBox();
			txtsdAccM2 = new System.Windows.Forms.TextBox();
			label8 = new System.Windows.Forms.Label();
			txtsdLTxt1 = new System.Windows.Forms.TextBox();
			txtsdAccM1 = new System.Windows.Forms.TextBox();
			txtsdForm = new System.Windows.Forms.TextBox();
			txtsdAudn = new System.Windows.Forms.TextBox();
			txtsdFMus = new System.Windows.Forms.TextBox();
			txtsdPart = new System.Windows.Forms.TextBox();
			lnksdPart = new System.Windows.Forms.LinkLabel();
			txtsdTrAr = new System.Windows.Forms.TextBox();
			lnksdtrar = new System.Windows.Forms.LinkLabel();
			txtsdComp2 = new System.Windows.Forms.TextBox();
			txtsdComp1 = new System.Windows.Forms.TextBox();
			txtsdType = new System.Windows.Forms.TextBox();
			lnksdLTxt = new System.Windows.Forms.LinkLabel();
			lnksdAccM = new System.Windows.Forms.LinkLabel();
			lnksdForm = new System.Windows.Forms.LinkLabel();
			lnksdAudn = new System.Windows.Forms.LinkLabel();
			lnksdFMus = new System.Windows.Forms.LinkLabel();
			lnksdComp = new System.Windows.Forms.LinkLabel();
			lnksdType = new System.Windows.Forms.LinkLabel();
			pVisual = new System.Windows.Forms.Panel();
			label17 = new System.Windows.Forms.Label();
			label9 = new System.Windows.Forms.Label();
			txtvmTech = new System.Windows.Forms.TextBox();
			txtvmTMat = new System.Windows.Forms.TextBox();
			txtvmForm = new System.Windows.Forms.TextBox();
			txtvmGPub = new System.Windows.Forms.TextBox();
			txtvmAudn = new System.Windows.Forms.TextBox();
			txtvmTime3 = new System.Windows.Forms.TextBox();
			txtvmTime2 = new System.Windows.Forms.TextBox();
			txtvmTime1 = new System.Windows.Forms.TextBox();
			txtvmType = new System.Windows.Forms.TextBox();
			lnkvmTech = new System.Windows.Forms.LinkLabel();
			lnkvmTMat = new System.Windows.Forms.LinkLabel();
			lnkvmForm = new System.Windows.Forms.LinkLabel();
			lnkvmGPub = new System.Windows.Forms.LinkLabel();
			lnkvmAudn = new System.Windows.Forms.LinkLabel();
			lnkvmTime = new System.Windows.Forms.LinkLabel();
			lnkvmType = new System.Windows.Forms.LinkLabel();
			cmd_Ok = new System.Windows.Forms.Button();
			cmd_Close = new System.Windows.Forms.Button();
			pictureBox2 = new System.Windows.Forms.PictureBox();
			txtSrce = new System.Windows.Forms.TextBox();
			lnkSrce = new System.Windows.Forms.LinkLabel();
			txtcForm = new System.Windows.Forms.TextBox();
			linkLabel1 = new System.Windows.Forms.LinkLabel();
			pBook.SuspendLayout();
			pComp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
			pMap.SuspendLayout();
			pMixed.SuspendLayout();
			pScore.SuspendLayout();
			pSerial.SuspendLayout();
			PSoundRec.SuspendLayout();
			pVisual.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
			SuspendLayout();
			// 
			// pBook
			// 
			pBook.Controls.Add(label11);
			pBook.Controls.Add(lbbTitle);
			pBook.Controls.Add(txtbBiog);
			pBook.Controls.Add(txtbLitF);
			pBook.Controls.Add(txtbIndx);
			pBook.Controls.Add(txtbFest);
			pBook.Controls.Add(txtbConf);
			pBook.Controls.Add(txtbGPub);
			pBook.Controls.Add(txtbCont4);
			pBook.Controls.Add(txtbCont3);
			pBook.Controls.Add(txtbCont2);
			pBook.Controls.Add(txtbCont1);
			pBook.Controls.Add(txtbForm);
			pBook.Controls.Add(txtbAudn);
			pBook.Controls.Add(txtbIlls4);
			pBook.Controls.Add(txtbIlls3);
			pBook.Controls.Add(txtbIlls2);
			pBook.Controls.Add(txtbIlls1);
			pBook.Controls.Add(txtbType);
			pBook.Controls.Add(lnkbBiog);
			pBook.Controls.Add(lnkbLitF);
			pBook.Controls.Add(lnkbIndx);
			pBook.Controls.Add(lnkbFest);
			pBook.Controls.Add(lnkbConf);
			pBook.Controls.Add(lnkbGPub);
			pBook.Controls.Add(lnkbCont);
			pBook.Controls.Add(lnkbForm);
			pBook.Controls.Add(lnkbAudn);
			pBook.Controls.Add(lnkbIlls);
			pBook.Controls.Add(lnkbType);
			pBook.Location = new System.Drawing.Point(8, 0);
			pBook.Name = "pBook";
			pBook.Size = new System.Drawing.Size(304, 256);
			pBook.TabIndex = 0;
			// 
			// label11
			// 
			label11.AutoSize = true;
			label11.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, 0);
			label11.Location = new System.Drawing.Point(16, 24);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(85, 18);
			label11.TabIndex = 36;
			label11.Text = "Type: Book";
			// 
			// lbbTitle
			// 
			lbbTitle.AutoSize = true;
			lbbTitle.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, 0);
			lbbTitle.Location = new System.Drawing.Point(16, 8);
			lbbTitle.Name = "lbbTitle";
			lbbTitle.Size = new System.Drawing.Size(123, 18);
			lbbTitle.TabIndex = 28;
			lbbTitle.Text = "006/008 Options:";
			// 
			// txtbBiog
			// 
			txtbBiog.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtbBiog.Location = new System.Drawing.Point(240, 184);
			txtbBiog.MaxLength = 1;
			txtbBiog.Name = "txtbBiog";
			txtbBiog.Size = new System.Drawing.Size(16, 18);
			txtbBiog.TabIndex = 27;
			txtbBiog.Text = "\\";
			txtbBiog.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtbLitF
			// 
			txtbLitF.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtbLitF.Location = new System.Drawing.Point(240, 152);
			txtbLitF.MaxLength = 1;
			txtbLitF.Name = "txtbLitF";
			txtbLitF.Size = new System.Drawing.Size(16, 18);
			txtbLitF.TabIndex = 26;
			txtbLitF.Text = "0";
			txtbLitF.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtbIndx
			// 
			txtbIndx.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtbIndx.Location = new System.Drawing.Point(240, 120);
			txtbIndx.MaxLength = 1;
			txtbIndx.Name = "txtbIndx";
			txtbIndx.Size = new System.Drawing.Size(16, 18);
			txtbIndx.TabIndex = 25;
			txtbIndx.Text = "0";
			txtbIndx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtbFest
			// 
			txtbFest.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtbFest.Location = new System.Drawing.Point(240, 88);
			txtbFest.MaxLength = 1;
			txtbFest.Name = "txtbFest";
			txtbFest.Size = new System.Drawing.Size(16, 18);
			txtbFest.TabIndex = 24;
			txtbFest.Text = "0";
			txtbFest.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtbConf
			// 
			txtbConf.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtbConf.Location = new System.Drawing.Point(240, 56);
			txtbConf.MaxLength = 1;
			txtbConf.Name = "txtbConf";
			txtbConf.Size = new System.Drawing.Size(16, 18);
			txtbConf.TabIndex = 23;
			txtbConf.Text = "0";
			txtbConf.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtbGPub
			// 
			txtbGPub.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtbGPub.Location = new System.Drawing.Point(64, 216);
			txtbGPub.MaxLength = 1;
			txtbGPub.Name = "txtbGPub";
			txtbGPub.Size = new System.Drawing.Size(16, 18);
			txtbGPub.TabIndex = 22;
			txtbGPub.Text = "\\";
			txtbGPub.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtbCont4
			// 
			txtbCont4.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtbCont4.Location = new System.Drawing.Point(128, 184);
			txtbCont4.MaxLength = 1;
			txtbCont4.Name = "txtbCont4";
			txtbCont4.Size = new System.Drawing.Size(16, 18);
			txtbCont4.TabIndex = 21;
			txtbCont4.Text = "\\";
			txtbCont4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtbCont3
			// 
			txtbCont3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtbCont3.Location = new System.Drawing.Point(104, 184);
			txtbCont3.MaxLength = 1;
			txtbCont3.Name = "txtbCont3";
			txtbCont3.Size = new System.Drawing.Size(16, 18);
			txtbCont3.TabIndex = 20;
			txtbCont3.Text = "\\";
			txtbCont3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtbCont2
			// 
			txtbCont2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtbCont2.Location = new System.Drawing.Point(80, 184);
			txtbCont2.MaxLength = 1;
			txtbCont2.Name = "txtbCont2";
			txtbCont2.Size = new System.Drawing.Size(16, 18);
			txtbCont2.TabIndex = 19;
			txtbCont2.Text = "\\";
			txtbCont2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtbCont1
			// 
			txtbCont1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtbCont1.Location = new System.Drawing.Point(56, 184);
			txtbCont1.MaxLength = 1;
			txtbCont1.Name = "txtbCont1";
			txtbCont1.Size = new System.Drawing.Size(16, 18);
			txtbCont1.TabIndex = 18;
			txtbCont1.Text = "\\";
			txtbCont1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtbForm
			// 
			txtbForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtbForm.Location = new System.Drawing.Point(56, 152);
			txtbForm.MaxLength = 1;
			txtbForm.Name = "txtbForm";
			txtbForm.Size = new System.Drawing.Size(16, 18);
			txtbForm.TabIndex = 17;
			txtbForm.Text = "\\";
			txtbForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtbAudn
			// 
			txtbAudn.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtbAudn.Location = new System.Drawing.Point(56, 120);
			txtbAudn.MaxLength = 1;
			txtbAudn.Name = "txtbAudn";
			txtbAudn.Size = new System.Drawing.Size(16, 18);
			txtbAudn.TabIndex = 16;
			txtbAudn.Text = "\\";
			txtbAudn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtbIlls4
			// 
			txtbIlls4.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtbIlls4.Location = new System.Drawing.Point(128, 88);
			txtbIlls4.MaxLength = 1;
			txtbIlls4.Name = "txtbIlls4";
			txtbIlls4.Size = new System.Drawing.Size(16, 18);
			txtbIlls4.TabIndex = 15;
			txtbIlls4.Text = "\\";
			txtbIlls4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtbIlls3
			// 
			txtbIlls3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtbIlls3.Location = new System.Drawing.Point(104, 88);
			txtbIlls3.MaxLength = 1;
			txtbIlls3.Name = "txtbIlls3";
			txtbIlls3.Size = new System.Drawing.Size(16, 18);
			txtbIlls3.TabIndex = 14;
			txtbIlls3.Text = "\\";
			txtbIlls3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtbIlls2
			// 
			txtbIlls2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtbIlls2.Location = new System.Drawing.Point(80, 88);
			txtbIlls2.MaxLength = 1;
			txtbIlls2.Name = "txtbIlls2";
			txtbIlls2.Size = new System.Drawing.Size(16, 18);
			txtbIlls2.TabIndex = 13;
			txtbIlls2.Text = "\\";
			txtbIlls2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtbIlls1
			// 
			txtbIlls1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtbIlls1.Location = new System.Drawing.Point(56, 88);
			txtbIlls1.MaxLength = 1;
			txtbIlls1.Name = "txtbIlls1";
			txtbIlls1.Size = new System.Drawing.Size(16, 18);
			txtbIlls1.TabIndex = 12;
			txtbIlls1.Text = "\\";
			txtbIlls1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtbType
			// 
			txtbType.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtbType.Location = new System.Drawing.Point(56, 56);
			txtbType.MaxLength = 1;
			txtbType.Name = "txtbType";
			txtbType.Size = new System.Drawing.Size(16, 18);
			txtbType.TabIndex = 11;
			txtbType.Text = "a";
			txtbType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkbBiog
			// 
			lnkbBiog.AutoSize = true;
			lnkbBiog.Location = new System.Drawing.Point(200, 184);
			lnkbBiog.Name = "lnkbBiog";
			lnkbBiog.Size = new System.Drawing.Size(38, 18);
			lnkbBiog.TabIndex = 10;
			lnkbBiog.TabStop = true;
			lnkbBiog.Text = "Biog:";
			lnkbBiog.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkbBiog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkbBiog_LinkClicked);
			// 
			// lnkbLitF
			// 
			lnkbLitF.AutoSize = true;
			lnkbLitF.Location = new System.Drawing.Point(200, 152);
			lnkbLitF.Name = "lnkbLitF";
			lnkbLitF.Size = new System.Drawing.Size(34, 18);
			lnkbLitF.TabIndex = 9;
			lnkbLitF.TabStop = true;
			lnkbLitF.Text = "LitF:";
			lnkbLitF.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkbLitF.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkbLitF_LinkClicked);
			// 
			// lnkbIndx
			// 
			lnkbIndx.AutoSize = true;
			lnkbIndx.Location = new System.Drawing.Point(200, 120);
			lnkbIndx.Name = "lnkbIndx";
			lnkbIndx.Size = new System.Drawing.Size(36, 18);
			lnkbIndx.TabIndex = 8;
			lnkbIndx.TabStop = true;
			lnkbIndx.Text = "Indx:";
			lnkbIndx.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkbIndx.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkbIndx_LinkClicked);
			// 
			// lnkbFest
			// 
			lnkbFest.AutoSize = true;
			lnkbFest.Location = new System.Drawing.Point(200, 88);
			lnkbFest.Name = "lnkbFest";
			lnkbFest.Size = new System.Drawing.Size(38, 18);
			lnkbFest.TabIndex = 7;
			lnkbFest.TabStop = true;
			lnkbFest.Text = "Fest:";
			lnkbFest.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkbFest.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkbFest_LinkClicked);
			// 
			// lnkbConf
			// 
			lnkbConf.AutoSize = true;
			lnkbConf.Location = new System.Drawing.Point(200, 56);
			lnkbConf.Name = "lnkbConf";
			lnkbConf.Size = new System.Drawing.Size(39, 18);
			lnkbConf.TabIndex = 6;
			lnkbConf.TabStop = true;
			lnkbConf.Text = "Conf:";
			lnkbConf.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkbConf.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkbConf_LinkClicked);
			// 
			// lnkbGPub
			// 
			lnkbGPub.AutoSize = true;
			lnkbGPub.Location = new System.Drawing.Point(16, 216);
			lnkbGPub.Name = "lnkbGPub";
			lnkbGPub.Size = new System.Drawing.Size(45, 18);
			lnkbGPub.TabIndex = 5;
			lnkbGPub.TabStop = true;
			lnkbGPub.Text = "GPub:";
			lnkbGPub.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkbGPub.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkbGPub_LinkClicked);
			// 
			// lnkbCont
			// 
			lnkbCont.AutoSize = true;
			lnkbCont.Location = new System.Drawing.Point(16, 184);
			lnkbCont.Name = "lnkbCont";
			lnkbCont.Size = new System.Drawing.Size(39, 18);
			lnkbCont.TabIndex = 4;
			lnkbCont.TabStop = true;
			lnkbCont.Text = "Cont:";
			lnkbCont.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkbCont.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkbCont_LinkClicked);
			// 
			// lnkbForm
			// 
			lnkbForm.AutoSize = true;
			lnkbForm.Location = new System.Drawing.Point(16, 152);
			lnkbForm.Name = "lnkbForm";
			lnkbForm.Size = new System.Drawing.Size(42, 18);
			lnkbForm.TabIndex = 3;
			lnkbForm.TabStop = true;
			lnkbForm.Text = "Form:";
			lnkbForm.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkbForm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkbForm_LinkClicked);
			// 
			// lnkbAudn
			// 
			lnkbAudn.AutoSize = true;
			lnkbAudn.Location = new System.Drawing.Point(16, 120);
			lnkbAudn.Name = "lnkbAudn";
			lnkbAudn.Size = new System.Drawing.Size(42, 18);
			lnkbAudn.TabIndex = 2;
			lnkbAudn.TabStop = true;
			lnkbAudn.Text = "Audn:";
			lnkbAudn.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkbAudn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkbAudn_LinkClicked);
			// 
			// lnkbIlls
			// 
			lnkbIlls.AutoSize = true;
			lnkbIlls.Location = new System.Drawing.Point(16, 88);
			lnkbIlls.Name = "lnkbIlls";
			lnkbIlls.Size = new System.Drawing.Size(28, 18);
			lnkbIlls.TabIndex = 1;
			lnkbIlls.TabStop = true;
			lnkbIlls.Text = "Ills:";
			lnkbIlls.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkbIlls.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkbIlls_LinkClicked);
			// 
			// lnkbType
			// 
			lnkbType.AutoSize = true;
			lnkbType.Location = new System.Drawing.Point(16, 56);
			lnkbType.Name = "lnkbType";
			lnkbType.Size = new System.Drawing.Size(41, 18);
			lnkbType.TabIndex = 0;
			lnkbType.TabStop = true;
			lnkbType.Text = "Type:";
			lnkbType.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkbType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkbType_LinkClicked);
			// 
			// pComp
			// 
			pComp.Controls.Add(txtcForm);
			pComp.Controls.Add(linkLabel1);
			pComp.Controls.Add(label12);
			pComp.Controls.Add(label5);
			pComp.Controls.Add(txtcFile);
			pComp.Controls.Add(txtcGPub);
			pComp.Controls.Add(txtcAudn);
			pComp.Controls.Add(txtcType);
			pComp.Controls.Add(lnkcFile);
			pComp.Controls.Add(lnkcGPub);
			pComp.Controls.Add(lnkcAudn);
			pComp.Controls.Add(lnkcType);
			pComp.Location = new System.Drawing.Point(8, -1);
			pComp.Name = "pComp";
			pComp.Size = new System.Drawing.Size(304, 257);
			pComp.TabIndex = 1;
			// 
			// label12
			// 
			label12.AutoSize = true;
			label12.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, 0);
			label12.Location = new System.Drawing.Point(16, 24);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(187, 18);
			label12.TabIndex = 36;
			label12.Text = "Type: Electronic Resource";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, 0);
			label5.Location = new System.Drawing.Point(16, 8);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(123, 18);
			label5.TabIndex = 28;
			label5.Text = "006/008 Options:";
			// 
			// txtcFile
			// 
			txtcFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtcFile.Location = new System.Drawing.Point(200, 96);
			txtcFile.MaxLength = 1;
			txtcFile.Name = "txtcFile";
			txtcFile.Size = new System.Drawing.Size(16, 18);
			txtcFile.TabIndex = 27;
			txtcFile.Text = "u";
			txtcFile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtcGPub
			// 
			txtcGPub.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtcGPub.Location = new System.Drawing.Point(200, 64);
			txtcGPub.MaxLength = 1;
			txtcGPub.Name = "txtcGPub";
			txtcGPub.Size = new System.Drawing.Size(16, 18);
			txtcGPub.TabIndex = 22;
			txtcGPub.Text = "\\";
			txtcGPub.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtcAudn
			// 
			txtcAudn.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtcAudn.Location = new System.Drawing.Point(56, 96);
			txtcAudn.MaxLength = 1;
			txtcAudn.Name = "txtcAudn";
			txtcAudn.Size = new System.Drawing.Size(16, 18);
			txtcAudn.TabIndex = 16;
			txtcAudn.Text = "\\";
			txtcAudn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtcType
			// 
			txtcType.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtcType.Location = new System.Drawing.Point(56, 64);
			txtcType.MaxLength = 1;
			txtcType.Name = "txtcType";
			txtcType.Size = new System.Drawing.Size(16, 18);
			txtcType.TabIndex = 11;
			txtcType.Text = "m";
			txtcType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkcFile
			// 
			lnkcFile.AutoSize = true;
			lnkcFile.Location = new System.Drawing.Point(152, 96);
			lnkcFile.Name = "lnkcFile";
			lnkcFile.Size = new System.Drawing.Size(33, 18);
			lnkcFile.TabIndex = 10;
			lnkcFile.TabStop = true;
			lnkcFile.Text = "File:";
			lnkcFile.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkcFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkcFile_LinkClicked);
			// 
			// lnkcGPub
			// 
			lnkcGPub.AutoSize = true;
			lnkcGPub.Location = new System.Drawing.Point(152, 64);
			lnkcGPub.Name = "lnkcGPub";
			lnkcGPub.Size = new System.Drawing.Size(45, 18);
			lnkcGPub.TabIndex = 5;
			lnkcGPub.TabStop = true;
			lnkcGPub.Text = "GPub:";
			lnkcGPub.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkcGPub.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkcGPub_LinkClicked);
			// 
			// lnkcAudn
			// 
			lnkcAudn.AutoSize = true;
			lnkcAudn.Location = new System.Drawing.Point(16, 96);
			lnkcAudn.Name = "lnkcAudn";
			lnkcAudn.Size = new System.Drawing.Size(42, 18);
			lnkcAudn.TabIndex = 2;
			lnkcAudn.TabStop = true;
			lnkcAudn.Text = "Audn:";
			lnkcAudn.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkcAudn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkcAudn_LinkClicked);
			// 
			// lnkcType
			// 
			lnkcType.AutoSize = true;
			lnkcType.Location = new System.Drawing.Point(16, 64);
			lnkcType.Name = "lnkcType";
			lnkcType.Size = new System.Drawing.Size(41, 18);
			lnkcType.TabIndex = 0;
			lnkcType.TabStop = true;
			lnkcType.Text = "Type:";
			lnkcType.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkcType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkcType_LinkClicked);
			// 
			// txtDates2
			// 
			txtDates2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtDates2.Location = new System.Drawing.Point(448, 192);
			txtDates2.MaxLength = 4;
			txtDates2.Name = "txtDates2";
			txtDates2.Size = new System.Drawing.Size(40, 18);
			txtDates2.TabIndex = 56;
			txtDates2.Text = "\\\\\\\\";
			txtDates2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label2
			// 
			label2.Location = new System.Drawing.Point(432, 192);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(16, 16);
			label2.TabIndex = 55;
			label2.Text = ",";
			// 
			// txtDates1
			// 
			txtDates1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtDates1.Location = new System.Drawing.Point(384, 192);
			txtDates1.MaxLength = 4;
			txtDates1.Name = "txtDates1";
			txtDates1.Size = new System.Drawing.Size(40, 18);
			txtDates1.TabIndex = 54;
			txtDates1.Text = "9999";
			txtDates1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkbDates
			// 
			lnkbDates.AutoSize = true;
			lnkbDates.Location = new System.Drawing.Point(336, 192);
			lnkbDates.Name = "lnkbDates";
			lnkbDates.Size = new System.Drawing.Size(46, 18);
			lnkbDates.TabIndex = 53;
			lnkbDates.TabStop = true;
			lnkbDates.Text = "Dates:";
			lnkbDates.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkbDates.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkbDates_LinkClicked);
			// 
			// txtDtSt
			// 
			txtDtSt.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtDtSt.Location = new System.Drawing.Point(384, 160);
			txtDtSt.MaxLength = 1;
			txtDtSt.Name = "txtDtSt";
			txtDtSt.Size = new System.Drawing.Size(16, 18);
			txtDtSt.TabIndex = 52;
			txtDtSt.Text = "s";
			txtDtSt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkbDtSt
			// 
			lnkbDtSt.AutoSize = true;
			lnkbDtSt.Location = new System.Drawing.Point(336, 160);
			lnkbDtSt.Name = "lnkbDtSt";
			lnkbDtSt.Size = new System.Drawing.Size(38, 18);
			lnkbDtSt.TabIndex = 51;
			lnkbDtSt.TabStop = true;
			lnkbDtSt.Text = "DtSt:";
			lnkbDtSt.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkbDtSt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkbDtSt_LinkClicked);
			// 
			// txtCtry
			// 
			txtCtry.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtCtry.Location = new System.Drawing.Point(384, 128);
			txtCtry.MaxLength = 3;
			txtCtry.Name = "txtCtry";
			txtCtry.Size = new System.Drawing.Size(32, 18);
			txtCtry.TabIndex = 50;
			txtCtry.Text = "\\\\\\";
			txtCtry.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkbCtry
			// 
			lnkbCtry.AutoSize = true;
			lnkbCtry.Location = new System.Drawing.Point(336, 128);
			lnkbCtry.Name = "lnkbCtry";
			lnkbCtry.Size = new System.Drawing.Size(36, 18);
			lnkbCtry.TabIndex = 49;
			lnkbCtry.TabStop = true;
			lnkbCtry.Text = "Ctry:";
			lnkbCtry.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkbCtry.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkbCtry_LinkClicked);
			// 
			// txtLang
			// 
			txtLang.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtLang.Location = new System.Drawing.Point(384, 96);
			txtLang.MaxLength = 3;
			txtLang.Name = "txtLang";
			txtLang.Size = new System.Drawing.Size(32, 18);
			txtLang.TabIndex = 48;
			txtLang.Text = "\\\\\\";
			txtLang.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkbLang
			// 
			lnkbLang.AutoSize = true;
			lnkbLang.Location = new System.Drawing.Point(336, 96);
			lnkbLang.Name = "lnkbLang";
			lnkbLang.Size = new System.Drawing.Size(40, 18);
			lnkbLang.TabIndex = 47;
			lnkbLang.TabStop = true;
			lnkbLang.Text = "Lang:";
			lnkbLang.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkbLang.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkbLang_LinkClicked);
			// 
			// txtMRec
			// 
			txtMRec.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtMRec.Location = new System.Drawing.Point(384, 64);
			txtMRec.MaxLength = 1;
			txtMRec.Name = "txtMRec";
			txtMRec.Size = new System.Drawing.Size(16, 18);
			txtMRec.TabIndex = 46;
			txtMRec.Text = "\\";
			txtMRec.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkbMRec
			// 
			lnkbMRec.AutoSize = true;
			lnkbMRec.Location = new System.Drawing.Point(336, 64);
			lnkbMRec.Name = "lnkbMRec";
			lnkbMRec.Size = new System.Drawing.Size(46, 18);
			lnkbMRec.TabIndex = 45;
			lnkbMRec.TabStop = true;
			lnkbMRec.Text = "MRec:";
			lnkbMRec.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkbMRec.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkbMRec_LinkClicked);
			// 
			// pictureBox1
			// 
			pictureBox1.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("pictureBox1.Image")));
			pictureBox1.Location = new System.Drawing.Point(320, 8);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new System.Drawing.Size(3, 216);
			pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			pictureBox1.TabIndex = 44;
			pictureBox1.TabStop = false;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, 0);
			label1.Location = new System.Drawing.Point(336, 7);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(94, 18);
			label1.TabIndex = 43;
			label1.Text = "008 Options:";
			// 
			// pMap
			// 
			pMap.Controls.Add(label13);
			pMap.Controls.Add(txtmSpFm2);
			pMap.Controls.Add(label3);
			pMap.Controls.Add(txtmSpFm1);
			pMap.Controls.Add(txtmIndx);
			pMap.Controls.Add(txtmForm);
			pMap.Controls.Add(txtmGPub);
			pMap.Controls.Add(txtmCrTp);
			pMap.Controls.Add(txtmProj);
			pMap.Controls.Add(txtmRelf4);
			pMap.Controls.Add(txtmRelf3);
			pMap.Controls.Add(txtmRelf2);
			pMap.Controls.Add(txtmRelf1);
			pMap.Controls.Add(txtmType);
			pMap.Controls.Add(lnkmSpFm);
			pMap.Controls.Add(lnkmIndx);
			pMap.Controls.Add(lnkmForm);
			pMap.Controls.Add(lnkmGPub);
			pMap.Controls.Add(lnkmCrTp);
			pMap.Controls.Add(lnkmProj);
			pMap.Controls.Add(lnkmRelf);
			pMap.Controls.Add(lnkmType);
			pMap.Location = new System.Drawing.Point(8, -1);
			pMap.Name = "pMap";
			pMap.Size = new System.Drawing.Size(304, 257);
			pMap.TabIndex = 57;
			// 
			// label13
			// 
			label13.AutoSize = true;
			label13.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, 0);
			label13.Location = new System.Drawing.Point(16, 24);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(84, 18);
			label13.TabIndex = 36;
			label13.Text = "Type:  Map";
			// 
			// txtmSpFm2
			// 
			txtmSpFm2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtmSpFm2.Location = new System.Drawing.Point(240, 160);
			txtmSpFm2.MaxLength = 1;
			txtmSpFm2.Name = "txtmSpFm2";
			txtmSpFm2.Size = new System.Drawing.Size(16, 18);
			txtmSpFm2.TabIndex = 29;
			txtmSpFm2.Text = "\\";
			txtmSpFm2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, 0);
			label3.Location = new System.Drawing.Point(16, 8);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(123, 18);
			label3.TabIndex = 28;
			label3.Text = "006/008 Options:";
			// 
			// txtmSpFm1
			// 
			txtmSpFm1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtmSpFm1.Location = new System.Drawing.Point(216, 160);
			txtmSpFm1.MaxLength = 1;
			txtmSpFm1.Name = "txtmSpFm1";
			txtmSpFm1.Size = new System.Drawing.Size(16, 18);
			txtmSpFm1.TabIndex = 26;
			txtmSpFm1.Text = "\\";
			txtmSpFm1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtmIndx
			// 
			txtmIndx.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtmIndx.Location = new System.Drawing.Point(216, 128);
			txtmIndx.MaxLength = 1;
			txtmIndx.Name = "txtmIndx";
			txtmIndx.Size = new System.Drawing.Size(16, 18);
			txtmIndx.TabIndex = 25;
			txtmIndx.Text = "0";
			txtmIndx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtmForm
			// 
			txtmForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtmForm.Location = new System.Drawing.Point(216, 96);
			txtmForm.MaxLength = 1;
			txtmForm.Name = "txtmForm";
			txtmForm.Size = new System.Drawing.Size(16, 18);
			txtmForm.TabIndex = 24;
			txtmForm.Text = "\\";
			txtmForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtmGPub
			// 
			txtmGPub.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtmGPub.Location = new System.Drawing.Point(216, 64);
			txtmGPub.MaxLength = 1;
			txtmGPub.Name = "txtmGPub";
			txtmGPub.Size = new System.Drawing.Size(16, 18);
			txtmGPub.TabIndex = 23;
			txtmGPub.Text = "\\";
			txtmGPub.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtmCrTp
			// 
			txtmCrTp.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtmCrTp.Location = new System.Drawing.Point(56, 160);
			txtmCrTp.MaxLength = 1;
			txtmCrTp.Name = "txtmCrTp";
			txtmCrTp.Size = new System.Drawing.Size(16, 18);
			txtmCrTp.TabIndex = 17;
			txtmCrTp.Text = "a";
			txtmCrTp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtmProj
			// 
			txtmProj.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtmProj.Location = new System.Drawing.Point(56, 128);
			txtmProj.MaxLength = 2;
			txtmProj.Name = "txtmProj";
			txtmProj.Size = new System.Drawing.Size(16, 18);
			txtmProj.TabIndex = 16;
			txtmProj.Text = "\\\\";
			txtmProj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtmRelf4
			// 
			txtmRelf4.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtmRelf4.Location = new System.Drawing.Point(128, 96);
			txtmRelf4.MaxLength = 1;
			txtmRelf4.Name = "txtmRelf4";
			txtmRelf4.Size = new System.Drawing.Size(16, 18);
			txtmRelf4.TabIndex = 15;
			txtmRelf4.Text = "\\";
			txtmRelf4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtmRelf3
			// 
			txtmRelf3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtmRelf3.Location = new System.Drawing.Point(104, 96);
			txtmRelf3.MaxLength = 1;
			txtmRelf3.Name = "txtmRelf3";
			txtmRelf3.Size = new System.Drawing.Size(16, 18);
			txtmRelf3.TabIndex = 14;
			txtmRelf3.Text = "\\";
			txtmRelf3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtmRelf2
			// 
			txtmRelf2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtmRelf2.Location = new System.Drawing.Point(80, 96);
			txtmRelf2.MaxLength = 1;
			txtmRelf2.Name = "txtmRelf2";
			txtmRelf2.Size = new System.Drawing.Size(16, 18);
			txtmRelf2.TabIndex = 13;
			txtmRelf2.Text = "\\";
			txtmRelf2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtmRelf1
			// 
			txtmRelf1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtmRelf1.Location = new System.Drawing.Point(56, 96);
			txtmRelf1.MaxLength = 1;
			txtmRelf1.Name = "txtmRelf1";
			txtmRelf1.Size = new System.Drawing.Size(16, 18);
			txtmRelf1.TabIndex = 12;
			txtmRelf1.Text = "\\";
			txtmRelf1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtmType
			// 
			txtmType.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtmType.Location = new System.Drawing.Point(56, 64);
			txtmType.MaxLength = 1;
			txtmType.Name = "txtmType";
			txtmType.Size = new System.Drawing.Size(16, 18);
			txtmType.TabIndex = 11;
			txtmType.Text = "e";
			txtmType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkmSpFm
			// 
			lnkmSpFm.AutoSize = true;
			lnkmSpFm.Location = new System.Drawing.Point(168, 160);
			lnkmSpFm.Name = "lnkmSpFm";
			lnkmSpFm.Size = new System.Drawing.Size(47, 18);
			lnkmSpFm.TabIndex = 9;
			lnkmSpFm.TabStop = true;
			lnkmSpFm.Text = "SpFm:";
			lnkmSpFm.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkmSpFm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkmSpFm_LinkClicked);
			// 
			// lnkmIndx
			// 
			lnkmIndx.AutoSize = true;
			lnkmIndx.Location = new System.Drawing.Point(168, 128);
			lnkmIndx.Name = "lnkmIndx";
			lnkmIndx.Size = new System.Drawing.Size(36, 18);
			lnkmIndx.TabIndex = 8;
			lnkmIndx.TabStop = true;
			lnkmIndx.Text = "Indx:";
			lnkmIndx.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkmIndx.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkmIndx_LinkClicked);
			// 
			// lnkmForm
			// 
			lnkmForm.AutoSize = true;
			lnkmForm.Location = new System.Drawing.Point(168, 96);
			lnkmForm.Name = "lnkmForm";
			lnkmForm.Size = new System.Drawing.Size(42, 18);
			lnkmForm.TabIndex = 7;
			lnkmForm.TabStop = true;
			lnkmForm.Text = "Form:";
			lnkmForm.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkmForm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkmForm_LinkClicked);
			// 
			// lnkmGPub
			// 
			lnkmGPub.AutoSize = true;
			lnkmGPub.Location = new System.Drawing.Point(168, 64);
			lnkmGPub.Name = "lnkmGPub";
			lnkmGPub.Size = new System.Drawing.Size(45, 18);
			lnkmGPub.TabIndex = 6;
			lnkmGPub.TabStop = true;
			lnkmGPub.Text = "GPub:";
			lnkmGPub.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkmGPub.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkmGPub_LinkClicked);
			// 
			// lnkmCrTp
			// 
			lnkmCrTp.AutoSize = true;
			lnkmCrTp.Location = new System.Drawing.Point(16, 160);
			lnkmCrTp.Name = "lnkmCrTp";
			lnkmCrTp.Size = new System.Drawing.Size(40, 18);
			lnkmCrTp.TabIndex = 3;
			lnkmCrTp.TabStop = true;
			lnkmCrTp.Text = "CrTp:";
			lnkmCrTp.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkmCrTp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkmCrTp_LinkClicked);
			// 
			// lnkmProj
			// 
			lnkmProj.AutoSize = true;
			lnkmProj.Location = new System.Drawing.Point(16, 128);
			lnkmProj.Name = "lnkmProj";
			lnkmProj.Size = new System.Drawing.Size(35, 18);
			lnkmProj.TabIndex = 2;
			lnkmProj.TabStop = true;
			lnkmProj.Text = "Proj:";
			lnkmProj.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkmProj.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkmProj_LinkClicked);
			// 
			// lnkmRelf
			// 
			lnkmRelf.AutoSize = true;
			lnkmRelf.Location = new System.Drawing.Point(16, 96);
			lnkmRelf.Name = "lnkmRelf";
			lnkmRelf.Size = new System.Drawing.Size(35, 18);
			lnkmRelf.TabIndex = 1;
			lnkmRelf.TabStop = true;
			lnkmRelf.Text = "Relf:";
			lnkmRelf.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkmRelf.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkmRelf_LinkClicked);
			// 
			// lnkmType
			// 
			lnkmType.AutoSize = true;
			lnkmType.Location = new System.Drawing.Point(16, 64);
			lnkmType.Name = "lnkmType";
			lnkmType.Size = new System.Drawing.Size(41, 18);
			lnkmType.TabIndex = 0;
			lnkmType.TabStop = true;
			lnkmType.Text = "Type:";
			lnkmType.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkmType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkmType_LinkClicked);
			// 
			// pMixed
			// 
			pMixed.Controls.Add(label14);
			pMixed.Controls.Add(label4);
			pMixed.Controls.Add(txtmmForm);
			pMixed.Controls.Add(txtmmType);
			pMixed.Controls.Add(lnkmmForm);
			pMixed.Controls.Add(lnkmmType);
			pMixed.Location = new System.Drawing.Point(8, -1);
			pMixed.Name = "pMixed";
			pMixed.Size = new System.Drawing.Size(304, 257);
			pMixed.TabIndex = 58;
			// 
			// label14
			// 
			label14.AutoSize = true;
			label14.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, 0);
			label14.Location = new System.Drawing.Point(16, 24);
			label14.Name = "label14";
			label14.Size = new System.Drawing.Size(158, 18);
			label14.TabIndex = 36;
			label14.Text = "Type: Mixed Materials";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, 0);
			label4.Location = new System.Drawing.Point(16, 8);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(123, 18);
			label4.TabIndex = 28;
			label4.Text = "006/008 Options:";
			// 
			// txtmmForm
			// 
			txtmmForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtmmForm.Location = new System.Drawing.Point(56, 96);
			txtmmForm.MaxLength = 1;
			txtmmForm.Name = "txtmmForm";
			txtmmForm.Size = new System.Drawing.Size(16, 18);
			txtmmForm.TabIndex = 12;
			txtmmForm.Text = "\\";
			txtmmForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtmmType
			// 
			txtmmType.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtmmType.Location = new System.Drawing.Point(56, 64);
			txtmmType.MaxLength = 1;
			txtmmType.Name = "txtmmType";
			txtmmType.Size = new System.Drawing.Size(16, 18);
			txtmmType.TabIndex = 11;
			txtmmType.Text = "p";
			txtmmType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkmmForm
			// 
			lnkmmForm.AutoSize = true;
			lnkmmForm.Location = new System.Drawing.Point(16, 96);
			lnkmmForm.Name = "lnkmmForm";
			lnkmmForm.Size = new System.Drawing.Size(42, 18);
			lnkmmForm.TabIndex = 1;
			lnkmmForm.TabStop = true;
			lnkmmForm.Text = "Form:";
			lnkmmForm.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkmmForm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkmmForm_LinkClicked);
			// 
			// lnkmmType
			// 
			lnkmmType.AutoSize = true;
			lnkmmType.Location = new System.Drawing.Point(16, 64);
			lnkmmType.Name = "lnkmmType";
			lnkmmType.Size = new System.Drawing.Size(41, 18);
			lnkmmType.TabIndex = 0;
			lnkmmType.TabStop = true;
			lnkmmType.Text = "Type:";
			lnkmmType.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkmmType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkmmType_LinkClicked);
			// 
			// pScore
			// 
			pScore.Controls.Add(label15);
			pScore.Controls.Add(txtscAccM6);
			pScore.Controls.Add(txtscAccM5);
			pScore.Controls.Add(txtscAccM4);
			pScore.Controls.Add(txtscAccM3);
			pScore.Controls.Add(txtscAccM2);
			pScore.Controls.Add(txtscLTxt2);
			pScore.Controls.Add(label6);
			pScore.Controls.Add(txtscLTxt1);
			pScore.Controls.Add(txtscAccM1);
			pScore.Controls.Add(txtscForm);
			pScore.Controls.Add(txtscAudn);
			pScore.Controls.Add(txtscFMus);
			pScore.Controls.Add(txtscComp2);
			pScore.Controls.Add(txtscComp1);
			pScore.Controls.Add(txtscType);
			pScore.Controls.Add(lnkscLTxt);
			pScore.Controls.Add(lnkscAccM);
			pScore.Controls.Add(lnkscForm);
			pScore.Controls.Add(lnkscAudn);
			pScore.Controls.Add(lnkscFMus);
			pScore.Controls.Add(lnkscComp);
			pScore.Controls.Add(lnkscType);
			pScore.Controls.Add(txtscPart);
			pScore.Controls.Add(lnkscPart);
			pScore.Controls.Add(txtscTrAr);
			pScore.Controls.Add(lnkscTrAr);
			pScore.Location = new System.Drawing.Point(8, -1);
			pScore.Name = "pScore";
			pScore.Size = new System.Drawing.Size(304, 257);
			pScore.TabIndex = 59;
			// 
			// label15
			// 
			label15.AutoSize = true;
			label15.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, 0);
			label15.Location = new System.Drawing.Point(16, 24);
			label15.Name = "label15";
			label15.Size = new System.Drawing.Size(90, 18);
			label15.TabIndex = 36;
			label15.Text = "Type: Score";
			// 
			// txtscAccM6
			// 
			txtscAccM6.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtscAccM6.Location = new System.Drawing.Point(280, 96);
			txtscAccM6.MaxLength = 1;
			txtscAccM6.Name = "txtscAccM6";
			txtscAccM6.Size = new System.Drawing.Size(16, 18);
			txtscAccM6.TabIndex = 34;
			txtscAccM6.Text = "\\";
			txtscAccM6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtscAccM5
			// 
			txtscAccM5.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtscAccM5.Location = new System.Drawing.Point(256, 96);
			txtscAccM5.MaxLength = 1;
			txtscAccM5.Name = "txtscAccM5";
			txtscAccM5.Size = new System.Drawing.Size(16, 18);
			txtscAccM5.TabIndex = 33;
			txtscAccM5.Text = "\\";
			txtscAccM5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtscAccM4
			// 
			txtscAccM4.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtscAccM4.Location = new System.Drawing.Point(232, 96);
			txtscAccM4.MaxLength = 1;
			txtscAccM4.Name = "txtscAccM4";
			txtscAccM4.Size = new System.Drawing.Size(16, 18);
			txtscAccM4.TabIndex = 32;
			txtscAccM4.Text = "\\";
			txtscAccM4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtscAccM3
			// 
			txtscAccM3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtscAccM3.Location = new System.Drawing.Point(208, 96);
			txtscAccM3.MaxLength = 1;
			txtscAccM3.Name = "txtscAccM3";
			txtscAccM3.Size = new System.Drawing.Size(16, 18);
			txtscAccM3.TabIndex = 31;
			txtscAccM3.Text = "\\";
			txtscAccM3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtscAccM2
			// 
			txtscAccM2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtscAccM2.Location = new System.Drawing.Point(184, 96);
			txtscAccM2.MaxLength = 1;
			txtscAccM2.Name = "txtscAccM2";
			txtscAccM2.Size = new System.Drawing.Size(16, 18);
			txtscAccM2.TabIndex = 30;
			txtscAccM2.Text = "\\";
			txtscAccM2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtscLTxt2
			// 
			txtscLTxt2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtscLTxt2.Location = new System.Drawing.Point(184, 128);
			txtscLTxt2.MaxLength = 1;
			txtscLTxt2.Name = "txtscLTxt2";
			txtscLTxt2.Size = new System.Drawing.Size(16, 18);
			txtscLTxt2.TabIndex = 29;
			txtscLTxt2.Text = "\\";
			txtscLTxt2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, 0);
			label6.Location = new System.Drawing.Point(16, 8);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(123, 18);
			label6.TabIndex = 28;
			label6.Text = "006/008 Options:";
			// 
			// txtscLTxt1
			// 
			txtscLTxt1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtscLTxt1.Location = new System.Drawing.Point(160, 128);
			txtscLTxt1.MaxLength = 1;
			txtscLTxt1.Name = "txtscLTxt1";
			txtscLTxt1.Size = new System.Drawing.Size(16, 18);
			txtscLTxt1.TabIndex = 25;
			txtscLTxt1.Text = "\\";
			txtscLTxt1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtscAccM1
			// 
			txtscAccM1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtscAccM1.Location = new System.Drawing.Point(160, 96);
			txtscAccM1.MaxLength = 1;
			txtscAccM1.Name = "txtscAccM1";
			txtscAccM1.Size = new System.Drawing.Size(16, 18);
			txtscAccM1.TabIndex = 24;
			txtscAccM1.Text = "\\";
			txtscAccM1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtscForm
			// 
			txtscForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtscForm.Location = new System.Drawing.Point(160, 64);
			txtscForm.MaxLength = 1;
			txtscForm.Name = "txtscForm";
			txtscForm.Size = new System.Drawing.Size(16, 18);
			txtscForm.TabIndex = 23;
			txtscForm.Text = "\\";
			txtscForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtscAudn
			// 
			txtscAudn.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtscAudn.Location = new System.Drawing.Point(64, 160);
			txtscAudn.MaxLength = 1;
			txtscAudn.Name = "txtscAudn";
			txtscAudn.Size = new System.Drawing.Size(16, 18);
			txtscAudn.TabIndex = 17;
			txtscAudn.Text = "\\";
			txtscAudn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtscPart
			// 
			txtscPart.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtscPart.Location = new System.Drawing.Point(160, 160);
			txtscPart.MaxLength = 1;
			txtscPart.Name = "txtscPart";
			txtscPart.Size = new System.Drawing.Size(16, 18);
			txtscPart.TabIndex = 35;
			txtscPart.Text = "\\";
			txtscPart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkscPart
			// 
			lnkscPart.AutoSize = true;
			lnkscPart.Location = new System.Drawing.Point(112, 160);
			lnkscPart.Name = "lnkscPart";
			lnkscPart.Size = new System.Drawing.Size(45, 18);
			lnkscPart.TabIndex = 36;
			lnkscPart.TabStop = true;
			lnkscPart.Text = "Part:";
			lnkscPart.VisitedLinkColor = System.Drawing.Color.Blue;
			// 
			// txtscTrAr
			// 
			txtscTrAr.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtscTrAr.Location = new System.Drawing.Point(64, 192);
			txtscTrAr.MaxLength = 1;
			txtscTrAr.Name = "txtscTrAr";
			txtscTrAr.Size = new System.Drawing.Size(16, 18);
			txtscTrAr.TabIndex = 37;
			txtscTrAr.Text = "\\";
			txtscTrAr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkscTrAr
			// 
			lnkscTrAr.AutoSize = true;
			lnkscTrAr.Location = new System.Drawing.Point(16, 192);
			lnkscTrAr.Name = "lnkscTrAr";
			lnkscTrAr.Size = new System.Drawing.Size(45, 18);
			lnkscTrAr.TabIndex = 38;
			lnkscTrAr.TabStop = true;
			lnkscTrAr.Text = "TrAr:";
			lnkscTrAr.VisitedLinkColor = System.Drawing.Color.Blue;
			// 
			// txtscFMus
			// 
			txtscFMus.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtscFMus.Location = new System.Drawing.Point(64, 128);
			txtscFMus.MaxLength = 1;
			txtscFMus.Name = "txtscFMus";
			txtscFMus.Size = new System.Drawing.Size(16, 18);
			txtscFMus.TabIndex = 16;
			txtscFMus.Text = "u";
			txtscFMus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtscComp2
			// 
			txtscComp2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtscComp2.Location = new System.Drawing.Point(88, 96);
			txtscComp2.MaxLength = 1;
			txtscComp2.Name = "txtscComp2";
			txtscComp2.Size = new System.Drawing.Size(16, 18);
			txtscComp2.TabIndex = 13;
			txtscComp2.Text = "u";
			txtscComp2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtscComp1
			// 
			txtscComp1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtscComp1.Location = new System.Drawing.Point(64, 96);
			txtscComp1.MaxLength = 1;
			txtscComp1.Name = "txtscComp1";
			txtscComp1.Size = new System.Drawing.Size(16, 18);
			txtscComp1.TabIndex = 12;
			txtscComp1.Text = "u";
			txtscComp1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtscType
			// 
			txtscType.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtscType.Location = new System.Drawing.Point(64, 64);
			txtscType.MaxLength = 1;
			txtscType.Name = "txtscType";
			txtscType.Size = new System.Drawing.Size(16, 18);
			txtscType.TabIndex = 11;
			txtscType.Text = "c";
			txtscType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkscLTxt
			// 
			lnkscLTxt.AutoSize = true;
			lnkscLTxt.Location = new System.Drawing.Point(112, 128);
			lnkscLTxt.Name = "lnkscLTxt";
			lnkscLTxt.Size = new System.Drawing.Size(38, 18);
			lnkscLTxt.TabIndex = 8;
			lnkscLTxt.TabStop = true;
			lnkscLTxt.Text = "LTxt:";
			lnkscLTxt.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkscLTxt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkscLTxt_LinkClicked);
			// 
			// lnkscAccM
			// 
			lnkscAccM.AutoSize = true;
			lnkscAccM.Location = new System.Drawing.Point(112, 96);
			lnkscAccM.Name = "lnkscAccM";
			lnkscAccM.Size = new System.Drawing.Size(46, 18);
			lnkscAccM.TabIndex = 7;
			lnkscAccM.TabStop = true;
			lnkscAccM.Text = "AccM:";
			lnkscAccM.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkscAccM.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkscAccM_LinkClicked);
			// 
			// lnkscForm
			// 
			lnkscForm.AutoSize = true;
			lnkscForm.Location = new System.Drawing.Point(112, 64);
			lnkscForm.Name = "lnkscForm";
			lnkscForm.Size = new System.Drawing.Size(42, 18);
			lnkscForm.TabIndex = 6;
			lnkscForm.TabStop = true;
			lnkscForm.Text = "Form:";
			lnkscForm.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkscForm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkscForm_LinkClicked);
			// 
			// lnkscAudn
			// 
			lnkscAudn.AutoSize = true;
			lnkscAudn.Location = new System.Drawing.Point(16, 160);
			lnkscAudn.Name = "lnkscAudn";
			lnkscAudn.Size = new System.Drawing.Size(42, 18);
			lnkscAudn.TabIndex = 3;
			lnkscAudn.TabStop = true;
			lnkscAudn.Text = "Audn:";
			lnkscAudn.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkscAudn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkscAudn_LinkClicked);
			// 
			// lnkscFMus
			// 
			lnkscFMus.AutoSize = true;
			lnkscFMus.Location = new System.Drawing.Point(16, 128);
			lnkscFMus.Name = "lnkscFMus";
			lnkscFMus.Size = new System.Drawing.Size(45, 18);
			lnkscFMus.TabIndex = 2;
			lnkscFMus.TabStop = true;
			lnkscFMus.Text = "FMus:";
			lnkscFMus.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkscFMus.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkscFMus_LinkClicked);
			// 
			// lnkscComp
			// 
			lnkscComp.AutoSize = true;
			lnkscComp.Location = new System.Drawing.Point(16, 96);
			lnkscComp.Name = "lnkscComp";
			lnkscComp.Size = new System.Drawing.Size(46, 18);
			lnkscComp.TabIndex = 1;
			lnkscComp.TabStop = true;
			lnkscComp.Text = "Comp:";
			lnkscComp.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkscComp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkscComp_LinkClicked);
			// 
			// lnkscType
			// 
			lnkscType.AutoSize = true;
			lnkscType.Location = new System.Drawing.Point(16, 64);
			lnkscType.Name = "lnkscType";
			lnkscType.Size = new System.Drawing.Size(41, 18);
			lnkscType.TabIndex = 0;
			lnkscType.TabStop = true;
			lnkscType.Text = "Type:";
			lnkscType.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkscType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkscType_LinkClicked);
			// 
			// pSerial
			// 
			pSerial.Controls.Add(label10);
			pSerial.Controls.Add(txtslEntW);
			pSerial.Controls.Add(lnkslEntW);
			pSerial.Controls.Add(txtslCont3);
			pSerial.Controls.Add(txtslCont2);
			pSerial.Controls.Add(txtslS_L);
			pSerial.Controls.Add(lnkslS_L);
			pSerial.Controls.Add(label7);
			pSerial.Controls.Add(txtslAlph);
			pSerial.Controls.Add(txtslConf);
			pSerial.Controls.Add(txtslGPub);
			pSerial.Controls.Add(txtslCont1);
			pSerial.Controls.Add(txtslForm);
			pSerial.Controls.Add(txtslOrig);
			pSerial.Controls.Add(txtslSrTp);
			pSerial.Controls.Add(txtslISSN);
			pSerial.Controls.Add(txtslRegl);
			pSerial.Controls.Add(txtslFreq);
			pSerial.Controls.Add(txtslType);
			pSerial.Controls.Add(lnkslAlph);
			pSerial.Controls.Add(lnkslConf);
			pSerial.Controls.Add(lnkslGPub);
			pSerial.Controls.Add(lnkslCont);
			pSerial.Controls.Add(lnkslForm);
			pSerial.Controls.Add(lnkslOrig);
			pSerial.Controls.Add(lnkslSrTp);
			pSerial.Controls.Add(lnkslISSN);
			pSerial.Controls.Add(lnkslRegl);
			pSerial.Controls.Add(lnkslFreq);
			pSerial.Controls.Add(lnkslType);
			pSerial.Location = new System.Drawing.Point(8, -1);
			pSerial.Name = "pSerial";
			pSerial.Size = new System.Drawing.Size(304, 257);
			pSerial.TabIndex = 60;
			// 
			// label10
			// 
			label10.AutoSize = true;
			label10.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, 0);
			label10.Location = new System.Drawing.Point(15, 16);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(190, 18);
			label10.TabIndex = 35;
			label10.Text = "Type: Continuing Resource";
			// 
			// txtslEntW
			// 
			txtslEntW.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtslEntW.Location = new System.Drawing.Point(216, 64);
			txtslEntW.MaxLength = 1;
			txtslEntW.Name = "txtslEntW";
			txtslEntW.Size = new System.Drawing.Size(16, 18);
			txtslEntW.TabIndex = 34;
			txtslEntW.Text = "\\";
			txtslEntW.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkslEntW
			// 
			lnkslEntW.AutoSize = true;
			lnkslEntW.Location = new System.Drawing.Point(168, 64);
			lnkslEntW.Name = "lnkslEntW";
			lnkslEntW.Size = new System.Drawing.Size(44, 18);
			lnkslEntW.TabIndex = 33;
			lnkslEntW.TabStop = true;
			lnkslEntW.Text = "EntW:";
			lnkslEntW.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkslEntW.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkslEntW_LinkClicked);
			// 
			// txtslCont3
			// 
			txtslCont3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtslCont3.Location = new System.Drawing.Point(264, 96);
			txtslCont3.MaxLength = 1;
			txtslCont3.Name = "txtslCont3";
			txtslCont3.Size = new System.Drawing.Size(16, 18);
			txtslCont3.TabIndex = 32;
			txtslCont3.Text = "\\";
			txtslCont3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtslCont2
			// 
			txtslCont2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtslCont2.Location = new System.Drawing.Point(240, 96);
			txtslCont2.MaxLength = 1;
			txtslCont2.Name = "txtslCont2";
			txtslCont2.Size = new System.Drawing.Size(16, 18);
			txtslCont2.TabIndex = 31;
			txtslCont2.Text = "\\";
			txtslCont2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtslS_L
			// 
			txtslS_L.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtslS_L.Location = new System.Drawing.Point(216, 224);
			txtslS_L.MaxLength = 1;
			txtslS_L.Name = "txtslS_L";
			txtslS_L.Size = new System.Drawing.Size(16, 18);
			txtslS_L.TabIndex = 30;
			txtslS_L.Text = "0";
			txtslS_L.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkslS_L
			// 
			lnkslS_L.AutoSize = true;
			lnkslS_L.Location = new System.Drawing.Point(168, 224);
			lnkslS_L.Name = "lnkslS_L";
			lnkslS_L.Size = new System.Drawing.Size(32, 18);
			lnkslS_L.TabIndex = 29;
			lnkslS_L.TabStop = true;
			lnkslS_L.Text = "S/L:";
			lnkslS_L.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkslS_L.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkslS_L_LinkClicked);
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, 0);
			label7.Location = new System.Drawing.Point(15, 0);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(123, 18);
			label7.TabIndex = 28;
			label7.Text = "006/008 Options:";
			// 
			// txtslAlph
			// 
			txtslAlph.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtslAlph.Location = new System.Drawing.Point(216, 192);
			txtslAlph.MaxLength = 1;
			txtslAlph.Name = "txtslAlph";
			txtslAlph.Size = new System.Drawing.Size(16, 18);
			txtslAlph.TabIndex = 27;
			txtslAlph.Text = "\\";
			txtslAlph.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtslConf
			// 
			txtslConf.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtslConf.Location = new System.Drawing.Point(216, 160);
			txtslConf.MaxLength = 1;
			txtslConf.Name = "txtslConf";
			txtslConf.Size = new System.Drawing.Size(16, 18);
			txtslConf.TabIndex = 26;
			txtslConf.Text = "0";
			txtslConf.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtslGPub
			// 
			txtslGPub.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtslGPub.Location = new System.Drawing.Point(216, 128);
			txtslGPub.MaxLength = 1;
			txtslGPub.Name = "txtslGPub";
			txtslGPub.Size = new System.Drawing.Size(16, 18);
			txtslGPub.TabIndex = 25;
			txtslGPub.Text = "\\";
			txtslGPub.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtslCont1
			// 
			txtslCont1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtslCont1.Location = new System.Drawing.Point(216, 96);
			txtslCont1.MaxLength = 1;
			txtslCont1.Name = "txtslCont1";
			txtslCont1.Size = new System.Drawing.Size(16, 18);
			txtslCont1.TabIndex = 24;
			txtslCont1.Text = "\\";
			txtslCont1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtslForm
			// 
			txtslForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtslForm.Location = new System.Drawing.Point(216, 32);
			txtslForm.MaxLength = 1;
			txtslForm.Name = "txtslForm";
			txtslForm.Size = new System.Drawing.Size(16, 18);
			txtslForm.TabIndex = 23;
			txtslForm.Text = "\\";
			txtslForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtslOrig
			// 
			txtslOrig.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtslOrig.Location = new System.Drawing.Point(64, 224);
			txtslOrig.MaxLength = 1;
			txtslOrig.Name = "txtslOrig";
			txtslOrig.Size = new System.Drawing.Size(16, 18);
			txtslOrig.TabIndex = 22;
			txtslOrig.Text = "\\";
			txtslOrig.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtslSrTp
			// 
			txtslSrTp.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtslSrTp.Location = new System.Drawing.Point(64, 192);
			txtslSrTp.MaxLength = 1;
			txtslSrTp.Name = "txtslSrTp";
			txtslSrTp.Size = new System.Drawing.Size(16, 18);
			txtslSrTp.TabIndex = 18;
			txtslSrTp.Text = "\\";
			txtslSrTp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtslISSN
			// 
			txtslISSN.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtslISSN.Location = new System.Drawing.Point(64, 160);
			txtslISSN.MaxLength = 1;
			txtslISSN.Name = "txtslISSN";
			txtslISSN.Size = new System.Drawing.Size(16, 18);
			txtslISSN.TabIndex = 17;
			txtslISSN.Text = "\\";
			txtslISSN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtslRegl
			// 
			txtslRegl.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtslRegl.Location = new System.Drawing.Point(64, 128);
			txtslRegl.MaxLength = 1;
			txtslRegl.Name = "txtslRegl";
			txtslRegl.Size = new System.Drawing.Size(16, 18);
			txtslRegl.TabIndex = 16;
			txtslRegl.Text = "|";
			txtslRegl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtslFreq
			// 
			txtslFreq.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtslFreq.Location = new System.Drawing.Point(64, 96);
			txtslFreq.MaxLength = 1;
			txtslFreq.Name = "txtslFreq";
			txtslFreq.Size = new System.Drawing.Size(16, 18);
			txtslFreq.TabIndex = 12;
			txtslFreq.Text = "|";
			txtslFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtslType
			// 
			txtslType.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtslType.Location = new System.Drawing.Point(64, 64);
			txtslType.MaxLength = 1;
			txtslType.Name = "txtslType";
			txtslType.Size = new System.Drawing.Size(16, 18);
			txtslType.TabIndex = 11;
			txtslType.Text = "s";
			txtslType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkslAlph
			// 
			lnkslAlph.AutoSize = true;
			lnkslAlph.Location = new System.Drawing.Point(168, 192);
			lnkslAlph.Name = "lnkslAlph";
			lnkslAlph.Size = new System.Drawing.Size(38, 18);
			lnkslAlph.TabIndex = 10;
			lnkslAlph.TabStop = true;
			lnkslAlph.Text = "Alph:";
			lnkslAlph.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkslAlph.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkslAlph_LinkClicked);
			// 
			// lnkslConf
			// 
			lnkslConf.AutoSize = true;
			lnkslConf.Location = new System.Drawing.Point(168, 160);
			lnkslConf.Name = "lnkslConf";
			lnkslConf.Size = new System.Drawing.Size(39, 18);
			lnkslConf.TabIndex = 9;
			lnkslConf.TabStop = true;
			lnkslConf.Text = "Conf:";
			lnkslConf.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkslConf.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkslConf_LinkClicked);
			// 
			// lnkslGPub
			// 
			lnkslGPub.AutoSize = true;
			lnkslGPub.Location = new System.Drawing.Point(168, 128);
			lnkslGPub.Name = "lnkslGPub";
			lnkslGPub.Size = new System.Drawing.Size(45, 18);
			lnkslGPub.TabIndex = 8;
			lnkslGPub.TabStop = true;
			lnkslGPub.Text = "GPub:";
			lnkslGPub.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkslGPub.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkslGPub_LinkClicked);
			// 
			// lnkslCont
			// 
			lnkslCont.AutoSize = true;
			lnkslCont.Location = new System.Drawing.Point(168, 96);
			lnkslCont.Name = "lnkslCont";
			lnkslCont.Size = new System.Drawing.Size(39, 18);
			lnkslCont.TabIndex = 7;
			lnkslCont.TabStop = true;
			lnkslCont.Text = "Cont:";
			lnkslCont.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkslCont.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkslCont_LinkClicked);
			// 
			// lnkslForm
			// 
			lnkslForm.AutoSize = true;
			lnkslForm.Location = new System.Drawing.Point(168, 32);
			lnkslForm.Name = "lnkslForm";
			lnkslForm.Size = new System.Drawing.Size(42, 18);
			lnkslForm.TabIndex = 6;
			lnkslForm.TabStop = true;
			lnkslForm.Text = "Form:";
			lnkslForm.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkslForm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkslForm_LinkClicked);
			// 
			// lnkslOrig
			// 
			lnkslOrig.AutoSize = true;
			lnkslOrig.Location = new System.Drawing.Point(16, 224);
			lnkslOrig.Name = "lnkslOrig";
			lnkslOrig.Size = new System.Drawing.Size(36, 18);
			lnkslOrig.TabIndex = 5;
			lnkslOrig.TabStop = true;
			lnkslOrig.Text = "Orig:";
			lnkslOrig.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkslOrig.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkslOrig_LinkClicked);
			// 
			// lnkslSrTp
			// 
			lnkslSrTp.AutoSize = true;
			lnkslSrTp.Location = new System.Drawing.Point(16, 192);
			lnkslSrTp.Name = "lnkslSrTp";
			lnkslSrTp.Size = new System.Drawing.Size(40, 18);
			lnkslSrTp.TabIndex = 4;
			lnkslSrTp.TabStop = true;
			lnkslSrTp.Text = "SrTp:";
			lnkslSrTp.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkslSrTp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkslSrTp_LinkClicked);
			// 
			// lnkslISSN
			// 
			lnkslISSN.AutoSize = true;
			lnkslISSN.Location = new System.Drawing.Point(16, 160);
			lnkslISSN.Name = "lnkslISSN";
			lnkslISSN.Size = new System.Drawing.Size(42, 18);
			lnkslISSN.TabIndex = 3;
			lnkslISSN.TabStop = true;
			lnkslISSN.Text = "ISSN:";
			lnkslISSN.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkslISSN.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkslISSN_LinkClicked);
			// 
			// lnkslRegl
			// 
			lnkslRegl.AutoSize = true;
			lnkslRegl.Location = new System.Drawing.Point(16, 128);
			lnkslRegl.Name = "lnkslRegl";
			lnkslRegl.Size = new System.Drawing.Size(38, 18);
			lnkslRegl.TabIndex = 2;
			lnkslRegl.TabStop = true;
			lnkslRegl.Text = "Regl:";
			lnkslRegl.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkslRegl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkslRegl_LinkClicked);
			// 
			// lnkslFreq
			// 
			lnkslFreq.AutoSize = true;
			lnkslFreq.Location = new System.Drawing.Point(16, 96);
			lnkslFreq.Name = "lnkslFreq";
			lnkslFreq.Size = new System.Drawing.Size(38, 18);
			lnkslFreq.TabIndex = 1;
			lnkslFreq.TabStop = true;
			lnkslFreq.Text = "Freq:";
			lnkslFreq.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkslFreq.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkslFreq_LinkClicked);
			// 
			// lnkslType
			// 
			lnkslType.AutoSize = true;
			lnkslType.Location = new System.Drawing.Point(16, 64);
			lnkslType.Name = "lnkslType";
			lnkslType.Size = new System.Drawing.Size(41, 18);
			lnkslType.TabIndex = 0;
			lnkslType.TabStop = true;
			lnkslType.Text = "Type:";
			lnkslType.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkslType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkslType_LinkClicked);
			// 
			// PSoundRec
			// 
			PSoundRec.Controls.Add(label16);
			PSoundRec.Controls.Add(txtsdLTxt2);
			PSoundRec.Controls.Add(txtsdAccM6);
			PSoundRec.Controls.Add(txtsdAccM5);
			PSoundRec.Controls.Add(txtsdAccM4);
			PSoundRec.Controls.Add(txtsdAccM3);
			PSoundRec.Controls.Add(txtsdAccM2);
			PSoundRec.Controls.Add(label8);
			PSoundRec.Controls.Add(txtsdLTxt1);
			PSoundRec.Controls.Add(txtsdAccM1);
			PSoundRec.Controls.Add(txtsdForm);
			PSoundRec.Controls.Add(txtsdAudn);
			PSoundRec.Controls.Add(txtsdFMus);
			PSoundRec.Controls.Add(txtsdComp2);
			PSoundRec.Controls.Add(txtsdComp1);
			PSoundRec.Controls.Add(txtsdType);
			PSoundRec.Controls.Add(lnksdLTxt);
			PSoundRec.Controls.Add(lnksdAccM);
			PSoundRec.Controls.Add(lnksdForm);
			PSoundRec.Controls.Add(lnksdAudn);
			PSoundRec.Controls.Add(lnksdFMus);
			PSoundRec.Controls.Add(lnksdComp);
			PSoundRec.Controls.Add(lnksdType);
			PSoundRec.Controls.Add(txtsdPart);
			PSoundRec.Controls.Add(lnksdPart);
			PSoundRec.Controls.Add(txtsdTrAr);
			PSoundRec.Controls.Add(lnksdtrar);
			PSoundRec.Location = new System.Drawing.Point(8, -1);
			PSoundRec.Name = "PSoundRec";
			PSoundRec.Size = new System.Drawing.Size(304, 257);
			PSoundRec.TabIndex = 61;
			// 
			// label16
			// 
			label16.AutoSize = true;
			label16.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, 0);
			label16.Location = new System.Drawing.Point(16, 24);
			label16.Name = "label16";
			label16.Size = new System.Drawing.Size(165, 18);
			label16.TabIndex = 36;
			label16.Text = "Type: Sound Recording";
			// 
			// txtsdLTxt2
			// 
			txtsdLTxt2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtsdLTxt2.Location = new System.Drawing.Point(184, 120);
			txtsdLTxt2.MaxLength = 1;
			txtsdLTxt2.Name = "txtsdLTxt2";
			txtsdLTxt2.Size = new System.Drawing.Size(16, 18);
			txtsdLTxt2.TabIndex = 34;
			txtsdLTxt2.Text = "\\";
			txtsdLTxt2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtsdAccM6
			// 
			txtsdAccM6.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtsdAccM6.Location = new System.Drawing.Point(280, 88);
			txtsdAccM6.MaxLength = 1;
			txtsdAccM6.Name = "txtsdAccM6";
			txtsdAccM6.Size = new System.Drawing.Size(16, 18);
			txtsdAccM6.TabIndex = 33;
			txtsdAccM6.Text = "\\";
			txtsdAccM6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtsdAccM5
			// 
			txtsdAccM5.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtsdAccM5.Location = new System.Drawing.Point(256, 88);
			txtsdAccM5.MaxLength = 1;
			txtsdAccM5.Name = "txtsdAccM5";
			txtsdAccM5.Size = new System.Drawing.Size(16, 18);
			txtsdAccM5.TabIndex = 32;
			txtsdAccM5.Text = "\\";
			txtsdAccM5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtsdAccM4
			// 
			txtsdAccM4.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtsdAccM4.Location = new System.Drawing.Point(232, 88);
			txtsdAccM4.MaxLength = 1;
			txtsdAccM4.Name = "txtsdAccM4";
			txtsdAccM4.Size = new System.Drawing.Size(16, 18);
			txtsdAccM4.TabIndex = 31;
			txtsdAccM4.Text = "\\";
			txtsdAccM4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtsdAccM3
			// 
			txtsdAccM3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtsdAccM3.Location = new System.Drawing.Point(208, 88);
			txtsdAccM3.MaxLength = 1;
			txtsdAccM3.Name = "txtsdAccM3";
			txtsdAccM3.Size = new System.Drawing.Size(16, 18);
			txtsdAccM3.TabIndex = 30;
			txtsdAccM3.Text = "\\";
			txtsdAccM3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtsdAccM2
			// 
			txtsdAccM2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtsdAccM2.Location = new System.Drawing.Point(184, 88);
			txtsdAccM2.MaxLength = 1;
			txtsdAccM2.Name = "txtsdAccM2";
			txtsdAccM2.Size = new System.Drawing.Size(16, 18);
			txtsdAccM2.TabIndex = 29;
			txtsdAccM2.Text = "\\";
			txtsdAccM2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, 0);
			label8.Location = new System.Drawing.Point(16, 8);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(123, 18);
			label8.TabIndex = 28;
			label8.Text = "006/008 Options:";
			// 
			// txtsdLTxt1
			// 
			txtsdLTxt1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtsdLTxt1.Location = new System.Drawing.Point(160, 120);
			txtsdLTxt1.MaxLength = 1;
			txtsdLTxt1.Name = "txtsdLTxt1";
			txtsdLTxt1.Size = new System.Drawing.Size(16, 18);
			txtsdLTxt1.TabIndex = 25;
			txtsdLTxt1.Text = "\\";
			txtsdLTxt1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtsdAccM1
			// 
			txtsdAccM1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtsdAccM1.Location = new System.Drawing.Point(160, 88);
			txtsdAccM1.MaxLength = 1;
			txtsdAccM1.Name = "txtsdAccM1";
			txtsdAccM1.Size = new System.Drawing.Size(16, 18);
			txtsdAccM1.TabIndex = 24;
			txtsdAccM1.Text = "\\";
			txtsdAccM1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtsdForm
			// 
			txtsdForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtsdForm.Location = new System.Drawing.Point(160, 56);
			txtsdForm.MaxLength = 1;
			txtsdForm.Name = "txtsdForm";
			txtsdForm.Size = new System.Drawing.Size(16, 18);
			txtsdForm.TabIndex = 23;
			txtsdForm.Text = "\\";
			txtsdForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtsdAudn
			// 
			txtsdAudn.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtsdAudn.Location = new System.Drawing.Point(64, 152);
			txtsdAudn.MaxLength = 1;
			txtsdAudn.Name = "txtsdAudn";
			txtsdAudn.Size = new System.Drawing.Size(16, 18);
			txtsdAudn.TabIndex = 17;
			txtsdAudn.Text = "\\";
			txtsdAudn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtsdPart
			// 
			txtsdPart.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtsdPart.Location = new System.Drawing.Point(160, 152);
			txtsdPart.MaxLength = 1;
			txtsdPart.Name = "txtsdPart";
			txtsdPart.Size = new System.Drawing.Size(16, 18);
			txtsdPart.TabIndex = 35;
			txtsdPart.Text = "\\";
			txtsdPart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnksdPart
			// 
			lnksdPart.AutoSize = true;
			lnksdPart.Location = new System.Drawing.Point(112, 152);
			lnksdPart.Name = "lnksdPart";
			lnksdPart.Size = new System.Drawing.Size(45, 18);
			lnksdPart.TabIndex = 36;
			lnksdPart.TabStop = true;
			lnksdPart.Text = "Part:";
			lnksdPart.VisitedLinkColor = System.Drawing.Color.Blue;
			// 
			// txtsdTrAr
			// 
			txtsdTrAr.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtsdTrAr.Location = new System.Drawing.Point(64, 184);
			txtsdTrAr.MaxLength = 1;
			txtsdTrAr.Name = "txtsdTrAr";
			txtsdTrAr.Size = new System.Drawing.Size(16, 18);
			txtsdTrAr.TabIndex = 37;
			txtsdTrAr.Text = "\\";
			txtsdTrAr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnksdtrar
			// 
			lnksdtrar.AutoSize = true;
			lnksdtrar.Location = new System.Drawing.Point(16, 184);
			lnksdtrar.Name = "lnksdtrar";
			lnksdtrar.Size = new System.Drawing.Size(45, 18);
			lnksdtrar.TabIndex = 38;
			lnksdtrar.TabStop = true;
			lnksdtrar.Text = "TrAr:";
			lnksdtrar.VisitedLinkColor = System.Drawing.Color.Blue;
			// 
			// txtsdFMus
			// 
			txtsdFMus.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtsdFMus.Location = new System.Drawing.Point(64, 120);
			txtsdFMus.MaxLength = 1;
			txtsdFMus.Name = "txtsdFMus";
			txtsdFMus.Size = new System.Drawing.Size(16, 18);
			txtsdFMus.TabIndex = 16;
			txtsdFMus.Text = "n";
			txtsdFMus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtsdComp2
			// 
			txtsdComp2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtsdComp2.Location = new System.Drawing.Point(88, 88);
			txtsdComp2.MaxLength = 1;
			txtsdComp2.Name = "txtsdComp2";
			txtsdComp2.Size = new System.Drawing.Size(16, 18);
			txtsdComp2.TabIndex = 13;
			txtsdComp2.Text = "n";
			txtsdComp2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtsdComp1
			// 
			txtsdComp1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtsdComp1.Location = new System.Drawing.Point(64, 88);
			txtsdComp1.MaxLength = 1;
			txtsdComp1.Name = "txtsdComp1";
			txtsdComp1.Size = new System.Drawing.Size(16, 18);
			txtsdComp1.TabIndex = 12;
			txtsdComp1.Text = "n";
			txtsdComp1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtsdType
			// 
			txtsdType.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtsdType.Location = new System.Drawing.Point(64, 56);
			txtsdType.MaxLength = 1;
			txtsdType.Name = "txtsdType";
			txtsdType.Size = new System.Drawing.Size(16, 18);
			txtsdType.TabIndex = 11;
			txtsdType.Text = "i";
			txtsdType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnksdLTxt
			// 
			lnksdLTxt.AutoSize = true;
			lnksdLTxt.Location = new System.Drawing.Point(112, 120);
			lnksdLTxt.Name = "lnksdLTxt";
			lnksdLTxt.Size = new System.Drawing.Size(38, 18);
			lnksdLTxt.TabIndex = 8;
			lnksdLTxt.TabStop = true;
			lnksdLTxt.Text = "LTxt:";
			lnksdLTxt.VisitedLinkColor = System.Drawing.Color.Blue;
			lnksdLTxt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnksdLTxt_LinkClicked);
			// 
			// lnksdAccM
			// 
			lnksdAccM.AutoSize = true;
			lnksdAccM.Location = new System.Drawing.Point(112, 88);
			lnksdAccM.Name = "lnksdAccM";
			lnksdAccM.Size = new System.Drawing.Size(46, 18);
			lnksdAccM.TabIndex = 7;
			lnksdAccM.TabStop = true;
			lnksdAccM.Text = "AccM:";
			lnksdAccM.VisitedLinkColor = System.Drawing.Color.Blue;
			lnksdAccM.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnksdAccM_LinkClicked);
			// 
			// lnksdForm
			// 
			lnksdForm.AutoSize = true;
			lnksdForm.Location = new System.Drawing.Point(112, 56);
			lnksdForm.Name = "lnksdForm";
			lnksdForm.Size = new System.Drawing.Size(42, 18);
			lnksdForm.TabIndex = 6;
			lnksdForm.TabStop = true;
			lnksdForm.Text = "Form:";
			lnksdForm.VisitedLinkColor = System.Drawing.Color.Blue;
			lnksdForm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnksdForm_LinkClicked);
			// 
			// lnksdAudn
			// 
			lnksdAudn.AutoSize = true;
			lnksdAudn.Location = new System.Drawing.Point(16, 152);
			lnksdAudn.Name = "lnksdAudn";
			lnksdAudn.Size = new System.Drawing.Size(42, 18);
			lnksdAudn.TabIndex = 3;
			lnksdAudn.TabStop = true;
			lnksdAudn.Text = "Audn:";
			lnksdAudn.VisitedLinkColor = System.Drawing.Color.Blue;
			lnksdAudn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnksdAudn_LinkClicked);
			// 
			// lnksdFMus
			// 
			lnksdFMus.AutoSize = true;
			lnksdFMus.Location = new System.Drawing.Point(16, 120);
			lnksdFMus.Name = "lnksdFMus";
			lnksdFMus.Size = new System.Drawing.Size(45, 18);
			lnksdFMus.TabIndex = 2;
			lnksdFMus.TabStop = true;
			lnksdFMus.Text = "FMus:";
			lnksdFMus.VisitedLinkColor = System.Drawing.Color.Blue;
			lnksdFMus.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnksdFMus_LinkClicked);
			// 
			// lnksdComp
			// 
			lnksdComp.AutoSize = true;
			lnksdComp.Location = new System.Drawing.Point(16, 88);
			lnksdComp.Name = "lnksdComp";
			lnksdComp.Size = new System.Drawing.Size(46, 18);
			lnksdComp.TabIndex = 1;
			lnksdComp.TabStop = true;
			lnksdComp.Text = "Comp:";
			lnksdComp.VisitedLinkColor = System.Drawing.Color.Blue;
			lnksdComp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnksdComp_LinkClicked);
			// 
			// lnksdType
			// 
			lnksdType.AutoSize = true;
			lnksdType.Location = new System.Drawing.Point(16, 56);
			lnksdType.Name = "lnksdType";
			lnksdType.Size = new System.Drawing.Size(41, 18);
			lnksdType.TabIndex = 0;
			lnksdType.TabStop = true;
			lnksdType.Text = "Type:";
			lnksdType.VisitedLinkColor = System.Drawing.Color.Blue;
			lnksdType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnksdType_LinkClicked);
			// 
			// pVisual
			// 
			pVisual.Controls.Add(label17);
			pVisual.Controls.Add(label9);
			pVisual.Controls.Add(txtvmTech);
			pVisual.Controls.Add(txtvmTMat);
			pVisual.Controls.Add(txtvmForm);
			pVisual.Controls.Add(txtvmGPub);
			pVisual.Controls.Add(txtvmAudn);
			pVisual.Controls.Add(txtvmTime3);
			pVisual.Controls.Add(txtvmTime2);
			pVisual.Controls.Add(txtvmTime1);
			pVisual.Controls.Add(txtvmType);
			pVisual.Controls.Add(lnkvmTech);
			pVisual.Controls.Add(lnkvmTMat);
			pVisual.Controls.Add(lnkvmForm);
			pVisual.Controls.Add(lnkvmGPub);
			pVisual.Controls.Add(lnkvmAudn);
			pVisual.Controls.Add(lnkvmTime);
			pVisual.Controls.Add(lnkvmType);
			pVisual.Location = new System.Drawing.Point(8, -1);
			pVisual.Name = "pVisual";
			pVisual.Size = new System.Drawing.Size(304, 257);
			pVisual.TabIndex = 62;
			// 
			// label17
			// 
			label17.AutoSize = true;
			label17.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, 0);
			label17.Location = new System.Drawing.Point(16, 24);
			label17.Name = "label17";
			label17.Size = new System.Drawing.Size(160, 18);
			label17.TabIndex = 36;
			label17.Text = "Type: Visual Materials";
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, 0);
			label9.Location = new System.Drawing.Point(16, 8);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(123, 18);
			label9.TabIndex = 28;
			label9.Text = "006/008 Options:";
			// 
			// txtvmTech
			// 
			txtvmTech.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtvmTech.Location = new System.Drawing.Point(216, 128);
			txtvmTech.MaxLength = 1;
			txtvmTech.Name = "txtvmTech";
			txtvmTech.Size = new System.Drawing.Size(16, 18);
			txtvmTech.TabIndex = 25;
			txtvmTech.Text = "\\";
			txtvmTech.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtvmTMat
			// 
			txtvmTMat.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtvmTMat.Location = new System.Drawing.Point(216, 96);
			txtvmTMat.MaxLength = 1;
			txtvmTMat.Name = "txtvmTMat";
			txtvmTMat.Size = new System.Drawing.Size(16, 18);
			txtvmTMat.TabIndex = 24;
			txtvmTMat.Text = "|";
			txtvmTMat.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtvmForm
			// 
			txtvmForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtvmForm.Location = new System.Drawing.Point(216, 64);
			txtvmForm.MaxLength = 1;
			txtvmForm.Name = "txtvmForm";
			txtvmForm.Size = new System.Drawing.Size(16, 18);
			txtvmForm.TabIndex = 23;
			txtvmForm.Text = "\\";
			txtvmForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtvmGPub
			// 
			txtvmGPub.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtvmGPub.Location = new System.Drawing.Point(64, 160);
			txtvmGPub.MaxLength = 1;
			txtvmGPub.Name = "txtvmGPub";
			txtvmGPub.Size = new System.Drawing.Size(16, 18);
			txtvmGPub.TabIndex = 17;
			txtvmGPub.Text = "\\";
			txtvmGPub.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtvmAudn
			// 
			txtvmAudn.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtvmAudn.Location = new System.Drawing.Point(64, 128);
			txtvmAudn.MaxLength = 1;
			txtvmAudn.Name = "txtvmAudn";
			txtvmAudn.Size = new System.Drawing.Size(16, 18);
			txtvmAudn.TabIndex = 16;
			txtvmAudn.Text = "\\";
			txtvmAudn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtvmTime3
			// 
			txtvmTime3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtvmTime3.Location = new System.Drawing.Point(112, 96);
			txtvmTime3.MaxLength = 1;
			txtvmTime3.Name = "txtvmTime3";
			txtvmTime3.Size = new System.Drawing.Size(16, 18);
			txtvmTime3.TabIndex = 14;
			txtvmTime3.Text = "|";
			txtvmTime3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtvmTime2
			// 
			txtvmTime2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtvmTime2.Location = new System.Drawing.Point(88, 96);
			txtvmTime2.MaxLength = 1;
			txtvmTime2.Name = "txtvmTime2";
			txtvmTime2.Size = new System.Drawing.Size(16, 18);
			txtvmTime2.TabIndex = 13;
			txtvmTime2.Text = "|";
			txtvmTime2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtvmTime1
			// 
			txtvmTime1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtvmTime1.Location = new System.Drawing.Point(64, 96);
			txtvmTime1.MaxLength = 1;
			txtvmTime1.Name = "txtvmTime1";
			txtvmTime1.Size = new System.Drawing.Size(16, 18);
			txtvmTime1.TabIndex = 12;
			txtvmTime1.Text = "|";
			txtvmTime1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtvmType
			// 
			txtvmType.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtvmType.Location = new System.Drawing.Point(64, 64);
			txtvmType.MaxLength = 1;
			txtvmType.Name = "txtvmType";
			txtvmType.Size = new System.Drawing.Size(16, 18);
			txtvmType.TabIndex = 11;
			txtvmType.Text = "g";
			txtvmType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkvmTech
			// 
			lnkvmTech.AutoSize = true;
			lnkvmTech.Location = new System.Drawing.Point(168, 128);
			lnkvmTech.Name = "lnkvmTech";
			lnkvmTech.Size = new System.Drawing.Size(41, 18);
			lnkvmTech.TabIndex = 8;
			lnkvmTech.TabStop = true;
			lnkvmTech.Text = "Tech:";
			lnkvmTech.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkvmTech.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkvmTech_LinkClicked);
			// 
			// lnkvmTMat
			// 
			lnkvmTMat.AutoSize = true;
			lnkvmTMat.Location = new System.Drawing.Point(168, 96);
			lnkvmTMat.Name = "lnkvmTMat";
			lnkvmTMat.Size = new System.Drawing.Size(42, 18);
			lnkvmTMat.TabIndex = 7;
			lnkvmTMat.TabStop = true;
			lnkvmTMat.Text = "TMat:";
			lnkvmTMat.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkvmTMat.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkvmTMat_LinkClicked);
			// 
			// lnkvmForm
			// 
			lnkvmForm.AutoSize = true;
			lnkvmForm.Location = new System.Drawing.Point(168, 64);
			lnkvmForm.Name = "lnkvmForm";
			lnkvmForm.Size = new System.Drawing.Size(42, 18);
			lnkvmForm.TabIndex = 6;
			lnkvmForm.TabStop = true;
			lnkvmForm.Text = "Form:";
			lnkvmForm.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkvmForm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkvmForm_LinkClicked);
			// 
			// lnkvmGPub
			// 
			lnkvmGPub.AutoSize = true;
			lnkvmGPub.Location = new System.Drawing.Point(16, 160);
			lnkvmGPub.Name = "lnkvmGPub";
			lnkvmGPub.Size = new System.Drawing.Size(45, 18);
			lnkvmGPub.TabIndex = 3;
			lnkvmGPub.TabStop = true;
			lnkvmGPub.Text = "GPub:";
			lnkvmGPub.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkvmGPub.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkvmGPub_LinkClicked);
			// 
			// lnkvmAudn
			// 
			lnkvmAudn.AutoSize = true;
			lnkvmAudn.Location = new System.Drawing.Point(16, 128);
			lnkvmAudn.Name = "lnkvmAudn";
			lnkvmAudn.Size = new System.Drawing.Size(42, 18);
			lnkvmAudn.TabIndex = 2;
			lnkvmAudn.TabStop = true;
			lnkvmAudn.Text = "Audn:";
			lnkvmAudn.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkvmAudn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkvmAudn_LinkClicked);
			// 
			// lnkvmTime
			// 
			lnkvmTime.AutoSize = true;
			lnkvmTime.Location = new System.Drawing.Point(16, 96);
			lnkvmTime.Name = "lnkvmTime";
			lnkvmTime.Size = new System.Drawing.Size(41, 18);
			lnkvmTime.TabIndex = 1;
			lnkvmTime.TabStop = true;
			lnkvmTime.Text = "Time:";
			lnkvmTime.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkvmTime.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkvmTime_LinkClicked);
			// 
			// lnkvmType
			// 
			lnkvmType.AutoSize = true;
			lnkvmType.Location = new System.Drawing.Point(16, 64);
			lnkvmType.Name = "lnkvmType";
			lnkvmType.Size = new System.Drawing.Size(41, 18);
			lnkvmType.TabIndex = 0;
			lnkvmType.TabStop = true;
			lnkvmType.Text = "Type:";
			lnkvmType.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkvmType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkvmType_LinkClicked);
			// 
			// cmd_Ok
			// 
			cmd_Ok.FlatStyle = System.Windows.Forms.FlatStyle.System;
			cmd_Ok.Location = new System.Drawing.Point(560, 32);
			cmd_Ok.Name = "cmd_Ok";
			cmd_Ok.Size = new System.Drawing.Size(88, 24);
			cmd_Ok.TabIndex = 63;
			cmd_Ok.Text = "OK";
			cmd_Ok.Click += new System.EventHandler(cmd_Ok_Click);
			// 
			// cmd_Close
			// 
			cmd_Close.FlatStyle = System.Windows.Forms.FlatStyle.System;
			cmd_Close.Location = new System.Drawing.Point(560, 72);
			cmd_Close.Name = "cmd_Close";
			cmd_Close.Size = new System.Drawing.Size(88, 24);
			cmd_Close.TabIndex = 64;
			cmd_Close.Text = "Close";
			cmd_Close.Click += new System.EventHandler(cmd_Close_Click);
			// 
			// pictureBox2
			// 
			pictureBox2.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("pictureBox2.Image")));
			pictureBox2.Location = new System.Drawing.Point(528, 7);
			pictureBox2.Name = "pictureBox2";
			pictureBox2.Size = new System.Drawing.Size(3, 216);
			pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			pictureBox2.TabIndex = 65;
			pictureBox2.TabStop = false;
			// 
			// txtSrce
			// 
			txtSrce.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtSrce.Location = new System.Drawing.Point(384, 32);
			txtSrce.MaxLength = 1;
			txtSrce.Name = "txtSrce";
			txtSrce.Size = new System.Drawing.Size(16, 18);
			txtSrce.TabIndex = 67;
			txtSrce.Text = "\\";
			txtSrce.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkSrce
			// 
			lnkSrce.AutoSize = true;
			lnkSrce.Location = new System.Drawing.Point(336, 32);
			lnkSrce.Name = "lnkSrce";
			lnkSrce.Size = new System.Drawing.Size(39, 18);
			lnkSrce.TabIndex = 66;
			lnkSrce.TabStop = true;
			lnkSrce.Text = "Srce:";
			lnkSrce.VisitedLinkColor = System.Drawing.Color.Blue;
			lnkSrce.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkSrce_LinkClicked);
			// 
			// txtcForm
			// 
			txtcForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtcForm.Location = new System.Drawing.Point(64, 124);
			txtcForm.MaxLength = 1;
			txtcForm.Name = "txtcForm";
			txtcForm.Size = new System.Drawing.Size(16, 18);
			txtcForm.TabIndex = 38;
			txtcForm.Text = "\\";
			txtcForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// linkLabel1
			// 
			linkLabel1.AutoSize = true;
			linkLabel1.Location = new System.Drawing.Point(16, 124);
			linkLabel1.Name = "linkLabel1";
			linkLabel1.Size = new System.Drawing.Size(42, 18);
			linkLabel1.TabIndex = 37;
			linkLabel1.TabStop = true;
			linkLabel1.Text = "Form:";
			linkLabel1.VisitedLinkColor = System.Drawing.Color.Blue;
			linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkLabel1_LinkClicked);
			// 
			// frm008
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			ClientSize = new System.Drawing.Size(674, 264);
			Controls.Add(pComp);
			Controls.Add(pMap);
			Controls.Add(pSerial);
			Controls.Add(pVisual);
			Controls.Add(PSoundRec);
			Controls.Add(pScore);
			Controls.Add(pMixed);
			Controls.Add(pBook);
			Controls.Add(txtSrce);
			Controls.Add(lnkSrce);
			Controls.Add(pictureBox2);
			Controls.Add(cmd_Close);
			Controls.Add(cmd_Ok);
			Controls.Add(txtDates2);
			Controls.Add(label2);
			Controls.Add(txtDates1);
			Controls.Add(lnkbDates);
			Controls.Add(txtDtSt);
			Controls.Add(lnkbDtSt);
			Controls.Add(txtCtry);
			Controls.Add(lnkbCtry);
			Controls.Add(txtLang);
			Controls.Add(lnkbLang);
			Controls.Add(txtMRec);
			Controls.Add(lnkbMRec);
			Controls.Add(pictureBox1);
			Controls.Add(label1);
			Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			Name = "frm008";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "006/008";
			Load += new System.EventHandler(frm008_Load);
			pBook.ResumeLayout(false);
			pBook.PerformLayout();
			pComp.ResumeLayout(false);
			pComp.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
			pMap.ResumeLayout(false);
			pMap.PerformLayout();
			pMixed.ResumeLayout(false);
			pMixed.PerformLayout();
			pScore.ResumeLayout(false);
			pScore.PerformLayout();
			pSerial.ResumeLayout(false);
			pSerial.PerformLayout();
			PSoundRec.ResumeLayout(false);
			PSoundRec.PerformLayout();
			pVisual.ResumeLayout(false);
			pVisual.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
			ResumeLayout(false);
			PerformLayout();

		}
		#endregion
	}
}
