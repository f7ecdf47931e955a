/*
 * Loads files into the editor control with record paging. RecordCount_Legacy scans a mnemonic
 * file, counts its records and fills File_Positions with byte ranges, each holding about a page of
 * records. ReadRichTextStream_Legacy then decodes only the range for CurrentPage, the whole file
 * when there is one page, or a prefix when previewing applies. RePageDocument zeroes MaxPage and
 * the other page counters so that the next read recounts pages. The shared fields Page_Table,
 * File_Positions, MaxPage, TotalRecords and CurrentPage link these methods and are reset together.
 */
using Interfaces;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using Zoom.Net.YazSharp;
using System.Collections;
using FormatHandler;
using System.Drawing;

namespace MarcEdit
{
    public partial class meEditor : Form , IHost
    {
        /// <summary>
        /// Rebuilds paging for sfilename by zeroing the page and record counters and the pback_
        /// counters, then reloading silently. The dirty flag is raised first if bool_manual_edit
        /// was set. It is saved before LoadFile and restored afterwards, whatever the load does to
        /// it, and bool_manual_edit is then cleared.
        /// </summary>
        internal void RePageDocument(string sfilename)
        {
            cglobal.mglobal.LogString(logfilehandle, "-99", "", "", "Repage the Document");
            if (bool_manual_edit == true) { txt_change = true; }
            bool b = txt_change;
            loadSilent = true;

            Page_Table.Clear();
            MaxPage = 0;
 
            TotalRecords = 0;
            CurrentPage = 0;
            pback_totalrecords = 0;
            pback_maxpage = 0;
            pback_currentpage = 0;
            txt_change = false;

            LoadFile(sfilename, false, false, false);
            txt_change = b;
            bool_manual_edit = false;
            loadSilent = false;
        }

        /// <summary>
        /// Returns a record count. For a file it also rebuilds File_Positions. A record starts at a
        /// line beginning "=LDR" or "=000" that follows a blank line or is the first line. A range
        /// closes on a blank line once the count is a multiple of lpages, or at the last line. For
        /// a string it returns the newline count plus one, so "a\nb" gives 2, with no page ranges.
        /// Null returns 0.
        /// </summary>
        internal long RecordCount_Legacy(string source, bool isFileName, long lpages, Encoding read_encoding)
        {
            if (source != null)
            {
                string nl_type = "";
                string nl = "";
                byte[] nldata = new byte[2];
                string prev = "";
                long charcount = 0;
                long charpos = 0;
                File_Positions.Clear();
                Page_Table.Clear();

                string line_output = source;
                long return_value = 0;

                if (isFileName == true)
                {

                    string sSetting="";
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditor_enhanced_loading", "1", ref sSetting);
                    // nl_length and nl_type, as DetermineNewLine reports them for this file, drive
                    // the offset arithmetic below.
                    int nl_length = DetermineNewLine(source, out nl_type);

                    int rcount = 0;
                    FileStream fs = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.Read);
                    StreamReader sr2 = new StreamReader(fs, Encoding.GetEncoding(1252));
                    Page_Positions pp = new Page_Positions(-1, -1);

                    // Files up to 19660800 bytes with enhanced loading on ("1", the default) are
                    // read whole and offsets are summed from line lengths. Larger files, or the
                    // setting off, are walked line by line with GetActualPosition under the same page
                    // rules.
                    if (new FileInfo(source).Length <= 19660800 && sSetting == "1")
                    {

                        // ReadAllLines drops line terminators, so the loop adds their bytes back
                        // by peeking at the two bytes after each line through br, which reads the
                        // same stream.
                        string[] filearray = File.ReadAllLines(source, Encoding.GetEncoding(1252));

                        BinaryReader br = new BinaryReader(fs);
                        int iLines = 0;

                            for (int x = 0; x < filearray.Length; x++)
                            {
                                iLines++;
                            line_output = filearray[x];
                            charpos = charcount;
                            // charpos is the byte offset where this line starts, and charcount
                            // becomes the offset of the next line. In a CRLF file, a 24-byte line
                            // at 0 gives charcount 24. The bytes there are "\r\n", matching
                            // nl_type, so charcount becomes 26.
                            charcount = charcount + Encoding.GetEncoding(1252).GetByteCount(line_output);
                            br.BaseStream.Seek(charcount, SeekOrigin.Begin);
                            nldata = br.ReadBytes(2);
                            nl = Encoding.GetEncoding(1252).GetString(nldata);
                            // With two-byte newlines, a line followed by some other pair, such as
                            // a lone \n plus text, adds only one byte. With one-byte newlines, a
                            // line actually followed by CRLF adds two bytes.
                            if (nl_length == 2)
                            {
                                if (nl != nl_type && nl_type.Length == 2)
                                {
                                    charcount = charcount + nl_length - 1;
                                }
                                else
                                {
                                    charcount = charcount + nl_length;
                                }
                            }
                            else if (nl == "\r\n")
                            {
                                charcount = charcount + nl_length + 1;
                            }
                            else
                            {
                                charcount = charcount + nl_length;
                            }
                            // With lpages 100, blank lines after records 1 to 99 leave the page
                            // open. The blank line after record 100 sets end_position to the byte
                            // after it and starts a fresh range. A blank last line closes whatever
                            // page is still open.
                            if (line_output.Trim().Length == 0 && pp.start_position > -1)
                            {
                                if (return_value % lpages == 0)
                                {
                                    pp.end_position = charcount;
                                    File_Positions.Add(pp);
                                    pp = new Page_Positions(-1, -1);
                                }
                                else if (iLines == filearray.Length && pp.start_position > -1)
                                {
                                    pp.end_position = charcount;
                                    File_Positions.Add(pp);
                                    pp = new Page_Positions(-1, -1);
                                }
                            }
                            else if (line_output.Trim().Length > 0 && iLines == filearray.Length && pp.start_position > -1)
                            {
                                // A non-blank last line also closes the final range, so trailing
                                // records without a closing blank line still get a range.
                                pp.end_position = charcount;
                                File_Positions.Add(pp);
                                pp = new Page_Positions(-1, -1);
                            }
                            else if (line_output.Trim().Length == 0 && pp.start_position == -1)
                            {
                                // Blank lines before any record has started are ignored.
                                ;
                            }
                            else
                            {
                                if (line_output.Length >= 4)
                                {
                                    // A leader line counts only when the previous line was blank.
                                    // The first line qualifies because prev starts empty, and the
                                    // first counted record fixes the page's start offset.
                                    if (line_output.Substring(0, 4) == "=LDR" || line_output.Substring(0, 4) == "=000")
                                    {
                                        if (prev.Trim().Length == 0)
                                        {
                                            rcount = rcount + 1;
                                            if (pp.start_position == -1)
                                            {
                                                pp.start_position = charpos;
                                            }
                                            return_value++;
                                        }
                                    }
                                }
                            }

                            prev = line_output;
                        }
                        br.Close();
                        fs.Close();
                    }
                    else
                    {
                        // Applies the same page rules, but offsets come from GetActualPosition
                        // before and after ReadLine, and end of file is detected with Peek instead
                        // of a line count.
                        while (sr2.Peek() > -1)
                        {
                            charpos = GetActualPosition(sr2);
                            line_output = sr2.ReadLine();
                            charcount = GetActualPosition(sr2);
                            if (line_output.Trim().Length == 0 && pp.start_position > -1)
                            {
                                if (return_value % lpages == 0)
                                {
                                    pp.end_position = charcount;
                                    File_Positions.Add(pp);
                                    pp = new Page_Positions(-1, -1);
                                }
                                else if (sr2.Peek() == -1 && pp.start_position > -1)
                                {
                                    pp.end_position = charcount;
                                    File_Positions.Add(pp);
                                    pp = new Page_Positions(-1, -1);
                                }
                            }
                            else if (line_output.Trim().Length > 0 && sr2.Peek() == -1 && pp.start_position > -1)
                            {
                                pp.end_position = charcount;
                                File_Positions.Add(pp);
                                pp = new Page_Positions(-1, -1);
                            }
                            else if (line_output.Trim().Length == 0 && pp.start_position == -1)
                            {
                                ;
                            }
                            else
                            {
                                if (line_output.Length >= 4)
                                {
                                    if (line_output.Substring(0, 4) == "=LDR" || line_output.Substring(0, 4) == "=000")
                                    {
                                        if (prev.Trim().Length == 0)
                                        {
                                            rcount = rcount + 1;
                                            if (pp.start_position == -1)
                                            {
                                                pp.start_position = charpos;
                                            }
                                            return_value++;
                                        }
                                    }
                                }
                            }

                            prev = line_output;
                        }

                        sr2.Close();
                        fs.Close();
                    }

                    return return_value;
                }
                else
                {
                    Regex rx;
                    rx = new Regex("\n", RegexOptions.Multiline);
                    return rx.Matches(line_output).Count + 1;
                }
            }
            return 0;
        }


        /// <summary>
        /// Fills objRich from sfilename. It picks pEncoding from the extension and strips a leading
        /// UTF-8 byte order mark. It then loads the full file, a single page, or a preview prefix,
        /// and finally clears formatting and undo history. pbHasRight2Left is reset first.
        /// </summary>
        private void ReadRichTextStream_Legacy(RichTextBox objRich, string sfilename)
        {
            pbHasRight2Left = false;

            string sfi = sfilename.ToLower();
            objRich.Text = "";
            int codepage = 1252;

            // Mnemonic and XML-style extensions keep a non-UTF-8 pEncoding that is already set,
            // while a null or UTF-8 one becomes UTF-8 without a BOM. .bmrk and .txt force code
            // page 1252, and anything else forces UTF-8. pEncoding is overwritten here and used by
            // every later read.
            if (sfi.EndsWith(".mrk") || sfi.EndsWith(".mrk8") ||
                sfi.EndsWith(".tmp") || sfi.EndsWith(".xml") ||
                    sfi.EndsWith(".mrcx"))
            {
                if (pEncoding == null || pEncoding.CodePage == 65001)
                {
                    codepage = 65001;
                    pEncoding = new UTF8Encoding(false); 
                }
                else
                {
                    codepage = pEncoding.CodePage;
                }
            }
            else if (sfi.EndsWith(".bmrk"))
            {
                codepage = 1252;
                pEncoding = Encoding.GetEncoding(codepage);
            }
            else if (sfi.EndsWith(".txt"))
            {
                codepage = 1252;
                pEncoding = Encoding.GetEncoding(codepage);
            }
            else
            {
                codepage = 65001;
                pEncoding = new UTF8Encoding(false);
            }

            long fsize = 0;

            // BOM TEST
            FileStream bomStream = new FileStream(sfilename, FileMode.Open, FileAccess.Read);
            bomStream.Seek(0, SeekOrigin.Begin);
            byte[] bytearray = new byte[1];
            bomStream.Read(bytearray, 0, 1);
            bomStream.Close();
            // 239 (0xEF) is the first byte of a UTF-8 byte order mark. Only that byte is checked
            // before FilterBom is called.
            if (bytearray[0] == 239)
            {
                cglobal.mglobal.FilterBom(sfilename);
            }

            FileStream fs = new FileStream(sfilename, FileMode.Open, FileAccess.Read, FileShare.Read);
            fsize = fs.Length; fs.Close();

            string sSetting = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "usePreview", "no", ref sSetting);
            sSetting = sSetting.ToLower();
            // An IsPreview flag that is already set forces preview whatever the usePreview setting
            // says. Unknown setting values mean no preview.
            if (IsPreview == true) { sSetting = "yes"; }

            switch (sSetting)
            {
                case "yes":
                    IsPreview = true;
                    break;
                case "no":
                    IsPreview = false;
                    break;
                default:
                    IsPreview = false;
                    sSetting = "no";
                    break;
            }

            string PreviewSize = "";
            cglobal.cxmlini.GetSettings(
                cglobal.mglobal.XMLPath(),
                "settings",
                "usePreviewSize",
                1024000.ToString(),
                ref PreviewSize);

            string sRecords = "";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100", ref sRecords);
            txtCPP.Text = sRecords;

            // A non-numeric usePreviewSize falls back to 1024000 so that the Convert.ToInt32 calls
            // below receive a number.
            if (!(cglobal.mglobal.IsNumeric(PreviewSize, "")))
            {
                PreviewSize = 1024000.ToString();
            }

            // The file loads fully when previewing is off, when LoadOverride is set, or when the
            // file is no larger than PreviewSize bytes. With the default 1024000, a 500,000-byte
            // file loads fully even in preview mode, while a 2,000,000-byte file is previewed.
            if (!IsPreview || LoadOverride || fsize <= Convert.ToInt32(PreviewSize))
            {
                // When leaving preview, the panel is hidden and its height is given back to the
                // editor.
                if ((pPreview.Visible == true))
                {
                    objRich.Top -= pPreview.Height;
                    objRich.Height += pPreview.Height;
                    pPreview.Visible = false;
                    pPreview.Invalidate();
                    Application.DoEvents();
                }

                IsPreview = false;

                try
                {
                    int chunk_size = 1024 * 1024;

                    if (cglobal.mglobal.IsMnemonicFile(sfilename))
                    {
                        // Pages are counted only while MaxPage is unset, as it is after
                        // RePageDocument. Otherwise the earlier TotalRecords is reused to set
                        // MaxPage.
                        if (MaxPage <= 0)
                        {
                            string sEnableLegacy = "0";
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "enable_legacy_paging", "0", ref sEnableLegacy);
                            TotalRecords = RecordCount_Legacy(sfilename, true,
                                Convert.ToInt32(sRecords), Encoding.GetEncoding(codepage));
                            SetMaxPage(Convert.ToInt32(sRecords), TotalRecords);
                        }
                        else
                        {
                            SetMaxPage(Convert.ToInt32(sRecords), TotalRecords);
                        }

                        Region region1 = new Region(this.ClientRectangle);
                        StringBuilder sbA = new StringBuilder();

                        if (objRich.RightToLeft == RightToLeft.No)
                        {
                            StreamReader sr = new StreamReader(sfilename, pEncoding);

                            // With one page the whole file is read, and UTF-8 text goes through
                            // Right2Left first. File_Positions is then replaced by an empty list.
                            if (MaxPage <= 1)
                            {
                                if (pEncoding.CodePage == 65001)
                                {
                                    string tmpstring = sr.ReadToEnd();
                                    tmpstring = Right2Left(tmpstring);
                                    objRich.AppendText(tmpstring);
                                }
                                else
                                    objRich.Text = sr.ReadToEnd();
                                // Set File_Positions to new objects
                                File_Positions = new ArrayList();

                            }
                            else
                            {
                                old_start_position = sr.BaseStream.Position;
                                int LinesPerPage = Convert.ToInt32(sRecords);
                                Page_Positions ppositions;

                                // With several pages, the byte range File_Positions[CurrentPage]
                                // is read straight from the base stream and decoded with the
                                // reader's encoding, so only that page enters the control.
                                // CurrentPage must be a valid index into File_Positions.
                                ppositions = (Page_Positions)(File_Positions[Convert.ToInt32(CurrentPage)]); 

                                sr.BaseStream.Position = ppositions.start_position;

                                byte[] pagearray = new byte[ppositions.end_position -
                                                            ppositions.start_position];

                                sr.BaseStream.Read(pagearray, 0, pagearray.Length);
                                objRich.SuspendLayout();

                                // Translate a bite array of speed
                                string tmpstring = sr.CurrentEncoding.GetString(pagearray);

                                if (pEncoding.CodePage == 65001)
                                {
                                    tmpstring  = Right2Left(tmpstring);
                                    objRich.AppendText(tmpstring);
                                }
                                else
                                    objRich.AppendText(tmpstring);
                                objRich.ResumeLayout(true);
                            }
                            sr.Close();
                        }
                        else
                        {
                            //We're in RTL mode, loop until all the text is found.
                            StreamReader sr = new StreamReader(sfilename, pEncoding, false);
                            StringBuilder strB = new StringBuilder(10000);

                            string sdata = "";
                            while (sr.Peek() > -1)
                            {
                                sdata = sr.ReadLine();
                                if (sdata.IndexOf('$') > -1)
                                {
                                    sdata = sdata.Insert(6, '\u202E'.ToString());
                                    sdata = sdata.Insert(9, '\u202C'.ToString());
                                    Regex rx = new Regex(@"(\$[a-z0-9]){1}");
                                    sdata = rx.Replace(sdata, " " + '\u202E'.ToString() + "$1" + '\u202C'.ToString() + " ");
                                }

                                // In this right-to-left view, =LDR is shown as =000.
                                sdata = sdata.Replace("=LDR", "=000");

                                strB.Append(sdata + System.Environment.NewLine);

                                // Text reaches the control in batches of about 10000 characters,
                                // and the remainder is appended after the loop.
                                if (strB.Length >= 10000)
                                {
                                    objRich.AppendText(strB.ToString());
                                    strB.Remove(0, strB.Length);
                                }
                            }

                            if (strB.Length > 0)
                            {
                                objRich.AppendText(strB.ToString());
                            }
                            sr.Close();
                        }
                    }
                    else
                    {
                        //Load the data in one megabyte chunks.
                        int index = 0;
                        // Non-mnemonic files have no paging. The file is appended in 1 MiB chunks
                        // decoded with codepage, and LoadStatus reports the megabytes loaded after
                        // each chunk.
                        File_Positions = new ArrayList();

                        fs = new FileStream(sfilename, FileMode.Open, FileAccess.Read, FileShare.Read);

                        while (fs.Position != fs.Length)
                        {
                            //  Set the buffer to 1 megabyte

                            byte[] buffer = new byte[chunk_size];
                            string fulltext = "";

                            int bytesRead = fs.Read(buffer, 0, chunk_size);
                            if (bytesRead > 0)
                            {
                                // Translate a bite array of speed
                                fulltext = Encoding.GetEncoding(codepage).GetString(buffer, 0, bytesRead);
                                objRich.AppendText(fulltext);
                                objRich.SelectionStart = 1;
                                LoadStatus(this, new StatusEventArgs("Loading file..." + ConvertBytesToMegabytes(fs.Position).ToString("0.00") + " megabytes have been loaded."));

                                // index cycles from 0 to 4, so Application.DoEvents runs on every
                                // fifth chunk.
                                if (index >= 4)
                                {
                                    Application.DoEvents();
                                    index = 0;
                                }
                                else
                                    index = index + 1;
                            }
                        }
                    }

                }
                catch (Exception)
                {
                    /* in case just doing this fails...*/
                    StreamReader sr = new StreamReader(sfilename, pEncoding);
                    // Any failure in the loads above falls back to reading the whole file into the
                    // control at once.
                    objRich.Text = sr.ReadToEnd();
                    sr.Close();
                }
                fs.Close();
            }
            else
            {
                // Entering preview pushes the editor down by the panel's height to make room for
                // it. On Windows, page ranges are dropped and groupBox1 is hidden, with its height
                // given to rtxt_Edit.
                if ((pPreview.Visible == false))
                {
                    objRich.Top += pPreview.Height;
                    objRich.Height -= pPreview.Height;
                    pPreview.Visible = true;
                }

                if (cglobal.IsWindows)
                {
                    if (File_Positions.Count > 0)
                    {
                        File_Positions.Clear();
                    }

                    if ((groupBox1.Visible == true))
                    {
                        groupBox1.Visible = false;
                        rtxt_Edit.Height = rtxt_Edit.Height + groupBox1.Height;
                    }
                }

                int iCharCount = 0;

                if (objRich.RightToLeft == RightToLeft.No)
                {
                    // Create a new string builder

                    StringBuilder strb = new StringBuilder();

                    // Size up the chunk
                    char[] cbuffer = new char[Convert.ToInt32(PreviewSize)];

                    // Open up the stream reader and pull the file.
                    
                    StreamReader sr = new StreamReader(sfilename, pEncoding);
                    // Left-to-right preview reads at most PreviewSize - 1 characters. iCharCount
                    // is the number actually read and feeds the status label.
                    iCharCount = sr.ReadBlock(cbuffer, 0, cbuffer.Length - 1);
                    objRich.Text = strb.Append(cbuffer).ToString();

                    IsPreview = true;
                    sr.Close();
                    fs.Close();

                }
                else
                {
                    StreamReader sr = new StreamReader(sfilename, pEncoding);
                    StringBuilder strb = new StringBuilder();
                    string sdata = "";
                    while (sr.Peek() > -1)
                    {
                        sdata = sr.ReadLine();

                        // Uses the same directional marking as the full right-to-left load, but
                        // starting at position 5.
                        if (sdata.IndexOf('$') > -1)
                        {
                            sdata = sdata.Insert(5, '\u202E'.ToString());
                            sdata = sdata.Insert(9, '\u202C'.ToString());
                            Regex rx = new Regex(@"(\$[a-z0-9]){1}");
                            sdata = rx.Replace(sdata, " " + '\u202E'.ToString() + "$1" + '\u202C'.ToString() + " ");
                        }

                        strb.Append(sdata + System.Environment.NewLine);

                        // Reading stops after the batch that reaches PreviewSize characters, or at
                        // end of file. fsize then holds the appended character count, while
                        // iCharCount stays 0 in this path.
                        if (strb.Length >= Convert.ToInt32(PreviewSize) || sr.Peek() == -1)
                        {
                            objRich.AppendText(strb.ToString());
                            fsize = strb.Length;
                            break;
                        }
                    }
                    sr.Close();
                }

                string sValue = "";
                // The status text comes from a configurable template whose {loaded_bytes} and
                // {file_bytes} are replaced by iCharCount and fsize.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "meEditor", "lb_types", "{loaded_bytes} of {file_bytes} bytes have been loaded.", ref sValue);
                sValue = sValue.Replace("{loaded_bytes}", iCharCount.ToString()).Replace("{file_bytes}", fsize.ToString());
                lb_bytes.Text = sValue;

            }

            if (cglobal.IsWindows)
            {
                // Formatting is cleared and the undo history dropped so the load itself cannot be
                // undone. Menus are then refreshed for the new content.
                RichTextExtensions.ClearAllFormatting(objRich, objRich.Font);
                objRich.ClearUndo();
                SetMenus();
            }
        }


    }

}
