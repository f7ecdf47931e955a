/*
 * Moves MARC text between disk and the editor's text controls, and adds menu handlers that build
 * help links, jump to a record, reload a whole file and normalize the current text.
 * ReadRichTextStream picks the pEncoding field from the file extension. From the usePreview
 * settings it then loads everything, one page of records located through File_Positions and
 * CurrentPage, or only a leading slice. WriteRichTextStream repeats the same extension rules and,
 * while only a slice is shown (IsPreview without LoadOverride), builds the output from gModFile or
 * Loaded_File instead of the control. Right2Left inserts left-to-right marks while loading and
 * sets pbHasRight2Left, which the writer uses to strip those marks, so a load must precede the
 * matching save.
 */
#pragma warning disable CA1416

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace MarcEdit
{
	public partial class meEditor : System.Windows.Forms.Form, Interfaces.IHost
	{
		#region mnuEditInfoLC_Click
		/// <summary>
		/// Builds a loc.gov bibliographic help link from the selection: the leading tag number
		/// picks a page label, and the result is passed to GetOnlineHelp.
		/// </summary>
		private void mnuEditInfoLC_Click(System.Object sender, System.EventArgs e)
		{
			string template = "http://www.loc.gov/marc/bibliographic/{label}.html#mrcb{field}";
            string fieldRange;
			// With nothing selected no tag can be read, so the template and the base index address
			// go to GetOnlineHelp and the method stops.
			if (this.rtxt_Edit.SelectedText.Length == 0)
			{
				string URL = "http://www.loc.gov/marc/bibliographic/";
				this.GetOnlineHelp(template, URL);
				return;
			}
            // Reads the selection from Text and strips '=' and outer spaces, so "=245  10$aTitle"
            // becomes "245  10$aTitle" and the next line keeps "245". Math.Min keeps Substring
            // from throwing on selections shorter than three characters.
            string searchField = this.rtxt_Edit.Text.Substring(this.rtxt_Edit.SelectionStart, this.rtxt_Edit.SelectionLength);
			fieldRange = "";
            searchField = searchField.Replace("=", "").Trim();
            searchField = searchField.Substring(0, Math.Min(3, searchField.Length));
			try
			{
				// Convert.ToInt32 throws on a non-numeric tag such as "LDR", which the catch turns
				// into the home label. Otherwise the number is matched against the ranges in
				// order: 245 falls in 200–249 and gives "ecbdtils", and 650 gives "ecbdsubj". A
				// value matching none of the ranges, such as 0 or 950, falls to the final else.
				int fieldIdent = System.Convert.ToInt32(searchField);
				if (fieldIdent > 0 && fieldIdent < 10)
				{
					fieldRange = "ecbdcntr";
				}
				else if (fieldIdent >= 10 && fieldIdent < 50)
				{
					fieldRange = "ecbdnumb";
				}
				else if (fieldIdent >= 50 && fieldIdent < 100)
				{
					fieldRange = "ecbdclas";
				}
				else if (fieldIdent >= 100 && fieldIdent < 199)
				{
					fieldRange = "ecbdmain";
				}
				else if (fieldIdent >= 200 && fieldIdent < 250)
				{
					fieldRange = "ecbdtils";
				}
				else if (fieldIdent >= 250 && fieldIdent < 300)
				{
					fieldRange = "ecbdimpr";
				}
				else if (fieldIdent >= 300 && fieldIdent < 399)
				{
					fieldRange = "ecbdphys";
				}
				else if (fieldIdent >= 400 && fieldIdent < 499)
				{
					fieldRange = "ecbdsers";
				}
				else if (fieldIdent >= 500 && fieldIdent < 539)
				{
					fieldRange = "ecbdnot1";
				}
				else if (fieldIdent >= 540 && fieldIdent < 599)
				{
					fieldRange = "ecbdnot2";
				}
				else if (fieldIdent >= 600 && fieldIdent < 699)
				{
					fieldRange = "ecbdsubj";
				}
				else if (fieldIdent >= 700 && fieldIdent < 760)
				{
					fieldRange = "ecbdadde";
				}
				else if (fieldIdent >= 760 && fieldIdent < 799)
				{
					fieldRange = "ecbdlink";
				}
				else if (fieldIdent >= 800 && fieldIdent < 840)
				{
					fieldRange = "ecbdsrae";
				}
				else if (fieldIdent >= 840 && fieldIdent < 900)
				{
					fieldRange = "ecbdhold";
				}
				else
				{
					fieldRange = "ecbdhome";
				}
			}
			catch
			{
				fieldRange = "ecbdhome";
			}
			// Only the {label} placeholder is filled here, and the second argument is empty,
			// unlike the no-selection path above.
			template = template.Replace("{label}", fieldRange);
			this.GetOnlineHelp(template, "");
		}
		#endregion

		#region mnuToolsCalculator_Click
		/// <summary>
		/// Each click creates and shows a new modeless calculator form, and earlier instances stay
		/// open independently.
		/// </summary>
		private void mnuToolsCalculator_Click(System.Object sender, System.EventArgs e)
		{
            frmCatalogCalculator Calc = new frmCatalogCalculator();
            Calc.Show();
		}
		#endregion

		#region cEditMenuUndo_Click
		private void cEditMenuUndo_Click(System.Object sender, System.EventArgs e)
		{
		}
		#endregion

        #region Writing Data from RTF control
        //This method writes the contents of the RTF control to disk
        //Unfortunately, the stream Writer adds a carriage return-line feed to the end
        //of each line.  This is bad because it adds a CRLF to the end of a LDR
        private void WriteRichTextStream(System.Windows.Forms.RichTextBox objRich, string sfilename)
        {
            // Saves with ClearMod true, so the modification file is deleted on the full-text path
            // or moved onto the target on the preview path.
            WriteRichTextStream(objRich, sfilename, true);
        }
        /// <summary>
        /// Writes the editor's content to sfilename in an encoding chosen from the extension, and
        /// stores that encoding in pEncoding for later calls. When the control holds the whole
        /// file, it is written line by line. When it holds only a preview slice, the output comes
        /// from gModFile or Loaded_File on disk instead. ClearMod controls whether gModFile is
        /// consumed.
        /// </summary>
        private void WriteRichTextStream(System.Windows.Forms.RichTextBox objRich, string sfilename, bool ClearMod)
		{
            // The lowercased copy is used only for extension tests, and the file itself is opened
            // with the caller's sfilename.
            string filename = sfilename.ToLower();
            int nCodePage = 1252;

            // Mnemonic, temp and XML extensions keep a previously chosen non-UTF-8 encoding, such
            // as one set when the file was read. A null or UTF-8 pEncoding becomes UTF-8 without a
            // byte order mark.
            if (filename.EndsWith(".mrk") == true
                    || filename.EndsWith(".mrk8") == true
                    || filename.EndsWith(".tmp") == true
                    || filename.EndsWith(".xml") == true
                    || filename.EndsWith(".mrcx") == true)
            {
                if (pEncoding == null || pEncoding.CodePage == CP_UTF8)
                {
                    pEncoding = new UTF8Encoding(false);
                    nCodePage = CP_UTF8;
                }
                else if (pEncoding == null)
                {
                    pEncoding = new UTF8Encoding(false);
                    nCodePage = CP_UTF8;
                }
                else
                {
                    nCodePage = pEncoding.CodePage;
                }
            }

            else if (filename.EndsWith(".bmrk") == true)
            {
                // .bmrk and .txt are written as Windows code page 1252, replacing whatever
                // pEncoding held.
                nCodePage = 1252;
                pEncoding = Encoding.GetEncoding(nCodePage);
            }

            else if (filename.EndsWith(".txt") == true)
            {
                nCodePage = 1252;
                pEncoding = Encoding.GetEncoding(nCodePage);
            }

            else
            {
                // Any other extension is written as UTF-8 without a byte order mark. Because
                // pEncoding is a field, this also changes the encoding later reads and writes
                // assume.
                nCodePage = CP_UTF8;
                pEncoding = new System.Text.UTF8Encoding(false);
            }


            // The control is the source only when it holds the whole file: preview is off, or
            // LoadOverride was set by the load-all link. In preview the control shows just a
            // leading slice, so writing it out would cut the file short.
            if (IsPreview == false || LoadOverride == true)
            {
                if (objRich.RightToLeft == RightToLeft.No)
                {
                    try
                    {
                        // Lets pending UI messages run before the write starts.
                        System.Windows.Forms.Application.DoEvents();
                        System.IO.StreamWriter tWrite = new System.IO.StreamWriter(sfilename, false, pEncoding);
                        
                        // WriteLine appends Environment.NewLine to every line, including the last,
                        // so the written file ends with a line break.
                        foreach (string l in objRich.Lines)
                        {
                            // Right2Left inserts U+200E marks during load and sets
                            // pbHasRight2Left. Removing U+200E and U+200F here keeps those
                            // display-only marks out of the saved record.
                            if (pbHasRight2Left == true || l.IndexOf('\u202E') > -1)
                            {
                                string harmonize = l.Replace("\u200E", "").Replace("\u200F", "");
                                tWrite.WriteLine(harmonize.WrapNormalization(pEncoding));
                            }
                            else
                            {
                                // Lines without right-to-left content are written after
                                // WrapNormalization with the chosen encoding.
                                string content = l.WrapNormalization(pEncoding);
                                tWrite.WriteLine(content);

                            }
                        }

                        tWrite.Close();
                    }
                    catch
                    {
                        System.IO.StreamWriter tWrite = new System.IO.StreamWriter(sfilename, false, pEncoding);
                        tWrite.Write(objRich.Text.WrapNormalization(pEncoding));
                        tWrite.Close();
                    }
                }
                else
                {
                    System.IO.StreamWriter tWrite = new System.IO.StreamWriter(sfilename, false, pEncoding);
                    string str = "";

                    foreach (string l in objRich.Lines)
                    {
                        if ((l.IndexOf('\u202E')) > -1)
                        {
                            // A right-to-left control receives override (U+202E) and pop (U+202C)
                            // marks plus padding spaces during load, and these replacements undo
                            // them. Traced: "=245  U+202E10U+202C U+202E$aU+202C Title" loses the
                            // first override, then " U+202E", then "U+202C ", then the last pop,
                            // giving back "=245  10$aTitle". The longer patterns go first so the
                            // added spaces leave with their marks.
                            str = l.Replace("  \u202E", "  ").Replace(" \u202E", "").Replace("\u202C ", "").Replace("\u202E", "").Replace("\u202C", "");
                            tWrite.WriteLine(str.WrapNormalization(pEncoding));
                        }
                        else
                        {
                            tWrite.WriteLine(l.WrapNormalization(pEncoding));
                        }
                    }
                    tWrite.Close();
                }

                // With ClearMod, the modification file is deleted after a full save, because the
                // saved file now holds the edits. gModFile is cleared only when the file existed
                // and deletion succeeded, and failures are ignored.
                if (ClearMod == true)
                {
                    if (gModFile != "")
                    {
                        try
                        {
                            if (System.IO.File.Exists(gModFile) == true)
                            {
                                System.IO.File.Delete(gModFile);
                                gModFile = "";
                            }
                        }
                        catch { }
                    }
                }
            }
            else
            {
                string strPreview = "";
                string sData = "";

                // Edited preview: the source is gModFile when one is set, otherwise a new temp
                // copy of Loaded_File, and it is copied line by line to sfilename.
                if (txt_change == true)
                {
                    if (gModFile != "")
                    {
                        sData = gModFile;
                    }
                    else
                    {
                        sData = cglobal.mglobal.GenerateTempFile();
                        if (System.IO.File.Exists(Loaded_File) == true)
                        {
                            System.IO.File.Copy(Loaded_File, sData, true);
                        }
                    }

                    System.IO.StreamWriter tWrite = new System.IO.StreamWriter(sfilename, false, pEncoding);

                    // The reader uses pEncoding, the same encoding just chosen for the output.
                    System.IO.StreamReader objReader = new System.IO.StreamReader(sData, pEncoding);

                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "usePreviewSize", (1024000).ToString(), ref strPreview);

                    if (cglobal.mglobal.IsNumeric(strPreview) == false)
                    {
                        strPreview = (1024000).ToString();
                    }

                    int pRecordCount = 5000;
                    int pCurrentRecord = 0;
                    string tagEnd = "";
                    System.Text.StringBuilder pStr = new System.Text.StringBuilder(15000);

                    while (objReader.Peek() > -1)
                    {
                        // AppendLine adds Environment.NewLine, so every line break in the output
                        // takes that form.
                        pStr.AppendLine(objReader.ReadLine());
                        pCurrentRecord++;

                        if (pCurrentRecord >= pRecordCount)
                        {
                            tagEnd = pStr.ToString();
                            tWrite.Write(tagEnd.WrapNormalization(pEncoding));
                            pCurrentRecord = 0;
                            pStr.Clear();
                        }
                    }

                    if (pStr.Length > 0)
                    {
                        tagEnd = pStr.ToString();
                        tWrite.Write(tagEnd.WrapNormalization(pEncoding));
                    }

                    objReader.Close();
                    tWrite.Close();
                    return;
                }

                // Unedited preview with ClearMod: the modification file replaces sfilename. An
                // existing target is deleted first because File.Move does not overwrite. Without
                // ClearMod nothing is written in this case.
                if (gModFile != "" && System.IO.File.Exists(gModFile))
                {
                    if (ClearMod == true)
                    {
                        if (System.IO.File.Exists(sfilename))
                        {
                            System.IO.File.Delete(sfilename);
                        }

                        System.IO.File.Move(gModFile, sfilename);
                        return;
                    }
                }
                else
                {
                    // Saving onto the loaded file with no edits and no modification file needs no
                    // write. Any other target gets a copy through NormalizeFile in pEncoding.
                    if (Loaded_File == sfilename)
                    {
                        return;
                    }

                    RichTextExtensions.NormalizeFile(Loaded_File, sfilename, pEncoding);
                }
            }
        }

        #endregion

        #region Reading Data into RTF control

        //this method loads the data for the RTF control
        private void ReadTextStream(TextBox objRich, string sfilename)
        {
            //If a file is being preloaded, this method is called first.  As a result, the pbHasRightLeft can get set incorrectly.
            //As a result, I'm resetting it here because we're loading a new file.
            pbHasRight2Left = false;

            //set the preview flag to false by default
            IsPreview = false;
            //test to see if the file is a large file
            sfilename.ToLower();
            objRich.Text = "";                      //clear the box so we don't get the same text appearing multiple times
            long fLength = 0;                       //will store the total length of the file

            // Opened with FileShare.Read so other readers can still open the file. Its byte length
            // decides between a full load and a preview.
            System.IO.FileStream objRead = new System.IO.FileStream(sfilename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
            fLength = objRead.Length;

            string str = "";
            // For usePreview, only "yes" turns preview on. "no" and any other value leave it off,
            // and str is set to "no".
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "usePreview", "no", ref str);
            str = str.ToLower();

            switch (str)
            {
                case "yes":
                    IsPreview = true;
                    break;

                case "no":
                    IsPreview = false;
                    break;

                default:
                    IsPreview = false;
                    str = "no";
                    break;
            }

            
            string strPreview = "";
            // usePreviewSize is both the preview threshold and the buffer size. It defaults to
            // 1024000 and is reset to that when the stored value isn't numeric.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "usePreviewSize", (1024000).ToString(), ref strPreview);

            if (cglobal.mglobal.IsNumeric(strPreview) == false)
            {
                strPreview = (1024000).ToString();
            }

            System.IO.StreamReader objReader;

            // Loads everything when preview is off, the load-all override is set, or the file's
            // byte length is within the threshold. The Visible checks make each layout change
            // happen once: hiding the preview panel moves the text box up and grows it by the
            // panel's height, and showing the panel reverses that.
            if (str == "no" || LoadOverride == true || fLength <= System.Convert.ToInt32(strPreview))
            {
                if (pPreview.Visible == true)
                {
                    objRich.Top = objRich.Top - this.pPreview.Height;
                    objRich.Height = objRich.Height + this.pPreview.Height;
                    pPreview.Visible = false;
                }

                IsPreview = false;
                // This TextBox path decodes as UTF-8 regardless of pEncoding.
                objReader = new System.IO.StreamReader(objRead, System.Text.Encoding.UTF8);
                objRich.Text = objReader.ReadToEnd();
                objReader.Close();
                objRead.Close();
            }
            else
            {
                if (pPreview.Visible == false)
                {
                    objRich.Top = objRich.Top + this.pPreview.Height;
                    objRich.Height = objRich.Height - this.pPreview.Height;
                    pPreview.Visible = true;
                }

                Application.DoEvents();         //let the program refresh itself

                //use a stringbuilder and the readblock function to load x amount of data into our textbox
                System.Text.StringBuilder myStr = new System.Text.StringBuilder();
                // ReadBlock fills at most Length - 1 chars (1,023,999 with the default size), so
                // the last slot is never filled, yet the whole array is appended to the text.
                // nRead, the count actually read, is what the status label reports.
                char[] chChars = new char[System.Convert.ToInt32(strPreview)];

                //create a stream reader object to read the stream
                objReader = new System.IO.StreamReader(objRead, System.Text.Encoding.UTF8);
                int nRead = objReader.ReadBlock(chChars, 0, chChars.Length - 1);


                objRich.Text = myStr.Append(chChars).ToString();
                IsPreview = true;

                objReader.Close();
                objRead.Close();
                // lb_types holds a localized template. With the default size and a 5,000,000-byte
                // file the label reads "1023999 of 5000000 bytes have been loaded."
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "meEditor", "lb_types", "{loaded_bytes} of {file_bytes} bytes have been loaded.", ref str);
                str = str.Replace("{loaded_bytes}", nRead.ToString()).Replace("{file_bytes}", fLength.ToString());
                lb_bytes.Text = str;
            }
        }

        /// <summary>
        /// Loads a file into the main editor. Legacy paging hands off entirely; otherwise the
        /// encoding comes from the extension, a leading UTF-8 byte order mark is filtered, and the
        /// file is shown in full, as one page of records, or as a preview slice. It sets pEncoding,
        /// IsPreview, pbHasRight2Left, File_Positions, TotalRecords and, through SetMaxPage, the
        /// paging state that later saves and page changes rely on.
        /// </summary>
        private void ReadRichTextStream(RichTextBox objRich, string sfilename)
        {
            string val = "";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "enable_legacy_paging", "0", ref val);

            // Only the exact value "1" selects the legacy loader, and everything below is then
            // skipped.
            if (val == "1")
            {
                ReadRichTextStream_Legacy(objRich, sfilename);
                return;
            }

            //If a file is being preloaded, this method is called first.  As a result, the pbHasRightLeft can get set incorrectly.
            //As a result, I'm resetting it here because we're loading a new file.
            pbHasRight2Left = false;

            string fileName = sfilename.ToLower();
            objRich.Text = "";
            int nCodePage = 1252;

            // Same extension rules as WriteRichTextStream, so a file is saved in the encoding it
            // was read with. nCodePage also drives the record count and the raw chunk decoding
            // below.
            if (fileName.EndsWith(".mrk") == true
                    || fileName.EndsWith(".mrk8") == true
                    || fileName.EndsWith(".tmp") == true
                    || fileName.EndsWith(".xml") == true
                    || fileName.EndsWith(".mrcx") == true)
            {
                if (pEncoding == null || pEncoding.CodePage == CP_UTF8)
                {
                    nCodePage = CP_UTF8;
                    pEncoding = new UTF8Encoding(false);
                }
                else
                {
                    nCodePage = pEncoding.CodePage;
                }
            }

            else if (fileName.EndsWith(".bmrk") == true)
            {
                nCodePage = 1252;
                pEncoding = Encoding.GetEncoding(nCodePage);
            }

            else if (fileName.EndsWith(".txt") == true)
            {
                nCodePage = 1252;
                pEncoding = Encoding.GetEncoding(nCodePage);
            }

            else
            {
                nCodePage = CP_UTF8;
                pEncoding = new System.Text.UTF8Encoding(false);
            }

            long fCharLength = 0;
            // Reads just the first byte: 239 (0xEF) is the first byte of the UTF-8 byte order mark
            // EF BB BF. An empty file reads nothing and leaves data[0] at 0, so no filtering
            // happens.
            FileStream objRead = new System.IO.FileStream(sfilename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            objRead.Seek(0, System.IO.SeekOrigin.Begin);
            byte[] data = new byte[1];
            objRead.Read(data, 0, 1);
            objRead.Close();

            if (data[0] == 239)
            {
                cglobal.mglobal.FilterBom(sfilename);
            }

            // The length comes from a new stream opened after FilterBom ran. It is a byte count,
            // later compared against the size setting.
            FileStream objRead2 = new System.IO.FileStream(sfilename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
            fCharLength = objRead2.Length;
            objRead2.Close();

            string str = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "usePreview", "no", ref str);
            str = str.ToLower();

            // An IsPreview still true from an earlier load overrides the setting and keeps preview
            // on.
            if (IsPreview == true)
            {
                str = "yes";
            }

            switch (str)
            {
                case "yes":
                    IsPreview = true;
                    break;

                case "no":
                    IsPreview = false;
                    break;

                default:
                    IsPreview = false;
                    str = "no";
                    break;
            }

            string strPreview = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "usePreviewSize", (1024000).ToString(), ref strPreview);

            string pRecordCount = "";
            // recordsperpage (default 100) is shown in txtCPP and is also the page size for record
            // counting and SetMaxPage.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100", ref pRecordCount);
            this.txtCPP.Text = pRecordCount;

            if (cglobal.mglobal.IsNumeric(strPreview) == false)
            {
                strPreview = (1024000).ToString();
            }

            // Same full-load condition as ReadTextStream: preview off, load-all override, or a
            // file no larger than usePreviewSize bytes.
            if (IsPreview == false || LoadOverride == true || fCharLength <= Convert.ToInt32(strPreview))
            {
                if (pPreview.Visible == true)
                {
                    objRich.Top = objRich.Top - this.pPreview.Height;
                    objRich.Height = objRich.Height + this.pPreview.Height;
                    pPreview.Visible = false;
                    // Invalidate plus DoEvents repaints after the panel is hidden, so the layout
                    // change shows before a long load.
                    pPreview.Invalidate();
                    Application.DoEvents();
                }

                IsPreview = false;

                try
                {
                    // 1 MiB chunk size for the raw load of files that are not mnemonic.
                    int bufferSize = 1048576;

                    if (cglobal.mglobal.IsMnemonicFile(sfilename) == true)
                    {
                        // MaxPage <= 0 means paging hasn't been computed yet, so records are
                        // counted with RecordCount using the page size and the file's code page.
                        // Otherwise the stored TotalRecords is reused.
                        if (MaxPage <= 0)
                        {
                            string pt = "0";
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "enable_legacy_paging", "0", ref pt);
                            TotalRecords = RecordCount(sfilename, true, Convert.ToInt32(pRecordCount), Encoding.GetEncoding(nCodePage));
                            SetMaxPage(Convert.ToInt32(pRecordCount), TotalRecords);
                        }
                        else
                        {
                            SetMaxPage(Convert.ToInt32(pRecordCount), TotalRecords);
                        }

                        if (objRich.RightToLeft == RightToLeft.No)
                        {
                            System.IO.StreamReader objReader = new System.IO.StreamReader(sfilename, pEncoding);

                            // With a single page or none, the whole file is read. UTF-8 text goes
                            // through Right2Left, which puts left-to-right marks between
                            // right-to-left runs and the following subfield codes. File_Positions
                            // is emptied because no page table is needed.
                            if (MaxPage <= 1) 
                            {
                                if (pEncoding.CodePage == CP_UTF8)
                                {
                                    string strT = objReader.ReadToEnd();
                                    strT = Right2Left(strT);
                                    objRich.AppendText(strT);
                                }
                                else
                                {
                                    objRich.Text = objReader.ReadToEnd();
                                }

                                File_Positions = new ArrayList();
                            }
                            else
                            {
                                Page_Positions obj = new Page_Positions();
                                // File_Positions, an ArrayList of Page_Positions, gives the line
                                // range for the zero-based CurrentPage. Lines start_position to
                                // end_position - 1 are taken, so start 1000 and end 2000 loads
                                // 1000 lines. Joining with NewLine leaves no line break after the
                                // last line.
                                obj = (Page_Positions)File_Positions[Convert.ToInt32(CurrentPage)];

                                string[] PageContent = System.IO.File.ReadLines(sfilename, pEncoding).Skip((int)obj.start_position).Take((int)obj.end_position - (int)obj.start_position).ToArray();
                                string line = string.Join(Environment.NewLine, PageContent);

                                // SuspendLayout and ResumeLayout bracket the append, so layout
                                // runs once for the page.
                                objRich.SuspendLayout();

                                if (pEncoding.CodePage == CP_UTF8)
                                {
                                    line = Right2Left(line);
                                    objRich.AppendText(line);
                                }
                                else
                                {
                                    objRich.AppendText(line);
                                }
                                objRich.ResumeLayout(true);
                            }
                            objReader.Close();
                        }
                        else
                        {
                            // In a right-to-left control, each line containing '$' gets U+202E at
                            // index 6 and U+202C at index 9, bracketing the indicators of a line
                            // such as "=245  10$a...". Each subfield code like "$a" becomes "
                            // U+202E$aU+202C ", and WriteRichTextStream removes these marks again.
                            // A '$' line shorter than 8 characters makes Insert throw, which lands
                            // in the catch that reloads the whole file unmarked.
                            System.IO.StreamReader objReader = new System.IO.StreamReader(sfilename, pEncoding, false);

                            System.Text.StringBuilder strBF = new System.Text.StringBuilder(10000);
                            string myData = "";

                            while (objReader.Peek() > -1)
                            {
                                myData = objReader.ReadLine();

                                if (myData.IndexOf('$') > -1)
                                {
                                    myData = myData.Insert(6, "\u202E");
                                    myData = myData.Insert(9, "\u202C");

                                    System.Text.RegularExpressions.Regex variableSubfield = new System.Text.RegularExpressions.Regex(@"(\$[a-z0-9]){1}");
                                    myData = variableSubfield.Replace(myData, " \u202E$1\u202C ");
                                }

                                // In this mode =LDR is shown as =000; JumpToRecord treats both
                                // forms as record starts.
                                myData = myData.Replace("=LDR", "=000");
                                strBF.Append(myData + System.Environment.NewLine);

                                // Text is appended in blocks of at least 10000 characters rather
                                // than line by line.
                                if (strBF.Length >= 10000)
                                {
                                    objRich.AppendText(strBF.ToString());
                                    strBF.Remove(0, strBF.Length);
                                }
                            }

                            if (strBF.Length > 0)
                            {
                                objRich.AppendText(strBF.ToString());
                            }
                            objReader.Close();
                        }
                    }
                    else
                    {
                        // Other files are read as raw bytes in 1 MiB chunks, decoded with
                        // nCodePage and appended. LoadStatus reports megabytes loaded after each
                        // chunk, and DoEvents runs on every fifth chunk: nCount climbs from 0 to 4
                        // over chunks one to four, and the fifth chunk finds 4, pumps messages and
                        // resets it.
                        int nRead = 0;
                        int nCount = 0;
                        File_Positions = new ArrayList();

                        objRead2 = new System.IO.FileStream(sfilename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);

                        while (objRead2.Position != objRead2.Length)
                        {
                            byte[] bData = new byte[bufferSize];
                            string sBuffer = "";

                            nRead = objRead2.Read(bData, 0, bufferSize);

                            if (nRead > 0)
                            {
                                sBuffer = Encoding.GetEncoding(nCodePage).GetString(bData, 0, nRead);
                                objRich.AppendText(sBuffer);
                                // Keeps the caret near the top while text is appended.
                                objRich.SelectionStart = 1;

                                LoadStatus.Invoke(this, new StatusEventArgs("Loading file..." + ConvertBytesToMegabytes(objRead2.Position).ToString("0.00") + " megabytes have been loaded."));
                                if (nCount >= 4)
                                {
                                    System.Windows.Forms.Application.DoEvents();
                                    nCount = 0;
                                }
                                else
                                {
                                    ++nCount;
                                }
                            }
                        }
                    }
                }
#pragma warning disable CA1031
                catch
                {
                    System.IO.StreamReader objReader = new System.IO.StreamReader(sfilename, pEncoding);
                    objRich.Text = objReader.ReadToEnd();
                    objReader.Close();
                }
#pragma warning restore CA1031 

                objRead2.Close();
            }
            else
            {
                if (pPreview.Visible == false)
                {
                    objRich.Top = objRich.Top + this.pPreview.Height;
                    objRich.Height = objRich.Height - this.pPreview.Height;
                    pPreview.Visible = true;
                }


                // On Windows a preview discards the page table and hides groupBox1, giving its
                // height to rtxt_Edit.
                if (cglobal.IsWindows)
                {
                    if (File_Positions.Count > 0)
                    {
                        File_Positions.Clear();
                    }

                    if (this.groupBox1.Visible == true)
                    {
                        this.groupBox1.Visible = false;
                        this.rtxt_Edit.Height = this.rtxt_Edit.Height + this.groupBox1.Height;
                    }
                }
                int nRead = 0;

                if (objRich.RightToLeft == RightToLeft.No)
                {
                    //use a stringbuilder and the readblock function to load x amount of data into our textbox
                    System.Text.StringBuilder myStr = new System.Text.StringBuilder();
                    // Same slice logic as ReadTextStream, but decoded with pEncoding: at most
                    // usePreviewSize - 1 chars are read, and the whole buffer becomes the text.
                    char[] chChars = new char[System.Convert.ToInt32(strPreview)];

                    //create a stream reader object to read the stream
                    System.IO.StreamReader objReader = new System.IO.StreamReader(sfilename, pEncoding);
                    nRead = objReader.ReadBlock(chChars, 0, chChars.Length - 1);
                    var x = myStr.Append(chChars).ToString();
                    objRich.Text = x;
                    IsPreview = true;
                    objReader.Close();
                    objRead2.Close();
                }
                else
                {
                    // The right-to-left preview marks lines as the paged path does, except that
                    // the override mark goes in at index 5. It stops after the first append, once
                    // the buffer reaches usePreviewSize chars or the file ends. nRead stays 0
                    // here, and fCharLength becomes the buffered char count; both feed the label.
                    System.IO.StreamReader objReader = new System.IO.StreamReader(sfilename, pEncoding);
                    System.Text.StringBuilder pStr = new System.Text.StringBuilder();
                    string myData = "";

                    while (objReader.Peek() > -1)
                    {
                        myData = objReader.ReadLine();

                        if (myData.IndexOf('$') > -1)
                        {
                            myData = myData.Insert(5, "\u202E");
                            myData = myData.Insert(9, "\u202C");

                            System.Text.RegularExpressions.Regex variableSubfield = new System.Text.RegularExpressions.Regex(@"(\$[a-z0-9]){1}");
                            myData = variableSubfield.Replace(myData, " \u202E$1\u202C ");
                        }

                        pStr.Append(myData + System.Environment.NewLine);

                        if (pStr.Length >= System.Convert.ToInt32(strPreview) || objReader.Peek() == -1)
                        {
                            objRich.AppendText(pStr.ToString());
                            fCharLength = pStr.Length;
                            break;
                        }
                    }
                    objReader.Close();
                }

                // Fills the localized byte-count template with nRead and fCharLength.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "meEditor", "lb_types", "{loaded_bytes} of {file_bytes} bytes have been loaded.", ref str);
                str = str.Replace("{loaded_bytes}", nRead.ToString()).Replace("{file_bytes}", fCharLength.ToString());
                lb_bytes.Text = str;
            }

            // Windows only: formatting is reset to the control's font, undo history is cleared so
            // the load itself can't be undone, and the menus are refreshed.
            if (cglobal.IsWindows)
            {
                RichTextExtensions.ClearAllFormatting(objRich, objRich.Font);
                objRich.ClearUndo();
                SetMenus();
            }
        }

		#region SafeUpdateBarStatus
		/// <summary>
		/// Sets the status bar text from any thread: the task marshals the assignment to the UI
		/// thread with Invoke, and the caller returns without waiting.
		/// </summary>
		private void SafeUpdateBarStatus(string s)
		{
			Task t = new Task(() => 
            { 
				SBar1.Invoke(new Action(() => SBar1.Text = s));
			});
			t.Start();
		}
		#endregion

        #endregion

        #region MyLockWindowUpdate
        /// <summary>
        /// Calls the native LockWindowUpdate only on Windows and does nothing elsewhere; the
        /// argument is passed through unchanged.
        /// </summary>
        private void MyLockWindowUpdate(IntPtr zero)
		{
			if (cglobal.IsWindows == true)
			{
				LockWindowUpdate(zero);
			}
		}
		#endregion

        #region Right2Left
        /// <summary>
        /// Scans the text for right-to-left characters. When a run of them is followed by '$', CR
        /// or LF, it inserts a left-to-right mark (U+200E) before that character and sets
        /// pbHasRight2Left. For "...$aשלום$bx" the result is "...$aשלוםU+200E$bx". At the end, any
        /// mark directly after a '$' is removed.
        /// </summary>
        private string Right2Left(string toLoad)
		{
			bool Right_Left = false; //toggle to see if the string has right to left text
			char chs = '\u200E'; //unicode character for LTR Mark
			//---------------------------------------------
			//check to see if the string has any right to left text
			System.Text.StringBuilder newBuffer = new System.Text.StringBuilder();

			for (int i = 0; i < toLoad.Length; i++)
			{
				//Some unicode characters are distributed over two chars.
				if (Char.IsSurrogatePair(toLoad, i))
				{
					// A surrogate pair is copied whole and skipped without being classified, so it
					// neither sets nor clears the right-to-left flag.
					newBuffer.Append(toLoad.Substring(i,2));
					i++;
				}
				else
				{
					// For a single non-surrogate char this is its code point, despite the name
					// nLen. An unpaired surrogate makes ConvertToUtf32 throw ArgumentException.
					int nLen = Char.ConvertToUtf32(toLoad, i);
					//Hebrew = 05BE,05C0,05C3,05C6,05D0-05EA,05F0-05F4, FB1D,FB21,FB23,FB24,FB25,FB26,FB29,FB2A-FB36,FB38-FB3C,FB3E,FB40,FB41,FB43,FB44,FB46-FB4F
					//Arabic = 060D-061A,061E-061F,063B-063F,0640-066C,066E-06FF,077F-07FF, FB50-FC3F,FC40-FD8F,FD92-FDC7,FDF0-FDFD,FE70-FEFC
					//Thaana = U+0780 - U+07B1
						
					int pIsRTL = 0;

					// Code points below 1470 (U+05BE) are never right-to-left here, which skips
					// Latin and Greek in one test. From 1470 to 2142 the listed Hebrew through
					// Mandaic ranges are checked, 8207 (U+200F, the right-to-left mark) also
					// counts, and 64285 (U+FB1D) and above checks the presentation-form ranges.
					if (nLen >= 1470)  //We use 1470 because this filters the basic Latin and Greek charater sets.  1470 is the lower range of the unicode completely used right-to-left character ranges
					{ 
						if (nLen <= 2142)
						{
							if (nLen == 1470) pIsRTL = 1;  //Hebrew Punctuation maqaf
							else if (nLen  == 1472) pIsRTL = 1;   //Hebrew Punctuation paseq
							else if (nLen == 1475) pIsRTL = 1;   //Hebrew Punctuation sof pasuq
							else if (nLen == 1478) pIsRTL = 1;   //Hebrew Punctuation nun hafukha
							else if (nLen >= 1488 && nLen <= 1514) pIsRTL = 1;  //Hebrew (common letters) - letters (Alef to Tav)
							else if (nLen >= 1520 && nLen <= 1524) pIsRTL = 1;   //Hebrew Yiddish ligatures and punctuation
							else if (nLen == 1544) pIsRTL = 1;   //Arabic punctuation
							else if (nLen == 1547) pIsRTL = 1;   //Arabic punctuation
							else if (nLen == 1549) pIsRTL = 1;   //Arabic punctuation
							else if ((nLen == 1563)) pIsRTL = 1; //Arabic punctuation
							else if (nLen >= 1566 && nLen <= 1610) pIsRTL = 1; //Arabic punctuation and letters
							else if (nLen >= 1645 && nLen <= 1647) pIsRTL = 1; //Arabic letters
							else if (nLen >= 1649 && nLen <= 1749) pIsRTL = 1; //Arabic (common letters) various Arabic letters
							else if (nLen >= 1765 && nLen <= 1766) pIsRTL = 1; //Arabic letters
							else if (nLen >= 1774 && nLen <= 1775) pIsRTL = 1; //Arabic letters
							else if (nLen >= 1786 && nLen <= 1805) pIsRTL = 1; //Arabic letters and Syriac punctuation
							else if (nLen == 1808)  pIsRTL = 1; //Syriac
							else if (nLen >= 1810 && nLen <= 1839)  pIsRTL = 1; //Syriac (common letters)
							else if (nLen >= 1869 && nLen <= 1957)  pIsRTL = 1; //Syriac, Arabic supplement and Thaana letters
							else if (nLen == 1969)  pIsRTL = 1; //Thaana
							else if (nLen >= 1984 && nLen <= 2026) pIsRTL = 1; //NKO (common letters)
							else if (nLen >= 2036 && nLen <= 2037) pIsRTL = 1; //NKO - NKO low tone apostrophe, high tone apostrophe
							else if (nLen == 2042) pIsRTL = 1; //NKO
							else if (nLen >= 2048 && nLen <= 2069) pIsRTL = 1; //Samaritan (common letters)
							else if (nLen == 2074) pIsRTL = 1; //Samaritan modifier letter
							else if (nLen == 2084) pIsRTL = 1; //Samaritan modifier letter
							else if (nLen == 2088)  pIsRTL = 1; //Samaritan modifier letter
							else if (nLen >= 2096 && nLen <= 2110) pIsRTL = 1; //Samaritan punctuation
							else if (nLen >= 2112 && nLen <= 2136) pIsRTL = 1; //Mandaic letters
							else if (nLen == 2142) pIsRTL = 1; //Mandaic punctuation

						}
						else if (nLen == 8207)  pIsRTL = 1; //if character is an rtl mark, we want to leave it alone.
						else if (nLen >= 64285)
						{
							if (nLen == 64285) pIsRTL = 1; //Hebrew (rare ligature) YIDDISH YOD YOD PATAH
							else if (nLen >= 64287 && nLen <= 64296) pIsRTL = 1; //Hebrew (rare ligature)
							else if (nLen >= 64298 && nLen <= 64310) pIsRTL = 1; //Hebrew (rare ligature)
							else if (nLen >= 64312 && nLen <= 64316) pIsRTL = 1; //Hebrew (rare ligature)
							else if (nLen == 64318) pIsRTL = 1; //Hebrew (rare ligature)
							else if (nLen >= 64320 && nLen <= 64321) pIsRTL = 1; //Hebrew (rare ligature)
							else if (nLen >= 64323 && nLen <= 64324) pIsRTL = 1; //Hebrew (rare ligature)
							else if (nLen >= 64326 && nLen <= 64449) pIsRTL = 1; //Hebrew and Arabic presentation letters
							else if (nLen >= 64467 && nLen <= 64829) pIsRTL = 1; //Arabic Presentation letters
							else if (nLen >= 64848 && nLen <= 64911) pIsRTL = 1; //Arabic Presentation letters
							else if (nLen >= 64914 && nLen <= 64967) pIsRTL = 1; //Arabic Presentation letters
							else if (nLen >= 65008 && nLen <= 65020) pIsRTL = 1; //Arabic Presentation letters
							else if (nLen >= 65136 && nLen <= 65140) pIsRTL = 1; //Arabic Presentation letters
							else if (nLen >= 65142 && nLen <= 65276) pIsRTL = 1; //Arabic Presentation letters
							else if (nLen >= 67584 && nLen <= 67589) pIsRTL = 1; //Cypriot
							else if (nLen == 67592) pIsRTL = 1; //Cypriot
							else if (nLen >= 67594 && nLen <= 67637) pIsRTL = 1; //Cypriot
							else if (nLen >= 67639 && nLen <= 67640) pIsRTL = 1; //Cypriot
							else if (nLen == 67644) pIsRTL = 1; //Cypriot
							else if (nLen >= 67647 && nLen <= 67669) pIsRTL = 1; //Cypriot and Imperial Aramaic
							else if (nLen >= 67671 && nLen <= 67679) pIsRTL = 1; //Imperial Aramaic
							else if (nLen >= 67840 && nLen <= 67867) pIsRTL = 1; //Phoenician
							else if (nLen >= 67872 && nLen <= 67897) pIsRTL = 1; //Lydian
							else if (nLen == 67903) pIsRTL = 1; //Lydian
							else if (nLen == 68096) pIsRTL = 1; //KHAROSHTHI LETTER A
							else if (nLen >= 68112 && nLen <= 68115) pIsRTL = 1; //Kharoshthi letters
							else if (nLen >= 68117 && nLen <= 68119) pIsRTL = 1; //Kharoshthi letters
							else if (nLen >= 68121 && nLen <= 68147) pIsRTL = 1; //Kharoshthi letters
							else if (nLen >= 68160 && nLen <= 68167) pIsRTL = 1; //Kharoshthi letters
							else if (nLen >= 68176 && nLen <= 68184) pIsRTL = 1; //Kharoshthi letters
							else if (nLen >= 68192 && nLen <= 68223) pIsRTL = 1; //Old South Arabian
							else if (nLen >= 68352 && nLen <= 68405) pIsRTL = 1; //Avestan
							else if (nLen >= 68416 && nLen <= 68437) pIsRTL = 1; //Inscriptional Parthian
							else if (nLen >= 68440 && nLen <= 68466) pIsRTL = 1; //Inscriptional Parthian and Pahlavi
							else if (nLen >= 68472 && nLen <= 68479) pIsRTL = 1; //Inscriptional Pahlavi numbers
						}
					}

					// Right_Left stays set across neutral characters such as spaces and digits
					// until a '$', CR or LF consumes it, so one mark follows the whole run.
					if (pIsRTL == 1)
					{
						Right_Left = true;
					}

					if (toLoad[i] == '\u0024' || toLoad[i] == '\r' || toLoad[i] == '\n')
					{
						if (Right_Left == true)
						{
							// The mark is appended before the triggering character, so it sits
							// between the right-to-left run and the subfield delimiter or line
							// break.
							newBuffer.Append(chs);
							this.pbHasRight2Left = true;
							Right_Left = false;
						}
					}
                    newBuffer.Append(toLoad[i]);
               }
			}
				
			//Sad that we're doing this, but the \u0024 unicode character will nake it through above, so
			//we'll replace it later.
			if (newBuffer.ToString().IndexOf("$" + chs.ToString()) > -1)
			{
				newBuffer.Replace("$" + chs.ToString(), "$");
			}
			//--------------------------------------------------------------------------------------
			return newBuffer.ToString();
		}
		#endregion

        #region StreamIn - readStreamCallback
        /// <summary>
        /// Read callback for a native stream-in: dwCookie is a GCHandle whose target is the source
        /// FileStream. Up to cb - 1 bytes are read and copied into pbBuff, their count goes to pcb,
        /// and 0 is returned. At end of file, or on any exception, pcb is zero and 1 is returned,
        /// which ends the transfer.
        /// </summary>
        private static IntPtr StreamIn(IntPtr dwCookie, IntPtr pbBuff, IntPtr cb, out IntPtr pcb)
		{
			byte[] pbBuffer = new byte[cb.ToInt32()];
			int Result = 0; //RTF Result Code
			FileStream pFile = (FileStream)(((GCHandle)dwCookie).Target);
			pcb = cb;

			try
			{
				pcb = (IntPtr)(pFile.Read(pbBuffer, 0, cb.ToInt32() - 1));		//store the number of bytes read
				if (pcb.ToInt32() <= 0)
				{
					pcb = IntPtr.Zero;
					Result = 1;	//an error has occurred
					return (IntPtr)Result;
				}
                Marshal.Copy(pbBuffer, 0, pbBuff, pcb.ToInt32());	//copy the bytes read into the control's buffer
			} 
			catch
			{
				pcb = IntPtr.Zero;
				Result = 1;
                return (IntPtr)Result;
			}
			return (IntPtr)Result;
		}
		#endregion

        #region StreamOut - writeStreamCallback
        /// <summary>
        /// Write callback for a native stream-out: copies cb bytes out of the native buffer and
        /// writes them all to the FileStream behind the GCHandle, reporting cb in pcb and returning
        /// 0. A write failure reports zero bytes and returns 1.
        /// </summary>
        private static IntPtr StreamOut(IntPtr dwCookie, IntPtr pbBuff, IntPtr cb, out IntPtr pcb)
		{
			byte[] pbBuffer = new byte[cb.ToInt32()];
			Marshal.Copy(pbBuff, pbBuffer, 0, cb.ToInt32());
			uint Result = 0;	//RTF Result Code
			FileStream objFileStream = (FileStream)((GCHandle)dwCookie).Target;
			pcb = cb;

			try
			{
				objFileStream.Write(pbBuffer, 0, cb.ToInt32());		//Write bytes to file
			}
			catch
			{
				pcb = IntPtr.Zero;
				Result = 1;
			}
            return (IntPtr)Result;
		}
		#endregion

        #region Jump to Record
        /// <summary>
        /// Prompts for a record number with localized text and jumps only when the dialog returns
        /// OK. The raw string is passed on unparsed.
        /// </summary>
        private void mnuEditJumpTo_Click(System.Object sender, System.EventArgs e)
		{
			string Response = "";
			string message = "";
			string title = "";

			message = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "meEditor", "jumpmessage", "Jump to Record:");
			title = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "meEditor", "jumptitle", "Jump to...");

			if (InputBox.ShowInputBox(message, title, out Response,"")  == DialogResult.OK) 
			{
				JumpToRecord(Response);
			}
		}

        /// <summary>
        /// Moves the caret to the given 1-based record. The target page comes from recordsperpage
        /// and is loaded with JumpToPage if it isn't current; then the lines on that page are
        /// walked, counting record starts. Parse or selection errors are swallowed, so input such
        /// as "abc" does nothing.
        /// </summary>
        internal void JumpToRecord(string s)
        {
            string pRecordCount = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100", ref pRecordCount);
            
            int nPosition = 0;
            try
            { 
                int nIndex = 0;
                int pToCount = Convert.ToInt32(s);;
                int nStr = 0;

                int nCharCount = 0;

                // Line-break width used to turn line lengths into character offsets: 2 when Text
                // contains CRLF, 1 for a bare CR or LF, and 0 when there is a single line.
                if (rtxt_Edit.Text.IndexOf("\r\n") > -1)
                { 

                    nCharCount = 2;
                }
                else if (rtxt_Edit.Text.IndexOf("\r") > -1)
                {
                    nCharCount = 1;
                }
                else if (rtxt_Edit.Text.IndexOf("\n") > -1)
                {
                    nCharCount = 1;
                }

                // Rounds up: record 250 with 100 per page gives 2 with remainder 50, so page 3;
                // record 200 stays on page 2.
                int reqPage = pToCount / Convert.ToInt32(pRecordCount);
                if ((pToCount % Convert.ToInt32(pRecordCount)) != 0)
                {
                    reqPage++;
                }

                // CurrentPage is zero-based, hence reqPage - 1. pToCount then becomes the
                // zero-based offset within the page: 250 becomes (250 - 1) % 100 = 49.
                if ((int)reqPage - 1 != (int)CurrentPage)
                {
                    JumpToPage(reqPage);
                 }
                pToCount = (pToCount - 1) % Convert.ToInt32(pRecordCount);

                // nStr is the running offset just past each line's break. At each record start
                // (=LDR or =000) either the target is found or nPosition moves past that start
                // line. For pToCount 49 the loop breaks at the 51st start, with nPosition taken
                // from the 50th, so nPosition - nCharCount is the end of the target's leader line.
                foreach (string sLine in rtxt_Edit.Lines)
                {
                    nStr += (sLine.Length + nCharCount);
                    if (sLine.ToLower().StartsWith("=ldr") || sLine.ToLower().StartsWith("=000"))
                    {
                        if (pToCount + 1 == nIndex)
                        {
                            // Selecting the next record's start and scrolling to it first, then
                            // moving the caret back, brings the target record into view before the
                            // caret lands on it.
                            rtxt_Edit.SelectionStart = nStr - nCharCount;
                            rtxt_Edit.ScrollToCaret();
                            rtxt_Edit.SelectionStart = nPosition - nCharCount;
                            rtxt_Edit.Focus();
                            rtxt_Edit.SelectionStart = nPosition - nCharCount;
                            break;
                        }
                        else
                        {
                            nPosition = nStr;
                            nIndex++;
                        }
                    }
                }

                // These lines also run after a break, with the same offsets. When the target is
                // the last record on the page no break happens: nStr is then the end of the text,
                // so the view scrolls to the bottom and the caret goes to the last leader line.
                rtxt_Edit.SelectionStart = nStr - nCharCount;
                rtxt_Edit.ScrollToCaret();
                rtxt_Edit.SelectionStart = nPosition - nCharCount;
                rtxt_Edit.Focus();
                rtxt_Edit.SelectionStart = nPosition - nCharCount;
            }
            catch (Exception)
            { 
                //The catch allows the app to proceed without failing, when the amount of user input contains an nonexistent record position
            }
        }

		
		#endregion

        #region Link Clicked
        /// <summary>
        /// Reloads the whole file into the editor and leaves preview mode. Pending edits are saved
        /// to Loaded_File first so the reload includes them. LoadOverride then makes the loaders
        /// and the writer treat the control as holding the full file, and a status window without a
        /// cancel button stays up for the duration, kept in _pStatus.
        /// </summary>
        private void lnkLoadAll_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            if (txt_change == true)
            {
                SaveFile(Loaded_File, false, false);
                txt_change = false;
                bool_manual_edit = false;
            }


            LoadOverride = true;
            var status = new frmStatus();
            _pStatus = status;
            status.lbCaption.Text = "Loading data file...Please wait.";
            status.cmdCancel.Visible = false;
            status.Show();
            LoadFile(Loaded_File, true, true, false);
            status.Close();

            // After the reload the lock button shows the unlocked image and tooltip, and the
            // editor becomes writable.
            cglobal.mglobal.LoadEmbeddedImage(cmdlock, "MarcEdit.Security-broken.png");
            string pTxt = "";
            pTxt = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "meEditor", "unlocked", "Preview Pane is unlocked.");

            System.Windows.Forms.ToolTip tLock = new System.Windows.Forms.ToolTip();
            tLock.SetToolTip(cmdlock, pTxt);
            rtxt_Edit.ReadOnly = false;

		}
        #endregion

        #region mnuToolsLC_Click
        /// <summary>
        /// Saves the current editor text to a new temp file in the current encoding and runs
        /// NormalizeLC on it, passing the path by reference. Only when a non-empty string comes
        /// back are the path and that string handed to UpdateEditor.
        /// </summary>
        private void mnuToolsLC_Click(System.Object sender, System.EventArgs e)
		{
            meedit60.meedit60 objMEdit = cglobal.mglobal.CreateMEditObject(null);
			string str;
			string Return;

			objMEdit.FileEncoding = pEncoding;
			str = cglobal.mglobal.GenerateTempFile();
			SaveFile(str, false, false);

			Return = objMEdit.NormalizeLC(  ref str);
			if (Return.Length > 0)
			{
                cglobal.mglobal.UpdateEditor(this, str, Return, 1, true, false);
			}
		}
		#endregion
	}
}
