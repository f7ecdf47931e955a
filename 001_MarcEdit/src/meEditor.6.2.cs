/*
 * Pages through large record files, runs keyboard completion in the record editor, and applies
 * case changes to one field/subfield; the rest are menu handlers for clipboard conversion,
 * settings and tasks. Page_Table maps a zero-based page index (as a string) to a temp file holding
 * that page's edited text. CheckChanges must run before CurrentPage moves so unsaved edits are
 * stored under the page being left. Completion state lives in typed and wordMatched, built by
 * rtxt_Edit_KeyDown and used by selectItem. Case commands either run at once through a hidden
 * batch-edit form or, when bTask is set, are recorded as tab-separated task strings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using mengine60;
using Interfaces;
using System.IO;
using System.Media;

namespace MarcEdit
{
    public partial class meEditor : Form, IHost
    {
        /// <summary>
        /// Takes a one-based page number, stores pending edits for the current page, then shows the
        /// requested page. Nothing happens when File_Positions is empty.
        /// </summary>
        public void JumpToPage(int page)
        {
            // The dirty flag is read before CheckChanges and restored after loading, so
            // pending-edit state survives the page switch while the load itself runs with the flag
            // cleared.
            bool chg_pre = this.txt_change;
            CheckChanges();

            string pPath = this.Loaded_File;

            // A modified working file, when one exists on disk, is the source to reload from
            // instead of the originally loaded file.
            if (this.gModFile != "" && File.Exists(this.gModFile))
            {
                pPath = this.gModFile;
            }

            if (this.File_Positions.Count > 0)
            {
                // CurrentPage is zero-based, so page 3 becomes index 2 and Page_Table is looked up
                // with the key "2".
                this.CurrentPage = page - 1;

                if (this.Page_Table[this.CurrentPage.ToString()] != null)
                {
                    this.txt_change = false;

                    // The page has a cached temp file from earlier edits, so that file is loaded
                    // in place of re-reading the source.
                    LoadPage((string)this.Page_Table[this.CurrentPage.ToString()]);

                    this.txt_change = chg_pre;
                    return;
                }
                else
                {
                    this.txt_change = false;
                    // With no cached copy, LoadFile reads the source path again and does not take
                    // the page number as an argument.
                    LoadFile(pPath, false, false);
                    this.txt_change = chg_pre;

                    return;
                }
            }
        }

        /// <summary>
        /// Moves back one page, storing pending edits first and then loading either the cached page
        /// file or the source file, the same way JumpToPage does.
        /// </summary>
        private void btnPre_Click(object sender, EventArgs e)
        {
            bool chg_pre = this.txt_change;
            CheckChanges();

            string pPath = this.Loaded_File;

            if (this.gModFile != "" && File.Exists(this.gModFile))
            {
                pPath = this.gModFile;
            }

            // Index 0 is the first page, so the handler stops here before CurrentPage can go
            // negative.
            if (this.CurrentPage <= 0)
            {
                MessageBox.Show("First Page is already displayed.");
                return;
            }

            if (this.CurrentPage == 0 && pback_currentpage != 0)
            {
                this.CurrentPage = pback_currentpage;
                pback_currentpage = 0;
            }
            // A zero MaxPage or TotalRecords is refilled from its pback_ backup, which is then
            // zeroed so it is only used once.
            if (this.MaxPage == 0 && pback_maxpage != 0)
            {
                this.MaxPage = pback_maxpage;
                pback_maxpage = 0;
            }
            if (this.TotalRecords == 0 && pback_totalrecords != 0)
            {
                this.TotalRecords = pback_totalrecords;
                pback_totalrecords = 0;
            }

            // The index changes only after CheckChanges, so the edits just saved stay keyed to the
            // page being left.
            this.CurrentPage--;
            if (this.Page_Table[this.CurrentPage.ToString()] != null)
            {
                this.txt_change = false;

                LoadPage((string)this.Page_Table[this.CurrentPage.ToString()]);

                this.txt_change = chg_pre;
                return;
            }
            else
            {
                this.txt_change = false;
                LoadFile(pPath, false, false);
                this.txt_change = chg_pre;

                return;
            }
        }

        /// <summary>
        /// Moves forward one page with the same save, cached-page and reload steps as btnPre_Click.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            bool chg_pre = this.txt_change;
            CheckChanges();
           
            string pPath = this.Loaded_File;

            if (this.gModFile != "" && File.Exists(this.gModFile))
            {
                pPath = this.gModFile;
            }

            // Page limits are restored from their backups before the bounds check so the check
            // does not compare against a zero MaxPage.
            if (this.MaxPage == 0 && pback_maxpage != 0)
            {
                this.MaxPage = pback_maxpage;
                pback_maxpage = 0;
            }
            if (this.TotalRecords == 0 && pback_totalrecords != 0)
            {
                this.TotalRecords = pback_totalrecords;
                pback_totalrecords = 0;
            }

            // Valid indexes run from 0 to MaxPage - 1; with MaxPage 5 the handler stops once
            // CurrentPage reaches 4.
            if (this.CurrentPage >= this.MaxPage - 1)
            {
                MessageBox.Show("Last Page has already been displayed.");
                return;
            }

            this.CurrentPage++;
            if (this.Page_Table[this.CurrentPage.ToString()] != null)
            {
                this.txt_change = false;

                LoadPage((string)this.Page_Table[this.CurrentPage.ToString()]);

                this.txt_change = chg_pre;
                return;
            }
            else
            {
                this.txt_change = false;
                LoadFile(pPath, false, false);
                this.txt_change = chg_pre;

                return;
            }
        }

        /// <summary>
        /// Writes the editor text to a per-page temp file, but only in paged mode and only while
        /// txt_change marks unsaved edits. A page that already has a temp file is overwritten in
        /// place.
        /// </summary>
        private void CheckChanges()
        {
            //Should store the page before the update here...
            if (this.File_Positions.Count > 0 && this.txt_change)
            {
                if (this.Page_Table[this.CurrentPage.ToString()] != null)
                {
                    SavePageFile((string)this.Page_Table[this.CurrentPage.ToString()]);
                }
                else
                {
                    // The first edit on a page gets a new temp file, recorded under the current
                    // index so later visits load it.
                    string pTempFile = cglobal.mglobal.GenerateTempFile();
                    SavePageFile(pTempFile);
                    this.Page_Table[this.CurrentPage.ToString()] = pTempFile;
                }
            }
        }


        private void txtCPP_TextChanged(object sender, EventArgs e)
        {
        }

        private void pluginsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        #region "Special Menu Actions"

        private void mnuFileClearHistory_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Clears the stored find and replace query histories by saving empty strings over both
        /// settings.
        /// </summary>
        private void clearEditReplaceHistoryToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recentfindqueries", "");
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recentreplacequeries", "");
        }

        private void mnuFont_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// ShowDialog blocks, so SetTaskData starts on its own thread only after the task manager
        /// closes.
        /// </summary>
        private void mnutoolmanageAutomate_Click(object sender, EventArgs e)
        {
            frmTaskManager tm = new frmTaskManager();
            tm.ShowDialog();
            Thread t = new Thread(new ThreadStart(this.SetTaskData));
            t.Start();
        }

        /// <summary>
        /// Keeps tmp_task_special_file holding a snapshot of the data. When gTempSpecial or
        /// gModFile is set and no snapshot exists yet, gModFile is copied to a new temp file and
        /// any copy failure is ignored. Otherwise the editor is saved to a new temp file.
        /// </summary>
        private void CaptureMods()
        {
            if (this.gTempSpecial != "" || this.gModFile != "")
            {
                if (!File.Exists(this.tmp_task_special_file))
                {
                    this.tmp_task_special_file = cglobal.mglobal.GenerateTempFile();
                    if (this.gTempSpecial != "" || this.gModFile != "")
                    {
                        try
                        {
                            File.Copy(this.gModFile, this.tmp_task_special_file);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            else
            {
                this.tmp_task_special_file = cglobal.mglobal.GenerateTempFile();
                SaveFile(this.tmp_task_special_file, false, false);
            }
        }

        /// <summary>
        /// Each numbered task item clears tasks_in_process and then runs the task slot with its
        /// number.
        /// </summary>
        private void task1_Click(object sender, System.EventArgs e)
        {
            tasks_in_process.Clear();
            RunTask(1);
        }

        private void task2_Click(object sender, System.EventArgs e)
        {
            tasks_in_process.Clear();
            RunTask(2);
        }

        private void task3_Click(object sender, System.EventArgs e)
        {
            tasks_in_process.Clear();
            RunTask(3);
        }

        private void task4_Click(object sender, System.EventArgs e)
        {
            tasks_in_process.Clear();
            RunTask(4);
        }

        private void task5_Click(object sender, System.EventArgs e)
        {
            tasks_in_process.Clear();
            RunTask(5);
        }

        private void task6_Click(object sender, System.EventArgs e)
        {
            tasks_in_process.Clear();
            RunTask(6);
        }

        private void task7_Click(object sender, System.EventArgs e)
        {
            tasks_in_process.Clear();
            RunTask(7);
        }

        private void task8_Click(object sender, System.EventArgs e)
        {
            tasks_in_process.Clear();
            RunTask(8);
        }

        private void task9_Click(object sender, System.EventArgs e)
        {
            tasks_in_process.Clear();
            RunTask(9);
        }

        private void task10_Click(object sender, System.EventArgs e)
        {
            tasks_in_process.Clear();
            RunTask(10);
        }

        /// <summary>
        /// The constant-data items for slots 6 to 10 each pass their slot number to
        /// RunConstantData.
        /// </summary>
        private void mnuConstant6_Click(object sender, System.EventArgs e)
        {
            RunConstantData(6);
        }

        private void mnuConstant7_Click(object sender, System.EventArgs e)
        {
            RunConstantData(7);
        }

        private void mnuConstant8_Click(object sender, System.EventArgs e)
        {
            RunConstantData(8);
        }

        private void mnuConstant9_Click(object sender, System.EventArgs e)
        {
            RunConstantData(9);
        }

        private void mnuConstant10_Click(object sender, System.EventArgs e)
        {
            RunConstantData(10);
        }

        /// <summary>
        /// The Windows Character Map is started by its executable name. On other platforms an error
        /// is raised, and a failed start reports that the tool could not be found.
        /// </summary>
        private void mnuEditUTF8CharacterMap_Click(object sender, System.EventArgs e)
        {
            if (!cglobal.IsWindows)
            {
                cglobal.mglobal.RaiseError("This function has not been implemented outside of Windows at this point.");
                return;
            }

            try
            {
                Process.Start("charmap.exe");
            }
            catch
            {
                cglobal.mglobal.RaiseError("Unable to automatically determine the location of the Windows Character Map");
            }
        }

        /// <summary>
        /// Replaces clipboard text with the engine's conversion of it, after Replace_Diacritics has
        /// run on the text with mode 1.
        /// </summary>
        private void mnuEditConverttoUTF8_Click(object sender, System.EventArgs e)
        {
            object oData = Clipboard.GetText();
            if (oData != null)
            {
                string data = (string)oData;
                mengine60.mengine60 m = cglobal.mglobal.CreateMARCEngine();
                data = m.Replace_Diacritics(data, 1);
                Clipboard.SetDataObject(m.ConvertMARC8String(data));
            }
        }

        /// <summary>
        /// Converts clipboard text through ConvertUTF8String and then getMnemonics, and turns the
        /// {dollar} mnemonic back into a literal $ before writing it to the clipboard.
        /// </summary>
        private void mnuEditConvertoMarc8_Click(object sender, System.EventArgs e)
        {
            object oData = Clipboard.GetText();
            if (oData != null)
            {
                string data = (string)oData;
                mengine60.mengine60 m = cglobal.mglobal.CreateMARCEngine();
                string strData = m.ConvertUTF8String(data);
                strData = m.getMnemonics(strData);
                strData = strData.Replace("{dollar}", "$");
                Clipboard.SetDataObject(strData);
            }
        }

        private void tlReportsMaterialReport_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Replacing the selection with two copies of itself duplicates it in place, so "abc"
        /// becomes "abcabc". With no selection nothing happens.
        /// </summary>
        private void mnuEditDupLines_Click(object sender, EventArgs e)
        {
            if (rtxt_Edit.SelectionLength > 0)
            {
                string selected = rtxt_Edit.SelectedText;
                selected = selected + selected;
                this.rtxt_Edit.SelectedText = selected;
            }
        }

        /// <summary>
        /// The classify form opens only after the terms have been accepted. A stored "0", also the
        /// default, shows the agreement dialog first.
        /// </summary>
        private void mnuToolsCallNum_Click(object sender, EventArgs e)
        {
            string oclc_terms_agree = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "oclc_classify", "0", ref oclc_terms_agree);
            if (oclc_terms_agree == "0")
            {
                oclc_agree f = new oclc_agree();
                f.lb_text.Text = "This service makes use of OCLC's Classify webservice to provide call number suggestions for individual records.  In order to utilize these services, you must agree to follow and abide by the terms and conditions set forth by OCLC regarding the use and fidelity of these services.";
                f.lnk_Terms.Text = "View the Terms of use";
                f.lnk_Terms.Click += new EventHandler(lnk_Terms_Click);
                DialogResult r = f.ShowDialog();
                // Cancel or No stops here. Only Yes stores acceptance, and any other result opens
                // the form this once without storing it.
                if (r == DialogResult.Cancel || r == DialogResult.No)
                {
                    MessageBox.Show("You will be unable to run this function until you have agreed to the OCLC Terms and Conditions.");
                    return;
                }
                else if (r == DialogResult.Yes)
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "oclc_classify", "1");
                }
            }

            // The form is given this editor as its owner-side reference and shown modally.
            frmClassify p = new frmClassify(this);
            p.ShowDialog();
        }

        /// <summary>
        /// Opens the terms-of-use page with the shell's default handler for the address.
        /// </summary>
        private void lnk_Terms_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://oclc.org/developer/services/classify");
        }

        #endregion

        /// <summary>
        /// Reads a page number from an input box and passes it to JumpToPage when OK is pressed.
        /// </summary>
        private void jumpToPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string value = "";
            DialogResult response = InputBox.ShowInputBox("Jump to Page", "MarcEdit Jump to Page", out value);
            if (response == DialogResult.OK)
            {
                try
                {
                    // Non-numeric or empty input makes Convert.ToInt32 throw, and the catch below
                    // reports it through RaiseError.
                    int Page = Convert.ToInt32(value);
                    JumpToPage(Page);
                }
                catch (Exception exp)
                {
                    cglobal.mglobal.RaiseError(exp);
                }
            }
        }

        /// <summary>
        /// The toolbar New button runs the same path as the default File New menu item.
        /// </summary>
        private void tbNew_ButtonClick(object sender, EventArgs e)
        {
            mnuFileNewDefault_Click(sender, e);
        }

        /// <summary>
        /// Updates selection-dependent menus and drives the completion list. SetMenus runs on every
        /// key while text is selected, but only once when a selection ends.
        /// </summary>
        private void rtxt_Edit_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.rtxt_Edit.SelectionLength > 0)
            {
                SetMenus();
                IsSelected = true;
            }
            else if (IsSelected)
            {
                IsSelected = false;
                SetMenus();
            }

            // KeyDown fires before the key changes the text, so pre_char is the character just
            // left of the caret before this keystroke.
            int iCurPosition = this.rtxt_Edit.SelectionStart;

            string pre_char = "";

            if (iCurPosition > 0)
                pre_char = this.rtxt_Edit.Text.Substring(iCurPosition - 1, 1);

            // The completion setting is re-read on every key press, so a change takes effect
            // without reopening the editor.
            string sysparms = "0";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "intellisense", "0", ref sysparms);

            if (sysparms == "1")
            {
                // Shift with the open-bracket key types "{", which toggles the list: it opens when
                // hidden and closes with typed reset when already shown.
                if (e.Shift == true && e.KeyCode == Keys.OemOpenBrackets) //"{"
                {
                    if (intellisense_list.Visible == false)
                    {
                        intellisense_list.SelectedIndex = 0;
                        intellisense_list.ClearSelected();
                        Point aLoc = this.rtxt_Edit.GetPositionFromCharIndex(this.rtxt_Edit.SelectionStart);
                        
                        // The list is placed just below the caret line, at the font height rounded
                        // up plus 2 pixels; a 15.3-pixel font gives an offset of 18.
                        aLoc.Y = aLoc.Y + ((int)Math.Ceiling((double)this.rtxt_Edit.Font.GetHeight()) + 2);
                        aLoc.X = aLoc.X + 2;

                        intellisense_list.Location = aLoc;
                        intellisense_list.BringToFront();
                        intellisense_list.Show();
                        return;
                    }
                    else
                    {
                        intellisense_list.Hide();
                        typed = "";
                        return;
                    }
                }
                else if (e.KeyCode == Keys.Back)
                {
                    // Backspace drops the last completion character. If the character being
                    // deleted is "{", the list closes because its opening brace is gone.
                    if (typed.Length > 0)
                        typed = typed.Substring(0, typed.Length - 1);
                    if (pre_char == "{")
                    {
                        intellisense_list.Hide();
                        return;
                    }
                }
                else if (e.KeyCode == Keys.Up)
                {
                    if (intellisense_list.Visible == true)
                    {
                        // Arrow-key picks set wordMatched so that a later Return, Tab or Space
                        // accepts the chosen item even if typed matched nothing.
                        wordMatched = true;
                        if (intellisense_list.SelectedIndex > 0)
                            intellisense_list.SelectedIndex--;
                        // Marking the key handled keeps the caret in the editor from moving while
                        // the list selection changes.
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.KeyCode == Keys.Down)
                {
                    if (intellisense_list.Visible == true)
                    {
                        wordMatched = true;
                        if (intellisense_list.SelectedIndex < intellisense_list.Items.Count - 1)
                            intellisense_list.SelectedIndex++;
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.KeyCode == Keys.D8) //*
                {
                }
                else if ((e.Shift == false && ((e.KeyValue > 47 && e.KeyValue < 58) //Number Keys - not shifted
                    || (e.KeyValue > 64 && e.KeyValue < 91) //Capital Letters - not shifted
                    || (e.KeyValue > 96 && e.KeyValue < 123)) //Lowercase letters - not shifted
                    ) ||
                    e.Shift == true)
                {

                    if (intellisense_list.Visible == true)
                    {
                        // KeyValue gives the uppercase code for letter keys, so unshifted letters
                        // are lowered before being added to typed.
                        char cValue = (char)e.KeyValue;
                        if (e.Shift == false)
                            typed = typed + Char.ToLower(cValue).ToString();
                        else
                            typed = typed + cValue.ToString();

                        // Character code 16 is removed from typed before matching.
                        typed = typed.Replace(((char)16).ToString(), "");

                        wordMatched = false;
                        iCurPosition = 0;
                        // The first item whose text starts with typed becomes selected, so typed
                        // "ab" selects the first entry beginning "ab". With no match, wordMatched
                        // stays false and accepting inserts nothing.
                        for (int i = 0; i < intellisense_list.Items.Count; i++)
                        {
                            if (intellisense_list.Items[i].ToString().StartsWith(typed) == true)
                            {
                                wordMatched = true;
                                intellisense_list.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        typed = "";
                    }

                }
                else
                {
                    if (intellisense_list.Visible == true)
                    {
                        // Return, Tab or Space accept the selection and suppress the key so it is
                        // not also typed. Any other key here just closes the list.
                        if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Space)
                        {
                            selectItem();
                            typed = "";
                            wordMatched = false;
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                        }
                        intellisense_list.Hide();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Clicking refreshes selection-dependent menus and closes the completion list, since the
        /// caret may have moved away from the typed prefix.
        /// </summary>
        private void rtxt_Edit_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.rtxt_Edit.SelectionLength > 0)
            {
                SetMenus();
                IsSelected = true;
            }
            else if (IsSelected)
            {
                IsSelected = false;
                SetMenus();
            }

            intellisense_list.Hide();
        }

        /// <summary>
        /// Focus goes straight back to the editor so further keys reach rtxt_Edit_KeyDown, which
        /// drives the list.
        /// </summary>
        private void intellisense_list_KeyDown(object sender, KeyEventArgs e)
        {
            rtxt_Edit.Focus();
        }

        /// <summary>
        /// Double-clicking forces wordMatched so selectItem inserts the clicked item whatever was
        /// typed, then clears it again.
        /// </summary>
        private void intellisense_list_DoubleClick(object sender, EventArgs e)
        {
            //Select the current entry
            if (intellisense_list.SelectedItems.Count == 1)
            {
                wordMatched = true;
                selectItem();
                intellisense_list.Hide();
                rtxt_Edit.Focus();
                rtxt_Edit.ScrollToCaret();
                wordMatched = false;
            }
        }

        private void intellisense_list_SelectedIndexChanged(object sender, EventArgs e)
        {
            rtxt_Edit.Focus();
        }

        /// <summary>
        /// Completes the word at the caret. It assumes the typed characters already sit just before
        /// the caret and inserts only the rest of the chosen item plus "}".
        /// </summary>
        private void selectItem()
        {
            if (wordMatched == true)
            {
                int iCurPos = rtxt_Edit.SelectionStart;
                // iPos is where the typed prefix starts and fPos is clamped to the text length so
                // the substring bounds stay valid near the end.
                int iPos = rtxt_Edit.SelectionStart - typed.Length;
                int fPos = rtxt_Edit.SelectionStart + typed.Length;
                if (fPos >= rtxt_Edit.Text.Length)
                    fPos = rtxt_Edit.Text.Length;

                string preTypedText = rtxt_Edit.Text.Substring(0, iPos);
                string completeWord = intellisense_list.SelectedItem.ToString();
                string postTypedText = rtxt_Edit.Text.Substring(fPos, rtxt_Edit.Text.Length - fPos);
                // Anything from the first space on is dropped from the list entry, so only its
                // first word is inserted.
                if (completeWord.IndexOf(" ") > -1)
                    completeWord = completeWord.Substring(0, completeWord.IndexOf(" "));

                // With typed "ab", the caret at 10 and the item "abcdef xyz", the word is cut to
                // "abcdef" and "cdef}" is inserted at 10.
                rtxt_Edit.Text = rtxt_Edit.Text.Insert(iCurPos, completeWord.Substring(typed.Length) + "}");
                // In that example the caret moves to 10 + 4 + 1 = 15, just after the inserted
                // closing brace.
                rtxt_Edit.SelectionStart = iCurPos + completeWord.Substring(typed.Length).Length + 1;
            }
        }

        /// <summary>
        /// Asks for a field/subfield such as 245$a. The dialog result is not checked, so the
        /// entered text is used whether OK or Cancel was pressed.
        /// </summary>
        internal void lowerCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sfield = "";

            DialogResult response = InputBox.ShowInputBox("Field/Subfield to process: e.g. 245$a", "Convert data to lower case", out sfield);
            // When bTask is set, the command is recorded for the task editor instead of run.
            if (bTask == false)
                ProcessLowerCase(sfield);
            else
            {
                // Task entries are the command name and its argument separated by a tab, e.g.
                // "LOWERCASE\t245$a".
                string task_data = "LOWERCASE\t" + sfield;
                pTEditor.SetTask = task_data;
            }
        }

        /// <summary>
        /// Runs a regex replace on the given subfield through a hidden batch-edit form. It returns
        /// false on blank input or input without "$", and true once the replace has been invoked.
        /// </summary>
        private bool ProcessLowerCase(string sfield, bool IsTask = false, bool bSilent = false)
        {
            frmBatchEdit fbatch = new frmBatchEdit(this);
            string sValue = sfield;
            if (sValue.Trim().Length == 0)
            {
                if (bSilent == false)
                    cglobal.mglobal.RaiseMessage("Field/Subfield cannot be left blank");
                return false;
            }
            string sub_field = "";
            string sub_subfield = "";

            // "245$a" splits into "245" and "a". With more than one "$", parts after the second
            // are ignored.
            string[] data = sValue.Split(("$".ToCharArray()));

            if (data.Length > 1)
            {
                sub_field = data[0];
                sub_subfield = data[1];
            }
            else
            {
                if (bSilent == false)
                    cglobal.mglobal.RaiseMessage("Function requires a field/subfield pair.");

                return false;
            }

            // The first character is kept and $+ (the last group) wraps the rest, so "HELLO"
            // becomes "Hlcase(ELLO)" for the batch editor to process.
            string sFind = "(.)(.*)";
            string sReplace = "$1lcase($+)";

            if (IsTask == true)
                fbatch.SuppressMessages = true;

            fbatch.cmd_Sub_Field.Text = sub_field;
            fbatch.txt_Sub_Subfield.Text = sub_subfield;
            fbatch.txt_Sub_Find.Text = sFind;
            fbatch.txt_Sub_Replace.Text = sReplace;
            fbatch.ck_Reg_Express.Checked = true;
            // The batch form's replace handler is called directly with its fields preset, so the
            // form is never shown.
            fbatch.cmd_Sub_Replace_Click(this, new System.EventArgs());
            // True only means the replace was started, not that any data changed.
            return true;
        }

        /// <summary>
        /// Same prompt and task-recording flow as the lower-case handler, with the command name
        /// UPPERCASE.
        /// </summary>
        internal void upperCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sfield = "";

            DialogResult response = InputBox.ShowInputBox("Field/Subfield to process: e.g. 245$a", "Convert data to UPPER CASE", out sfield);
            if (bTask == false)
                ProcessUpperCase(sfield);
            else
            {
                string task_data = "UPPERCASE\t" + sfield;
                pTEditor.SetTask = task_data;
            }
        }

        /// <summary>
        /// Same validation and hidden batch-edit replace as ProcessLowerCase, with ucase as the
        /// wrapping function.
        /// </summary>
        internal bool ProcessUpperCase(string sValue, bool IsTask = false, bool bSilent = false)
        {
            frmBatchEdit fbatch = new frmBatchEdit(this);
            if (sValue.Trim().Length == 0)
            {
                if (bSilent == false)
                    cglobal.mglobal.RaiseMessage("Field/Subfield cannot be left blank");

                return false;
            }
            string sub_field = "";
            string sub_subfield = "";

            string[] data = sValue.Split(("$".ToCharArray()));

            if (data.Length > 1)
            {
                sub_field = data[0];
                sub_subfield = data[1];
            }
            else
            {
                if (bSilent == false)
                    cglobal.mglobal.RaiseMessage("Function requires a field/subfield pair.");
                return false;
            }

            // As in the lower-case case, the first character is kept and the rest is wrapped, so
            // "hello" becomes "hucase(ello)".
            string sFind = "(.)(.*)";
            string sReplace = "$1ucase($+)";

            if (IsTask == true)
                fbatch.SuppressMessages = true;

            fbatch.cmd_Sub_Field.Text = sub_field;
            fbatch.txt_Sub_Subfield.Text = sub_subfield;
            fbatch.txt_Sub_Find.Text = sFind;
            fbatch.txt_Sub_Replace.Text = sReplace;
            fbatch.ck_Reg_Express.Checked = true;
            fbatch.cmd_Sub_Replace_Click(this, new System.EventArgs());
            return true;
        }


        /// <summary>
        /// Despite its name, this handler runs title-case conversion and records TITLECASE when
        /// bTask is set.
        /// </summary>
        internal void sentenceCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sfield = "";
            DialogResult response = InputBox.ShowInputBox("Field/Subfield to process: e.g. 245$a", "Convert data to Title Case", out sfield);
            if (bTask == false)
                ProcessTitleCase(sfield);
            else
            {
                string task_data = "TITLECASE\t" + sfield;
                pTEditor.SetTask = task_data;
            }
        }

        /// <summary>
        /// Same validation and hidden batch-edit replace as the other case commands, with titlecase
        /// applied to the text after the first character.
        /// </summary>
        internal bool ProcessTitleCase(string sValue, bool IsTask = false, bool bSilent = false)
        {
            frmBatchEdit fbatch = new frmBatchEdit(this);
            if (sValue.Trim().Length == 0)
            {
                if (bSilent == false)
                    cglobal.mglobal.RaiseMessage("Field/Subfield cannot be left blank");

                return false;
            }
            string sub_field = "";
            string sub_subfield = "";

            string[] data = sValue.Split(("$".ToCharArray()));

            if (data.Length > 1)
            {
                sub_field = data[0];
                sub_subfield = data[1];
            }
            else
            {
                if (bSilent == false)
                    cglobal.mglobal.RaiseMessage("Function requires a field/subfield pair.");
                return false;
            }

            // $2 is the whole text after the first character here, so "big red" becomes
            // "btitlecase(ig red)".
            string sFind = "(.)(.*)";
            string sReplace = "$1titlecase($2)";

            if (IsTask == true)
                fbatch.SuppressMessages = true;

            fbatch.cmd_Sub_Field.Text = sub_field;
            fbatch.txt_Sub_Subfield.Text = sub_subfield;
            fbatch.txt_Sub_Find.Text = sFind;
            fbatch.txt_Sub_Replace.Text = sReplace;
            fbatch.ck_Reg_Express.Checked = true;
            fbatch.cmd_Sub_Replace_Click(this, new System.EventArgs());
            return true;
        }


        /// <summary>
        /// Prompts for the field/subfield and either runs initial-case conversion or records
        /// INITIALCASE for the task editor.
        /// </summary>
        internal void initialCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sfield = "";
            DialogResult response = InputBox.ShowInputBox("Field/Subfield to process: e.g. 245$a", "Convert data to Initial case", out sfield);
            if (bTask == false)
                ProcessInitialCase(sfield);
            else
            {
                string task_data = "INITIALCASE\t" + sfield;
                pTEditor.SetTask = task_data;
            }
        }

        /// <summary>
        /// Uses the same subfield validation as the other case commands, but its regex needs at
        /// least two characters of subfield text to match.
        /// </summary>
        internal bool ProcessInitialCase(string sValue, bool IsTask = false, bool bSilent = false)
        {
            frmBatchEdit fbatch = new frmBatchEdit(this);
            if (sValue.Trim().Length == 0)
            {
                if (bSilent == false)
                    cglobal.mglobal.RaiseMessage("Field/Subfield cannot be left blank");

                return false;
            }
            string sub_field = "";
            string sub_subfield = "";

            string[] data = sValue.Split(("$".ToCharArray()));

            if (data.Length > 1)
            {
                sub_field = data[0];
                sub_subfield = data[1];
            }
            else
            {
                if (bSilent == false)
                    cglobal.mglobal.RaiseMessage("Function requires a field/subfield pair.");
                return false;
            }

            // Three groups keep the first character, uppercase the second and lowercase the rest,
            // so "xhELLO" becomes "xucase(h)lcase(ELLO)".
            string sFind = "(.)(.)(.*)";
            string sReplace = "$1ucase($2)lcase($3)";

            if (IsTask == true)
                fbatch.SuppressMessages = true;

            fbatch.cmd_Sub_Field.Text = sub_field;
            fbatch.txt_Sub_Subfield.Text = sub_subfield;
            fbatch.txt_Sub_Find.Text = sFind;
            fbatch.txt_Sub_Replace.Text = sReplace;
            fbatch.ck_Reg_Express.Checked = true;
            fbatch.cmd_Sub_Replace_Click(this, new System.EventArgs());
            return true;
        }

        /// <summary>
        /// Prompts for the field/subfield and either runs the capitalize-only conversion or records
        /// INITIALCHARACTERCASE for the task editor.
        /// </summary>
        internal void capitalizeInitialCharacterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sfield = "";
            DialogResult response = InputBox.ShowInputBox("Field/Subfield to process: e.g. 245$a", "Capitalize the initial characters (perform no other conversions)", out sfield);
            if (bTask == false)
                ProcessInitialCharacterCase(sfield);
            else
            {
                string task_data = "INITIALCHARACTERCASE\t" + sfield;
                pTEditor.SetTask = task_data;
            }
        }

        /// <summary>
        /// Uppercases one character near the start of the subfield and leaves the remaining text
        /// unchanged.
        /// </summary>
        internal bool ProcessInitialCharacterCase(string sValue, bool IsTask = false, bool bSilent = false)
        {
            frmBatchEdit fbatch = new frmBatchEdit(this);
            if (sValue.Trim().Length == 0)
            {
                if (bSilent == false)
                    cglobal.mglobal.RaiseMessage("Field/Subfield cannot be left blank");

                return false;
            }
            string sub_field = "";
            string sub_subfield = "";

            string[] data = sValue.Split(("$".ToCharArray()));

            if (data.Length > 1)
            {
                sub_field = data[0];
                sub_subfield = data[1];
            }
            else
            {
                if (bSilent == false)
                    cglobal.mglobal.RaiseMessage("Function requires a field/subfield pair.");
                return false;
            }

            // Only the first two characters match, with the first anchored to the start. "xhello"
            // becomes "xucase(h)ello" and everything after stays as it was.
            string sFind = "(^.)(.)";
            string sReplace = "$1ucase($2)";

            if (IsTask == true)
                fbatch.SuppressMessages = true;

            fbatch.cmd_Sub_Field.Text = sub_field;
            fbatch.txt_Sub_Subfield.Text = sub_subfield;
            fbatch.txt_Sub_Find.Text = sFind;
            fbatch.txt_Sub_Replace.Text = sReplace;
            fbatch.ck_Reg_Express.Checked = true;
            fbatch.cmd_Sub_Replace_Click(this, new System.EventArgs());
            return true;
        }

    }
}
