/*
 * Menu and toolbar handlers for this editor form: AtomPub publishing, repair of {lcub}/{rcub}
 * mnemonics, Arabic transliteration, keyboard helpers, ISBD punctuation cleanup, selection
 * tracking and combining-character styling. Most batch actions follow one pattern: SaveFile writes
 * the editor text to a temp file, an engine object from cglobal.mglobal writes its result to a
 * second file, and UpdateEditor loads that result only when a change was reported; otherwise both
 * temp files are deleted. The transliteration handlers take their text from the selection, the
 * right-clicked line or the caret line. They then either copy a direct result to the clipboard or
 * open frmTransliterate. Config files missing from ConfigDataPath are first copied from
 * ShadowConfigsDataPath.
 */
using Interfaces;
using Microsoft.Win32;
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net.NetworkInformation;
using Zoom.Net.YazSharp;
using FormatHandler;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using static System.Math;

namespace MarcEdit
{
	public partial class meEditor : Form , IHost
	{

		/// <summary>
		/// Converts the editor contents to MARCXML one record at a time and uploads each one
		/// through atom_pub. Every server reply is gathered in respBody and shown in a results
		/// window. A record that fails conversion is skipped without a message, though the record
		/// counter still advances.
		/// </summary>
		private void toolbar_atompublish_Click(object sender, EventArgs e)
		{
			atom_pub ap = new atom_pub();
			frmStatus fstat = new frmStatus();
			string uploadField = "001";
			string respBody = "";

			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_controlfield", "001", ref uploadField);

			string tmpfile = cglobal.mglobal.GenerateTempFile();
			SaveFile(tmpfile, false, false);

			string tmpfile2 = cglobal.mglobal.GenerateTempFile();
			mengine60.mengine60 me60 = cglobal.mglobal.CreateMARCEngine();
			int iErr = 0;

			if (me60.ReadMnemonic(ref tmpfile, ref tmpfile2, out iErr) <= 0 || iErr != 0)
			{
				MessageBox.Show("While processing this data to MARCXML, some of the data reported as invalid.  Validate these records and try again.");
				try { if (File.Exists(tmpfile)) { File.Delete(tmpfile); } if (File.Exists(tmpfile2)) { File.Delete(tmpfile2); }; }
				catch { }
				return;
			}

			string tmpfile3 = cglobal.mglobal.GenerateTempFile();
			string tmpfile4 = cglobal.mglobal.GenerateTempFile();

			Stream s = new FileStream(tmpfile2, FileMode.Open, FileAccess.Read);
			StreamReader sr = new StreamReader(s, Encoding.GetEncoding(1252));

			StringBuilder strb = new StringBuilder(3500);
			// strb holds text across reads, so a record split between two CHUNK_SIZE blocks is
			// completed by the next block before it is processed.
			char[] cbuffer = new char[CHUNK_SIZE];

			//Read the MARC data record by record and convert each one to MARCXML.
			string sData = "";
			int iRecord = 1;
			int iRead = 0;
			int iStopPeick = 0;
			fstat.lbCaption.Text = "Starting data processing";
			fstat.Show();
			Application.DoEvents();

			while (sr.Peek() > -1)
			{
				iRead = sr.Read(cbuffer, 0, meEditor.CHUNK_SIZE);
				strb.Append(cbuffer, 0, iRead);
				iStopPeick = strb.ToString().IndexOf('\u001D');

				while (iStopPeick > -1)
				{
					sData = strb.ToString().Substring(0, iStopPeick + 1);
					sData = sData.Replace("\r\n", "  "); sData = sData.TrimEnd('\0', ' ', '\r', '\n');

					// tmpfile3 is overwritten for each record, so ReadMARCXML always sees a single
					// record.
					StreamWriter sw = new StreamWriter(tmpfile3, false, Encoding.GetEncoding(1252));
					sw.Write(sData);
					sw.Close();

					fstat.lbCaption.Text = "Processing Record #: " + iRecord.ToString();
					Application.DoEvents();

					// When iErr is nonzero nothing is uploaded, but strb is still trimmed so the
					// loop moves to the next record.
					me60.ReadMARCXML(ref tmpfile3, ref tmpfile4, true, out iErr);

					if (iErr == 0)
					{
						StreamReader srtmp = new StreamReader(tmpfile4, Encoding.UTF8, false);
						string uploadstring = srtmp.ReadToEnd();
						srtmp.Close();
						respBody += ap.Upload(uploadstring) + System.Environment.NewLine;
					}

					strb.Remove(0, sData.Length);

					iStopPeick = strb.ToString().IndexOf('\u001D');
					iRecord += 1;
				}
			}

			sr.Close();
			s.Close();

			fstat.Close();
			// All four temp files are removed only here, after the loop. The early-return path
			// above deletes just the first two.
			cglobal.mglobal.DeleteFile(tmpfile2, true);
			cglobal.mglobal.DeleteFile(tmpfile4, true);
			cglobal.mglobal.DeleteFile(tmpfile, true);
			cglobal.mglobal.DeleteFile(tmpfile3, true);

			frmResults fresults = new frmResults();
			fresults.LoadString("Data has been processed.\nServer Response: \n" + respBody);
			fresults.Show();
		}

		/// <summary>
		/// Runs FixLeftRightParen over a saved copy of the editor. The editor is replaced only when
		/// bChanged is set and a result path came back; otherwise both files are deleted. The
		/// message that follows depends on bChanged alone.
		/// </summary>
		private void correctlcubrcubMnemonicErrorsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string sfilename = "";
			sfilename = cglobal.mglobal.GenerateTempFile();
			SaveFile(sfilename, false, false);

			meedit60.meedit60 mec = cglobal.mglobal.CreateMEditObject(null); mec.FileEncoding = pEncoding;
			string mnemFile = "";
			bool bChanged = false;

			mnemFile = mec.FixLeftRightParen(sfilename, ref bChanged);

			if (bChanged == true && mnemFile.Length > 0)
			{
				cglobal.mglobal.UpdateEditor(this, sfilename, mnemFile);
			}
			else
			{
				if (mnemFile.Length > 0) { File.Delete(mnemFile); }
				File.Delete(sfilename);
			}

			if (bChanged == true)
			{
				cglobal.mglobal.RaiseMessage("The process encountered and modified {lcub} and {rcub} values and have made the requested modifications.");
			}
			else
			{
				cglobal.mglobal.RaiseMessage("No {lcub}/{rcub} pairs were identified so no changes were made.");
			}
		}

        /// <summary>
        /// Picks the Arabic source text. This is the selection if there is one; otherwise it is the
        /// whole line under the last right-click point or, with no such point, the caret's line. On
        /// an empty editor it opens a blank frmTransliterate with gIndex -1 and stops.
        /// </summary>
        private void fromArabicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int lineStart = -1;
            string Text = "";

            if (rtxt_Edit.TextLength > 0)
            {
                if (rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint != null)
                    {
                        lineStart = rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        lineStart = rtxt_Edit.GetLineFromCharIndex(lineStart);
                    }
                    else { lineStart = rtxt_Edit.GetLineFromCharIndex(rtxt_Edit.SelectionStart); }
                    var firstIndexOfSelectedLine = lineStart;
                    Text = rtxt_Edit.Lines[firstIndexOfSelectedLine];

                }
                else { Text = rtxt_Edit.SelectedText; }
            }
            else {
                frmTransliterate frmT = new frmTransliterate
                {
                    gTranType = frmTransliterate.Transliterate_Type.arabic2latin,
                    gIndex = lineStart,
                    gEditor = this
                };

                frmT.Show();
                return;
            }

            // Only a sender named fromArabicToolStripMenuItem1 transliterates at once and copies
            // to the clipboard; every other sender opens the pre-filled form. The test compares
            // the exact type, so a subclass of ToolStripMenuItem takes the form path.
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                if (((ToolStripMenuItem)sender).Name == "fromArabicToolStripMenuItem1")
                {
                    meTransliterate.clsArabic cArabic = new meTransliterate.clsArabic();
                    string pValue = cArabic.Arabic2Transliterated(Text);
                    // Trailing CR and LF are trimmed so the clipboard holds no line break. An
                    // empty result is reported instead of copied.
                    pValue = pValue.TrimEnd("\n\r".ToCharArray());

                    if (!(string.IsNullOrEmpty(pValue)))
                    {
                        System.Windows.Forms.Clipboard.SetText(pValue);
                        cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                    }
                    else
                    {
                        cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                    }
                    return;
                }
            }

            // gIndex stays -1 when the text came from a selection rather than a whole line.
            frmTransliterate frm = new frmTransliterate
            {
                gTranType = frmTransliterate.Transliterate_Type.arabic2latin, 
                gIndex = lineStart, 
                gEditor = this,
                gLine = Text
            };

            frm.txtSource.AppendText(Text + System.Environment.NewLine);
            frm.Show();
        }

        /// <summary>
        /// Mirrors fromArabicToolStripMenuItem_Click in the latin2arabic direction. The direct
        /// clipboard path uses Transliterated2Arabic and is taken for toArabicToolStripMenuItem1.
        /// </summary>
        private void toArabicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int lineStart = -1;
            string Text = "";

            if (rtxt_Edit.TextLength > 0)
            {
                if (rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint != null)
                    {
                        lineStart = rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        lineStart = rtxt_Edit.GetLineFromCharIndex(lineStart);
                    }
                    else
                    {
                        lineStart = rtxt_Edit.GetLineFromCharIndex(rtxt_Edit.SelectionStart);
                    }

                    var firstIndexOfSelectedLine = lineStart;
                    Text = rtxt_Edit.Lines[firstIndexOfSelectedLine];

                }
                else { Text = rtxt_Edit.SelectedText; }
            }
            else {
                frmTransliterate frmTL = new frmTransliterate
                {
                    gTranType = frmTransliterate.Transliterate_Type.latin2arabic, 
                    gIndex = lineStart,
                    gEditor = this
                };

                frmTL.Show();
                return;
            }

            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                if (((ToolStripMenuItem)sender).Name == "toArabicToolStripMenuItem1")
                {
                    meTransliterate.clsArabic cArabic = new meTransliterate.clsArabic();
                    string pValue = cArabic.Transliterated2Arabic(Text);

                    pValue = pValue.TrimEnd("\n\r".ToCharArray());
                    if (!(string.IsNullOrEmpty(pValue)))
                    {
                        System.Windows.Forms.Clipboard.SetText(pValue);
                        cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                    }
                    else
                    {
                        cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                    }
                    return;
                }
            }



            frmTransliterate frm = new frmTransliterate
            {
                gTranType = frmTransliterate.Transliterate_Type.latin2arabic, 
                gIndex = lineStart, 
                gEditor = this,
                gLine = Text
            };

            frm.txtSource.AppendText(Text + System.Environment.NewLine);
            frm.Show();
        }

        /// <summary>
        /// The original sender is passed on so that the name check in the main handler chooses the
        /// clipboard path. The same holds for toArabicToolStripMenuItem1_Click.
        /// </summary>
        private void fromArabicToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.fromArabicToolStripMenuItem_Click(sender, new EventArgs());
        }

        private void toArabicToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.toArabicToolStripMenuItem_Click(sender, new EventArgs());
        }

        private void toolStripMenuItem51_Click(object sender, EventArgs e)
        {

            // pCaller links the keyboard back to this editor, and WindowWrapper over this handle
            // makes the editor its owner window.
            frmVirtualKeyboard frm = new frmVirtualKeyboard();
	        frm.pCaller = this; frm.Show(new WindowWrapper(this.Handle));
        }

		private void internationalKeyboardKeystrokesToolStripMenuItem_Click(object sender, EventArgs e)
        {
	        frmVirtualKeyboard frm = new frmVirtualKeyboard();
	        frm.pCaller = this;

            // The user copy of int_shortcuts.html is seeded from the shadow config folder only
            // when it is absent, so a user copy that already exists is never overwritten.
            if (!System.IO.File.Exists(cglobal.mglobal.ConfigDataPath() + "int_shortcuts.html") &&
                System.IO.File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "int_shortcuts.html"))
            {
                System.IO.File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "int_shortcuts.html",
                                    cglobal.mglobal.ConfigDataPath() + "int_shortcuts.html",
                                    true);
            }

	        frm.pURL = cglobal.mglobal.ConfigDataPath() + "int_shortcuts.html"; 
	        frm.pHideButton = true;
	        frm.Text = "International Keyboard Shortcuts";
	        frm.Show(new WindowWrapper(this.Handle));
        }

        /// <summary>
        /// Same behaviour as internationalKeyboardKeystrokesToolStripMenuItem_Click, bound to a
        /// different menu entry.
        /// </summary>
        private void toolStripMenuItem54_Click(object sender, EventArgs e)
        {
            frmVirtualKeyboard frm = new frmVirtualKeyboard();
            frm.pCaller = this;

            if (!System.IO.File.Exists(cglobal.mglobal.ConfigDataPath() + "int_shortcuts.html") &&
            System.IO.File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "int_shortcuts.html"))
            {
                System.IO.File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "int_shortcuts.html",
                                    cglobal.mglobal.ConfigDataPath() + "int_shortcuts.html",
                                    true);
            }

            frm.pURL = cglobal.mglobal.ConfigDataPath() + "int_shortcuts.html";
            frm.pHideButton = true;
            frm.Text = "International Keyboard Shortcuts";
            frm.Show(new WindowWrapper(this.Handle));
        }

        private void rtxt_Edit_SelectionChanged(object sender, EventArgs e)
        {
        }

        #region "Math Functions"

        private void mathFunctionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void mnuEditShortCutFieldEditCleanISBDPunct_Click(object sender, EventArgs e)
        {
            // Seeds remove_isbd_punc.txt from the shadow configs when it is missing. A failed copy
            // is swallowed; the existence check after the prompt then stops the run.
            if (!System.IO.File.Exists(cglobal.mglobal.ConfigDataPath() + "remove_isbd_punc.txt") &&
                System.IO.File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "remove_isbd_punc.txt"))
                {
                try {
                    System.IO.File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "remove_isbd_punc.txt",
                                        cglobal.mglobal.ConfigDataPath() + "remove_isbd_punc.txt",
                                        true);}
                catch { }
            }

            DialogResult dr = MessageBox.Show("Would you like to Update the ISBD List Before Processing?", "ISBD Character Clean-up", MessageBoxButtons.YesNoCancel);

            if (dr == DialogResult.Cancel)
            {
                return;
            }
            // Yes opens the list in the program associated with the file and blocks until that
            // program exits, so saved edits are read by the run that follows. Cancel stops here,
            // and No goes straight on.
            if (dr == DialogResult.Yes)
            {
                Process p = new Process();
                p.StartInfo.FileName = cglobal.mglobal.ConfigDataPath() + "remove_isbd_punc.txt";
                p.Start();
                p.WaitForExit();
            }

            if (!(File.Exists(cglobal.mglobal.ConfigDataPath() + "remove_isbd_punc.txt")))
            {
                cglobal.mglobal.RaiseError("Config file: " + cglobal.mglobal.ConfigDataPath() + "remove_isbd_punc.txt\nwas not found...stopping");
                return;
            }

            // In task-building mode (bTask) nothing is cleaned now. Instead a tab-separated
            // CLEANISBDCHARACTERS entry naming the list is handed to pTEditor.
            if (bTask == false)
            {
                ProcessCleanISBDCharacters("remove_isbd_punc.txt");
            }
            else
            {
                string sTxt = "CLEANISBDCHARACTERS\tremove_isbd_punc.txt";
                pTEditor.SetTask = sTxt;
            }
        }

        /// <summary>
        /// Loads the rule list sValue from ConfigDataPath, runs CleanISBDCharaters over a saved
        /// copy of the editor, and loads the result when changes were reported. The method always
        /// returns true.
        /// </summary>
        internal bool ProcessCleanISBDCharacters(string sValue, bool IsTask = false, bool bSilent = false)
        {
            var pList = new Hashtable();
            StreamReader sr = new StreamReader(cglobal.mglobal.ConfigDataPath() + sValue, System.Text.Encoding.UTF8, false);
            string sData = "";
            string[] sKeyVal;

            meedit60.meedit60.ISBD_Options ipn = default(meedit60.meedit60.ISBD_Options);

            while (sr.Peek() > -1)
            {
                sData = sr.ReadLine();
                // Each rule is a tab-separated line of key, regex pattern and replacement. Blank
                // lines, # comments, lines without a tab and lines with fewer than three fields
                // are skipped, and any extra fields are ignored. Rules sharing a key build up in
                // one list: two lines keyed a give pList["a"] two entries in file order.
                if (sData.Trim().Length > 0 && !(sData.StartsWith("#")))
                {
                    if (sData.IndexOf("\t") == -1) { continue; }
                    sKeyVal = sData.Split("\t".ToCharArray());
                    if (sKeyVal.Length < 3) { continue; }

                    ipn.IsRegEx = true;
                    ipn.spattern = sKeyVal[1];
                    ipn.sreplacement = sKeyVal[2];

                    if (!pList.ContainsKey(sKeyVal[0]))
                    {
                        List<meedit60.meedit60.ISBD_Options> aValue = new List<meedit60.meedit60.ISBD_Options>();
                        aValue.Add(ipn);
                        pList.Add(sKeyVal[0], aValue);
                    }
                    else
                    {
                        List<meedit60.meedit60.ISBD_Options> aValue = (List<meedit60.meedit60.ISBD_Options>)pList[sKeyVal[0]];
                        aValue.Add(ipn);
                        pList[sKeyVal[0]] = aValue;
                    }


                }
            }

            sr.Close();
            sr = null;


            string tempfile_src = "";
            string tempfile = "";
            int nChangedChars = 0;
            bool bChanged = false;

            tempfile_src = cglobal.mglobal.GenerateTempFile();
            SaveFile(tempfile_src, false, false);

            meedit60.meedit60 mec = cglobal.mglobal.CreateMEditObject(null);
            mec.FileEncoding = pEncoding;

            tempfile = "";
            tempfile = mec.CleanISBDCharaters(tempfile_src, pList, ref bChanged, ref nChangedChars, true);

            if (bChanged == true && tempfile.Length > 0)
            {
                cglobal.mglobal.UpdateEditor(this, tempfile_src, tempfile);
            }
            else
            {
                if (tempfile.Length > 0) { File.Delete(tempfile); }
                File.Delete(tempfile_src);
            }

            // A message appears unless both bSilent and IsTask are true, so a silent call made
            // outside a task still reports.
            if (bSilent == false || IsTask == false)
            {
                if (bChanged == true)
                {
                    cglobal.mglobal.RaiseMessage("Defined ISBD Characters have been cleaned.\nReported Changed Characters: " + nChangedChars.ToString());
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No ISBD Characters were identified in the file.");
                }
            }

            return true;
        }

        #endregion

        private void rtxt_Edit_Validated(object sender, EventArgs e)
        {
        }

        private void rtxt_Edit_ImeModeChanged(object sender, EventArgs e)
        {
        }

		/// <summary>
		/// Acts only while the "en" input keyboard is active. SetMenus runs on every key release
		/// while text is selected, but only once when a selection disappears, which IsSelected
		/// tracks.
		/// </summary>
		private void rtxt_Edit_KeyUp(object sender, KeyEventArgs e)
		{
			string keyboard = this.GetInputKeyboard();
			if (keyboard != "en") { return; }

			if (rtxt_Edit.SelectionLength > 0)
			{
                this.SetMenus();
                IsSelected = true;
			}
			else
			{
                if (IsSelected== true) { IsSelected = false; this.SetMenus(); }
			}
        }

        private void validateRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // frmOCLCValidate reaches this editor through frmG, and its records box is fixed to
            // "[MarcEditor]" and disabled so no other source can be entered.
            var frm = new frmOCLCValidate();
            var fstat = new frmStatus();
            frm.frmG = this;
            frm.txt_Records.Text = "[MarcEditor]";
            frm.txt_Records.Enabled = false;
            frm.Show();
        }

        /// <summary>
        /// Appends a combining mark after each selected character so each one is drawn struck
        /// through. "ab" becomes four characters, and nothing happens without a selection.
        /// </summary>
        private void strikeThroughToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (rtxt_Edit.SelectedText.Length > 0)
            {
                var inputString = rtxt_Edit.SelectedText;
                var o = "";
                foreach(var c in inputString)
                { 
                    o += c.ToString() + '̶';
                }

                rtxt_Edit.SelectedText = o;
            }
        }

        /// <summary>
        /// Same as the strike-through handler but with a combining underline mark, so the selection
        /// doubles in length.
        /// </summary>
        private void underlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (rtxt_Edit.SelectedText.Length > 0)
            {
                var inputString = rtxt_Edit.SelectedText;
                var o = "";

                foreach(var c in inputString)
                {
                    o += c.ToString() + '̲';
                }
                rtxt_Edit.SelectedText = o;
            }
        }
    }
}
