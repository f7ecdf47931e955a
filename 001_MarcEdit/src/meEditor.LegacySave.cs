/*
 * Holds part of the MARC editor form's behaviour: a routine that rebuilds the saved file from the
 * editor's page map, plus handlers for editing menus, keystroke tracking, the gutter numbers,
 * current-line highlighting, input-language changes and transliteration. The save routine walks
 * File_Positions in order. It takes each page either from its edited temp file named in Page_Table
 * or from its byte range in the source file, normalizes each chunk and appends it to one new temp
 * file, which finally replaces the target name. Several menu commands share a pattern: save the
 * editor to a temp file, run one record operation on it, then either hand both files to
 * UpdateEditor or delete them. The gutter methods keep LineNumberTextBox in step with rtxt_Edit,
 * rebuilding its numbers whenever scrolling, resizing, a font change or caret movement may have
 * changed the visible lines.
 */
using System;
using System.Security.Cryptography;
using System.Drawing;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using Interfaces;







namespace MarcEdit
{
    public partial class meEditor : Form, IHost
    {
        #region Test Code

        /// <summary>
        /// Writes the whole document to sfilename. Page_Table maps a page index, as a decimal
        /// string, to the path of a temp file holding that page's edited text; a null entry means
        /// the page exists only in ssource. File_Positions gives each page's start and end byte
        /// offsets in ssource. When Page_Table is empty, the source is normalized straight into the
        /// target, or nothing happens if both names are equal. Page_Table is cleared at the end, so
        /// the temp files it named are not looked up again.
        /// </summary>
        private void Consolidate_TempFiles_Legacy(string ssource, string sfilename, int recs_per_page)
        {
            // These newline bytes are used for the tail check on each chunk and as padding. They
            // are built through code page 1252, so each character becomes one raw byte: two bytes
            // on Windows.
            byte[] crlf = Encoding.GetEncoding(1252).GetBytes(Environment.NewLine);

            if (Page_Table.Count > 0)
            {
                //Start the normalization process
                string cfile = cglobal.mglobal.GenerateTempFile("");
                // The source is only read, through Seek and Read, for pages that have no temp
                // file. Output goes to a fresh temp file, so the target is not touched until the
                // whole file is assembled.
                var sfile = new FileStream(ssource, FileMode.Open, FileAccess.Read);
                var tfile = new FileStream(cfile, FileMode.Create, FileAccess.ReadWrite);

                byte[] bArray;
                int bLen = 0;
                // ePosition is the start and sPosition the end of the source byte range copied
                // next; -1 marks that no range is open.
                long sPosition = 0;
                long ePosition = -1;
                bool bWrite = false;

                // Index of the last page, used to tell the final pass apart from the others.
                int max_length = File_Positions.Count - 1;
                for (int i = 0; i < File_Positions.Count; i++)
                {
                    // File_Positions holds untyped items, so each one is cast here; any item that
                    // is not a Page_Positions would throw.
                    Page_Positions pp = (Page_Positions)File_Positions[i];

                    // Opens a new range at this page's start when none is pending.
                    if (ePosition == -1)
                    {
                        ePosition = pp.start_position;
                    }

                    //Have to get a page_table that has a complication of records.  First, modify the table so it prints out by record targets.

                    //The long to the short of it is I have to deal with page totals that are consolidated.
                    if (Page_Table[(i + 1).ToString()] == null && i != max_length)
                    {
                        // The next page has no temp file and this is not the last page. The range
                        // would be extended to this page's end, and a write is requested once it
                        // spans 50,000,000 bytes or more.
                        sPosition = pp.end_position;

                        if (sPosition - ePosition >= 50000000L)
                        {
                            bWrite = true;
                        }
                    }
                    else if (i == max_length)
                    {
                        // On the last page the range is closed here.
                        sPosition = pp.end_position;

                        bWrite = true;
                    }

                    // Whatever the branches above set, these two lines end the range at this
                    // page's end and request a write on every pass, so each page is written on its
                    // own. Example: a page at offsets 1000 to 1500 with no temp file is read as
                    // 500 bytes in the bWrite branch.
                    sPosition = pp.end_position;
                    bWrite = true;

                    // An edited page takes priority: its temp file is written in place of the
                    // page's bytes from ssource, which are never read.
                    if (Page_Table[i.ToString()] != null)
                    {
                        // Dropping the open range here means the next pass starts a new range from
                        // the next page's own start.
                        ePosition = -1;
                        sPosition = -1;

                        //We have a temp file.  We need to bring it into memory, do the normalization, and then write it to disk.
                        var TmpFile = new FileStream((string)Page_Table[i.ToString()], FileMode.Open, FileAccess.Read);
                        // Read takes an int count, so the length is cast; the page is read in one
                        // call, and bLen keeps the count actually returned.
                        bArray = new byte[TmpFile.Length];

                        bLen = TmpFile.Read(bArray, 0, (int)(TmpFile.Length));
                        TmpFile.Close();

                        //Remove the temp file
                        try
                        {
                            // The temp file is deleted as soon as it has been read. A failed
                            // delete is ignored, so the save continues and the file stays on disk.
                            File.Delete((string)Page_Table[i.ToString()]);
                        }
                        catch { }

                        // WrapNormalization receives the editor encoding and the byte count
                        // actually read; the bytes it returns are what goes to the output.
                        byte[] b = bArray.WrapNormalization(this.pEncoding, bLen);
                        tfile.Write(b, 0, b.Length);

                        try
                        {
                            // Only chunks longer than crlf.Length + 1 bytes (4 or more with a
                            // two-byte newline) are checked; shorter chunks get no padding. Any
                            // exception in the check is swallowed, and the chunk already written
                            // stays.
                            if (b.Length > (crlf.Length + 1))
                            {
                                // With the Windows newline "\r\n" (2 bytes), this decodes the last
                                // 3 bytes of the chunk as code page 1252. For each of those
                                // characters that is neither 0x0A nor 0x0D, one newline sequence
                                // is written after the chunk.
                                string ck = Encoding.GetEncoding(1252).GetString(b, b.Length - (crlf.Length + 1), crlf.Length + 1);

                                // Example: a chunk ending in "x\r\n" gets one newline after it,
                                // and a chunk ending in "xyz" gets three.
                                for (int x = 0; x < ck.Length; x++)
                                {
                                    switch (ck[x])
                                    {
                                        case (char)0x0A:
                                            break;
                                        case (char)0x0D:
                                            break;
                                        default:
                                            tfile.Write(crlf, 0, crlf.Length);
                                            break;
                                    }
                                }
                            }
                        }
                        catch { }

                        // The output is flushed after each edited page, before the next page is
                        // processed.
                        tfile.Flush();
                    }
                    else if (bWrite)
                    {
                        // Page with no temp file: copies source bytes from ePosition up to, but
                        // not including, sPosition.
                        sfile.Seek(ePosition, SeekOrigin.Begin);

                        // The array is sized to the range. bLen keeps what Read actually returned,
                        // and only that count is passed on to normalization.
                        bArray = new byte[sPosition - ePosition];

                        bLen = sfile.Read(bArray, 0, bArray.Length);

                        // Uses the same normalization and tail padding as the edited-page branch,
                        // so both kinds of chunk are handled alike.
                        byte[] b = bArray.WrapNormalization(this.pEncoding, bLen);

                        tfile.Write(b, 0, b.Length);

                        try
                        {
                            if (b.Length > (crlf.Length + 1))
                            {
                                // Same three-byte tail check as in the edited-page branch above.
                                string ck = Encoding.GetEncoding(1252).GetString(b, b.Length - (crlf.Length + 1), crlf.Length + 1);

                                for (int x = 0; x < ck.Length; x++)
                                {
                                    switch (ck[x])
                                    {
                                        case (char)0x0A:
                                            break;
                                        case (char)0x0D:
                                            break;
                                        default:
                                            tfile.Write(crlf, 0, crlf.Length);
                                            break;
                                    }
                                }
                            }
                        }
                        catch { }

                        tfile.Flush();

                        //Reset
                        ePosition = -1;
                        // Closes the range so that the next pass reopens it at the next page's
                        // start.
                        sPosition = -1;
                    }

                    // bWrite is cleared at the end of every pass, so each write request applies to
                    // one pass only.
                    bWrite = false;
                }

                // Both streams are closed before the temp file is moved, so that the output file
                // is released.
                tfile.Close();
                sfile.Close();

                //Move the temp file to the output filename
                if (File.Exists(sfilename))
                {
                    // An existing target is deleted and the temp file moved onto its name. If
                    // either step fails, the temp file is copied over the target with overwrite
                    // and then removed; a failed removal is ignored.
                    try
                    {
                        File.Delete(sfilename);
                        File.Move(cfile, sfilename);
                    }
                    catch
                    {
                        File.Copy(cfile, sfilename, true);
                        try { File.Delete(cfile); }
                        catch { }
                    }
                }
                else
                {
                    try
                    {
                        // No target exists yet: a move is tried first, with the same
                        // copy-then-delete fallback if it fails.
                        File.Move(cfile, sfilename);
                    }
                    catch
                    {
                        File.Copy(cfile, sfilename, true);
                        try { File.Delete(cfile); }
                        catch { }
                    }
                }


                // Clears the entries for edited pages; their temp files were read and deleted
                // above.
                Page_Table.Clear();
            }
            else
            {
                // With no edited pages, the source is normalized straight into the target. When
                // both names match, nothing is written.
                if (ssource != sfilename)
                    ssource.NormalizeFile(sfilename, pEncoding);
            }
        }

        #endregion

        #region EditingMenuItems

        /// <summary>
        /// Both control-field handlers route to EditControlField and differ only in the mode string
        /// they pass.
        /// </summary>
        private void toolStripMenuItem57_Click(object sender, EventArgs e)
        {
            EditControlField("006Edit");
        }

        private void toolStripMenuItem58_Click(object sender, EventArgs e)
        {
            EditControlField("008Edit");
        }



        #endregion

        #region KeyPressEvents

        /// <summary>
        /// Sets bool_manual_edit for keys that may change the text. Alt and Control combinations
        /// are dropped first, so shortcuts never mark the document as edited. Escape, the paging
        /// keys and the arrow keys fall through without marking it.
        /// </summary>
        private void rtxt_Edit_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Alt || e.Control) { return; }

            if (e.Modifiers == Keys.Alt || e.Modifiers == Keys.Control)
            {
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    {
                        break;
                    }

                case Keys.PageDown:
                case Keys.PageUp:
                case Keys.Up:
                case Keys.Left:
                case Keys.Down:
                case Keys.Right:
                    {
                        break;
                    }
                // Every other key lands here, including Delete, Backspace, Enter and a lone Shift
                // press, and marks the text as edited.
                default:
                    {
                        //We allow edits... This would be edits.
                        bool_manual_edit = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Marks the text as edited for typed characters. Control characters such as backspace are
        /// skipped here; letters, digits, punctuation, separators, symbols and whitespace set
        /// bool_manual_edit.
        /// </summary>
        private void rtxt_Edit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                if (char.IsLetterOrDigit(e.KeyChar) || char.IsPunctuation(e.KeyChar) || char.IsSeparator(e.KeyChar) || char.IsSymbol(e.KeyChar) || char.IsWhiteSpace(e.KeyChar))
                {
                    bool_manual_edit = true;
                }
            }
        }

        #endregion

        #region ToolBar
        /// <summary>
        /// When bTask is set, the command is only recorded: the task name goes to pTEditor.SetTask
        /// and no text changes. Otherwise the editor is saved to a temp file, and
        /// ReplaceNRCNotations writes a converted copy and reports through worked whether it
        /// succeeded.
        /// </summary>
        internal void replaceHTMLEntitiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bTask)
            {
                string str_task = "REPLACEHTMLENTITIES";
                pTEditor.SetTask = str_task;
                return;
            }

            string ssource = "";

            // The editor is saved first, so the replacement also covers edits that have not been
            // saved yet.
            ssource = cglobal.mglobal.GenerateTempFile("");
            this.SaveFile(ssource);

            var mEdit = cglobal.mglobal.CreateMEditObject(null);

            mEdit.FileEncoding = this.pEncoding;

            string tempfile = "";
            int error_line = 0;
            bool worked = false;

            // error_line is filled by the call but not used further here.
            tempfile = mEdit.ReplaceNRCNotations(ssource, ref worked, ref error_line);

            // Only a run that worked and returned a file path updates the editor. Every other
            // outcome deletes ssource, and the result file too if one was returned.
            if (worked && tempfile.Length > 0)
            {
                cglobal.mglobal.UpdateEditor(this, ssource, tempfile, 1);
            }
            else
            {
                if (tempfile.Length > 0)
                {
                    File.Delete(tempfile);
                    File.Delete(ssource);
                }
                else
                {
                    File.Delete(ssource);
                }
            }

            // The message depends only on worked, so a run that worked without returning a file
            // still reports replaced entities.
            if (worked)
            {
                cglobal.mglobal.RaiseMessage("HTML Entities in the following formats: &#[0-9];,&#x[0-9A-Z];&entity; have been replaced.");
            }
            else
            {
                cglobal.mglobal.RaiseMessage("No entities were identified so no changes were made.");
            }
        }




          
        #endregion


        /// <summary>
        /// The report window is shown modeless, with this editor as its caller, so the editor stays
        /// usable. The PowerShell window below is opened modally instead.
        /// </summary>
        private void mnuReportsCustom_Click(object sender, EventArgs e)
        {
            frmCustomReport custReport = new frmCustomReport();
            custReport.pCaller = this;
            custReport.Show();
        }

        private void MnuAutomationPowershell_Click(object sender, EventArgs e)
        {
            frmRunPowerShellScript fPower = new frmRunPowerShellScript();
            fPower.pCaller = this;
            fPower.ShowDialog();
        }



        private void mnuEditDeleteRecord_Click(object sender, EventArgs e)
        {

        }

        #region recoverPreviousVersion

        private void recoverPreviousVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        #endregion

        private void meEditor_Paint(object sender, PaintEventArgs e)
        {

        }



        private void rtxt_Edit_KeyUp_1(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Asks for an LDR line, prefilled with a generic one, and adds it to records through
        /// LDR_AddField. An empty or cancelled reply stops before anything is saved.
        /// </summary>
        private void toolStripMenuItem59_Click(object sender, EventArgs e)
        {

            string txt = "";
            InputBox.ShowInputBox("Generic LDR to be inserted: =LDR  00000nam  2200000   45e0", "Insert Missing LDRs", out txt, "=LDR  00000nam  2200000   45e0");

            if (string.IsNullOrEmpty(txt))
            {
                cglobal.mglobal.RaiseMessage("Operation has been cancelled");
                return;
            }

            string ssource = cglobal.mglobal.GenerateTempFile("");
            this.SaveFile(ssource);

            int records_changed = 0;

            // LDR_AddField takes the temp path by ref and counts the records it changed; the path
            // it returns holds the changed copy.
            string tempfile = cglobal.mglobal.CreateMEditObject(this.pEncoding).LDR_AddField(ref ssource, ref txt, ref records_changed);
            // UpdateEditor gets the files only when at least one record changed. Otherwise the
            // temp files are deleted and the editor is left as it was. The completion message
            // shows in both cases.
            if (records_changed > 0 && ssource.Length > 0)
            {
                cglobal.mglobal.UpdateEditor(this, ssource, tempfile, 1);
            }
            else
            {
                if (tempfile.Length > 0)
                {
                    File.Delete(ssource);
                    File.Delete(tempfile);
                }
                else
                {
                    File.Delete(ssource);
                }
            }


            //Show that we're done.
            cglobal.mglobal.RaiseMessage("Process has completed.");
        }

        #region LineNumbers
        /// <summary>
        /// Toggles the gutter and stores the choice as showlinenumbers "1" or "0". Turning it on
        /// with an empty editor only checks the menu and sets bShowLines: the setting is not saved
        /// and the gutter is not shown.
        /// </summary>
        private void mnuShowLineNumbers_Click(object sender, EventArgs e)
        {
            if (mnuShowLineNumbers.Checked == true)
            {
                bShowLines = false;
                mnuShowLineNumbers.Checked = false;
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "showlinenumbers", "0");

                ShowLineNumbers(false);
            }
            else
            {
                bShowLines = true;
                mnuShowLineNumbers.Checked = true;

                if (rtxt_Edit.TextLength > 0)
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "showlinenumbers", "1");
                    ShowLineNumbers(true);
                }
            }
        }

        internal void AddLineNumbers(RichTextBox box)
        {
            Point pt = new Point(0, 0);
            int First_Index = box.GetCharIndexFromPosition(pt);
            int First_Line = box.GetLineFromCharIndex(First_Index);


            // The form's client size, not the box's own size, marks the bottom-right point; a
            // point past the text maps to the nearest character.
            pt.X = this.ClientRectangle.Width;
            pt.Y = this.ClientRectangle.Height;

            int Last_Index = box.GetCharIndexFromPosition(pt);
            int Last_Line = box.GetLineFromCharIndex(Last_Index);

            LineNumberTextBox.SelectionAlignment = HorizontalAlignment.Center;
            LineNumberTextBox.Text = "";

            for (int i = First_Line; i <= Last_Line + 2; i++)
            {
                // Each number is appended to Text in turn, so the gutter text is rebuilt once per
                // visible line.
                LineNumberTextBox.Text += (i + 1) + "\n";
            }
        }

        /// <summary>
        /// Computes the gutter width in pixels from the line count and the font size truncated to
        /// an int. Example: 150 lines at a size of 9 give 30 + 9 = 39. The starting value 25 is
        /// always replaced by one of the branches.
        /// </summary>
        public int getWidth(RichTextBox box)
        {
            int width = 25;

            int lines = box.Lines.Length;

            if (lines <= 99)
            {
                width = 20 + (int)box.Font.Size;
            }
            else if (lines <= 999)
            {
                width = 30 + (int)box.Font.Size;
            }
            else
            {
                width = 50 + (int)box.Font.Size;
            }

            return width;
        }

        private void mnuShowLineNumbers_CheckedChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Hiding the gutter gives the editor the whole form width minus one scrollbar width.
        /// Showing it sizes the gutter first, then places the editor just past the gutter's right
        /// edge and margin. getWidth must therefore run before the editor is moved.
        /// </summary>
        private void ShowLineNumbers(bool bshow)
        {
            if (bshow == false)
            {
                LineNumberTextBox.Visible = false;

                rtxt_Edit.Left = 0;
                rtxt_Edit.Width = this.Width - SystemInformation.VerticalScrollBarWidth;
            }
            else
            {


                LineNumberTextBox.Width = getWidth(rtxt_Edit);

                rtxt_Edit.Left = LineNumberTextBox.Right + LineNumberTextBox.RightMargin;
                rtxt_Edit.Width = this.Width - (rtxt_Edit.Left + SystemInformation.VerticalScrollBarWidth);
                // The gutter's height follows the editor's height so the numbers line up with the
                // visible rows.
                LineNumberTextBox.Height = rtxt_Edit.Height;

                LineNumberTextBox.Visible = true;
                AddLineNumbers(rtxt_Edit);

            }
        }

        /// <summary>
        /// Paints the caret's line with a pale background and clears the line painted before, which
        /// is tracked in plastLine. The selection is moved to do the painting and then put back, so
        /// the caret and the user's selection end where they started.
        /// </summary>
        private void HighlightCurrentLine(RichTextBox rtb)
        {

            int Old_Start = rtb.SelectionStart;
            int Old_Len = rtb.SelectionLength;

            int start = rtb.GetFirstCharIndexOfCurrentLine();
            int First_Line = rtb.GetLineFromCharIndex(start);
            // The start of the next line marks the end of this one. On the last line there is no
            // next line and -1 comes back, so the text length is used instead.
            int SelectionEnd = rtb.GetFirstCharIndexFromLine(First_Line + 1);

            if (SelectionEnd == -1)
                SelectionEnd = rtb.TextLength;

            //Reset the last line
            if (First_Line != plastLine)
            {
                // The old line is repainted with the window colour before the new one is painted,
                // so only one line stays highlighted; plastLine then moves to the current line.
                int last_start = rtb.GetFirstCharIndexFromLine(plastLine);
                int last_SelEnd = rtb.GetFirstCharIndexFromLine(plastLine + 1);

                if (last_SelEnd == -1)
                    last_SelEnd = rtb.TextLength;

                rtb.SelectionStart = last_start;
                rtb.SelectionLength = last_SelEnd - last_start;
                rtb.SelectionBackColor = System.Drawing.SystemColors.Window;

                plastLine = First_Line;
            }

            rtb.SelectionStart = start;
            rtb.SelectionLength = SelectionEnd - start;

            // An empty line has a selection length of zero and is not painted.
            if (rtb.SelectionLength > 0)
            {
                rtb.SelectionBackColor = System.Drawing.Color.PaleTurquoise;
            }

            rtb.SelectionStart = Old_Start;
            rtb.SelectionLength = Old_Len;
        }


        /// <summary>
        /// With the gutter on, renumbers only when the caret's client X is exactly 1, rather than
        /// on every selection change.
        /// </summary>
        private void rtxt_Edit_SelectionChanged_1(object sender, EventArgs e)
        {
            if (mnuShowLineNumbers.Checked == true)
            {
                if (rtxt_Edit.GetPositionFromCharIndex(rtxt_Edit.SelectionStart).X == 1)
                {
                    AddLineNumbers(rtxt_Edit);
                }
            }
        }

        /// <summary>
        /// Clears and refills the gutter after each scroll, then invalidates it so the new numbers
        /// are painted.
        /// </summary>
        private void rtxt_Edit_VScroll(object sender, EventArgs e)
        {
            if (mnuShowLineNumbers.Checked == true)
            {
                LineNumberTextBox.Text = "";
                AddLineNumbers(rtxt_Edit);
                LineNumberTextBox.Invalidate();

            }
        }

        /// <summary>
        /// The gutter takes the editor's font so the numbers share its line height. The numbers are
        /// rebuilt here even when the gutter is hidden.
        /// </summary>
        private void rtxt_Edit_FontChanged(object sender, EventArgs e)
        {
            LineNumberTextBox.Font = rtxt_Edit.Font;
            rtxt_Edit.Select();

            AddLineNumbers(rtxt_Edit);
        }

        /// <summary>
        /// A click on the gutter sends focus back to the editor and clears any selection in the
        /// gutter.
        /// </summary>
        private void LineNumberTextBox_MouseDown(object sender, MouseEventArgs e)
        {
            rtxt_Edit.Select();
            LineNumberTextBox.DeselectAll();
        }
        #endregion Linenumbers

        /// <summary>
        /// Resizing changes how many lines fit, so the gutter is refilled while it is shown.
        /// </summary>
        private void meEditor_Resize_1(object sender, EventArgs e)
        {
            if (mnuShowLineNumbers.Checked == true)
            {
                AddLineNumbers(rtxt_Edit);
            }
        }

        private void rtxt_Edit_ImeModeChanged_1(object sender, EventArgs e)
        {

        }

        #region IME



        /// <summary>
        /// Turns current-line highlighting off for any keyboard layout whose trimmed, lower-cased
        /// name is not "us". Back on "us", highlighting is turned on again only if it is off and
        /// g_bDoHighlight is true.
        /// </summary>
        private void rtxt_Edit_ImeChange(object sender, EventArgs e)
        {
            if (InputLanguage.CurrentInputLanguage.LayoutName.ToLower().Trim() != "us")
            {
                rtxt_Edit.ShouldHighlightLine = false;
            }
            else
            {
                if (!rtxt_Edit.ShouldHighlightLine && this.g_bDoHighlight == true)
                {
                    rtxt_Edit.ShouldHighlightLine = true;
                }
            }
        }



        #endregion

        #region Transliteration


        /// <summary>
        /// Passes the original sender through, so the name test in
        /// fromRussianToolStripMenuItem1_Click compares this item's name.
        /// </summary>
        private void fromRussianToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.fromRussianToolStripMenuItem1_Click(sender, new System.EventArgs());
        }

        private void toRussianToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.toRussianToolStripMenuItem1_Click(sender, new System.EventArgs());
        }


        /// <summary>
        /// Picks the text to convert: the selection if there is one, otherwise the whole line under
        /// the last right-click point, or under the caret when no point was recorded. An empty
        /// editor opens a blank transliteration window with gIndex -1 and stops.
        /// </summary>
        private void fromRussianToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            int lineIndex = -1;
            string txt = "";

            if (rtxt_Edit.TextLength > 0)
            {
                if (rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        // The right-click point is turned into a character index, and that index
                        // into its line.
                        lineIndex = rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        lineIndex = rtxt_Edit.GetLineFromCharIndex(lineIndex);
                    }
                    else
                    {
                        lineIndex = rtxt_Edit.GetLineFromCharIndex(rtxt_Edit.SelectionStart);
                    }

                    txt = rtxt_Edit.Lines[lineIndex];
                }
                else
                {
                    txt = rtxt_Edit.SelectedText;
                }

            }
            else
            {
                frmTransliterate frm_trans = new frmTransliterate();
                frm_trans.gTranType = frmTransliterate.Transliterate_Type.russian2latin;
                frm_trans.gIndex = lineIndex;
                frm_trans.gEditor = this;
                frm_trans.Show();
                return;
            }

            // The clipboard path runs only when the sender is a ToolStripMenuItem named exactly as
            // in the literal. Any other sender opens the transliteration window with the text and
            // its line index preloaded; gIndex stays -1 when the text came from a selection.
            if (sender.GetType() == typeof(ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "fromRussianToolStripMenuItem")
            {
                meTransliterate.clsRussian lib = new meTransliterate.clsRussian();
                string result = lib.Russian2Transliterated(txt);
                // Trailing CR and LF characters are removed, so a selection ending in a newline
                // does not copy one.
                result = result.TrimEnd("\n\r".ToCharArray());

                // Clipboard.SetText rejects an empty string, so an empty result shows a message
                // instead.
                if (!string.IsNullOrEmpty(result))
                {
                    Clipboard.SetText(result);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate frm_trans = new frmTransliterate();
                frm_trans.gTranType = frmTransliterate.Transliterate_Type.russian2latin;
                frm_trans.gIndex = lineIndex;
                frm_trans.gEditor = this;
                frm_trans.gLine = txt;
                // The text is stored in gLine and also shown in the window's source box, followed
                // by a newline.
                frm_trans.txtSource.AppendText(txt + Environment.NewLine);
                frm_trans.Show();
            }
        }

        /// <summary>
        /// Uses the same text choice and routing as fromRussianToolStripMenuItem1_Click, converting
        /// in the other direction.
        /// </summary>
        private void toRussianToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            int lineIndex = -1;
            string txt = "";

            if (rtxt_Edit.TextLength > 0)
            {
                if (rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        lineIndex = rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        lineIndex = rtxt_Edit.GetLineFromCharIndex(lineIndex);
                    }
                    else
                    {
                        lineIndex = rtxt_Edit.GetLineFromCharIndex(rtxt_Edit.SelectionStart);
                    }

                    txt = rtxt_Edit.Lines[lineIndex];
                }
                else
                {
                    txt = rtxt_Edit.SelectedText;
                }

            }
            else
            {
                frmTransliterate frm_trans = new frmTransliterate();
                frm_trans.gTranType = frmTransliterate.Transliterate_Type.latin2russion;
                frm_trans.gIndex = lineIndex;
                frm_trans.gEditor = this;
                frm_trans.Show();
                return;
            }

            if (sender.GetType() == typeof(ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "toRussianToolStripMenuItem")
            {
                // Example: "=245  10$aVoina" keeps "=245  10" and "$a" unchanged and passes only
                // "Voina" to Transliterated2Russian. Indicators are kept only when a "$" follows
                // them directly; a line such as "=008  ..." keeps only "=008  ".
                meTransliterate.clsRussian lib = new meTransliterate.clsRussian();
                // Tags, indicators and subfield codes stay as they are; only the data is converted.
                string result = System.Text.RegularExpressions.Regex.Replace(txt, @"(^=\w{3}  (..(?=\$))?|\$.)|[^$\r\n]+",
                    m => m.Groups[1].Success ? m.Value : lib.Transliterated2Russian(m.Value), System.Text.RegularExpressions.RegexOptions.Multiline);
                result = result.TrimEnd("\n\r".ToCharArray());

                if (!string.IsNullOrEmpty(result))
                {
                    Clipboard.SetText(result);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate frm_trans = new frmTransliterate();
                frm_trans.gTranType = frmTransliterate.Transliterate_Type.latin2russion;
                frm_trans.gIndex = lineIndex;
                frm_trans.gEditor = this;
                frm_trans.gLine = txt;
                frm_trans.txtSource.AppendText(txt + Environment.NewLine);
                frm_trans.Show();
            }
        }




        /// <summary>
        /// Uses the same text choice, clipboard path and window fallback as the Russian handlers,
        /// with clsBulgarian. The clipboard path runs only for the item named
        /// fromBulgarianToolStripMenuItem1.
        /// </summary>
        private void fromBulgarianToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            int lineIndex = -1;
            string txt = "";

            if (rtxt_Edit.TextLength > 0)
            {
                if (rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        lineIndex = rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        lineIndex = rtxt_Edit.GetLineFromCharIndex(lineIndex);
                    }
                    else
                    {
                        lineIndex = rtxt_Edit.GetLineFromCharIndex(rtxt_Edit.SelectionStart);
                    }

                    txt = rtxt_Edit.Lines[lineIndex];
                }
                else
                {
                    txt = rtxt_Edit.SelectedText;
                }

            }
            else
            {
                frmTransliterate frm_trans = new frmTransliterate();
                frm_trans.gTranType = frmTransliterate.Transliterate_Type.bulgarian2latin;
                frm_trans.gIndex = lineIndex;
                frm_trans.gEditor = this;
                frm_trans.Show();
                return;
            }

            if (sender.GetType() == typeof(ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "fromBulgarianToolStripMenuItem1")
            {
                meTransliterate.clsBulgarian lib = new meTransliterate.clsBulgarian();
                string result = lib.Bulgarian2Transliterated(txt);
                result = result.TrimEnd("\n\r".ToCharArray());

                if (!string.IsNullOrEmpty(result))
                {
                    Clipboard.SetText(result);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate frm_trans = new frmTransliterate();
                frm_trans.gTranType = frmTransliterate.Transliterate_Type.bulgarian2latin;
                frm_trans.gIndex = lineIndex;
                frm_trans.gEditor = this;
                frm_trans.gLine = txt;
                frm_trans.txtSource.AppendText(txt + Environment.NewLine);
                frm_trans.Show();
            }

        }

        /// <summary>
        /// Latin-to-Bulgarian counterpart of the handler above; the clipboard path runs only for
        /// the item named toBulgarianToolStripMenuItem1.
        /// </summary>
        private void toBulgarianToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            int lineIndex = -1;
            string txt = "";

            if (rtxt_Edit.TextLength > 0)
            {
                if (rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        lineIndex = rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        lineIndex = rtxt_Edit.GetLineFromCharIndex(lineIndex);
                    }
                    else
                    {
                        lineIndex = rtxt_Edit.GetLineFromCharIndex(rtxt_Edit.SelectionStart);
                    }

                    txt = rtxt_Edit.Lines[lineIndex];
                }
                else
                {
                    txt = rtxt_Edit.SelectedText;
                }

            }
            else
            {
                frmTransliterate frm_trans = new frmTransliterate();
                frm_trans.gTranType = frmTransliterate.Transliterate_Type.latin2bulgarian;
                frm_trans.gIndex = lineIndex;
                frm_trans.gEditor = this;
                frm_trans.Show();
                return;
            }

            if (sender.GetType() == typeof(ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "toBulgarianToolStripMenuItem1")
            {
                meTransliterate.clsBulgarian lib = new meTransliterate.clsBulgarian();
                string result = lib.Transliterated2Bulgarian(txt);
                result = result.TrimEnd("\n\r".ToCharArray());

                if (!string.IsNullOrEmpty(result))
                {
                    Clipboard.SetText(result);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate frm_trans = new frmTransliterate();
                frm_trans.gTranType = frmTransliterate.Transliterate_Type.latin2bulgarian;
                frm_trans.gIndex = lineIndex;
                frm_trans.gEditor = this;
                frm_trans.gLine = txt;
                frm_trans.txtSource.AppendText(txt + Environment.NewLine);
                frm_trans.Show();
            }

        }

        /// <summary>
        /// Ukrainian version of the same flow. The clipboard path runs only for
        /// fromUkrainianToolStripMenuItem, whose handler below calls this one with its own sender.
        /// </summary>
        private void fromUkrainianToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            int lineIndex = -1;
            string txt = "";

            if (rtxt_Edit.TextLength > 0)
            {
                if (rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        lineIndex = rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        lineIndex = rtxt_Edit.GetLineFromCharIndex(lineIndex);
                    }
                    else
                    {
                        lineIndex = rtxt_Edit.GetLineFromCharIndex(rtxt_Edit.SelectionStart);
                    }

                    txt = rtxt_Edit.Lines[lineIndex];
                }
                else
                {
                    txt = rtxt_Edit.SelectedText;
                }

            }
            else
            {
                frmTransliterate frm_trans = new frmTransliterate();
                frm_trans.gTranType = frmTransliterate.Transliterate_Type.ukrainian2latin;
                frm_trans.gIndex = lineIndex;
                frm_trans.gEditor = this;
                frm_trans.Show();
                return;
            }

            if (sender.GetType() == typeof(ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "fromUkrainianToolStripMenuItem")
            {
                meTransliterate.clsUkrainian lib = new meTransliterate.clsUkrainian();
                string result = lib.Ukrainian2Transliterated(txt);
                result = result.TrimEnd("\n\r".ToCharArray());

                if (!string.IsNullOrEmpty(result))
                {
                    Clipboard.SetText(result);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate frm_trans = new frmTransliterate();
                frm_trans.gTranType = frmTransliterate.Transliterate_Type.ukrainian2latin;
                frm_trans.gIndex = lineIndex;
                frm_trans.gEditor = this;
                frm_trans.gLine = txt;
                frm_trans.txtSource.AppendText(txt + Environment.NewLine);
                frm_trans.Show();
            }
        }

        /// <summary>
        /// Latin-to-Ukrainian counterpart; the clipboard path runs only for
        /// toUkrainianToolStripMenuItem, which reaches here through the handler below.
        /// </summary>
        private void toUkrainianToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            int lineIndex = -1;
            string txt = "";

            if (rtxt_Edit.TextLength > 0)
            {
                if (rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        lineIndex = rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        lineIndex = rtxt_Edit.GetLineFromCharIndex(lineIndex);
                    }
                    else
                    {
                        lineIndex = rtxt_Edit.GetLineFromCharIndex(rtxt_Edit.SelectionStart);
                    }

                    txt = rtxt_Edit.Lines[lineIndex];
                }
                else
                {
                    txt = rtxt_Edit.SelectedText;
                }

            }
            else
            {
                frmTransliterate frm_trans = new frmTransliterate();
                frm_trans.gTranType = frmTransliterate.Transliterate_Type.latin2ukrainian;
                frm_trans.gIndex = lineIndex;
                frm_trans.gEditor = this;
                frm_trans.Show();
                return;
            }

            if (sender.GetType() == typeof(ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "toUkrainianToolStripMenuItem")
            {
                meTransliterate.clsUkrainian lib = new meTransliterate.clsUkrainian();
                string result = lib.Transliterated2Ukrainian(txt);
                result = result.TrimEnd("\n\r".ToCharArray());

                if (!string.IsNullOrEmpty(result))
                {
                    Clipboard.SetText(result);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate frm_trans = new frmTransliterate();
                frm_trans.gTranType = frmTransliterate.Transliterate_Type.latin2ukrainian;
                frm_trans.gIndex = lineIndex;
                frm_trans.gEditor = this;
                frm_trans.gLine = txt;
                frm_trans.txtSource.AppendText(txt + Environment.NewLine);
                frm_trans.Show();
            }
        }



        /// <summary>
        /// Forwards the original sender, which is what lets the name test in the called handler
        /// choose the clipboard path.
        /// </summary>
        private void fromUkrainianToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.fromUkrainianToolStripMenuItem1_Click(sender, new System.EventArgs());
        }

        private void toUkrainianToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.toUkrainianToolStripMenuItem1_Click(sender, new System.EventArgs());
        }


        private void toolStripMenuItem60_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Belorussian version of the same flow; the clipboard path runs only for the item named
        /// fromBelorussianToolStripMenuItem1.
        /// </summary>
        private void fromBelorussianToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            int lineIndex = -1;
            string txt = "";

            if (rtxt_Edit.TextLength > 0)
            {
                if (rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        lineIndex = rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        lineIndex = rtxt_Edit.GetLineFromCharIndex(lineIndex);
                    }
                    else
                    {
                        lineIndex = rtxt_Edit.GetLineFromCharIndex(rtxt_Edit.SelectionStart);
                    }

                    txt = rtxt_Edit.Lines[lineIndex];
                }
                else
                {
                    txt = rtxt_Edit.SelectedText;
                }

            }
            else
            {
                frmTransliterate frm_trans = new frmTransliterate();
                frm_trans.gTranType = frmTransliterate.Transliterate_Type.belorussian2latin;
                frm_trans.gIndex = lineIndex;
                frm_trans.gEditor = this;
                frm_trans.Show();
                return;
            }

            if (sender.GetType() == typeof(ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "fromBelorussianToolStripMenuItem1")
            {
                meTransliterate.clsBelorussian lib = new meTransliterate.clsBelorussian();
                string result = lib.Belorussian2Transliterated(txt);
                result = result.TrimEnd("\n\r".ToCharArray());

                if (!string.IsNullOrEmpty(result))
                {
                    Clipboard.SetText(result);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate frm_trans = new frmTransliterate();
                frm_trans.gTranType = frmTransliterate.Transliterate_Type.belorussian2latin;
                frm_trans.gIndex = lineIndex;
                frm_trans.gEditor = this;
                frm_trans.gLine = txt;
                frm_trans.txtSource.AppendText(txt + Environment.NewLine);
                frm_trans.Show();
            }

        }

        /// <summary>
        /// Latin-to-Belorussian counterpart; the clipboard path runs only for the item named
        /// toBelorussianToolStripMenuItem.
        /// </summary>
        private void toBelorussianToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            int lineIndex = -1;
            string txt = "";

            if (rtxt_Edit.TextLength > 0)
            {
                if (rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        lineIndex = rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        lineIndex = rtxt_Edit.GetLineFromCharIndex(lineIndex);
                    }
                    else
                    {
                        lineIndex = rtxt_Edit.GetLineFromCharIndex(rtxt_Edit.SelectionStart);
                    }

                    txt = rtxt_Edit.Lines[lineIndex];
                }
                else
                {
                    txt = rtxt_Edit.SelectedText;
                }

            }
            else
            {
                frmTransliterate frm_trans = new frmTransliterate();
                frm_trans.gTranType = frmTransliterate.Transliterate_Type.latin2belorussian;
                frm_trans.gIndex = lineIndex;
                frm_trans.gEditor = this;
                frm_trans.Show();
                return;
            }

            if (sender.GetType() == typeof(ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "toBelorussianToolStripMenuItem")
            {
                meTransliterate.clsBelorussian lib = new meTransliterate.clsBelorussian();
                string result = lib.Transliterated2Belorussian(txt);
                result = result.TrimEnd("\n\r".ToCharArray());

                if (!string.IsNullOrEmpty(result))
                {
                    Clipboard.SetText(result);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate frm_trans = new frmTransliterate();
                frm_trans.gTranType = frmTransliterate.Transliterate_Type.latin2belorussian;
                frm_trans.gIndex = lineIndex;
                frm_trans.gEditor = this;
                frm_trans.gLine = txt;
                frm_trans.txtSource.AppendText(txt + Environment.NewLine);
                frm_trans.Show();
            }

        }

        /// <summary>
        /// Greek version of the same flow, using clsGreek; the clipboard path runs only for the
        /// item named fromGreekToolStripMenuItem1.
        /// </summary>
        private void fromGreekToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            int lineIndex = -1;
            string txt = "";

            if (rtxt_Edit.TextLength > 0)
            {
                if (rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        lineIndex = rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        lineIndex = rtxt_Edit.GetLineFromCharIndex(lineIndex);
                    }
                    else
                    {
                        lineIndex = rtxt_Edit.GetLineFromCharIndex(rtxt_Edit.SelectionStart);
                    }

                    txt = rtxt_Edit.Lines[lineIndex];
                }
                else
                {
                    txt = rtxt_Edit.SelectedText;
                }

            }
            else
            {
                frmTransliterate frm_trans = new frmTransliterate();
                frm_trans.gTranType = frmTransliterate.Transliterate_Type.greek2latin;
                frm_trans.gIndex = lineIndex;
                frm_trans.gEditor = this;
                frm_trans.Show();
                return;
            }

            if (sender.GetType() == typeof(ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "fromGreekToolStripMenuItem1")
            {
                meTransliterate.clsGreek lib = new meTransliterate.clsGreek();
                string result = lib.Greek2Transliterated(txt);
                result = result.TrimEnd("\n\r".ToCharArray());

                if (!string.IsNullOrEmpty(result))
                {
                    Clipboard.SetText(result);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate frm_trans = new frmTransliterate();
                frm_trans.gTranType = frmTransliterate.Transliterate_Type.greek2latin;
                frm_trans.gIndex = lineIndex;
                frm_trans.gEditor = this;
                frm_trans.gLine = txt;
                frm_trans.txtSource.AppendText(txt + Environment.NewLine);
                frm_trans.Show();
            }
        }



        #endregion
    }
}
