/*
 * Loads a file into the editor and writes the editor's text back out, converting between the
 * mnemonic text shown in rtxt_Edit and the format on disk. LoadFile picks a path by extension.
 * Mnemonic and other text files are read as they are, while .mrc, MARCXML and MODS files are first
 * turned into a temporary mnemonic file by the MARC engine, and that file is what the editor then
 * holds. SaveXMLFile runs that chain backwards for XML sources. Consolidate_TempFiles rebuilds a
 * paged document by merging the edited page files named in Page_Table with the unedited line
 * ranges given by File_Positions. The load and save paths share form state such as g_enumXML,
 * edit_stream, txt_change and the preview flags, and the SaveFile overloads at the end all funnel
 * into one wider overload.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using static MarcEdit.RichTextExtensions;
using Application = System.Windows.Forms.Application;
using ImageFormat = System.Drawing.Imaging.ImageFormat;

namespace MarcEdit
{
    public partial class meEditor : Form, Interfaces.IHost
    {
        #region File Open/Close

        /// <summary>
        /// Loads sfilename into rtxt_Edit. showstatus decides whether the load time goes to the
        /// status bar. setFileName decides whether the file becomes Loaded_File, heads the recent
        /// list and appears in the title. btext_changed is written to txt_change once loading ends.
        /// Layout is suspended from the point the text is cleared, and on Windows redrawing is too,
        /// so every early return after that point goes through EndLoad to undo both.
        /// </summary>
        public void LoadFile(string sfilename, bool showstatus, bool setFileName, bool btext_changed)
        {
            // Status text is only written on Windows; elsewhere the timing message is dropped.
            if (cglobal.IsWindows == false)
            {
                showstatus = false;
            }

            // records_keys is reset on every call, including calls that return early below.
            records_keys = null;
            IntPtr hCursor = IntPtr.Zero;
            string status = "";



            //First, let's see if we're in a changed state
            if (loadSilent == false)
            {
                // Unless loadSilent is set, a false result from IsChanged ends the call here,
                // before the editor text is touched.
                if (IsChanged(this) == false)
                {
                    return;
                }
            }

            if (File.Exists(sfilename) == false)
            {
                // A blank or whitespace-only name returns quietly; any other missing path raises
                // the file-not-found message with {file_path} filled in.
                if (sfilename.Trim().Length == 0)
                    return;

                status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/file_not_found_error", sfilename + " cannot be found.");
                status = status.Replace("{file_path}", sfilename);

                cglobal.mglobal.RaiseMessage(status);
                return;
            }

            // Preview evaluation is on by default ("1"); any other stored value skips the size
            // check entirely.
            string use_preview = "1";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "evaluate4preview", "1", ref use_preview);
            if (use_preview == "1")
            {
                // Size limit in bytes: 100,000,000 with legacy paging turned on, 500,000,000 when
                // enable_legacy_paging is "0", its default. A 300,000,000-byte file, for example,
                // prompts only under legacy paging.
                int filesize = 100000000;
                string scustom_paging = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "enable_legacy_paging", "0", ref scustom_paging);
                if (scustom_paging == "0")
                    filesize = 500000000;


                FileInfo fi = new FileInfo(sfilename);


                // The prompt appears only while bdecision is false, and never for a silent load or
                // when the editor is already in preview mode. Either answer sets bdecision, so
                // later loads on this form skip the question.
                if (fi.Length >= filesize && IsPreview == false && bdecision == false && loadSilent == false)
                {
                    //Large files are getting to be fairly common.  We will only prompt once.
                    if (MessageBox.Show(
                        "Loading large files in paging mode can take time.  Would you like to edit this file in preview mode?",
                        "Loading large files", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        IsPreview = true;
                    }
                    else
                    {
                        // Declining preview turns word wrap off in both the menu check and the
                        // text box.
                        mnuEditWrap.Checked = false;
                        rtxt_Edit.WordWrap = false;
                    }

                    bdecision = true;
                }
            }


            //Set global for loading
            if (setFileName)
            {
                // Builds the recent-files list as a semicolon-separated string headed by the new
                // file, skipping blank entries and any earlier copy of the same path. Opening b
                // with a, b and c in gRecentF stores "b;a;c". status serves only as a scratch
                // variable here.
                string tstring = "";
                tstring = sfilename;
                // previewed_mrc_file_name is cleared here and set again only by the .mrc branch
                // below.
                previewed_mrc_file_name = "";

                foreach (DictionaryEntry g in gRecentF)
                {
                    status = g.Value.ToString();
                    if (status.Length == 0)
                        continue;
                    if (status != sfilename)
                    {
                        tstring = tstring + ";" + status;
                    }
                }

                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recentlist", tstring);
            }

            // The old text is cleared and made editable before reading; ReadOnly is set again near
            // the end from the preview state.
            rtxt_Edit.Select(0, 0);
            rtxt_Edit.Text = "";
            rtxt_Edit.ReadOnly = false;
            Cursor = Cursors.WaitCursor;
            Region rg = new Region(ClientRectangle);
            SuspendLayout();

            // BeginUpdate is paired with the Windows-only EndUpdate near the end of this method
            // and in EndLoad.
            if (cglobal.IsWindows)
                BeginUpdate();


            // Extensions are tested with EndsWith, which is case-sensitive by default, so a name
            // such as FILE.MRK falls through to the plain text branch at the end.
            if (sfilename.EndsWith(".mrk") || sfilename.EndsWith(".mrk8"))
            {
                var fs1 = DateTime.Now;
                ReadRichTextStream(rtxt_Edit, sfilename);
                var fs2 = DateTime.Now;
                var ts = fs2.Subtract(fs1);

                if (showstatus == true)
                {
                    status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_open",
                        sfilename + " loaded in " + ts.TotalSeconds.ToString("0.000000") +
                        " seconds.");
                    status = status.Replace("{file_path}", sfilename).Replace("{nnn}", ts.TotalSeconds.ToString("0.000000"));


                    SBar1.Text = status;
                }

               // Mnemonic files are marked as such for the save path.
               edit_stream = file_types.mrk;
            }
            else if (sfilename.EndsWith(".mrc"))
            {
                int err = 0;
                int howmany = 0;
                string strOldFile = "";


                // The binary file is converted into this temporary .mrk file, which is what the
                // editor then holds.
                strOldFile = cglobal.mglobal.GenerateTempFile(".mrk");

                var t = cglobal.mglobal.CreateMARCEngine();

                var fs1 = DateTime.Now;

                if (System.IO.File.Exists(sfilename))
                {
                    previewed_mrc_file_name = sfilename;
                    string diacritics = "";
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "diacritics", "1", ref diacritics);
                    // A diacritics setting of "0" passes an extra argument of 2 to ReadMarc; any
                    // other value uses the shorter call.
                    if (diacritics == "0")
                        err = t.ReadMarc(ref sfilename, ref strOldFile, out howmany, 2);
                    else
                        err = t.ReadMarc(ref sfilename, ref strOldFile, out howmany);

                    // A result of zero or less is treated as a failed conversion and ends the load
                    // through EndLoad.
                    if (err <= 0)
                    {
                        status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/valid_marc_error",
                            "Undefined error.  Please make certain that this file is valid MARC.");
                        cglobal.mglobal.RaiseError(status);
                        EndLoad();
                        return;
                    }


                    // The converted file is read only after a successful conversion, and the
                    // timing covers both the conversion and the read.
                    ReadRichTextStream(rtxt_Edit, strOldFile);
                    var fs2 = DateTime.Now;
                    var ts = fs2.Subtract(fs1);



                    // From here the temporary mnemonic file replaces the .mrc path. The status
                    // message names it, and setFileName is forced to true so that Loaded_File and
                    // the title point to it. previewed_mrc_file_name keeps the original path.
                    sfilename = strOldFile;

                    if (showstatus == true)
                    {
                        status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_open",
                            sfilename + " loaded in " + ts.TotalSeconds.ToString("0.000000") +
                            " seconds.");
                        status = status.Replace("{file_path}", sfilename).Replace("{nnn}",
                            ts.TotalSeconds.ToString("0.000000"));

                        SBar1.Text = status;
                    }
                    edit_stream = file_types.mrk;
                    setFileName = true;
                }
            }
            else if (sfilename.EndsWith(".xml") || sfilename.EndsWith(".mrcx"))
            {
                var t = cglobal.mglobal.CreateMARCEngine();

                string tempfile = "";
                string tempfile2 = "";
                string tempfile3 = "";
                string tempfile4 = "";

                int err = 0;

                // tempfile4 holds the stylesheet path from the xslt/marcxml setting, handed to the
                // MARCXML-to-MARC step.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref tempfile4);


                var fs1 = DateTime.Now;

                g_enumXML = GetXMLTypes(sfilename);

                string sax = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marcxml_sax", "1", ref sax);

                // With marcxml_sax at its default "1", the stylesheet path is dropped and null is
                // passed instead.
                if (sax == "1")
                {
                    tempfile4 = null;
                }

                // MARCXML is converted in two steps: XML to binary MARC in tempfile, then MARC to
                // mnemonic text in tempfile2. A non-zero error code from either step stops the
                // load.
                if (g_enumXML == mglobal.XMLTYPES.marc21xml)
                {
                    tempfile = cglobal.mglobal.GenerateTempFile("");

                    t.ReadMARCXMLtoMARC(ref sfilename, ref tempfile, ref tempfile4, out err);
                    if (err != 0)
                    {
                        status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                            "frmTools/txt_Results_Error", "Error Number: " + err.ToString());
                        status = status.Replace("{error_number}", err.ToString());

                        cglobal.mglobal.RaiseMessage(status);
                        EndLoad();
                        return;
                    }

                    tempfile2 = cglobal.mglobal.GenerateTempFile("");
                    err = 0;
                    t.ReadMarc(ref tempfile, ref tempfile2, out err);

                    if (err != 0)
                    {
                        status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                            "frmTools/txt_Results_Error", "Error Number: " + err.ToString());
                        status = status.Replace("{error_number}", err.ToString());

                        cglobal.mglobal.RaiseMessage(status);
                        EndLoad();
                        return;
                    }

                    // g_enumXML goes back to none once the text is loaded; gboolIsXML is what
                    // records that the source was XML.
                    g_enumXML = mglobal.XMLTYPES.none;
                    // tempfile3 is still empty on this path, so tempfile2 is the file read and it
                    // becomes sfilename.
                    if (tempfile3.Length > 0)
                    {
                        sfilename = tempfile3;

                        ReadRichTextStream(rtxt_Edit, tempfile3);
                    }
                    else
                    {
                        sfilename = tempfile2;

                        ReadRichTextStream(rtxt_Edit, tempfile2);
                    }

                    var fs2 = DateTime.Now;
                    var ts2 = fs2.Subtract(fs1);

                    if (showstatus == true)
                    {
                        status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_open",
                            sfilename + " loaded in " +
                            ts2.TotalSeconds.ToString("0.000000") + " seconds.");
                        status = status.Replace("{file_path}", sfilename).Replace("{nnn}",
                            ts2.TotalSeconds.ToString("0.000000"));

                        SBar1.Text = status;
                    }

                    // File.Exists returns false for an empty path, so only tempfile is removed
                    // here and the loaded tempfile2 stays.
                    if (File.Exists(tempfile))
                        File.Delete(tempfile);
                    if (File.Exists(tempfile3))
                        File.Delete(tempfile3);

                    gboolIsXML = true;
                }
                else if (g_enumXML == mglobal.XMLTYPES.mods3)
                {
                    // MODS takes three steps: the stylesheet converts it to MARCXML in tempfile,
                    // that becomes binary MARC in tempfile2, and that becomes mnemonic text in
                    // tempfile3.
                    string mods_to_mods34_template = "";
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "translations/mods/tomarc", "",
                        ref mods_to_mods34_template);
                    tempfile = cglobal.mglobal.GenerateTempFile("");
                    tempfile2 = cglobal.mglobal.GenerateTempFile("");

                    // The stylesheet path comes from the xslt/translations/mods/tomarc setting and
                    // is passed as stored, even when empty.
                    t.ReadXMLtoXML(ref sfilename, ref tempfile, ref mods_to_mods34_template, out err, null);
                    if (err != 0)
                    {
                        status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                            "frmTools/txt_Results_Error", "Error Number: " + err);
                        status = status.Replace("{error_number}", err.ToString());

                        cglobal.mglobal.RaiseMessage(status);
                        EndLoad();
                        return;
                    }

                    t.ReadMARCXMLtoMARC(ref tempfile, ref tempfile2, ref tempfile4, out err);

                    if (err != 0)
                    {
                        status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                            "frmTools/txt_Results_Error", "Error Number: " + err.ToString());
                        status = status.Replace("{error_number}", err.ToString());

                        cglobal.mglobal.RaiseMessage(status);
                        EndLoad();
                        return;
                    }

                    tempfile3 = cglobal.mglobal.GenerateTempFile("");

                    err = 0;
                    t.ReadMarc(ref tempfile2, ref tempfile3, out err);

                    if (err != 0)
                    {
                        status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                            "frmTools/txt_Results_Error", "Error Number: " + err.ToString());
                        status = status.Replace("{error_number}", err.ToString());

                        cglobal.mglobal.RaiseMessage(status);
                        EndLoad();
                        return;
                    }

                    // Unlike the other branches, this one writes no load-time status text.
                    g_enumXML = mglobal.XMLTYPES.none;
                    sfilename = tempfile3;
                    ReadRichTextStream(rtxt_Edit, tempfile3);
                    // tempfile3 is not deleted because it is now the loaded file.
                    if (File.Exists(tempfile))
                        File.Delete(tempfile);
                    if (File.Exists(tempfile2))
                        File.Delete(tempfile2);
                    gboolIsXML = true;
                }
                else
                {
                    // For any other XML type no conversion runs and the temp names are all still
                    // empty, so the original file is read as it is.
                    g_enumXML = mglobal.XMLTYPES.none;
                    if (tempfile3.Length > 0)
                    {
                        ReadRichTextStream(rtxt_Edit, tempfile3);
                    }
                    else if (tempfile2.Length > 0)
                    {
                        ReadRichTextStream(rtxt_Edit, tempfile2);
                    }
                    else
                    {
                        ReadRichTextStream(rtxt_Edit, sfilename);
                    }

                    var fs2 = DateTime.Now;
                    var ts2 = fs2.Subtract(fs1);

                    if (showstatus == true)
                    {
                        status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_open",
                            sfilename + " loaded in " + ts2.TotalSeconds.ToString("0.000000") +
                            " seconds.");
                        status = status.Replace("{file_path}", sfilename).Replace("{nnn}",
                            ts2.TotalSeconds.ToString("0.000000"));

                        SBar1.Text = status;
                    }


                    // These checks are false for the empty names, so nothing is deleted and the
                    // source file is left in place.
                    if (File.Exists(tempfile))
                        File.Delete(tempfile);
                    if (File.Exists(tempfile2))
                        File.Delete(tempfile2);
                    if (File.Exists(tempfile3))
                        File.Delete(tempfile3);

                    gboolIsXML = true;
                }
            }

            else
            {
                // Any other extension is read as plain text and marked file_types.txt.
                var fs1 = DateTime.Now;
                ReadRichTextStream(rtxt_Edit, sfilename);

                var fs2 = DateTime.Now;
                var ts = fs2.Subtract(fs1);

                if (showstatus == true)
                {
                    status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_open",
                        sfilename + " loaded in " + ts.TotalSeconds.ToString("0.000000") +
                        " seconds.");
                    status = status.Replace("{file_path}", sfilename).Replace("{nnn}", ts.TotalSeconds.ToString("0.000000"));


                    SBar1.Text = status;
                }

                edit_stream = file_types.txt;
            }



            // Loaded_File and the title use sfilename as it now stands, which for converted
            // formats is the temporary mnemonic file. The title is the meEditor/title dictionary
            // entry (default MarcEditor) followed by the bare file name.
            if (setFileName)
            {
                Loaded_File = sfilename;

                LoadRecentList();
                this.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "meEditor", "title", "MarcEditor", true) +
                            ": " + Path.GetFileName(Path.GetFileName(sfilename));
            }

            // txt_change is set here and again after layout resumes, so both SetMenus calls and
            // the final state see btext_changed.
            txt_change = btext_changed;
            SetMenus(true);
            // The editor stays editable unless it is in preview mode without LoadOverride; the
            // lock button's icon and tooltip show which state applies.
            if (IsPreview == false || LoadOverride == true)
            {
                rtxt_Edit.ReadOnly = false;
                cglobal.mglobal.LoadEmbeddedImage(cmdlock, "MarcEdit.Security-broken.png");
                string sTemp = "";
                ToolTip tip = new ToolTip();
                sTemp = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "meEditor", "unlocked",
                    "Preview Pane is unlocked.");
                tip.SetToolTip(cmdlock, sTemp);
            }
            else
            {
                rtxt_Edit.ReadOnly = true;
                cglobal.mglobal.LoadEmbeddedImage(cmdlock, "MarcEdit.Secure.png");
                string sTemp = "";
                ToolTip tip = new ToolTip();
                sTemp = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "meEditor", "locked",
                    "Preview Pane is locked.");
                tip.SetToolTip(cmdlock, sTemp);
            }

            Cursor = Cursors.Default;
            rtxt_Edit.SelectionStart = 0;

            if (cglobal.IsWindows)
            {
                // groupBox1 is shown only when File_Positions holds page entries. The text box
                // gives up or takes back exactly the group box height, and only when visibility
                // changes, so repeated loads keep the two heights balanced.
                if (File_Positions.Count <= 0)
                {
                    if (groupBox1.Visible == true)
                    {
                        groupBox1.Visible = false;
                        rtxt_Edit.Height = rtxt_Edit.Height + groupBox1.Height;
                    }
                }
                else
                {
                    if (groupBox1.Visible == false)
                    {
                        groupBox1.Visible = true;
                        rtxt_Edit.Height = rtxt_Edit.Height - groupBox1.Height;
                    }
                }

                EndUpdate();
            }

            // In locked preview mode the preview panel and its controls are repainted explicitly.
            if (IsPreview == true && LoadOverride == false && pPreview.Visible == true)
            {
                pPreview.Invalidate();
                cmdlock.Invalidate();
                lb_bytes.Invalidate();
                lnkLoadAll.Invalidate();
            }

            ResumeLayout(true);
            Invalidate(true);
            txt_change = btext_changed;

            // Setting TopMost on and straight off raises the form above other windows without
            // leaving it pinned there.
            TopMost = true;
            GC.Collect();
            TopMost = false;

            SetMenus();

            //Toggle Line Numbers if need be
            if (bShowLines)
                ShowLineNumbers(true);

            // Processes pending window messages so the new text and layout are painted before the
            // method returns.
            Application.DoEvents();
        }

        // Undoes the wait cursor, layout suspension and redraw stop that LoadFile sets up, for a
        // load that ends early on a conversion error.
        private void EndLoad()
        {
            Cursor = Cursors.Default;
            if (cglobal.IsWindows)
                EndUpdate();
            ResumeLayout(true);
        }

        /// <summary>
        /// Writes the editor text back as XML for the source type held in g_enumXML. The text goes
        /// to a temp mnemonic file, ReadMnemonic turns it into binary MARC, and ReadMARCtoXML
        /// produces MARCXML. For MARC21 XML that last step writes sfilename directly. For MODS it
        /// writes tempfile3, which the translations/mods/toxml stylesheet then turns into
        /// sfilename. Any non-zero error code shows a message and returns, leaving txt_change as it
        /// was, so the text still counts as changed.
        /// </summary>
        public void SaveXMLFile(string sfilename, bool showstatus, bool setFileName)
        {
            string status = "";

            string tempfile = cglobal.mglobal.GenerateTempFile("");
            string tempfile2 = cglobal.mglobal.GenerateTempFile("");
            string tempfile3 = cglobal.mglobal.GenerateTempFile("");
            string xsl_file = "";
            int err = 0;
            var t = cglobal.mglobal.CreateMARCEngine();
            DateTime fs1 = default(DateTime);

            if (g_enumXML == mglobal.XMLTYPES.marc21xml)
            {
                fs1 = DateTime.Now;
                WriteRichTextStream(rtxt_Edit, tempfile);
                t.ReadMnemonic(ref tempfile, ref tempfile2, out err);
                if (err != 0)
                {
                    status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                        "frmTools/txt_Results_Error", "Error Number: " + err.ToString());
                    status = status.Replace("{error_number}", err.ToString());

                    cglobal.mglobal.RaiseMessage(status);
                    return;
                }

                err = 0;
                // The same xslt/marcxml setting used when loading serves as the stylesheet for
                // MARC to XML.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xsl_file);

                t.ReadMARCtoXML(ref tempfile2, ref sfilename, ref xsl_file, out err);
                if (err != 0)
                {
                    status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                        "frmTools/txt_Results_Error", "Error Number: " + err.ToString());
                    status = status.Replace("{error_number}", err.ToString());

                    cglobal.mglobal.RaiseMessage(status);
                    return;
                }
            }
            else if (g_enumXML == mglobal.XMLTYPES.mods3)
            {
                fs1 = DateTime.Now;
                WriteRichTextStream(rtxt_Edit, tempfile);
                t.ReadMnemonic(ref tempfile, ref tempfile2, out err);
                if (err != 0)
                {
                    status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                        "frmTools/txt_Results_Error", "Error Number: " + err.ToString());
                    status = status.Replace("{error_number}", err.ToString());

                    cglobal.mglobal.RaiseMessage(status);
                    return;
                }

                err = 0;
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xsl_file);
                t.ReadMARCtoXML(ref tempfile2, ref tempfile3, ref xsl_file, out err);
                if (err != 0)
                {
                    status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                        "frmTools/txt_Results_Error", "Error Number: " + err.ToString());
                    status = status.Replace("{error_number}", err.ToString());

                    cglobal.mglobal.RaiseMessage(status);
                    return;
                }

                string mods_to_mods34_template = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "translations/mods/toxml", "",
                    ref mods_to_mods34_template);
                // The reverse MODS stylesheet comes from xslt/translations/mods/toxml and writes
                // the final file.
                t.ReadXMLtoXML(ref tempfile3, ref sfilename, ref mods_to_mods34_template, out err, null);

                if (err != 0)
                {
                    status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                        "frmTools/txt_Results_Error", "Error Number: " + err.ToString());
                    status = status.Replace("{error_number}", err.ToString());

                    cglobal.mglobal.RaiseMessage(status);
                    return;
                }

            }

            // Temp files are removed only after a run with no errors.
            if (File.Exists(tempfile)) File.Delete(tempfile);
            if (File.Exists(tempfile2)) File.Delete(tempfile2);
            if (File.Exists(tempfile3)) File.Delete(tempfile3);

            var fs2 = DateTime.Now;
            var ts = fs2.Subtract(fs1);

            if (showstatus == true)
            {
                status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_save",
                    sfilename + " saved in " + ts.TotalSeconds.ToString("0.000000") + " seconds.");
                status = status.Replace("{file_path}", sfilename).Replace("{nnn}",
                    ts.TotalSeconds.ToString("0.000000"));

                SBar1.Text = status;
            }



            // A completed save clears both change flags.
            txt_change = false;
            bool_manual_edit = false;
        }

        /// <summary>
        /// Writes a paged document to sfilename. ssource is the full source file that
        /// File_Positions indexes. An empty ssource means the current editor text is first saved to
        /// a temp file and used instead. With legacy paging on, the legacy routine does the work.
        /// Otherwise Page_Table, keyed by page index as a string, names the edited page files. When
        /// it holds entries, pages are walked in order: edited pages are copied from their files,
        /// and runs of unedited pages are read from ssource.
        /// </summary>
        private void Consolidate_TempFiles(string ssource, string sfilename, int recs_per_page, bool AutoSave = false)
        {
            string scustom = "";
            if (ssource == "")
            {
                string pagefile = cglobal.mglobal.GenerateTempFile("");
                SavePageFile(pagefile);
                ssource = pagefile;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "enable_legacy_paging", "0", ref scustom);
            if (scustom == "1")
            {
                Consolidate_TempFiles_Legacy(ssource, sfilename, recs_per_page);
                return;
            }

            // lb is the platform line break as Windows-1252 bytes, two bytes for \r\n. It is used
            // to check page endings and to add missing ones.
            byte[] lb = System.Text.Encoding.GetEncoding(1252).GetBytes(System.Environment.NewLine);

            if (Page_Table.Count > 0)
            {
                string tmpfile = cglobal.mglobal.GenerateTempFile("");

                // The source is opened with FileShare.None, so no other handle can open it while
                // the merge reads it.
                FileStream FS = new FileStream(ssource, FileMode.Open, FileAccess.Read, FileShare.None,
                    4096, FileOptions.RandomAccess);

                FileStream FS1 = new FileStream(tmpfile, FileMode.Create,
                    FileAccess.ReadWrite);

                byte[] read;
                int bytes = 0;

                int end_byte = 0;
                // A start_pos of -1 means no unedited range is open; the next unedited page sets
                // it.
                int start_pos = -1;
                bool isLarge = false;


                int last_pos = File_Positions.Count - 1;
                int curloc = -1;
                // File_Positions values are used as line numbers into this reader, which only
                // moves forward. curloc keeps the index of the last line read between GetLines
                // calls and starts at -1.
                StreamReader sr = new StreamReader(FS, pEncoding, false);
                for (int i = 0; i < File_Positions.Count; i++)
                {
                    Page_Positions pp = (Page_Positions) File_Positions[i];

                    if (start_pos == -1)
                        start_pos = (int) pp.start_position;

                    // An open unedited range is written out (isLarge) when the next page is
                    // edited, when the current page is the last, or when the range spans
                    // 50,000,000 positions. With pages 0 to 4 and only page 2 in Page_Table, pages
                    // 0 and 1 go out as one range at i = 1. Page 2 then comes from its file, and
                    // pages 3 and 4 go out together at i = 4.
                    if (Page_Table[(i + 1).ToString()] == null && i != last_pos)
                    {

                        end_byte = (int) pp.end_position;
                        if ((end_byte - start_pos) >= 50000000)
                            isLarge = true;
                    }
                    else if (i == last_pos)
                    {
                        //Since we stop at the last record we have to re-evaluated one last time...
                        end_byte = (int) pp.end_position;
                        isLarge = true;
                    }
                    else
                    {
                        end_byte = (int) pp.end_position;
                        isLarge = true;
                    }

                    if (Page_Table[i.ToString()] != null)
                    {
                        // An edited page resets the range markers, so the next unedited page
                        // starts a new range. Any range before it was already written at the
                        // previous index, because an edited next page forces isLarge there.
                        start_pos = -1;
                        end_byte = -1;
                        FileStream pageFS = new FileStream((string) Page_Table[i.ToString()], FileMode.Open,
                            FileAccess.Read);

                        read = new byte[pageFS.Length];
                        bytes = pageFS.Read(read, 0, (int) pageFS.Length);
                        pageFS.Close();

                        //Normalized for consistency at the point of writing out to prevent breaking
                        //mnemonics
                        try
                        {

                            // Page files are deleted after reading except during an autosave,
                            // which also leaves Page_Table intact so editing can go on with the
                            // same pages.
                            if (AutoSave == false)
                                File.Delete((string) Page_Table[i.ToString()]);
                        }
                        catch
                        {
                        }

                        byte[] norm_read = RichTextExtensions.WrapNormalization(read, pEncoding, bytes);
                        FS1.Write(norm_read, 0, norm_read.Length);
                        try
                        {
                            // As for the unedited ranges below, a line break is added only when the
                            // page does not already end with one.
                            if (norm_read.Length > lb.Length + 1 &&
                                System.Text.Encoding.GetEncoding(1252).GetString(norm_read,
                                    norm_read.Length - (lb.Length), (lb.Length)) != System.Environment.NewLine)
                                FS1.Write(lb, 0, lb.Length);
                        }
                        catch
                        {
                        }

                        FS1.Flush();

                    }
                    else if (isLarge)
                    {
                        // The range is read as text, re-encoded with pEncoding and normalized the
                        // same way as an edited page before writing.
                        var lines_read = GetLines(sr, start_pos, end_byte, curloc);
                        curloc = lines_read.Item2;
                        read = pEncoding.GetBytes(lines_read.Item1);
                        bytes = (int) read.Length;

                        //Normalized for consistency at the point of writing out to prevent breaking
                        //mnemonics
                        byte[] norm_read = RichTextExtensions.WrapNormalization(read, pEncoding, bytes);
                        Application.DoEvents();
                        FS1.Write(norm_read, 0, norm_read.Length);
                        try
                        {
                            if (norm_read.Length > lb.Length + 1 &&
                                System.Text.Encoding.GetEncoding(1252).GetString(norm_read,
                                    norm_read.Length - (lb.Length), (lb.Length)) != System.Environment.NewLine)
                                FS1.Write(lb, 0, lb.Length);
                        }
                        catch
                        {
                        }

                        FS1.Flush();

                        start_pos = -1;
                        end_byte = -1;
                    }

                    // isLarge is reset for every page, while start_pos carries over until a range
                    // is written.
                    isLarge = false;
                }

                FS1.Flush();
                FS1.Close();
                sr.Close();
                FS.Close();

                // The merged temp file replaces sfilename by delete and move. If that throws, it
                // is copied over the target instead, and removing the temp file is then attempted
                // with any error ignored.
                if (File.Exists(sfilename))
                {
                    try
                    {
                        File.Delete(sfilename);
                        File.Move(tmpfile, sfilename);
                    }
                    catch
                    {
                        File.Copy(tmpfile, sfilename, true);
                        try
                        {
                            File.Delete(tmpfile);
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    try
                    {
                        File.Move(tmpfile, sfilename);
                    }
                    catch
                    {
                        File.Copy(tmpfile, sfilename, true);
                        try
                        {
                            File.Delete(tmpfile);
                        }
                        catch
                        {
                        }
                    }
                }

                // Outside autosave the table is emptied, since its page files were deleted above.
                if (AutoSave == false)
                    Page_Table.Clear();
            }
            else if (ssource != sfilename)
            {
                // NormalizeFile applies the same normalization to the whole file without paging;
                // when ssource already is sfilename nothing is written.
                RichTextExtensions.NormalizeFile(ssource, sfilename, pEncoding);
            }
        }

        /// <summary>
        /// Returns the lines from start_line up to, but not including, end_line, as the page
        /// positions give them, and the index of the last line read, which the caller passes back
        /// in as current_line.
        /// </summary>
        private Tuple<string, int> GetLines(System.IO.StreamReader SR, int start_line, int end_line, int current_line)
        {
            int x = current_line;
            StringBuilder sb = new StringBuilder();

            string t = "";

            // This is a do-while, so at least one line is always read, even when current_line is
            // already at or past the range's last line; that line is used up but not kept. At end of
            // stream ReadLine returns null and only a line break is appended.
            do
            {
                t = SR.ReadLine();
                x++;
                if (x >= start_line && x < end_line)
                {
                    sb.Append(t + Environment.NewLine);
                }
            } while (x < end_line - 1);

            return new Tuple<string, int>(sb.ToString(), x);
        }

        /// <summary>
        /// Writes the editor text to sfilename through WriteRichTextStream and marks the edit
        /// stream as mnemonic. Consolidate_TempFiles uses it to turn the current editor page into a
        /// source file.
        /// </summary>
        private void SavePageFile(string sfilename)
        {
            WriteRichTextStream(rtxt_Edit, sfilename, false);
            edit_stream = file_types.mrk;
        }

        /// <summary>
        /// Saves without status text and with setFileName false, passing true as the fifth
        /// argument, which no other overload here does.
        /// </summary>
        public void AutoSaveFile(string sfilename)
        {
            SaveFile(sfilename, false, false, false, true);
        }

        /// <summary>
        /// Passes true for both showstatus and setFileName.
        /// </summary>
        public void SaveFile(string sfilename)
        {
            SaveFile(sfilename, true, true);
        }

        /// <summary>
        /// Fills the last two arguments of the wider overload with false.
        /// </summary>
        public void SaveFile(string sfilename, bool showstatus, bool setFileName)
        {
            SaveFile(sfilename, showstatus, setFileName, false, false);
        }

        #endregion
    }
}
