/*
 * Menu, keyboard, mouse and print handlers for the record editor form. Many of them follow one
 * pattern: SaveFile writes the current editor text to a temp file, that file is transformed line
 * by line or by a meedit60 helper, and the before and after paths go to
 * cglobal.mglobal.UpdateEditor, or any matches are shown in a results window. The scanning
 * handlers read lines that begin with "=" and a tag, and a blank line ends a record. Several
 * handlers either run now or, when bTask is set, store a tab-separated command in pTEditor.SetTask
 * for a matching Process... method to replay later. Shared form state includes pEncoding (used for
 * every read and write), the status window with its export counter, the print cursor fields and
 * the triple-click flag.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading.Tasks;
using FormatHandler;
using System.Drawing;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Text.RegularExpressions;
using meGlobals = MarcEdit.cglobal;


namespace MarcEdit
{
	public partial class meEditor : System.Windows.Forms.Form, Interfaces.IHost
	{
        /// <summary>
        /// Exports the current editor contents through the format handler. The save-folder setting
        /// seeds the file dialog, and the editor is first written to a temp file so unsaved edits
        /// are included. The chosen file name decides the output format. Any exception only closes
        /// the status window; no error message is shown in that case.
        /// </summary>
        void openRefineExport_Click(object sender, EventArgs e)
        {
            string XmlPath = "";
            string ExportPath = "";
            string defaultFilter = "JSON File (*.json)|*.json|Tabbed Delimited File (*.tsv)|*.tsv|All Files (*.*)|*.*";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref XmlPath);
            ExportPath = cglobal.mglobal.SaveFile(XmlPath, defaultFilter, "*.json", cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"global", "tooltip/save","Export OpenRefine Formatted JSON File"));

            // An empty or whitespace path means the dialog was cancelled, so nothing is saved or
            // exported.
            if (ExportPath.Trim().Length == 0) 
				{ return; }

            string tmpFile = cglobal.mglobal.GenerateTempFile("");
            SaveFile(tmpFile, false, false);
            // export_count is shared with objF_UpdateStatus and must be zeroed before the handler
            // starts raising progress events.
            this.export_count = 0;

            try
            {
                OpenRefine FmtHandler = new OpenRefine();
                FmtHandler.UpdateStatus += new OpenRefine.ProcessedRecord(objF_UpdateStatus);

                Exception eResult = null;
                pObjStatus = new frmStatus();
                pObjStatus.Text = "Exporting Data...";
                pObjStatus.lbCaption.Text = "Prepping for Export";
                pObjStatus.Show();
                // DoEvents lets the newly shown status window paint before the long synchronous
                // export holds the UI thread.
                Application.DoEvents();

                OpenRefine.ExportFormats Format = OpenRefine.ExportFormats.JSON;
                // Only a name ending in lowercase ".tsv" switches to TSV. Every other name, ".TSV"
                // included, produces JSON because EndsWith is case-sensitive here.
                if (ExportPath.EndsWith(".tsv")) { Format = OpenRefine.ExportFormats.TSV; }
                // UTF8Encoding(false) writes the output without a byte order mark.
                FmtHandler.FileEncoding = new UTF8Encoding(false);

                FmtHandler.ExportData(tmpFile, ExportPath, ref eResult, Format);

                this.pObjStatus.Close();

                MessageBox.Show("Export has completed.", "OpenRefine Export Has Completed");
            }
            catch
            {
                if (this.pObjStatus != null)
                {
                    this.pObjStatus.Close();
                }
            }
        }

        /// <summary>
        /// Progress callback used by both import and export. It shows the count before incrementing
        /// it, so the first record reported reads 0. DoEvents keeps the status window repainting
        /// while the work runs on the UI thread.
        /// </summary>
        void objF_UpdateStatus(object sender, EventArgs e)
        {
            this.pObjStatus.lbCaption.Text = "Record Exported: " + this.export_count.ToString();
            Application.DoEvents();
            export_count++;
        }

        /// <summary>
        /// Imports a tab-delimited file. The handler converts ImportFile into a fresh temp file,
        /// and UpdateEditor then loads that temp file into the editor, with ImportFile passed as
        /// the source path. Cancelling the dialog leaves the editor untouched; an exception only
        /// closes the status window.
        /// </summary>
        void openRefineImport_Click(object sender, EventArgs e)
        {
            string XmlPath = "";
            string ImportFile = "";
            string defaultFilter = "Tabbed Delimited File (*.tsv)|*.tsv|Text File (*.txt)|*.txt|All Files (*.*)|*.*";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref XmlPath);
            ImportFile = cglobal.mglobal.OpenFile(XmlPath, defaultFilter, "*.tsv", cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"global", "tooltip/open","Import OpenRefine Formatted JSON File"));

            if (ImportFile.Trim().Length == 0)
				{ return; }

            String tmpFile = cglobal.mglobal.GenerateTempFile("");
            this.export_count = 0;

            try
            {
                OpenRefine FmtHandler = new OpenRefine();
                FmtHandler.UpdateStatus += new OpenRefine.ProcessedRecord(objF_UpdateStatus);
                Exception eResult = null;

                this.pObjStatus = new frmStatus();
                this.pObjStatus.Text = "Importing Data...";
                this.pObjStatus.lbCaption.Text = "Prepping for Import";
                this.pObjStatus.Show();
                Application.DoEvents();

                FmtHandler.ImportData(ImportFile, tmpFile, ref eResult);
                pObjStatus.Close();

                MessageBox.Show("Records have been Imported.", "OpenRefine Import Has Completed");
				// The message box is modal and comes before the refresh, so the imported records
				// appear only after the user dismisses it.
				cglobal.mglobal.UpdateEditor(this, ImportFile, tmpFile, 1, true, false);
			}
            catch
            {
                if (this.pObjStatus != null)
                {
                    this.pObjStatus.Close();
                }
            }

        }

		/// <summary>
		/// Asks for a field and four coordinate subfield codes, prefilled with "034:d:e:f:g".
		/// Outside task mode the conversion runs at once. In task mode it records
		/// "CONVERTTODECIMAL", a tab and the spec, so the task runner can later call
		/// ProcessConvertToDecimalDegrees with the same string.
		/// </summary>
		internal void convertToDecimalDegreesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			string input = "034:d:e:f:g";
			string tmpString = "034:d:e:f:g";
            DialogResult dResult = InputBox.ShowInputBox("Format: field number:east long:west long:north lat:south lat: e.g. 034:d:e:f:g", "Degrees/Minutes/Seconds to Degree Conversion", out input, tmpString);
			if (dResult == DialogResult.Cancel)
			{
				// In task mode a cancelled dialog clears the pending task string, so no
				// half-defined step is stored.
				if (bTask)
				{
					pTEditor.SetTask = "";
				}
				return;
			}

			if (!bTask)
			{
				this.ProcessConvertToDecimalDegrees(input);
			}
			else
			{
				string sTask = "CONVERTTODECIMAL" + "\t" + input;
				pTEditor.SetTask = sTask;
			}
			return;
		}

        /// <summary>
        /// Runs the coordinate conversion over the whole editor. The spec must split on ":" into
        /// more than four parts: "034:d:e:f:g" gives 5 and passes, while "034:d:e" gives 3 and
        /// returns false. The whole spec string, not the split parts, goes to the helper, which
        /// reports converted records through iCount. The editor is replaced only when iCount is
        /// above zero. Empty input returns false without a message.
        /// </summary>
        internal bool ProcessConvertToDecimalDegrees(string sValue, bool IsTask = false, bool bSilent = false)
        {
            if (!string.IsNullOrEmpty(sValue))
            {
                string tmpString = sValue;
                string[] Values = new string[4];
                string[] char_split1 = tmpString.Split(":".ToCharArray());

                if (char_split1.Length > 4)
                {
                    string Field = char_split1[0];
                    Values[0] = char_split1[1];
                    Values[1] = char_split1[2];
                    Values[2] = char_split1[3];
                    Values[3] = char_split1[4];
                }
                else
                {
                    if (!bSilent)
                    {
                        cglobal.mglobal.RaiseMessage("Function requires the definition of a field and four coordinates.");
                    }
                    return false;
                }

                int iCount = 0;
                string tmpFile = cglobal.mglobal.GenerateTempFile("");
                // Saving to disk first means the helper converts the current, possibly unsaved
                // text.
                this.SaveFile(tmpFile);

                meedit60.meedit60 objEdit = cglobal.mglobal.CreateMEditObject(null);
                objEdit.FileEncoding = pEncoding;

                string sFile = objEdit.ConvertToDecimalDegrees(tmpFile, sValue, ref iCount, true);

                if (iCount > 0)
                {
                    cglobal.mglobal.UpdateEditor(this, tmpFile, sFile, iCount, true);
                }
                if (!bSilent)
                {
                    cglobal.mglobal.RaiseMessage(iCount.ToString() + " records have been processed.");
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Lists records in which a field, or a field carrying a given subfield, occurs more than
        /// once. "245$a" splits into field "245" and subfield "a"; "650" leaves the subfield empty,
        /// so any 650 line counts. Each hit shows the record's title line, or its leader line when
        /// it has none, plus a "Jump to Record #" subitem whose Name holds the 1-based record
        /// number.
        /// </summary>
        private void toolStripMenuItem39_Click(object sender, System.EventArgs e)
		{
			string input = "";
			InputBox.ShowInputBox("Find records that contain duplicate field/field+subfield (evaluation is just of the field/field+subfield value, not the field/field+subfield data): e.g. 245 or 245$a", "Find Records Containing Duplicate fields", out input);

			if (input.Trim().Length == 0)
			{
				cglobal.mglobal.RaiseMessage("Field data cannot be left blank");
				return;
			}

			string field = "";
			string subfield = "";
			string[] Values = input.Split("$".ToCharArray());
			if (Values.Length > 1)
			{
				field = Values[0];
				subfield = Values[1];
			}
			else
			{
				field = Values[0];
				subfield = "";
			}
			// The title tag setting is read into input, reused here as scratch. A value with "$"
			// such as "245$a" is cut to its first three characters, "245". The catch falls back to
			// "245" when the value is too short to cut.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "title_tag", "245$a", ref input);
			string title = input;
			if (title.IndexOf("$") > - 1)
			{
                try
                {
					title = title.Substring(0, 3);
				}
                catch
                {
                    title = "245";
                }
			}
			string tmpFile = cglobal.mglobal.GenerateTempFile("");
			string tmpOutFile = cglobal.mglobal.GenerateTempFile("");

			SaveFile(tmpFile);
			// UpdateModFile may change the saved file; when it reports a change, the editor
			// repaginates from it before the scan starts.
			if (cglobal.mglobal.UpdateModFile(this, tmpFile))
			{
				this.RePageDocument(tmpFile);
			}


			StreamReader sr = new StreamReader(tmpFile, pEncoding, false);
			StreamWriter sw = new StreamWriter(tmpOutFile, false, pEncoding);

			string line = "";
			string title_line = "";
			string leader_line = "";

			int _count = 0;

			bool bInsert = false;
			bool bLine = false;
			bool bDup = false;

			frmFindAllResults pObjResult = new frmFindAllResults(this);

			// A record ends at a blank line or at the last line of the file. At that point the
			// flags gathered for the record are evaluated and reset.
			while (sr.Peek() > -1)
			{                
				line = sr.ReadLine();
				if (line.Length == 0 || sr.Peek() == -1)
				{
					if (leader_line.Length > 0)
					{
						if (title_line.Length == 0)
						{
							title_line = leader_line;
						}

						if (bInsert)
						{
							if (bDup)
							{
								if (title_line.Length == 0)
								{
									title_line = leader_line;
								}

								ListViewItem item = new ListViewItem();
								ListViewItem.ListViewSubItem tmpItem = new ListViewItem.ListViewSubItem();

								item.Text = title_line;

								tmpItem.Text = "Jump to Record #: " + _count.ToString();
								tmpItem.Name = _count.ToString();

								item.SubItems.Add(tmpItem);
								pObjResult.lstresults.Items.Add(item);

								bLine = true;
							}
						}

						bDup = false;
						leader_line = "";
						bInsert = false;
						title_line = "";
					}
				}
				else
				{
					// Each leader line (=LDR in any case, or =000) starts a new record and
					// increments _count, which becomes the record number shown in the results
					// list.
					if (line.ToLower().StartsWith("=ldr") || line.StartsWith("=000"))
					{
						leader_line = line;
						_count++;
					}

					if (line.StartsWith("=" + title))
					{
						title_line = line;
					}

                    // The first matching line sets bInsert; any further match in the same record
                    // sets bDup, so a record is listed only when it holds two or more matches.
                    // Matching is by prefix, so a field entry of "24" also matches 240 and 245
                    // lines.
                    if (line.StartsWith("=" + field))
                    {
                        //if subfield is supplied...  evaluate
                        if (subfield != "")
                        {
                            if (line.IndexOf("$" + subfield) > -1)
                            {
                                if (bInsert)
                                {
                                    bDup = true;
                                }
                                bInsert = true;
                            }
                        }
                        else
                        {
                            if (bInsert)
                            {
                                bDup = true;
                            }
                            bInsert = true;
                        }
                    }
                }
            }
			sr.Close();
			sw.Close();

			// Fills the results label's {search_string} and {#} placeholders with the field and
			// the number of listed records.
			pObjResult.lb_result_num.Text = pObjResult.lb_result_num.Text.Replace("{search_string}", field).Replace("{#}", pObjResult.lstresults.Items.Count.ToString());

			// bLine is set only when a record was added, so the results window opens only for a
			// non-empty list.
			if (bLine)
			{
				pObjResult.Show();
			}
			else
			{
				cglobal.mglobal.RaiseMessage("No items found.");
			}
		}

		private void toolStripMenuItem40_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Reloads the current file in the encoding picked from the drop-down. LoadFile rereads
		/// from disk, so pending edits (txt_change, a special temp file or paged content) first
		/// prompt Yes/No/Cancel. Cancel keeps the old encoding and file; No discards the edits.
		/// </summary>
		private void toolStripEncoding_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (Loaded_File == "")
				{ return; }

			DialogResult rep = new DialogResult();
			EventArgs e1 = new EventArgs();
			if (txt_change || gTempSpecial != "" || Page_Table.Count > 0)
			{
                rep = MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/challenge_file_has_changed", "The file has changed.  Would you like to save the changes?"), cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), MessageBoxButtons.YesNoCancel);
				switch (rep)
				{
					case DialogResult.No:
						break;
					case DialogResult.Yes:
						if (Loaded_File.Length == 0)
						{
							mnuFileSaveAs_Click(sender, e1);
							if (Loaded_File.Length != 0)
							{
								SaveFile(Loaded_File);
							}
						}
						else
						{
							SaveFile(Loaded_File);
						}
						break;
					case DialogResult.Cancel:
						return;
				}
			}

            string encoding = toolStripEncoding.Text;
            int encoding_val = 0;
			
			// An entry such as "1252 (Western European)" is parsed from the text before " (" into
			// the number 1252. Text without "(" makes Substring throw; that case and any unknown
			// code page fall back to BOM-less UTF-8. "utf8" selects UTF-8 directly, and an empty
			// entry or "ansel" selects code page 1252.
			if (encoding != "" && encoding.ToLower() != "ansel" && encoding.ToLower() != "utf8")
            {
                try
                {
                    encoding = encoding.Substring(0, encoding.IndexOf("(") - 1).Trim();
                    encoding_val = Convert.ToInt32(encoding);
                    // The parsed number matching CP_UTF8 maps to a BOM-less UTF8Encoding instead
                    // of the instance Encoding.GetEncoding would return.
                    if (encoding_val == CP_UTF8)
                    {
                        pEncoding = new UTF8Encoding(false);
                    }
                    else
                    {
                        pEncoding = System.Text.Encoding.GetEncoding(encoding_val);
                    }
                }
                catch
                {
                    pEncoding = new UTF8Encoding(false);
                }
            }
            else if (encoding.ToLower() == "utf8")
            {
                pEncoding = new UTF8Encoding(false);
            }
            else
            {
				pEncoding = System.Text.Encoding.GetEncoding(1252);
			}
			LoadFile(Loaded_File);
		}

		/// <summary>
		/// Sorts records by a user-named field such as "035$a". PadLeft(5) right-aligns shorter
		/// input, so "035" becomes "  035". SortByTitle returns the path of the sorted copy, and an
		/// empty return means nothing is loaded.
		/// </summary>
		private void mnuToolsSortRecordOrderCustom_Click(object sender, System.EventArgs e)
        {
            meedit60.meedit60 objEdit = cglobal.mglobal.CreateMEditObject(null);
            string tmpString = "";
            string tmpFile = "";
            string sortfield = "";
            objEdit.FileEncoding = pEncoding;

            InputBox.ShowInputBox("Enter Custom Sort field (i.e. 035$a)", "Custom Record Order Sort", out sortfield);
            sortfield = sortfield.PadLeft(5);

            tmpFile = cglobal.mglobal.GenerateTempFile("");
            SaveFile(tmpFile, false, false);

            tmpString = objEdit.SortByTitle(ref tmpFile, sortfield, true);
            if (tmpString.Length > 0)
            {
                cglobal.mglobal.UpdateEditor(this, tmpFile, tmpString, 1, true);
            }
		}

		private void fieldEditsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Finds lines of a field in which a word does not appear, by building a regex for the
		/// find-all search. Both prompts must be confirmed; a cancel on either leaves quietly. The
		/// word is regex-escaped, and any "=" typed before the tag is removed.
		/// </summary>
		private void mnuEditShortCutsMissingWord_Click(object sender, System.EventArgs e)
		{
			string input = "";
			string field_input = "";

            if (InputBox.ShowInputBox("What is the word you are looking for?", "Enter String to Check", out input) != DialogResult.Cancel)
            {
                if (InputBox.ShowInputBox("Enter the Field or Field/Subfield to query. (Example: 245 or 245$a)", "Field or Field/Subfield to Search", out field_input) == DialogResult.Cancel)
                {
                    return;
                }
            }
            else
            {
                return;
            }

			field_input = field_input.Replace("=", "");       		
                
					
			string search_string = "";
			input = System.Text.RegularExpressions.Regex.Escape(input);

			// With "245$a" and "history" the pattern is (=245)(?!.*\$a(?:.*\b)?history\b)(.*). The
			// tag comes from characters 0 to 2 and the subfield code from character 4. A 245 line
			// therefore matches only when no "$a" is followed later on the line by the whole word.
			if (field_input.IndexOf("$") > -1)
			{
				string subfield_val = field_input.Substring(4, 1);
				search_string = "(=" + field_input.Substring(0, 3) + ")(?!.*\\$" + subfield_val + "(?:.*\\b)?" + input + "" + "\\b" + ")(.*)";
			}
			else
			{
				// Without a subfield, e.g. "650" and "history", the lookahead rejects any 650 line
				// in which the word appears as a whole word anywhere, including right after a
				// subfield code.
				search_string = @"(=" + field_input + ")(?!.*" + "(?:\\$.|\\b)" + input + "\\b" + ")(.*)"; 
			}

            // The pattern goes into a find/replace form with regex mode on, and that form's
            // find-all action is called directly, so the results come from its own listing.
            FindReplace _findForm = new FindReplace(this);
            _findForm.txt_F_Find.Text = search_string;
            _findForm.ck_find_regex.Checked = true;
            _findForm.btn_findall_Click(this, new EventArgs());
		}

		/// <summary>
		/// The tick only queues the backup on a thread-pool thread, so the UI is not held while the
		/// auto-save file is written.
		/// </summary>
		private void timer_autosave_Tick(object sender, System.EventArgs e)
        {
            Task.Run(() => {
                System.Threading.Thread.CurrentThread.IsBackground = true;
                this.AutoBackUp();
            });
        }

        /// <summary>
        /// Removes the previous auto-save file. A failed delete, for example a locked file, is
        /// ignored, and AutoSaveFile is then called anyway.
        /// </summary>
        void DeleteAutoBackUp()
        {
            if(File.Exists(this.pAutoSaveFile))
            {
                try
                {
                    File.Delete(this.pAutoSaveFile);
                }
                catch { }
            }
        }

        /// <summary>
        /// Creates the auto-save folder if needed, deletes the last backup and writes a new one to
        /// pAutoSaveFile. When the timer starts it, this runs off the UI thread.
        /// </summary>
        void AutoBackUp()
        {
            if (!Directory.Exists(cglobal.mglobal.AutoSavePath()))
                { Directory.CreateDirectory(cglobal.mglobal.AutoSavePath()); }

            DeleteAutoBackUp();
            this.AutoSaveFile(this.pAutoSaveFile);
        }

        /// <summary>
        /// Opens the auto-save recovery window with this editor as its caller.
        /// </summary>
        private void lnkLoadAutoSave_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmAutoSave obj = new frmAutoSave();
            obj.pCaller = this;
            obj.Show();
        }

		/// <summary>
		/// Runs blank-line removal now, or in task mode stores the "REMOVEBLANKLINES" command for
		/// later replay.
		/// </summary>
		internal void removeBlankLinesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!bTask)
				{ this.ProcessBlankLines(); }
			else{
				string TaskString = "REMOVEBLANKLINES";
				pTEditor.SetTask = TaskString;	
			}
		}

		/// <summary>
		/// Saves the editor to a temp file and has the helper remove blank lines, counting them in
		/// iCount. The editor is swapped only when lines were removed and an output path came back;
		/// otherwise every temp file made here is deleted. Any exception returns false. The
		/// completion message is skipped when IsTask is set.
		/// </summary>
		internal bool ProcessBlankLines(bool IsTask = false, bool bSilent = false)
        {
            try
            {
                string tmpFile = "";
                tmpFile = cglobal.mglobal.GenerateTempFile("");

                SaveFile(tmpFile, false, false);

                meedit60.meedit60 objEdit = cglobal.mglobal.CreateMEditObject(null);
                objEdit.FileEncoding = pEncoding;

                string tmpString = "";
                int iCount = 0;

                tmpString = objEdit.RemoveBlankLines(ref tmpFile, ref iCount);
                if (iCount > 0 && tmpString.Length > 0)
                {
                    cglobal.mglobal.UpdateEditor(this, tmpFile, tmpString, iCount, true);
                }
                else if (tmpString.Length > 0)
                {
                    File.Delete(tmpString);
                    File.Delete(tmpFile);
                }
                else
                {
                    File.Delete(tmpFile);
                }

                if (!IsTask)
                {
                    cglobal.mglobal.RaiseMessage("File has been processed and any blank lines have been removed.");
                }
                return true;
            }
            catch
            {
                return false;
            }
		}

		/// <summary>
		/// Prepares the smart-character map, then cleans now or records the task. A missing user
		/// copy of smartlist.txt is first restored from the shadow config folder, with copy errors
		/// ignored. Yes opens the file with the system's default handler and blocks until that
		/// process exits, so the edits are read afterwards; Cancel stops.
		/// </summary>
		internal void mnuEditShortcutFieldEditCleanSmartChars_Click(object sender, System.EventArgs e)
		{
			if (!File.Exists(cglobal.mglobal.ConfigDataPath() + "smartlist.txt") && File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "smartlist.txt")) 
			{
				try 
				{
					System.IO.File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "smartlist.txt", cglobal.mglobal.ConfigDataPath() + "smartlist.txt", true);
				}
				catch{}
			}

			DialogResult rep = MessageBox.Show("Would you like to Update the Character List before Processing?", "Character Clean-up", MessageBoxButtons.YesNoCancel);

			if (rep == DialogResult.Cancel)
				{ return; }
			
			if (rep == DialogResult.Yes)
			{
				System.Diagnostics.Process edit = new System.Diagnostics.Process();
				edit.StartInfo.FileName = cglobal.mglobal.ConfigDataPath() + "smartlist.txt";
				edit.Start();
				edit.WaitForExit();
			}

			// The file can still be missing after the restore attempt; in that case an error is
			// raised and nothing runs.
			if (!File.Exists(cglobal.mglobal.ConfigDataPath() + "smartlist.txt"))
			{
				cglobal.mglobal.RaiseError("Config file: " + cglobal.mglobal.ConfigDataPath() + "smartlist.txt\nwas not found...stopping");
				return;
			}
			

			if (!bTask)
				{ this.ProcessCleanSmartCharacters("smartlist.txt", false, false); }
			else
			{
				string TaskString = "CLEANSMARTCHARACTERS\tsmartlist.txt";
				pTEditor.SetTask = TaskString;
			}		
			
		}

        /// <summary>
        /// Builds a replacement map from the named config file and runs the cleaning helper over a
        /// temp copy of the editor. Each non-blank line containing a tab adds key = first column,
        /// value = second column, and the first occurrence of a key wins. ResultValue tells whether
        /// anything changed, and iCount how many characters were reported.
        /// </summary>
        internal bool ProcessCleanSmartCharacters(string sValue, bool IsTask = false, bool bSilent = false)
        {
            Hashtable objList = new Hashtable();
            StreamReader sr = new StreamReader(cglobal.mglobal.ConfigDataPath() + sValue, UTF8Encoding.UTF8, false);
            string tmpString = "";
            string prefix = "";
			

            while (sr.Peek() > -1)
            {
                tmpString = sr.ReadLine();
                if (tmpString.Trim().Length > 0)
                {
					// A "#" line mentioning "regex" gives every later entry's key the "#regex_"
					// prefix in the map passed to the helper. A "#" line mentioning "basic" leaves
					// the prefix as it is. Example: after "# regex", the line "x\ty" is stored as
					// key "#regex_x" with value "y".
					if (tmpString.StartsWith("#") && tmpString.ToLower().IndexOf("basic") > -1)
						{ }
					else if (tmpString.StartsWith("#") && tmpString.ToLower().IndexOf("regex") > -1)
					{
						prefix = "#regex_";
					}

                    if (tmpString.IndexOf("\t") > -1)
                    {
                        string[] char_split1 = tmpString.Split("\t".ToCharArray());
                        if (!objList.ContainsKey(prefix + char_split1[0]))
                        {
                            objList.Add(prefix + char_split1[0], char_split1[1]);
                        }
                    }
                }
            }
            sr.Close();

            string sPath = "";

            sPath = cglobal.mglobal.GenerateTempFile("");

            SaveFile(sPath, false, false);

            meedit60.meedit60 objEdit = cglobal.mglobal.CreateMEditObject(null);
            objEdit.FileEncoding = pEncoding;
            string sResult = "";

            int iCount = 0;
            bool ResultValue = false;

            sResult = objEdit.CleanSmartCharaters(sPath, objList, ref ResultValue, ref iCount);

            // The editor is replaced only when changes were made; otherwise the temp input and any
            // returned output are deleted.
            if (ResultValue && sResult.Length > 0)
            {
                cglobal.mglobal.UpdateEditor(this, sPath, sResult, 1, true);
            }
            else if (sResult.Length > 0)
            {
                File.Delete(sResult);
                File.Delete(sPath);
            }
            else
            {
                File.Delete(sPath);
            }

            // The summary message is skipped only when bSilent and IsTask are both true.
            if(!bSilent || !IsTask)
            { 
                if (ResultValue)
                {
                    cglobal.mglobal.RaiseMessage("Defined special characters have been cleaned.\nReported Changed Characters: " + iCount.ToString());
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No special characters were identified in the file.");
                }
            }
            return true;

		}

		/// <summary>
		/// Flushes the open log writer so buffered entries reach the disk, then shows the file
		/// named by its underlying FileStream in a results window. Without a log writer nothing
		/// happens.
		/// </summary>
		private void viewCurrentLogFileToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.logfilehandle != null)
			{
                    this.logfilehandle.Flush();
                    string logPath = ((FileStream)this.logfilehandle.BaseStream).Name;

                    if (File.Exists(logPath))
					{
						frmResults objResult = new frmResults();
						objResult.LoadFile(logPath);
						objResult.Text = "Log File: " + Path.GetFileName(logPath);
						objResult.Show();
                        return;
                    }
					else
					{
						cglobal.mglobal.RaiseError("Log file not located.");
					}
			}
		}

		/// <summary>
		/// Deletes every file in the log folder. Files that cannot be deleted, such as a log still
		/// held open, are skipped silently, and the closing message words its claim to match.
		/// </summary>
		private void deleteLogFilesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			foreach (string sFile in Directory.GetFiles(cglobal.mglobal.LogDataPath()))
			{
				if (File.Exists(sFile))
				{
					try
					{
						File.Delete(sFile);
					}
					catch
					{}
				}
			}

			cglobal.mglobal.RaiseMessage("Log files not in use at: " + cglobal.mglobal.LogDataPath() + " have been deleted.");
		}

		private void viewAllLogFilesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Opens the log folder with the shell's default handler.
			System.Diagnostics.Process.Start(cglobal.mglobal.LogDataPath());
		}

		/// <summary>
		/// Opens the log manager against the current log and a snapshot of the editor text. The log
		/// writer is closed first so the manager can use the file, and it is reopened in append
		/// mode with pEncoding after the modal dialog returns. Without a log writer the manager is
		/// never shown.
		/// </summary>
		private void advancedLogManagmentToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            frmLogManager fManager = new frmLogManager();
            if (logfilehandle != null)
            {
                string _logPath = ((FileStream)this.logfilehandle.BaseStream).Name;
                this.logfilehandle.Close();

                fManager.txtLogFile.Text = _logPath;
                fManager.txtRecords.Text = "[Current File]";

                string maskedFile = cglobal.mglobal.GenerateTempFile("");
                SaveFile(maskedFile, false, false);

                fManager.masked_file = maskedFile;
                fManager.txtRecords.Enabled = false;
                fManager.cmdOpen.Visible = false;

                fManager.ShowDialog();
                logfilehandle = new StreamWriter(_logPath, true, pEncoding);
            }
		}

		private void serviceStatusToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Checks the linked data services through the shared helper.
			cglobal.mglobal.PingLinkedDataServers();
		}

        /// <summary>
        /// Collects the editor's working files into debugging.zip on the desktop. The staging
        /// folder under the temp path is first emptied or created, and a failure there aborts with
        /// an error. It gathers the modified file, the special temp file, every path in
        /// cglobal.TmpColl and the auto-save file, each only if it exists.
        /// </summary>
        private void packageFilesForDebuggingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(MessageBox.Show("This function will package all application temporary files and save files.  If you are working with large data files, this could take a while.  Would you like to proceed?", "Generate Debug Package", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
       
            //Search the programs temporary folder and collect all the files
            string tmpPath = cglobal.mglobal.GetTempPath() + "debug_data" + Path.DirectorySeparatorChar;
            if (Directory.Exists(tmpPath))
            {
                try
                {
                    Directory.Delete(tmpPath, true);
                    Directory.CreateDirectory(tmpPath);
                }
                catch
                {
                    cglobal.mglobal.RaiseError("Unable to generate the debugging package");
                    return;
                }
            }
            else
            {
                try
                {
                    Directory.CreateDirectory(tmpPath);
                }
                catch
                {
                    cglobal.mglobal.RaiseError("Unable to generate the debugging package");
                    return;
                }
            }

            try
            {
                if (File.Exists(this.gModFile))
                {
                    Copy2DebugPackage(this.gModFile, tmpPath + new FileInfo(this.gModFile).Name);
                }

                if (File.Exists(this.gTempSpecial))
                {
                    Copy2DebugPackage(this.gTempSpecial, tmpPath + new FileInfo(this.gTempSpecial).Name);
                }

                foreach (string v in cglobal.TmpColl)
                {
                    if (File.Exists(v))
                    {
                        Copy2DebugPackage(v, tmpPath + new FileInfo(v).Name);
                    }
                }

                if (File.Exists(this.pAutoSaveFile))
                {
                    Copy2DebugPackage(this.pAutoSaveFile, tmpPath + new FileInfo(this.pAutoSaveFile).Name);
                }

                // Any earlier debugging.zip is removed so CreateZip writes a fresh archive; a
                // failed delete is ignored.
                if(File.Exists(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "debugging.zip")))
                {
                    try
                    {
                        File.Delete(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "debugging.zip"));
                    }
                    catch
                    {}
                }

                ICSharpCode.SharpZipLib.Zip.FastZip objZipper = new ICSharpCode.SharpZipLib.Zip.FastZip();
                // FastZip.CreateZip with recurse set to true packs the staging folder, subfolders
                // included, into the desktop zip.
                objZipper.CreateZip(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "debugging.zip"), tmpPath, true, "");

                //Cleanup the debug folder...
                try
                {
                    // The staging folder is emptied again after zipping, and also on error, so
                    // copied data does not pile up under the temp path.
                    Directory.Delete(tmpPath, true);
                    Directory.CreateDirectory(tmpPath);
                }
                catch
                { }


                cglobal.mglobal.RaiseMessage("Debug file created at: " + Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "debugging.zip"));
            }
            catch(Exception ex)
            {
                cglobal.mglobal.RaiseError("Unable to generate the debugging package\n\n" + ex.ToString());
                try
                {
                    Directory.Delete(tmpPath, true);
                    Directory.CreateDirectory(tmpPath);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Copies a file into the staging folder without overwriting, so when two sources share a
        /// file name only the first one copied is kept. Copy errors are ignored, so one unreadable
        /// file does not stop the package.
        /// </summary>
        void Copy2DebugPackage(string sourceLocation, string destLocation)
        {
            try
            {
                if (File.Exists(sourceLocation) && !File.Exists(destLocation))
                {
                    File.Copy(sourceLocation, destLocation, false);
                }
            }
            catch
            { }
        }

        private void mnuContextHelp_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Passes key presses in the help search box to the shared help handler, which works by
        /// reference on the box, the context table, the drop-down strip and the placeholder.
        /// </summary>
        private void mnuContextHelp_KeyDown(object sender, KeyEventArgs e) {
            cglobal.mglobal.Help_KeyDownEvent(ref this.mnuContextHelp, ref this.pContext_Hash, ref this.tmp_strip, ref this.private_place_holder, e);
        }

        private void mnuContextHelp_TextChanged(object sender, EventArgs e)
        {
            // Refreshes the help suggestions from the help collection as the search text changes.
            cglobal.mglobal.Help_TextChanged(ref this.mnuContextHelp, ref this.pContextHelp_Collection);
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context-menu edit items reuse the main Edit menu handlers, so both paths behave
            // alike.
            this.mnuEditCut_Click(sender, e);
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.mnuEditCopy_Click(sender, e);
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.mnuEditPaste_Click(sender, e);
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.mnuEditClear_Click(sender, e);
        }

        private void findToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.mnuEditFind_Click(sender, e);
        }

        private void replaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.mnuEditReplace_Click(sender, e);
        }

        void tmp_strip_Closed(object sender, ToolStripDropDownClosedEventArgs e){
            // When the help drop-down closes, the shared handler updates the placeholder item from
            // the strip.
            cglobal.mglobal.Help_Update_Parent(ref this.private_place_holder, ref this.tmp_strip);
        }

        //Nav Buttons...
        void meEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+K moves focus to the help search box.
            if (e.Control && e.KeyCode == Keys.K)
            {
                this.mnuContextHelp.Focus();
                return;
            }

            // Ctrl+Alt+Right and Ctrl+Alt+Left page forward and back. SuppressKeyPress keeps the
            // keystroke from also reaching the focused control.
            if (e.Control && e.Alt && e.KeyCode == Keys.Right)
            {
                btnNext_Click(this, new EventArgs());
                e.SuppressKeyPress = true;
                return;
            }
            
            if(e.Control && e.Alt && e.KeyCode == Keys.Left)
            {
                btnPre_Click(this, new EventArgs());
                e.SuppressKeyPress = true;
                return;
            }
        }

        private void mnuFileNew_Click(object sender, EventArgs e)
        {

        }

        private void toolStripSplitButton1_ButtonClick(object sender, EventArgs e)
        {
        }

        private void mnuToolsCluster_Click(object sender, EventArgs e)
        {
            // Opens the clustering tool bound to this editor.
            frmClustering frmCluster = new frmClustering();
            frmCluster.pCaller = this;
            frmCluster.Show();
        }

        private void processSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the processing settings window with this editor's default profile.
            frmILS_Processing_Settings frmILS = new frmILS_Processing_Settings();
            frmILS._ils_profile = this._ils_default_profile;
            frmILS.Show();
        }

        /// <summary>
        /// After each field whose chosen subfield holds an ISBN-10, adds a paired copy holding the
        /// ISBN-13. "020$a" gives field "020" and subfield "a"; without "$" the subfield stays "a".
        /// Record lines are buffered in leader and written when a blank line ends the record, and
        /// fieldcounter counts the added fields.
        /// </summary>
        private void generatePairedISBN13ValuesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string input = "";
            DialogResult nResult = InputBox.ShowInputBox("Creating Paired ISBN-13 for data in field:", "Paired ISBN", out input, "020$a");
            string field = "020";
            string sub = "a";
            Int32 fieldcounter = 0;

            if (input.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Field/limit data cannot be left blank");
                return;
            }


            string[] Values = input.Split("$".ToCharArray());

            field = Values[0];
            if (Values.Length > 1) { sub = Values[1]; }

            string p_File = cglobal.mglobal.GenerateTempFile("");
            string pOut_File = cglobal.mglobal.GenerateTempFile("");

            SaveFile(p_File);

            StreamReader sr = new StreamReader(p_File, pEncoding, false);
            StreamWriter sw = new StreamWriter(pOut_File, false, pEncoding);
            string line = "";
            string leader = "";

            while (sr.Peek() > -1)
            {

                line = sr.ReadLine();

                // A blank line ends the current record; the last record is written after the
                // loop.
                if (line.Length == 0)
                {
                    if (leader.Length > 0)
                    {
                        sw.WriteLine(leader);
                        leader = "";
                    }
                }
                else
                {
                    if (line.StartsWith("=" + field))
                    {
                        bool foundError = false;
                        bool So = false;
                        // Splitting on "$" leaves the tag and indicators in Fields[0], and each
                        // later piece starts with its subfield code. Pieces with another code are
                        // copied unchanged. A piece with the chosen code but no ten-character
                        // ISBN-10 match is left out of the new line.
                        string[] Fields = line.Split("$".ToCharArray());
                        string new_line = "";
                        for (int i = 1; i < Fields.Length; i++)
                        {
                            string tData = "";
                            if (Fields[i].StartsWith(sub))
                            {
                                System.Text.RegularExpressions.MatchCollection isbns = System.Text.RegularExpressions.Regex.Matches(Fields[i].Substring(1), "[0-9]{9}[0-9xX]");
                                if (isbns.Count > 0)
                                {
                                    So = true;
                                    try
                                    {
                                        // Only the first match is used, and its own check digit is
                                        // dropped: "978" is put in front of its first nine digits.
                                        string isbn = isbns[0].Value;
                                        tData = "978" + isbn.Substring(0, 9);
                                        int isbn13weight = 0;
                                        // Weights alternate 1 and 3 from the left, and the check
                                        // digit is 10 minus the sum mod 10, or 0 when that
                                        // remainder is 0. For 0306406152: "978030640615" has
                                        // weight-1 digits summing to 27 and weight-3 digits 3×22 =
                                        // 66, total 93, 93 mod 10 = 3, check 7, giving
                                        // 9780306406157.
                                        for(int j = 0; j < tData.Length; j++)
                                        {
                                            if((j % 2) == 0)
                                            {
                                                isbn13weight += Convert.ToInt32(tData[j].ToString()) * 1;
                                            }
                                            else { isbn13weight += Convert.ToInt32(tData[j].ToString()) * 3; }
                                        }

                                        isbn13weight = isbn13weight % 10;
                                        if (isbn13weight != 0)
                                        {
                                            isbn13weight = 10 - isbn13weight;
                                        }
                                        new_line += "$" + sub + tData + isbn13weight.ToString();
                                    }
                                    catch
                                    {
                                        foundError = true;
                                    }

                                }
                            }
                            else { new_line += "$" + Fields[i]; }
                        }

                        new_line = Fields[0] + new_line;
                        // The paired field is written only when a subfield yielded an ISBN and
                        // none failed. It goes on the line after the original, so both stay in the
                        // record.
                        if (So && !foundError)
                        {
                            line = line + Environment.NewLine + new_line;
                            fieldcounter++;
                        }
                    }

                    if (line.Trim().Length > 0) { leader += line + Environment.NewLine; }
                }
            }
            if (leader.Length > 0)
                sw.WriteLine(leader);

            sr.Close();
            sw.Close();

            // UpdateEditor runs only when fields were added; both branches report the count.
            if (fieldcounter > 0)
            {
                cglobal.mglobal.UpdateEditor(this, p_File, pOut_File, fieldcounter, true);
                MessageBox.Show("ISBN-13 Fields Created: " + fieldcounter.ToString());
            }
            else
            {
                MessageBox.Show("ISBN-13 Fields Created: " + fieldcounter.ToString());
            }
        }

        /// <summary>
        /// Opens a hex view of the editor data. An unchanged loaded file is copied as-is, so the
        /// viewer shows the exact bytes on disk. An edited or never-saved editor is first written
        /// out with SaveFile.
        /// </summary>
        private void viewInAHexEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string tmpFile = "";

            if (this.pLoaded_File != "")
            {
                if (this.ptxt_change)
                {
                    tmpFile = cglobal.mglobal.GenerateTempFile("");
                    SaveFile(tmpFile, false, false, false, false);
                }
                else { 
                    tmpFile = cglobal.mglobal.GenerateTempFile("");
                    File.Copy(this.pLoaded_File, tmpFile, true);
                }
            }
            else
            {
                tmpFile = cglobal.mglobal.GenerateTempFile("");
                SaveFile(tmpFile, false, false, false, false);
            }


            HexView obj = new HexView();
            obj.Show();
            obj.OpenFile(tmpFile);
        }

        private void rtxt_Edit_Resize(object sender, EventArgs e)
        {
        }

        protected override void OnResizeBegin(EventArgs e)
        {
            // Layout is suspended for the whole drag and resumed once at the end, so controls are
            // not laid out again at every size in between.
            this.SuspendLayout();
            base.OnResizeBegin(e);
        }

        protected override void OnResizeEnd(EventArgs e)
        {
            this.ResumeLayout();
            base.OnResizeEnd(e);
        }

        /// <summary>
        /// After a double-click, if the character just before the selection is "$", the selection
        /// moves one character right and shrinks by one. For "$aHistory", a selection of "aHistory"
        /// becomes "History", dropping the subfield code. Selections of one character are left
        /// alone, and any error is ignored.
        /// </summary>
        private void rtxt_Edit_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (rtxt_Edit.SelectionLength > 1)
                {
                    if (rtxt_Edit.SelectionStart > 0)
                    {
                        if (rtxt_Edit.Text.Substring(rtxt_Edit.SelectionStart - 1, 1) == "$")
                        {
                            this.rtxt_Edit.SelectionStart += 1;
                            this.rtxt_Edit.SelectionLength -= 1;
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                }
            }
            catch { } 
        }

        private void mnuToolsExpressionStore_Click(object sender, EventArgs e)
        {
            frmExpressionStore store = new frmExpressionStore();
            store.Show();
        }

		#region "Search"
		/// <summary>
		/// Lists records whose leader codes fall in a named material category. Each leader line
		/// (=LDR or =000) increments the record count. The character at index 12 picks the
		/// category; for types a and t, the character at index 13 splits books ([acdm]) from
		/// continuing resources (anything else). p is compared in lowercase, so "Continuing"
		/// matches "continuing". Each hit shows the leader line and a "Jump to Record #" subitem
		/// named by the 1-based record number.
		/// </summary>
		private void FindMaterial(string p) {
			string temp_file = cglobal.mglobal.GenerateTempFile();
			string temp_Out = cglobal.mglobal.GenerateTempFile();

			this.SaveFile(temp_file);

			StreamReader read = new StreamReader(temp_file, this.pEncoding, false);
			StreamWriter writer = new StreamWriter(temp_Out, false, this.pEncoding);

			string data = "";
			int count = 0;
			string v = "";

			string type = "";

			frmFindAllResults fResults = new frmFindAllResults(this);

			while (read.Peek() > -1) {
				data = read.ReadLine();
				if (data.Trim().Length > 0) {
					if (data.Substring(0, 4).ToLower() == "=ldr" || data.Substring(0, 4).ToLower() == "=000") {
						count = count + 1;
						type = data.Substring(12, 1);
						v = data.Substring(13, 1);
						// Type codes map to the names accepted in p: a/t books or continuing,
						// g/k/r/o visual, p mixed, e/f maps, c/d scores, i/j sound, m computers.
						// Records with any other code are never listed.
						switch (type.ToLower()) {
							case "a":
							case "t":
								Regex reBooks = new Regex("[acdm]");
								ListViewItem items;
								ListViewItem.ListViewSubItem sub;
								if (reBooks.IsMatch(v)) {
									if (p.ToLower() == "books") {
										items = new System.Windows.Forms.ListViewItem();
										sub = new System.Windows.Forms.ListViewItem.ListViewSubItem();
										items.Text = data;
										sub.Text = "Jump to Record #: " + count.ToString();
										sub.Name = count.ToString();
										items.SubItems.Add(sub);
										fResults.lstresults.Items.Add(items);
									}
								} else {
									if (p.ToLower() == "continuing") {
										items = new System.Windows.Forms.ListViewItem();
										sub = new System.Windows.Forms.ListViewItem.ListViewSubItem();
										items.Text = data;
										sub.Text = "Jump to Record #: " + count.ToString();
										sub.Name = count.ToString();
										items.SubItems.Add(sub);
										fResults.lstresults.Items.Add(items);
									}
								}
								break;
							case "g":
							case "k":
							case "r":
							case "o":
								if (p.ToLower() == "visual") {
									items = new System.Windows.Forms.ListViewItem();
									sub = new System.Windows.Forms.ListViewItem.ListViewSubItem();
									items.Text = data;
									sub.Text = "Jump to Record #: " + count.ToString();
									sub.Name = count.ToString();
									items.SubItems.Add(sub);
									fResults.lstresults.Items.Add(items);
								}
								break;
							case "p":
								if (p.ToLower() == "mixed") {
									items = new System.Windows.Forms.ListViewItem();
									sub = new System.Windows.Forms.ListViewItem.ListViewSubItem();
									items.Text = data;
									sub.Text = "Jump to Record #: " + count.ToString();
									sub.Name = count.ToString();
									items.SubItems.Add(sub);
									fResults.lstresults.Items.Add(items);
								}
								break;
							case "e":
							case "f":
								if (p.ToLower() == "maps") {
									items = new System.Windows.Forms.ListViewItem();
									sub = new System.Windows.Forms.ListViewItem.ListViewSubItem();
									items.Text = data;
									sub.Text = "Jump to Record #: " + count.ToString();
									sub.Name = count.ToString();
									items.SubItems.Add(sub);
									fResults.lstresults.Items.Add(items);
								} break;
							case "c":
							case "d":
								if (p.ToLower() == "scores") {
									items = new System.Windows.Forms.ListViewItem();
									sub = new System.Windows.Forms.ListViewItem.ListViewSubItem();
									items.Text = data;
									sub.Text = "Jump to Record #: " + count.ToString();
									sub.Name = count.ToString();
									items.SubItems.Add(sub);
									fResults.lstresults.Items.Add(items);
								} break;
							case "i":
							case "j":
								if (p.ToLower() == "sound") {
									items = new System.Windows.Forms.ListViewItem();
									sub = new System.Windows.Forms.ListViewItem.ListViewSubItem();
									items.Text = data;
									sub.Text = "Jump to Record #: " + count.ToString();
									sub.Name = count.ToString();
									items.SubItems.Add(sub);
									fResults.lstresults.Items.Add(items);
								} break;
							case "m":
								if (p.ToLower() == "computers") {
									items = new System.Windows.Forms.ListViewItem();
									sub = new System.Windows.Forms.ListViewItem.ListViewSubItem();
									items.Text = data;
									sub.Text = "Jump to Record #: " + count.ToString();
									sub.Name = count.ToString();
									items.SubItems.Add(sub);
									fResults.lstresults.Items.Add(items);
								} break;
						}
					}
				}
			}

			read.Close();
			writer.Close();

			// The label's placeholders get the category name and the hit count; an empty list
			// gives a message instead of the window.
			fResults.lb_result_num.Text = fResults.lb_result_num.Text.Replace("{search_string}", p).Replace("{#}", fResults.lstresults.Items.Count.ToString());

			if (fResults.lstresults.Items.Count > 0)
				fResults.Show();
			else
			meGlobals.mglobal.RaiseMessage("No items found.");
		}
		private void continuingResourcesToolStripMenuItem_Click(object sender, EventArgs e) {
			this.FindMaterial("Continuing");
		}

		private void mapsToolStripMenuItem_Click(object sender, EventArgs e) {
			this.FindMaterial("Maps");
		}

		private void mixedMaterialsToolStripMenuItem_Click(object sender, EventArgs e) {
			this.FindMaterial("Mixed");
		}

		private void scoresToolStripMenuItem_Click(object sender, EventArgs e) {
			this.FindMaterial("Scores");

		}

		private void soundRecordingsToolStripMenuItem_Click(object sender, EventArgs e) {
			this.FindMaterial("Sound");
		}

		private void visualMaterialsToolStripMenuItem_Click(object sender, EventArgs e) {
			this.FindMaterial("Visual");

		}
		#endregion

		#region Key presses
		private void meEditor_KeyPress(object sender, KeyPressEventArgs e) {

		}
		#endregion

		/// <summary>
		/// Caps how many times a field may occur in each record. "945=100" gives field "945" and
		/// limit 100. An entry without "=", or with a non-numeric limit, throws from the parse.
		/// Occurrences past the limit are blanked and so dropped from the output.
		/// </summary>
		private void toolStripMenuItem33_Click(object sender, EventArgs e) {
			string p_Field = "";
			InputBox.ShowInputBox("Set the maximum number of a field per record: e.g. 945=100",
					"Set maximum field per record",
					out p_Field,
					"");

			if (p_Field.Trim().Length == 0) {
				cglobal.mglobal.RaiseMessage("Field/limit data cannot be left blank");
				return;
			}

			string sField = "";
			int iLimit = 0;
			string[] arrReplacement = p_Field.Split(("=").ToCharArray());
			sField = arrReplacement[0];
			iLimit = Convert.ToInt32(arrReplacement[1]);

			string temp_file = cglobal.mglobal.GenerateTempFile();
			string temp_out = cglobal.mglobal.GenerateTempFile();
			this.SaveFile(temp_file);

			System.IO.StreamReader readFile = new System.IO.StreamReader(temp_file, this.pEncoding, false);
			System.IO.StreamWriter writeFile = new System.IO.StreamWriter(temp_out, false, this.pEncoding);

			string pData = "";
			string pWrite = "";
			int count = 0;

			while (readFile.Peek() > -1) {
				pData = readFile.ReadLine();
				// A blank line ends the record and flushes the buffered lines, which also resets
				// the per-record counter. The last record is flushed after the loop.
				if (pData.Length == 0) {
					if (pWrite.Length > 0) {
						writeFile.WriteLine(pWrite);
						pWrite = "";
						count = 0;
					}
				} else {
					// count is how many matching lines this record has had so far. With a limit of
					// 2 and three 945 lines, the first two (count 0 and 1) are kept and the third
					// (count 2) is removed.
					if (pData.StartsWith("=" + sField)) {
						if (count >= iLimit)
							pData = "";
						count++;
					}
					if (pData.Trim().Length > 0)
						pWrite = pWrite + pData + "\r\n";
				}
			}
			if (pWrite.Length > 0)
				writeFile.WriteLine(pWrite);
			readFile.Close();
			writeFile.Close();
			// Loads the output, keeps the pre-edit copy in gTempSpecial, and makes temp_out the
			// modified file after deleting the previous one if it exists on disk.
			this.LoadFile(temp_out, false, false, true);
			this.gTempSpecial = temp_file;
			this.SetMenus(false);

			if (!this.IsPreview || this.LoadOverride) {
				//delete the old temp file
				if (this.gModFile != "" && System.IO.File.Exists(this.gModFile)) {
					File.Delete(this.gModFile);
				}
				this.gModFile = temp_out;
			} else {
				//delete the old temp file
				if (this.gModFile != "" && System.IO.File.Exists(this.gModFile)) {
					File.Delete(this.gModFile);
				}
				this.gModFile = temp_out;
			}
		}

		private void meEditor_FormClosed(object sender, FormClosedEventArgs e) {
			// Disposes the form once it has closed; any exception from disposal is swallowed.
			try {
				Dispose(true);
			} catch {
			}
		}

		#region "Data Validation"
		/// <summary>
		/// Scans the editor for ISBN or ISSN values that fail the helper's validator and returns
		/// them keyed by record. "776$a" checks only subfield a of 776; a bare tag such as "020"
		/// checks subfields a, z and d. Each value is trimmed and cut at its first space, so
		/// "0306406152 (pbk.)" is tested as "0306406152". A blank field entry shows a message and
		/// returns an empty table.
		/// </summary>
		private Hashtable ValidateControlNumbers(string sisbn_field, string type) {
			Hashtable issues = new Hashtable();

			if (sisbn_field.Trim().Length == 0) {
				cglobal.mglobal.RaiseMessage(type.ToUpper() + " field cannot be left blank.");
				return issues;
			}

			int record_count = 0;
			string temp_file = "";
			string temp_out = "";
			string data = "";
			// control_id holds the text of the most recent 001 line and is not reset when a new
			// record starts.
			string control_id = "";
			meedit60.meedit60 meMARC = new meedit60.meedit60();
			string subfield = "";

			if (sisbn_field.IndexOf("$") > -1) {
				subfield = sisbn_field.Substring(4);
				sisbn_field = sisbn_field.Substring(0, 3);
			}

			temp_file = cglobal.mglobal.GenerateTempFile();
			this.SaveFile(temp_file, false, false);
			StreamReader reader = new StreamReader(temp_file, this.pEncoding);

			while (reader.Peek() > -1) { //read record
				data = reader.ReadLine();
				if (data.Trim().Length > 0) {
					if (data.Substring(0, 4).ToLower() == "=ldr" || data.Substring(0, 4).ToLower() == "=000") {
						record_count++;
					} else if (data.Substring(0, 4).ToLower() == "=001") {
						control_id = data.Substring(4).Trim();
					} else if (data.Substring(0, 4) == "=" + sisbn_field) {
						string[] tokens = data.Split("$".ToCharArray());
						foreach (string token in tokens) {
							if (subfield.Length > 0) {
								if (token.Substring(0, 1) == subfield) {
									string value = token.Substring(1).Trim();
									if (value.IndexOf(" ") > -1)
										value = value.Substring(0, value.IndexOf(" "));

									bool ok = false;
									switch (type) {
										case "isbn":
											ok = meMARC.TryValidateISBN(value);
											break;
										case "issn":
											ok = meMARC.TryValidateISSN(value);
											break;
									}

									if (!ok) {
										// Keys are "Record #" plus the record number zero-padded
										// to seven digits, e.g. "Record #0000012", so sorting the
										// keys as strings puts them in numeric order. A second bad
										// value in the same record is appended on a new tabbed
										// line.
										if (issues.ContainsKey("Record #" + record_count.ToString().PadLeft(7, '0'))) {
											issues["Record #" + record_count.ToString().PadLeft(7, '0')] += Environment.NewLine + "\t" + value;
										} else {
											issues.Add(
												"Record #" + record_count.ToString().PadLeft(7, '0'),
												"001 (if defined): " + control_id + Environment.NewLine + "\t" + value
												);
										}
									}
								}
							} else if (token.StartsWith("a") || token.StartsWith("z") || token.StartsWith("d")) {
								string value = token.Substring(1).Trim();
								if (value.IndexOf(" ") > -1)
									value = value.Substring(0, value.IndexOf(" "));

								bool ok = false;
								switch (type) {
									case "isbn":
										ok = meMARC.TryValidateISBN(value);
										break;
									case "issn":
										ok = meMARC.TryValidateISSN(value);
										break;
								}


								if (!ok) {
									if (issues.ContainsKey("Record #" + record_count.ToString().PadLeft(7, '0'))) {
										issues["Record #" + record_count.ToString().PadLeft(7, '0')] += Environment.NewLine + "\t" + value;
									} else {
										issues.Add(
											"Record #" + record_count.ToString().PadLeft(7, '0'),
											"001 (if defined): " + control_id + Environment.NewLine + "\t" + value
											);
									}
								}
							}
						}
					}
				}
			}
			reader.Close();
			return issues;
		}

		/// <summary>
		/// Asks for the ISBN field, validates it, and lists failures sorted by record. The regex
		/// "#0+" strips the padding for display, so "Record #0000012" shows as "Record # 12".
		/// </summary>
		private void validateISBNSToolStripMenuItem_Click(object sender, EventArgs e) {
			Hashtable results = new Hashtable();
			string isbn_value = "";

			if (InputBox.ShowInputBox(
				"Enter ISBN field (example: 020) or a Field and Subfield combination (example: 776$a)",
				"ISBN Field Selection",
				out isbn_value) == DialogResult.Cancel)
				return;

			results = ValidateControlNumbers(isbn_value, "isbn");

			if (results.Count > 0) {
				frmResults objResults = new frmResults();
				string sValues = "ISBNs failing Validation:" + Environment.NewLine + Environment.NewLine;
				Object[] badkeys = new Object[results.Count];
				results.Keys.CopyTo(badkeys, 0);
				Array.Sort(badkeys);

				foreach (Object key in badkeys)
					sValues += Regex.Replace(key.ToString(), "#0+", "# ") + Environment.NewLine + results[key.ToString()].ToString() + Environment.NewLine + Environment.NewLine;

				objResults.rEdit.Text = sValues;
				objResults.Show();
			}
			else
				cglobal.mglobal.RaiseMessage("All ISBN data validates.");
		}

		private void generateCuttersToolStripMenuItem_Click(object sender, EventArgs e) {
			// Opens the cutter generator in LC mode as a modal dialog, then refreshes the menus
			// once it closes.
			frmGenerateCutters CuttersC = new frmGenerateCutters();
			CuttersC.gEditor = this;
			CuttersC.myCutter = frmGenerateCutters.Cutter_Type.lc;
			CuttersC.groupBox2.Visible = false;
			CuttersC.groupBox1.Visible = true;

			CuttersC.ShowDialog();
			this.SetMenus(false);

		}

		private void buildLinkedRecordsToolStripMenuItem_Click(object sender, EventArgs e) {
			// Opens the linked-records builder bound to this editor. The source and save boxes are
			// fixed to "[MarcEditor]" and disabled.
			frmBuildLinks objLinkedRecords = new frmBuildLinks();
			objLinkedRecords.txtSource.Text = "[MarcEditor]";
			objLinkedRecords.txtSave.Text = "[MarcEditor]";
			objLinkedRecords.txtSource.Enabled = false;
			objLinkedRecords.txtSave.Enabled = false;
			objLinkedRecords.gmeEditor = this;
			objLinkedRecords.Show();
		}

		#endregion

		#region "Print"
		/// <summary>
		/// Prints the editor text. BeginPrint snapshots the lines, and PrintPage runs once per
		/// page, continuing from the linesPrinted and overflow_buffer fields until it reports no
		/// more pages.
		/// </summary>
		private void toolStripMenuItem34_Click(object sender, EventArgs e) {
			PrintDocument p = new PrintDocument();
			p.PrintPage += new PrintPageEventHandler(p_PrintPage);
			p.BeginPrint += new PrintEventHandler(p_BeginPrint);
			p.DocumentName = this.Loaded_File;

			PrintDialog d = new PrintDialog();
			if (d.ShowDialog() != System.Windows.Forms.DialogResult.Cancel) {
				p.PrinterSettings = d.PrinterSettings;
				p.Print();
			}
		}

		void p_BeginPrint(object sender, PrintEventArgs e) {
			// Taking the snapshot when printing starts means edits made during printing do not
			// change what is paged.
			lines = rtxt_Edit.Lines;
		}
		/// <summary>
		/// Draws one page. Text carried over from the previous page is drawn first. A new page
		/// starts before an "=LDR" line once a line has already been drawn on this page, unless
		/// that line's character at index 12 is u, v, x or y. linesPrinted is reset after the last
		/// line, so a later print starts from the top.
		/// </summary>
		void p_PrintPage(object sender, PrintPageEventArgs e) {
			int x = e.MarginBounds.Left;
			int y = e.MarginBounds.Top;
			int bottom = e.MarginBounds.Bottom;
			int right = e.MarginBounds.Right;

			bool FirstPage = false;
			RectangleF r;
			SizeF s;
			Brush b = new SolidBrush(rtxt_Edit.ForeColor);
			StringFormat f = new StringFormat(StringFormatFlags.LineLimit);

			//Deal with Overflowed Text first;
			if (overflow_buffer.Length > 0) {
				r = new RectangleF(x, y, e.MarginBounds.Width, e.MarginBounds.Height);
				s = e.Graphics.MeasureString(overflow_buffer, rtxt_Edit.Font, new SizeF(e.MarginBounds.Width, e.MarginBounds.Height), f);
				e.Graphics.DrawString(overflow_buffer, rtxt_Edit.Font, b, r);
				y += Convert.ToInt32(s.Height);
				overflow_buffer = "";
			}

			while (linesPrinted < lines.Length) {
				if (linesPrinted > 0) {
					if (lines[linesPrinted].StartsWith("=LDR")) {
						if (FirstPage) {
							if (Regex.IsMatch(lines[linesPrinted].Substring(12, 1), "[^uvxy]")) {
								e.HasMorePages = true;
								return;
							}
						}
					}
				}

				if (lines[linesPrinted].Trim().Length == 0) {
					r = new RectangleF(x, y, e.MarginBounds.Width, e.MarginBounds.Height);
					s = e.Graphics.MeasureString(" ", this.rtxt_Edit.Font, new SizeF(e.MarginBounds.Width, e.MarginBounds.Height), f);
				} else {
					r = new RectangleF(x, y, e.MarginBounds.Width, e.MarginBounds.Height);
					s = e.Graphics.MeasureString(lines[linesPrinted], this.rtxt_Edit.Font, new SizeF(e.MarginBounds.Width, e.MarginBounds.Height), f);
				}

				y += Convert.ToInt32(s.Height);

				if (y > e.MarginBounds.Bottom) {

					int printableWidth = (int)e.Graphics.MeasureString("A", this.rtxt_Edit.Font).Width;
					if (printableWidth > 0) {
						SizeF sFont = e.Graphics.MeasureString("A", this.rtxt_Edit.Font);
						// A line that would run past the bottom margin is split. Characters per
						// printed line are estimated from the width of "A", and the split is at
						// the last space found searching backward from that count times the number
						// of rows overflowing the margin. The head is drawn on this page and the
						// tail is kept in overflow_buffer. With no space found, the line is drawn
						// whole.
						int charactersPerPrintLine = e.MarginBounds.Width / (int)sFont.Width;
						overflow_buffer = lines[linesPrinted];
						int overflowBufferSize = (int)s.Height / (int)sFont.Height;

						// check space above print page margin
						int spaceAbovePrintMargin = e.MarginBounds.Top - e.PageBounds.Top;
						int spaceAboveFontWidth = (int)((y - e.MarginBounds.Bottom) / sFont.Height);
						if ((spaceAboveFontWidth - (int)(spaceAbovePrintMargin / sFont.Height)) > 0) {
							spaceAboveFontWidth = spaceAboveFontWidth - (int)(spaceAbovePrintMargin / sFont.Height);
						}

						//find the last " " in the string you are about to print
						int lastposPage1 = overflow_buffer.LastIndexOf(" ", (spaceAboveFontWidth * charactersPerPrintLine));

						if (lastposPage1 > -1) {
							string sToPrint = overflow_buffer.Substring(0, lastposPage1);
							overflow_buffer = overflow_buffer.Substring(lastposPage1);
							e.Graphics.DrawString(sToPrint, this.rtxt_Edit.Font, b, r);
							linesPrinted++;
							e.HasMorePages = true;
							return;
						}
					}
				}


				// A line that reaches the bottom margin ends the page; otherwise FirstPage records
				// that the page already has content.
				e.Graphics.DrawString(lines[linesPrinted++], this.rtxt_Edit.Font, b, r);
				if (y >= e.MarginBounds.Bottom) {
					e.HasMorePages = true;
					return;
				} else {
					FirstPage = true;
				}
			}
			// Clear Global Values
			this.linesPrinted = 0;
			e.HasMorePages = false;
		}
		#endregion

		#region "Triple Click"
		private void rtxt_Edit_MouseClick(object sender, MouseEventArgs e) {
			// A click counts as a triple click only while TripleClickPossible is still set by a
			// preceding double-click.
			if (this.TripleClickPossible) {
				this.TripleClick(sender, e);
			}
		}

		private void TripleClick(object sender, MouseEventArgs e) {
			// Selects the whole current line, from its first character for its length in Lines. On
			// non-Windows platforms nothing is selected.
			if (meGlobals.IsWindows) {
				int startIndex = rtxt_Edit.GetFirstCharIndexOfCurrentLine();
				int lineNum = rtxt_Edit.GetLineFromCharIndex(startIndex);
				int numOfChars = rtxt_Edit.Lines[lineNum].Length;
				if (numOfChars == -1) {
					numOfChars = rtxt_Edit.TextLength;
				}
				rtxt_Edit.SelectionStart = startIndex;
				rtxt_Edit.SelectionLength = numOfChars;
			}
		}

		private void rtxt_Edit_MouseDoubleClick(object sender, MouseEventArgs e) {
			// Opens a window, as long as the system double-click time, in which the next click
			// selects the line. A new timer is created for every double-click.
			System.Timers.Timer timer = new System.Timers.Timer(SystemInformation.DoubleClickTime);

			TripleClickPossible = true;
			timer.Elapsed += new System.Timers.ElapsedEventHandler(t_Elapsed);
			timer.Start();
		}

		private void t_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
			// System.Timers raises Elapsed on a thread-pool thread. It clears the flag and stops
			// the timer, so each timer fires once.
			TripleClickPossible = false;
			((System.Timers.Timer)sender).Stop();
		}
		#endregion

		private void validateISSNSToolStripMenuItem_Click(object sender, EventArgs e) {
			// ISSN counterpart of the ISBN check, with the same keying, sorting and display.
			Hashtable results = new Hashtable();
			string issn_value = "";

			if (InputBox.ShowInputBox(
				"Enter ISSN field (example: 022) or a Field and Subfield combination (example: 022$a)",
				"ISBN Field Selection",
				out issn_value) == DialogResult.Cancel)
				return;

			results = ValidateControlNumbers(issn_value, "issn");

			if (results.Count > 0) {
				frmResults objResults = new frmResults();
				string sValues = "ISSNs failing Validation:" + Environment.NewLine + Environment.NewLine;
				Object[] badkeys = new Object[results.Count];
				results.Keys.CopyTo(badkeys, 0);
				Array.Sort(badkeys);

				foreach (Object key in badkeys)
					sValues += Regex.Replace(key.ToString(), "#0+", "# ") + Environment.NewLine + results[key.ToString()].ToString() + Environment.NewLine + Environment.NewLine;

				objResults.rEdit.Text = sValues;
				objResults.Show();
			}
			else
				cglobal.mglobal.RaiseMessage("All ISSN data validates.");
		}

		private void mnuObj_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {

		}

		private void mnuHelpRDAToolkit_Click(object sender, EventArgs e) {
			// Opens the toolkit web page with the default handler for links.
			Process.Start("http://access.rdatoolkit.org/");
		}

		private void validateHeadingsToolStripMenuItem_Click(object sender, EventArgs e) {
			// Opens headings validation against this editor, with the source fixed to
			// "[MarcEditor]" and locked.
			frmValidateHeadings headings = new frmValidateHeadings();
			headings.MarcEditor_Window = this;
			headings.txt_Source.Text = "[MarcEditor]";
			headings.txt_Source.Enabled = false;
			headings.Show();

		}

		private void mnuFieldEditsBuildProxy_Click_1(object sender, EventArgs e) {
			// Opens the proxy builder as a window owned by this form.
			frmProxy pProxy = new frmProxy();
			pProxy.pCaller = this;
			pProxy.Show(this);
		}
		#region

		#region "Menu Items"
		private void task11_Click(object sender, EventArgs e) {
			// Each numbered task item clears tasks_in_process before RunTask, so a run starts with
			// no leftover entries.
			tasks_in_process.Clear();
			this.RunTask(11);
		}

		private void task12_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(12);
		}

		private void task13_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(13);
		}

		private void task14_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(14);
		}

		private void task15_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(15);
		}

		private void task16_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(16);
		}

		private void task17_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(17);
		}

		private void task18_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(18);
		}

		private void task19_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(19);
		}

		private void task20_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(20);
		}

		private void sanbornTable3CuttersToolStripMenuItem_Click(object sender, EventArgs e) {
			// Like the LC cutter item but in Sanborn table 3 mode, with the other options group
			// shown; menus refresh after the modal dialog closes.
			frmGenerateCutters CuttersC = new frmGenerateCutters();
			CuttersC.gEditor = this;
			CuttersC.myCutter = frmGenerateCutters.Cutter_Type.sanborn3;
			CuttersC.groupBox2.Visible = true;
			CuttersC.groupBox1.Visible = false;

			CuttersC.ShowDialog();
			this.SetMenus(false);
		}

		#endregion
		#endregion
    }
}
