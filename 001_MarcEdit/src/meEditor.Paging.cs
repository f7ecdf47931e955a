/*
 * Pages through a large record file in the editor and also runs a set of menu actions. The
 * navigation handlers first save edits to the current page through CheckChanges. They then pick a
 * source file: the modified copy gModFile when it exists on disk, otherwise Loaded_File. Next they
 * either call LoadFile on that source or reopen the temp copy of the page stored in Page_Table
 * under the page number. GetActualPosition finds the true byte offset of a StreamReader by reading
 * its private buffers. The other handlers cover clipboard character-set conversion, the
 * brace-triggered completion list in rtxt_Edit, case conversions that fill in and trigger a
 * frmBatchEdit substitution, and two whole-file passes that save the editor to a temp file and
 * scan it record by record.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Clipboard = System.Windows.Forms.Clipboard;


namespace MarcEdit
{
    public partial class meEditor : Form, Interfaces.IHost
    {
        //--Code to process page creation manually
        private long GetActualPosition(System.IO.StreamReader reader)
        {
            // The StreamReader's buffer fields are private, so they are read by reflection.
            // DeclaredOnly looks only at the reader's exact runtime type, so the fields must be
            // declared there, and InvokeMember with GetField returns each value as object.
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.DeclaredOnly |
                System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetField;

            // The bits that we care about.
            char[] charBuffer = (char[])reader.GetType().InvokeMember("charBuffer", flags,
                null, reader, null);
            // charPos is the index of the next char the caller has not consumed and charLen is the
            // count of decoded chars in charBuffer, so charLen - charPos chars are decoded but not
            // yet handed out.
            int charPos = (int)reader.GetType().InvokeMember("charPos", flags,
                null, reader, null);
            int charLen = (int)reader.GetType().InvokeMember("charLen", flags,
                null, reader, null);
            // byteBuffer holds the raw bytes from the last read of BaseStream and byteLen is how
            // many of them are valid; only the tail of that read is examined.
            byte[] byteBuffer = (byte[])reader.GetType().InvokeMember("byteBuffer", flags,
                null, reader, null);
            int byteLen = (int)reader.GetType().InvokeMember("byteLen", flags,
                null, reader, null);

            // If we're not at the end, we need to know how many bytes we have left.
            int numLeftover = reader.CurrentEncoding.GetByteCount(charBuffer, charPos,
              charLen - charPos);

            // So the answer to "how far has the reader gone" is how far it's gone to
            // get the chars left over in the buffer.

            // Except that's slightly unsatisfying if we have funny characters.
            // Sometimes the reader reads both bytes of a 2-byte char but doesn't
            // use them both straight away, in which case we need to back off by
            // one position further.
            int backoff = 0;

            // Are there any bytes in the buffer that aren't perhaps counted?
            if (byteLen > 0 && !reader.CurrentEncoding.IsSingleByte)
            {
                // A UTF-8 lead byte has its top two bits set to 11 and a continuation byte has 10.
                // Walking back over continuation bytes to the lead shows how many bytes of the
                // last character are in the buffer, and the lead's own prefix shows how many that
                // character needs.
                if (reader.CurrentEncoding.CodePage == CP_UTF8)
                {
                    // Well now it all gets a bit difficult.  Because the UTF8 encoder
                    // only backs off if the 7th bit is set (!?!?!?!), the pointer
                    // can be off by 1 or 2 characters. So we have to look at how many
                    // top bits are set on the final byte.
                    byte mask = 0;
                    // Each trailing continuation byte increments backoff and sets bit number
                    // backoff in mask, so after k continuation bytes the mask has bits 1 to k set.
                    while (byteBuffer[byteLen - backoff - 1] >> 6 == 2)
                    {
                        mask |= (byte)(1 << ++backoff);
                    }

                    // If the walk stops on a lead byte, that byte is counted too and adds one more
                    // bit. A final plain ASCII byte fails both tests and leaves backoff at 0.
                    if (byteBuffer[byteLen - backoff - 1] >> 6 == 3)
                    {
                        // A lone lead byte at the very end leaves backoff at 1, because the
                        // completeness test below needs backoff above 1, so that single byte stays
                        // held back.
                        mask |= (byte)(1 << ++backoff);
                    }

                    // Shifting the lead byte right by 7 - backoff leaves its run of ones plus the
                    // following zero, and this equals mask only when the sequence is complete.
                    // Example: C3 A9 gives backoff 2 and mask 6, and C3 >> 5 is 6, so backoff
                    // drops to 0. A cut-off E2 82 gives backoff 2 and mask 6, but E2 >> 5 is 7, so
                    // both bytes stay backed off.
                    if (backoff > 1 && (byteBuffer[byteLen - backoff]) >> (7 - backoff) == mask)
                    {
                        backoff = 0;
                    }
                }
                else if (reader.CurrentEncoding.CodePage == Encoding.Unicode.CodePage) // UTF16
                {
                    // In little-endian UTF-16 the high-order byte of the last code unit is the
                    // final byte of the read, so that byte is tested; on a match, the two bytes of
                    // that unit are held back.
                    if (byteBuffer[byteLen - 1] >= 0xd8)
                    // High surrogate (2 byte, 4 byte total)
                    {
                        backoff = 2; // always
                    }
                }
                else if (reader.CurrentEncoding.CodePage == Encoding.BigEndianUnicode.CodePage) // UTF16BE
                {
                    // Big-endian order puts the high-order byte first, so the test reads the
                    // second-to-last byte instead.
                    if (byteBuffer[byteLen - 2] >= 0xd8) // High surrogate (2 byte, 4 byte total)
                    {
                        backoff = 2;
                    }
                }
            }

            // BaseStream.Position is where the raw reads ended. Subtracting the encoded size of
            // the unread chars and any held-back partial bytes gives the offset of the next char
            // the caller will receive. Example: position 4096 with 100 unread ASCII chars and
            // backoff 0 gives 3996.
            return reader.BaseStream.Position - numLeftover - backoff;
        }
        //Menu functions and component functions
        //File Menu Functions ---
        private void btnFirst_Click(object sender, EventArgs e)
        {
            // Both edit flags are saved before CheckChanges and restored after the load. The load
            // runs with both flags false, and the user's change state carries over the navigation.
            bool a = txt_change;
            bool b = bool_manual_edit;
            // CheckChanges files the current page's edits under CurrentPage, so it must run before
            // CurrentPage is changed or the edits land under the wrong page.
            CheckChanges();

            //Load from file - not memory
            string tmp = Loaded_File;
            // A modified working copy that exists on disk becomes the reload source instead of the
            // originally loaded file.
            if (gModFile != "" && File.Exists(gModFile))
                tmp = gModFile;

            CurrentPage = 0;
            // Page_Table maps a page number, as a string, to the temp file holding an edited copy
            // of that page. A null entry means the page has no edited copy and comes from the
            // source file.
            if (Page_Table[CurrentPage.ToString()] == null)
            {

                txt_change = false;
                bool_manual_edit = false;
                LoadFile(tmp, false, false);
                txt_change = a;
                bool_manual_edit = b;
            }
            else
            {
                txt_change = false;
                bool_manual_edit = false;
                // A page edited earlier is reopened from its temp copy, so its unsaved edits
                // survive moving away and back.
                LoadPage((string)Page_Table[CurrentPage.ToString()]);
                txt_change = a;
                bool_manual_edit = b;
            }
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            bool a = txt_change;
            bool b = bool_manual_edit;
            CheckChanges();

            //Load from file - not memory
            string tmp = Loaded_File;
            if (gModFile != "" && File.Exists(gModFile))
                tmp = gModFile;

            // When a counter is zero but its pback_ counterpart holds a value, that value is
            // restored and the pback_ copy is cleared, so each saved value is used at most once.
            if (CurrentPage == 0 && pback_currentpage != 0)
            {
                CurrentPage = pback_currentpage;
                pback_currentpage = 0;
            }

            if (MaxPage == 0 && pback_maxpage != 0)
            {
                MaxPage = pback_maxpage;
                pback_maxpage = 0;
            }

            if (TotalRecords == 0 && pback_totalrecords != 0)
            {
                TotalRecords = pback_totalrecords;
                pback_totalrecords = 0;
            }


            // Pages are zero-based, so with MaxPage 5 the last page is index 4.
            CurrentPage = MaxPage - 1;
            if (Page_Table[CurrentPage.ToString()] == null)
            {

                txt_change = false;
                bool_manual_edit = false;
                LoadFile(tmp, false, false);
                txt_change = a;
                bool_manual_edit = b;
            }
            else
            {
                txt_change = false;
                bool_manual_edit = false;
                LoadPage((string)Page_Table[CurrentPage.ToString()]);
                txt_change = a;
                bool_manual_edit = b;
            }
        }

        /// <summary>
        /// Takes a one-based page number: page 3 becomes CurrentPage 2.
        /// </summary>
        public void JumpToPage(int page)
        {
            
            bool a = txt_change;
            bool b = bool_manual_edit;

            CheckChanges();

            //Load from file - not memory
            string tmp = Loaded_File;
            if (gModFile != "" && File.Exists(gModFile))
                tmp = gModFile;

            // CheckChanges, called just above, adds a page entry when none exists, so
            // File_Positions is nonempty by this point.
            if (File_Positions.Count > 0)
            {
                CurrentPage = page - 1;
                if (Page_Table[CurrentPage.ToString()] == null)
                {
                    txt_change = false;
                    bool_manual_edit = false;
                    // Unlike the button handlers, this path passes the saved change flag to
                    // LoadFile as a fourth argument.
                    LoadFile(tmp, false, false, a);
                    txt_change = a;
                    bool_manual_edit = b;

                }
                else
                {
                    txt_change = false;
                    bool_manual_edit = false;
                    LoadPage((string)Page_Table[CurrentPage.ToString()]);
                    txt_change = a;
                    bool_manual_edit = b;
                }
            }
            else
            {
                txt_change = false;
                bool_manual_edit = false;
                LoadFile(tmp, false, false, a);
                txt_change = a;
                bool_manual_edit = b;
            }
        }

        private void btnPre_Click(object sender, EventArgs e)
        {
            bool a = txt_change;
            bool b = bool_manual_edit;
            CheckChanges();

            //Load from file - not memory
            string tmp = Loaded_File;
            if (gModFile != "" && File.Exists(gModFile))
                tmp = gModFile;
            // Page 0 is the first page, so moving back stops there with a message.
            if (CurrentPage <= 0)
            {
                MessageBox.Show("First Page is already displayed.");
            }
            else
            {
                if (CurrentPage == 0 && pback_currentpage != 0)
                {
                    CurrentPage = pback_currentpage;
                    pback_currentpage = 0;
                }

                if (MaxPage == 0 && pback_maxpage != 0)
                {
                    MaxPage = pback_maxpage;
                    pback_maxpage = 0;
                }

                if (TotalRecords == 0 && pback_totalrecords != 0)
                {
                    TotalRecords = pback_totalrecords;
                    pback_totalrecords = 0;
                }

                // CurrentPage is at least 1 here, so the new index is never negative.
                CurrentPage -= 1;
                if (Page_Table[CurrentPage.ToString()] == null)
                {
                    txt_change = false;
                    bool_manual_edit = false;
                    LoadFile(tmp, false, false);
                    txt_change = a;
                    bool_manual_edit = b;
                }
                else
                {
                    txt_change = false;
                    bool_manual_edit = false;
                    LoadPage((string)Page_Table[CurrentPage.ToString()]);
                    txt_change = a;
                    bool_manual_edit = b;
                }
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            bool a = txt_change;
            bool b = bool_manual_edit;

            CheckChanges();

            //Load from file - not memory
            string tmp = Loaded_File;
            if (gModFile != "" && File.Exists(gModFile))
                tmp = gModFile;


            // MaxPage and TotalRecords are restored from their pback_ copies before the bound
            // check, so the check uses the real page count.
            if (MaxPage == 0 && pback_maxpage != 0)
            {
                MaxPage = pback_maxpage;
                pback_maxpage = 0;
            }

            if (TotalRecords == 0 && pback_totalrecords != 0)
            {
                TotalRecords = pback_totalrecords;
                pback_totalrecords = 0;
            }

            // With MaxPage 3 the pages are 0 to 2, so no move is made from page 2. With MaxPage 0
            // the bound is -1, and the message shows for any page index of 0 or above.
            if (CurrentPage >= MaxPage - 1)
            {
                MessageBox.Show("Last Page has already been displayed.");
            }
            else
            {
                CurrentPage += 1;
                if (Page_Table[CurrentPage.ToString()] == null)
                {
                    txt_change = false;
                    bool_manual_edit = false;
                    LoadFile(tmp, false, false);
                    txt_change = a;
                    bool_manual_edit = b;
                }
                else
                {
                    txt_change = false;
                    bool_manual_edit = false;
                    LoadPage((string)Page_Table[CurrentPage.ToString()]);
                    txt_change = a;
                    bool_manual_edit = b;
                }
            }
        }

        /// <summary>
        /// Writes edits to the current page into a temp file that Page_Table tracks; every
        /// navigation path here calls it before changing CurrentPage.
        /// </summary>
        internal void CheckChanges()
        {
            cglobal.mglobal.LogString(logfilehandle, "-99", "", "", "CheckChanges Run");
            // A nonempty File_Positions means paging data exists. Only a set txt_change flag
            // causes a save.
            if (File_Positions.Count > 0)
            {
                if (txt_change == true)
                {
                    // An existing temp copy for the page is overwritten in place. Otherwise a new
                    // temp file is created, written and recorded, so later visits to the page
                    // reopen the edited text.
                    if (Page_Table[CurrentPage.ToString()] != null)
                        SavePageFile((string)Page_Table[CurrentPage.ToString()]);
                    else
                    {
                        string tempFile = cglobal.mglobal.GenerateTempFile("");
                        SavePageFile(tempFile);
                        Page_Table[CurrentPage.ToString()] = tempFile;
                    }

                }
            }
            else
            {
                // With no page positions, one entry starting at 0 is added and page "0" is
                // registered with no copy. The whole file becomes a single page, and
                // File_Positions is left nonempty.
                File_Positions.Add(new Page_Positions(0, -1));
                // The ContainsKey check keeps Add from failing when page "0" is already
                // registered.
                if (!Page_Table.ContainsKey("0"))
                    Page_Table.Add("0", null);

                if (txt_change == true)
                {

                    if (Page_Table[CurrentPage.ToString()] != null)
                        SavePageFile((string)Page_Table[CurrentPage.ToString()]);
                    else
                    {
                        string tempFile = cglobal.mglobal.GenerateTempFile("");
                        SavePageFile(tempFile);
                        Page_Table[CurrentPage.ToString()] = tempFile;
                    }

                }
            }
        }
        private void txtCPP_TextChanged(object sender, EventArgs e)
        {
        }

        //Plugins Manager
        private void pluginsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        //File Menu Functions
        private void mnuFileClearHistory_Click(object sender, EventArgs e)
        {
        }

        private void clearEditReplaceHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both histories are cleared by saving empty strings under their keys in the XML
            // settings file.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recentfindqueries", "");
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recentreplacequeries", "");
        }
        private void mnuFont_Click(object sender, EventArgs e)
        {

        }

        private void mnutoolmanageAutomate_Click(object sender, System.EventArgs e)
        {
            // The task manager is modal, so SetTaskData runs only after it closes and the task
            // menus pick up any changes made in it.
            frmTaskManager f = new frmTaskManager();
            f.ShowDialog();
            SetTaskData();
        }

        /// <summary>
        /// Makes sure tmp_task_special_file holds the current data for task processing: a copy of
        /// the modified file when one exists, otherwise a fresh save of the editor.
        /// </summary>
        private void CaptureMods()
        {
            //The question is - would it be modified in place?  If so - we can skip it.
            if (gTempSpecial != "" || gModFile != "")
            {
                // An existing tmp_task_special_file is kept as is; a new one is made only when the
                // path does not point at a file.
                if(!File.Exists(tmp_task_special_file))
                {
                    tmp_task_special_file = cglobal.mglobal.GenerateTempFile("");
                    if (gTempSpecial != "" || gModFile != "")
                    {
                        try
                        {
                            // Any exception from the copy is ignored and the method carries on.
                            System.IO.File.Copy(gModFile, tmp_task_special_file);
                        }
                        catch { };
                    }
                }
            }
            else
            {
                // With no modified copy, the editor's content is written to a new temp file
                // through SaveFile.
                tmp_task_special_file = cglobal.mglobal.GenerateTempFile("");
                SaveFile(tmp_task_special_file, false, false);
            }
        }

        private void task1_Click(object sender, EventArgs e)
        {
            // tasks_in_process is emptied before each run, so RunTask starts with no tasks left
            // over from a previous run.
            tasks_in_process.Clear();
            //Tasks 6-10  are reserved internal tasks

            RunTask(1);
        }

        private void task2_Click(object sender, EventArgs e)
        {
            tasks_in_process.Clear();
            //Tasks 6-10  are reserved internal tasks
            RunTask(2);
        }

        private void task3_Click(object sender, EventArgs e)
        {
            tasks_in_process.Clear();
            //Tasks 6-10  are reserved internal tasks
            RunTask(3);
        }

        private void task4_Click(object sender, EventArgs e)
        {
            tasks_in_process.Clear();
            //Tasks 6-10  are reserved internal tasks
            RunTask(4);
        }

        private void task5_Click(object sender, EventArgs e)
        {
            tasks_in_process.Clear();
            //Tasks 6-10  are reserved internal tasks
            RunTask(5);
        }

        private void task6_Click(object sender, EventArgs e)
        {
            tasks_in_process.Clear();
            RunTask(6);
        }

        private void task7_Click(object sender, EventArgs e)
        {
            tasks_in_process.Clear();
            //Tasks 6-10  are reserved internal tasks
            RunTask(7);
        }

        private void task8_Click(object sender, EventArgs e)
        {
            tasks_in_process.Clear();
            //Tasks 6-10  are reserved internal tasks
            RunTask(8);
        }

        private void task9_Click(object sender, EventArgs e)
        {
            tasks_in_process.Clear();
            //Tasks 6-10  are reserved internal tasks
            RunTask(9);
        }

        private void task10_Click(object sender, EventArgs e)
        {
            tasks_in_process.Clear();
            //Tasks 6-10  are reserved internal tasks
            RunTask(10);
        }

        private void mnuConstant6_Click(object sender, EventArgs e)
        {
            // The constant-data slots 6 to 10 run through RunConstantData rather than RunTask.
            RunConstantData(6);
        }

        private void mnuConstant7_Click(object sender, EventArgs e)
        {
            RunConstantData(7);
        }

        private void mnuConstant8_Click(object sender, EventArgs e)
        {
            RunConstantData(8);
        }

        private void mnuConstant9_Click(object sender, EventArgs e)
        {
            RunConstantData(9);
        }

        private void mnuConstant10_Click(object sender, EventArgs e)
        {
            RunConstantData(10);
        }

        private void mnuEditUTF8CharacterMap_Click(object sender, EventArgs e)
        {
            // Character Map is launched by executable name, which works only on Windows, so other
            // systems get an error message instead.
            if (!cglobal.IsWindows)
            {
                cglobal.mglobal.RaiseError("This function has not been implemented outside of Windows at this point.");
                return;
            }

            try
            {
                // Process.Start resolves charmap.exe by name; a launch failure is reported instead
                // of thrown.
                System.Diagnostics.Process.Start("charmap.exe");
            }
            catch
            {
                cglobal.mglobal.RaiseError("Unable to automatically determine the location of the Windows Character Map");
            }
        }

        private void mnuEditConverttoUTF8_Click(object sender, EventArgs e)
        {
            // GetDataObject is checked for null before reading. GetText returns an empty string
            // when the clipboard holds no text, and the conversion then runs on that empty input.
            IDataObject iData = Clipboard.GetDataObject();
            string text;
            if (iData != null)
            {
                text = Clipboard.GetText();
                // A new MARC engine is created for each conversion.
                var engine = cglobal.mglobal.CreateMARCEngine();

                //Convert
                text = engine.ConvertMARC8String(text);

                //Remove diacritics
                text = engine.Replace_Diacritics(text, 2);

                //convert entities
                text = engine.CatchEntities(text, 2, false, true);

                // The steps run in a fixed order: MARC-8 to UTF-8 first, then diacritic
                // replacement and entity handling on the converted text. The result replaces the
                // clipboard contents.
                Clipboard.SetDataObject(text);
            }
        }

        private void mnuEditConvertoMarc8_Click(object sender, EventArgs e)
        {
            IDataObject iData = Clipboard.GetDataObject();
            string text;
            if (iData != null)
            {
                text = Clipboard.GetText();
                var engine = cglobal.mglobal.CreateMARCEngine();

                //Convert
                text = engine.ConvertUTF8String(text);
                // After the conversion to MARC-8, getMnemonics runs on the result, and any
                // {dollar} in its output is turned back into a literal $.
                text = engine.getMnemonics(text);
                text = text.Replace("{dollar}", "$");

                Clipboard.SetDataObject(text);
            }
        }

        private void tlReportsMaterialReport_Click(object sender, EventArgs e)
        {
        }

        //-----Experimental Functions
        private void mnuEditDupLines_Click(object sender, EventArgs e)
        {
            // Only a nonempty selection is doubled: a selected "abc" is replaced with "abcabc".
            // Nothing happens without a selection.
            if (rtxt_Edit.SelectionLength > 0)
            {
                string temp = rtxt_Edit.SelectedText;
                temp += temp;
                rtxt_Edit.SelectedText = temp;
            }
        }

        private void mnuToolsCallNum_Click(object sender, EventArgs e)
        {
            string oclc = "";
            // The setting defaults to "0", meaning the terms have not been accepted yet.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "oclc_classify", "0", ref oclc);
            if (oclc == "0")
            {
                oclc_agree oc = new oclc_agree();
                oc.lb_text.Text = "This service makes use of OCLC's Classify webservice to provide call number suggestions for individual records.  In order to utilize these services, you must agree to follow and abide by the terms and conditions set forth by OCLC regarding the use and fidelity of these services.";
                oc.lnk_Terms.Text = "View the Terms of use";
                // The handler is attached to each new dialog instance, so it fires once per click
                // on that dialog's link.
                oc.lnk_Terms.Click += lnk_Terms_Click;
                var result = oc.ShowDialog();
                // Cancel or No aborts. Yes stores "1" so the agreement dialog is skipped next
                // time. Any other result opens the tool this time without saving consent.
                if (result == DialogResult.Cancel || result == DialogResult.No)
                {
                    MessageBox.Show("You will be unable to run this function until you have agreed to the OCLC Terms and Conditions.");
                    return;
                }
                if (result == DialogResult.Yes)
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "oclc_classify", "1");
                }
            }
            // frmClassify receives this editor in its constructor and is shown modally.
            frmClassify f = new frmClassify(this);
            f.ShowDialog();

        }

        private void lnk_Terms_Click(object sender, EventArgs e)
        {
            // Opens the service's terms page through the shell's default handler.
            System.Diagnostics.Process.Start("http://oclc.org/developer/services/classify");
        }

        private void jumpToPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string text = "";
            // Only OK continues. Convert.ToInt32 throws on empty or nonnumeric text, and that
            // exception, like any from JumpToPage, is reported through RaiseError.
            if (InputBox.ShowInputBox("Jump to Page", "MarcEdit Jump to Page", out text) == DialogResult.OK)
            {
                try
                {
                    int page = Convert.ToInt32(text);
                    JumpToPage(page);
                }
                catch (Exception ex)
                {
                    cglobal.mglobal.RaiseError(ex);
                }
            }
        }

        private string GetInputKeyboard()
        {
            // Returns the two-letter ISO 639-1 code of the active input language, for example "en"
            // for any English layout.
            return InputLanguage.CurrentInputLanguage.Culture.TwoLetterISOLanguageName;
        }

        private void tbNew_ButtonClick(object sender, EventArgs e)
        {
            // The toolbar New button reuses the menu handler, so both do the same thing.
            mnuFileNewDefault_Click(sender, e);
        }

        private void rtxt_Edit_KeyDown(object sender, KeyEventArgs e)
        {

            // Completion is off unless the intellisense setting is "1". With "0" the handler
            // returns at once, and any other value passes that check but matches no branch below.
            string intel = "0";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "intellisense", "0", ref intel);
            if (intel == "0") return;

            // The key tests below depend on key codes, such as Shift plus OemOpenBrackets giving
            // '{', which hold on English layouts, so other input languages skip completion.
            if (GetInputKeyboard() != "en")
                return;

            int pos = rtxt_Edit.SelectionStart;
            string prev = "";
            // prev is the character just before the caret, or empty at position 0; Backspace uses
            // it to tell whether the opening brace is being deleted.
            if (pos > 0)
                prev = rtxt_Edit.Text.Substring(pos - 1, 1);

            if (intel == "1")
            {

                // Shift+[ types '{' and toggles the list: a hidden list opens, and a visible one
                // closes and drops the typed prefix.
                if (e.Shift && e.KeyCode == Keys.OemOpenBrackets)
                {
                    if (!intellisense_list.Visible)
                    {
                        // Selecting index 0 and then clearing leaves the list scrolled to the top
                        // with nothing selected.
                        intellisense_list.SelectedIndex = 0;
                        intellisense_list.ClearSelected();
                        // The list is placed just below the caret: one rounded-up font line height
                        // plus 2 pixels down, and 2 pixels right. Example: caret at (120, 40) with
                        // a 15.3-pixel line gives (122, 58).
                        Point location = rtxt_Edit.GetPositionFromCharIndex(rtxt_Edit.SelectionStart);
                        location.Y += (int)Math.Ceiling(rtxt_Edit.Font.GetHeight()) + 2;
                        location.X += 2;
                        intellisense_list.Location = location;
                        intellisense_list.BringToFront();
                        intellisense_list.Show();
                    }
                    else
                    {
                        intellisense_list.Hide();
                        typed = "";
                    }


                }
                else if (e.KeyCode == Keys.Back)
                {
                    // Backspace removes the last typed character; an empty prefix stays empty.
                    if (typed.Length > 0)
                        typed = typed.Substring(0, typed.Length - 1);

                    // Deleting the '{' itself closes the list.
                    if (prev == "{")
                    {
                        intellisense_list.Hide();
                    }
                }
                else if (e.KeyCode == Keys.Up)
                {
                    if (intellisense_list.Visible)
                    {
                        // The arrow keys set wordMatched, so a following Enter, Tab or Space
                        // inserts the entry highlighted with the arrows.
                        wordMatched = true;

                        // The index is clamped at the first and last item, and the key is marked
                        // handled while the list is open.
                        if (intellisense_list.SelectedIndex > 0)
                            intellisense_list.SelectedIndex--;
                        e.Handled = true;

                    }
                }
                else if (e.KeyCode == Keys.Down)
                {
                    if (intellisense_list.Visible)
                    {
                        wordMatched = true;
                        if (intellisense_list.SelectedIndex < intellisense_list.Items.Count - 1)
                            intellisense_list.SelectedIndex++;
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.D8)
                {
                    //Do nothing
                }
                else if (e.Shift || (e.KeyValue >= 48 && e.KeyValue <= 57) || (e.KeyValue >= 65 && e.KeyValue <= 90) || (e.KeyValue >= 97 && e.KeyValue <= 122))
                {
                    // While the list is hidden, these keys reset typed instead of building it up.
                    if (intellisense_list.Visible)
                    {

                        char c = (char)e.KeyValue;
                        if (!e.Shift)

                            typed += (char.ToLower(c)).ToString();
                        else
                            typed += (c).ToString();

                        // A press of the Shift key itself appends char 16 to typed; it is removed
                        // here so the prefix match is not broken.
                        typed = typed.Replace("\u0010", "");

                        wordMatched = false;
                        // The first list item that starts with typed, compared case-sensitively,
                        // is selected. If none matches, wordMatched stays false and the current
                        // selection is left as it is.
                        for (pos = 0; pos < intellisense_list.Items.Count; pos++)
                        {
                            if (intellisense_list.Items[pos].ToString().StartsWith(typed))
                            {
                                wordMatched = true;
                                intellisense_list.SelectedIndex = pos;
                                break;
                            }
                        }
                    }
                    else
                        typed = "";
                }
                else if (intellisense_list.Visible)
                {
                    // Enter, Tab or Space commit the highlighted entry, and SuppressKeyPress stops
                    // the key from also being typed into the editor.
                    if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Space)
                    {
                        selectItem();
                        typed = "";
                        wordMatched = false;
                        e.Handled = true;
                        e.SuppressKeyPress = true;

                    }
                    // Any other key pressed while the list is open closes it, and so does a
                    // committing key once the insert is done.
                    intellisense_list.Hide();
                }
            }
        }

        private void rtxt_Edit_MouseDown(object sender, MouseEventArgs e)
        {
            // The right-click point is kept for later context-menu use; any other button sets it
            // to null.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                rightclickPoint = e.Location;
            }
            else
            {
                rightclickPoint = null;
            }

            // Menus are refreshed on every click that finds a selection, and once more when a
            // selection has just gone; IsSelected records which of the two was seen last.
            if (rtxt_Edit.SelectionLength > 0)
            {
                SetMenus();
                IsSelected = true;
            }
            else if (IsSelected == true)
            {
                IsSelected = false;
                SetMenus();
            }

            // Any click in the editor closes the completion list.
            intellisense_list.Hide();
        }

        private void intellisense_list_KeyDown(object sender, KeyEventArgs e)
        {
            // The list never keeps keyboard focus: keys and selection changes hand focus back to
            // the editor so typing continues there.
            rtxt_Edit.Focus();
        }

        private void intellisense_list_DoubleClick(object sender, EventArgs e)
        {
            // A double-click sets wordMatched only for the duration of the insert, because
            // selectItem does nothing without it, and then clears it again.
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

        private void selectItem()
        {
            // Inserts the rest of the chosen entry at the caret; it runs only after a prefix match
            // or an explicit choice made with the arrows or a double-click.
            if (wordMatched == true && intellisense_list.SelectedItem != null)
            {
                int position = rtxt_Edit.SelectionStart;
                int begin = (rtxt_Edit.SelectionStart - typed.Length);
                int end = (rtxt_Edit.SelectionStart + typed.Length);

                if (end >= rtxt_Edit.Text.Length)
                    end = rtxt_Edit.Text.Length;

                string part1 = rtxt_Edit.Text.Substring(0, begin);
                string completeWord = intellisense_list.SelectedItem.ToString();
                string part2 = rtxt_Edit.Text.Substring(end, rtxt_Edit.Text.Length - end);

                // Only the part of the entry before its first space is inserted, so an entry with
                // a trailing description contributes just its first word.
                if (completeWord.IndexOf(" ") > -1)
                {
                    completeWord = completeWord.Substring(0, completeWord.IndexOf(" "));
                }

                // The chars already typed are skipped and a closing brace is added. Example: typed
                // "ti" and entry "title x" give "title", so "tle}" is inserted at the caret.
                rtxt_Edit.Text = rtxt_Edit.Text.Insert(position, completeWord.Substring(typed.Length) + "}");
                // The caret moves past the inserted text and the brace: 3 + 1 = 4 characters in
                // the example.
                rtxt_Edit.SelectionStart = position + completeWord.Substring(typed.Length).Length + 1;
            }
        }

        internal void lowerCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sfield = "";
            InputBox.ShowInputBox("Field/Subfield to process: e.g. 245$a", "Convert data to lower case", out sfield);
            // In task-recording mode the conversion is not run. Instead it is recorded through
            // pTEditor.SetTask as a tab-separated command name followed by the raw field$subfield
            // input.
            if (!bTask)
            {
                this.ProcessLowerCase(sfield);

            }
            else
            {
                //Log the request - show it on the task list
                string requeststring = "LOWERCASE" + "\t" + sfield;
                this.pTEditor.SetTask = requeststring;
            }

        }

        /// <summary>
        /// Returns false without running anything when the input is blank or has no $. bSilent
        /// hides those two messages, and IsTask hides the batch editor's own messages.
        /// </summary>
        private bool ProcessLowerCase(string sfield, bool IsTask = false, bool bSilent = false)
        {
            frmBatchEdit batchEditor = new frmBatchEdit(this);
            string temp = sfield;
            if (temp.Trim().Length == 0)
            {
                if (!bSilent)
                   cglobal.mglobal.RaiseMessage("Field/Subfield cannot be left blank");
                return false;
            }

            string field = "";
            string subfield = "";

            // Splitting on $ turns "245$a" into field "245" and subfield "a". Parts after a second
            // $ are ignored, so "245$a$b" still means subfield a.
            string[] search = temp.Split("$".ToCharArray());
            if (search.Length > 1)
            {
                field = search[0];
                subfield = search[1];
            }
            else
            {
                if (!bSilent)
                    cglobal.mglobal.RaiseMessage("Function requires a field/subfield pair.");
                return false;
            }

            // The first char, the subfield code, is written back unchanged and lcase wraps the
            // last group ($+). Example: "aHello World" becomes "a" + lcase("Hello World").
            string find = "(.)(.*)";
            string replace = @"$1lcase($+)";

            // The substitution is done by driving a new frmBatchEdit: its field, subfield, find
            // and replace boxes are filled, regex mode is turned on, and its replace handler is
            // called directly. A true return only means the replace was started, not that anything
            // matched.
            if (IsTask) batchEditor.SuppressMessages = true;

            batchEditor.cmd_Sub_Field.Text = field;
            batchEditor.txt_Sub_Subfield.Text = subfield;
            batchEditor.txt_Sub_Find.Text = find;
            batchEditor.txt_Sub_Replace.Text = replace;
            batchEditor.ck_Reg_Express.Checked = true;
            batchEditor.cmd_Sub_Replace_Click(this, new EventArgs());
            return true;
        }
        internal void upperCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {

            string sfield = "";
            InputBox.ShowInputBox("Field/Subfield to process: e.g. 245$a", "Convert data to UPPER CASE", out sfield);
            if (!bTask)
            {
                this.ProcessUpperCase(sfield);
            }
            else
            {
                //Log the request - show it on the task list
                string requeststring = "UPPERCASE" + "\t" + sfield;
                this.pTEditor.SetTask = requeststring;
            }
        }

        /// <summary>
        /// Follows the same checks and batch-editor steps as ProcessLowerCase; only the replacement
        /// differs.
        /// </summary>
        internal bool ProcessUpperCase(string sValue, bool IsTask = false, bool bSilent = false)
        {
            frmBatchEdit batchEditor = new frmBatchEdit(this);
            if (sValue.Trim().Length == 0)
            {
                if (!bSilent)
                    cglobal.mglobal.RaiseMessage("Field/Subfield cannot be left blank");
                return false;
            }

            string field = "";
            string subfield = "";
            // A value with no $, such as "245", fails the pair check below.
            string[] search = sValue.Split("$".ToCharArray());

            if (search.Length > 1)
            {
                field = search[0];
                subfield = search[1];
            }
            else
            {
                if (!bSilent)
                    cglobal.mglobal.RaiseMessage("Function requires a field/subfield pair.");
                return false;
            }
            string find = "(.)(.*)";
            // Same split as the lowercase path; ucase wraps everything after the subfield code.
            string replace = @"$1ucase($+)";

            if (IsTask) batchEditor.SuppressMessages = true;
            batchEditor.cmd_Sub_Field.Text = field;
            batchEditor.txt_Sub_Subfield.Text = subfield;
            batchEditor.txt_Sub_Find.Text = find;
            batchEditor.txt_Sub_Replace.Text = replace;
            batchEditor.ck_Reg_Express.Checked = true;
            batchEditor.cmd_Sub_Replace_Click(this, new EventArgs());

            return true;

        }
        internal void sentenceCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sfield = "";
            InputBox.ShowInputBox("Field/Subfield to process: e.g. 245$a", "Convert data to Title Case", out sfield);
            if (!bTask)
            {
                this.ProcessTitleCase(sfield);
            }
            else
            {
                //Log the request - show it on the task list
                string requeststring = "TITLECASE" + "\t" + sfield;
                this.pTEditor.SetTask = requeststring;

            }
        }

        /// <summary>
        /// Follows the same checks and batch-editor steps as the other case helpers; only the
        /// replacement differs.
        /// </summary>
        internal bool ProcessTitleCase(string sValue, bool IsTask = false, bool bSilent = false)
        {
            frmBatchEdit batchEditor = new frmBatchEdit(this);

            if (sValue.Trim().Length == 0)
            {
                if (!bSilent)
                    cglobal.mglobal.RaiseMessage("Field/Subfield cannot be left blank");
                return false;
            }

            string field = "";
            string subfield = "";
            string[] search = sValue.Split("$".ToCharArray());

            if (search.Length > 1)
            {
                field = search[0];
                subfield = search[1];
            }
            else
            {
                if (!bSilent)
                    cglobal.mglobal.RaiseMessage("Function requires a field/subfield pair.");
                return false;

            }

            // With only two groups, $2 and $+ refer to the same group, so this replacement wraps
            // the same text as the lowercase and uppercase helpers.
            string find = "(.)(.*)";
            // The subfield code is kept and titlecase wraps the rest ($2).
            string replace = @"$1titlecase($2)";

            if (IsTask) batchEditor.SuppressMessages = true;


            batchEditor.cmd_Sub_Field.Text = field;
            batchEditor.txt_Sub_Subfield.Text = subfield;
            batchEditor.txt_Sub_Find.Text = find;
            batchEditor.txt_Sub_Replace.Text = replace;
            batchEditor.ck_Reg_Express.Checked = true;
            batchEditor.cmd_Sub_Replace_Click(this, new EventArgs());

            return true;
        }

        internal void initialCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sfield = "";
            InputBox.ShowInputBox("Field/Subfield to process: e.g. 245$a", "Convert data to Initial case", out sfield);
            if (!bTask)
            {
                this.ProcessInitialCase(sfield);

            }
            else
            {
                //Log the request - show it on the task list
                string requeststring = "INITIALCASE" + "\t" + sfield;
                this.pTEditor.SetTask = requeststring;

            }
        }

        /// <summary>
        /// Same validation and batch-editor steps as the other case helpers, with a three-group
        /// pattern.
        /// </summary>
        internal bool ProcessInitialCase(string sValue, bool IsTask = false, bool bSilent = false)
        {
            frmBatchEdit batchEditor = new frmBatchEdit(this);
            if (sValue.Trim().Length == 0)
            {
                if (!bSilent)
                    cglobal.mglobal.RaiseMessage("Field/Subfield cannot be left blank");
                return false;
            }

            string field = "";
            string subfield = "";
            string[] search = sValue.Split("$".ToCharArray());

            if (search.Length > 1)
            {
                field = search[0];
                subfield = search[1];
            }
            else
            {
                if (!bSilent)
                    cglobal.mglobal.RaiseMessage("Function requires a field/subfield pair.");
                return false;
            }

            // The subfield code is kept, the next char is uppercased and the rest lowercased.
            // Example: "ahello WORLD" becomes "a", "H", "ello world". At least two chars are
            // needed for a match.
            string find = "(.)(.)(.*)";
            string replace = @"$1ucase($2)lcase($3)";

            if (IsTask) batchEditor.SuppressMessages = true;

            batchEditor.cmd_Sub_Field.Text = field;
            batchEditor.txt_Sub_Subfield.Text = subfield;
            batchEditor.txt_Sub_Find.Text = find;
            batchEditor.txt_Sub_Replace.Text = replace;
            batchEditor.ck_Reg_Express.Checked = true;
            batchEditor.cmd_Sub_Replace_Click(this, new EventArgs());
            return true;
        }

        internal void capitalizeInitialCharacterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sfield = "";
            InputBox.ShowInputBox("Field/Subfield to process: e.g. 245$a", "Capitalize the initial characters (perform no other conversions)", out sfield);
            if (!bTask)
            {
                this.ProcessInitialCharacterCase(sfield);

            }
            else
            {
                //Log the request - show it on the task list
                string requeststring = "INITIALCHARACTERCASE" + "\t" + sfield;
                this.pTEditor.SetTask = requeststring;

            }
        }

        internal bool ProcessInitialCharacterCase(string sValue, bool IsTask = false, bool bSilent = false)
        {
            frmBatchEdit batchEditor = new frmBatchEdit(this);

            if (sValue.Trim().Length == 0)
            {
                if (!bSilent)
                    cglobal.mglobal.RaiseMessage("Field/Subfield cannot be left blank");
                return false;
            }

            string field = "";
            string subfield = "";
            string[] search = sValue.Split("$".ToCharArray());

            if (search.Length > 1)
            {
                field = search[0];
                subfield = search[1];
            }
            else
            {
                if (!bSilent)
                    cglobal.mglobal.RaiseMessage("Function requires a field/subfield pair.");
                return false;
            }

            // The anchored pattern covers only the first two characters: the subfield code is kept
            // and the next char is uppercased, while the rest of the text lies outside the match
            // and keeps its case. Example: "ahello WORLD" becomes "aHello WORLD".
            string find = "(^.)(.)";
            string replace = @"$1ucase($2)";

            if (IsTask) batchEditor.SuppressMessages = true;

            batchEditor.cmd_Sub_Field.Text = field;
            batchEditor.txt_Sub_Subfield.Text = subfield;
            batchEditor.txt_Sub_Find.Text = find;
            batchEditor.txt_Sub_Replace.Text = replace;
            batchEditor.ck_Reg_Express.Checked = true;
            batchEditor.cmd_Sub_Replace_Click(this, new EventArgs());
            return true;
        }

        /// <summary>
        /// Copies each record's 245$a title, minus its non-filing characters, into a field and
        /// subfield given by the user, then reloads the result as the working copy.
        /// </summary>
        private void swapTitleToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string sValue = "";
            InputBox.ShowInputBox("Swap the 245$a (minus non-filing characters) to: e.g. 776$t", "Swap Title Data", out sValue);

            if (sValue.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Swap data cannot be left blank");
                return;
            }

            string sub_field = "";
            string sub_subfield = "";

            // The target is split like the case helpers: "776$t" gives field 776 and subfield t.
            string[] data = sValue.Split(("$".ToCharArray()));

            if (data.Length > 1)
            {
                sub_field = data[0];
                sub_subfield = data[1];
            }
            else
            {
                cglobal.mglobal.RaiseMessage("Function requires a field/subfield pair.");
                return;
            }

            string pTemp = cglobal.mglobal.GenerateTempFile();
            string pTemp1 = cglobal.mglobal.GenerateTempFile();

            //Save the file
            SaveFile(pTemp);

            // The editor is saved to pTemp first; the pass reads that file and writes the changed
            // records to pTemp1 in the same encoding.
            StreamReader r = new StreamReader(pTemp, this.pEncoding, false);
            StreamWriter w = new StreamWriter(pTemp1, false, this.pEncoding);
            string n = "";
            string rec = "";
            string title_statement = "";
            int i = 0;
            bool title_added = false;
            // Records are blocks of lines separated by blank lines. A record ends on a blank line
            // or when the line just read is the last in the file.
            while (r.Peek() > -1)
            {
                n = r.ReadLine();
                if (((n.Length == 0) || (r.Peek() == -1)))
                {
                    title_added = false;
                    if (rec.Length > 0)
                    {
                        // The title's first letter is uppercased once the record is complete.
                        // Example: "cat" becomes "Cat".
                        if (title_statement.Length > 0)
                            title_statement = title_statement[0].ToString().ToUpper() + title_statement.Substring(1);

                        // If no placeholder was planted, the record had neither the target field
                        // nor a higher numeric tag, so the new field is appended at the end as "="
                        // plus the field, two spaces, "0\", "$", the subfield and the title. A
                        // record without a 245$a still gets the field, with an empty title.
                        if ((rec.IndexOf("{me_title_subfield}") == -1) & (rec.IndexOf("{me_title}") == -1))
                        {
                            rec = rec + "=" + sub_field + "  0" + "\\" + "$" + sub_subfield + title_statement + Environment.NewLine;
                            i = i + 1;
                        }
                        // The placeholders are then filled: {me_title} becomes a whole new field
                        // line and {me_title_subfield} becomes a new subfield on the existing
                        // target field. Every occurrence is replaced, so each target field line
                        // gets the title.
                        if (rec.IndexOf("{me_title}") > -1)
                            rec = rec.Replace("{me_title}", "=" + sub_field + "  0" + "\\" + "$" + sub_subfield + title_statement);

                        if (rec.IndexOf("{me_title_subfield}") > -1)
                            rec = rec.Replace("{me_title_subfield}", "$" + sub_subfield + title_statement);
                    }

                    // Blank separators are written through as records end, which keeps the record
                    // layout; rec and title_statement are reset for the next record.
                    w.WriteLine(rec);
                    rec = "";
                    title_statement = "";
                }
                else
                {
                    if (n.StartsWith("=245"))
                    {
                        //get the 245$a and the non-filing characters
                        try
                        {
                            // Index 7 of a mnemonic line such as "=245  14$aThe cat" is the second
                            // indicator, the count of non-filing characters, here 4. A line that
                            // is too short or has a non-digit there throws, and the exception is
                            // ignored, leaving no title.
                            int iNon_Filing = Convert.ToInt32(n.Substring(7, 1));
                            if (iNon_Filing > 0)
                            {
                                string[] sfields = n.Split("$".ToCharArray());
                                foreach (string field in sfields)
                                {
                                    if (field.StartsWith("a"))
                                    {
                                        // The $a piece is "aThe cat"; skipping its code letter
                                        // plus 4 chars leaves "cat". Only the first $a is used.
                                        title_statement = field.Substring(iNon_Filing + 1);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                string[] sfields = n.Split("$".ToCharArray());
                                foreach (string field in sfields)
                                {
                                    if (field.StartsWith("a"))
                                    {
                                        title_statement = field.Substring(1);
                                        break;
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    else if (n.StartsWith("=" + sub_field))
                    {
                        // An existing target field gets a placeholder at its end, so the title is
                        // added as a new subfield there; title_added then keeps a separate field
                        // from also being inserted.
                        n = n + "{me_title_subfield}";
                        title_added = true;
                        i = i + 1;
                    }
                    else if (cglobal.mglobal.IsNumeric(n.Substring(1, 3), ""))
                    {
                        try
                        {
                            // The first line whose numeric tag is greater than the target tag gets
                            // a {me_title} placeholder on a new line after it, and title_added
                            // skips later lines of the same record. If the target tag is not
                            // numeric, Convert throws and nothing is inserted.
                            if ((title_added == false) & (Convert.ToInt32(n.Substring(1, 3)) > Convert.ToInt32(sub_field)))
                            {
                                n = n + Environment.NewLine + "{me_title}";
                                title_added = true;
                                i = i + 1;
                            }
                        }
                        catch
                        {
                        }
                    }

                    rec = rec + n + Environment.NewLine;

                }
            }

            r.Close();
            w.Close();


            // i counts inserted titles. Only when it is positive is pTemp1 loaded into the editor
            // and made both gTempSpecial and the new gModFile; the old gModFile is deleted first.
            if (i > 0)
            {
                LoadFile(pTemp1, false, false, true);
                this.gTempSpecial = pTemp1;
                SetMenus(false);
                if ((IsPreview == false) || LoadOverride == true)
                {
                    if (this.gModFile != "" && File.Exists(this.gModFile))
                        File.Delete(this.gModFile);
                    this.gModFile = pTemp1;
                }
                else
                {
                    if (this.gModFile != "" && File.Exists(this.gModFile))
                        File.Delete(this.gModFile);
                    this.gModFile = pTemp1;
                }
            }
            // The count is reported even when it is 0, in which case the editor is left unchanged.
            cglobal.mglobal.RaiseMessage(i.ToString() + " records have been processed.");
        }

        /// <summary>
        /// Lists records that lack a field, or, with the limiter, records that have the field but
        /// lack a given subfield, in a results window whose rows carry each record's number.
        /// </summary>
        private void findRecordsMissingFieldToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string sfield = "";
            DialogResult response = InputBox.ShowInputBox("Find Records Missing Field or Field/Subfield Combination: e.g. 245$h", "Find Records Missing Fields", out sfield);
            
            if (sfield.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Field data cannot be left blank");
                return;
            }

            string field = "";
            string subfield = "";

            string[] data = sfield.Split(("$".ToCharArray()));

            // Without a $, the whole input is the field and no subfield is checked.
            if (data.Length > 1)
            {
                field = data[0];
                subfield = data[1];
            }
            else
            {
                field = data[0];
                subfield = "";
            }

            bool bLimit = false;
            // The limiter question is asked only when a subfield was given. Answering No means
            // only records with no such field at all are listed, whatever the subfield.
            if (sfield.IndexOf("$") > -1)
            {
                if (MessageBox.Show("Should this operation limit the results to just records that have a field: " + field + " but are missing a subfield: " + subfield, "Find Missing Field Limiter", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    bLimit = true;
            }

            string sValue = "";
            //Get the Current Title Field;
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "title_tag", "245$a", ref sValue);

            // The title tag setting defaults to "245$a" and only its first three chars, the tag,
            // are kept; a value too short to cut falls back to 245.
            string stitlefield = sValue;

            if (stitlefield.IndexOf("$") > -1)
            {
                try
                {
                    stitlefield = stitlefield.Substring(0, 3);
                }
                catch
                {
                    stitlefield = "245";
                }
            }

            string pTemp = cglobal.mglobal.GenerateTempFile();
            string pTemp1 = cglobal.mglobal.GenerateTempFile();

            //Save the file
            SaveFile(pTemp, false, false);

            StreamReader r = new StreamReader(pTemp, this.pEncoding, false);
            StreamWriter w = new StreamWriter(pTemp1, false, this.pEncoding);
            string n = "";
            string rec = "";
            string titlefield = "";
            int x = 0;
            bool sfFound = false;
            bool bHasSubField = false;
            bool atLeastOne = false;


            frmFindAllResults fr = new frmFindAllResults(this);

            // For each record, sfFound says the field appeared, bHasSubField says one of its lines
            // contained $ plus the subfield, and titlefield holds the title line for display.
            while (r.Peek() > -1)
            {
                n = r.ReadLine();
                if ((n.Length == 0) || r.Peek() == -1)
                {
                    if (rec.Length > 0)
                    {
                        // Without bLimit, a record is listed only when the field is absent. With
                        // bLimit, it is listed only when the field is present but none of its
                        // lines holds the subfield. Example: asking for 245$h with the limiter
                        // lists a record whose 245 reads "=245  10$aTitle".
                        if (sfFound == false)
                        {
                            // A record with no title line is shown by its leader line instead.
                            if (titlefield.Length == 0)
                                titlefield = rec;

                            if (bLimit == false)
                            {
                                ListViewItem item = new ListViewItem();
                                ListViewItem.ListViewSubItem sItem = new ListViewItem.ListViewSubItem();

                                item.Text = titlefield;
                                sItem.Text = "Jump to Record #: " + x.ToString();
                                // The subitem's text and Name both carry the one-based record
                                // number x.
                                sItem.Name = x.ToString();
                                item.SubItems.Add(sItem);
                                fr.lstresults.Items.Add(item);
                                atLeastOne = true;
                            }
                        }
                        else if (sfFound == true && bLimit == true && bHasSubField == false)
                        {
                            if (titlefield.Length == 0)
                                titlefield = rec;

                            ListViewItem item = new ListViewItem();
                            ListViewItem.ListViewSubItem sItem = new ListViewItem.ListViewSubItem();

                            item.Text = titlefield;
                            sItem.Text = "Jump to Record #: " + x.ToString();
                            sItem.Name = x.ToString();
                            item.SubItems.Add(sItem);
                            fr.lstresults.Items.Add(item);
                            atLeastOne = true;
                        }
                        rec = "";
                        sfFound = false;
                        bHasSubField = false;
                        titlefield = "";
                    }
                }
                else
                {
                    // A leader line, =LDR in any case or =000, starts a new record, so x is the
                    // record's one-based number. A block with no leader leaves rec empty and is
                    // never reported.
                    if ((n.ToLower().StartsWith("=ldr")) || (n.StartsWith("=000")))
                    {
                        rec = n;
                        x++;
                    }
                    if (n.StartsWith("=" + stitlefield))
                        titlefield = n;

                    if (n.StartsWith("=" + field))
                    {
                        if (subfield != "")
                        {
                            sfFound = true;
                            // Any occurrence of $ plus the code anywhere in the line counts as
                            // having the subfield.
                            if (n.IndexOf("$" + subfield) > -1)
                                bHasSubField = true;
                        }
                        else
                        {
                            sfFound = true;
                        }
                    }
                }
            }

            r.Close();
            w.Close();

            // The results label's {search_string} and {#} slots are filled with the field and the
            // number of hits, and the window opens modeless only when something was found.
            fr.lb_result_num.Text = fr.lb_result_num.Text.Replace("{search_string}", field).Replace("{#}", fr.lstresults.Items.Count.ToString());
            if (atLeastOne == true)
             fr.Show();
            else
                cglobal.mglobal.RaiseMessage("No items found.");
        }

        private void z3950UpdateHoldingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Zoom.Net.YazSharp.ConnectionExtended c = new Zoom.Net.YazSharp.ConnectionExtended("zcat.oclc.org", 210);
                c.Username = "<username>";
                c.Password = "<password>";
                c.DatabaseName = "oclc_oluc_holdings";
                Zoom.Net.IPackage p = c.Package("DatabaseUpdate");
                p.Options["action"] = "elementUpdate";
                p.Options["suppliedRecords"] = "ocn729160477";
                p.Send();
                MessageBox.Show("Holdings have been set.");
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString());
            }
        }

        private void mnuToolsRDAHelpers_Click(object sender, EventArgs e)
        {
            // The frmRDA window is given this editor as pCaller and shown modeless.
            frmRDA fR = new frmRDA();
            fR.pCaller = this;
            fR.Show();
        }
    }
}
