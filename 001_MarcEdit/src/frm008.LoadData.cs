/*
 * Loads a MARC 008 or 006 fixed field from an editor line into per-material panels of text boxes,
 * and writes the edited values back as a rebuilt line. LoadData splits the line by character
 * position. It takes the material type from the leader for an 008, or from the field's first
 * character for a 006, fills the matching panel and stores that type in gItems. On OK,
 * cmd_Ok_Click calls Build006 or Build008, which pad short boxes with backslash fill and join the
 * positions in the order LoadData read them. It then replaces line gIndex of the editor's rich
 * text box or inserts a new line. LoadData must run first, because gItems decides which panel's
 * boxes are joined; the link-label handlers only open help pages.
 */
using System;
using System.Windows.Forms;

namespace MarcEdit
{
    public partial class frm008 : Form
    {
        /// <summary>
        /// sLine is an editor line that begins with a six-character tag prefix, and LDR is the
        /// leader string, used only for an 008. With item Edit the panel is chosen from the data
        /// and filled from sLine. Any other value only brings that panel forward and leaves its
        /// boxes as they are. Every read must fall inside the line, because Substring throws
        /// ArgumentOutOfRangeException for a start or length past its end.
        /// </summary>
        public void LoadData(string sLine, ActionItems item, string LDR)
        {
            // Stays empty when sLine is empty, so the Edit switch below matches no case, shows no
            // panel and leaves gItems at Edit.
            string typeOfMaterial = "";
            mengine60.mengine60 _mEngine = cglobal.mglobal.CreateMARCEngine();
            sLine = _mEngine.Replace_Diacritics(sLine, 1);
            LDR = _mEngine.Replace_Diacritics(LDR, 1);
            Int32 i = 0;
            // Holds the caller's value until the Edit switch replaces it with the concrete
            // material type that the Build methods switch on.
            gItems = item;

            if (gfield == "006")
            {
                //Load Info...
                if (sLine.Length > 0)
                {
                    // Removes the six-character "=006  " prefix, so index 0 is 006/00, the
                    // form-of-material code that selects the panel.
                    sLine = sLine.Substring(6);
                    typeOfMaterial = sLine.Substring(0, 1);
                }
                // A 006's material-specific positions 01-17 mirror 008/18-34, so starting at 1
                // here and at 18 for an 008 lets each case below use one read sequence for both
                // fields.
                i = 1;
                // A 006 has no dates, country, language or trailing 008/38-39 positions, so these
                // boxes are disabled and stay out of Build006.
                txtDtSt.Enabled = false;
                txtDates1.Enabled = false;
                txtDates2.Enabled = false;
                txtCtry.Enabled = false;
                txtLang.Enabled = false;
                txtMRec.Enabled = false;
                txtSrce.Enabled = false;
            }
            else if (gfield == "008")
            {
                if (sLine.Length > 0)
                {
                    // Leader/06, the type of record, chooses the panel for an 008 (indexes 6 and 7
                    // of LDR as passed).
                    typeOfMaterial = LDR.Substring(6, 1);
                    if (typeOfMaterial == "a")
                    {
                        // A language-material record whose leader/07 is b, i or s is shown with
                        // the serial layout instead of the book layout.
                        string bibLevel = LDR.Substring(7, 1);
                        if (bibLevel == "b" || bibLevel == "s" || bibLevel == "i") typeOfMaterial = "s";
                    }
                    // After the six-character prefix is removed, each index equals the 008
                    // position, so index 6 is 008/06. Positions 0-5 are not loaded; cmd_Ok_Click
                    // keeps them from the existing line.
                    sLine = sLine.Substring(6);
                    i = 6;
                    // Reads 008/06 and then advances i to 7. Dates1 takes 07-10, Dates2 takes
                    // 11-14 and Ctry takes 15-17.
                    txtDtSt.Text = sLine.Substring(i++, 1);
                    txtDates1.Text = sLine.Substring(i, 4);
                    i += 4;
                    txtDates2.Text = sLine.Substring(i, 4);
                    i += 4;
                    txtCtry.Text = sLine.Substring(i, 3);
                    // Skips the material-specific block: Lang is 008/35-37, MRec 38 and Srce 39.
                    i = 35;
                    txtLang.Text = sLine.Substring(i, 3);
                    i += 3;
                    txtMRec.Text = sLine.Substring(i++, 1);
                    txtSrce.Text = sLine.Substring(i, 1);
                }
                // Set even when sLine is empty, so the Edit switch always starts the
                // material-specific reads at 008/18.
                i = 18;
            }

            switch (item)
            {
                //Load Appropriate Tab...
                case ActionItems.Edit:
                    // Each case fills its panel starting at i and brings that panel forward.
                    // Positions passed over with i += n are not edited here, and the Build methods
                    // write fill characters there.
                    switch (typeOfMaterial)
                    {
                        case "a":
                        case "t":
                            gItems = ActionItems.Book;
                            if (gfield == "008") txtbType.Enabled = false; //Can't modify the leader type field...
                            // For an 008: Ills1-4 take 18-21, Audn 22, Form 23, Cont1-4 24-27,
                            // GPub 28, Conf 29, Fest 30 and Indx 31. Position 32 is skipped, then
                            // LitF takes 33 and Biog 34. For a 006, subtract 17 from each
                            // position.
                            txtbIlls1.Text = sLine.Substring(i++, 1);
                            txtbIlls2.Text = sLine.Substring(i++, 1);
                            txtbIlls3.Text = sLine.Substring(i++, 1);
                            txtbIlls4.Text = sLine.Substring(i++, 1);
                            txtbAudn.Text = sLine.Substring(i++, 1);
                            txtbForm.Text = sLine.Substring(i++, 1);
                            txtbCont1.Text = sLine.Substring(i++, 1);
                            txtbCont2.Text = sLine.Substring(i++, 1);
                            txtbCont3.Text = sLine.Substring(i++, 1);
                            txtbCont4.Text = sLine.Substring(i++, 1);
                            txtbGPub.Text = sLine.Substring(i++, 1);
                            txtbConf.Text = sLine.Substring(i++, 1);
                            txtbFest.Text = sLine.Substring(i++, 1);
                            txtbIndx.Text = sLine.Substring(i++, 1);
                            i++;
                            txtbLitF.Text = sLine.Substring(i++, 1);
                            txtbBiog.Text = sLine.Substring(i++, 1);
                            pBook.BringToFront();
                            break;
                        case "m":
                            gItems = ActionItems.ER;
                            if (gfield == "008") txtcType.Enabled = false; //Can't modify the leader type field...
                            // i moves from 18 to 22 for Audn, and Form is read at 23 without
                            // moving i. It then moves to 26 for File and to 28 for GPub.
                            i += 4;
                            txtcAudn.Text = sLine.Substring(i, 1);
                            txtcForm.Text = sLine.Substring(i + 1, 1);
                            i += 4;
                            txtcFile.Text = sLine.Substring(i, 1);
                            i += 2;
                            txtcGPub.Text = sLine.Substring(i, 1);
                            pComp.BringToFront();
                            break;
                        case "e":
                        case "f":
                            gItems = ActionItems.Map;
                            if (gfield == "008") txtmType.Enabled = false; //Can't modify the leader type field...
                            txtmRelf1.Text = sLine.Substring(i++, 1);
                            txtmRelf2.Text = sLine.Substring(i++, 1);
                            txtmRelf3.Text = sLine.Substring(i++, 1);
                            txtmRelf4.Text = sLine.Substring(i++, 1);
                            // Proj is the only two-character read, at 22-23. i += 3 passes it and
                            // 24 to reach CrTp at 25. Then GPub is 28, Form 29, Indx 31 and
                            // SpFm1-2 33-34.
                            txtmProj.Text = sLine.Substring(i, 2);
                            i += 3;
                            txtmCrTp.Text = sLine.Substring(i, 1);
                            i += 3;
                            txtmGPub.Text = sLine.Substring(i++, 1);
                            txtmForm.Text = sLine.Substring(i, 1);
                            i += 2;
                            txtmIndx.Text = sLine.Substring(i, 1);
                            i += 2;
                            txtmSpFm1.Text = sLine.Substring(i++, 1);
                            txtmSpFm2.Text = sLine.Substring(i, 1);
                            pMap.BringToFront();
                            break;
                        case "p":
                            gItems = ActionItems.Mixed;
                            if (gfield == "008") txtmmType.Enabled = false; //Can't modify the leader type field...
                            // Only Form, at 008/23 (006/06), is read for this type.
                            i += 5;
                            txtmmForm.Text = sLine.Substring(i, 1);
                            pMixed.BringToFront();
                            break;
                        case "c":
                        case "d":
                            gItems = ActionItems.Score;
                            if (gfield == "008") txtscType.Enabled = false; //Can't modify the leader type field...
                            // Comp1-2 take 18-19, FMus 20, Part 21, Audn 22, Form 23, AccM1-6
                            // 24-29 and LTxt1-2 30-31. Position 32 is skipped and TrAr is 33.
                            txtscComp1.Text = sLine.Substring(i++, 1);
                            txtscComp2.Text = sLine.Substring(i++, 1);
                            txtscFMus.Text = sLine.Substring(i++, 1);
                            txtscPart.Text = sLine.Substring(i++, 1);
                            txtscAudn.Text = sLine.Substring(i++, 1);
                            txtscForm.Text = sLine.Substring(i++, 1);
                            txtscAccM1.Text = sLine.Substring(i++, 1);
                            txtscAccM2.Text = sLine.Substring(i++, 1);
                            txtscAccM3.Text = sLine.Substring(i++, 1);
                            txtscAccM4.Text = sLine.Substring(i++, 1);
                            txtscAccM5.Text = sLine.Substring(i++, 1);
                            txtscAccM6.Text = sLine.Substring(i++, 1);
                            txtscLTxt1.Text = sLine.Substring(i++, 1);
                            txtscLTxt2.Text = sLine.Substring(i++, 1);
                            i++;
                            txtscTrAr.Text = sLine.Substring(i, 1);
                            pScore.BringToFront();
                            break;
                        case "s":
                            gItems = ActionItems.Serial;
                            if (gfield == "008") txtslType.Enabled = false; //Can't modify the leader type field...
                            // Freq through Conf are read one after another from 18 to 29. i is not
                            // advanced after Conf, so i += 4 moves from 29 to 33 for Alph, and S_L
                            // is 34.
                            txtslFreq.Text = sLine.Substring(i++, 1);
                            txtslRegl.Text = sLine.Substring(i++, 1);
                            txtslISSN.Text = sLine.Substring(i++, 1);
                            txtslSrTp.Text = sLine.Substring(i++, 1);
                            txtslOrig.Text = sLine.Substring(i++, 1);
                            txtslForm.Text = sLine.Substring(i++, 1);
                            txtslEntW.Text = sLine.Substring(i++, 1);
                            txtslCont1.Text = sLine.Substring(i++, 1);
                            txtslCont2.Text = sLine.Substring(i++, 1);
                            txtslCont3.Text = sLine.Substring(i++, 1);
                            txtslGPub.Text = sLine.Substring(i++, 1);
                            txtslConf.Text = sLine.Substring(i, 1);
                            i += 4;
                            txtslAlph.Text = sLine.Substring(i++, 1);
                            txtslS_L.Text = sLine.Substring(i, 1);
                            pSerial.BringToFront();
                            break;
                        case "i":
                        case "j":
                            gItems = ActionItems.Sound;
                            if (gfield == "008") txtsdType.Enabled = false; //Can't modify the leader type field...
                            // Same layout as the score panel: 18 through 31, position 32 skipped,
                            // then TrAr at 33.
                            txtsdComp1.Text = sLine.Substring(i++, 1);
                            txtsdComp2.Text = sLine.Substring(i++, 1);
                            txtsdFMus.Text = sLine.Substring(i++, 1);
                            txtsdPart.Text = sLine.Substring(i++, 1);
                            txtsdAudn.Text = sLine.Substring(i++, 1);
                            txtsdForm.Text = sLine.Substring(i++, 1);
                            txtsdAccM1.Text = sLine.Substring(i++, 1);
                            txtsdAccM2.Text = sLine.Substring(i++, 1);
                            txtsdAccM3.Text = sLine.Substring(i++, 1);
                            txtsdAccM4.Text = sLine.Substring(i++, 1);
                            txtsdAccM5.Text = sLine.Substring(i++, 1);
                            txtsdAccM6.Text = sLine.Substring(i++, 1);
                            txtsdLTxt1.Text = sLine.Substring(i++, 1);
                            txtsdLTxt2.Text = sLine.Substring(i++, 1);
                            i++;
                            txtsdTrAr.Text = sLine.Substring(i++, 1);
                            PSoundRec.BringToFront();
                            break;
                        case "g":
                        case "k":
                        case "o":
                        case "r":
                            gItems = ActionItems.Visual;
                            if (gfield == "008") txtvmType.Enabled = false; //Can't modify the leader type field...
                            // Time1-3 take 18-20 and i stays on 20. Then Audn is 22, GPub 28, Form
                            // 29, TMat 33 and Tech 34.
                            txtvmTime1.Text = sLine.Substring(i++, 1);
                            txtvmTime2.Text = sLine.Substring(i++, 1);
                            txtvmTime3.Text = sLine.Substring(i, 1);
                            i += 2;
                            txtvmAudn.Text = sLine.Substring(i, 1);
                            i += 6;
                            txtvmGPub.Text = sLine.Substring(i++, 1);
                            txtvmForm.Text = sLine.Substring(i, 1);
                            i += 4;
                            txtvmTMat.Text = sLine.Substring(i++, 1);
                            txtvmTech.Text = sLine.Substring(i, 1);
                            pVisual.BringToFront();
                            break;
                    }
                    break;
                // For any value other than Edit, nothing is read; the chosen panel is only brought
                // forward.
                case ActionItems.Book:
                    pBook.BringToFront();
                    break;
                case ActionItems.ER:
                    pComp.BringToFront();
                    break;
                case ActionItems.Map:
                    pMap.BringToFront();
                    break;
                case ActionItems.Mixed:
                    pMixed.BringToFront();
                    break;
                case ActionItems.Score:
                    pScore.BringToFront();
                    break;
                case ActionItems.Serial:
                    pSerial.BringToFront();
                    break;
                case ActionItems.Sound:
                    PSoundRec.BringToFront();
                    break;
                case ActionItems.Visual:
                    pVisual.BringToFront();
                    break;
            }
        }

        private void frm008_Load(object sender, EventArgs e)
        {
            // Runs once when the form loads, passing the form itself to the shared helper.
            cglobal.mglobal.SizeLabels(this, false);
        }

        private void cmd_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GetOCLCType(string sName)
        {
            // Lowercases the code and places it between a fixed base address and a fixed page
            // suffix. Process.Start hands that address to the shell's default handler.
            System.Diagnostics.Process.Start("http://www.oclc.org/bibformats/en/fixedfield/" + sName.ToLower() + ".shtm");
        }

        private void lnkSrce_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("srce");
        }

        private void lnkbMRec_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("mrec");
        }

        private void lnkbLang_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("lang");
        }

        private void lnkbCtry_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("ctry");
        }

        private void lnkbDtSt_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("dtst");
        }

        private void lnkbDates_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("dates");
        }

        private void lnksdType_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Every panel's type link passes "type", so they all open the same page. The same
            // holds for the shared audn, form, gpub and other codes.
            GetOCLCType("type");
        }

        private void lnksdComp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("comp");
        }

        private void lnksdFMus_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("fmus");
        }

        private void lnksdAudn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("audn");
        }

        private void lnksdLTxt_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("ltxt");
        }

        private void lnksdAccM_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("accm");
        }

        private void lnksdForm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("form");
        }

        private void lnkbType_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("type");
        }

        private void lnkbIlls_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("ills");
        }

        private void lnkbAudn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("audn");
        }

        private void lnkbForm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("form");
        }

        private void lnkbCont_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("cont");
        }

        private void lnkbGPub_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("gpub");
        }

        private void lnkbConf_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("conf");
        }

        private void lnkbFest_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("fest");
        }

        private void lnkbIndx_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("indx");
        }

        private void lnkbLitF_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("litf");
        }

        private void lnkbBiog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("biog");
        }

        private void lnkcType_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("type");
        }

        private void lnkcAudn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("audn");
        }

        private void lnkcGPub_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("gpub");
        }

        private void lnkcFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("file");
        }

        private void lnkmType_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("type");
        }

        private void lnkmRelf_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("relf");
        }

        private void lnkmProj_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("proj");
        }

        private void lnkmCrTp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("crtp");
        }

        private void lnkmGPub_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("gpub");
        }

        private void lnkmForm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("form");
        }

        private void lnkmIndx_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("indx");
        }

        private void lnkmSpFm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("spfm");
        }

        private void lnkmmType_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("type");
        }

        private void lnkmmForm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("form");
        }

        private void lnkscType_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("type");
        }

        private void lnkscComp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("comp");
        }

        private void lnkscFMus_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("fmus");
        }

        private void lnkscAudn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("audn");
        }

        private void lnkscForm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("form");
        }

        private void lnkscAccM_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("accm");
        }

        private void lnkscLTxt_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("ltxt");
        }

        private void lnkslType_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("type");
        }

        private void lnkslFreq_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("freq");
        }

        private void lnkslRegl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("regl");
        }

        private void lnkslISSN_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("issn");
        }

        private void lnkslSrTp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("srtp");
        }

        private void lnkslOrig_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("orig");
        }

        private void lnkslForm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("form");
        }

        private void lnkslEntW_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("entw");
        }

        private void lnkslCont_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("cont");
        }

        private void lnkslGPub_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("gpub");
        }

        private void lnkslConf_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("conf");
        }

        private void lnkslAlph_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("alph");
        }

        private void lnkslS_L_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This handler passes "succ" rather than a code built from its control's name.
            GetOCLCType("succ");
        }

        private void lnkvmType_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("type");
        }

        private void lnkvmTime_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("time");
        }

        private void lnkvmAudn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("audn");
        }

        private void lnkvmGPub_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("gpub");
        }

        private void lnkvmForm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("form");
        }

        private void lnkvmTMat_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("tmat");
        }

        private void lnkvmTech_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetOCLCType("tech");
        }

        private void cmd_Ok_Click(object sender, EventArgs e)
        {
            string sOutput = "";

            // Any gfield other than "006" is built as an 008.
            if (gfield == "006")
            {
                sOutput = Build006();
            }
            else
            {
                sOutput = Build008();
            }
            if (!insert_field)
            {
                // The edited line is replaced in place at gIndex. Insert mode instead adds a line
                // at the current selection.
                if (gfield == "008")
                {
                    // The first 12 characters are the "=008  " prefix and 008/00-05, which
                    // LoadData never loaded. They are kept, and the 34 built characters follow.
                    string[] sLine = objEditor.rtxt_Edit.Lines;
                    changeLine(objEditor.rtxt_Edit, gIndex, sLine[gIndex].Substring(0, 12) + sOutput);
                }
                else
                {
                    // Build006 covers all 18 positions, so the whole 006 line is rebuilt from the
                    // prefix.
                    changeLine(objEditor.rtxt_Edit, gIndex, "=006  " + sOutput);
                }
            }
            else
            {
                if (gfield == "008")
                {
                    // A new 008 has no stored positions 0-5, so they are written from the current
                    // date. The year's last two digits come first, then the month and day, each
                    // padded to two digits with "00", for six characters.
                    sOutput = "=" + gfield + "  " + DateTime.Now.Year.ToString().Substring(2) + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + sOutput;
                }
                else
                {
                    sOutput = "=006  " + sOutput;
                }
                // Replaces any selected text at the caret and ends the line with a newline. The
                // caret is then moved back to gStart.
                objEditor.rtxt_Edit.SelectedText = sOutput + Environment.NewLine;
                objEditor.rtxt_Edit.SelectionStart = gStart;
            }
            Close();
        }

        private void changeLine(RichTextBox RTB, int line, string text)
        {
            // Works on character offsets in RTB.Text, so the line's newline is left in place.
            int s1 = RTB.GetFirstCharIndexFromLine(line);
            int s2 = line < RTB.Lines.Length - 1 ? RTB.GetFirstCharIndexFromLine(line + 1) - 1 : RTB.Text.Length;

            RTB.Select(s1, s2 - s1);
            RTB.SelectedText = text;
        }

        /// <summary>
        /// Concatenates the panel's codes into the 18 positions of a 006, with position 0 the type.
        /// Each box is first padded to its own width (one character, two for projection) with
        /// fill characters. Each "\\" literal is a single backslash, the fill character written
        /// for unused positions.
        /// </summary>
        private string Build006()
        {
            //Formats string correct for 006 field
            string sOutput;
            // Only boxes inside panels are padded, because a 006 uses none of the top-level boxes.
            // The padding is written back into each box's Text.
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i] is Panel)
                {
                    Panel p = (Panel)Controls[i];
                    for (int j = 0; j < p.Controls.Count; j++)
                    {
                        if (p.Controls[j] is TextBox)
                        {
                            TextBox txt = (TextBox)p.Controls[j];
                            // A short or empty box is filled with backslashes up to its MaxLength,
                            // so an empty one-character box becomes a single backslash. Text
                            // already at MaxLength is left alone.
                            if (txt.Text.Length < txt.MaxLength)
                            {
                                txt.Text = txt.Text.PadRight(txt.MaxLength, '\\');
                            }
                        }
                    }
                }
            }
            sOutput = "";
            // If gItems is still Edit, no case matches and an empty string is returned.
            switch (gItems)
            {
                case ActionItems.Book:
                    // Type plus 17 characters gives 18. The backslash after Indx stands in for
                    // 006/15, which LoadData skipped.
                    sOutput = txtbType.Text + txtbIlls1.Text + txtbIlls2.Text + txtbIlls3.Text + txtbIlls4.Text + txtbAudn.Text + txtbForm.Text;
                    sOutput += txtbCont1.Text + txtbCont2.Text + txtbCont3.Text + txtbCont4.Text + txtbGPub.Text + txtbConf.Text + txtbFest.Text;
                    sOutput += txtbIndx.Text + "\\" + txtbLitF.Text + txtbBiog.Text;
                    break;
                case ActionItems.ER:
                    // Counted with one-character boxes: type 1, four fill to 5, Audn and Form to
                    // 7, two fill to 9, File 10, one fill 11, GPub 12, and six fill to 18.
                    sOutput = txtcType.Text + "\\\\\\\\" + txtcAudn.Text + txtcForm.Text + "\\\\" + txtcFile.Text + "\\" + txtcGPub.Text + "\\\\\\\\\\\\";
                    break;
                case ActionItems.Map:
                    // Type 1, Relf1-4 to 5, the two-character Proj to 7, fill 8, CrTp 9, two fill
                    // to 11, GPub 12, Form 13, fill 14, Indx 15, fill 16, and SpFm1-2 to 18.
                    sOutput = txtmType.Text + txtmRelf1.Text + txtmRelf2.Text + txtmRelf3.Text + txtmRelf4.Text + txtmProj.Text + "\\" + txtmCrTp.Text + "\\\\";
                    sOutput += txtmGPub.Text + txtmForm.Text + "\\" + txtmIndx.Text + "\\" + txtmSpFm1.Text + txtmSpFm2.Text;
                    break;
                case ActionItems.Mixed:
                    // Type 1, five fill to 6, Form at 006/06 as the seventh character, and eleven
                    // fill to 18.
                    sOutput = txtmmType.Text + "\\\\\\\\\\" + txtmmForm.Text + "\\\\\\\\\\\\\\\\\\\\\\";
                    break;
                case ActionItems.Score:
                    sOutput = txtscType.Text + txtscComp1.Text + txtscComp2.Text + txtscFMus.Text + txtscPart.Text + txtscAudn.Text + txtscForm.Text;
                    // Comp1 through LTxt2 fill 006/01-14, one fill goes to 15, TrAr is 16, and one
                    // fill ends at 17.
                    sOutput += txtscAccM1.Text + txtscAccM2.Text + txtscAccM3.Text + txtscAccM4.Text + txtscAccM5.Text + txtscAccM6.Text + txtscLTxt1.Text + txtscLTxt2.Text + "\\" + txtscTrAr.Text + "\\";
                    break;
                case ActionItems.Serial:
                    sOutput = txtslType.Text + txtslFreq.Text + txtslRegl.Text + txtslISSN.Text + txtslSrTp.Text + txtslOrig.Text + txtslForm.Text + txtslEntW.Text;
                    // Freq through Conf fill 006/01-12, three fill go to 13-15, then Alph is 16
                    // and S_L 17.
                    sOutput += txtslCont1.Text + txtslCont2.Text + txtslCont3.Text + txtslGPub.Text + txtslConf.Text + "\\\\\\" + txtslAlph.Text + txtslS_L.Text;
                    break;
                case ActionItems.Sound:
                    sOutput = txtsdType.Text + txtsdComp1.Text + txtsdComp2.Text + txtsdFMus.Text + txtsdPart.Text + txtsdAudn.Text + txtsdForm.Text;
                    sOutput += txtsdAccM1.Text + txtsdAccM2.Text + txtsdAccM3.Text + txtsdAccM4.Text + txtsdAccM5.Text + txtsdAccM6.Text + txtsdLTxt1.Text + txtsdLTxt2.Text + "\\" + txtsdTrAr.Text + "\\";
                    break;
                case ActionItems.Visual:
                    // Type 1, Time1-3 to 4, fill 5, Audn 6, five fill to 11, GPub 12, Form 13,
                    // three fill to 16, and TMat and Tech to 18.
                    sOutput = txtvmType.Text + txtvmTime1.Text + txtvmTime2.Text + txtvmTime3.Text + "\\" + txtvmAudn.Text + "\\\\\\\\\\" + txtvmGPub.Text + txtvmForm.Text + "\\\\\\" + txtvmTMat.Text + txtvmTech.Text;
                    break;
            }
            return sOutput;
        }

		private string Build008()
		{
			string sfield;
			// Pads both the top-level boxes (dates, country, language and the last two positions)
			// and every panel box. Build006 pads only panel boxes.
			for (int i =0; i<this.Controls.Count; i++)
			{
				if (this.Controls[i] is TextBox)
				{
					TextBox tb = (TextBox)this.Controls[i];
					if (tb.Text.Length < tb.MaxLength)
					{
						tb.Text = tb.Text.PadRight(tb.MaxLength, '\\');
					}
				}
				else if (this.Controls[i] is Panel)
				{
					Panel p = (Panel)this.Controls[i];
					for (int j =0; j<p.Controls.Count; j++)
					{
						if (p.Controls[j] is TextBox)
						{
							TextBox pt = (TextBox)p.Controls[j];
							if (pt.Text.Length < pt.MaxLength)
							{
								pt.Text = pt.Text.PadRight(pt.MaxLength, '\\');
							}
						}
					}

				}

			}
							
			// DtSt 1 + Dates1 4 + Dates2 4 + Ctry 3 gives 12 characters for 008/06-17, assuming
			// each box is at its MaxLength.
			sfield = txtDtSt.Text + txtDates1.Text + txtDates2.Text + txtCtry.Text;

			// Each case appends the same 17 characters as Build006 without the type box, covering
			// 008/18-34. Edit matches no case and appends nothing.
			switch (gItems)
			{
				case frm008.ActionItems.Book:
					sfield = sfield + txtbIlls1.Text + txtbIlls2.Text + txtbIlls3.Text + txtbIlls4.Text + txtbAudn.Text + txtbForm.Text + txtbCont1.Text + txtbCont2.Text + txtbCont3.Text + txtbCont4.Text + txtbGPub.Text + txtbConf.Text + txtbFest.Text + txtbIndx.Text + "\\" + txtbLitF.Text + txtbBiog.Text;
				break;
				case frm008.ActionItems.ER:
					sfield = sfield + "\\\\\\\\" + txtcAudn.Text + txtcForm.Text + "\\\\" + txtcFile.Text + "\\" + txtcGPub.Text + "\\\\\\\\\\\\";
				break;
				case frm008.ActionItems.Map:
					sfield = sfield + txtmRelf1.Text + txtmRelf2.Text + txtmRelf3.Text + txtmRelf4.Text + txtmProj.Text + "\\" + txtmCrTp.Text + "\\\\" + txtmGPub.Text + txtmForm.Text + "\\" + txtmIndx.Text + "\\" + txtmSpFm1.Text + txtmSpFm2.Text;
				break;
				case frm008.ActionItems.Mixed:
					sfield = sfield + "\\\\\\\\\\" + txtmmForm.Text + "\\\\\\\\\\\\\\\\\\\\\\";
				break;
				case frm008.ActionItems.Score:
					sfield = sfield + txtscComp1.Text + txtscComp2.Text + txtscFMus.Text + txtscPart.Text + txtscAudn.Text + txtscForm.Text + txtscAccM1.Text + txtscAccM2.Text + txtscAccM3.Text + txtscAccM4.Text + txtscAccM5.Text + txtscAccM6.Text + txtscLTxt1.Text + txtscLTxt2.Text + "\\" + txtscTrAr.Text + "\\";
				break;
				case frm008.ActionItems.Serial:
					sfield = sfield + txtslFreq.Text + txtslRegl.Text + txtslISSN.Text + txtslSrTp.Text + txtslOrig.Text + txtslForm.Text + txtslEntW.Text + txtslCont1.Text + txtslCont2.Text + txtslCont3.Text + txtslGPub.Text + txtslConf.Text + "\\\\\\" + txtslAlph.Text + txtslS_L.Text;
				break;
				case frm008.ActionItems.Sound:
					sfield = sfield + txtsdComp1.Text + txtsdComp2.Text + txtsdFMus.Text + txtsdPart.Text + txtsdAudn.Text + txtsdForm.Text + txtsdAccM1.Text + txtsdAccM2.Text + txtsdAccM3.Text + txtsdAccM4.Text + txtsdAccM5.Text + txtsdAccM6.Text + txtsdLTxt1.Text + txtsdLTxt2.Text + "\\" + txtsdTrAr.Text + "\\";
				break;
				case frm008.ActionItems.Visual:
					sfield = sfield + txtvmTime1.Text + txtvmTime2.Text + txtvmTime3.Text + "\\" + txtvmAudn.Text + "\\\\\\\\\\" + txtvmGPub.Text + txtvmForm.Text + "\\\\\\" + txtvmTMat.Text + txtvmTech.Text;
				break;
			}

			// Lang, MRec and Srce add 008/35-39. That makes 34 characters, which with the six kept
			// or dated characters gives 40.
			sfield = sfield + txtLang.Text + txtMRec.Text + txtSrce.Text;
			
			return sfield;
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Opens the same page as the form links.
			GetOCLCType("form");
		}

		/// <summary>
		/// Edit (0) tells LoadData to pick the panel from the data. Each other value names one
		/// panel layout, and LoadData stores it in gItems for the Build methods.
		/// </summary>
		public enum ActionItems
		{
			Edit = 0, 
			Book,
			Serial,
			Map,
			Sound, 
			Score, 
			ER,
			Visual,
			Mixed
		}
    }
}
