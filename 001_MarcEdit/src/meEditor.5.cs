using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using oclcUtils;
using System.Drawing;
using System.Text;
using globalINIUtils;
using System.Net.Http;
using MarcEditCore;
using Interfaces;
using System.Linq;
using MarcEdit.FormatHandlers;

namespace MarcEdit
{
	public partial class meEditor : System.Windows.Forms.Form, IHost
	{
		#region EditorActions

		internal void mnuToolsSort_Click(System.Object sender, System.EventArgs e)
		{
            // 7.0.2.27 - in order to allow for 880 sorting methods, I need to pass through to the sorting engine prefs that tell me what it should be sorting. 
            meedit60.meedit60 oEdit =  cglobal.mglobal.CreateMEditObject(null);
			string sfilename = "";
			string soutfile = "";
            string soption = "";
            bool sortType = false;
            bool todisk = false;

            // The setting may hold any text, so anything that is not numeric falls back to "1";
            // any non-zero number counts as true, so "0" gives false and "2" gives true.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "sorting", "f880sort", "1", ref soption);
            if (!cglobal.mglobal.IsNumeric(soption, ""))
            {
                soption = "1";
            }
            sortType = Convert.ToBoolean(Convert.ToInt32(soption));

            // soption is reused for the second setting, so it is read and checked again from
            // scratch.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "sorting", "f880sortinfile", "1", ref soption);

            if (!cglobal.mglobal.IsNumeric(soption, ""))
            {
                soption = "1";
            }

            todisk = Convert.ToBoolean(Convert.ToInt32(soption));
			
			// In task mode nothing is sorted; a tab-separated step is recorded instead, e.g.
			// "SORTBY\tALL\tTrue\tFalse".
			if(bTask)
			{
                string tfile = "SORTBY\tALL\t" + sortType.ToString() + "\t" + todisk.ToString();
				pTEditor.SetTask = tfile;
			}
			else
			{
					oEdit.FileEncoding = pEncoding;
					sfilename = cglobal.mglobal.GenerateTempFile();
					// The sort engine works on files, so the editor text is written to a temp file
					// first.
					SaveFile(sfilename, false, false);

					string pLoaded_File = SBar1.Text;
					SBar1.Text = "Sorting file data....";
					// Lets the status text repaint before the sort blocks the window.
					Application.DoEvents();
                    soutfile = oEdit.SortFields(ref sfilename, sortType, todisk, true);
					SBar1.Text = pLoaded_File;
					Application.DoEvents();
					//Make sure that if something happens, we don't clear the record out.
					if(soutfile.Length > 0)
					{
                        // Loads the sorted output file back into the editor.
                        cglobal.mglobal.UpdateEditor(this, sfilename, soutfile, 1, true, false);
                        cglobal.mglobal.RaiseMessage("File has been sorted.");
					}
			}
		}          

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
        private void mnuEditReplace_Click(System.Object sender, System.EventArgs e)
		{
			//since this is on a small screen - I want to go directly to this
			FindReplace f = new FindReplace(this);
			f.cmdReplaceNav_Click(sender, new System.EventArgs());
			f.Owner = this;
			
			// Replace is turned off while the editor shows a preview or gModFile is set.
			if(this.IsPreview || gModFile.Length > 0)
			{
				f.cmd_R_Replace.Enabled = false;
			}

			f.Show();
		}

		public FindReplace gFindReplace
		{
			get { return pFindReplace; }
			set { pFindReplace = value; }
		}

		private void mnuEditFind_Click(System.Object sender, System.EventArgs e)
		{
			FindReplace f = null;

			// Only one find window is kept; later calls reuse it and only run one of its button
			// handlers, without showing it or setting its owner again.
			if(gFindReplace == null)
			{
				f = new FindReplace(this);
				gFindReplace = f;
			}
			else
			{
				f = gFindReplace;
				if(f.whichForm == FindReplace.Visible_Form.Find)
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

		private void mnuFileMain_Click(System.Object sender, System.EventArgs e)
		{
			// Set before Close so the flag is already in place while the form closes.
			_showMain = true;
			this.Close();
		}

		private void mnuFontColor_Click(System.Object sender, System.EventArgs e)
		{
			ColorDialog pDialog = new ColorDialog();
			pDialog.AllowFullOpen = true;
			// With or without a selection, the colour is set on the whole control through
			// ForeColor.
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

		internal void SetMenus(bool boverride)
		{
			try 
			{
				// boverride forces Undo and Redo off whatever the editor state.
				if(this.rtxt_Edit.CanUndo == true && boverride == false)
				{
					this.mnuEditUndo.Enabled = true;
				}
				else
				{
					this.mnuEditUndo.Enabled = false;
				}
				if(this.pRedo == true && boverride == false)
				{
					this.mnuEditRedo.Enabled = true;
				}
				else
				{
					this.mnuEditRedo.Enabled = false;
				}
				// Paste is tied to having a selection, just as cut, copy and clear are.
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
                // Special undo is offered only while gTempSpecial names a file that exists.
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
        /// Returns false only when the user cancels; true means the caller may go on, whether the
        /// text was saved or not.
        /// </summary>
        internal bool IsChanged(object sender)
		{
			System.EventArgs e = new System.EventArgs();
			System.Windows.Forms.DialogResult iAnswer = System.Windows.Forms.DialogResult.None;

			if((txt_change || bool_manual_edit))
			{
				iAnswer =  System.Windows.Forms.MessageBox.Show(this.cglobal.cxmlini.LoadDictionary(this.cglobal.objDoc, "messages", "general/challenge_file_has_changed", "The file has changed.  Would you like to save the changes?"), this.cglobal.cxmlini.LoadDictionary(this.cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), System.Windows.Forms.MessageBoxButtons.YesNoCancel);
				switch(iAnswer) 
				{
					case DialogResult.Yes:
						if(this.Loaded_File.Length == 0)
						{
							// If the user cancels Save As, Loaded_File stays empty, nothing is
							// saved and the change flags stay set.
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

		private void mnuToolsOptions_Click(object sender, System.EventArgs e)
		{
			frmOptions pOptions = new frmOptions();
			pOptions.Owner = this;
			pOptions.ShowDialog();
		}

		private void mnuFilePrint_Click(object sender, System.EventArgs e)
		{
			string sfilename;
			sfilename = this.cglobal.mglobal.GenerateTempFile();
			SaveFile(sfilename, false, false);
			this.PrintingExample(sfilename);
		}

		private void mnuReports_Click(object sender, System.EventArgs e)
		{
		}

		private mglobal.XMLTYPES GetXMLTypes(string sfilename)
		{
			string sData = "";
			System.Text.StringBuilder sbData = new System.Text.StringBuilder();
			System.IO.FileStream fInput = new System.IO.FileStream(sfilename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			// Only the first 2048 characters are read, so the namespace has to appear near the
			// start of the file.
			System.Text.Encoding e = System.Text.Encoding.GetEncoding(1252);
			System.IO.StreamReader sr = new System.IO.StreamReader(fInput,e);
			char[] buffer = new char[2048];
			sr.ReadBlock(buffer,0,buffer.Length);
			// Append(char[]) adds the whole buffer, including unused '\0' slots when the file is
			// shorter, and the search still works.
			sData = sbData.Append(buffer).ToString();
			sr.Close();
			fInput.Close();
			// The text is lowercased so the match ignores case; MODS is checked first, then MARC21
			// slim, then Dublin Core.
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
		/// Pages are drawn one call at a time from the shared streamToPrint reader, so each call
		/// picks up at the line where the previous page stopped; printFont and streamToPrint must
		/// both be set before Print runs.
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
                if (line.Trim().Length == 0)
                {
                    rect = new System.Drawing.RectangleF(leftMargin, topMargin, ev.MarginBounds.Width, ev.MarginBounds.Height);
                    // A blank line is measured as a single space so it still moves the next line
                    // down by one line height.
                    strSize = ev.Graphics.MeasureString(" ", this.rtxt_Edit.Font, new SizeF(ev.MarginBounds.Width, ev.MarginBounds.Height));
                }
                else
                {
                    rect = new System.Drawing.RectangleF(leftMargin, topMargin, ev.MarginBounds.Width, ev.MarginBounds.Height);
                    // The measurement wraps to the margin width, so a line that spans three
                    // printed rows moves the next line down by three heights.
                    strSize = ev.Graphics.MeasureString(line, this.rtxt_Edit.Font, new SizeF(ev.MarginBounds.Width, ev.MarginBounds.Height));
                }
				ev.Graphics.DrawString(line, this.rtxt_Edit.Font, brush1, rect);
				// Each height is rounded to a whole unit, so on long pages the rows can drift
				// slightly from the font's exact line height.
				topMargin += System.Convert.ToInt32(strSize.Height);
                // The second page limit: once the next line would start at or past the bottom
                // margin, the page ends and the reader keeps its place for the next page.
                if (topMargin >= ev.MarginBounds.Bottom)
                {
                    ev.HasMorePages = true;
                    return;
                }
                count++;
			}
			linesPrinted = 0;

            ev.HasMorePages = false;
		}

		public void PrintingExample(string filePath) 
		{
			Printing(filePath);
		}

		public void Printing(string filePath)
		{
			try 
			{
				streamToPrint = new StreamReader(filePath);
				try 
				{
					// pd_PrintPage sizes the page with printFont but draws with the editor font,
					// so the two must match.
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
					// Print returns only after every page has been drawn, so the reader can be
					// closed here.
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

		
		private void mnuToolsDedup_Click(object sender, System.EventArgs e)
		{
			frmDedup f = new frmDedup(this);
			f.PDup.BringToFront();
			f.intAction = 0;
			f.Show();
		}

		#region IHost
		public RichTextBox MarcEditor
		{
			get { return this.rtxt_Edit; }
		}

		public string GetTempFile()
		{
			return this.cglobal.mglobal.GenerateTempFile();
		}

		public void DeleteFile(string sfilename)
		{
			if(System.IO.File.Exists(sfilename))
				System.IO.File.Delete(sfilename);
		}

		public StreamReader ReadFile(string sfilename)
		{
			return this.ReadFile(sfilename, "utf8");
		}

		public StreamReader ReadFile(string sfilename, string encoding)
		{
			System.IO.StreamReader sr;
			System.IO.FileStream fInput = new System.IO.FileStream(sfilename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
	
			// The encoding name is compared without case; any name other than "utf8" or "ansi"
			// returns null.
			switch(encoding.ToLower())
			{
				case "utf8":
					// UTF8Encoding(false) only means that no byte order mark is written.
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

		public StreamWriter WriteFile(string sfilename, string sencoding) 
		{
			System.IO.StreamWriter sw;
			// FileMode.Create truncates an existing file.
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

		public ToolStripButton AddButton(string caption)
		{
			// An empty icon path fails the File.Exists check, so the button has no image.
			return this.AddButton("", caption);
		}

		public ToolStripButton AddButton(Image icon, string caption)
		{
			System.Windows.Forms.ToolStripButton cButton = new System.Windows.Forms.ToolStripButton();
			cButton.ToolTipText = caption;
			cButton.Image = icon;
			this.tbar1.Items.Add(cButton);
			// The name is the caption, so two buttons with the same caption share a name.
			cButton.Name = caption;
			return cButton;
		}

		public ToolStripButton AddButton(string icon, string caption) 
		{
			System.Windows.Forms.ToolStripButton cButton = new System.Windows.Forms.ToolStripButton();
			cButton.ToolTipText = caption;
			if(System.IO.File.Exists(icon))
			{
				// Image.FromFile keeps the icon file open for as long as the image exists.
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

		private void mnuEditInfoOCLC_Click(object sender, System.EventArgs e)
		{
			string sfield_base = "http://www.oclc.org/bibformats/en/{fieldgroup}/{field}.shtm";
			string sbase = "https://www.oclc.org/bibformats/en.html";
			this.GetOnlineHelp(sfield_base, sbase);
		}

		private void mnuToolsEditConstant_Click(object sender, System.EventArgs e)
		{
			frmConstantData cConst = new frmConstantData();
			cConst.objEditor = this;
			cConst.Show();
		}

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

		private void mnuFileNewAuthoritySubject_Click(object sender, System.EventArgs e)
		{
			string pFile = this.cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "authSubject.mot";
			LoadAuthorityTemplate(pFile);
		}

		private void mnuFileNewAuthorityName_Click(object sender, System.EventArgs e)
		{
			string pFile = this.cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "authName.mot";
			this.LoadAuthorityTemplate(pFile);
		}
		#region Task_Runners
		private void RunTask(int pindex)
		{
			// pindex is 1-based: 1 selects taskfiles[0].
			string lpath = taskfiles[pindex - 1];
			RunTask(lpath);
		}

		private void RunTask(string lpath) 
		{
			RunTask(lpath,false,null);
		}
		#endregion	
	}
}
