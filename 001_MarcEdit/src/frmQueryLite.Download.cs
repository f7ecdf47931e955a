/*
 * Turns downloaded search results into MARC or mnemonic text and sends it to an open editor or a
 * file. It also handles the form's events for search settings, new database entries, holdings
 * retrieval through alma_api, the preferences panel and the saved window layout. Each XML record
 * is wrapped in a collection root and written to a temp file. The MARC engine converts that file,
 * and the output is read back before both temp files are deleted. _recordlist is indexed in step
 * with the rows of SlstResults. The session fields p_overwrite, b_append2file and
 * b_session_save_file carry the user's save choices from one download to the next; "-1" marks a
 * choice that lasts for a single download.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MarcEngine = mengine60.mengine60;

namespace MarcEdit
{
    public partial class frmQueryLite : Form
    {
        #region form events

        #region helper processes
        /// <summary>
        /// Wraps a MODS fragment in a modsCollection root, converts it to MARC with
        /// MODS2MARC21slim.xsl, and returns either the raw MARC (IsMARC true) or its mnemonic form.
        /// It returns "" for blank input, for a conversion the engine does not accept, or when any
        /// step throws.
        /// </summary>
        private string ProcessModsText(string v, bool IsMARC = false)
        {
            // Whitespace-only input returns before any temp file is created, so nothing needs
            // cleaning up.
            if (v.Trim().Length == 0)
                return "";

            // tFile first holds the wrapped XML and is later reused as the ReadMarc output;
            // outFile receives the binary MARC.
            string tFile = cglobal.mglobal.GenerateTempFile();
            string outFile = cglobal.mglobal.GenerateTempFile();


            // The header and footer make the fragment a complete document, so input holding one or
            // several mods elements converts the same way.
            string header = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                        "<modsCollection xmlns:xlink=\"http://www.w3.org/1999/xlink\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"http://www.loc.gov/mods/v3\" xsi:schemaLocation=\"http://www.loc.gov/mods/v3 http://www.loc.gov/standards/mods/v3/mods-3-7.xsd\">";
            string footer = "</modsCollection>";
            string output = "";

            // UTF8Encoding(false) writes no byte order mark, so the file starts directly with the
            // XML declaration, which says UTF-8.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(tFile, false, new System.Text.UTF8Encoding(false));
            sw.Write(header + v + footer);
            sw.Flush();
            sw.Close();


            MarcEngine engine = cglobal.mglobal.CreateMARCEngine();
            int code = 0;
            // XSLTPath() supplies the folder; the conversion stylesheet is always
            // MODS2MARC21slim.xsl from that folder.
            string xsltPath = cglobal.mglobal.XSLTPath() + "MODS2MARC21slim.xsl";
            string mnemonicXslt = null;
            // The mnemonic stylesheet comes from the "xslt"/"marcxml" setting. A blank value or a
            // path that no longer exists falls back to MARC21slim2Mnemonic.xsl in the
            // application's xslt folder.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref mnemonicXslt);
            if (mnemonicXslt.Trim() == "" || !System.IO.File.Exists(mnemonicXslt))
                mnemonicXslt = cglobal.mglobal.AppPath() + @"xslt\" + @"MARC21slim2Mnemonic.xsl";

            try
            {
                // A return of -1 or lower means the conversion failed; output then stays "" but
                // the temp files are still removed.
                if (engine.ReadXMLtoMARC(ref tFile, ref outFile, ref xsltPath, ref mnemonicXslt, out code) > -1)
                {
                    //have to rewrite the t File into a marcfile...

                    if (!IsMARC)
                    {
                        // ReadMarc breaks the MARC in outFile into mnemonic text and writes it
                        // into tFile, replacing the wrapped XML. Only a result above 0 is read;
                        // otherwise output stays "". In IsMARC mode, outFile is read instead with
                        // code page 1252, which maps every byte to one character and keeps the raw
                        // MARC bytes intact.
                        if (engine.ReadMarc(ref outFile, ref tFile, out code) > 0)
                        {
                            output = System.IO.File.ReadAllText(tFile, new System.Text.UTF8Encoding(false));
                        }
                    }
                    else
                        output = System.IO.File.ReadAllText(outFile, Encoding.GetEncoding(1252));
                }

                // Each delete sits in its own empty catch, so a temp file that cannot be removed
                // does not discard output that was already read.
                if (System.IO.File.Exists(tFile))
                {
                    try
                    {
                        System.IO.File.Delete(tFile);
                    }
                    catch
                    {

                    }
                }

                if (System.IO.File.Exists(outFile))
                {
                    try
                    {
                        System.IO.File.Delete(outFile);
                    }
                    catch
                    {

                    }
                }
            }
            catch
            {
                // On an exception, the wrapped document is appended to the log at
                // str_Log_String_Path. A logging failure is ignored, and the caller gets "".
                try
                {
                    cglobal.mglobal.LogString(str_Log_String_Path, header + v + footer);
                }
                catch
                { }

                return "";
            }

            return output;
        }

        /// <summary>
        /// Does the same as ProcessModsText for MARCXML records, using ReadMARCXMLtoMARC with no
        /// stylesheet arguments. Every return path (blank input, a failed conversion, an exception)
        /// gives "" rather than null.
        /// </summary>
        private string ProcessSRUText(string v, bool IsMARC = false)
        {
            // These prefixes give the root element a namespace prefix. When v contains "marc:",
            // the header becomes "<marc:collection xmlns:marc=...>" and the footer
            // "</marc:collection>"; otherwise both are cleared and the root is a plain
            // "<collection xmlns=...>".
            string collStart = "marc:";
            string collEnd = ":marc";
            if (v.Trim().Length == 0)
                return "";

            string tFile = cglobal.mglobal.GenerateTempFile();
            string outFile = cglobal.mglobal.GenerateTempFile();

            //Check to see if we are dealing with a marc-derived collection
            if(v.IndexOf("marc:")==-1)
            {
                collStart = "";
                collEnd = "";
            }

            string header = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>\n"
                     + "<" + collStart + "collection xmlns" + collEnd + "=\"http://www.loc.gov/MARC21/slim\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.loc.gov/MARC21/slim http://www.loc.gov/standards/marcxml/schema/MARC21slim.xsd\">";
            string footer = "</" + collStart + "collection>";
            string output = "";

            System.IO.StreamWriter sw = new System.IO.StreamWriter(tFile, false, new System.Text.UTF8Encoding(false));
            sw.Write(header + v + footer);
            sw.Flush();
            sw.Close();

            MarcEngine engine = cglobal.mglobal.CreateMARCEngine();
            int code = 0;

            try
            {
                // As in the MODS path, only a result of -1 or lower counts as failure; then
                // neither ReadMarc nor a file read happens.
                if (engine.ReadMARCXMLtoMARC(ref tFile, ref outFile, out code) > -1)
                {
                    //have to rewrite the t File into a marcfile...
                    if (!IsMARC)
                    {
                        // ReadMarc writes the mnemonic text over the wrapped XML in tFile; with
                        // IsMARC true, outFile is read as code page 1252 so the binary MARC bytes
                        // survive as one character each.
                        if (engine.ReadMarc(ref outFile, ref tFile, out code) > 0)
                        {
                            output = System.IO.File.ReadAllText(tFile, new System.Text.UTF8Encoding(false));
                        }
                    }
                    else
                        output = System.IO.File.ReadAllText(outFile, Encoding.GetEncoding(1252));
                }

                // Cleanup on the normal path; errors from a locked or vanished file are swallowed.
                if (System.IO.File.Exists(tFile))
                {
                    try
                    {
                        System.IO.File.Delete(tFile);
                    }
                    catch
                    {

                    }
                }

                if (System.IO.File.Exists(outFile))
                {
                    try
                    {
                        System.IO.File.Delete(outFile);
                    }
                    catch
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                // The exception path deletes the temp files itself, because the cleanup in the try
                // block may not have been reached.
                if (System.IO.File.Exists(tFile))
                {
                    try
                    {
                        System.IO.File.Delete(tFile);
                    }
                    catch
                    {

                    }
                }

                if (System.IO.File.Exists(outFile))
                {
                    try
                    {
                        System.IO.File.Delete(outFile);
                    }
                    catch
                    {

                    }
                }

                try
                {
                    // The log entry holds the exception, the engine's XSLTError text and the full
                    // wrapped document, so a failing record can be reproduced from the log alone.
                    cglobal.mglobal.LogString(str_Log_String_Path, "Exception: \n" + ex.ToString() + "\nXslt Error?: " + engine.XSLTError + "\n" + header + v + footer);
                }
                catch
                { }

                return "";
            }

            return output;
        }

        #endregion

        #endregion

        #region batch download routines

        #region selections
        private void SlstResults_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion


        #region keyevents

        private void lstAttributes_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Pressing Enter in the attribute list starts a search exactly as the single-search button
        /// does.
        /// </summary>
        private void lstAttributes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.ScmdSingle_Click(sender, new EventArgs());
            }
        }

        #endregion
        #region unsorted 

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion

        #region click events
        //Edit the selected settings...
        private void rdEditSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the settings dialog for the current database, keyed by _DB.id and _DB.Type.
            // The dialog is modal, so LoadDefault runs only after it closes and picks up any saved
            // changes.
            frm_z3950_preferences objForm = new frm_z3950_preferences();
            objForm._id = _DB.id;
            objForm.LoadRecord(_DB.id, _DB.Type);
            objForm.ShowDialog();

            this.LoadDefault();
        }

        //Initial download
        private void lnkDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passing true downloads every row in the results, selected or not.
            GetSelectedItems(true);
        }

        private void txtKeyword_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void txtKeyword_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the keyword box runs the same search handler as the button.
            if (e.KeyCode == Keys.Return)
            {
                this.ScmdSingle_Click(sender, new EventArgs());
            }
        }


        /*===================================
         * Unicode Selection - Toggles on/off lang list
         ===================================*/

        private void ckUnicode_CheckedChanged(object sender, EventArgs e)
        {
            // The encoding picker and its label are shown only while the Unicode box is checked.
            if (ckUnicode.Checked == true)
            {
                cmd_encoding.Visible = true;
                lb_encoding_single.Visible = true;
            }
            else
            {
                cmd_encoding.Visible = false;
                lb_encoding_single.Visible = false;
            }
        }

        //get More
        private void lnkGetNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The flag is set before DoQuery runs, so it is already in place when the query
            // restarts from the _jumpto position.
            bUpdateJump = true;
            this.DoQuery(_jumpto);
        }



        /*===================================
          Batch Search...Create form
         ===================================*/
        private void ck_batch_CheckedChanged(object sender, EventArgs e)
        {
            // Batch mode hides the second keyword, attribute and conditional controls, because a
            // batch search uses a single term field.
            if (ck_batch.Checked)
            {
                txtKeyword2.Visible = false;
                lstAttributes2.Visible = false;
                cmbConditional.Visible = false;
            }
            else
            {
                txtKeyword2.Visible = true;
                lstAttributes2.Visible = true;
                cmbConditional.Visible = true;
            }

            if (ck_batch.Checked)
            {
                // The custom field and its label appear only for databases whose type is "z39.50".
                // Leaving batch mode hides them and clears txtCustom, so stale text is not sent
                // with a later search.
                if (_DB.Type.ToLower() == "z39.50")
                {
                    txtCustom.Visible = true;
                    label6.Visible = true;
                }
                cmd_open.Visible = true;
            }
            else
            {
                txtCustom.Visible = false;
                txtCustom.Text = "";
                label6.Visible = false;
                cmd_open.Visible = false;
            }
        }


        //Open file
        private void cmd_open_Click(object sender, EventArgs e)
        {
            string strReturnFilename = "";
            string strFilePath = "";

            // The dialog starts in the folder saved under "settings"/"open", or in the user data
            // folder when no folder is saved.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open",
                cglobal.mglobal.UserDataPath(), ref strFilePath);

            // An empty or whitespace result leaves txtKeyword as it was; otherwise the chosen path
            // replaces the keyword text.
            strReturnFilename = cglobal.mglobal.OpenFile(strFilePath,
                "Text File (*.txt)|*.txt|All Files (*.*)|*.*", "txt",
                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global",
                "tooltip/open", "Open File"), false, true);

            if (strReturnFilename.Trim().Length > 0)
            {
                txtKeyword.Text = strReturnFilename;
            }
        }


        #endregion


        private void downloadSelectedItemsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // false limits the download to the selected rows.
            this.GetSelectedItems(false);
        }

        /// <summary>
        /// Builds the text for the chosen rows and delivers it. If objEdit is set, the text goes to
        /// the editor, using p_overwrite: "1" appends, "0" replaces, "-1" opens a new editor.
        /// Otherwise it goes to a file, using b_session_save_file plus b_append2file and
        /// append2file. Choices of "0" and "1" last for the session; "-1" is cleared at the end of
        /// this call.
        /// </summary>
        private void GetSelectedItems(bool v)
        {
            bool append2file = false;
            int code = 0;

            string fileName = "";

            // Nothing happens when no row is selected, unless v asks for all rows.
            if (SlstResults.SelectedIndices.Count > 0 || v == true)
            {
                if (objEdit != null)
                {
                    // The append question is asked only while p_overwrite is null and the editor
                    // already holds text. Yes stores "1"; No clears the editor and stores "0".
                    if (objEdit.rtxt_Edit.TextLength > 0 && p_overwrite == null)
                    {
                        if (System.Windows.Forms.MessageBox.Show("Append to existing data in the MarcEditor?", "MarcEdit", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            objEdit.rtxt_Edit.ResetText();
                            p_overwrite = "0";
                        }
                        else
                            p_overwrite = "1";
                    }

                    // A stored "0" clears the editor on every later download too, not just the
                    // first.
                    if (p_overwrite == "0")
                        objEdit.rtxt_Edit.ResetText();
                }
                else
                {
                    //decide...
                    string path = "";
                    // The configured save path from the batch settings is the starting candidate
                    // for the target file.
                    cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "save", "", ref path);
                    fileName = path;

                    // A session file that still exists on disk wins over the configured path.
                    // Otherwise a non-empty configured path becomes the session file.
                    if (b_session_save_file != "" && File.Exists(b_session_save_file))
                    {
                        fileName = b_session_save_file;
                    }
                    else if (!string.IsNullOrEmpty(fileName))
                    {
                        b_session_save_file = fileName;
                    }

                    // With no usable path, the user picks one. OverwritePrompt is off because an
                    // existing file may be appended to rather than replaced.
                    if (string.IsNullOrEmpty(b_session_save_file) || string.IsNullOrEmpty(fileName))
                    {
                        SaveFileDialog save = new SaveFileDialog();
                        save.OverwritePrompt = false;
                        save.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        save.SupportMultiDottedExtensions = true;
                        save.DefaultExt = ".mrc";
                        save.Filter = "MARC File (*.mrc)|*.mrc|Mnemonic File (*.mrk)|*.mrk|All Files (*.*)|*.*";
                        save.FilterIndex = 0;
                        save.ShowDialog();

                        fileName = save.FileName;
                        b_session_save_file = fileName;

                        // Picking a file that already exists sets p_overwrite to "-1". This makes
                        // the final block clear both session flags after this download, so the
                        // next download asks again.
                        if (System.IO.File.Exists(fileName))
                        {
                            append2file = false;
                            p_overwrite = "-1";
                        }
                    }
                    else if (!string.IsNullOrEmpty(fileName))
                    {
                        b_session_save_file = fileName;
                    }

                    // A cancelled dialog leaves the path empty, and the method returns before any
                    // record is built.
                    if (b_session_save_file.Trim().Length == 0)
                        return;

                    // A remembered b_append2file of "1" turns on append mode; every other value
                    // writes over the file.
                    if (b_append2file == "1")
                        append2file = true;
                    else
                        append2file = false;

                    // The overwrite prompt appears only when the target exists and b_append2file
                    // holds no earlier answer. save_behavior defaults to "0".
                    if (System.IO.File.Exists(b_session_save_file) && string.IsNullOrEmpty(b_append2file))
                    {
                        cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "save_behavior", "0", ref path);
                        if (string.IsNullOrEmpty(path))
                            path = "0";

                        // With save_behavior "1", Yes appends and remembers that. OK remembers "0"
                        // and overwrites. Ignore, or any other result, stores "-1": this download
                        // overwrites, because append2file is still false, and the flags are
                        // cleared afterwards.
                        if (path == "1" && string.IsNullOrEmpty(b_append2file))
                        {
                            //special overwrite behavior
                            //Display form asking to append to existing file or to just overwrite one...
                            frmOverwrite tform = new frmOverwrite();
                            DialogResult cresult = tform.ShowDialog();
                            if (cresult == DialogResult.Yes)
                            {
                                b_append2file = "1";
                                append2file = true;
                            }
                            else if (cresult == DialogResult.OK)
                            {
                                //Overwrite the existing file...
                                b_append2file = "0";
                            }
                            else if (cresult == DialogResult.Ignore)
                            {
                                //Perform standard behavior
                                b_append2file = "-1";
                            }
                            else
                            {
                                //Change Location -- ignore the system settings...
                                b_append2file = "-1";
                            }
                        }
                        else if (path == "0" && string.IsNullOrEmpty(p_overwrite))
                        {
                            //We're in the normal save setting....
                            //Display form asking to append to existing file or to just overwrite one...
                            frmOverwrite tform = new frmOverwrite();
                            // The same dialog's results map differently here. OK sets both flags
                            // to "1" but writes this time with append2file false. Yes appends to
                            // the existing file or asks for a new one. Anything else asks for a new
                            // file.
                            DialogResult cresult = tform.ShowDialog();
                            if (cresult == DialogResult.OK)
                            {
                                p_overwrite = "1";
                                b_append2file = "1";
                                append2file = false;
                            }
                            else if (cresult == DialogResult.Yes)
                            {
                                //Change Path -- ignore the system settings...  Only if the file
                                // doesn't exist already
                                if (File.Exists(b_session_save_file))
                                    fileName = b_session_save_file;
                                else
                                {
                                    SaveFileDialog save = new SaveFileDialog();
                                    save.OverwritePrompt = false;
                                    save.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                                    save.SupportMultiDottedExtensions = true;
                                    save.DefaultExt = ".mrc";
                                    save.Filter = "MARC File (*.mrc)|*.mrc|Mnemonic File (*.mrk)|*.mrk|All Files (*.*)|*.*";
                                    save.FilterIndex = 0;
                                    save.ShowDialog();

                                    fileName = save.FileName;
                                    b_session_save_file = fileName;
                                }

                                // A cancelled dialog here leaves b_session_save_file empty, which
                                // stops the download.
                                if (string.IsNullOrEmpty(b_session_save_file))
                                    return;

                                // This answer appends, and it is remembered in b_append2file for
                                // the rest of the session.
                                b_append2file = "1";
                                append2file = true;
                                p_overwrite = "0";
                            }
                            else
                            {
                                // Any other result asks for a new file. That file is written
                                // without appending, and the "-1" values make this choice last for
                                // one download only.
                                SaveFileDialog save = new SaveFileDialog();
                                save.OverwritePrompt = false;
                                save.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                                save.SupportMultiDottedExtensions = true;
                                save.DefaultExt = ".mrc";
                                save.Filter = "MARC File (*.mrc)|*.mrc|Mnemonic File (*.mrk)|*.mrk|All Files (*.*)|*.*";
                                save.FilterIndex = 0;
                                save.ShowDialog();

                                fileName = save.FileName;
                                b_session_save_file = fileName;

                                if (string.IsNullOrEmpty(b_session_save_file))
                                    return;

                                b_append2file = "-1";
                                append2file = false;
                                p_overwrite = "-1";
                            }
                        }
                    }
                }

                // One engine instance serves every record in the loop below.
                MarcEngine objEngine = cglobal.mglobal.CreateMARCEngine();
                StringBuilder sb = new StringBuilder();


                // Row i of SlstResults and entry i of _recordlist refer to the same record, so the
                // two must keep the same order and count.
                for (int i = 0; i < SlstResults.Items.Count; i++)
                {
                    // A row is included when it is selected, or always when v is true.
                    if (SlstResults.Items[i].Selected || v)
                    {
                        // Any target whose name does not end in "mrc" (case ignored) gets mnemonic
                        // text. When the editor is the target, fileName stays "", so the editor
                        // always gets mnemonic text.
                        if (fileName.ToLower().EndsWith("mrc") == false)
                        {
                            // A string that is binary MARC, or any non-XML record from a z39.50
                            // source, is taken as MARC data rather than XML.
                            if (cglobal.mglobal.IsMARCString(_recordlist[i]) || (_DB.Type.ToLower() == "z39.50" && _recordlist[i].IndexOf("record>") == -1))
                            {
                                string mrkText = "";
                                if (cglobal.mglobal.IsMARCString(_recordlist[i]))
                                {
                                    // The mnemonic text is encoded with code page 1252 and decoded
                                    // as UTF-8. Characters that each stood for one byte of UTF-8
                                    // become real text: "Ã©" gives bytes C3 A9, which decode to
                                    // "é".
                                    mrkText = objEngine.MarcBreak(_recordlist[i], 1, out code) + Environment.NewLine;
                                    byte[] encodedBytes = Encoding.GetEncoding(1252).GetBytes(mrkText);
                                    sb.Append(Encoding.UTF8.GetString(encodedBytes));
                                }
                                else
                                {
                                    // Non-MARC z39.50 text goes through the same byte
                                    // reinterpretation as the MarcBreak output.
                                    byte[] encodedBytes = Encoding.GetEncoding(1252).GetBytes(_recordlist[i]);
                                    sb.Append(Encoding.UTF8.GetString(encodedBytes));
                                }
                            }
                            else
                            {
                                string mrkText = "";

                                // A record containing "record>" is treated as MARCXML and turned
                                // into mnemonic text. Any other record is appended as it stands.
                                if (_recordlist[i].IndexOf("record>") > -1)
                                {
                                    mrkText = ProcessSRUText(_recordlist[i], false);
                                    sb.Append(mrkText);
                                }
                                else
                                {
                                    mrkText = _recordlist[i];
                                    sb.Append(mrkText);
                                }

                            }
                        }
                        else
                        {
                            // For a .mrc target, binary MARC and raw z39.50 records are appended
                            // unchanged, so the file gets the original bytes.
                            if (cglobal.mglobal.IsMARCString(_recordlist[i]) || (_DB.Type.ToLower() == "z39.50" && _recordlist[i].IndexOf("record>") == -1))
                            {
                                if (cglobal.mglobal.IsMARCString(_recordlist[i]))
                                {
                                    string mrkText = objEngine.MarcBreak(_recordlist[i], 1, out code) + Environment.NewLine;
                                    sb.Append(_recordlist[i]);
                                }
                                else
                                {
                                    sb.Append(_recordlist[i]);
                                }
                            }
                            else
                            {
                                if (_recordlist[i].IndexOf("record>") > -1)
                                {
                                    // With IsMARC true, XML records come back as raw MARC read
                                    // through code page 1252, which matches how .mrc files are
                                    // written below.
                                    string mrkText = ProcessSRUText(_recordlist[i], true);
                                    sb.Append(mrkText);
                                }
                                else
                                {
                                    sb.Append(_recordlist[i]);
                                }

                            }
                        }
                    }
                }


                if (objEdit != null)
                {
                    if (p_overwrite == "1")
                    {
                        // When appending, a newline is added if the editor's last line is not
                        // blank, so the new records start on their own line.
                        if (objEdit.rtxt_Edit.Lines.Length > 0 && objEdit.rtxt_Edit.Lines[objEdit.rtxt_Edit.Lines.Length - 1].Trim().Length > 0)
                        {
                            objEdit.rtxt_Edit.AppendText(Environment.NewLine);
                        }
                        objEdit.rtxt_Edit.AppendText(sb.ToString());
                    }
                    else if (p_overwrite == "-1")
                    {
                        // With "-1" the text goes into a fresh meEditor, and the existing editor
                        // is left untouched.
                        meEditor newEdit = new meEditor(null);
                        newEdit.rtxt_Edit.AppendText(sb.ToString());
                    }
                    else
                    {
                        // Any other value, including "0", replaces the editor's whole content.
                        objEdit.rtxt_Edit.ResetText();
                        objEdit.rtxt_Edit.Text = sb.ToString();
                    }

                }
                else
                {
                    //We need the file to be written differently depending on the fileset we're
                    //working with...
                    if (fileName.EndsWith("mrc") == false)
                    {
                        // Mnemonic output is written as UTF-8 without a byte order mark, appending
                        // or overwriting according to append2file.
                        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName, append2file, new System.Text.UTF8Encoding(false)))
                        {
                            sw.Write(sb.ToString());
                        }
                    }
                    else
                    {
                        // Code page 1252 turns each character back into a single byte, so the MARC
                        // bytes carried in the string reach the file unchanged.
                        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName, append2file, Encoding.GetEncoding(1252)))
                        {
                            sw.Write(sb.ToString());
                        }
                    }
                }

                // "-1" stands for a one-time choice, so both flags are cleared and the next
                // download prompts again. "0" and "1" stay for the session.
                if (p_overwrite == "-1" || b_append2file == "-1")
                {
                    p_overwrite = "";
                    b_append2file = "";
                }

                // The message is raised on every path that reaches this point, whether the text
                // went to the editor or to a file.
                cglobal.mglobal.RaiseMessage("Records have been downloaded");
            }
        }


        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// For each selected row, fetches the holdings of its bib record and appends them to the
        /// editor. Nothing is added unless isAlma is set. The create-if-missing question is asked
        /// once per click, before the first record that needs it.
        /// </summary>
        private void downloadSelectedHoldingsRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int code = 0;
            bool addrecords = false;
            MarcEngine objEngine = cglobal.mglobal.CreateMARCEngine();
            DialogResult selection = DialogResult.None;
            string use_text = "";
            string bibid = "";


            for (int i = 0; i < SlstResults.Items.Count; i++)
            {
                if (SlstResults.Items[i].Selected)
                {
                    if (_DB.Type.ToLower() == "z39.50")
                    {
                        // z39.50 records are broken with MarcBreak and reinterpreted from 1252
                        // bytes as UTF-8; other sources go through ProcessSRUText as MARCXML.
                        string mrkText = objEngine.MarcBreak(_recordlist[i], 1, out code) + Environment.NewLine;

                        byte[] encodedBytes = Encoding.GetEncoding(1252).GetBytes(mrkText);
                        use_text = Encoding.UTF8.GetString(encodedBytes);
                    }
                    else
                    {
                        use_text = ProcessSRUText(_recordlist[i], false);
                    }


                    if (isAlma)
                    {
                        if (selection == DialogResult.None)
                        {
                            selection = System.Windows.Forms.MessageBox.Show("Do you want to create a new holdings record if one isn't present?", "Downloading Holdings", MessageBoxButtons.YesNo);
                            if (selection == DialogResult.Yes)
                                addrecords = true;
                        }

                        // A new client is configured and authorized for every record. A failed
                        // authorization returns at once, so records after that point are skipped,
                        // while text already appended stays in the editor.
                        alma_api.Bib_Actions objAlma = ConfigureAlmaObject(ils_profile);
                        if (objAlma == null)
                            return;
                        // The bib id is taken from the 001 field of the mnemonic text, and the
                        // holdings ids are looked up from that id.
                        bibid = objAlma.Extract001Mnemonic(use_text);
                        string ids = objAlma.GetHoldingsListFromBib(bibid);

                        if (ids.Trim().Length > 0)
                        {
                            string data = objAlma.GetHoldingsRecords(ids, bibid);
                            if (data.Trim().Length > 0)
                            {
                                string xsltloc = "";
                                // The stylesheet path comes from the "xslt"/"marcxml" setting,
                                // which defaults to MARC21slim2Mnemonic.xsl in the XSLT folder.
                                // The holdings MARCXML is turned into mnemonic text before it is
                                // appended.
                                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl", ref xsltloc);
                                string returntext = objEngine.ReadMARCXMLStreamtoMnemonic(data, xsltloc,
                                false, out code, 4);

                                objEdit.rtxt_Edit.AppendText(returntext + Environment.NewLine);
                            }
                            else if (addrecords)
                            {
                                // When a bib has ids but no record data, a blank holdings template
                                // is appended, if the user agreed to create records.
                                string temp = objAlma.CreateNewHoldingsRecordTemplate(bibid);
                                objEdit.rtxt_Edit.AppendText(temp + Environment.NewLine);
                            }
                        }
                        else if (addrecords)
                        {
                            // Same template fallback when the bib has no holdings ids at all.
                            string temp = objAlma.CreateNewHoldingsRecordTemplate(bibid);
                            objEdit.rtxt_Edit.AppendText(temp + Environment.NewLine);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds and authorizes a holdings client from the integrations file, where the options
        /// window saves the profile's credentials (password encrypted). Every key is
        /// ils_prefix followed by the setting name, e.g. prefix "x_" reads "x_hostname". Returns
        /// null after raising an error when authorization fails, and callers then stop.
        /// </summary>
        private alma_api.Bib_Actions ConfigureAlmaObject(string ils_prefix)
        {
            string username = "";
            string password = "";
            string host = "";
            string ignore = "-1";
            string use_proxy = "-1";

            // All five values come from the "integrations" section of the integration config.
            // ignore_ssl and use_proxy default to "-1", which counts as off.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ils_prefix + "hostname", "", ref host);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ils_prefix + "username", "", ref username);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ils_prefix + "password", "", ref password);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ils_prefix + "ignore_ssl", "-1", ref ignore);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ils_prefix + "use_proxy", "-1", ref use_proxy);

            alma_api.Bib_Actions __objAlma = new alma_api.Bib_Actions();
            __objAlma.Host = host;

            // Only the exact string "1" turns on ignoring certificate errors; any other stored
            // value turns it off.
            if (ignore == "1")
                __objAlma.Ignore_SSL_Errors = true;
            else
                __objAlma.Ignore_SSL_Errors = false;

            // The proxy flag is set only for "1"; any other value leaves the client's own default.
            if (use_proxy == "1")
                __objAlma.UseSystemProxy = true;

            // The stored password is decrypted before it is passed to Authorize together with the
            // host.
            if (!__objAlma.Authorize(__objAlma.Host, cglobal.mglobal.Decrypt(password, "ENCRYPTION_KEY_PLACEHOLDER")))
            {
                // The raised error includes the client's Error_Message, so the cause shows in the
                // message box.
                cglobal.mglobal.RaiseError("Unable to authorize via provided username/password info." + "\n" + "Error Message: " + __objAlma.Error_Message);
                return null;
            }

            return __objAlma;

        }
        /// <summary>
        /// Works like the selected-holdings handler but takes every row in the results, selected or
        /// not.
        /// </summary>
        private void lnkDownloadAllHoldings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int code = 0;
            MarcEngine objEngine = cglobal.mglobal.CreateMARCEngine();
            string bibid = "";
            string use_text = "";
            bool addrecords = false;
            DialogResult selection = DialogResult.None;

            for (int i = 0; i < SlstResults.Items.Count; i++)
            {

                // Each record is converted to mnemonic text the same way as in the
                // selected-holdings path, so the 001 field can be read from it.
                if (_DB.Type.ToLower() == "z39.50")
                {
                    string mrkText = objEngine.MarcBreak(_recordlist[i], 1, out code) + Environment.NewLine;

                    byte[] encodedBytes = Encoding.GetEncoding(1252).GetBytes(mrkText);
                    use_text = Encoding.UTF8.GetString(encodedBytes);
                }
                else
                {
                    use_text = ProcessSRUText(_recordlist[i], false);
                }

                if (isAlma)
                {
                    if (selection == DialogResult.None)
                    {
                        selection = System.Windows.Forms.MessageBox.Show("Do you want to create a new holdings record if one isn't present?", "Downloading Holdings", MessageBoxButtons.YesNo);
                        if (selection == DialogResult.Yes)
                            addrecords = true;
                    }

                    // A null client means authorization failed and an error was already raised, so
                    // the loop stops.
                    alma_api.Bib_Actions objAlma = ConfigureAlmaObject(ils_profile);
                    if (objAlma == null)
                        return;
                    bibid = objAlma.Extract001Mnemonic(use_text);
                    string ids = objAlma.GetHoldingsListFromBib(bibid);
                    // A non-empty id list is copied to the clipboard before the records are
                    // fetched, so it replaces the clipboard again for each record.
                    if (ids.Length > 0)
                        Clipboard.SetText(ids);
                    // The branches below match the selected-holdings handler: convert the holdings
                    // found, otherwise append a template if the user agreed.
                    if (ids.Trim().Length > 0)
                    {
                        string data = objAlma.GetHoldingsRecords(ids, bibid);
                        if (data.Trim().Length > 0)
                        {
                            string xsltloc = "";
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl", ref xsltloc);
                            string returntext = objEngine.ReadMARCXMLStreamtoMnemonic(data, xsltloc,
                            false, out code, 4);

                            objEdit.rtxt_Edit.AppendText(returntext + Environment.NewLine);
                        }
                        else if (addrecords)
                        {
                            string temp = objAlma.CreateNewHoldingsRecordTemplate(bibid);
                            objEdit.rtxt_Edit.AppendText(temp + Environment.NewLine);
                        }
                    }
                    else if (addrecords)
                    {
                        string temp = objAlma.CreateNewHoldingsRecordTemplate(bibid);
                        objEdit.rtxt_Edit.AppendText(temp + Environment.NewLine);
                    }

                }
            }
        }

        #region mess about events
        private void cmd_Debug_Search_Click(object sender, EventArgs e)
        {

            // Acts only for SRU databases with a live SRU client. LastQuery is handed to the
            // shell, which opens it with the handler registered for it.
            if (_DB.Type.ToLower() == "sru" && objSRU != null)
            {
                System.Diagnostics.Process.Start(objSRU.LastQuery);
            }
        }
        #endregion
        #region reading routines

        /// <summary>
        /// Shows the selected records as mnemonic text in a new, non-modal results window. Every
        /// record type is converted for display; none is left as binary.
        /// </summary>
        private void viewSelectedRecordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int code = 0;
            if (SlstResults.SelectedIndices.Count > 0)
            {
                frmResults objResults = new frmResults();
                MarcEngine objEngine = cglobal.mglobal.CreateMARCEngine();
                for (int i = 0; i < SlstResults.Items.Count; i++)
                {
                    if (SlstResults.Items[i].Selected)
                    {

                        // Binary MARC, and non-XML z39.50 data, takes the same MarcBreak and
                        // 1252-to-UTF-8 path as a download.
                        if (cglobal.mglobal.IsMARCString(_recordlist[i]) || (_DB.Type.ToLower() == "z39.50" && _recordlist[i].IndexOf("record>") == -1))
                        {
                            if (cglobal.mglobal.IsMARCString(_recordlist[i]))
                            {
                                string mrkText = objEngine.MarcBreak(_recordlist[i], 1, out code) + Environment.NewLine;
                                byte[] encodedBytes = Encoding.GetEncoding(1252).GetBytes(mrkText);
                                objResults.rEdit.Text += Encoding.UTF8.GetString(encodedBytes);
                            }
                            else
                            {
                                byte[] encodedBytes = Encoding.GetEncoding(1252).GetBytes(_recordlist[i]);
                                objResults.rEdit.Text += Encoding.UTF8.GetString(encodedBytes);
                            }

                        }
                        else
                        {
                            string mrkText = "";
                            // An XML record goes through ProcessSRUText in mnemonic mode. Binary
                            // MARC is broken, and anything else is only reinterpreted from 1252
                            // bytes.
                            if (_recordlist[i].IndexOf("record>") > -1)
                            {
                                mrkText = ProcessSRUText(_recordlist[i], false);
                            }
                            else if (cglobal.mglobal.IsMARCString(_recordlist[i]))
                            {
                                mrkText = objEngine.MarcBreak(_recordlist[i], 1, out code) + Environment.NewLine;
                                byte[] encodedBytes = Encoding.GetEncoding(1252).GetBytes(mrkText);
                                mrkText = Encoding.UTF8.GetString(encodedBytes);
                            }
                            else
                            {
                                byte[] encodedBytes = Encoding.GetEncoding(1252).GetBytes(_recordlist[i]);
                                mrkText = Encoding.UTF8.GetString(encodedBytes);
                            }

                            objResults.rEdit.Text += mrkText;
                        }
                    }
                }

                // Show rather than ShowDialog, so the query form stays usable while the results
                // window is open.
                objResults.Show();
            }
        }

        #endregion
        #endregion

        #region preferences

        private void cmdSelectDatabase_Click(object sender, EventArgs e)
        {
            // With the delete button visible, the first selected database in listView1 is opened
            // for editing; this needs at least one selected row. The item's Text is used as the
            // record id.
            if (cmdDelete_db.Visible == true)
            {
                string id = listView1.Items[listView1.SelectedIndices[0]].Text;

                frm_z3950_preferences objForm = new frm_z3950_preferences();
                objForm._id = id;
                objForm.LoadRecord(id, "");
                objForm.ShowDialog();
                return;
            }

            // Otherwise the ids in lstPreference become a ";"-joined list. For "id: 12: Name", the
            // text after "id:" is trimmed to "12: Name" and cut at the first colon, giving "12".
            // Two items, 12 and 7, give "12;7".
            if (lstPreference.Items.Count > 0)
            {
                string billOfRights = "";
                for (int i = 0; i < lstPreference.Items.Count; i++)
                {
                    string idtext = lstPreference.Items[i].ToString().Substring("id:".Length).TrimStart();
                    billOfRights += idtext.Substring(0, idtext.IndexOf(":")).Trim(": ".ToCharArray()) + ";";
                }
                billOfRights = billOfRights.TrimEnd(";".ToCharArray());

                // The list is saved in its displayed order as current_id. The defaults are then
                // reloaded, the list is cleared and the single-search panel is shown.
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "current_id", billOfRights);
                this.LoadDefault();
                lstPreference.Items.Clear();
                this.PSingle.BringToFront();
                return;
            }

            // Reached only when the list is empty and the edit mode is off.
            MessageBox.Show(@"Please select and item from your list.");

        }
        #endregion

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void addNewZ3950ServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string temp_id = "";


            // When the user batch config is missing, it is copied from the shadow configs folder
            // first. A failed copy is ignored.
            if (!File.Exists(cglobal.mglobal.MEBatchPath()))
            {
                try
                {
                    File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + Path.GetFileName(cglobal.mglobal.MEBatchPath()), cglobal.mglobal.MEBatchPath(), true);
                }
                catch
                { }
            }

            // A missing "id" reads as "-100", and any negative id blocks the creation. The stored
            // value must be an integer, or Convert.ToInt32 throws.
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "id", "-100", ref temp_id);
            if (Convert.ToInt32(temp_id) < 0)
            {
                MessageBox.Show("Unable to create new databases.");
                return;
            }

            // The counter is moved on before the dialog opens, so the next new server gets the
            // next id. With "5" stored, this dialog edits id 5 and 6 is saved.
            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "id", (Convert.ToInt32(temp_id) + 1).ToString());

            frm_z3950_preferences objForm = new frm_z3950_preferences();
            objForm._id = temp_id;
            objForm.pZ3950.BringToFront();
            // The dialog opens on its z39.50 panel. After it closes, the defaults and the database
            // list are reloaded.
            objForm.ShowDialog();

            this.LoadDefault();
            ReadDbs(cglobal.mglobal.MEBatchPath());
        }

        /// <summary>
        /// Creates an SRU entry the same way as the z39.50 handler, but opens the SRU panel and
        /// reloads only the database list afterwards.
        /// </summary>
        private void addNewSRUServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Have to create a pointer to the id file
            //Check to see if it exists.  If not, copy file
            //from the Shadow directory to user_data directory
            if (!File.Exists(cglobal.mglobal.MEBatchPath()))
            {
                try
                {
                    File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + Path.GetFileName(cglobal.mglobal.MEBatchPath()), cglobal.mglobal.MEBatchPath(), true);
                }
                catch
                { }
            }

            string temp_id = "";

            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "id", "-100", ref temp_id);
            if (Convert.ToInt32(temp_id) < 0)
            {
                MessageBox.Show("Unable to create new databases.");
                return;
            }

            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "id", (Convert.ToInt32(temp_id) + 1).ToString());

            frm_z3950_preferences objForm = new frm_z3950_preferences();
            objForm._id = temp_id;
            objForm.PSRU.BringToFront();
            objForm.ShowDialog();

            // ReadDbs rereads the batch config, so the new entry appears in the list.
            ReadDbs(cglobal.mglobal.MEBatchPath());
        }

        private void frmQueryLite_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                //Save the prefs file and set to open on restart...
                if (this.groupBox1.Height < encoding_group_height)
                {
                    cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "open_settings", "false");
                }
                else
                {
                    cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "open_settings", "true");
                }
                this.SetEncodingOptions(false);

                // The window size and position are saved for the next start. Any error is
                // swallowed, so closing the form is never blocked.
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "width", this.Width.ToString());
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "height", this.Height.ToString());
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "left", this.Left.ToString());
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "top", this.Top.ToString());
            }
            catch
            { }
        }

        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string pref_setting = "";
            // batch_download maps "0", "1" and "2" to the three download radio buttons; any other
            // value selects all records.
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "batch_download", "0", ref pref_setting);

            switch (pref_setting)
            {
                case "0":
                    this.rdAllRecords.Checked = true;
                    break;
                case "1":
                    this.rdDownloadPreferred.Checked = true;
                    break;
                case "2":
                    this.rdDownloadMostComplete.Checked = true;
                    break;
                default:
                    this.rdAllRecords.Checked = true;
                    break;
            }

            // pref_setting is reused for each read. Blank control fields fall back to
            // pcontrol_fields.
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "batch_control_fields", this.pcontrol_fields, ref pref_setting);

            if (pref_setting.Trim().Length == 0)
                pref_setting = this.pcontrol_fields;

            this.txtControlfields.Text = pref_setting;
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "save_behavior", "0", ref pref_setting);

            // save_behavior "1" is the setting that makes GetSelectedItems show its special
            // append/overwrite dialog. Any other value checks the prompt option.
            if (pref_setting == "1")
            {
                ckAppendOverwrite.Checked = true;
            }
            else
            {
                ckPromptOverwrite.Checked = true;
            }

            // The save path box is filled only when a path is stored; an empty setting leaves the
            // box's current text.
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "save", @"", ref pref_setting);
            if (pref_setting != "")
            {
                this.txt_global_savefile.Text = pref_setting;
            }

            // Pending paint messages are processed before the preferences panel is brought to the
            // front.
            Application.DoEvents();
            PPreferences.BringToFront();
        }

        /// <summary>
        /// Moves the selected preference one place up. This order is the order in which
        /// cmdSelectDatabase saves the ids. Selecting index 2 removes that item and inserts it at
        /// 1, and the selection follows it.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            string temp;
            int len = this.lstPreference.SelectedIndex;

            if (len > -1)
            {
                if (len > 0)
                {
                    temp = this.lstPreference.Items[len].ToString();
                    lstPreference.Items.RemoveAt(len);
                    lstPreference.Items.Insert(len - 1, temp);
                    lstPreference.SelectedIndex = len - 1;
                }
                else
                {
                    // The top item cannot move further up. With nothing selected the index is -1
                    // and nothing happens.
                    cglobal.mglobal.RaiseMessage("Item cannot be raised higher.");
                }
            }

        }
    }
}
