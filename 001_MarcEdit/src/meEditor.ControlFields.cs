/*
 * Handles the editor form's menu actions. It opens the 006/008 dialog for the line under the
 * caret, resets the form on close and reloads it from a template, and runs the sort tools. Each
 * sort tool follows the same order: save the editor to a temp file, let the meedit60 engine write
 * a sorted copy, load that copy, then record both paths in gTempSpecial and gModFile so a later
 * sort or close can delete them. It also manages the recent-file list and sends Z39.50 updates and
 * deletes through a connection built from the frmQueryLite database chosen earlier. RecordCount
 * scans a loaded file into File_Positions page ranges, which the paging properties and SetMaxPage
 * rely on. BeginUpdate and EndUpdate suspend redraw of the edit box.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using Interfaces;
using Zoom.Net;
using Zoom.Net.YazSharp;

namespace MarcEdit
{
	public partial class meEditor : System.Windows.Forms.Form, IHost
	{
        #region Menus
        /// <summary>
        /// mnuName carries both the field and the action: the field is found by
        /// IndexOf("006"/"008"), the action by the ending (Edit, Book, Serial, Map, Score, Sound,
        /// ER, Visual, Mixed). If neither number appears, gfield is left at the dialog's own value.
        /// Any exception in the body, such as a caret line shorter than four characters or a 008 on
        /// the first line, ends in the catch's cursor-placement message, so the dialog is not
        /// shown.
        /// </summary>
        private void EditControlField(string mnuName)
		{
			try
			{
				int lLine = 0;
				gLineString = "";
				frm008 objO08 = new frm008();
				objO08.objEditor = this;
				if (mnuName.IndexOf("006") > -1)
				{
					objO08.gfield = "006";
				}
				else if (mnuName.IndexOf("008") > -1)
				{
					objO08.gfield = "008";
				}

				string strStart = "";
				string strData = "";

				// With word wrap on, GetLineFromCharIndex counts displayed lines, which would not
				// match the Lines array index used just below. Wrap is switched off and is not
				// switched back here.
				if (rtxt_Edit.WordWrap == true)
				{
					rtxt_Edit.WordWrap = false;
				}

				objO08.gStart = rtxt_Edit.SelectionStart;
				if (mnuName.EndsWith("Edit"))
				{
					// Only the Edit action reads the caret line; for the insert actions strStart
					// stays "" and the dialog starts from empty data.
					lLine = rtxt_Edit.GetLineFromCharIndex(rtxt_Edit.SelectionStart);
					int l2;
					l2 = lLine;
					strStart = (string)(rtxt_Edit.Lines[l2]);
					objO08.gIndex = lLine;
					// The leader search starts one line above the 008 and walks upward; a 006
					// skips the search, so strData stays "".
					l2 -= 1;
					if (strStart.Substring(0, 4) == "=008")
					{
						do
						{
							strData = (string)(rtxt_Edit.Lines[l2]);
							if (strData.Trim().Length == 0)
							{
								break;
							}
							if (strData.Substring(0, 4) == "=LDR")
							{
								// Dropping six characters removes "=LDR" and the two spaces after
								// it, so "=LDR  00000nam  2200000   4500" passes "00000nam
								// 2200000   4500" as the leader.
								strData = strData.Substring(6);
								break;
							}

							l2 -= 1;
						}
						while (l2 > -1);
					}
				}

				// Edit passes the existing field text with insert_field false. Every other action
				// passes an empty strStart with insert_field true, and the ActionItems value picks
				// the material layout. A name that matches no ending skips LoadData but still
				// shows the dialog.
				if (mnuName.EndsWith("Edit"))
				{
					objO08.insert_field = false;
					objO08.LoadData(strStart, frm008.ActionItems.Edit, strData);
				}
				else if (mnuName.EndsWith("Book"))
				{
					objO08.insert_field = true;
					objO08.LoadData(strStart, frm008.ActionItems.Book, strData);
				}
				else if (mnuName.EndsWith("Serial"))
				{
					objO08.insert_field = true;
					objO08.LoadData(strStart, frm008.ActionItems.Serial, strData);
				}
				else if (mnuName.EndsWith("Map"))
				{
					objO08.insert_field = true;
					objO08.LoadData(strStart, frm008.ActionItems.Map, strData);
				}
				else if (mnuName.EndsWith("Score"))
				{
					objO08.insert_field = true;
					objO08.LoadData(strStart, frm008.ActionItems.Score, strData);
				}
				else if (mnuName.EndsWith("Sound"))
				{
					objO08.insert_field = true;
					objO08.LoadData(strStart, frm008.ActionItems.Sound, strData);
				}
				else if (mnuName.EndsWith("ER"))
				{
					objO08.insert_field = true;
					objO08.LoadData(strStart, frm008.ActionItems.ER, strData);
				}
				else if (mnuName.EndsWith("Visual"))
				{
					objO08.insert_field = true;
					objO08.LoadData(strStart, frm008.ActionItems.Visual, strData);
				}
				else if (mnuName.EndsWith("Mixed"))
				{
					objO08.insert_field = true;
					objO08.LoadData(strStart, frm008.ActionItems.Mixed, strData);
				}
				// The dialog is modal and has a reference to this editor through objEditor, so any
				// change it makes happens before this method returns.
				objO08.ShowDialog();
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("You *must* place the cursor at the beginning of the 006/008 field that you wish to edit.", "MarcEdit", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Each handler's string must keep the "&lt;field&gt;&lt;Action&gt;" shape, because
		/// EditControlField finds the field with IndexOf and the action with EndsWith.
		/// </summary>
		private void mnuEdit006Edit_Click(System.Object sender, System.EventArgs e)
		{
			EditControlField("006Edit");

		}

		private void mnuEdit006Book_Click(System.Object sender, System.EventArgs e)
		{

			EditControlField("006Book");
		}

		private void mnuEdit006Serial_Click(System.Object sender, System.EventArgs e)
		{

			EditControlField("006Serial");
		}

		private void mnuEdit006Map_Click(System.Object sender, System.EventArgs e)
		{

			EditControlField("006Map");
		}

		private void mnuEdit006Sound_Click(System.Object sender, System.EventArgs e)
		{

			EditControlField("006Sound");
		}

		private void mnuEdit006Score_Click(System.Object sender, System.EventArgs e)
		{

			EditControlField("006Score");
		}

		private void mnuEdit006ER_Click(System.Object sender, System.EventArgs e)
		{
			EditControlField("006ER");
		}

		private void mnuEdit006Visual_Click(System.Object sender, System.EventArgs e)
		{

			EditControlField("006Visual");
		}

		private void mnuEdit006Mixed_Click(System.Object sender, System.EventArgs e)
		{

			EditControlField("006Mixed");
		}

		private void mnuEdit008Edit_Click(System.Object sender, System.EventArgs e)
		{

			EditControlField("008Edit");
		}

		private void mnuEdit008Serial_Click(System.Object sender, System.EventArgs e)
		{
			EditControlField("008Serial");
		}

		private void mnuEdit008Map_Click(System.Object sender, System.EventArgs e)
		{

			EditControlField("008Map");
		}

		private void mnuEdit008Sound_Click(System.Object sender, System.EventArgs e)
		{

			EditControlField("008Sound");
		}

		private void mnuEdit008Score_Click(System.Object sender, System.EventArgs e)
		{

			EditControlField("008Score");
		}

		private void mnuEdit008ER_Click(System.Object sender, System.EventArgs e)
		{

			EditControlField("008ER");
		}

		private void mnuEdit008Visual_Click(System.Object sender, System.EventArgs e)
		{

			EditControlField("008Visual");
		}

		private void mnuEdit008Mixed_Click(System.Object sender, System.EventArgs e)
		{

			EditControlField("008Mixed");
		}
		#endregion

		private void mnuFileNewWindow_Click(System.Object sender, System.EventArgs e)
		{
			meEditor frmMe = default(meEditor);
			// The new window is built with a null argument and shown modelessly, so it shares
			// nothing with this form's loaded file or paging state.
			frmMe = new meEditor(null);
			frmMe.Show();
		}

		private void menuItem17_Click(System.Object sender, System.EventArgs e)
		{
			mnuFileNewWindow_Click(sender, e);
		}

		private void mnuFileClose_Click(System.Object sender, System.EventArgs e)
		{
			string strTemplateFile = default(string);
			// The save prompt comes while the pages are still known, so Yes saves the whole file.
			if (IsChanged(this) == false)
				return;
			// Past the IsChanged check the close goes ahead, so the dirty flags and all paging
			// state (page lists, current and max page, record total) are reset before anything is
			// reloaded.
			txt_change = false;
			bool_manual_edit = false;
			// The user's normal.mot template, if present, is loaded in place of a blank editor.
			strTemplateFile = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "normal.mot";
			rtxt_Edit.RightToLeft = RightToLeft.No;
            SBar1.Text = "";
            File_Positions.Clear();
            Page_Table.Clear();
            CurrentPage = 0;
            
            MaxPage = 0;
            TotalRecords = 0;

			// gTempSpecial and gModFile hold temp files left by the sort tools. Each is deleted
			// and then emptied, so a later sort or close does not try to delete a stale path.
			if (gTempSpecial.Trim().Length > 0)
			{
				if (System.IO.File.Exists(gTempSpecial))
				{
					System.IO.File.Delete(gTempSpecial);
				}
				gTempSpecial = "";
			}
			
			if (gModFile.Trim().Length > 0)
			{
				if (System.IO.File.Exists(gModFile))
				{
					System.IO.File.Delete(gModFile);
				}
				gModFile = "";
			}
			
            if (System.IO.File.Exists(strTemplateFile))
			{
				LoadFile(strTemplateFile, false, false, false);
				// The template's page count is cleared, so the next file opened is counted and paged.
				MaxPage = 0;
				TotalRecords = 0;
			}
			else
			{
				rtxt_Edit.Clear();
			}

			// With logging on, the current log is closed and deleted if nothing was written, then
			// a fresh log file is opened in the configured folder. Errors here are swallowed so
			// the close still finishes.
			if (bRunLogging == true)
			{
				try
				{
					if (logfilehandle != null)
					{
						string strCurrentFile = null;
						// The writer was created from a file path, so its BaseStream is a
						// FileStream whose Name gives the path needed after Close.
						strCurrentFile = ((FileStream)logfilehandle.BaseStream).Name;
						logfilehandle.Close();
						if (new System.IO.FileInfo(strCurrentFile).Length == 0)
						{
							System.IO.File.Delete(strCurrentFile);
						}
						string strPath = "";
						cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor_path", cglobal.mglobal.LogDataPath(), ref strPath);

						string logfile = cglobal.mglobal.GenerateLogFile(strPath);
						logfilehandle = new System.IO.StreamWriter(logfile, false, pEncoding);
					}
				}
				catch
				{
				}
			}
			// Loaded_File is cleared last, after the template load, so the form treats the editor
			// as holding no file.
			Loaded_File = "";
		}

		private void menuItem18_Click(System.Object sender, System.EventArgs e)
		{
            // Sorts the 0xx fields of every record through the meedit60 engine, using the editor's
            // current encoding.
            meedit60.meedit60 objMe = new meedit60.meedit60();
            string strContents = "";
            string strNewFile = "";
			objMe.FileEncoding = pEncoding;
			strContents = cglobal.mglobal.GenerateTempFile();
			
			// The engine works on files, so the current editor text is first written to a new temp
			// file.
			SaveFile(strContents, false, false);
			// The path goes by ref, so the engine may replace it; gTempSpecial later takes
			// whatever value strContents holds after the call. An empty result means no sorted
			// file, and the editor and temp-file fields are left as they were.
			strNewFile = objMe.Sort0xxFields(ref strContents);
			
			if (strNewFile.Length > 0)
			{
				LoadFile(strNewFile, false, false, true);

				// Keeping both paths lets mnuFileClose or the next sort delete them; the previous
				// gModFile is deleted before being replaced.
				gTempSpecial = strContents;

				if (IsPreview == false || LoadOverride == true)
				{
					if (gModFile != "" && System.IO.File.Exists(gModFile))
					{
						System.IO.File.Delete(gModFile);
					}
					gModFile = strNewFile;
				}
				else
				{
                   
                    if (gModFile != "" && System.IO.File.Exists(gModFile))
					{
						System.IO.File.Delete(gModFile);
					}
					gModFile = strNewFile;

				}
				// Called with false once the sorted copy is loaded.
				SetMenus(false);
			}
			
		}

		private void mnuEditALA_Click(System.Object sender, System.EventArgs e)
		{
			// The symbols dialog is modal and given this form as objParent.
			frmSymbols frmsym = new frmSymbols();
			frmsym.objParent = this;
			frmsym.ShowDialog();
		}

		private void mnuToolsSortbyTitle_Click(System.Object sender, System.EventArgs e)
		{
			meedit60.meedit60 objMe = new meedit60.meedit60();

			string strC = "";
			string strNewFile = "";
            string strTagField = "";

			objMe.FileEncoding = pEncoding;
			
			// The title field spec comes from settings, with "245$a" as the default. PadLeft(5)
			// adds leading spaces to shorter values, so "245a" becomes " 245a".
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "title_tag", "245$a", ref strTagField);
			strTagField = strTagField.PadLeft(5);
			
			strC = cglobal.mglobal.GenerateTempFile();


			SaveFile(strC, false, false);
		
			strNewFile = objMe.SortByTitle(ref (strC), strTagField, true);

			if (strNewFile.Length > 0)
			{
				LoadFile(strNewFile, false, false, true);

				gTempSpecial = strC;

				if (IsPreview == false || LoadOverride == true)
				{
					if (gModFile != "" && System.IO.File.Exists(gModFile))
					{
						System.IO.File.Delete(gModFile);
					}
					gModFile = strNewFile;
				}
				else
				{
                   
                    if (gModFile != "" && System.IO.File.Exists(gModFile))
					{
						System.IO.File.Delete(gModFile);
					}
					gModFile = strNewFile;

				}
			
				SetMenus(false);
			}
		}

		private void mnuToolsCustomSort_Click(System.Object sender, System.EventArgs e)
		{          
            // The custom sort form is modeless and keeps this editor as pCaller, so its sort runs
            // against this form after the menu returns.
            var objSort = new frmSort();
            objSort.pCaller = this;
            objSort.Show();
		}

		private void meEditor_Resize(object sender, System.EventArgs e)
		{
		}

		private void mnuToolsSortAuthor_Click(System.Object sender, System.EventArgs e)
		{
            meedit60.meedit60 objMe = new meedit60.meedit60();
            string strC = "";
            string strNewFile = "";
            string tagField = "";
            string sortField = "";

			objMe.FileEncoding = pEncoding;
			
			// The author sort needs two specs: the title tag ("245$a" by default) and the author
			// tag ("1xx$a" by default), both padded to five characters. They go to SortByAuthor in
			// the order author spec, then title spec.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "title_tag", "245$a", ref tagField);
			tagField = tagField.PadLeft(5);
			
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "author_tag", "1xx$a", ref sortField);
			sortField = sortField.PadLeft(5);
			
			strC = cglobal.mglobal.GenerateTempFile();


			SaveFile(strC, false, false);
			
			strNewFile = objMe.SortByAuthor(ref (strC), sortField,  tagField);
			
			if (strNewFile.Length > 0)
			{
				LoadFile(strNewFile, false, false, true);

				gTempSpecial = strC;

				if (IsPreview == false || LoadOverride == true)
				{
					if (gModFile != "" && System.IO.File.Exists(gModFile))
					{
						System.IO.File.Delete(gModFile);
					}
					gModFile = strNewFile;
				}
				else
				{
                   
                    if (gModFile != "" && System.IO.File.Exists(gModFile))
					{
						System.IO.File.Delete(gModFile);
					}
					gModFile = strNewFile;

				}
			
				SetMenus(false);
			}
		}

		private void mnuToolsZ3950_Click(System.Object sender, System.EventArgs e)
		{
            // Starts mebatch.exe from the application folder with no arguments; nothing is loaded
            // back into the editor.
            cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "mebatch.exe");
		}
		private void pPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}
		private void mnuFile_Click(object sender, System.EventArgs e)
		{
		}

		private void txt_Edit_TextChanged(object sender, System.EventArgs e)
		{
			// Any edit marks the text as changed and refreshes the menu state.
			txt_change = true;
			SetMenus();
		}

		private void mnuEdit_MouseHover(object sender, System.EventArgs e)
		{
		}
		private void cEditMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Paste is enabled only while the clipboard holds text, checked each time the context
			// menu opens.
			pasteToolStripMenuItem.Enabled = Clipboard.ContainsText();
		}

		private void mnuFileClearList_Click(object sender, System.EventArgs e)
		{
			ClearRecentList();
		}
		/// <summary>
		/// Empties the name-to-path map and hides and disables every recent item, resetting each
		/// caption to the item's Name.
		/// </summary>
		private void ClearRecentList()
		{
			gRecentF.Clear();
			for (int i = 0; i < mnuFileRecent.DropDownItems.Count; i++)
			{
				System.Windows.Forms.ToolStripItem mnu = mnuFileRecent.DropDownItems[i];
				mnu.Text = mnu.Name;
				mnu.Enabled = false;
				mnu.Visible = false;
			}
		}

		private void mnunone1_Click(object sender, System.EventArgs e)
		{
			// The clicked item's Name is the key into gRecentF. The current file is closed, which
			// may prompt, before the remembered path is loaded, and only if that path still
			// exists.
			System.Windows.Forms.ToolStripMenuItem mnu = (System.Windows.Forms.ToolStripMenuItem) sender;

			if (System.IO.File.Exists((string) gRecentF[mnu.Name]))
			{
				mnuFileClose_Click(sender, e);
				LoadFile((string) gRecentF[mnu.Name]);
			}
		}

		/// <summary>
		/// The "recentlist" setting is a semicolon-separated list of paths, and at most its first
		/// ten entries are used. For "a.mrk;b.mrk", i is 2, and the first two drop-down items are
		/// filled by index.
		/// </summary>
		private void LoadRecentList()
		{
			string strCompleteList = "";
			string[] strList = {""};
			int i = 0;

			ClearRecentList();

			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recentlist", "", ref strCompleteList);
			
			if (strCompleteList.Length != 0)
			{
				strList = strCompleteList.Split(";".ToCharArray());
				if (strList.Length > 10)
				{
					i = 10;
				}
				else
				{
					i = strList.Length;
				}
			}
			else
			{
				//No recent documents found.
				foreach (System.Windows.Forms.ToolStripMenuItem mnu in mnuFileRecent.DropDownItems)
				{
					if (mnu.Name == "mnunone1")
					{
						mnu.Text = mnu.Name;
						mnu.Enabled = false;
						mnu.Visible = true;
					}
					else
					{
						mnu.Enabled = false;
						mnu.Visible = false;
					}
				}
				return;
			}

			for (int a = 0; a < i; a++)
			{
				// An entry whose file no longer exists is skipped, and its slot stays hidden from
				// ClearRecentList, so visible items can have gaps in their positions.
				if (System.IO.File.Exists(strList[a]))
				{
					gRecentF[mnuFileRecent.DropDownItems[a].Name] = strList[a];
					mnuFileRecent.DropDownItems[a].Text = System.IO.Path.GetFileName(strList[a]);
					mnuFileRecent.DropDownItems[a].Enabled = true;
					mnuFileRecent.DropDownItems[a].Visible = true;
				}
			}
		}

		private void mnuFileRecent_Click(object sender, System.EventArgs e)
		{
			// The list is rebuilt from settings each time the Recent menu is clicked, so it
			// reflects the stored list and which files still exist.
			LoadRecentList();
		}
		private void mnuToolsValidate_Click(System.Object sender, System.EventArgs e)
		{
			frmvalidator objVal = new frmvalidator();
			// The validator reads a temp copy of the editor text, not the loaded file, so unsaved
			// edits are validated too. It is put in editor mode and loaded before the modal dialog
			// opens.
			string strTemp = cglobal.mglobal.GenerateTempFile();

			SaveFile(strTemp, false, false);
			
			objVal.CurrentFile = strTemp;
            objVal.gMarcEditor = true;
            objVal.MarcEditorLoad();
		
			objVal.ShowDialog();
		}

		private void mnuToolsSortByCall_Click(System.Object sender, System.EventArgs e)
		{
			meedit60.meedit60 objMe = new meedit60.meedit60();

			string strC = "";
			string strNewFile = "";
			string strTagField = "";
			
			objMe.FileEncoding = pEncoding;
			
			// The call-number spec defaults to "090$a" and is padded to five characters like the
			// title spec.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "call_tag", "090$a", ref strTagField);
			strTagField = strTagField.PadLeft(5);
			
			strC = cglobal.mglobal.GenerateTempFile();


			SaveFile(strC, false, false);
		
			strNewFile = objMe.SortByCall(ref (strC), strTagField);
		
			if (strNewFile.Length > 0)
			{
				LoadFile(strNewFile, false, false, true);

				gTempSpecial = strC;
				
				if (IsPreview == false || LoadOverride == true)
				{
					// In this branch the earlier gModFile is deleted and the sorted file
					// becomes gModFile.
					if (gModFile != "" && System.IO.File.Exists(gModFile))
					{
						System.IO.File.Delete(gModFile);
					}
					gModFile = strNewFile;
                   
				}
				else
				{
                   
                    if (gModFile != "" && System.IO.File.Exists(gModFile))
					{
						System.IO.File.Delete(gModFile);
					}
					gModFile = strNewFile;

				}
			
				SetMenus(false);
			}
		}

		private void FileSelectIndividualMake_Click(object sender, System.EventArgs e)
		{           
			frmSelectMARCRecords frmSel = new frmSelectMARCRecords();
			frmSel.bool_Delete = false;
			frmSel.bool_Editor = true;
			frmSel.objEditor = this;
			// The caption comes from the localisation dictionary, with the quoted text as the
			// fallback.
			frmSel.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "frmMain", "title", "MarcEdit.NET: Modify Selected MARC Records");

			// IsChanged returning false cancels the action after the dialog is built but before it
			// is shown.
			if (IsChanged(this) == false)
			{
				return;
			}
			
			select_source_file = this.Loaded_File;


			frmSel.txtSource.Text = this.Loaded_File;
			// The editor takes the dialog's record_pointers before the dialog opens, so both sides
			// refer to the same value while the dialog runs.
			records_keys = frmSel.record_pointers;
			
			frmSel.ShowDialog(this);
		}

		private void marcEditZ3950SRUClientToolStripMenuItem_Click(object sender, EventArgs e)
		{
            // The temp path is emptied first, so a file found after mebatch.exe returns can only
            // come from that run.
            string tempFile = cglobal.mglobal.GenerateTempFile();

            if (File.Exists(tempFile))
            {
                try
                {
                    File.Delete(tempFile);
                }
                catch
                { }
            }

            // mebatch.exe gets the temp path as the output target.
            cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "mebatch.exe", tempFile, true);

            if (File.Exists(tempFile))
            {
                // A binary MARC result is converted to the editor's text form in a second temp
                // file. The converted file is used only if at least one record converted;
                // otherwise the raw file is loaded.
                if (cglobal.mglobal.IsMARC(tempFile))
                {
                    string xmlFile = cglobal.mglobal.GenerateTempFile();
                    int records = 0;
					var objEngine = cglobal.mglobal.CreateMARCEngine();
                    int converted_records = objEngine.ReadMarc(ref tempFile, ref xmlFile, out records);

                    if (converted_records > 0)
                    {
                        tempFile = xmlFile;
                    }
                }

                LoadFile(tempFile, true, false);

            }
		}
		
		private void importRecordToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The query form is kept in objQ because the upload and delete handlers later read its
			// _DB to find the server.
			objQ = new frmQueryLite();
			objQ.LoadDefault();
			objQ.objEdit = this;
			objQ.ShowDialog();
		}

		private void uploadEditedRecordToolStripMenuItem_Click(object sender, EventArgs e)
		{
            string record = "";
            // The target database is whatever was chosen in the import dialog; nothing is sent
            // unless its Name is set and the editor has text.
            frmQueryLite.Current_DB db = objQ._DB;

			try
			{
				if (db.Name != "" && rtxt_Edit.Text.Length > 0)
				{

					mengine60.mengine60 engine = cglobal.mglobal.CreateMARCEngine();

					string source = cglobal.mglobal.GenerateTempFile();
					string output = cglobal.mglobal.GenerateTempFile();
					int cRecords = 0;

					SaveFile(source, false, false);

					// ReadMnemonic turns the saved mnemonic text into MARC in output; a count of
					// zero means no record was built and nothing is sent.
					if (engine.ReadMnemonic(ref source, ref output, out cRecords) > 0)
					{
						// The MARC output is read back as Windows-1252 text and sent as the
						// "record" option of the update package.
						StreamReader tr = new StreamReader(output, Encoding.GetEncoding(1252));
						record = tr.ReadToEnd();
						tr.Close();



                        // Port is stored as text; a non-numeric value makes Convert.ToInt32 throw,
                        // and the general catch shows it.
                        ConnectionExtended yaz_connection = new ConnectionExtended(db.Host, Convert.ToInt32(db.Port));

                        yaz_connection.Username = db.Username;
                        yaz_connection.Password = db.Password;
                        yaz_connection.DatabaseName = db.Database;

                        // The "specialUpdate" action with MARC21 syntax asks the server to replace
                        // its copy of the record; ZOOM errors are reported by the first catch and
                        // all others by the second.
                        IPackage package = yaz_connection.Package("update");
                        package.Options["action"] = "specialUpdate";
                        package.Options["syntax"] = "MARC21";
                        package.Options["record"] = record;
                        package.Send();

						MessageBox.Show("You're Record has been updated.");
					}
					else
					{
						MessageBox.Show("no record to update.");
					}
				}
			}
			catch (ZoomImplementationException yaz_exception)
			{
				MessageBox.Show(yaz_exception.ToString());
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}
		private void toolz3950delete_Click(object sender, EventArgs e)
		{
			string record = "";
            frmQueryLite.Current_DB db = objQ._DB;

			try
			{
				if (db.Name != "" && rtxt_Edit.Text.Length > 0)
				{
					mengine60.mengine60 engine = cglobal.mglobal.CreateMARCEngine();

					string source = cglobal.mglobal.GenerateTempFile();
					string output = cglobal.mglobal.GenerateTempFile();
					int cRecords = 0;

					SaveFile(source, false, false);

					// The same conversion and connection steps as the upload handler are used
					// here.
					if (engine.ReadMnemonic(ref source, ref output, out cRecords) > 0)
					{
						StreamReader tr = new StreamReader(output, Encoding.GetEncoding(1252));
						record = tr.ReadToEnd();
						tr.Close();

						ConnectionExtended yaz_connection = new ConnectionExtended(db.Host, Convert.ToInt32(db.Port));

						yaz_connection.Username = db.Username;
						yaz_connection.Password = db.Password;
						yaz_connection.DatabaseName = db.Database;

						IPackage package = yaz_connection.Package("update");


						package.Options["action"] = "recordDelete";
						package.Options["syntax"] = "MARC21";
						package.Options["record"] = record;
						package.Send();
						yaz_connection.Package("commit").Send();

						MessageBox.Show("You're Record has been submitted for deletion.");
					}
					else
					{
						MessageBox.Show("no record to update.");
					}
				}
			}
			catch (ZoomImplementationException yaz_exception)
			{
				MessageBox.Show(yaz_exception.ToString());
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void toolStripMenuItem13_Click(object sender, EventArgs e)
		{

		}

		private static double ConvertBytesToMegabytes(long b)
		{
			// Divides twice by 1024 in float, so 5,242,880 bytes gives 5.0; the float result is
			// then widened to double.
			return (b / 1024f) / 1024f;
		}

		private void meEditor_LoadStatus(object sender, StatusEventArgs e)
		{
			try
			{
				// DoEvents lets the status caption repaint during a long load. Any failure is
				// ignored so it cannot stop the load.
				_pStatus.lbCaption.Text = e.StatusText;
				System.Windows.Forms.Application.DoEvents();
			}
			catch
			{
			}
		}

		public void BeginUpdate()
		{
			// updating counts nested calls; only the first call sends the window messages, and
			// each call needs a matching EndUpdate.
			updating++;
			if (updating > 1)
			{
				return;
			}
			// EM_SETEVENTMASK with a zero mask turns off the edit box's change notifications and
			// returns the old mask, saved in oldEventMask for EndUpdate.
			Message msg = Message.Create(this.rtxt_Edit.Handle, EM_SETEVENTMASK, IntPtr.Zero, IntPtr.Zero);
			base.WndProc(ref msg);
			oldEventMask = (int) msg.Result;

			// WM_SETREDRAW with 0 stops the box repainting until EndUpdate sends 1.
			msg = Message.Create(this.rtxt_Edit.Handle, WM_SETREDRAW, (IntPtr) 0, (IntPtr) 0);
			base.WndProc(ref msg);
		}

		public void EndUpdate()
		{
			//This code starts allowing the richtextbox repaint itself.
			updating--;
			// Only when the count falls back to zero are redraw and the saved event mask restored,
			// in the opposite order to BeginUpdate.
			if (updating > 0) 
			{
				return;
			}

			Message msg = Message.Create(this.rtxt_Edit.Handle, WM_SETREDRAW, (IntPtr) 1, (IntPtr) 0);
			base.WndProc(ref msg);

			msg = Message.Create(this.rtxt_Edit.Handle, EM_SETEVENTMASK, IntPtr.Zero, (IntPtr) oldEventMask);
			base.WndProc(ref msg);
		}

		private void Redo()
		{
			this.rtxt_Edit.Undo();
		}

		private void mnuToolsSortControl_Click(object sender, EventArgs e)
		{
			meedit60.meedit60 objMe = new meedit60.meedit60();
			string strC = "";
			string strNewFile = "";
			string strControlField = "";
            
			objMe.FileEncoding = pEncoding;

			// The control-number tag defaults to "001" and, unlike the other sort specs, is not
			// padded.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "control_tag", "001", ref strControlField);
            strC = cglobal.mglobal.GenerateTempFile();
			SaveFile(strC, false, false);

			strNewFile = objMe.SortByControlNumber(ref (strC), strControlField);
			
            if (strNewFile.Length > 0)
			{
				LoadFile(strNewFile, false, false, true);

				gTempSpecial = strC;
				
				if (IsPreview == false || LoadOverride == true)
				{

					if (gModFile != "" && System.IO.File.Exists(gModFile))
					{
						System.IO.File.Delete(gModFile);
					}
					gModFile = strNewFile;
				}
				else
				{

                    if (gModFile != "" && System.IO.File.Exists(gModFile))
					{
						System.IO.File.Delete(gModFile);
					}
					gModFile = strNewFile;

				}
				SetMenus(false);
			}
		}


		private void toolStripMenuItem26_Click(object sender, EventArgs e)
		{
            frmBatchEdit f2 = new frmBatchEdit(this);
            f2.Owner = this;
            f2.Show();
            // The copy panel is shown and focused only after Show, because a control can take
            // focus only once its form is visible.
            f2.SetPanelVisible(f2.pCopy);
            f2.cmd_copy_source.Focus();
		}

		private void mnuEditRTL_Click(object sender, EventArgs e)
		{
			// Both branches reload Loaded_File from disk after clearing the text and flipping
			// RightToLeft, so unsaved edits in the box are lost and the dirty flag is cleared.
			if (rtxt_Edit.RightToLeft == RightToLeft.No)
			{
				mnuEditRTL.Checked = true;
				this.rtxt_Edit.Text = "";
				this.rtxt_Edit.RightToLeft = RightToLeft.Yes;
				txt_change = false;
				LoadFile(this.Loaded_File);
			}
			else
			{
				mnuEditRTL.Checked = false;
				this.rtxt_Edit.Text = "";
				this.rtxt_Edit.RightToLeft = RightToLeft.No;
				txt_change = false;
				LoadFile(this.Loaded_File);
			}
		}

		#region Page Methods
		/// <summary>
		/// The three paging values are plain wrappers over backing fields; mnuFileClose zeroes all
		/// of them, and SetMaxPage recomputes MaxPage.
		/// </summary>
		public long CurrentPage
		{
			set
			{
                pcurrentpage = value;
			}
			get
			{
				return pcurrentpage;
			}
		}

		public long MaxPage
		{
			set
			{
				pmaxpage = value;
			}
			get
			{
				return pmaxpage;
			}
		}
		public long TotalRecords
		{
			set
			{
				ptotalrecords = value;
			}
			get
			{
				return ptotalrecords;
			}
		}
		#endregion


		private void SetMaxPage(long recsperpage, long length)
		{
			// Ceiling division: 250 records at 100 per page gives 2, plus 1 for the remainder, so
			// MaxPage is 3. A recsperpage of zero throws DivideByZeroException.
			MaxPage = Convert.ToInt32(length / recsperpage);
			if (length % recsperpage != 0)
			{
				MaxPage += 1;
			}

			if (CurrentPage == 0)
			{
				// CurrentPage is zero-based, so the label shows it plus one, such as "Page 1 - 3".
				lblPage.Text = String.Format("Page {0} - {1}", CurrentPage + 1, MaxPage);
			}
			else
			{
				lblPage.Text = String.Format("Page {0} - {1}", CurrentPage + 1, MaxPage);
			}
		}

		/// <summary>
		/// A straightforward byte-by-byte search that returns the first match index or -1. An empty
		/// pattern matches at 0, and searching for {0x0D,0x0A} in {0x41,0x0D,0x0A} returns 1.
		/// </summary>
		public static int IndexOf(byte[] arrayToSearchThrough, byte[] patternToFind)
		{
			if (patternToFind.Length > arrayToSearchThrough.Length)
				return -1;
			for (int i = 0; i <= arrayToSearchThrough.Length - patternToFind.Length; i++)
			{
				bool found = true;
				for (int j = 0; j < patternToFind.Length; j++)
				{
					if (arrayToSearchThrough[i + j] != patternToFind[j])
					{
						found = false;
						break;
					}
				}
				if (found)
				{
					return i;
				}
			}
			return -1;
		}

		private int DetermineNewLine(string source, out string offset)
		{
			// Only the first 8192 bytes are checked. Unread buffer bytes stay zero and never match
			// a terminator byte.
			FileStream fs = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.Read);
			byte[] buffer = new byte[8192];
			fs.Read(buffer, 0, buffer.Length);
			fs.Close();

			// CRLF is tested first anywhere in the buffer, so a file holding any CRLF counts as
			// two-byte even if a bare LF appears earlier. The return value is the terminator
			// length, and offset gets its text, with an empty string and 0 when none is found.
			int position = IndexOf(buffer, new byte[] { 0x0D, 0x0A });
			if (position > -1)
			{
				offset = '\r' + '\n'.ToString();
				return 2;
			}
			else
			{
				position = IndexOf(buffer, new byte[] { 0x0A });
				if (position > -1)
				{
					offset = '\n'.ToString();
					return 1;
				}
				else
				{
					position = IndexOf(buffer, new byte[] { 0x0D });
					if (position > -1)
					{
						offset = '\r'.ToString();
						return 1;
					}
					else
					{
						offset = "";
						return 0;
					}
				}
			}
		}

		/// <summary>
		/// Scans the record file once to build File_Positions, one entry per page of records, each
		/// holding the line index where the page's first record starts and the line just past
		/// its closing blank line. It returns the number of records found. When source is text
		/// rather than a file name, it returns the newline count plus one, so an empty string still
		/// counts as one. A null source returns 0.
		/// </summary>
		private long RecordCount(string source, bool isFileName, long lpages, System.Text.Encoding read_encoding)
		{
			// A record starts on a line beginning "=LDR" or "=000" whose previous line is blank,
			// and prev_buf starts as "" so a leader on the first line counts. j is the running
			// record count that RecordCount returns.
			if (source != null)
			{
				string offset = "";
				string b = "";
				byte[] buf = new byte[2];
				string prev_buf = "";
				long curr_pos = 0;
				long position = 0;
				long field_count = 0;
				// Both lists are rebuilt from scratch, so earlier page ranges never survive a
				// recount.
				File_Positions.Clear();
				Page_Table.Clear();

				string line = source;


				long j = 0;

				if (isFileName == true)
				{
					string isUsingBuffered = "";
					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditor_enhanced_loading", "1", ref isUsingBuffered);




					//Determine what the new line char is via a buffered read
					int newLineOffset = DetermineNewLine(source, out offset);

					int recordCounter = 0;

					FileStream _file = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.Read);
					StreamReader reader = new StreamReader(source, read_encoding, true);
					BinaryReader br = new BinaryReader(_file);

					Page_Positions anchor = new Page_Positions(-1, -1);//This should handle problems with loading proper records from the record list box.

					// The whole-file ReadAllLines path runs only for files up to 80 MB (83,886,080
					// bytes) with the enhanced-loading setting at its default "1"; otherwise lines
					// are streamed one at a time.
					if (_file.Length <= (Convert.ToInt64(1024) * 1024 * 80) && isUsingBuffered == "1")
					{
						
						string[] values = System.IO.File.ReadAllLines(source, read_encoding); ;

						long count = 0;

						int _j = 0;
						for (int _i = 0; _i < values.Length; _i++)
						{
							_j++;
								
								line = values[_i];
                                
                                position = _i;
                                // curr_pos tracks the byte offset just past each line's text. The
                                // two bytes there are read to learn which terminator this line
                                // actually has, because lines can mix endings.
                                curr_pos += read_encoding.GetByteCount(line);

                                br.BaseStream.Seek(curr_pos, System.IO.SeekOrigin.Begin);
                                buf = br.ReadBytes(2);

                                b = Encoding.GetEncoding(1252).GetString(buf);


                                //related to the issue with the local handling when it comes to moving across lines
                                if (newLineOffset == 2)
                                {
                                    // In a CRLF file, a line whose next two bytes are not "\r\n"
                                    // ends in a single byte, so the offset advances by 1 instead
                                    // of 2.
                                    if (b != offset && offset.Length == 2)
                                    {
                                        curr_pos += newLineOffset - 1;
                                    }
                                    else
                                    {
                                        curr_pos += newLineOffset;
                                    }
                                }
                                //workaround for zero-length files with letters...
                                else if (b == "\r\n")
                                {
                                    // In a single-byte-terminator file, a line that ends in "\r\n"
                                    // advances by 2.
                                    curr_pos += newLineOffset + 1;
                                }
                                else
                                {
                                    curr_pos += newLineOffset;
                                }

								//type 1 record terminator
								if (line.Trim().Length == 0 && anchor.start_position > -1)
								{
									// A page closes on the blank line after a record once j is a
									// multiple of lpages. With lpages 100, the blank after record
									// 100 ends page one, and end_position is the index just past
									// that blank line. File_Positions stores line indexes, not
									// byte offsets.
									if ((j % lpages) == 0)
									{
										anchor.end_position = _i + 1;
										File_Positions.Add(anchor);
										anchor = new Page_Positions(-1, -1);
									}
									else if (_j == values.Length && anchor.start_position > -1)
									{
										// A blank final line closes the last, partial page.
										anchor.end_position = _i + 1;
										File_Positions.Add(anchor);
										anchor = new Page_Positions(-1, -1);
									}
								}
								else //type 2 record terminator
								{
									// A non-blank final line also closes the last page, for files
									// that do not end with a blank line.
									if (line.Trim().Length > 0 && _j == values.Length && anchor.start_position > -1)
									{
										anchor.end_position = _i + 1;
										File_Positions.Add(anchor);
										anchor = new Page_Positions(-1, -1);
									}
									else if (line.Trim().Length == 0 && anchor.start_position == -1)
									{
									}
									else
									{
										if (line.Length >= 4 && (line.Substring(0, 4) == "=LDR" || line.Substring(0, 4) == "=000"))
										{
											if (prev_buf.Trim().Length == 0)
											{
												recordCounter++;
												if (anchor.start_position == -1)
												{
													// Only the first record of a page sets
													// start_position; later records on the same page
													// only increase j.
													anchor.start_position = position;
												}
												j++;
											}
										}
									}
								}

								prev_buf = line;
						}
					}
					else
					{
						long line_no = 0;
						while (reader.Peek() > -1)
						{
							position = line_no++;
							line = reader.ReadLine();
                            curr_pos += read_encoding.GetByteCount(line);

                            // At end of stream there are no terminator bytes to read, so the check
                            // is skipped.
                            if (curr_pos != reader.BaseStream.Length)
                            {
                                br.BaseStream.Seek(curr_pos, System.IO.SeekOrigin.Begin);
                                buf = br.ReadBytes(2);
                                b = Encoding.GetEncoding(1252).GetString(buf);

                                if (newLineOffset == 2)
                                {
                                    if (b != offset && offset.Length == 2)
                                    {
                                        curr_pos += newLineOffset - 1;
                                        // After the one-byte advance, the reader's buffer is
                                        // dropped and its stream moved to curr_pos, so the next
                                        // ReadLine starts at the recalculated offset.
                                        reader.DiscardBufferedData();
                                        reader.BaseStream.Seek(curr_pos, System.IO.SeekOrigin.Begin);
                                    }
                                    else
                                    {
                                        curr_pos += newLineOffset;
                                    }
                                }
                                else if (b == "\r\n")
                                {
                                    curr_pos += newLineOffset + 1;
                                }
                                else
                                 {
                                         curr_pos += newLineOffset;
                                 }
                            }

							//type 1 record terminator
							if (line.Trim().Length == 0 && anchor.start_position > -1)
							{
								if ((j % lpages) == 0)
								{
									// line_no was already incremented on read, so it equals this
									// blank line's index plus one, matching _i + 1 in the
									// whole-file path.
									anchor.end_position = line_no;
									File_Positions.Add(anchor);
									anchor = new Page_Positions(-1, -1);
								}
								else if (reader.Peek() == -1 && anchor.start_position > -1)
								{
									anchor.end_position = line_no;
									File_Positions.Add(anchor);
									anchor = new Page_Positions(-1, -1);
								}
							}
							else //type 2 record terminator
							{
								if (line.Trim().Length > 0 && reader.Peek() == -1 && anchor.start_position > -1)
								{
									anchor.end_position = line_no;
									File_Positions.Add(anchor);
									anchor = new Page_Positions(-1, -1);
								}
								else if (line.Trim().Length == 0 && anchor.start_position == -1)
								{
								}
								else
								{
									if (line.Length >= 4)
									{
										if (line.Substring(0, 4) == "=LDR" || line.Substring(0, 4) == "=000")
										{
											if (prev_buf.Trim().Length == 0)
											{
												recordCounter++;
												if (anchor.start_position == -1)
												{
													anchor.start_position = position;
												}
												j++;
											}
										}
									}
								}
							}

							prev_buf = line;
						}
					}

					
					reader.Close();
					br.Close();
					_file.Close();
					return (j);
				}
				else
				{
					System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("\n", RegexOptions.Multiline);

					// For text input, "a\nb" has one match and returns 2.
					return r.Matches(line).Count + 1;
				}
			}
			else
			{
				return 0;
			}
		}

	}
}
