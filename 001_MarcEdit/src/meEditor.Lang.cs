/*
 * Saves the MARC editor's content, converts it to other formats, keeps recovery copies, writes
 * extracted records back to their source file, and handles the basic edit menu commands. When the
 * document is paged (File_Positions is not empty), SaveFile and the save handlers rebuild one file
 * with Consolidate_TempFiles. Otherwise they write the rich text box straight to disk. Conversions
 * to .mrc, MARCXML and MODS go through the MARC engine using temp files. After a save, the
 * handlers reset the shared page state and the txt_change and bool_manual_edit flags. When
 * array_Extract is set, SaveExtracted merges edited records back into array_DestFile by their
 * position.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;

namespace MarcEdit
{
	public partial class meEditor : System.Windows.Forms.Form
	{
        /// <summary>
        /// Writes the current document to sfilename, choosing the path by extension: .mrk/.mrk8 and
        /// any unmatched extension are written as mnemonic text, and .xml/.mrcx are converted
        /// through the MARC engine. showstatus controls the status bar message, setFileName makes
        /// sfilename the new Loaded_File, and bSetPages keeps the page counters (only in the final
        /// branch). AutoSave leaves the page state and change flags alone, so an automatic save
        /// does not clear the user's unsaved marker.
        /// </summary>
        public void SaveFile(string sfilename, bool showstatus, bool setFileName, bool bSetPages, bool AutoSave = false)
        {
            string d;

            string recsperpage = "";
            // The page size is kept as text, with "100" as the default. It is passed through
            // Convert.ToInt32, so a value that is not a number throws a FormatException.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100", ref recsperpage);
            // EndsWith here is case sensitive, so a name such as "X.MRK" falls through to the
            // final branch. That branch does the same work but marks edit_stream as txt.
            if (sfilename.EndsWith(".mrk") || sfilename.EndsWith(".mrk8"))
            {

                DateTime dt01;
                DateTime dt02;
                TimeSpan ts;

                // Only the time spent writing is measured. The settings lookup above is not
                // counted.
                dt01 = DateTime.Now;
                // A non-empty File_Positions means the document is split into pages, so the whole
                // file has to be rebuilt from the working file instead of from the text box.
                if (this.File_Positions.Count > 0)
                {
                    string curr_working_file = sfilename;
                    // A modified working file (gModFile) that still exists on disk takes priority.
                    // Otherwise the original Loaded_File is the source. The sfilename value
                    // assigned above is always replaced.
                    if (gModFile != "" && File.Exists(gModFile))
                    {
                        curr_working_file = gModFile;
                    }
                    else
                    {
                        curr_working_file = this.Loaded_File;
                    }


                    // Pending edits are passed to CheckChanges first, so consolidation reads the
                    // working file after those edits have been handled.
                    if (this.txt_change == true || this.bool_manual_edit == true)
                    {
                        this.CheckChanges();
                    }

                    this.Consolidate_TempFiles(curr_working_file, sfilename, Convert.ToInt32(recsperpage), AutoSave);
                    // The page counters are copied into the pback_* fields before they are zeroed,
                    // so the previous page position is still known. Page_Table is emptied because
                    // the saved file no longer matches the cached page offsets.
                    if (AutoSave == false)
                    {
                        this.pback_maxpage = this.MaxPage;
                        this.pback_currentpage = this.CurrentPage;
                        this.pback_totalrecords = this.TotalRecords;
                        this.MaxPage = 0;
                        this.TotalRecords = 0;
                        Page_Table.Clear();
                    }
                }
                else
                {
                    // When the document is not paged, the text box content is the whole document
                    // and is streamed directly to the target.
                    this.WriteRichTextStream((System.Windows.Forms.RichTextBox)this.rtxt_Edit, sfilename);
                }
                dt02 = DateTime.Now;
                ts = dt02.Subtract(dt01);

                if (showstatus == true)
                {
                    // LoadDictionary returns a localized message, or the English default. The
                    // {file_path} and {nnn} placeholders are then filled in; for example, 0.25
                    // seconds becomes "0.250000".
                    d = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_save", sfilename + " saved in " + ts.TotalSeconds.ToString("0.000000") + " seconds.");
                    d = d.Replace("{file_path}", sfilename).Replace("{nnn}", ts.TotalSeconds.ToString("0.000000"));
                    SBar1.Text = d;
                }
                this.edit_stream = file_types.mrk;
            }
            else if (sfilename.EndsWith(".xml") || sfilename.EndsWith(".mrcx"))
            {

                string temp_me;
                string temp_mrc;
                string temp_xml;
                string xslt_url;
                int iError;


                iError = 0;
                xslt_url = "";
                // Three temp files hold the stages of a conversion: mnemonic text, binary MARC,
                // and intermediate MARCXML (used only for MODS).
                temp_me = cglobal.mglobal.GenerateTempFile("");
                temp_mrc = cglobal.mglobal.GenerateTempFile("");
                temp_xml = cglobal.mglobal.GenerateTempFile("");

                mengine60.mengine60 rec = cglobal.mglobal.CreateMARCEngine();

                DateTime dt01 = default(DateTime);
                DateTime dt02;
                TimeSpan ts;

                // The XML flavour comes from GetXMLTypes(sfilename) and decides which conversion
                // chain runs below. It is stored in g_enumXML, which SaveAsLogic also reads to
                // build its file filter.
                this.g_enumXML = this.GetXMLTypes(sfilename);

                // MARCXML chain: the editor text goes to a temp mnemonic file, ReadMnemonic
                // compiles it to binary MARC, and ReadMARCXML writes the MARCXML straight to
                // sfilename.
                if (this.g_enumXML == mglobal.XMLTYPES.marc21xml)
                {
                    dt01 = DateTime.Now;

                    this.WriteRichTextStream((System.Windows.Forms.RichTextBox)this.rtxt_Edit, temp_me);
                    rec.ReadMnemonic(ref temp_me, ref temp_mrc, out iError);

                    // An engine error stops the save here. The temp cleanup, the Loaded_File
                    // update and the flag resets at the end of the method do not run, so the
                    // document still counts as changed.
                    if (iError != 0)
                    {
                        d = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + iError.ToString());
                        d = d.Replace("{error_number}", iError.ToString());
                        cglobal.mglobal.RaiseMessage(d);
                        return;
                    }
                    else
                        iError = 0;

                    // xslt_url is read from the settings but not passed to ReadMARCXML below.
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xslt_url);

                    rec.ReadMARCXML(ref temp_mrc, ref sfilename, cglobal.UseMARC_Namespace, out iError);

                    if (iError != 0)
                    {
                        d = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + iError.ToString());
                        d = d.Replace("{error_number}", iError.ToString());
                        cglobal.mglobal.RaiseMessage(d);
                        return;
                    }

                }
                else if (this.g_enumXML == mglobal.XMLTYPES.mods3)
                {
                    dt01 = DateTime.Now;
                    this.WriteRichTextStream((System.Windows.Forms.RichTextBox)this.rtxt_Edit, temp_me);
                    rec.ReadMnemonic(ref temp_me, ref temp_mrc, out iError);

                    if (iError != 0)
                    {
                        d = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + iError.ToString());
                        d = d.Replace("{error_number}", iError.ToString());
                        cglobal.mglobal.RaiseMessage(d);
                        return;
                    }
                    else
                        iError = 0;

                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xslt_url);

                    rec.ReadMARCXML(ref temp_mrc, ref temp_xml, cglobal.UseMARC_Namespace, out iError);

                    if (iError != 0)
                    {
                        d = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + iError.ToString());
                        d = d.Replace("{error_number}", iError.ToString());
                        cglobal.mglobal.RaiseMessage(d);
                        return;
                    }

                    string mods_xslt_url = "";

                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "translations/mods/toxml", "", ref mods_xslt_url);

                    rec.ReadXMLtoXML(ref temp_xml, ref sfilename, ref mods_xslt_url, out iError);

                    if (iError != 0)
                    {
                        d = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + iError.ToString());
                        d = d.Replace("{error_number}", iError.ToString());
                        cglobal.mglobal.RaiseMessage(d);
                        return;
                    }
                }
                else if (this.g_enumXML == mglobal.XMLTYPES.unknown)
                {
                    dt01 = DateTime.Now;
                    this.WriteRichTextStream((System.Windows.Forms.RichTextBox)this.rtxt_Edit, sfilename);
                }

                //Die temp files
                if (File.Exists(temp_me))
                    File.Delete(temp_me);
                // Each temp file is deleted only if it exists, because some chains never write
                // temp_xml.
                if (File.Exists(temp_mrc))
                    File.Delete(temp_mrc);
                if (File.Exists(temp_xml))
                    File.Delete(temp_xml);

                // dt01 is set inside each XML branch. If none of the branches ran, it keeps its
                // default value and the reported time is not meaningful.
                dt02 = DateTime.Now;
                ts = dt02.Subtract(dt01);

                if (showstatus == true)
                {
                    d = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_save", sfilename + " saved in " + ts.TotalSeconds.ToString("0.000000") + " seconds.");
                    d = d.Replace("{file_path}", sfilename).Replace("{nnn}", ts.TotalSeconds.ToString("0.000000"));
                    this.SBar1.Text = d;
                }
            }
            else
            {
                DateTime dt01;
                DateTime dt02;
                TimeSpan ts;

                dt01 = DateTime.Now;
                // Same consolidation logic as the mnemonic branch, with one difference: bSetPages
                // set to true keeps the current page counters and Page_Table.
                if (this.File_Positions.Count > 0)
                {
                    string curr_working_file = sfilename;
                    if (gModFile != "" && File.Exists(gModFile))
                    {
                        curr_working_file = gModFile;
                    }
                    else
                    {
                        curr_working_file = this.Loaded_File;
                    }


                    if (this.txt_change == true || this.bool_manual_edit == true)
                    {
                        this.CheckChanges();
                    }

                    this.Consolidate_TempFiles(curr_working_file, sfilename, Convert.ToInt32(recsperpage), AutoSave);
                    if (bSetPages == false  && AutoSave == false)
                    {
                        this.pback_maxpage = this.MaxPage;
                        this.pback_currentpage = this.CurrentPage;
                        this.pback_totalrecords = this.TotalRecords;
                        this.MaxPage = 0;
                        this.TotalRecords = 0;
                        this.Page_Table.Clear();
                    }
                }
                else
                {
                    this.WriteRichTextStream((System.Windows.Forms.RichTextBox)this.rtxt_Edit, sfilename);
                }
                dt02 = DateTime.Now;
                ts = dt02.Subtract(dt01);

                if (showstatus == true)
                {
                    d = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_save", sfilename + " saved in " + ts.TotalSeconds.ToString("0.000000") + " seconds.");
                    d = d.Replace("{file_path}", sfilename).Replace("{nnn}", ts.TotalSeconds.ToString("0.000000"));
                    this.SBar1.Text = d;
                }
                this.edit_stream = file_types.txt;
            }

            // The file name is updated only on request, so a save to a temp file (as in the Save
            // handler) leaves Loaded_File pointing at the user's file.
            if (setFileName == true)
            {
                this.Loaded_File = sfilename;
            }

            //Set manual edit back to false if we've saved the file. 
            if (bool_manual_edit == true && AutoSave == false)
            {
                cglobal.mglobal.LogString(this.logfilehandle, "-99", "", "", "Save for Manual Edit");
                string sTemp = cglobal.mglobal.GenerateTempFile("");
                File.Copy(sfilename, sTemp, true);
                cglobal.mglobal.UpdateModFile(this, sTemp, "");
                RePageDocument(sTemp);
                this.bool_manual_edit = false;
            }

            if (AutoSave == false)
                this.txt_change = false;
        }

        /// <summary>
        /// Closing the form goes through the normal close events.
        /// </summary>
        private void mnuFileExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handles File &gt; Save. There are two cases. If no real file is loaded, or the loaded
        /// file is a temp file created while previewing a binary MARC file, the MARC file is
        /// rebuilt after the user confirms. Otherwise the loaded file is snapshotted for recovery
        /// and then rewritten in place, or handed to Save As when it has no name or is read-only.
        /// Finally the auto-backup is deleted and the user is returned to the page they were on.
        /// </summary>
        private void mnuFileSave_Click(object sender, System.EventArgs e)
        {
            cglobal.mglobal.LogString(this.logfilehandle, "-99", "", "", "Save File Clicked");
            string d, temp_file;
            long current_page;
            DateTime dt01;
            DateTime dt02;
            TimeSpan ts;

            // The page is captured now because the save paths below reset CurrentPage to 0.
            current_page = this.CurrentPage;


            // Because && binds tighter than ||, this is true in three cases. First, when
            // Loaded_File is empty. Second, when the name ends in "tmp" and array_Extract is null.
            // Third, when the name ends in ".tmp.mrk", previewed_mrc_file_name is set, and
            // array_Extract is null.
            if (this.Loaded_File.Length == 0 || (this.Loaded_File.ToLower().EndsWith("tmp") || this.Loaded_File.ToLower().EndsWith(".tmp.mrk") && !String.IsNullOrEmpty(previewed_mrc_file_name)) && this.array_Extract == null)
            {
                // Writing straight back to binary is offered only if the previewed .mrc still
                // exists and is not read-only. Otherwise, or if the user answers No, Save As is
                // used instead.
                if (!String.IsNullOrEmpty(previewed_mrc_file_name) && File.Exists(previewed_mrc_file_name) && (new FileInfo(previewed_mrc_file_name)).Attributes != FileAttributes.ReadOnly)
                {
                    if (MessageBox.Show("Are you sure you want to overwrite " + Path.GetFileName(previewed_mrc_file_name), "Save MARC File", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        temp_file = cglobal.mglobal.GenerateTempFile("");
                        // The mnemonic text is written to a temp file with no status message and
                        // no change to Loaded_File, then compiled over the previewed .mrc below.
                        this.SaveFile(temp_file, false, false);

                        // == Export.
                        int iType = 0;
                        string Answer = "";
                        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssaveutf8", "0", ref Answer);
                        // The UTF-8 setting wins over the MARC-8 setting. If neither is "1", iType
                        // stays 0 and ReadMnemonic is called without the extra argument.
                        if (Answer == "1")
                        {
                            iType = 3;
                        }
                        else
                        {
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssavemarc8", "0", ref Answer);
                            if (Answer == "1")
                            {
                                iType = 2;
                            }
                        }

                        mengine60.mengine60 rec = cglobal.mglobal.CreateMARCEngine();
                        int iRecs = 0;
                        int iErr = 0;

                        dt01 = DateTime.Now;
                        // The setting codes do not match the engine argument: iType 2 (MARC-8)
                        // passes 3, and iType 3 (UTF-8) passes 2. Case 1 shares the default call.
                        switch (iType)
                        {
                            case 0:
                            case 1:
                                iRecs = rec.ReadMnemonic(ref temp_file, ref previewed_mrc_file_name, out iErr);
                                break;
                            case 2:
                                //In MARC-8
                                iRecs = rec.ReadMnemonic(ref temp_file, ref previewed_mrc_file_name, out iErr, 3);
                                break;
                            case 3:
                                //In Encoded
                                iRecs = rec.ReadMnemonic(ref temp_file, ref previewed_mrc_file_name, out iErr, 2);
                                break;
                            default:
                                iRecs = rec.ReadMnemonic(ref temp_file, ref previewed_mrc_file_name, out iErr);
                                break;
                        }


                        // Only positive error codes are treated as failures here. In that case the
                        // temp file is kept and the status bar is not updated.
                        if (iErr > 0)
                        {
                            cglobal.mglobal.RaiseError("Error Number: " + iErr.ToString());
                            return;
                        }

                        // Failing to delete the temp file does not fail the save.
                        try
                        {
                            if (System.IO.File.Exists(temp_file))
                                System.IO.File.Delete(temp_file);
                        }
                        catch { }

                        d = "";
                        dt02 = DateTime.Now;
                        ts = dt02.Subtract(dt01);
                        d = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Success", iRecs.ToString() + " records processed in " + ts.TotalSeconds.ToString("0.000000") + " seconds.");
                        d = d.Replace("{recs_processed}", iRecs.ToString()).Replace("{nnn}", ts.TotalSeconds.ToString("0.000000"));
                        this.SBar1.Text = d;
                    }
                    else
                    {
                        mnuFileSaveAs_Click(sender, e);
                    }
                }
                else
                {
                    mnuFileSaveAs_Click(sender, e);
                }
            }
            else
            {
                //Before we save, we save a copy of the file to "recovery" 
                //So if something happens, users can revert.
                if (this.Loaded_File.Length > 0 && File.Exists(this.Loaded_File))
                {
                    try
                    {
                        string n_filepath = cglobal.mglobal.RecoveryDataPath() + Guid.NewGuid().ToString("N") + "_" + String.Format("{0:yyyy-MM-dd_hh-mm-ss-tt}", DateTime.Now) + ".mrk";

                        File.Copy(Loaded_File, n_filepath, true);
                        // Every successful snapshot is added to RecoveryFiles, and the recovery
                        // menu is rebuilt. A failed copy is ignored so the save still goes ahead.
                        RecoveryFiles.Add(n_filepath);
                        LoadRecoveryList();
                    }
                    catch { }
                }

                // A real save happens only if there is something to write: text changes, a manual
                // edit, a gTempSpecial value or cached pages. If nothing changed, the loaded file
                // is re-saved under the same name through SaveAsLogic.
                if (this.txt_change == true || this.bool_manual_edit == true || gTempSpecial != "" || Page_Table.Count > 0)
                {
                    if (this.Loaded_File.Length == 0)
                    {
                        mnuFileSaveAs_Click(sender, e);
                    }
                    else if (((new FileInfo(Loaded_File)).Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        this.mnuFileSaveAs_Click(sender, e);
                    }
                    else
                    {
                        frmStatus loadbar = new frmStatus();

                        //Do a loadbar
                        loadbar.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/save_loading", "MarcEdit: Loading file");

                        loadbar.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/save_window", "Saving file....Please wait.");
                        loadbar.Show();
                        // DoEvents lets the status window draw before the long save blocks the UI
                        // thread.
                        Application.DoEvents();

                        if (this.File_Positions.Count > 0)
                        {
                            if (this.txt_change == true || this.bool_manual_edit == true)
                            {
                                this.CheckChanges();
                            }
                            string recsperpage = "";
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100", ref recsperpage);

                            // The paged document is rebuilt into Loaded_File itself. Its source is
                            // the working copy (gModFile) when one exists, or else the loaded
                            // file.
                            string curr_working_file = Loaded_File;
                            if (gModFile != "" && File.Exists(gModFile))
                            {
                                //Quick switch the values
                                curr_working_file = gModFile;
                            }




                            this.Consolidate_TempFiles(curr_working_file, this.Loaded_File, Convert.ToInt32(recsperpage), false);

                            // Once its content is in Loaded_File, the working copy is deleted and
                            // forgotten, so later page loads read the saved file.
                            if (gModFile != "" && File.Exists(gModFile))
                            {
                                File.Delete(gModFile);
                                gModFile = "";
                            }



                            this.Page_Table.Clear();
                            gTempSpecial = "";
                            this.MaxPage = 0;
                            this.TotalRecords = 0;
                            this.CurrentPage = 0;
                            pback_totalrecords = 0;
                            pback_maxpage = 0;
                            pback_currentpage = 0;
                            txt_change = false;
                            bool_manual_edit = false;

                            // In extract mode the saved records are merged into array_DestFile.
                            // SaveExtracted sets array_Extract to null only when the final copy
                            // succeeds. If it is still set, the copy failed, so the editor reloads
                            // and stays open. Otherwise the user is told where the data went and
                            // the form closes.
                            if (array_Extract != null)
                            {
                                this.SaveExtracted(this.Loaded_File, this.array_DestFile);
                                loadbar.Close();
                                if (array_Extract != null)
                                {
                                    this.LoadFile(this.Loaded_File);
                                    return;
                                }
                                this.txt_change = false;
                                bool_manual_edit = false;
                                gTempSpecial = "";
                                Page_Table.Clear();
                                cglobal.mglobal.RaiseMessage("Extracted data saved back to: " + array_DestFile);
                                this.Close();
                                return;
                            }
                            else
                            {

                                // The saved file is reloaded so the paging matches its new
                                // contents. Reloading fires TextChanged, so the flags are cleared
                                // again afterwards.
                                this.LoadFile(this.Loaded_File);


                                this.txt_change = false;
                                bool_manual_edit = false;
                            }
                        }
                        else
                        {
                            // The non-paged extract path works the same way as the paged one, but
                            // the text box is saved with the one-argument SaveFile call first. On
                            // a failed merge it returns without reloading.
                            if (this.array_Extract != null)
                            {
                                this.SaveFile(this.Loaded_File);
                                this.SaveExtracted(this.Loaded_File, this.array_DestFile);
                                loadbar.Close();
                                if (this.array_Extract != null)
                                    return;
                                this.txt_change = false;
                                bool_manual_edit = false;
                                gTempSpecial = "";
                                Page_Table.Clear();
                                this.MaxPage = 0;
                                this.TotalRecords = 0;
                                this.CurrentPage = 0;
                                pback_totalrecords = 0;
                                pback_maxpage = 0;
                                pback_currentpage = 0;
                                cglobal.mglobal.RaiseMessage("Extracted data saved back to: " + array_DestFile);

                                this.txt_change = false;
                                bool_manual_edit = false;
                                this.Close();
                                return;
                            }
                            else
                            {

                                this.SaveFile(this.Loaded_File);
                                this.txt_change = false;
                                bool_manual_edit = false;
                                gTempSpecial = "";
                                this.MaxPage = 0;
                                this.TotalRecords = 0;
                                this.CurrentPage = 0;
                                // Working file cleanup in the non-paged path. Unlike the paged
                                // path, the pback_* fields are left as they are.
                                if (Page_Table != null)
                                {
                                    Page_Table.Clear();
                                }
                                //Make sure the working file is killed.
                                if (this.gModFile != "" && File.Exists(this.gModFile))
                                {
                                    File.Delete(this.gModFile);
                                    this.gModFile = "";
                                }
                            }
                        }

                        loadbar.Close();

                    }
                }
                else if (this.Loaded_File != "")
                {
                    // Nothing has changed, so the same name is passed as user_filename.
                    // SaveAsLogic then skips the dialog and re-saves, which also reloads a text
                    // target.
                    this.SaveAsLogic(this.Loaded_File);
                }
            }
            //Regardless - if we are saving - kill the autobackup

            DeleteAutoBackUp();

            txt_change = false;
            this.bool_manual_edit = false;

            try
            {
                // CurrentPage is zero-based and JumpToPage takes a one-based number. For example,
                // page index 2 returns to page 3. Index 0 makes no jump because the reload already
                // starts at the first page. Any failure is ignored.
                if (current_page > 0)
                {
                    JumpToPage((int)current_page + 1);
                }
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds the recovery submenu from RecoveryFiles with one item per snapshot, numbered
        /// from 1. Nothing changes when the list is empty, so the menu keeps its previous state.
        /// </summary>
        private void LoadRecoveryList()
        {

            if (RecoveryFiles.Count > 0)
            {
                this.recoverPreviousVersionToolStripMenuItem.Enabled = true;
                this.recoverPreviousVersionToolStripMenuItem.DropDownItems.Clear();

                int i = 1;

                foreach (string item in RecoveryFiles)
                {

                    ToolStripMenuItem t = new ToolStripMenuItem();
                    // The label uses the text from the first underscore in the full path onward,
                    // with ".mrk" removed. With the snapshot naming above, that is normally the
                    // timestamp.
                    t.Text = "Version " + i.ToString() + ": Timestamp: " + item.Substring(item.IndexOf("_")).Replace(".mrk", "");
                    // The item name stores the zero-based list index. For example, the third item
                    // is "menu2", which T_Click maps back to RecoveryFiles[2].
                    t.Name = "menu" + (i - 1).ToString();
                    t.Click += T_Click;

                    this.recoverPreviousVersionToolStripMenuItem.DropDownItems.Add(t);

                    i++;
                }
            }
        }

        /// <summary>
        /// Opens the chosen recovery snapshot by turning the menu item name back into an index into
        /// RecoveryFiles.
        /// </summary>
        private void T_Click(object sender, EventArgs e)
        {
            string t = ((ToolStripMenuItem)sender).Name;

            t = t.Replace("menu", "");

            // Loaded_File is cleared before loading, so a later Save does not overwrite the
            // recovered version's original file by mistake and goes through the no-file path
            // instead.
            this.Loaded_File = "";
            this.LoadFile(this.RecoveryFiles[Convert.ToInt32(t)], true, false);
        }

        /// <summary>
        /// Writes edited records back into their original file. dest_file is read record by record;
        /// records are separated by blank lines and counted from each =LDR or =000 line. Each
        /// record whose zero-based index is in array_Extract is replaced by the next record from
        /// load_file, in order. For example, with array_Extract holding "1" and "3", the first and
        /// second records of load_file replace records 1 and 3. The result goes to a temp file and
        /// is copied over dest_file.
        /// </summary>
        private void SaveExtracted(string load_file, string dest_file)
        {

            //Create a temp file.
            string new_temp_file;
            System.IO.StreamReader objStreamReaderDest;
            System.IO.StreamReader objStreamReaderLoad;
            System.IO.StreamWriter objStreamWriter;
            string page;
            string sLookAhead;
            int i;


            new_temp_file = cglobal.mglobal.GenerateTempFile("");
            // All three streams use Windows-1252 so each byte passes through with the same code
            // page on reading and writing.
            objStreamReaderDest = new StreamReader(dest_file, System.Text.Encoding.GetEncoding(1252));
            objStreamReaderLoad = new StreamReader(load_file, System.Text.Encoding.GetEncoding(1252));
            objStreamWriter = new StreamWriter(new_temp_file, false, System.Text.Encoding.GetEncoding(1252));



            // The entries are matched as text with IndexOf, so the sort does not affect which
            // records are replaced.
            array_Extract.Sort();
            // i starts at -1 so the first leader line raises it to 0. When a record is flushed, i
            // is the index of the record just collected.
            i = -1;
            page = "";
            while (objStreamReaderDest.Peek() > -1)
            {
                sLookAhead = objStreamReaderDest.ReadLine();
                // Textbox will have two line breaks at the end of the buffer.
                if (sLookAhead.Trim().Length == 0 || objStreamReaderDest.Peek() == -1)
                {
                    if (sLookAhead.Trim().Length != 0)
                        page = page + sLookAhead + System.Environment.NewLine;
                    if (page != "")
                    {
                        
                        // Only listed records are replaced. The others are written back exactly as
                        // they were collected.
                        if (array_Extract.IndexOf(i.ToString()) > -1)
                        {
                            //Replace the data.
                            string sLookAhead2;
                            string temp_page;

                            temp_page = "";
                            sLookAhead2 = "";
                            while (objStreamReaderLoad.Peek() > -1)
                            {
                                sLookAhead2 = objStreamReaderLoad.ReadLine();

                                // The same record splitting is applied to load_file. Blank lines
                                // before a record are skipped with continue. If load_file runs out
                                // before a record is found, page is emptied and only an empty line
                                // is written for that position.
                                if (sLookAhead2.Trim().Length == 0 || objStreamReaderLoad.Peek() == -1)
                                {
                                    if (sLookAhead2.Trim().Length != 0) { temp_page += sLookAhead2 + System.Environment.NewLine; }
                                    if (temp_page != "")
                                    {
                                        // An extra line break is added to the replacement, so with
                                        // WriteLine it is followed by blank lines as a separator.
                                        page = temp_page + System.Environment.NewLine;
                                        break;
                                    }
                                    else
                                    {
                                        if (objStreamReaderLoad.Peek() == -1)
                                        {
                                            page = "";
                                            break;
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    
                                }
                                
                                temp_page = temp_page + sLookAhead2 + System.Environment.NewLine;
                            } 

                        }
                        objStreamWriter.WriteLine(page);
                        page = "";
                    }

                    continue;
                }

                // Leader lines are matched case-insensitively. A record with no =LDR or =000 line
                // keeps the index of the record before it.
                if (sLookAhead.ToLower().StartsWith("=ldr") || sLookAhead.ToLower().StartsWith("=000"))
                {
                   i++;
                }

                page = page + sLookAhead + System.Environment.NewLine;
            }

            //Close the streams
            objStreamReaderDest.Close();
            objStreamReaderLoad.Close();
            objStreamWriter.Close();

            //Save / replace the data.
            try
            {
                // The original is overwritten only after every stream is closed. If the copy
                // fails, array_Extract is left set, which callers check to detect the failure.
                System.IO.File.Copy(new_temp_file, dest_file, true);
                array_Extract = null;
            }
            catch (System.Exception)
            {
                cglobal.mglobal.RaiseMessage("An error occurred while saving data back to the original file. Process has been terminated and no data has been modified.");
            }
            
        }
        

        /// <summary>
        /// Any text change, including ones made by the program during a reload, marks the document
        /// as changed. Callers that reload content save and restore txt_change around the reload.
        /// An empty box gets its line numbers redrawn.
        /// </summary>
        private void rtxt_Edit_TextChanged(object sender, System.EventArgs e)
        {
            this.txt_change = true;
            this.SetMenus();
            if (rtxt_Edit.Text == "")
            {
                AddLineNumbers(rtxt_Edit);
            }
        }

        /// <summary>
        /// The auto-backup is removed before Save As, in the same way as in the Save handler.
        /// </summary>
        private void mnuFileSaveAs_Click(object sender, System.EventArgs e)
        {
            DeleteAutoBackUp();
            this.SaveAsLogic();
        }

       

        /// <summary>
        /// Saves under a new name. The name comes from user_filename or, when that is missing or
        /// empty, from a save dialog. Returns true when the dialog is cancelled (empty name) and
        /// false only when a MARC engine conversion fails. .mrc, .xml and .mrcx targets are first
        /// written as mnemonic text to a temp file and then converted to new_name. Other targets
        /// are reloaded into the editor afterwards.
        /// </summary>
        private bool SaveAsLogic(string user_filename = null)
        {
            string xml_path = "";
            string savepath;
            string filter;
            string x;
            string mnemonics;
            string new_name;
            int i = 0;

            filter = "MARC Text File (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Files (*.mrc)|*.mrc|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|MARC21XML (*.mrcx)|*.mrcx|All Files (*.*)|*.*";

            if (user_filename == null)
                user_filename = "";

            mnemonics = "*.mrk";
            // Save As ends extract mode, so the result is never merged back into an extract
            // source.
            array_Extract = null;

            // The MODS label is dropped from the filter when the current document's XML type is
            // unknown.
            if (this.g_enumXML == mglobal.XMLTYPES.unknown)
            {
                filter = filter.Replace("MARC21XML, MODS ", "MARC21XML ");
            }
            if (!String.IsNullOrEmpty(user_filename))
            {
                x = user_filename;
            }
            else
            {
                // The dialog opens in the last save folder, or in the user data folder if none is
                // stored.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref xml_path);

                x = cglobal.mglobal.SaveFile(xml_path, filter, mnemonics, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));
                user_filename = x;
            }

            new_name = x;
            if (x.Length != 0)
            {
                frmStatus loadbar = new frmStatus();

                //Do a loadbar
                loadbar.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/save_loading", "MarcEdit: Loading file");
                loadbar.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/save_window", "Saving file....Please wait.");
                loadbar.Show();
                Application.DoEvents();
                // For .mrc, .xml and .mrcx targets the editor content first goes to a temp mnemonic file
                // and is converted below.
                if (x.ToLower().EndsWith("xml") || x.ToLower().EndsWith("mrc") || x.ToLower().EndsWith("mrcx"))
                    savepath = cglobal.mglobal.GenerateTempFile("");
                else
                    savepath = x;
                //Kill all file pointers.

                if (this.File_Positions.Count > 0)
                {
                    if (this.txt_change == true || this.bool_manual_edit == true)
                    {
                        this.CheckChanges();
                    }

                    string recsperpage = "";
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100", ref recsperpage);

                    string srcFile = this.Loaded_File;

                    if (gModFile != "" && File.Exists(gModFile))
                        srcFile = gModFile;

                    // The target can be the same file the pages are read from. In that case
                    // consolidation writes to a temp file that is then copied over the target, so
                    // the source is never read and written at the same time.
                    if (srcFile == savepath)
                    {
                        savepath = cglobal.mglobal.GenerateTempFile("");
                        this.Consolidate_TempFiles(srcFile, savepath, Convert.ToInt32(recsperpage), false);
                        System.IO.File.Copy(savepath, user_filename, true);
                        savepath = user_filename;
                    }
                    else
                        this.Consolidate_TempFiles(srcFile, savepath, Convert.ToInt32(recsperpage), false);
                    
                    if (gModFile != "" && File.Exists(gModFile))
                    {
                        File.Delete(gModFile);
                        gModFile = "";
                    }
                    txt_change = false;
                    bool_manual_edit = false;
                    this.Page_Table.Clear();
                    this.MaxPage = 0;
                    this.TotalRecords = 0;
                    this.CurrentPage = 0;
                    this.gTempSpecial = "";
                    pback_totalrecords = 0;
                    pback_maxpage = 0;
                    pback_currentpage = 0;
                }
                else
                {
                    // setFileName is true, so Loaded_File becomes savepath. For converted targets
                    // that is the temp mnemonic file, not new_name.
                    this.SaveFile(savepath, false, true);

                    if (!savepath.ToLower().EndsWith("xml") || !savepath.ToLower().EndsWith("mrc"))
                    {
                        this.LoadRecentList();
                        this.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "meEditor", "title", "MarcEditor", true) + ": " + (System.IO.Path.GetFileName(System.IO.Path.GetFileName(savepath)));
                        this.SBar1.Text = savepath;
                    }
                    this.Page_Table.Clear();
                    this.gTempSpecial = "";
                    this.txt_change = false;
                    this.bool_manual_edit = false;
                    pback_totalrecords = 0;
                    pback_maxpage = 0;
                    pback_currentpage = 0;
                    if (gModFile != "" && File.Exists(gModFile))
                    {
                        File.Delete(gModFile);
                        gModFile = "";
                    }
                }

                // Binary target: the temp mnemonic file is compiled straight into new_name.
                if (new_name.ToLower().EndsWith("mrc"))
                {

                    mengine60.mengine60 rec = cglobal.mglobal.CreateMARCEngine();

                    rec.ReadMnemonic(ref savepath, ref new_name, out i);
                    if (i != 0)
                    {
                        string Results = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + i.ToString());
                        Results = Results.Replace("{error_number}", i.ToString());
                        cglobal.mglobal.RaiseMessage(Results);
                        loadbar.Close();
                        return false;
                    }
                }
                else if (new_name.ToLower().EndsWith("xml") || new_name.ToLower().EndsWith("mrcx"))
                {
                    string Results;
                    string temp_me;
                    string temp_mrc;
                    string temp_xml;

                    Results = "";
                    temp_me = cglobal.mglobal.GenerateTempFile("");
                    System.IO.File.Copy(savepath, temp_me, true);
                    temp_mrc = cglobal.mglobal.GenerateTempFile("");
                    temp_xml = cglobal.mglobal.GenerateTempFile("");
                    string xslt_url = "";
                    int iError;
                    mengine60.mengine60 rec = cglobal.mglobal.CreateMARCEngine();

                    DateTime dt01 = DateTime.Now;

                    rec.ReadMnemonic(ref temp_me, ref temp_mrc, out iError);
                    if (iError != 0)
                    {
                        Results = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + iError.ToString());
                        Results = Results.Replace("{error_number}", iError.ToString());
                        cglobal.mglobal.RaiseMessage(Results);
                        return false;
                    }
                    else
                        iError = 0;
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xslt_url);


                    rec.ReadMARCXML(ref temp_mrc, ref new_name, cglobal.UseMARC_Namespace, out iError);

                    if (iError != 0)
                    {
                        Results = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + iError.ToString());
                        Results = Results.Replace("{error_number}", iError.ToString());
                        cglobal.mglobal.RaiseMessage(Results);
                        return false;
                    }
                    
                }
                else
                {
                    //Load the file and do the window change
                    this.LoadFile(savepath);
                }

                //Kill the loadbar.
                loadbar.Close();
                txt_change = false;
                bool_manual_edit = false;

                //Save the directory 
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", savepath.Substring(0, savepath.LastIndexOf(mglobal.gslash)));
            }

            return true;
        }

        /// <summary>
        /// Resets the change flags and all paging state, like the save paths above, and also
        /// forgets Loaded_File.
        /// </summary>
        private void ClearFilePointersHelper()
        {
            txt_change = false;
            bool_manual_edit = false;
            this.Page_Table.Clear();
            this.MaxPage = 0;
            this.TotalRecords = 0;
            this.CurrentPage = 0;
            this.gTempSpecial = "";
            pback_totalrecords = 0;
            pback_maxpage = 0;
            pback_currentpage = 0;
            this.Loaded_File = "";
        }

        /// <summary>
        /// Pastes only plain text, trying Unicode text first and then ANSI text. Other clipboard
        /// formats are ignored. Any exception, such as the clipboard being busy, is swallowed.
        /// </summary>
        private void mnuEditPaste_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();

                if (iData != null)
                {

                    System.Windows.Forms.DataFormats.Format df;
                    if (iData.GetDataPresent(System.Windows.Forms.DataFormats.UnicodeText))
                    {
                        df = System.Windows.Forms.DataFormats.GetFormat(System.Windows.Forms.DataFormats.UnicodeText);
                        this.rtxt_Edit.Paste(df);
                    }
                    else if (iData.GetDataPresent(System.Windows.Forms.DataFormats.Text))
                    {
                        df = System.Windows.Forms.DataFormats.GetFormat(System.Windows.Forms.DataFormats.Text);
                        this.rtxt_Edit.Paste(df);
                    }
                }

                // On Windows, pasted content is reformatted to the editor font and undo history is
                // cleared, so an undo cannot bring back the pasted formatting.
                if (cglobal.IsWindows == true)
                {
                    rtxt_Edit.ClearAllFormatting(rtxt_Edit.Font);
                    rtxt_Edit.ClearUndo();
                    this.SetMenus();
                }
            }
            catch { }
        }

        /// <summary>
        /// Toggles word wrap, saves the choice as "yes" or "no" under settings/wordwrap, and
        /// redraws the current page. CurrentPage is zero-based, so 1 is added to get the one-based
        /// page WrapText expects.
        /// </summary>
        private void mnuEditWrap_Click(object sender, System.EventArgs e)
        {

            if (mnuEditWrap.Checked == true)
            {
                this.mnuEditWrap.Checked = false;
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "wordwrap", "no");
                WrapText(false, (int)this.CurrentPage + 1);

            }
            else
            {
                this.mnuEditWrap.Checked = true;
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "wordwrap", "yes");
                WrapText(true, (int)this.CurrentPage + 1);
            }

            this.rtxt_Edit.Select(0, 0);


        }

        /// <summary>
        /// Applies word wrap by reloading content, because the text box is refilled after WordWrap
        /// changes. page is one-based. Reloading fires TextChanged, which sets txt_change, so both
        /// change flags are saved before and restored after; this keeps the user's real unsaved
        /// state.
        /// </summary>
        private void WrapText(bool bWrap, int page)
        {
            string curr_working_file;
            bool original_changes;
            bool orig_manual_edit;
            original_changes = txt_change;
            orig_manual_edit = this.bool_manual_edit;
            // CheckChanges runs before the reload so that edits in the text box are handled before
            // the content is replaced.
            CheckChanges();

            curr_working_file = this.Loaded_File;
            if (gModFile != "" && File.Exists(gModFile))
            {
                //Quick switch the values
                curr_working_file = gModFile;
            }

            if (this.File_Positions.Count > 0)
            {

                this.CurrentPage = page - 1;

                // Page_Table is keyed by the page index as a string. A null result means that page
                // is not cached, so the whole working file is reloaded instead.
                if (this.Page_Table[this.CurrentPage.ToString()] != null)
                {
                    this.txt_change = false;
                    this.bool_manual_edit = false;

                    this.rtxt_Edit.WordWrap = bWrap;

                    this.LoadPage((string)Page_Table[this.CurrentPage.ToString()]);
                    txt_change = original_changes;
                    bool_manual_edit = orig_manual_edit;
                }
                else
                {
                    txt_change = false;
                    bool_manual_edit = false;

                    this.rtxt_Edit.WordWrap = bWrap;

                    this.LoadFile(curr_working_file, false, true, original_changes);
                    txt_change = original_changes;
                    bool_manual_edit = orig_manual_edit;

                }

            }
            else
            {
                txt_change = false;
                bool_manual_edit = false;

                this.rtxt_Edit.WordWrap = bWrap;

                this.LoadFile(curr_working_file, false, true, original_changes);
                txt_change = original_changes;
                bool_manual_edit = orig_manual_edit;
            }
        }

        /// <summary>
        /// pRedo allows exactly one redo after each undo. The next redo clears it.
        /// </summary>
        private void mnuEditUndo_Click(object sender, System.EventArgs e)
        {
            this.rtxt_Edit.Undo();
            this.pRedo = true;
        }

        private void mnuEditRedo_Click(object sender, System.EventArgs e)
        {

            if (this.pRedo == true)
            {
                this.Redo();
                this.pRedo = false;
            }

        }

        private void mnuEditCut_Click(object sender, System.EventArgs e)
        {
            this.rtxt_Edit.Cut();
        }

        private void mnuEditCopy_Click(object sender, System.EventArgs e)
        {
            this.rtxt_Edit.Copy();
        }

        /// <summary>
        /// Clearing an empty or locked selection can throw, and that exception is ignored.
        /// </summary>
        private void mnuEditClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.rtxt_Edit.SelectedText = "";
            }
            catch { }
        }

        private void mnuEditSelectAll_Click(object sender, System.EventArgs e)
        {
            this.rtxt_Edit.SelectAll();
        }


    }
}
