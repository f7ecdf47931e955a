/*
 * Writes the MARC editor's text back to disk and handles the form's Save, Save As, edit-menu and
 * text-change events. Each save takes a route set by the target name. Mnemonic and plain text are
 * written straight from the control, or, for a paged file, rebuilt by Consolidate_TempFiles from
 * the source file plus the per-page temp files in Page_Table. .mrc and .xml targets are first
 * written as mnemonic text to temp files and then converted with the MARC engine. Shared form
 * state links the steps: txt_change marks unsaved edits, File_Positions and Page_Table describe
 * the paging, gModFile or Loaded_File names the source, and array_Extract marks an editor holding
 * records extracted from array_DestFile. Pending edits go through CheckChanges before
 * consolidation, and the paging counters are reset afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Diagnostics;
using meEdit;


namespace MarcEdit
{
    public partial class meEditor : System.Windows.Forms.Form, Interfaces.IHost
	{
        #region Save Function
        //This function will write the contents of the text stream to disk...
        //if the user opens a MRC or XML Document, the function will take care of
        //converting back out to either.


        //This function handles XML packaging
        public void SaveXMLFile(string sfilename, bool showstatus, bool setFileName)
        {
            // Converts the editor text to XML in the format already held in g_enumXML, not one
            // detected from sfilename. The mnemonic text goes to tempstore, is compiled to MARC in
            // tempstore2, and becomes MARCXML; MODS adds a further stylesheet step through
            // tempstore3. Any engine error is shown and the method returns at once, so the status
            // bar and txt_change stay as they were.
            string res;
            string tempstore = cglobal.mglobal.GenerateTempFile();
            string tempstore2 = cglobal.mglobal.GenerateTempFile();
            string tempstore3 = cglobal.mglobal.GenerateTempFile();
            string xlst_name = "";
            int err_code = 0;

            System.DateTime ssm1 = default(System.DateTime);
            System.DateTime ssm2 = default(System.DateTime);
            System.TimeSpan ssm3 = default(System.TimeSpan);

            // One engine instance serves every conversion step of this call.
            mengine60.mengine60 objMarc = cglobal.mglobal.CreateMARCEngine();

            if (g_enumXML == mglobal.XMLTYPES.marc21xml)
            {
                ssm1 = System.DateTime.Now;
                // The editor content is first written to a file as mnemonic text, because each
                // engine step takes file paths rather than the control's text.
                WriteRichTextStream(rtxt_Edit, tempstore);

                //convert the .mrk to .mrc to .xml
                objMarc.ReadMnemonic(ref tempstore, ref tempstore2, out err_code);
                // Any non-zero code aborts the save. The localized message template has its
                // {error_number} token replaced with the code before it is raised.
                if (err_code != 0)
                {
                    res = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + err_code);
                    res = res.Replace("{error_number}", err_code.ToString());
                    cglobal.mglobal.RaiseMessage(res);
                    return;
                }

                err_code = 0;

                // xlst_name comes from the xslt/marcxml setting, with an empty string when the
                // setting is missing, and is handed to the MARC-to-XML step.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xlst_name);

                // For MARC21XML the converted output is written straight to sfilename.
                objMarc.ReadMARCtoXML(ref tempstore2, ref sfilename, ref xlst_name, out err_code);
                if (err_code != 0)
                {
                    res = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + err_code);
                    res = res.Replace("{error_number}", err_code.ToString());
                    cglobal.mglobal.RaiseMessage(res);
                    return;
                }
            }
            else if (g_enumXML == mglobal.XMLTYPES.mods3)
            {
                ssm1 = System.DateTime.Now;
                WriteRichTextStream(rtxt_Edit, tempstore);

                //convert the .mrk to .mrc to .xml
                objMarc.ReadMnemonic(ref tempstore, ref tempstore2, out err_code);
                if (err_code != 0)
                {
                    res = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + err_code);
                    res = res.Replace("{error_number}", err_code.ToString());
                    cglobal.mglobal.RaiseMessage(res);
                    return;
                }

                err_code = 0;

                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xlst_name);

                // For MODS the MARCXML is only an intermediate in tempstore3. The
                // translations/mods/toxml stylesheet below then turns it into sfilename.
                objMarc.ReadMARCtoXML(ref tempstore2, ref tempstore3, ref xlst_name, out err_code);
                if (err_code != 0)
                {
                    res = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + err_code);
                    res = res.Replace("{error_number}", err_code.ToString());
                    cglobal.mglobal.RaiseMessage(res);
                    return;
                }

                string xslt_name_mods = "";

                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "translations/mods/toxml", "", ref xslt_name_mods);
                objMarc.ReadXMLtoXML(ref tempstore3, ref sfilename, ref xslt_name_mods, out err_code);

                if (err_code != 0)
                {
                    res = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + err_code);
                    res = res.Replace("{error_number}", err_code.ToString());
                    cglobal.mglobal.RaiseMessage(res);
                    return;
                }
            }

            //Delete the tempstore file...


            if (System.IO.File.Exists(tempstore)) { System.IO.File.Delete(tempstore); }
            // This point is reached only when no conversion failed. The existence checks keep
            // Delete from running on a temp path that is not there.
            if (System.IO.File.Exists(tempstore2)) { System.IO.File.Delete(tempstore2); }
            if (System.IO.File.Exists(tempstore3)) { System.IO.File.Delete(tempstore3); }

            ssm2 = System.DateTime.Now;
            ssm3 = ssm2.Subtract(ssm1);

            if (showstatus == true)
            {
                // The dictionary entry is a template with {file_path} and {nnn} tokens, and the
                // English fallback already carries both values. Example: a 0.25 second save shows
                // 0.250000.
                res = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_save", sfilename + " saved in " + ssm3.TotalSeconds.ToString("0.000000") + " seconds.");
                res = res.Replace("{file_path}", sfilename).Replace("{nnn}", ssm3.TotalSeconds.ToString("0.000000"));
                SBar1.Text = res;
            }

            // Clearing txt_change marks the editor content as saved.
            txt_change = false;

            return;
        }

        /// <summary>
        /// Rebuilds a whole file from the paged view. Pages are visited in File_Positions order,
        /// indexed from 0. A page with an entry in Page_Table, keyed by its index as a string, is
        /// taken whole from that temp file; any other page is copied from ssource as its byte
        /// range. Example: three pages with only key "1" present give source page 0, then the temp
        /// file of page 1, then source page 2. Output goes to a new temp file that replaces
        /// sfilename only after both streams are closed, so ssource and sfilename may be the same
        /// path.
        /// </summary>
        private void Consolidate_TempFiles(string ssource, string sfilename, int recs_per_page)
        {
            if (Page_Table.Count > 0)
            {
                string tempstore = cglobal.mglobal.GenerateTempFile();
                FileStream ssreader = new FileStream(ssource, FileMode.Open, FileAccess.Read);
                FileStream writer = new FileStream(tempstore, FileMode.Create, FileAccess.ReadWrite);
                byte[] bout;
                int x = 0;
                int bytesread = 0;

                foreach (Page_Positions pp in File_Positions)
                {
                    // The page index x advances in step with File_Positions, so the Page_Table key
                    // always matches the page being written.
                    if (Page_Table[x.ToString()] != null)
                    {
                        FileStream m = new FileStream((string)Page_Table[x.ToString()], FileMode.Open, FileAccess.Read);
                        // The page file is read in one piece with a buffer the size of the file,
                        // and only the bytes actually read are written out.
                        bout = new byte[m.Length];
                        bytesread = m.Read(bout, 0, (int)m.Length);
                        m.Close();
                        writer.Write(bout, 0, bytesread);
                        writer.Flush();
                    }
                    else
                    {
                        // Seek is needed because pages taken from temp files are skipped in the
                        // source between reads. The buffer length is end minus start, so
                        // end_position is exclusive. Example: start 100 and end 250 read 150
                        // bytes.
                        ssreader.Seek(pp.start_position, SeekOrigin.Begin);
                        bout = new byte[pp.end_position - pp.start_position];
                        bytesread = ssreader.Read(bout, 0, bout.Length);

                        writer.Write(bout, 0, bytesread);
                        writer.Flush();
                    }
                    x++;
                }

                writer.Close();
                ssreader.Close();

                // File.Move does not overwrite an existing file, so an existing destination is
                // deleted before the temp file is moved into its place.
                if (System.IO.File.Exists(sfilename) == true)
                {
                    System.IO.File.Delete(sfilename);
                    System.IO.File.Move(tempstore, sfilename);
                }
                else
                {
                    System.IO.File.Move(tempstore, sfilename);
                }
            }
            else
            {
                //Nothing has changed...so we need to simply move the source file to the destination file.
                if (ssource != sfilename)
                {
                    // With no changed pages the source is copied over the destination unchanged.
                    // When source and destination are the same path, nothing is written.
                    System.IO.File.Copy(ssource, sfilename, true);
                }
            }
        }

        /// <summary>
        /// Writes the editor to sfilename with WriteRichTextStream's extra argument set to false,
        /// and marks the editor stream as mnemonic.
        /// </summary>
        private void SavePageFile(string sfilename)
        {
            WriteRichTextStream(rtxt_Edit, sfilename, false);
            edit_stream = file_types.mrk;
        }
        /// <summary>
        /// Shorthand for a save that shows the status text and records sfilename as Loaded_File.
        /// </summary>
        public void SaveFile(string sfilename)
        {
            SaveFile(sfilename, true, true);
        }
        
        /// <summary>
        /// Leaves bSetPages false, so a paged save through the final branch of the full overload
        /// also resets the paging counters.
        /// </summary>
        public void SaveFile(string sfilename, bool showstatus, bool setFileName)
        {
            SaveFile(sfilename, showstatus, setFileName, false);
        }

        /// <summary>
        /// Picks the route by the end of sfilename, compared case-sensitively. .mrk/.mrk8 names and
        /// any other non-.xml name save mnemonic text, paged or not. .xml names are converted
        /// through the MARC engine into the XML flavour detected from the file. Example: Data.MRK
        /// matches neither .mrk nor .xml, takes the last branch, and leaves edit_stream as txt.
        /// </summary>
        public void SaveFile(string sfilename, bool showstatus, bool setFileName, bool bSetPages)
        {
            string res = "";
            // recordsperpage defaults to 100. It is parsed with Convert.ToInt32 only in the paged
            // branches, and that throws on a non-numeric setting.
            string sRPP = "";

            //Retrieve the file specific stuff...
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),
                "settings",
                "recordsperpage",
                "100", ref sRPP);

            if (sfilename.EndsWith(".mrk") || sfilename.EndsWith(".mrk8"))
            {
                System.DateTime mm1 = default(System.DateTime);
                System.DateTime mm2 = default(System.DateTime);
                System.TimeSpan mm3 = default(System.TimeSpan);

                mm1 = System.DateTime.Now;

                // A non-empty File_Positions means the editor shows only one page of a larger
                // file, so the whole file has to be rebuilt instead of being written from the
                // control.
                if (File_Positions.Count > 0)
                {
                    //we'll only need to check this once...then it's 
                    //good for the rest of the process...
                    string src = sfilename;
                    // src ends up as gModFile when that names an existing file, and as Loaded_File
                    // otherwise.
                    if (this.gModFile != "" && System.IO.File.Exists(this.gModFile))
                    {
                        src = this.gModFile;
                    }
                    else
                    {
                        src = Loaded_File;
                    }
                    // CheckChanges has to run before Consolidate_TempFiles, which reads only
                    // Page_Table and the source file and never the editor text.
                    if (txt_change == true)
                    {
                        //we'll need to do a partial save for this one...
                        CheckChanges();
                    }

                    Consolidate_TempFiles(src, sfilename, System.Convert.ToInt32(sRPP));


                    // The page counters are kept in the pback_ fields before MaxPage and
                    // TotalRecords are zeroed. This branch does so whatever bSetPages is.
                    pback_maxpage = this.MaxPage;
                    pback_currentpage = this.CurrentPage;
                    pback_totalrecords = this.TotalRecords;
                    MaxPage = 0;
                    TotalRecords = 0;
                }
                else
                {
                    //We can just save the file...b/c there aren't any temp file positions...
                    WriteRichTextStream(rtxt_Edit, sfilename);
                }

                mm2 = System.DateTime.Now;
                mm3 = mm2.Subtract(mm1);
                if (showstatus == true)
                {
                    res = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_save", sfilename + " saved in " + mm3.TotalSeconds.ToString("0.000000") + " seconds.");
                    res = res.Replace("{file_path}", sfilename).Replace("{nnn}", mm3.TotalSeconds.ToString("0.000000"));
                    SBar1.Text = res;
                }
                // edit_stream records that the editor now holds mnemonic text.
                edit_stream = file_types.mrk;
            }
            else if (sfilename.EndsWith(".xml"))
            {
                // Three temp paths are reserved up front. Which of them are used depends on the
                // detected XML type.
                string tempstore = cglobal.mglobal.GenerateTempFile();
                string tempstore2 = cglobal.mglobal.GenerateTempFile();
                string tempstore3 = cglobal.mglobal.GenerateTempFile();
                string xlst_name = "";
                int err_code = 0;

                System.DateTime ssm1 = default(System.DateTime);
                System.DateTime ssm2 = default(System.DateTime);
                System.TimeSpan ssm3 = default(System.TimeSpan);

                mengine60.mengine60 objMarc = cglobal.mglobal.CreateMARCEngine();

                // The type is detected from sfilename and stored in g_enumXML, so a later
                // SaveXMLFile call uses the same flavour.
                g_enumXML = GetXMLTypes(sfilename);
                if (g_enumXML == mglobal.XMLTYPES.marc21xml)
                {
                    ssm1 = System.DateTime.Now;
                    WriteRichTextStream(rtxt_Edit, tempstore);

                    //convert the .mrk to .mrc to .xml
                    objMarc.ReadMnemonic(ref tempstore, ref tempstore2, out err_code);
                    if (err_code != 0)
                    {
                        res = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + err_code);
                        res = res.Replace("{error_number}", err_code.ToString());
                        cglobal.mglobal.RaiseMessage(res);
                        return;
                    }

                    err_code = 0;

                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xlst_name);

                    // Here the MARC-to-XML step is ReadMARCXML with a true flag, unlike the
                    // stylesheet-driven ReadMARCtoXML call in SaveXMLFile.
                    objMarc.ReadMARCXML(ref tempstore2, ref sfilename, true, out err_code);
                    if (err_code != 0)
                    {
                        res = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + err_code);
                        res = res.Replace("{error_number}", err_code.ToString());
                        cglobal.mglobal.RaiseMessage(res);
                        return;
                    }
                }
                else if (g_enumXML == mglobal.XMLTYPES.mods3)
                {
                    ssm1 = System.DateTime.Now;
                    WriteRichTextStream(rtxt_Edit, tempstore);

                    //convert the .mrk to .mrc to .xml
                    objMarc.ReadMnemonic(ref tempstore, ref tempstore2, out err_code);
                    if (err_code != 0)
                    {
                        res = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + err_code);
                        res = res.Replace("{error_number}", err_code.ToString());
                        cglobal.mglobal.RaiseMessage(res);
                        return;
                    }

                    err_code = 0;

                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xlst_name);

                    // For MODS, MARCXML is produced into tempstore3 first and only the stylesheet
                    // step below writes sfilename.
                    objMarc.ReadMARCXML(ref tempstore2, ref tempstore3, true, out err_code);
                    if (err_code != 0)
                    {
                        res = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + err_code);
                        res = res.Replace("{error_number}", err_code.ToString());
                        cglobal.mglobal.RaiseMessage(res);
                        return;
                    }

                    string xslt_name_mods = "";

                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "translations/mods/toxml", "", ref xslt_name_mods);
                    objMarc.ReadXMLtoXML(ref tempstore3, ref sfilename, ref xslt_name_mods, out err_code);

                    if (err_code != 0)
                    {
                        res = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + err_code);
                        res = res.Replace("{error_number}", err_code.ToString());
                        cglobal.mglobal.RaiseMessage(res);
                        return;
                    }
                }
                else if (g_enumXML == mglobal.XMLTYPES.unknown)
                {
                    //Ok, this is an unknown XML format - all we do is write it out to disk...
                    //Can't do any other validation on it.

                    ssm1 = System.DateTime.Now;
                    // No engine step runs here, so none of the three temp paths is written.
                    WriteRichTextStream(rtxt_Edit, sfilename);
                }

                //Delete the tempstore file...

                if (System.IO.File.Exists(tempstore)) { System.IO.File.Delete(tempstore); }
                // Same cleanup as in SaveXMLFile. It is reached only when no engine step reported
                // an error.
                if (System.IO.File.Exists(tempstore2)) { System.IO.File.Delete(tempstore2); }
                if (System.IO.File.Exists(tempstore3)) { System.IO.File.Delete(tempstore3); }

                ssm2 = System.DateTime.Now;
                ssm3 = ssm2.Subtract(ssm1);

                if (showstatus == true)
                {
                    res = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_save", sfilename + " saved in " + ssm3.TotalSeconds.ToString("0.000000") + " seconds.");
                    res = res.Replace("{file_path}", sfilename).Replace("{nnn}", ssm3.TotalSeconds.ToString("0.000000"));
                    SBar1.Text = res;
                }
            }
            else
            {
                // Any other extension, .mrc and .txt names included, saves mnemonic text the same
                // way as the .mrk branch. The difference is the bSetPages check and the txt stream
                // type.
                System.DateTime mm1 = default(System.DateTime);
                System.DateTime mm2 = default(System.DateTime);
                System.TimeSpan mm3 = default(System.TimeSpan);

                mm1 = System.DateTime.Now;

                if (File_Positions.Count > 0)
                {
                    //we'll only need to check this once...then it's 
                    //good for the rest of the process...
                    string src = sfilename;
                    if (gModFile != "" && System.IO.File.Exists(gModFile))
                    {
                        src = gModFile;
                    }
                    else
                    {
                        src = Loaded_File;
                    }
                    

                    if (txt_change == true)
                    {
                        //we'll need to do a partial save for this one...
                        CheckChanges();
                    }


                    Consolidate_TempFiles(src, sfilename, System.Convert.ToInt32(sRPP));

                    // With bSetPages true, MaxPage, TotalRecords and the pback_ copies are left
                    // untouched, so the paging survives the save.
                    if (bSetPages == false)
                    {
                        pback_maxpage = this.MaxPage;
                        pback_currentpage = this.CurrentPage;
                        pback_totalrecords = this.TotalRecords;
                        this.MaxPage = 0;
                        this.TotalRecords = 0;
                    }
                }
                else
                {
                    WriteRichTextStream(rtxt_Edit, sfilename);
                }

                mm2 = System.DateTime.Now;
                mm3 = mm2.Subtract(mm1);
                if (showstatus == true)
                {
                    res = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_save", sfilename + " saved in " + mm3.TotalSeconds.ToString("0.000000") + " seconds.");
                    res = res.Replace("{file_path}", sfilename).Replace("{nnn}", mm3.TotalSeconds.ToString("0.000000"));
                    SBar1.Text = res;
                }

                // Unlike the .mrk branch, the stream is marked as txt.
                edit_stream = file_types.txt;
            }

            // Loaded_File changes only on request. An engine error in the XML branch returns
            // before this point, leaving Loaded_File and txt_change as they were.
            if (setFileName == true)
            {
                Loaded_File = sfilename;
            }

            txt_change = false;

            GC.Collect();

        }

        #endregion

        #region Events
        private void mnuFileExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
            return;
        }

        #region FileSave
        /// <summary>
        /// Chooses among three paths. With no real file loaded (an empty name, or a name ending in
        /// tmp while no extraction is active), it either recompiles the previewed MARC file in
        /// place or falls back to Save As. With pending work (edits, gTempSpecial, or changed
        /// pages), it saves over Loaded_File. Otherwise it reruns SaveAsLogic on Loaded_File
        /// without a dialog. txt_change is cleared at the end on every path that does not return
        /// early.
        /// </summary>
        private void mnuFileSave_Click(object sender, System.EventArgs e)
        {
            // DeleteAutoBackUp runs before any branch, so it happens even when the save is later
            // cancelled or fails.
            this.DeleteAutoBackUp();


            // ToLower makes the tmp test case-insensitive. It matches any name ending in those
            // three letters, with or without a dot.
            if (Loaded_File.Length == 0 || (Loaded_File.ToLower().EndsWith("tmp") && array_Extract == null) )
            {
                // A previewed MARC file that still exists is written back after the user confirms.
                // Answering No opens Save As instead.
                if (string.IsNullOrEmpty(this.previewed_mrc_file_name) == false && File.Exists(this.previewed_mrc_file_name))
                {
                    if (MessageBox.Show("Are you sure you want to overwrite " + Path.GetFileName(this.previewed_mrc_file_name), "Save MARC File", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The editor is saved as mnemonic text to a temp file without status text
                        // or renaming, and that file is then compiled into the previewed file.
                        string sModFile = cglobal.mglobal.GenerateTempFile();
                        SaveFile(sModFile, false, false);

                        int valid = 0;

                        string tmpValue = "";
                        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),
                           "settings",
                           "marceditoralwayssaveutf8",
                           "0", ref tmpValue);

                        // marceditoralwayssaveutf8 is checked first, so when both settings are 1
                        // the UTF-8 choice wins. With neither set, valid stays 0. tmpValue is
                        // reused for the second lookup, whose default is again "0".
                        if (tmpValue == "1")
                        {
                            valid = 3; //utf8
                        }
                        else
                        {
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssavemarc8", "0", ref tmpValue);
                            if (tmpValue == "1")
                            {
                                valid = 2; //marc8
                            }
                        }

                        mengine60.mengine60 objMarc = cglobal.mglobal.CreateMARCEngine();
                        int record_count = 0;
                        int err_code = 0;

                        DateTime ssm1 = default(System.DateTime);
                        DateTime ssm2 = default(System.DateTime);
                        TimeSpan ssm3 = default(System.TimeSpan);

                        ssm1 = System.DateTime.Now;
                        // valid picks the ReadMnemonic call. 0 and 1 use the overload without the
                        // extra argument; 2 and 3 each pass one more value to the engine.
                        switch (valid)
                        {
                            case 0:
                            case 1:
                                record_count = objMarc.ReadMnemonic(ref sModFile, ref previewed_mrc_file_name, out err_code);
                                break;
                            case 2:
                                record_count = objMarc.ReadMnemonic(ref sModFile, ref previewed_mrc_file_name, out err_code, 3);
                                break;
                            case 3:
                                record_count = objMarc.ReadMnemonic(ref sModFile, ref previewed_mrc_file_name, out err_code, 2);
                                break;
                            default:
                                record_count = objMarc.ReadMnemonic(ref sModFile, ref previewed_mrc_file_name, out err_code);
                                break;
                        }

                        // A positive error code is reported, and the method returns before the
                        // temp file is removed and the status bar is updated.
                        if (err_code > 0)
                        {
                            cglobal.mglobal.RaiseError("Error Number: " + err_code.ToString());
                            return;
                        }

                        try
                        {
                            if (System.IO.File.Exists(sModFile))
                            {
                                System.IO.File.Delete(sModFile);
                            }
                        }
                        catch
                        {
                            //sometimes we can't delete the file - if this is the case, the user will need to delete from the temp directory manually
                        }

                        string res = "";
                        ssm2 = System.DateTime.Now;
                        ssm3 = ssm2.Subtract(ssm1);

                        // The success template uses {recs_processed} and {nnn}. Example: 120
                        // records in 1.5 seconds fill in 120 and 1.500000.
                        res = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Success", record_count.ToString() + " records processed in " + ssm3.TotalSeconds.ToString("0.000000") + " seconds.");
                        res = res.Replace("{recs_processed}", record_count.ToString()).Replace("{nnn}", ssm3.TotalSeconds.ToString("0.000000"));
                        SBar1.Text = res;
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
            else if (txt_change == true | gTempSpecial != "" | Page_Table.Count > 0)
            {
                if (Loaded_File.Length == 0)
                {
                    mnuFileSaveAs_Click(sender, e);
                }
                else
                {
                    // A status window is shown, and Application.DoEvents lets it paint before the
                    // blocking save starts.
                    frmStatus frm = new frmStatus();
                    frm.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/save_loading", "MarcEdit: Loading file");
                    frm.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/save_window", "Saving file....Please wait.");
                    frm.Show();

                    Application.DoEvents();


                    if (File_Positions.Count > 0)
                    {
                        //This file has been changed...we now need to save it...
                        //First, just like above, check the last group of changed text
                        if (txt_change == true)
                        {
                            this.CheckChanges();
                        }
                        //Then call the save routine to consolidate the rest of the file.
                        //if gModFile != "" & exists -> Save from that file....
                        //Otherwise save from LoadedFile
                        string records_per_page = "";

                        //Retrieve the file specific stuff...
                        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),
                            "settings",
                            "recordsperpage",
                            "100", ref records_per_page);

                        // src defaults to Loaded_File and switches to gModFile when that file
                        // exists. Consolidate_TempFiles writes through a temp file, so src and
                        // Loaded_File may be the same path.
                        string src = Loaded_File;
                        if (gModFile != "" && System.IO.File.Exists(gModFile))
                        {
                            src = gModFile;
                        }

                        Consolidate_TempFiles(src, Loaded_File, System.Convert.ToInt32(records_per_page));


                        // gModFile is deleted only after consolidation has finished reading from
                        // it.
                        if (gModFile != "" && System.IO.File.Exists(gModFile))
                        {
                            System.IO.File.Delete(gModFile);
                            gModFile = "";
                        }


                        //Before this happens, remove all existing references to temporary files
                        Page_Table.Clear();
                        // Page_Table is cleared and all counters are zeroed, the pback_ copies
                        // included, so no stale temp page is merged into a later save.
                        gTempSpecial = "";
                        this.MaxPage = 0;
                        this.TotalRecords = 0;
                        this.CurrentPage = 0;
                        pback_totalrecords = 0;
                        pback_maxpage = 0;
                        pback_currentpage = 0;

                        //I'll reload the file - this will also recreate the temp file positions and reset the document.
                        txt_change = false;

                        // With an extraction active, the saved records are merged back into
                        // array_DestFile and the editor closes instead of reloading.
                        if (array_Extract != null)
                        {
                            SaveExtracted(Loaded_File, array_DestFile);
                            frm.Close();
                            txt_change = false;
                            gTempSpecial = "";
                            Page_Table.Clear();
                            cglobal.mglobal.RaiseMessage("Extracted data saved back to: " + this.array_DestFile);
                            this.Close();
                            return;
                        }
                        else
                        {
                            LoadFile(Loaded_File);
                            txt_change = false;
                        }

                    }
                    else
                    {
                        // Unpaged with an extraction: the editor is saved to Loaded_File first,
                        // because SaveExtracted reads the replacement records from that file.
                        if (array_Extract != null)
                        {
                            SaveFile(Loaded_File);//First resave the file
                            SaveExtracted(Loaded_File, array_DestFile);//Then resave the extracted info
                            frm.Close();
                            txt_change = false;
                            gTempSpecial = "";
                            Page_Table.Clear();
                            pback_totalrecords = 0;
                            pback_maxpage = 0;
                            pback_currentpage = 0;
                            cglobal.mglobal.RaiseMessage("Extracted data saved back to: " + this.array_DestFile);
                            txt_change = false;
                            this.Close();
                            return;
                        }
                        else
                        {
                            // A plain save over Loaded_File, with status text shown and
                            // Loaded_File kept.
                            SaveFile(Loaded_File);
                            gTempSpecial = "";
                        }
                    }
                    frm.Close();
                }
            }
            else
            {
                //This instance only occurs if we've saved the file...and now we're trying to save
                //it again. We should simply do a "save as" - for a smoother user experience.
                if (Loaded_File != "")
                {
                    // Passing a name makes SaveAsLogic skip the file dialog. It still runs the
                    // full save, including the conversion step for .mrc or .xml names.
                    SaveAsLogic(Loaded_File);
                }
            }
            txt_change = false;
        }

        /// <summary>
        /// Merges edited records back into dest_file. dest_file is read record by record, where a
        /// blank line or the last line ends a record, and records are counted from index 0 by their
        /// =LDR or =000 line. A record whose index appears in array_Extract as a string is replaced
        /// by the next record read from load_file, so load_file must hold the extracted records in
        /// the same order. The result goes to a temp file that is copied over dest_file, and
        /// array_Extract is cleared on success.
        /// </summary>
        private void SaveExtracted(string load_file, string dest_file)
        {
            string tempstore = cglobal.mglobal.GenerateTempFile();

            // All three streams read and write with Windows code page 1252.
            StreamReader sr = new StreamReader(dest_file, Encoding.GetEncoding(1252));
            StreamReader sr_new = new StreamReader(load_file, Encoding.GetEncoding(1252));
            StreamWriter sw = new StreamWriter(tempstore, false, Encoding.GetEncoding(1252));

            array_Extract.Sort();
            // x starts at -1 so that the first =LDR or =000 line gives index 0. Example: with
            // records 0, 1 and 2 and array_Extract holding "1", only the second record is
            // replaced.
            int x = -1;
            string field_array = "";
            string fv = "";

            while (sr.Peek() > -1)
            {
                fv = sr.ReadLine();

                // A blank line, or the last line of the file, closes a record. A non-blank last
                // line is added to field_array before the flush.
                if (fv.Trim().Length == 0 || sr.Peek() == -1)
                {
                    if (fv.Trim().Length != 0) { field_array += fv + Environment.NewLine; }
                    if (field_array != "")
                    {
                        if (array_Extract.IndexOf(x.ToString()) > -1)
                        {
                            string snew_data = "";
                            string tmp_t;

                            // Reads load_file forward to its next non-empty record. Blank lines
                            // ahead of it are skipped by the continue below.
                            while (sr_new.Peek() > -1)
                            {
                                tmp_t = sr_new.ReadLine();

                                if (tmp_t.Trim().Length == 0 || sr_new.Peek() == -1)
                                {
                                    if (tmp_t.Trim().Length != 0) { snew_data += tmp_t + Environment.NewLine; }
                                    if (snew_data != "")
                                    {
                                        field_array = snew_data + Environment.NewLine;
                                        break;
                                    }
                                    else
                                    {
                                        // If load_file runs out with no record left, field_array
                                        // is emptied and only a blank line is written in place of
                                        // the record. If load_file had no lines left at all, this
                                        // loop never runs and the original record is kept.
                                        if (sr_new.Peek() > -1)
                                        {
                                            continue;
                                        }
                                        else 
                                        {
                                            field_array = "";
                                            break; 
                                        }
                                    }
                                }
                                else 
                                { 
                                    snew_data += tmp_t + Environment.NewLine; 
                                }
                            }
                        }

                        //need to write out the changed record...
                        sw.WriteLine(field_array);
                        // field_array is reset so the next record starts empty.
                        field_array = "";
                        continue;
                    }
                    else
                    {
                        // Consecutive blank lines produce no output.
                        continue;
                    }
                }
                else
                {
                    // Only =LDR or =000 lines, compared case-insensitively, advance the record
                    // index. A record without one shares the previous index.
                    if (fv.ToLower().StartsWith("=ldr") || fv.ToLower().StartsWith("=000"))
                    {
                        x++;
                    }

                    field_array += fv + Environment.NewLine;
                    continue;
                }
            }

            sr.Close();
            sr_new.Close();
            sw.Close();

            //now replace the original file with the new one....
            try
            {
                // The temp file overwrites dest_file. If the copy throws, a message is shown and
                // array_Extract is kept.
                System.IO.File.Copy(tempstore, dest_file, true);
                this.array_Extract = null;
            }
            catch (Exception ex)
            {
                cglobal.mglobal.RaiseMessage("An error occurred while saving data back to the original file. Process has been terminated and no data has been modified.");
            }
        }

        /// <summary>
        /// Every edit sets txt_change, which the save handlers use to decide whether CheckChanges
        /// and a full save are needed, and refreshes the menus.
        /// </summary>
        private void rtxt_Edit_TextChanged(object sender, System.EventArgs e)
        {
            txt_change = true;
            SetMenus();
        }

        /// <summary>
        /// Unlike the Save handler's final branch, Save As always goes through the file dialog,
        /// after DeleteAutoBackUp.
        /// </summary>
        private void mnuFileSaveAs_Click(object sender, System.EventArgs e)
        {
            this.DeleteAutoBackUp();
            SaveAsLogic();
        }

        /// <summary>
        /// Saves the editor under user_filename or, when none is given, under the name picked in
        /// the save dialog. An empty name means nothing is saved and true is returned. For .mrc and
        /// .xml targets, the mnemonic text goes to a temp file first and is converted into the
        /// chosen name afterwards. Other targets are written directly and then reloaded with
        /// LoadFile. Returns false only when a conversion reports an error.
        /// </summary>
        private bool SaveAsLogic(string user_filename = null)
        {
            string start_path = "";
            string filename;
            string saved_filename;
            string s = "MARC Text File (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Files (*.mrc)|*.mrc|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|All Files (*.*)|*.*";
            if(user_filename == null) { user_filename = ""; }
            // Clearing array_Extract detaches the editor from any extraction, so this save never
            // merges back into array_DestFile.
            this.array_Extract = null;

            // When the XML type is unknown, the filter label drops the MODS mention but still
            // offers *.xml.
            if (this.g_enumXML == mglobal.XMLTYPES.unknown)
            {
                s = s.Replace("MARC21XML, MODS ", "MARC21XML ");
            }

            if (user_filename != "")
            {
                filename = user_filename;
            }
            else
            {
                // The dialog starts in the folder kept in the save setting, with UserDataPath as
                // the default.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref start_path);
                filename = cglobal.mglobal.SaveFile(start_path,
                    s,
                    "*.mrk", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));
            }

            // saved_filename keeps the chosen name, because filename may be swapped for a temp
            // path below.
            saved_filename = filename;

            if (filename.Length != 0)
            {
                frmStatus frm = new frmStatus();
                frm.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/save_loading", "MarcEdit: Loading file");
                frm.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/save_window", "Saving file....Please wait.");
                frm.Show();

                Application.DoEvents();

                // The test is case-insensitive and has no dot. Example: Out.XML and out.mrc both
                // go through a temp file.
                if (filename.ToLower().EndsWith("xml") || (filename.ToLower().EndsWith("mrc")))
                {
                    //use this instead of the filename to ensure that a file isn't being overwritten
                    filename = cglobal.mglobal.GenerateTempFile();
                }


                if (File_Positions.Count > 0)
                {
                    //We have positional information available
                    if (txt_change == true)
                    {
                        //we'll need to do a partial save for this one...
                        this.CheckChanges();
                    }

                    string records_per_page = "";

                    //Retrieve the file specific stuff...
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),
                        "settings",
                        "recordsperpage",
                        "100", ref records_per_page);

                    string src = Loaded_File;
                    if (gModFile != "" && System.IO.File.Exists(gModFile))
                    {
                        src = gModFile;
                    }

                    // When the source is the target itself, consolidation goes to a fresh temp
                    // file that is then copied over the target.
                    if (src == filename)
                    {
                        string target_filename = filename;
                        filename = cglobal.mglobal.GenerateTempFile();
                        Consolidate_TempFiles(src, filename, System.Convert.ToInt32(records_per_page));
                        System.IO.File.Copy(filename, target_filename, true);
                        filename = target_filename;

                    }
                    else
                    {
                        Consolidate_TempFiles(src, filename, System.Convert.ToInt32(records_per_page));
                    }


                    // gModFile is removed once its content has been consolidated into the output.
                    if (gModFile != "" && System.IO.File.Exists(gModFile))
                    {
                        System.IO.File.Delete(gModFile);
                        gModFile = "";
                    }

                    //our save operation is only local...so we don't need to change the loaded file - the name is the same...
                    txt_change = false;


                    // The paging is reset the same way as after a Save, so a later save starts
                    // from the newly written file.
                    Page_Table.Clear();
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
                    // Unpaged: SaveFile writes the editor to filename and sets Loaded_File to it,
                    // without status text.
                    SaveFile(filename, false, true);
                    if ((!filename.ToLower().EndsWith("xml")) || (!filename.ToLower().EndsWith("mrc")))
                    {
                        // The recent-files list, window title and status bar are refreshed with
                        // the new name.
                        LoadRecentList();
                        this.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "meEditor", "title", "MarcEditor", true) + ": " + System.IO.Path.GetFileName(System.IO.Path.GetFileName(filename));
                        SBar1.Text = filename;
                    }

                    Page_Table.Clear();
                    this.gTempSpecial = "";
                    txt_change = false;
                    pback_totalrecords = 0;
                    pback_maxpage = 0;
                    pback_currentpage = 0;
                }

                //okay...need some way of handling the issue right here and now without having to
                //fork it off
                if (saved_filename.ToLower().EndsWith("mrc"))
                {
                    // For .mrc, the mnemonic text written to filename is compiled into
                    // saved_filename.
                    mengine60.mengine60 objMarc = cglobal.mglobal.CreateMARCEngine();
                    int err_code = 0;
                    // The error code from this conversion is reported to the user.
                    objMarc.ReadMnemonic(ref filename, ref saved_filename, out err_code);
                    if (err_code != 0)
                    {
                        string res = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + err_code);
                        res = res.Replace("{error_number}", err_code.ToString());
                        cglobal.mglobal.RaiseMessage(res);
                        return false;
                    }
                }
                else if (saved_filename.ToLower().EndsWith("xml"))
                {
                    string res = "";
                    string tempstore2 = cglobal.mglobal.GenerateTempFile();
                    // For .xml, the mnemonic temp file is copied to tempstore2, compiled to MARC
                    // in tempstore3, and written as MARCXML to saved_filename. MODS is not
                    // produced on this path.
                    System.IO.File.Copy(filename, tempstore2, true);
                    string tempstore3 = cglobal.mglobal.GenerateTempFile();
                    string bibstore = cglobal.mglobal.GenerateTempFile();
                    string xlst_name = "";
                    int err_code = 0;

                    DateTime ssm1 = default(System.DateTime);

                    mengine60.mengine60 objMarc = cglobal.mglobal.CreateMARCEngine();

                    ssm1 = System.DateTime.Now;
                    objMarc.ReadMnemonic(ref tempstore2, ref tempstore3, out err_code);
                    if (err_code != 0)
                    {
                        res = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + err_code);
                        res = res.Replace("{error_number}", err_code.ToString());
                        cglobal.mglobal.RaiseMessage(res);
                        return false;
                    }
                    err_code = 0;

                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xlst_name);

                    objMarc.ReadMARCXML(ref tempstore3, ref saved_filename, true, out err_code);
                    if (err_code != 0)
                    {
                        res = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + err_code);
                        res = res.Replace("{error_number}", err_code.ToString());
                        cglobal.mglobal.RaiseMessage(res);
                        return false;
                    }
                }
                else
                {
                    // Other targets are reloaded with LoadFile from the file just written.
                    LoadFile(filename);

                }
                frm.Close();
                txt_change = false;
                // The part of filename before its last gslash is stored as the folder where the
                // next save dialog starts.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", filename.Substring(0, filename.LastIndexOf(mglobal.gslash)));
            }
            return true;
        }

        #endregion

        #region Edit Events
        /// <summary>
        /// Pastes the clipboard as Unicode text when present, otherwise as plain text, so rich
        /// formatting is not pasted; other clipboard formats paste nothing. On Windows,
        /// ClearAllFormatting is then called with the editor's font, the undo history is cleared
        /// and the menus are updated. Any exception is swallowed.
        /// </summary>
        private void mnuEditPaste_Click(object sender, System.EventArgs e)
        {
            IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();

            try
            {
                if (iData != null)
                {
                    if (iData.GetDataPresent(DataFormats.UnicodeText))
                    {
                        DataFormats.Format format = DataFormats.GetFormat(DataFormats.UnicodeText);
                        rtxt_Edit.Paste(format);
                    }
                    else if (iData.GetDataPresent(DataFormats.Text))
                    {
                        DataFormats.Format format = DataFormats.GetFormat(DataFormats.Text);
                        rtxt_Edit.Paste(format);
                    }
                }

                if (cglobal.IsWindows == true)
                {
                    rtxt_Edit.ClearAllFormatting(rtxt_Edit.Font);
                    rtxt_Edit.ClearUndo();
                    SetMenus();
                }
            }
            catch
            {
                //don't mind
            }
        }

        /// <summary>
        /// Toggles word wrap and stores the choice as yes or no in the wordwrap setting. The caret
        /// then moves to the start of the text.
        /// </summary>
        private void mnuEditWrap_Click(object sender, System.EventArgs e)
        {
            if (mnuEditWrap.Checked == true)
            {
                mnuEditWrap.Checked = false;
                rtxt_Edit.WordWrap = false;
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "wordwrap", "no");
            }
            else
            {
                mnuEditWrap.Checked = true;
                rtxt_Edit.WordWrap = true;
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "wordwrap", "yes");
            }
            rtxt_Edit.Select(0, 0);

        }

        /// <summary>
        /// pRedo allows one Redo after each Undo. Redo resets it, so a second Redo does nothing
        /// until another Undo.
        /// </summary>
        private void mnuEditUndo_Click(object sender, System.EventArgs e)
        {
            rtxt_Edit.Undo();
            pRedo = true;

        }

        private void mnuEditRedo_Click(object sender, System.EventArgs e)
        {
            if (pRedo == true)
            {
                Redo();
                pRedo = false;
            }
        }

        private void mnuEditCut_Click(object sender, System.EventArgs e)
        {
            rtxt_Edit.Cut();
        }

        private void mnuEditCopy_Click(object sender, System.EventArgs e)
        {
            rtxt_Edit.Copy();
        }

        private void mnuEditClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Deletes the selection by replacing it with an empty string. Exceptions are
                // ignored.
                rtxt_Edit.SelectedText = "";
            }
            catch (Exception ex)
            {

            }
        }

        private void mnuEditSelectAll_Click(object sender, System.EventArgs e)
        {
            rtxt_Edit.SelectAll();
        }

        #endregion
        #endregion

    }
}
