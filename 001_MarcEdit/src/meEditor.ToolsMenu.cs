/*
 * Handles the editor form's menu commands for sorting, batch edits, find and replace, fonts,
 * printing, validation and URL harvesting, the IHost helpers that plugins call, and the task
 * runner. Most commands either open a helper form with one panel selected, or save the editor text
 * to a temporary file, pass that file to a processing engine and reload the result. RunTask reads
 * a tab-separated task file from the task data folder, expands placeholders in each line and hands
 * each action to a form's Populate method. It recurses for nested task lists, and tasks_in_process
 * stops a list that is already running from being entered again. Printing and pd_PrintPage share
 * the streamToPrint and printFont fields, so the reader is opened before Print is called and
 * closed after it returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Net.Http;
using Interfaces;
using System.Linq;

namespace MarcEdit
{
	public partial class meEditor : System.Windows.Forms.Form, IHost
	{
		#region EditorActions

		/// <summary>
		/// Reads two sorting preferences, f880sort and f880sortinfile, each stored as a number and
		/// defaulting to "1" when missing or not numeric, and turns them into booleans. It then
		/// either records a SORTBY task line, when the editor is recording a task, or sorts the
		/// current text at once. For example, a stored "0" gives false, while "abc" is first
		/// replaced by "1" and so gives true.
		/// </summary>
		internal void mnuToolsSort_Click(System.Object sender, System.EventArgs e)
		{
            // 7.0.2.27 - in order to allow for 880 sorting methods, I need to pass through to the sorting engine prefs that tell me what it should be sorting. 
            meedit60.meedit60 oEdit =  cglobal.mglobal.CreateMEditObject(null);
			string sfilename = "";
			string soutfile = "";
            string soption = "";
            bool sortType = false;
            bool todisk = false;

            // soption is reused for both settings, so the second GetSettings call overwrites the
            // first value after it has been converted.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "sorting", "f880sort", "1", ref soption);
            if (!cglobal.mglobal.IsNumeric(soption, ""))
            {
                soption = "1";
            }
            // Any nonzero integer converts to true, so "0" gives false and "1" or "2" give true.
            sortType = Convert.ToBoolean(Convert.ToInt32(soption));

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "sorting", "f880sortinfile", "1", ref soption);

            if (!cglobal.mglobal.IsNumeric(soption, ""))
            {
                soption = "1";
            }

            todisk = Convert.ToBoolean(Convert.ToInt32(soption));
			
			// In task-recording mode nothing is sorted. The stored line is the action, the scope
			// and the two flags as bool text, for example "SORTBY\tALL\tTrue\tFalse".
			if(bTask)
			{
                string tfile = "SORTBY\tALL\t" + sortType.ToString() + "\t" + todisk.ToString();
				pTEditor.SetTask = tfile;
			}
			else
			{
					oEdit.FileEncoding = pEncoding;
					// The editor text is written to a fresh temporary file so that the sort engine
					// works on a file and not on the control.
					sfilename = cglobal.mglobal.GenerateTempFile();
					SaveFile(sfilename, false, false);

					// The current status bar text is kept and put back after the sort. DoEvents
					// lets the "Sorting" message paint before the blocking call runs.
					string pLoaded_File = SBar1.Text;
					SBar1.Text = "Sorting file data....";
					Application.DoEvents();
                    // sfilename is passed by ref, so whatever value the engine leaves in it is the
                    // one that UpdateEditor receives with the output file.
                    soutfile = oEdit.SortFields(ref sfilename, sortType, todisk, true);
					SBar1.Text = pLoaded_File;
					Application.DoEvents();
					//Make sure that if something happens, we don't clear the record out.
					if(soutfile.Length > 0)
					{
                        cglobal.mglobal.UpdateEditor(this, sfilename, soutfile, 1, true, false);
                        cglobal.mglobal.RaiseMessage("File has been sorted.");
					}
			}
		}          

		/// <summary>
		/// Each batch-edit menu item opens a new non-modal frmBatchEdit owned by the editor,
		/// selects one panel and puts focus in that panel's first input. Show comes before Focus
		/// because a control on a form that is not yet visible cannot take focus.
		/// </summary>
		private void mnuToolsSwap_Click(object sender, System.EventArgs e)
		{
			frmBatchEdit cBatch = new frmBatchEdit(this);
			cBatch.Owner = this;
			cBatch.Show();
			cBatch.SetPanelVisible(cBatch.P_I_Swap);
			cBatch.cmd_Swap_Orig_Field.Focus();
		}		

		private void mnuToolsSubfield_Click(object sender, System.EventArgs e)
		{
			
			frmBatchEdit cBatch = new frmBatchEdit(this);
			cBatch.Owner = this;
			cBatch.Show();
			cBatch.SetPanelVisible(cBatch.PSubfield);
			// Only the subfield panel is also brought to the front after being made visible.
			cBatch.PSubfield.BringToFront();
			cBatch.cmd_Sub_Field.Focus();
		}

		private void mnuToolsIndicator_Click(object sender, System.EventArgs e)
		{
			frmBatchEdit cBatch = new frmBatchEdit(this);
			cBatch.Owner = this;
			cBatch.Show();
			cBatch.SetPanelVisible(cBatch.PIndicator);
			cBatch.cmd_Ind_Field.Focus();
		}

		private void mnuToolsAdd_Click(object sender, System.EventArgs e)
		{
			frmBatchEdit cBatch = new frmBatchEdit(this);
			cBatch.Owner = this;
			cBatch.Show();
			cBatch.SetPanelVisible(cBatch.PAddDelete);
			cBatch.cmd_A_Field.Focus();
		}
        #endregion

        #region Edit_TaskEvents
        /// <summary>
        /// Creates a new FindReplace form on every call and switches it straight to the replace
        /// view. The Replace button is disabled when the editor is in preview or when ModFile
        /// (gModFile) is non-empty, so in those states the form can only find.
        /// </summary>
        private void mnuEditReplace_Click(System.Object sender, System.EventArgs e)
		{
			//since this is on a small screen - I want to go directly to this
			FindReplace f = new FindReplace(this);
			f.cmdReplaceNav_Click(sender, new System.EventArgs());
			f.Owner = this;
			
			if(this.IsPreview || gModFile.Length > 0)
			{
				f.cmd_R_Replace.Enabled = false;
			}

			f.Show();
		}

		/// <summary>
		/// Holds the single FindReplace instance that the Find command reuses. The Replace command
		/// builds its own form and does not store it here.
		/// </summary>
		public FindReplace gFindReplace
		{
			get { return pFindReplace; }
			set { pFindReplace = value; }
		}

		/// <summary>
		/// On the first call, creates the shared form, stores it and shows it in find view. On
		/// later calls it does not show anything new: it repeats the last action according to the
		/// view that is currently visible, running Replace again or Find Next, and returns early.
		/// </summary>
		private void mnuEditFind_Click(System.Object sender, System.EventArgs e)
		{
			FindReplace f = null;

			if(gFindReplace == null)
			{
				f = new FindReplace(this);
				gFindReplace = f;
			}
			else
			{
				f = gFindReplace;
				if(f.whichForm == FindReplace.Visible_Form.Replace)
				{
					f.cmd_R_Replace_Click(sender, new System.EventArgs());
					return;
				}
				else
				{
					f.cmdFFind_Click(sender, new System.EventArgs());
					return;
				}
			}

			f.cmdNav_Find_Click(sender, new System.EventArgs());
			f.Owner = this;
			f.Show();
		}

		/// <summary>
		/// The flag is set before Close so that it is already set when the form's closing handlers
		/// run.
		/// </summary>
		private void mnuFileMain_Click(System.Object sender, System.EventArgs e)
		{
			_showMain = true;
			this.Close();
		}

		/// <summary>
		/// Both branches do the same thing. The chosen color is applied to the whole control's
		/// ForeColor, not just to the selection. The dialog opens on the current color, and
		/// cancelling leaves the color as it was.
		/// </summary>
		private void mnuFontColor_Click(System.Object sender, System.EventArgs e)
		{
			ColorDialog pDialog = new ColorDialog();
			pDialog.AllowFullOpen = true;
			if(rtxt_Edit.SelectionLength > 0)
			{
				pDialog.Color = rtxt_Edit.ForeColor;
				if(pDialog.ShowDialog(this) == DialogResult.OK)
				{
					this.rtxt_Edit.ForeColor = pDialog.Color;
				}
			}
			else
			{
				pDialog.Color = rtxt_Edit.ForeColor;
				if(pDialog.ShowDialog(this) == DialogResult.OK)
				{
					this.rtxt_Edit.ForeColor = pDialog.Color;
				}
			}
		}

		/// <summary>
		/// As with the color command, the font of the whole control is replaced whether or not text
		/// is selected. Cancelling keeps the current font.
		/// </summary>
		private void mnuFontFont_Click(System.Object sender, System.EventArgs e)
		{
			frmFontDialog pDialog = new frmFontDialog();
			if(rtxt_Edit.SelectionLength > 0)
			{
				pDialog.myFont = rtxt_Edit.Font;
				if(pDialog.ShowDialog(this) == DialogResult.OK)
				{
					this.rtxt_Edit.Font = pDialog.myFont;
				}
			}
			else
			{
				pDialog.myFont = rtxt_Edit.Font;
				if(pDialog.ShowDialog(this) == DialogResult.OK)
				{
					this.rtxt_Edit.Font = pDialog.myFont;
				}
			}
		}

		/// <summary>
		/// Recomputes the enabled state of the edit commands. With boverride true, Undo and Redo
		/// are forced off whatever the control's undo state. Cut, copy, clear and the context-menu
		/// paste all follow whether any text is selected, across the context menu, main menu and
		/// toolbar. Any exception is shown in a message box and not passed on.
		/// </summary>
		internal void SetMenus(bool boverride)
		{
			try 
			{
				if(this.rtxt_Edit.CanUndo == true && boverride == false)
				{
					this.mnuEditUndo.Enabled = true;
				}
				else
				{
					this.mnuEditUndo.Enabled = false;
				}
				// pRedo is a form flag, not read from the control, so Redo depends on whatever
				// code last set it.
				if(this.pRedo == true && boverride == false)
				{
					this.mnuEditRedo.Enabled = true;
				}
				else
				{
					this.mnuEditRedo.Enabled = false;
				}
				if(this.rtxt_Edit.SelectionLength > 0)
				{
					this.cutToolStripMenuItem.Enabled = true;
					this.copyToolStripMenuItem.Enabled = true;
					this.pasteToolStripMenuItem.Enabled = true;
					this.clearToolStripMenuItem.Enabled = true;
					this.mnuEditCut.Enabled = true;
					this.mnuEditCopy.Enabled = true;
					this.mnuEditClear.Enabled = true;
					this.tbCut.Enabled = true;
					this.tbCopy.Enabled = true;
					this.tbDelete.Enabled = true;
				}
				else
				{
					this.cutToolStripMenuItem.Enabled = false;
					this.copyToolStripMenuItem.Enabled = false;
					this.pasteToolStripMenuItem.Enabled = false;
					this.clearToolStripMenuItem.Enabled = false;
					this.mnuEditCut.Enabled = false;
					this.mnuEditCopy.Enabled = false;
					this.mnuEditClear.Enabled = false;
					this.tbCut.Enabled = false;
					this.tbCopy.Enabled = false;
					this.tbDelete.Enabled = false;
				}
                // Special Undo is offered only when gTempSpecial names a file that still exists.
                // RunTask sets that path after a task finishes. The length check comes first so
                // that an empty path skips the file-system call.
                if (this.gTempSpecial.Length > 0 && System.IO.File.Exists(this.gTempSpecial))
                {
                    this.mnuEditSpecialUndo.Enabled = true;
                }
                else
                {
                    this.mnuEditSpecialUndo.Enabled = false;
                }
			}
			catch (System.Exception Ex)
			{
				System.Windows.Forms.MessageBox.Show(Ex.ToString());
			}
		}

        #endregion

        /// <summary>
        /// Returns whether the caller may go on, for example to close or replace the document. With
        /// neither change flag set it returns true without asking. Yes saves and returns true,
        /// Cancel returns false, and No or any other answer returns true.
        /// </summary>
        internal bool IsChanged(object sender)
		{
			// The Save As handler needs an EventArgs, so a fresh one stands in because there is no
			// real event here.
			System.EventArgs e = new System.EventArgs();
			System.Windows.Forms.DialogResult iAnswer = System.Windows.Forms.DialogResult.None;

			if((txt_change || bool_manual_edit))
			{
				iAnswer =  System.Windows.Forms.MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/challenge_file_has_changed", "The file has changed.  Would you like to save the changes?"), cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), System.Windows.Forms.MessageBoxButtons.YesNoCancel);
				switch(iAnswer) 
				{
					case DialogResult.Yes:
						// With no file loaded, Save As runs first. If Loaded_File is still empty
						// afterwards, nothing is saved and the change flags stay set, but the
						// method still returns true.
						if(this.Loaded_File.Length == 0)
						{
							mnuFileSaveAs_Click(sender, e);
							if(this.Loaded_File.Length > 0)
							{
								this.SaveFile(this.Loaded_File);
                                this.txt_change = false;
                                this.bool_manual_edit = false;
							}
						}
						else
						{
							this.SaveFile(this.Loaded_File);
                            this.txt_change = false;
                            bool_manual_edit = false;
						}
						return true;
					case DialogResult.Cancel:
						return false;
					case DialogResult.No:
						return true;
					default:
						return true;
				}
			}
			return true;
		}

		/// <summary>
		/// The options dialog is modal and owned by the editor, so the editor stays blocked until
		/// it closes.
		/// </summary>
		private void mnuToolsOptions_Click(object sender, System.EventArgs e)
		{
			frmOptions pOptions = new frmOptions();
			pOptions.Owner = this;
			pOptions.ShowDialog();
		}

		/// <summary>
		/// Saves the current editor text to a temporary file and prints that file, so the printout
		/// includes edits that have not been saved.
		/// </summary>
		private void mnuFilePrint_Click(object sender, System.EventArgs e)
		{
			string sfilename;
			sfilename = cglobal.mglobal.GenerateTempFile();
			SaveFile(sfilename, false, false);
			this.PrintingExample(sfilename);
		}

		private void mnuReports_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Reads up to the first 2048 characters as Windows-1252, lowercases them and looks for
		/// namespace strings in a fixed order: MODS v3, then MARCXML slim, then Dublin Core. The
		/// first match wins, so a head that contains both the MODS and MARCXML namespaces is
		/// reported as mods3. A file that does not exist makes the FileStream constructor throw to
		/// the caller.
		/// </summary>
		private mglobal.XMLTYPES GetXMLTypes(string sfilename)
		{
			string sData = "";
			System.Text.StringBuilder sbData = new System.Text.StringBuilder();
			System.IO.FileStream fInput = new System.IO.FileStream(sfilename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			System.Text.Encoding e = System.Text.Encoding.GetEncoding(1252);
			System.IO.StreamReader sr = new System.IO.StreamReader(fInput,e);
			char[] buffer = new char[2048];
			sr.ReadBlock(buffer,0,buffer.Length);
			// Append(char[]) adds the whole buffer, including unused trailing '\0' characters when
			// the file is shorter than 2048 characters. Those characters do not affect the IndexOf
			// checks.
			sData = sbData.Append(buffer).ToString();
			sr.Close();
			fInput.Close();
			if(sData.ToLower().IndexOf("http://www.loc.gov/mods/v3") > -1)
			{
				return mglobal.XMLTYPES.mods3;
			}
			else if(sData.ToLower().IndexOf("http://www.loc.gov/marc21/slim") > -1)
			{
				return mglobal.XMLTYPES.marc21xml;
			}
            else if(sData.ToLower().IndexOf("http://purl.org/dc") > -1)
            {
                return mglobal.XMLTYPES.dc;
            }
            else
                return mglobal.XMLTYPES.none;
		}
        
		/// <summary>
		/// Called once per page by PrintDocument. It reads lines from the shared streamToPrint,
		/// draws each at the current top position and moves down by the measured height of that
		/// line. A page ends when the count reaches linesPerPage or the position reaches the bottom
		/// margin. For example, a 900-unit margin height and a font height of 15 give 60 lines.
		/// </summary>
		private void pd_PrintPage(object sender,
			System.Drawing.Printing.PrintPageEventArgs ev)
		{
			float linesPerPage = 0;
			int count = 0;
			float leftMargin = ev.MarginBounds.Left;
			float topMargin = ev.MarginBounds.Top;
			string line = null;

			System.Drawing.RectangleF rect;
			System.Drawing.SizeF strSize;
			
			System.Drawing.Brush brush1 = new System.Drawing.SolidBrush(this.rtxt_Edit.ForeColor);
			
			// Calculate the number of lines per page.
			linesPerPage = ev.MarginBounds.Height /
				this.printFont.GetHeight(ev.Graphics);

			// Print each line of the file.
			while (count < linesPerPage &&
				((line = streamToPrint.ReadLine()) != null)) 
			{
                // A blank or whitespace-only line is measured as a single space, so it still moves
                // the position down by one line height.
                if (line.Trim().Length == 0)
                {
                    rect = new System.Drawing.RectangleF(leftMargin, topMargin, ev.MarginBounds.Width, ev.MarginBounds.Height);
                    strSize = ev.Graphics.MeasureString(" ", this.rtxt_Edit.Font, new SizeF(ev.MarginBounds.Width, ev.MarginBounds.Height));
                }
                else
                {
                    rect = new System.Drawing.RectangleF(leftMargin, topMargin, ev.MarginBounds.Width, ev.MarginBounds.Height);
                    // The measure is constrained to the margin width, so a long line that wraps
                    // reports the height of all its wrapped rows, and the position moves past all
                    // of them.
                    strSize = ev.Graphics.MeasureString(line, this.rtxt_Edit.Font, new SizeF(ev.MarginBounds.Width, ev.MarginBounds.Height));
                }
				ev.Graphics.DrawString(line, this.rtxt_Edit.Font, brush1, rect);
				// The measured height is rounded to a whole number before it is added.
				topMargin += System.Convert.ToInt32(strSize.Height);
                // The line that reaches the bottom has already been drawn, so asking for another
                // page makes the next call continue with the following line from the same reader.
                if (topMargin >= ev.MarginBounds.Bottom)
                {
                    ev.HasMorePages = true;
                    return;
                }
                count++;
			}
			linesPrinted = 0;

            // The line count can end the page before the bottom margin; the reader may still hold lines.
            ev.HasMorePages = streamToPrint.Peek() >= 0;
		}

		/// <summary>
		/// Only forwards to Printing.
		/// </summary>
		public void PrintingExample(string filePath) 
		{
			Printing(filePath);
		}

		/// <summary>
		/// Opens the file into the shared streamToPrint field and sets printFont from the editor
		/// font, then prints if the print dialog is not cancelled. printFont is used only to work
		/// out lines per page, while drawing uses rtxt_Edit.Font directly. Print runs the page
		/// callbacks before it returns, so the finally block can close the reader. Errors,
		/// including a missing file, are shown as a message.
		/// </summary>
		public void Printing(string filePath)
		{
			try 
			{
				streamToPrint = new StreamReader(filePath);
				try 
				{
					printFont = this.rtxt_Edit.Font;
					if(this.printDialog.ShowDialog() != DialogResult.Cancel)
					{
						System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
						pd.PrinterSettings = this.printDialog.PrinterSettings;
						// Print the document.
						pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pd_PrintPage);
						pd.Print();
					}
				}
				finally 
				{
					streamToPrint.Close();
				}
			}
			catch (Exception ex) 
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}  

		private void mnuEdit008Book_Click(object sender, System.EventArgs e)
		{
			EditControlField("008Book");
		}

		
		/// <summary>
		/// The action code is set before Show so that the form already has it when it is displayed.
		/// </summary>
		private void mnuToolsDedup_Click(object sender, System.EventArgs e)
		{
			frmDedup f = new frmDedup(this);
			f.PDup.BringToFront();
			f.intAction = 0;
			f.Show();
		}

		#region IHost
		/// <summary>
		/// Gives plugins direct access to the editor control itself.
		/// </summary>
		public RichTextBox MarcEditor
		{
			get { return this.rtxt_Edit; }
		}

		public string GetTempFile()
		{
			return cglobal.mglobal.GenerateTempFile();
		}

		/// <summary>
		/// A missing file is ignored and does not raise an error.
		/// </summary>
		public void DeleteFile(string sfilename)
		{
			if(System.IO.File.Exists(sfilename))
				System.IO.File.Delete(sfilename);
		}

		public StreamReader ReadFile(string sfilename)
		{
			return this.ReadFile(sfilename, "utf8");
		}

		/// <summary>
		/// Opens the file for reading and wraps it in a reader for the named encoding, matched
		/// without regard to case. "utf8" gives UTF-8 and "ansi" gives Windows code page 1252. Any
		/// other name returns null, so callers must check the result.
		/// </summary>
		public StreamReader ReadFile(string sfilename, string encoding)
		{
			System.IO.StreamReader sr;
			System.IO.FileStream fInput = new System.IO.FileStream(sfilename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
	
			switch(encoding.ToLower())
			{
				case "utf8":
					// The false flag only stops a byte order mark from being emitted. A
					// StreamReader built this way still detects a byte order mark in the input.
					System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding(false);
					sr = new System.IO.StreamReader(fInput, enc);
					break;
				case "ansi":
					sr = new System.IO.StreamReader(fInput, System.Text.Encoding.GetEncoding(1252));
					break;
				default:
					sr = null;
					break;
			}
			return sr;
		}

		public StreamWriter WriteFile(string sfilename)
		{
			return this.WriteFile(sfilename, "utf8");
		}

		/// <summary>
		/// FileMode.Create makes a new file or empties an existing one. "utf8" writes UTF-8 without
		/// a byte order mark, so the output starts directly with text. "ansi" writes code page
		/// 1252, and any other name returns null.
		/// </summary>
		public StreamWriter WriteFile(string sfilename, string sencoding) 
		{
			System.IO.StreamWriter sw;
			System.IO.FileStream fOutput = new System.IO.FileStream(sfilename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
			switch(sencoding.ToLower())
			{
				case "utf8":
					System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding(false);
					sw = new System.IO.StreamWriter(fOutput, enc);
					break;
				case "ansi":
					sw = new System.IO.StreamWriter(fOutput, System.Text.Encoding.GetEncoding(1252));
					break;
				default:
					sw = null;
					break;
			}
			return sw;
			
		}

		/// <summary>
		/// Passes an empty icon path. File.Exists returns false for it, so the button is added
		/// without an image.
		/// </summary>
		public ToolStripButton AddButton(string caption)
		{
			return this.AddButton("", caption);
		}

		/// <summary>
		/// The caption becomes both the tooltip and the Name, and no Text is set, so the button
		/// shows only its image. Names are not checked for uniqueness, so RemoveButton works on the
		/// returned instance rather than on the caption.
		/// </summary>
		public ToolStripButton AddButton(Image icon, string caption)
		{
			System.Windows.Forms.ToolStripButton cButton = new System.Windows.Forms.ToolStripButton();
			cButton.ToolTipText = caption;
			cButton.Image = icon;
			this.tbar1.Items.Add(cButton);
			cButton.Name = caption;
			return cButton;
		}

		/// <summary>
		/// The icon is a file path. If the file is missing, the button is still added, just without
		/// an image. Image.FromFile keeps the file open for as long as the image exists.
		/// </summary>
		public ToolStripButton AddButton(string icon, string caption) 
		{
			System.Windows.Forms.ToolStripButton cButton = new System.Windows.Forms.ToolStripButton();
			cButton.ToolTipText = caption;
			if(System.IO.File.Exists(icon))
			{
				System.Drawing.Image img = Image.FromFile(icon);
				cButton.Image = img;
			}
			this.tbar1.Items.Add(cButton);
			cButton.Name = caption;
			return cButton;
		}

		public void RemoveButton(ToolStripButton key)
		{
			this.tbar1.Items.Remove(key);
		}
		
		/// <summary>
		/// The read, write and close helpers are thin wrappers, so plugins do their file I/O
		/// through the host interface.
		/// </summary>
		public void WriteLine(StreamWriter writer, string s)
		{
			writer.WriteLine(s);
		}

		public string ReadLine(StreamReader reader)
		{
			return reader.ReadLine();
		}

		public void CloseFile(StreamReader reader)
		{
			reader.Close();
		}
		#endregion

		/// <summary>
		/// Passes a field page pattern holding {fieldgroup} and {field} tokens, together with an
		/// index page, to GetOnlineHelp. The tokens are not filled in here.
		/// </summary>
		private void mnuEditInfoOCLC_Click(object sender, System.EventArgs e)
		{
			string sfield_base = "http://www.oclc.org/bibformats/en/{fieldgroup}/{field}.shtm";
			string sbase = "https://www.oclc.org/bibformats/en.html";
			this.GetOnlineHelp(sfield_base, sbase);
		}

		/// <summary>
		/// The constant data editor is non-modal and gets a reference back to this editor.
		/// </summary>
		private void mnuToolsEditConstant_Click(object sender, System.EventArgs e)
		{
			frmConstantData cConst = new frmConstantData();
			cConst.objEditor = this;
			cConst.Show();
		}

		/// <summary>
		/// Menu items 5 to 1 map to constantfiles entries 4 to 0 through the pindex - 1 in
		/// RunConstantData.
		/// </summary>
		private void mnuConstant5_Click(object sender, System.EventArgs e)
		{
			RunConstantData(5);
		}

		private void mnuConstant4_Click(object sender, System.EventArgs e)
		{
			RunConstantData(4);
		}

		private void mnuConstant3_Click(object sender, System.EventArgs e)
		{
			RunConstantData(3);
		}

		private void mnuConstant2_Click(object sender, System.EventArgs e)
		{
			RunConstantData(2);
		}

		private void mnuConstant1_Click(object sender, System.EventArgs e)
		{
			RunConstantData(1);
		}
		
		private void ContextAuthoritySubject_Click(object sender, System.EventArgs e)
		{
			this.mnuFileNewAuthoritySubject_Click(sender, e);
		}

		private void ContextAuthorityName_Click(object sender, System.EventArgs e)
		{
		   this.mnuFileNewAuthorityName_Click(sender, e);
		}

		/// <summary>
		/// The template path is the user data path, then the "template" folder, the gslash
		/// separator and the template file name.
		/// </summary>
		private void mnuFileNewAuthoritySubject_Click(object sender, System.EventArgs e)
		{
			string pFile = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "authSubject.mot";
			LoadAuthorityTemplate(pFile);
		}

		private void mnuFileNewAuthorityName_Click(object sender, System.EventArgs e)
		{
			string pFile = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "authName.mot";
			this.LoadAuthorityTemplate(pFile);
		}
		#region Task_Runners
		/// <summary>
		/// pindex is 1-based, so menu index 1 runs taskfiles[0].
		/// </summary>
		private void RunTask(int pindex)
		{
			string lpath = taskfiles[pindex - 1];
			RunTask(lpath);
		}

		/// <summary>
		/// Runs a top-level task: errors and the summary are shown, there is no temp log and the
		/// status form is visible.
		/// </summary>
		private void RunTask(string lpath) 
		{
			RunTask(lpath,false,null);
		}
		#endregion	

        /// <summary>
        /// Runs every action in a task file. suppress marks a nested or unattended run:
        /// TaskStatusMessage is not cleared at the start, errors are not shown, no summary dialog
        /// appears, and the messages go to tmplog when one is given. bSilent hides the progress
        /// form. An exception ends the rest of this run, but in a nested run it is caught here, so
        /// the parent list continues with its next line.
        /// </summary>
        internal void RunTask(string lpath, bool suppress, string tmplog = null, bool bSilent = false)
        {
            frmStatus m = new frmStatus();

           
            cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: Start");

            try
            {
                this.CaptureMods();
                // Only a top-level run clears the messages, so nested task lists append to their
                // parent's messages.
                if (!suppress)
                    this.TaskStatusMessage = "";
                string line;
                string s;
                string s2;
                frmBatchEdit frm;

                ArrayList al = new ArrayList();

                // The task path is always resolved inside the task data folder. A rooted path
                // keeps only its file name and a relative path is appended, so both "clean.txt"
                // and a full path ending in clean.txt resolve to TaskDataPath + "clean.txt".
                if (Path.IsPathRooted(lpath))
                {
                    lpath = cglobal.mglobal.TaskDataPath(false) + Path.GetFileName(lpath);
                }
                else
                {
                    lpath = cglobal.mglobal.TaskDataPath(false) + lpath;
                }

                
                // The whole file is read before any action runs. Blank and whitespace-only lines
                // are dropped, but the kept lines are not trimmed.
                StreamReader rd = new StreamReader(lpath);
                while (rd.Peek() > -1)
                {
                    line = rd.ReadLine();
                    if (line.Trim().Length > 0)
                        al.Add(line);
                }
                rd.Close();

                if (!bSilent)
                {
                    m.lbCaption.Text = "Prepping Tasks...";
                    m.BringToFront();
                    m.Show();
                    Application.DoEvents();
                }

                for (int i = 0; i < al.Count; i++)
                {
                    line = (string)al[i];
                    // Each {inputbox_NAME} token prompts the user with NAME and is replaced by the
                    // reply. For example, "{inputbox_Field}" asks "Enter data for Field".
                    // Cancelling blanks the whole line, which ends this loop, and the empty action
                    // name then matches no case, so the line is skipped.
                    while (Regex.IsMatch(line, @"\{inputbox_[^}]*"))
                    {
                        string match = Regex.Match(line, @"\{inputbox_[^}]*\}").ToString();
                        string x = "";
                        if (InputBox.ShowInputBox("Enter data for " + match.Replace("{inputbox_", "").Replace("}", ""), "User Data", out x) == DialogResult.OK)
                        {
                            line = line.Replace(match, x);
                        }
                        else
                        {
                            line = "";
                        }
                    }

                    // Replace swaps every occurrence at once, so this loop normally runs a single
                    // pass.
                    while (line.IndexOf("{current_file}") > -1)
                    {
                        line = line.Replace("{current_file}", this.Loaded_File);
                    }

                    // Replaced by the file name part of Loaded_File, for example "records.mrk".
                    // When no file is loaded, or GetFileName throws, the finally block removes any
                    // remaining tokens, so the loop always ends.
                    while (line.IndexOf("{current_filename}") > -1)
                    {
                        try
                        {
                            if (Loaded_File != null && Loaded_File.Trim().Length > 0)
                            {
                                line = line.Replace("{current_filename}", Path.GetFileName(Loaded_File));
                            }
                        }
                        catch { }
                        finally
                        {
                            line = line.Replace("{current_filename}", "");
                        }
                    }

                    // Fields are tab-separated. Params[0] is the action name, matched after
                    // trimming and lowercasing, and later fields are read by position for each
                    // action. A required field that is missing throws, and the outer catch then
                    // ends the run.
                    string[] Params = line.Split("\t".ToCharArray());

                    if (!bSilent)
                    {
                        m.lbCaption.Text = "Processing action: " + Params[0];
                        m.BringToFront();
                        Application.DoEvents();
                    }
                    
                    switch (Params[0].ToLower().Trim())
                    {
                        // Params[2] names another task file, resolved into the task data folder
                        // like the main path. Params[1] is used only in the error text. The
                        // resolved path is recorded before the nested run starts, so a list that
                        // reaches itself again, directly or through other lists, is skipped with
                        // an error and does not recurse without end.
                        case "task_list":
                            {
                                s = Params[2];
                                if (Path.IsPathRooted(s))
                                {
                                    s = Path.GetFileName(s);
                                }

                                s = cglobal.mglobal.TaskDataPath(false) + s;
                                if (this.tasks_in_process.ContainsKey(s))
                                {
                                    cglobal.mglobal.RaiseError("You are attempting to run a task that is already running.\nTask: " + Params[1] + "\nThis task will not be run.  Click OK to continue.");
                                    continue;
                                }
                                else
                                {
                                    this.tasks_in_process.Add(s, Params[0]);
                                }

                                if (File.Exists(s))
                                {
                                    cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: TaskList Start");
                                    // The nested call removes the same resolved path from
                                    // tasks_in_process when it ends, because it resolves the file
                                    // name to the same value.
                                    this.RunTask(s, true);
                                    cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: TaskList End");
                                }
                            }
                            break;
                        // Params[1] and Params[2] are strings and Params[3] must be an integer. If
                        // Params[4] exists but Params[5] does not, option4 keeps Params[4], the
                        // failed conversion of Params[5] is swallowed and option5 stays -1.
                        case "replace":
                            {
                                var option1 = Params[1];
                                var option2 = Params[2];
                                var option3 = Convert.ToInt32(Params[3]);
                                var option4 = string.Empty;
                                var option5 = -1;
                                if (Params.Length > 4)
                                {
                                    try
                                    {
                                        option4 = Params[4];
                                        option5 = Convert.ToInt32(Params[5]);
                                    }
                                    catch { }
                                }

                                var findandreplace = new FindReplace(this);
                                findandreplace.PopulateReplaceTask(option1, option2, option3, option4, option5, true);                               
								break;
                            }
                        // Three fields are required. The optional fields reach PopulateCopy in
                        // file order, Params[4], Params[5], Params[6], even though they are held
                        // in option4, option6 and option5, and Params[6] defaults to "false" when
                        // absent.
                        case "copy":
                            {
                                frm = new frmBatchEdit(this);
                                frm.SetPanelVisible(frm.pCopy);
                                s = Params[1];
                                s2 = Params[2];
                                var s3 = Params[3];

                                var option4 = "";
                                var option5 = "false";
                                var option6 = "";

                                if (Params.Length >= 5 && Params[4] != null)
                                    option4 = Params[4];
                                
                                if (Params.Length >= 6 && Params[5] != null)
                                    option6 = Params[5];

                                if (Params.Length >= 7 && Params[6] != null)
                                    option5 = Params[6];

                                frm.PopulateCopy(s, s2, s3, option4, option6, option5, true);
                                break;
                            }
                        // Params[3] must be an integer. With five or more fields, Params[4] and a
                        // true flag are passed too; otherwise the shorter overload is called.
                        case "add":
                            {
                                s = Params[1];
                                s2 = Params[2];
                                frm = new frmBatchEdit(this);
                                frm.SetPanelVisible(frm.PAddDelete);
                                if (Params.Length > 4)
                                {
                                    frm.PopulateAddDelete(s, s2, Convert.ToInt32(Params[3]), Params[4], "add", true);
                                }
                                else
                                {
                                    frm.PopulateAddDelete(s, s2, Convert.ToInt32(Params[3]), "add");
                                }
                                break;
                            }
                        // With fewer than six fields, Params[4] is passed as the fourth argument.
                        // With six or more, Params[5] and a true flag are added.
                        case "delete":
                            {
                                s = Params[1];
                                s2 = Params[2];
                                frm = new frmBatchEdit(this);
                                frm.SetPanelVisible(frm.PAddDelete);
                                if (Params.Length < 6)
                                {
                                    frm.PopulateAddDelete(s, s2, Convert.ToInt32(Params[3]), Params[4], "delete");
                                }
                                else
                                {
                                    frm.PopulateAddDelete(s, s2, Convert.ToInt32(Params[3]), Params[4], Params[5], "delete", true);
                                }
                                break;
                            }
                        // Params[5] holds one or two integers separated by '|'. A single value
                        // goes to the second number with the first set to 0, so "3" gives 0 and 3.
                        // With two parts an empty part counts as 0, so "|2" gives 0 and 2 and "1|"
                        // gives 1 and 0. The strings are passed in file order, Params[1] to
                        // Params[4].
                        case "subfield_edit":
                            {
                                s = Params[1];
                                var option5 = Params[2];
                                s2 = Params[3];
                                var s3 = Params[4];
                                int option6 = 0;
                                int option7 = 0;

                                string[] options = Params[5].Split("|".ToCharArray());
                                if (options.Length == 1)
                                {
                                    option6 = 0;
                                    option7 = Convert.ToInt32(options[0]);
                                }
                                else
                                {
                                    if (options[0] == "")
                                        options[0] = "0";
                                    option6 = Convert.ToInt32(options[0]);

                                    if (options[1] == "")
                                        options[1] = "0";
                                    option7 = Convert.ToInt32(options[1]);
                                }

                                frm = new frmBatchEdit(this);
                                frm.SetPanelVisible(frm.PSubfield);
                                frm.PopulateSubfieldReplace(s, option5, s2, s3, option6, option7);
                                break;
                            }
                        // Params[4] is a '|' pair in which empty parts become 0. The conversions
                        // whose results are thrown away check that the parts are numbers, so a bad
                        // value throws before the form is created.
                        case "subfield_remove":
                            {
                                s = Params[1];
                                var option5 = Params[2];
                                s2 = Params[3];
                                var option6 = Params[4].Split("|".ToCharArray());
                               
                                if (option6.Length > 1 )
                                {
                                    if (option6[0] == "")
                                        option6[0] = "0";
                                    Convert.ToInt32(option6[0]);

                                    if (option6[1] == "")
                                        option6[1] = "0";
                                    Convert.ToInt32(option6[1]);
                                }
                                else
                                {
                                    Convert.ToInt32(option6[0]);
                                }

                                frm = new frmBatchEdit(this);
                                frm.SetPanelVisible(frm.PSubfield);
                                frm.PopulateSubfieldRemove(s, option5, s2, Convert.ToInt32(option6[0]), Convert.ToInt32(option6[1]), true);

                                break;
                            }
                        // The integer in Params[3] moves to the fifth argument. With more than
                        // five fields, Params[5] is passed as well.
                        case "editfield":
                            {
                                frm = new frmBatchEdit(this);

                                frm.SetPanelVisible(frm.PFieldEdit);

                                if (Params.Length > 5)
                                {
                                    frm.PopulateEditField(Params[1], Params[2], Params[4], Params[5], Convert.ToInt32(Params[3]), true);
                                }
                                else
                                {
                                    frm.PopulateEditField(Params[1], Params[2], Params[4], Convert.ToInt32(Params[3]), true);
                                }
                                break;
                            }
                        // Three options are required. The optional fourth to sixth default to "0",
                        // "001" and "0". All six are passed as strings in a Hashtable keyed
                        // option1 to option6.
                        case "linkeddata":
                            {
                                var frm2 = new frmBuildLinks();
                                frm2.gmeEditor = this;
                                var option1 = Params[1];
                                var option2 = Params[2];
                                var option3 = Params[3];

                                var option4 = "0";
                                var option5 = "001";
                                var option6 = "0";

                                if (Params.Length > 4)
                                    option4 = Params[4];

                                if (Params.Length > 5)
                                    option5 = Params[5];

                                if (Params.Length > 6)
                                    option6 = Params[6];

                                var data = new System.Collections.Hashtable();
                                data["option1"] = option1;
                                data["option2"] = option2;
                                data["option3"] = option3;
                                data["option4"] = option4;
                                data["option5"] = option5;
                                data["option6"] = option6;

                                frm2.PopulateLinkedData(data, true);
                                break;
                            }
                        // Every key is first set to "0", then the first three are overwritten from
                        // Params[1] to Params[3]. If only Params[4] is present, ifNotPresent is
                        // set, the missing Params[5] throws, the exception is swallowed and
                        // AlwayAdd keeps "0".
                        case "buildnewfield":
                            {
                                frmProxy f = new frmProxy();
                                f.BackColor = System.Drawing.Color.MistyRose;
                                f.pCaller = this;

                                var data = new System.Collections.Hashtable();
                                data["pattern"] = "0";
                                data["isEscaped"] = "0";
                                data["ReplaceIfFound"] = "0";
                                data["ifNotPresent"] = "0";
                                data["AlwayAdd"] = "0";


                                data["pattern"] = Params[1];
                                data["isEscaped"] = Params[2];
                                data["ReplaceIfFound"] = Params[3];

                                if (Params.Length > 4)
                                {
                                    try
                                    {
                                        data["ifNotPresent"] = Params[4];
                                        data["AlwayAdd"] = Params[5];
                                    }
                                    catch { }
                                }

                                f.PopulateBuildNewField(data, true);

                                break;
                            }
                        // Only Params[1] is read from the line.
                        case "rdahelper":
                            {
                                 frmRDA f = new frmRDA();
                                  f.pCaller = this;
                                  f.PopulateRDAHelper(Params[1], true);
								  break;
                            }
                        // The values are renamed here but reach PopulateIndicator in file order,
                        // Params[1] to Params[4].
                        case "indicator":
                            {
                                s = Params[1];
                                s2 = Params[3];
                                string s3 = Params[2];
                                var s4 = Params[4];
                                frm = new frmBatchEdit(this);
                                frm.SetPanelVisible(frm.PIndicator);
                                frm.PopulateIndicator(s, s3, s2, s4);
                                break;
                            }
                        // Params[1] to Params[7] are strings and Params[8] and Params[9] must be
                        // integers, so at least ten fields are needed. Optional Params[10]
                        // defaults to 1, Params[11] to "", and Params[12] to Params[14] to 0.
                        // Params[11] is passed in the eighth slot and Params[14] comes after the
                        // true flag.
                        case "swap":
                            {
                                frm = new frmBatchEdit(this);
                                var option1 = Params[1];
                                var option2 = Params[2];
                                var option3 = Params[3];
                                var option4 = Params[4];
                                var option5 = Params[5];
                                var option6 = Params[6];
                                var option7 = Params[7];

                                string option8 = "";

                                int option9 = Convert.ToInt32(Params[8]);
                                int option10 = Convert.ToInt32(Params[9]);

                                int option11 = 1;
                                int option12 = 0;
                                int option13 = 0;
                                int option14 = 0;

                                if (Params.Length >= 11)
                                    option11 = Convert.ToInt32(Params[10]);

                                if (Params.Length >= 12)
                                    option8 = Params[11];

                                if (Params.Length >= 13)
                                    option12 = Convert.ToInt32(Params[12]);

                                if (Params.Length >= 14)
                                    option13 = Convert.ToInt32(Params[13]);

                                if (Params.Length >= 15)
                                    option14 = Convert.ToInt32(Params[14]);
                               
                                frm.SetPanelVisible(frm.P_I_Swap);
                                frm.PopulateSwapField(option1, option2, option3, option4, option5, option6, option7, option8, option9, option10, option11, option12, option13, true, option14);
                                break;
                            }
                        // The case and cleanup actions each pass Params[1] with two true flags and
                        // append a success or failure line to pTaskMessage.
                        case "lowercase":
                            {
                                if (this.ProcessLowerCase(Params[1], true, true))
                                    this.pTaskMessage += "Lower Case Successfully Processed\n";
                                else
                                    this.pTaskMessage += "Lower Case Could Not Be Completed.\n";
                                break;
                            }
                        case "uppercase":
                            {
                                if (this.ProcessUpperCase(Params[1], true, true))
                                    this.pTaskMessage += "Upper Case Successfully Processed\n";
                                else
                                    this.pTaskMessage += "Upper Case Could Not Be Completed.\n";
                                break;
                            }
                        case "initialcase":
                            {
                                if (this.ProcessInitialCase(Params[1], true, true))
                                    this.pTaskMessage += "Initial Case Successfully Processed\n";
                                else
                                    this.pTaskMessage += "Initial Case Could Not Be Completed.\n";
                                break;
                            }
                        case "titlecase":
                           {
                                if (this.ProcessTitleCase(Params[1], true, true))
                                    this.pTaskMessage += "Title Case Successfully Processed\n";
                                else
                                    this.pTaskMessage += "Title Case Could Not Be Completed.\n";
                                break;
                            }
                        case "initialcharactercase":
                           {
                                if (this.ProcessInitialCharacterCase(Params[1], true, true))
                                    this.pTaskMessage += "Capitalize Initial Character Case Successfully Processed\n";
                                else
                                    this.pTaskMessage += "Capitalize Initial Character Case Could Not Be Completed.\n";
                                break;
                            }
                        case "converttodecimal":
                           {
                                if (this.ProcessConvertToDecimalDegrees(Params[1], true, true))
                                    this.pTaskMessage += "Decimal Degree Conversion Successfully Processed\n";
                                else
                                    this.pTaskMessage += "Decimal Degree Conversion Could Not Be Completed.\n";
                                break;
                            }
                        case "cleansmartcharacters":
                            {
                                if (this.ProcessCleanSmartCharacters(Params[1], true, true))
                                    this.pTaskMessage += "Clean Smart Characters Successfully Processed\n";
                                else
                                    this.pTaskMessage += "Clean Smart Characters Could Not Be Completed.\n";
                                break;
                            }
                        // Takes no fields from the line. Unlike the messages above, these end
                        // without a newline.
                        case "removeblanklines":
                            {
                                if (this.ProcessBlankLines(true, false))
                                    this.pTaskMessage += "Remove Blank Lines Process Succeeded.";
                                else
                                    this.pTaskMessage += "Remove Blank Lines Process Failed.";
                                break;
                            }

                    }
                }

                // Reached only when every line ran without an exception. The stored path lets
                // SetMenus offer Special Undo while that file exists.
                this.gTempSpecial = this.tmp_task_special_file;
            }
            catch (Exception f)
            {
                // For a top-level run, the error is shown and the temporary special file is
                // deleted. In a nested run both steps are skipped and control returns to the
                // parent list.
                if (!suppress)
                {
                    cglobal.mglobal.RaiseError(f);
                    try
                    {
                        if (File.Exists(this.tmp_task_special_file))
                            File.Delete(this.tmp_task_special_file);
                    }
                    catch { }
                }

                if (!bSilent)
                    m.Close();
            }

            if (!bSilent)
                m.Close();

            // Frees the resolved path so that the same task list can run again later.
            this.tasks_in_process.Remove(lpath);
            cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: End");

            // For a top-level run with messages, the summary opens in frmResults instead of a
            // message box. When a log writer exists, its path is read from the underlying
            // FileStream, so the cast needs the writer to wrap a FileStream.
            if (!suppress)
            {
                if (this.TaskStatusMessage.Length > 0)
                {
                    this.TaskStatusMessage = "Your Task has completed.  Information about changes from the task are as follows:\n\n" + this.TaskStatusMessage;

                    /*changing this so that it presents as a pop-up. Do not want records to get caught
                     * up in limits of the dialog boxes */
                    frmResults f = new frmResults();
                    f.rEdit.AppendText(TaskStatusMessage);
                    if (this.logfilehandle != null)
                    {
                        f.logfilehandle = this.logfilehandle;
                        f.log_file_path = ((System.IO.FileStream)logfilehandle.BaseStream).Name;
                        f.pEncoding = this.pEncoding;
                        f.pic_log.Visible = true;
                    }

                    f.Show();
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("Task has completed.");
                }
            }
            else
            {
                // A nested run writes its messages to tmplog, replacing any earlier content, when
                // a path is given.
                if (!string.IsNullOrEmpty(tmplog))
                {
                    StreamWriter wdr = new StreamWriter(tmplog, false);
                    wdr.WriteLine(this.TaskStatusMessage);
                    wdr.Close();
                }
            }
        }

        /// <summary>
        /// Pastes constantfiles[pindex - 1] through the clipboard, then puts back the previous
        /// clipboard object when there was one. Every failure, including an index outside the
        /// array, is swallowed, so nothing is pasted and no message appears.
        /// </summary>
        private void RunConstantData(int pindex)
        {
            try
            {
                //Changing this as a result of XML errors persisting
                //in the clipboard.
                object clipboardObject = Clipboard.GetDataObject();                
                Clipboard.SetDataObject(this.constantfiles[pindex - 1]);
                this.rtxt_Edit.Paste();
                try
                {
                    if (clipboardObject != null)
                        Clipboard.SetDataObject(clipboardObject);
                }
                catch { }
            }
            catch { }
        }

        
        private void mnuToolsCMacros_Click(object sender, System.EventArgs e)
        {
            // The macro manager is modal and gets a reference back to this editor.
            new frmMacroManager { objEditor = this }.ShowDialog();
        }


        public void mnuToolsOAI_Click(System.Object sender, System.EventArgs e)
        {
            frmOAIHarvest oaih = new frmOAIHarvest();
            oaih.objEdit = this;
            oaih.Show();
        }

        /// <summary>
        /// Saves the current text to a temporary file, with the extra true flag, and opens the
        /// validator on it in editor mode, so unsaved edits are validated.
        /// </summary>
        private void mnuReportsValidate_Click(object sender, EventArgs e)
        {
            frmvalidator f;
            string sName = cglobal.mglobal.GenerateTempFile();
            this.SaveFile(sName, false, false, true);

            f = new frmvalidator();
            f.CurrentFile = sName;
            f.gMarcEditor = true;
            f.MarcEditorLoad();
            f.Show();
            
        }

        /// <summary>
        /// Asks for a URL or a batch file path. Input that names an existing file is read as a list
        /// of URLs, one per line; any other input is harvested as a single URL. Each result that
        /// contains the MARCXML namespace is converted to mnemonic text with the configured XSLT.
        /// Results are appended to the editor and existing text is kept.
        /// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            string s = "";
            string m = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/url_message", "Enter URL to website or batch file.");
            string t = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/url_title", "Process URL(s)");
            string xslt = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xslt);

            // When the stylesheet setting is empty or names a missing file, the stylesheet under
            // the application's xslt folder is used.
            if (xslt.Trim() == "" || !System.IO.File.Exists(xslt))
                xslt = cglobal.mglobal.AppPath() + "xslt\\MARC21slim2Mnemonic.xsl";
            
            if (InputBox.ShowInputBox(m, t, out s) == DialogResult.OK)
            {
                if (!File.Exists(s))
                {
                    meedit60.meedit60 ff = new meedit60.meedit60();
                    ff.PublicProxy = cglobal.PublicProxy;
                    ff.FileEncoding = pEncoding;

                    s = ff.HarvestfURL(s);
                    if (IsMARCXML(s))
                    {
                        int r = 0;
                        s = cglobal.mglobal.CreateMARCEngine().ReadMARCXMLStreamtoMnemonic(s, xslt, false, out r, 1);
                    }

                    this.rtxt_Edit.AppendText(s);
                }
                //We have a file to process;
                else
                {
                    StreamReader sr = new StreamReader(s);
                    string line = "";

                    frmStatus m1 = new frmStatus();
                    m1.lbCaption.Text = "Starting harvest";
                    m1.Show();
                    Application.DoEvents();
                    // Blank lines are skipped, and each URL gets its own harvesting object with
                    // the shared proxy and the current encoding.
                    while (sr.Peek() > -1)
                    {
                        line = sr.ReadLine();

                        if (line.Trim().Length > 0)
                        {
                            meedit60.meedit60 ff = new meedit60.meedit60();
                            ff.PublicProxy = cglobal.PublicProxy;
                            ff.FileEncoding = pEncoding;
                            s = ff.HarvestfURL(line);

                            if (IsMARCXML(s))
                            {
                                int r = 0;
                                s = cglobal.mglobal.CreateMARCEngine().ReadMARCXMLStreamtoMnemonic(s, xslt, false, out r, 1);
                            }


                            this.rtxt_Edit.AppendText(s);
                            m1.lbCaption.Text = "Processed URL: " + line;
                            Application.DoEvents();
                        }
                    }

                    m1.Close();

                    sr.Close();
                }
            }
        }

        /// <summary>
        /// Case-sensitive search for the mixed-case MARC21 slim namespace anywhere in the harvested
        /// text. Any single occurrence counts as MARCXML.
        /// </summary>
        private bool IsMARCXML(string s)
        {
            if (s.IndexOf("http://www.loc.gov/MARC21/slim") > -1)
                return true;

            return false;
        }

        #region Interfaces.IHost Members

        public void CloseFile(System.IO.StreamWriter writer)
        {
            writer.Close();
        }

        /// <summary>
        /// A non-empty value makes mnuEditReplace disable the Replace button.
        /// </summary>
        public string ModFile
        {
            get
            {
                return this.gModFile;
            }
            set
            {
                this.gModFile = value;
            }
        }

        #endregion
	}
}
