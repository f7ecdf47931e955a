/*
 * Shows a dialog for editing the fixed-length MARC 006 and 008 control fields one character
 * position at a time. The caller sets gfield (and, for OK, objEditor, insert_field and gIndex or
 * gStart) before calling LoadData, which slices the field line, and for an 008 also the record
 * leader, into the text boxes of one material panel and records the chosen layout in gItems. The
 * link labels open web help pages for their field codes. On OK a builder turns the boxes back into
 * field text, which either replaces line gIndex of the editor's rich text box or is inserted at
 * its current selection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace MarcEdit
{
	/// <summary>
	/// Summary description for frm008.
	/// </summary>
	public class frm008 : System.Windows.Forms.Form
	{
		/// <summary>
		/// One panel per material layout; LoadData brings the panel for the detected layout to the
		/// front, and all of them stay on the form at once.
		/// </summary>
		private System.Windows.Forms.Panel pBook;
		private System.Windows.Forms.LinkLabel lnkbType;
		private System.Windows.Forms.LinkLabel lnkbIlls;
		private System.Windows.Forms.LinkLabel lnkbAudn;
		private System.Windows.Forms.LinkLabel lnkbForm;
		private System.Windows.Forms.LinkLabel lnkbCont;
		private System.Windows.Forms.LinkLabel lnkbGPub;
		private System.Windows.Forms.LinkLabel lnkbConf;
		private System.Windows.Forms.LinkLabel lnkbFest;
		private System.Windows.Forms.LinkLabel lnkbIndx;
		private System.Windows.Forms.LinkLabel lnkbLitF;
		private System.Windows.Forms.LinkLabel lnkbBiog;
		/// <summary>
		/// Book boxes: most hold a single position, and groups such as Ills1 to Ills4 and Cont1 to
		/// Cont4 hold consecutive positions of one element.
		/// </summary>
		private System.Windows.Forms.TextBox txtbType;
		private System.Windows.Forms.TextBox txtbIlls1;
		private System.Windows.Forms.TextBox txtbIlls2;
		private System.Windows.Forms.TextBox txtbIlls3;
		private System.Windows.Forms.TextBox txtbIlls4;
		private System.Windows.Forms.TextBox txtbAudn;
		private System.Windows.Forms.TextBox txtbForm;
		private System.Windows.Forms.TextBox txtbCont1;
		private System.Windows.Forms.TextBox txtbCont2;
		private System.Windows.Forms.TextBox txtbCont3;
		private System.Windows.Forms.TextBox txtbCont4;
		private System.Windows.Forms.TextBox txtbGPub;
		private System.Windows.Forms.TextBox txtbConf;
		private System.Windows.Forms.TextBox txtbFest;
		private System.Windows.Forms.TextBox txtbIndx;
		private System.Windows.Forms.TextBox txtbLitF;
		private System.Windows.Forms.TextBox txtbBiog;
		private System.Windows.Forms.Label lbbTitle;
		private System.Windows.Forms.Panel pComp;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtcFile;
		private System.Windows.Forms.TextBox txtcGPub;
		private System.Windows.Forms.TextBox txtcAudn;
		private System.Windows.Forms.TextBox txtcType;
		private System.Windows.Forms.LinkLabel lnkcFile;
		private System.Windows.Forms.LinkLabel lnkcGPub;
		private System.Windows.Forms.LinkLabel lnkcAudn;
		private System.Windows.Forms.LinkLabel lnkcType;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.LinkLabel lnkbDates;
		private System.Windows.Forms.LinkLabel lnkbDtSt;
		private System.Windows.Forms.LinkLabel lnkbCtry;
		private System.Windows.Forms.LinkLabel lnkbLang;
		private System.Windows.Forms.LinkLabel lnkbMRec;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel pMap;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtmSpFm1;
		private System.Windows.Forms.TextBox txtmIndx;
		private System.Windows.Forms.TextBox txtmForm;
		private System.Windows.Forms.TextBox txtmGPub;
		private System.Windows.Forms.TextBox txtmCrTp;
		private System.Windows.Forms.TextBox txtmProj;
		private System.Windows.Forms.TextBox txtmRelf4;
		private System.Windows.Forms.TextBox txtmRelf3;
		private System.Windows.Forms.TextBox txtmRelf2;
		private System.Windows.Forms.TextBox txtmRelf1;
		private System.Windows.Forms.TextBox txtmType;
		private System.Windows.Forms.LinkLabel lnkmSpFm;
		private System.Windows.Forms.LinkLabel lnkmIndx;
		private System.Windows.Forms.LinkLabel lnkmForm;
		private System.Windows.Forms.LinkLabel lnkmGPub;
		private System.Windows.Forms.LinkLabel lnkmCrTp;
		private System.Windows.Forms.LinkLabel lnkmProj;
		private System.Windows.Forms.LinkLabel lnkmRelf;
		private System.Windows.Forms.LinkLabel lnkmType;
		private System.Windows.Forms.TextBox txtmSpFm2;
		private System.Windows.Forms.Panel pMixed;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtmmForm;
		private System.Windows.Forms.TextBox txtmmType;
		private System.Windows.Forms.LinkLabel lnkmmForm;
		private System.Windows.Forms.LinkLabel lnkmmType;
		private System.Windows.Forms.Panel pScore;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtscLTxt1;
		private System.Windows.Forms.TextBox txtscAccM1;
		private System.Windows.Forms.TextBox txtscForm;
		private System.Windows.Forms.TextBox txtscAudn;
		private System.Windows.Forms.TextBox txtscFMus;
		private System.Windows.Forms.TextBox txtscComp2;
		private System.Windows.Forms.TextBox txtscComp1;
		private System.Windows.Forms.TextBox txtscType;
		private System.Windows.Forms.LinkLabel lnkscLTxt;
		private System.Windows.Forms.LinkLabel lnkscAccM;
		private System.Windows.Forms.LinkLabel lnkscForm;
		private System.Windows.Forms.LinkLabel lnkscAudn;
		private System.Windows.Forms.LinkLabel lnkscFMus;
		private System.Windows.Forms.LinkLabel lnkscComp;
		private System.Windows.Forms.LinkLabel lnkscType;
		private System.Windows.Forms.TextBox txtscLTxt2;
		private System.Windows.Forms.TextBox txtscAccM2;
		private System.Windows.Forms.TextBox txtscAccM3;
		private System.Windows.Forms.TextBox txtscAccM4;
		private System.Windows.Forms.TextBox txtscAccM5;
		private System.Windows.Forms.TextBox txtscAccM6;
		private System.Windows.Forms.Panel pSerial;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtslAlph;
		private System.Windows.Forms.TextBox txtslConf;
		private System.Windows.Forms.TextBox txtslGPub;
		private System.Windows.Forms.TextBox txtslCont1;
		private System.Windows.Forms.TextBox txtslForm;
		private System.Windows.Forms.TextBox txtslOrig;
		private System.Windows.Forms.TextBox txtslSrTp;
		private System.Windows.Forms.TextBox txtslISSN;
		private System.Windows.Forms.TextBox txtslRegl;
		private System.Windows.Forms.TextBox txtslFreq;
		private System.Windows.Forms.TextBox txtslType;
		private System.Windows.Forms.LinkLabel lnkslAlph;
		private System.Windows.Forms.LinkLabel lnkslConf;
		private System.Windows.Forms.LinkLabel lnkslGPub;
		private System.Windows.Forms.LinkLabel lnkslCont;
		private System.Windows.Forms.LinkLabel lnkslForm;
		private System.Windows.Forms.LinkLabel lnkslOrig;
		private System.Windows.Forms.LinkLabel lnkslSrTp;
		private System.Windows.Forms.LinkLabel lnkslISSN;
		private System.Windows.Forms.LinkLabel lnkslRegl;
		private System.Windows.Forms.LinkLabel lnkslFreq;
		private System.Windows.Forms.LinkLabel lnkslType;
		private System.Windows.Forms.TextBox txtslS_L;
		private System.Windows.Forms.LinkLabel lnkslS_L;
		private System.Windows.Forms.TextBox txtslCont2;
		private System.Windows.Forms.TextBox txtslCont3;
		private System.Windows.Forms.Panel PSoundRec;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtsdType;
		private System.Windows.Forms.LinkLabel lnksdLTxt;
		private System.Windows.Forms.LinkLabel lnksdAccM;
		private System.Windows.Forms.LinkLabel lnksdForm;
		private System.Windows.Forms.LinkLabel lnksdAudn;
		private System.Windows.Forms.LinkLabel lnksdFMus;
		private System.Windows.Forms.LinkLabel lnksdComp;
		private System.Windows.Forms.LinkLabel lnksdType;
		private System.Windows.Forms.Panel pVisual;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtvmTech;
		private System.Windows.Forms.TextBox txtvmTMat;
		private System.Windows.Forms.TextBox txtvmForm;
		private System.Windows.Forms.TextBox txtvmGPub;
		private System.Windows.Forms.TextBox txtvmAudn;
		private System.Windows.Forms.TextBox txtvmTime3;
		private System.Windows.Forms.TextBox txtvmTime2;
		private System.Windows.Forms.TextBox txtvmTime1;
		private System.Windows.Forms.TextBox txtvmType;
		private System.Windows.Forms.LinkLabel lnkvmTech;
		private System.Windows.Forms.LinkLabel lnkvmTMat;
		private System.Windows.Forms.LinkLabel lnkvmForm;
		private System.Windows.Forms.LinkLabel lnkvmGPub;
		private System.Windows.Forms.LinkLabel lnkvmAudn;
		private System.Windows.Forms.LinkLabel lnkvmTime;
		private System.Windows.Forms.LinkLabel lnkvmType;
		private System.Windows.Forms.Button cmd_Ok;
		private System.Windows.Forms.Button cmd_Close;
		private System.Windows.Forms.TextBox txtsdAccM6;
		private System.Windows.Forms.TextBox txtsdAccM5;
		private System.Windows.Forms.TextBox txtsdAccM4;
		private System.Windows.Forms.TextBox txtsdAccM3;
		private System.Windows.Forms.TextBox txtsdAccM2;
		private System.Windows.Forms.TextBox txtsdAccM1;
		private System.Windows.Forms.TextBox txtsdForm;
		private System.Windows.Forms.TextBox txtsdAudn;
		private System.Windows.Forms.TextBox txtsdFMus;
		private System.Windows.Forms.TextBox txtsdComp2;
		private System.Windows.Forms.TextBox txtsdComp1;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox pictureBox2;
		/// <summary>
		/// When false, OK replaces the existing line at gIndex; when true, OK inserts a new field
		/// at the editor's selection and then moves the caret to gStart.
		/// </summary>
		public bool insert_field = false;
		/// <summary>
		/// Starts as Edit; LoadData replaces it with the material layout it detects, and Build006
		/// picks its concatenation from it, so a value still at Edit produces an empty field
		/// string.
		/// </summary>
		public frm008.ActionItems gItems = frm008.ActionItems.Edit;
		private System.Windows.Forms.TextBox txtslEntW;
		private System.Windows.Forms.LinkLabel lnkslEntW;
		private System.Windows.Forms.TextBox txtsdLTxt1;
		private System.Windows.Forms.TextBox txtsdLTxt2;
		private System.Windows.Forms.TextBox txtCtry;
		private System.Windows.Forms.TextBox txtLang;
		private System.Windows.Forms.TextBox txtMRec;
		private System.Windows.Forms.TextBox txtDates2;
		private System.Windows.Forms.TextBox txtDates1;
		private System.Windows.Forms.TextBox txtDtSt;
		private System.Windows.Forms.TextBox txtSrce;
		private System.Windows.Forms.LinkLabel lnkSrce;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		/// <summary>
		/// Editor whose rich text box receives the rebuilt field on OK; it must be set before OK is
		/// pressed.
		/// </summary>
		public meEditor objEditor;
		/// <summary>
		/// Zero-based line number in the editor's rich text box that holds the field being edited;
		/// used only when insert_field is false.
		/// </summary>
		public int gIndex = 0;
		private System.Windows.Forms.TextBox txtcForm;
		private System.Windows.Forms.LinkLabel linkLabel1;
		/// <summary>
		/// Caret position restored after a new field is inserted.
		/// </summary>
		public int gStart = 0;
		/// <summary>
		/// Either "006" or "008"; it must be set before LoadData, because both parsing and building
		/// branch on it. Any other value skips both parsing branches, so no layout is detected.
		/// </summary>
		public string gfield = "";
        
        public frm008()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Runs after InitializeComponent because the labels it works on must already exist;
            // frm008_Load repeats the call when the form is shown.
            cglobal.mglobal.SizeLabels(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer;
            // the base class always runs last.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


		/// <summary>
		/// Fills the form from one field line. sLine is the editor line with its six-character tag
		/// prefix, item is either Edit (parse and pick a panel) or a fixed layout (only show that
		/// panel), and LDR is the record leader, read only for an 008.
		/// </summary>
		public void LoadData(string sLine, frm008.ActionItems item, string LDR)
		{
			int i=0;
			string leader="";

			//Since the Load function is only called once, I can safely set these variables here.
			mengine60.mengine60 oE  = cglobal.mglobal.CreateMARCEngine();
			// Both strings go through Replace_Diacritics with argument 1 before any offsets are
			// taken, so every position below refers to the converted text.
			sLine = oE.Replace_Diacritics(sLine,1);
			LDR = oE.Replace_Diacritics(LDR,1);
			gItems= item;
			// In a 006 the material code is the field's own first data character, while in an 008
			// it comes from the leader, so leader and the start offset i are set differently in
			// the two branches.
			if (gfield == "006")
			{
				if (sLine.Length  > 0)
				{
					// Strips the six-character prefix, such as "=006  " as cmd_Ok_Click writes it,
					// leaving data position 0 at index 0. On an empty line leader stays empty and
					// no Edit layout matches.
					sLine = sLine.Substring(6);
					leader = sLine.Substring(0,1);
				}
				// For an 006 the material branches begin reading at offset 1 of the stripped line,
				// just after the form-of-material code.
				i=1;

				//These are active in other field
				txtDtSt.Enabled=false;
				// The 008-only boxes for date type, dates, country, language, modified record and
				// source stay disabled in a 006, which holds none of these positions.
				txtDates1.Enabled=false;
				txtDates2.Enabled=false;
				txtCtry.Enabled=false;
				txtLang.Enabled=false;
				txtMRec.Enabled=false;
				txtSrce.Enabled=false;
			}
			else if (gfield == "008")
			{
				// The leader is read only when there is a line to parse; it must then be at least
				// 7 characters long, and at least 8 when position 6 is "a".
				if (sLine.Length > 0)
				{
					leader = LDR.Substring(6,1);
					if (leader == "a")
					{
						string tagChar = LDR.Substring(7,1);
						// Leader position 6 "a" together with position 7 "b", "s" or "i" is routed
						// to the serial layout ("s") instead of the book layout.
						if (tagChar == "b" | tagChar == "s" | tagChar == "i")
							leader = "s";
					}

					// After the six-character prefix is stripped, index 0 is data position 0, so
					// the reads below take positions 6, 7-10, 11-14, 15-17, 35-37, 38 and 39. The
					// line needs at least 40 characters.
					sLine = sLine.Substring(6);
					i=6;
					txtDtSt.Text = sLine.Substring(i,1);
					i++;

					txtDates1.Text = sLine.Substring(i,4);
					i = i+4;

					txtDates2.Text = sLine.Substring(i,4);
					i = i+4;

					txtCtry.Text = sLine.Substring(i,3);
					// Jumps over positions 18 to 34, which hold the material-specific block read
					// later by the layout switch.
					i=35;

					txtLang.Text =  sLine.Substring(i,3);
					i=i+3;
			
					txtMRec.Text = sLine.Substring(i,1);
					i++;
			
					txtSrce.Text = sLine.Substring(i,1);

				}
				// Material-specific positions begin at 18 in an 008 and at 1 in a 006. Every
				// layout below therefore reads the same element 17 positions further on in an 008,
				// for example Ills1 at 18 in an 008 versus 1 in a 006.
				i = 18;
			}

			// Only Edit parses text; every other ActionItems value only shows its panel, leaving
			// the boxes as designed and gItems equal to the value passed in.
			switch (item)
			{
				case frm008.ActionItems.Edit:
					switch (leader)
					{
						case "a":
						case "t":
							// gItems is overwritten here so that Build006 later joins the boxes in
							// the book order.
							gItems = frm008.ActionItems.Book;
							//If the 008 creates these fields, a book type should be set unless it's an 006 field
							if (gfield == "008")
								txtbType.Enabled = false;
							
							// From i = 18 this reads Ills 18-21, Audn 22, Form 23, Cont 24-27,
							// GPub 28, Conf 29, Fest 30 and Indx 31, skips 32, then reads LitF 33
							// and Biog 34. In a 006 the same walk runs from 1 to 17.
							txtbIlls1.Text = sLine.Substring(i,1);
							i++;
							txtbIlls2.Text = sLine.Substring(i,1);
							i++;
							txtbIlls3.Text = sLine.Substring(i,1);
							i++;
							txtbIlls4.Text = sLine.Substring(i,1);
							i++;
							txtbAudn.Text = sLine.Substring(i,1);
							i++;
							txtbForm.Text = sLine.Substring(i,1);
							i++;
							txtbCont1.Text = sLine.Substring(i,1);
							i++;
							txtbCont2.Text = sLine.Substring(i,1);
							i++;
							txtbCont3.Text = sLine.Substring(i,1);
							i++;
							txtbCont4.Text = sLine.Substring(i,1);
							i++;
							txtbGPub.Text = sLine.Substring(i,1);
							i++;
							txtbConf.Text = sLine.Substring(i,1);
							i++;
							txtbFest.Text = sLine.Substring(i,1);
							i++;
							txtbIndx.Text = sLine.Substring(i,1);
							i++;
							//Dictonary position
							i++;
							txtbLitF.Text = sLine.Substring(i,1);
							i++;
							txtbBiog.Text =  sLine.Substring(i,1);
							pBook.BringToFront();
						break;
						case "m":
							gItems = frm008.ActionItems.ER;
							if (gfield == "008")
								txtcType.Enabled = false;

							// The electronic-resource layout skips four positions, reads Audn
							// and Form, then skips to File. One further position is passed
							// before GPub.
							i = i+4;
							// From 18 this reads Audn at 22, Form at 23, File at 26 and GPub at
							// 28. From 1 in a 006 the same steps give 5, 6, 9 and 11, which match
							// where Build006 places these boxes between its backslash fills.
							txtcAudn.Text = sLine.Substring(i,1);
							i++;
							txtcForm.Text = sLine.Substring(i,1);
							i=i+3;

							txtcFile.Text = sLine.Substring(i,1);
							i++;
							i++;
							txtcGPub.Text = sLine.Substring(i,1);
							pComp.BringToFront();
						break;
						case "e":
						case "f":
							gItems = frm008.ActionItems.Map;
							if (gfield=="008")
								txtmType.Enabled = false;

							// Map positions in an 008: Relf 18-21, Proj 22-23, CrTp 25, GPub 28,
							// Form 29, Indx 31, SpFm 33-34. Subtract 17 for a 006.
							txtmRelf1.Text = sLine.Substring(i,1);
							i++;
							txtmRelf2.Text = sLine.Substring(i,1);
							i++;
							txtmRelf3.Text = sLine.Substring(i,1);
							i++;
							txtmRelf4.Text = sLine.Substring(i,1);
							i++;
							// Proj is the only two-character read; the following step of 3 passes
							// its second character and one more position before CrTp.
							txtmProj.Text = sLine.Substring(i,2);
							i = i+3;
							txtmCrTp.Text = sLine.Substring(i,1);
							i = i+3;
							
							txtmGPub.Text = sLine.Substring(i,1);
							i++;
							
							txtmForm.Text = sLine.Substring(i,1);
							i = i+2;
							
							txtmIndx.Text = sLine.Substring(i,1);
							i = i+2;
							
							txtmSpFm1.Text = sLine.Substring(i,1);
							i++;

							txtmSpFm2.Text = sLine.Substring(i,1);
							pMap.BringToFront();
						break;
						case "p":
							gItems = frm008.ActionItems.Mixed;
							if (gfield == "008")
								txtmmType.Enabled = false;

							// Only one element is read: Form at 23 in an 008 or 6 in a 006.
							// Build006 fills every other position of this layout with backslashes.
							i = i+5;
							txtmmForm.Text = sLine.Substring(i,1);
							pMixed.BringToFront();
						break;
						case "c":
						case "d":
							gItems = frm008.ActionItems.Score;
							if (gfield == "008")
								txtscType.Enabled = false;

							// Positions read in an 008: Comp 18-19, FMus 20, then one skipped,
							// Audn 22, Form 23, AccM 24-29, LTxt 30-31. Positions 32 to 34 are not
							// read.
							txtscComp1.Text = sLine.Substring(i,1);
							i++;
							txtscComp2.Text = sLine.Substring(i,1);
							i++;
							txtscFMus.Text = sLine.Substring(i,1);
							i = i+2;

							txtscAudn.Text = sLine.Substring(i,1);
							i++;
							txtscForm.Text = sLine.Substring(i,1);
							i++;
							txtscAccM1.Text = sLine.Substring(i,1);
							i++;
							txtscAccM2.Text = sLine.Substring(i,1);
							i++;
							txtscAccM3.Text = sLine.Substring(i,1);
							i++;
							txtscAccM4.Text = sLine.Substring(i,1);
							i++;
							txtscAccM5.Text = sLine.Substring(i,1);
							i++;
							txtscAccM6.Text = sLine.Substring(i,1);
							i++;
							txtscLTxt1.Text = sLine.Substring(i,1);			
							i++;
							txtscLTxt2.Text = sLine.Substring(i,1);
							pScore.BringToFront();
						break;
						case "s":
							gItems = frm008.ActionItems.Serial;
							if (gfield == "008")
								txtslType.Enabled = false;

							// Serial positions in an 008 run from Freq at 18 through Conf at 29
							// one by one, then the step of 4 passes 30 to 32, putting Alph at 33
							// and S_L at 34.
							txtslFreq.Text = sLine.Substring(i,1);
							i++;
							txtslRegl.Text = sLine.Substring(i,1);
							i++;
							txtslISSN.Text = sLine.Substring(i,1);
							i++;
							txtslSrTp.Text = sLine.Substring(i,1);
							i++;
							txtslOrig.Text = sLine.Substring(i,1);
							i++;
							txtslForm.Text = sLine.Substring(i,1);
							i++;
							txtslEntW.Text = sLine.Substring(i,1);
							i++;
							txtslCont1.Text = sLine.Substring(i,1);
							i++;
							txtslCont2.Text = sLine.Substring(i,1);
							i++;
							txtslCont3.Text = sLine.Substring(i,1);
							i++;
							txtslGPub.Text  = sLine.Substring(i,1);
							i++;
							txtslConf.Text = sLine.Substring(i,1);
							i = i+4;
							txtslAlph.Text = sLine.Substring(i,1);
							i++;
							txtslS_L.Text = sLine.Substring(i,1);
							pSerial.BringToFront();
						break;
						case "i":
						case "j":
							gItems = frm008.ActionItems.Sound;
							if (gfield == "008")
								txtsdType.Enabled = false;

							// Sound recordings use the same position walk as scores (Comp, FMus,
							// skip one, Audn, Form, AccM, LTxt) but fill a separate set of boxes.
							txtsdComp1.Text = sLine.Substring(i,1);
							i++;
							txtsdComp2.Text = sLine.Substring(i,1);
							i++;
							txtsdFMus.Text = sLine.Substring(i,1);
							i = i+2;
							txtsdAudn.Text = sLine.Substring(i,1);
							i++;
							txtsdForm.Text = sLine.Substring(i,1);
							i++;
							txtsdAccM1.Text = sLine.Substring(i,1);
							i++;
							txtsdAccM2.Text = sLine.Substring(i,1);
							i++;
							txtsdAccM3.Text = sLine.Substring(i,1);
							i++;
							txtsdAccM4.Text = sLine.Substring(i,1);
							i++;
							txtsdAccM5.Text = sLine.Substring(i,1);
							i++;
							txtsdAccM6.Text = sLine.Substring(i,1);
							i++;
							txtsdLTxt1.Text = sLine.Substring(i,1);			
							i++;
							txtsdLTxt2.Text = sLine.Substring(i,1);
							PSoundRec.BringToFront();
						break;
						case "g":
						case "k":
						case "o":
						case "r":
							gItems = frm008.ActionItems.Visual;
							if (gfield == "008")
								txtvmType.Enabled = false;

							// Visual positions in an 008: Time 18-20, Audn 22, GPub 28, Form 29,
							// TMat 33, Tech 34. The steps of 6 and 4 pass over positions this form
							// does not edit.
							txtvmTime1.Text = sLine.Substring(i,1);
							i++;
							txtvmTime2.Text = sLine.Substring(i,1);
							i++;
							txtvmTime3.Text = sLine.Substring(i,1);
							i = i+2;
				
							txtvmAudn.Text = sLine.Substring(i,1);
							i = i+6;

							txtvmGPub.Text = sLine.Substring(i,1);
							i++;

							txtvmForm.Text = sLine.Substring(i,1);
							i = i+4;

							txtvmTMat.Text = sLine.Substring(i,1);
							i++;

							txtvmTech.Text = sLine.Substring(i,1);		
							pVisual.BringToFront();
						break;
					
					}
					break;
				case frm008.ActionItems.Book:
					pBook.BringToFront();
					break;
				case frm008.ActionItems.ER:
					pComp.BringToFront();
					break;
				case frm008.ActionItems.Map:
					pMap.BringToFront();
					break;
				case frm008.ActionItems.Mixed:
					pMixed.BringToFront();
					break;
				case frm008.ActionItems.Score:
					pScore.BringToFront();
					break;
				case frm008.ActionItems.Serial:
					pSerial.BringToFront();
					break;
				case frm008.ActionItems.Sound:
					PSoundRec.BringToFront();
					break;
				case frm008.ActionItems.Visual:
					pVisual.BringToFront();
					break;
			}	
		}
		/// <summary>
		/// Repeats the label sizing from the constructor once the form is actually loaded.
		/// </summary>
		private void frm008_Load(object sender, System.EventArgs e)
		{
			//Size the form controls to the correct size
			cglobal.mglobal.SizeLabels(this);
		}

		private void cmd_Close_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// Load OCLC Page specific to the field in question
		/// </summary>
		/// <param name="sName"></param>
		private void GetOCLCType(string sName)
		{
			// Builds the help address from the lower-cased code and hands it to Process.Start,
			// which opens it with the system's default handler for web addresses.
			System.Diagnostics.Process.Start("http://www.oclc.org/bibformats/en/fixedfield/" + sName.ToLower() + ".shtm");
		}

		/// <summary>
		/// Each handler below only passes a fixed code; panels share codes such as "type", "audn"
		/// and "form", so the same page opens from several layouts.
		/// </summary>
		private void lnkSrce_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("srce");
		}

		private void lnkbMRec_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("mrec");
		}

		private void lnkbLang_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("lang");
		}

		private void lnkbCtry_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("ctry");
		}

		private void lnkbDtSt_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("dtst");
		}

		private void lnkbDates_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("dates");
		}

		private void lnksdType_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("type");
		}

		private void lnksdComp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("comp");
		}

		private void lnksdFMus_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("fmus");
		}

		private void lnksdAudn_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("audn");
		}

		private void lnksdLTxt_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("ltxt");
		}

		private void lnksdAccM_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("accm");
		}

		private void lnksdForm_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("form");
		}

		private void lnkbType_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("type");
		}

		private void lnkbIlls_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("ills");
		}

		private void lnkbAudn_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("audn");
		}

		private void lnkbForm_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("form");
		}

		private void lnkbCont_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("cont");
		}

		private void lnkbGPub_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("gpub");
		}

		private void lnkbConf_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("conf");
		}

		private void lnkbFest_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("fest");
		}

		private void lnkbIndx_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("indx");
		}

		private void lnkbLitF_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("litf");
		}

		private void lnkbBiog_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("biog");
		}

		private void lnkcType_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("type");
		}

		private void lnkcAudn_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("audn");
		}

		private void lnkcGPub_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("gpub");
		}

		private void lnkcFile_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("file");
		}

		private void lnkmType_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("type");
		}

		private void lnkmRelf_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("relf");
		}

		private void lnkmProj_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("proj");
		}

		private void lnkmCrTp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("crtp");
		}

		private void lnkmGPub_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("gpub");
		}

		private void lnkmForm_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("form");
		}

		private void lnkmIndx_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("indx");
		}

		private void lnkmSpFm_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("spfm");
		}

		private void lnkmmType_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("type");
		}

		private void lnkmmForm_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("form");
		}

		private void lnkscType_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("type");
		}

		private void lnkscComp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("comp");
		}

		private void lnkscFMus_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("fmus");
		}

		private void lnkscAudn_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("audn");
		}

		private void lnkscForm_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("form");
		}

		private void lnkscAccM_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("accm");
		}

		private void lnkscLTxt_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("ltxt");
		}

		private void lnkslType_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("type");
		}

		private void lnkslFreq_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("freq");
		}

		private void lnkslRegl_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("regl");
		}

		private void lnkslISSN_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("issn");
		}

		private void lnkslSrTp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("srtp");
		}

		private void lnkslOrig_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("orig");
		}

		private void lnkslForm_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("form");
		}

		private void lnkslEntW_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("entw");
		}

		private void lnkslCont_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("cont");
		}

		private void lnkslGPub_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("gpub");
		}

		private void lnkslConf_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("conf");
		}

		private void lnkslAlph_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("alph");
		}

		/// <summary>
		/// The S_L box's help link passes the code "succ", not a code built from the box name.
		/// </summary>
		private void lnkslS_L_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("succ");
		}

		private void lnkvmType_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("type");
		}

		private void lnkvmTime_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("time");
		}

		private void lnkvmAudn_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("audn");
		}

		private void lnkvmGPub_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("gpub");
		}

		private void lnkvmForm_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("form");
		}

		private void lnkvmTMat_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("tmat");
		}

		private void lnkvmTech_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("tech");
		}

		private void cmd_Ok_Click(object sender, System.EventArgs e)
		{
			//depending upon where the form is called from, the bool inset field is set in the frm008,
			//So this should know if it's a new or edited item. 
			string sLine = "";
			// The builder is chosen by gfield alone; any value other than "006" goes to Build008.
			if (gfield == "006")
				sLine = Build006();
			else
				sLine = Build008();

			if (insert_field == false)
			{
				MessageBox.Show("here");
                if (gfield == "008")
                {
					//Get the index Field
					string[] arrLines = objEditor.rtxt_Edit.Lines;
                    // Keeps the first 12 characters of the current line, the six-character "=008
                    // " prefix plus the six characters in front of the built text, and appends the
                    // rebuilt string. The line must hold at least 12 characters.
                    changeLine(objEditor.rtxt_Edit, gIndex, arrLines[gIndex].Substring(0,12) + sLine);
				}
				else
				{
                    // A 006 line is rewritten whole, with the same six-character prefix LoadData
                    // strips, so opening the dialog again parses it at the same offsets.
                    changeLine(objEditor.rtxt_Edit, gIndex, "=006  " + sLine);
				}
			}
			else
			{
				// A new 008 is stamped with the current local date as two-digit year, month and
				// day. Year.ToString().Substring(2) keeps the last two digits of a four-digit
				// year, and ToString("00") zero-pads a month or day below 10.
				if (gfield == "008")
					sLine = "=008  " + System.DateTime.Now.Year.ToString().Substring(2) + System.DateTime.Now.Month.ToString("00") + System.DateTime.Now.Day.ToString("00") + sLine;
				else
					sLine = "=006  " + sLine;
				// Replaces whatever is selected in the editor, or inserts at the caret when
				// nothing is selected, then moves the caret to gStart.
				objEditor.rtxt_Edit.SelectedText = sLine + System.Environment.NewLine;
				objEditor.rtxt_Edit.SelectionStart = gStart;

			}

			//close out the form
			this.Close();
		}

		private void changeLine(RichTextBox RTB, int line, string text) 
		{ 
		int s1 = RTB.GetFirstCharIndexFromLine(line); 
		int s2 = (line < RTB.Lines.Length - 1) ?
		RTB.GetFirstCharIndexFromLine(line + 1) - 1 : RTB.Text.Length; 
		RTB.Select(s1, s2 - s1); 
		RTB.SelectedText = text; 
		}

		/// <summary>
		/// Based upon the settings, build the field data
		/// </summary>
		/// <returns></returns>
		private string Build006()
		{
			string sfield = "";
			// Visits every text box inside each panel that is a direct child of the form, across
			// all panels and not only the visible one. A box shorter than its MaxLength is
			// right-padded with backslashes, so an empty one-character box becomes "\", and the
			// padded value is written back into the box.
			for (int i =0; i<this.Controls.Count; i++)
			{
				if (this.Controls[i] is Panel)
				{
					Panel p = ((Panel)(this.Controls[i]));
					for (int j =0; j<p.Controls.Count; j++) 
					{
						if (p.Controls[j] is TextBox)
						{
							TextBox t = (TextBox)p.Controls[j];

							if (t.Text.Length < t.MaxLength)
							{
								t.Text = t.Text.PadRight(t.MaxLength, '\\');
							}
						}
					}
				}
			}

			sfield = "";

			// Each layout joins its boxes in field order and inserts literal backslashes for
			// positions the form does not edit, matching the gaps LoadData steps over. If gItems
			// is still Edit, no case matches and an empty string is returned.
			switch (gItems)
			{
				case frm008.ActionItems.Book:
					// With one character per box this yields 18 characters: Type at 0, Ills 1-4,
					// Audn 5, Form 6, Cont 7-10, GPub 11, Conf 12, Fest 13, Indx 14, a backslash
					// at 15 for the position LoadData skips, LitF 16 and Biog 17.
					sfield = txtbType.Text + txtbIlls1.Text + txtbIlls2.Text + txtbIlls3.Text + txtbIlls4.Text + txtbAudn.Text + txtbForm.Text + txtbCont1.Text + txtbCont2.Text + txtbCont3.Text + txtbCont4.Text + txtbGPub.Text + txtbConf.Text + txtbFest.Text + txtbIndx.Text + "\\" + txtbLitF.Text + txtbBiog.Text;
				break;
				case frm008.ActionItems.ER:
					sfield = txtcType.Text + "\\\\\\\\" + txtcAudn.Text + txtcForm.Text + "\\\\" + txtcFile.Text + "\\" + txtcGPub.Text + "\\\\\\\\\\\\";
				break;
				case frm008.ActionItems.Map:
					// txtmProj contributes two characters, so the single backslash after it lands
					// on position 7, the position LoadData passes before CrTp.
					sfield = txtmType.Text + txtmRelf1.Text + txtmRelf2.Text + txtmRelf3.Text + txtmRelf4.Text + txtmProj.Text + "\\" + txtmCrTp.Text + "\\\\" + txtmGPub.Text + txtmForm.Text + "\\" + txtmIndx.Text + "\\" + txtmSpFm1.Text + txtmSpFm2.Text;
				break;
				case frm008.ActionItems.Mixed:
					sfield = txtmmType.Text + "\\\\\\\\\\" + txtmmForm.Text + "\\\\\\\\\\\\\\\\\\\\\\";
				break;
				case frm008.ActionItems.Score:
					// The three trailing backslashes cover the positions after LTxt that LoadData
					// does not read.
					sfield = txtscType.Text + txtscComp1.Text + txtscComp2.Text + txtscFMus.Text + "\\" + txtscAudn.Text + txtscForm.Text + txtscAccM1.Text + txtscAccM2.Text + txtscAccM3.Text + txtscAccM4.Text + txtscAccM5.Text + txtscAccM6.Text + txtscLTxt1.Text + txtscLTxt2.Text + "\\\\\\";
					break;
				case frm008.ActionItems.Serial:
					// The three backslashes between Conf and Alph cover the positions the serial
					// reader passes with its step of 4.
					sfield = txtslType.Text + txtslFreq.Text + txtslRegl.Text + txtslISSN.Text + txtslSrTp.Text + txtslOrig.Text + txtslForm.Text + txtslEntW.Text + txtslCont1.Text + txtslCont2.Text + txtslCont3.Text + txtslGPub.Text + txtslConf.Text + "\\\\\\" + txtslAlph.Text + txtslS_L.Text;
					break;
				case frm008.ActionItems.Sound:
					// Laid out exactly like the Score case, taking its characters from the
					// sound-recording boxes.
					sfield = txtsdType.Text + txtsdComp1.Text + txtsdComp2.Text + txtsdFMus.Text + "\\" + txtsdAudn.Text + txtsdForm.Text + txtsdAccM1.Text + txtsdAccM2.Text + txtsdAccM3.Text + txtsdAccM4.Text + txtsdAccM5.Text + txtsdAccM6.Text + txtsdLTxt1.Text + txtsdLTxt2.Text + "\\\\\\";
				break;
				case frm008.ActionItems.Visual:
					// The backslash runs of one, five and three match the steps of 2, 6 and 4 that
					// LoadData takes between Time, Audn, GPub and TMat.
					sfield = txtvmType.Text + txtvmTime1.Text + txtvmTime2.Text + txtvmTime3.Text + "\\" + txtvmAudn.Text + "\\\\\\\\\\" + txtvmGPub.Text + txtvmForm.Text + "\\\\\\" + txtvmTMat.Text + txtvmTech.Text;
				break;
			}

				return sfield;

		}

	}
}
