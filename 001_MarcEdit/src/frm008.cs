#region
using System.ComponentModel;
using System.Windows.Forms;
using Global;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using ICSharpCode.TextEditor.Gui.CompletionWindow;
using ICSharpCode.TextEditor.Actions;
using ICSharpCode.TextEditor.Gui;
using ICSharpCode.TextEditor.Gui.InsightWindow;
using ICSharpCode.TextEditor.Undo;
#endregion

namespace MarcEdit
{
	/// <summary>
	/// Summary description for frm008.
	/// </summary>
	public partial class frm008 : Form
	{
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
		/// txtbIlls1 to txtbIlls4 share the single lnkbIlls link, as the other numbered groups in
		/// each panel share one link label.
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
		private LinkLabel lnkbDates;
		private LinkLabel lnkbDtSt;
		private LinkLabel lnkbCtry;
		private LinkLabel lnkbLang;
		private LinkLabel lnkbMRec;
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

		/// <summary>
		/// Building the controls must come first; anything that touches a control before
		/// InitializeComponent would find the field still null.
		/// </summary>
		public frm008()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This runs only after InitializeComponent, so every label and panel it is handed on
			// this form already exists.
			cglobal.mglobal.SizeLabels(this, false);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// This is true only when Dispose is called directly; on the finalizer path other
			// managed objects may already be gone and must not be touched.
			if( disposing )
			{
                // The container is only created when the form holds components that need one, so
                // it can be null here, and it is disposed only on the explicit disposing path.
                if (components != null)
				    components.Dispose();
			}
			// This runs whether or not disposing is true, so the base form releases its own
			// resources on both the explicit and the finalizer path.
			base.Dispose( disposing );
		}

        private PictureBox pictureBox2;
		/// <summary>
		/// This starts false and changes only when something assigns it.
		/// </summary>
		public bool insert_field = false;
		public ActionItems gItems;
        private TextBox txtslEntW;
        private LinkLabel lnkslEntW;
		private TextBox txtsdLTxt1;
		private TextBox txtsdLTxt2;
		private TextBox txtCtry;
		private TextBox txtLang;
		private TextBox txtMRec;
		/// <summary>
		/// txtDates1 and txtDates2 share lnkbDates, one link label for both boxes.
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
		/// <summary>
		/// This starts null and stays null until something assigns it, so any code that reads it
		/// must allow for that.
		/// </summary>
		public meEditor objEditor = null;
		public int gIndex;
        private TextBox txtcForm;
        private LinkLabel linkLabel1;
		/// <summary>
		/// This starts as an empty string, never null.
		/// </summary>
		public string gfield = "";
        private TextBox txtsdTrAr;
        private LinkLabel lnksdtrar;
        private TextBox txtsdPart;
        private LinkLabel lnksdPart;
        private TextBox txtscTrAr;
        private LinkLabel lnkscTrAr;
        private TextBox txtscPart;
        private LinkLabel lnkscPart;
        /// <summary>
        /// gIndex and gStart both start at zero until assigned.
        /// </summary>
        public int gStart;
	}
}
