/*
 * Part of the MarcEdit editor form. It exposes the editor text and state, sets the window up from
 * saved settings, and reads files into the rich text box. On load it reads the XML settings store
 * to set menus, font, window geometry, plugin entries and autosave, and starts a background thread
 * to build the help search. It also opens files, possibly in a fresh editor window, and loads
 * record templates, stamping a generated 001 number if configured. LoadFile turns .mrc and
 * MARCXML/MODS input into mnemonic text through temporary files before display. Closing offers to
 * save, stores window metrics, deletes temporary files and exits the thread once no editor or main
 * form remains; the shared cglobal.gEditors counter tracks open editors.
 */
using Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using mengine60;
using meedit60;
using mhelp;
using MarcEngine;
using FileNameHandling;
using System.Reflection;
using alma_api;
using MarcValidator;

namespace MarcEdit
{
    public partial class meEditor : Form, Interfaces.IHost
    {
        // exposed UI events

        #region UI events


        #endregion

        #region Properties
        public string TaskStatusMessage
        {
            // Plain backing store for a status message; nothing else in this part reads or writes
            // pTaskMessage.
            get { return pTaskMessage; }
            set { pTaskMessage = value; }
        }

        /// <summary>
        /// Records the kind of text being edited: LoadFile sets mrk for .mrk, .mrk8 and converted
        /// .mrc input, and txt for any other extension it reads directly.
        /// </summary>
        public meEditor.file_types edit_stream
        {
            get { return pedit_stream; }
            set { pedit_stream = value; }
        }

        /// <summary>
        /// Dirty flag consulted by the Closing handler; LoadFile resets it to the caller's
        /// btext_changed value after every load.
        /// </summary>
        public bool txt_change
        {
            get { return ptxt_change; }
            set { ptxt_change = value; }
        }


        /// <summary>
        /// Reads and replaces the whole editor contents with no repaint, unlike SetText below.
        /// </summary>
        public string GetText
        {
            get { return rtxt_Edit.Text; }
            set { rtxt_Edit.Text = value; }
        }

        /// <summary>
        /// Write-only counterpart of GetText that also invalidates the box, forcing a repaint after
        /// the text is swapped.
        /// </summary>
        public string SetText
        {
            set
            {
                rtxt_Edit.Text = value;
                rtxt_Edit.Invalidate();
            }
        }

        /// <summary>
        /// Path of the file behind the editor; an empty string means no name yet, which makes the
        /// Yes branch of Closing run Save As first and makes templates open unnamed.
        /// </summary>
        public string Loaded_File
        {
            get { return pLoaded_File; }
            set { pLoaded_File = value; }
        }
        #endregion

        //Form Events
        #region Form Events

        #region Closing, Closed, and Unload events
        private void meEditor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Closes the find/replace dialog first; any failure is ignored so it can never
                // block closing the editor.
                if (this.gFindReplace != null)
                    this.gFindReplace.Close();
            }
            catch { }

            EventArgs ea = new EventArgs();
            DialogResult ret = DialogResult.None;
            // The save prompt appears when the text is dirty, a special temp file is in use, or
            // pages are recorded in Page_Table; otherwise the autosave backup is simply discarded.
            if (this.txt_change == true || this.gTempSpecial != "" || this.Page_Table.Count > 0)
            {
                ret = MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/challenge_file_has_changed", "The file has changed.  Would you like to save the changes?"), cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), MessageBoxButtons.YesNoCancel);
                switch (ret)
                {

                    case DialogResult.Yes:
                        // Save As can be cancelled; the file is saved only if it set a name,
                        // otherwise closing is cancelled and the form stays open.
                        if (Loaded_File.Length == 0)
                        {
                            this.mnuFileSaveAs_Click(sender, ea);
                            if (Loaded_File.Length == 0) { e.Cancel = true; break; }
                            SaveFile(Loaded_File);
                        }
                        else
                        {
                            SaveFile(Loaded_File);
                        }
                        // The backup is deleted only after SaveFile returns, so a save that throws
                        // leaves the autosave copy in place.
                        DeleteAutoBackUp();

                        // The text box is disposed while the form is still closing and a
                        // collection is forced to release the memory a large record set can hold.
                        this.rtxt_Edit.Dispose();
                        GC.Collect();
                        break;
                    case DialogResult.No:
                        DeleteAutoBackUp();

                        this.rtxt_Edit.Dispose();
                        GC.Collect();
                        break;
                    // Cancel keeps the form open and leaves the autosave backup untouched.
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
            else
            {
                DeleteAutoBackUp();
            }
        }

        private void meEditor_Closed(object sender, System.EventArgs e)
        {
            try
            {
                // Balances the increment made in meEditor_Load; the count decides below whether
                // this was the last editor.
                cglobal.gEditors--;
                // Emptying the box drops its possibly large text before the settings writes and
                // file cleanup that follow.
                this.rtxt_Edit.Text = "";

                // Only the state is saved for a maximized or minimized window, so the last normal
                // size and position stay in the store for the next session.
                if (this.WindowState == FormWindowState.Maximized)
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "windowstate", "max");
                }
                else if (this.WindowState == FormWindowState.Minimized)
                {

                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "windowstate", "min");
                }
                else
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "windowstate", "");
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "height", this.Height.ToString());
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "width", this.Width.ToString());
                    // The x key stores Top and the y key stores Left; meEditor_Load reads them
                    // back the same way, so the two must change together.
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "x", this.Top.ToString());
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "y", this.Left.ToString());
                }

                if (this.bRunLogging == true)
                {
                    try
                    {
                        // The log's file path comes from the FileStream under the writer; an empty
                        // log is deleted after closing, and any failure here is swallowed.
                        if (this.logfilehandle != null)
                        {
                            string path = ((System.IO.FileStream)this.logfilehandle.BaseStream).Name;
                            logfilehandle.Close();

                            System.IO.FileInfo info = new System.IO.FileInfo(path);
                            if (info.Length == 0)
                            {
                                File.Delete(path);
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // Removes the temporary working files this editor created, but only when their
                // paths are non-blank and the files still exist.
                if (this.gTempSpecial.Trim().Length > 0)
                {
                    if (File.Exists(this.gTempSpecial))
                    {
                        File.Delete(this.gTempSpecial);
                    }
                }

                if (this.gModFile.Trim().Length > 0)
                {
                    if (File.Exists(this.gModFile))
                    {
                        File.Delete(this.gModFile);
                    }
                }
                // With no main form, no request to show it, and this being the last editor, the
                // thread's message loop is ended; the return skips the DoEvents below.
                if (cglobal.gfrmMain == null && _showMain == false && cglobal.gEditors == 0)
                {
                    Application.ExitThread();
                    return;
                }

                Application.DoEvents();
            }
            catch { }
        }
        #endregion

        private void meEditor_Load(object sender, System.EventArgs e)
        {
            // Counts this window among the open editors; meEditor_Closed decrements it.
            cglobal.gEditors++;
            string sheight;
            string swidth;
            string sstate;
            string sx;
            string sy;
            string sfont;
            string ssize;
            string sred;
            string sgreen;
            string sblue;
            string ILS_Enabled;
            string ILS_Profile;

            sheight = "";
            swidth = "";
            sstate = "";
            sx = "";
            sy = "";
            sfont = "";
            ssize = "";
            sred = "";
            sgreen = "";
            sblue = "";
            ILS_Enabled = "";
            ILS_Profile = "";

            if (cglobal.IsWindows)
            {
                // On Windows the rich text box is switched to plain-text mode before any text is
                // loaded.
                RichTextExtensions.SetPlainText(this.rtxt_Edit);
            }

            string ret = "0";
            // The OCLC menu is enabled only when the oclcapi/IsValidate setting is something other
            // than "0"; a missing setting defaults to "0", which disables it.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "oclcapi", "IsValidate", "0", ref ret);
            if (ret == "0")
            {
                mnuOCLC.Enabled = false;

            }
            else
            {
                mnuOCLC.Enabled = true;
            }

            if (cglobal.AllowZ3950 == false)
            {
                mnuToolsZ3950.Visible = false;
            }

            //initialize paging variables
            this.CurrentPage = 0;

            // The paging panel starts hidden on Windows and the editor grows by its height;
            // LoadFile shows it again, shrinking the editor by the same amount, when
            // File_Positions holds pages.
            if (cglobal.IsWindows)
            {
                this.groupBox1.Visible = false;
                this.rtxt_Edit.Height = rtxt_Edit.Height + this.groupBox1.Height;
            }

            // ILS_Enabled is reused to carry the ILS display name for the menu. For profile "lib1"
            // the key read is "ils_lib1name"; the default profile reads "ils_name".
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "ils_enabled", "0", ref ILS_Enabled);
            if (ILS_Enabled == "1")
            {
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "ils_default_profile", "default", ref ILS_Profile);
                if (ILS_Profile != "default")
                {
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "ils_" + ILS_Profile + "name", "", ref ILS_Enabled);
                }
                else
                {
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "ils_name", "", ref ILS_Enabled);
                }

                this.mnu_ILS.Text = ILS_Enabled;
                this.mnu_ILS.Visible = true;
            }

            //Format the font
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "color/red", "0", ref sred);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "color/green", "0", ref sgreen);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "color/blue", "0", ref sblue);
            // Font defaults are 10-point Arial in black when the store has no values.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "size", "10", ref ssize);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "name", "Arial", ref sfont);

            cglobal.mglobal.SizeLabels(this);
            rtxt_Edit.Font = new Font(sfont, Convert.ToInt32(ssize));
            try
            {
                // FromArgb throws for components outside 0–255, and Convert throws for non-numeric
                // text; either way the text falls back to black.
                rtxt_Edit.ForeColor = Color.FromArgb((Convert.ToInt32(sred)), (Convert.ToInt32(sgreen)), (Convert.ToInt32(sblue)));
            }
            catch
            {
                rtxt_Edit.ForeColor = Color.Black;
            }

            //Set Edit Tool            
            this.txt_change = false;

            //Format the form
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "height", "", ref sheight);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "width", "", ref swidth);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "windowstate", "", ref sstate);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "x", "", ref sx);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "y", "", ref sy);


            // A saved "min" state does not restore minimized; the window opens at 500 by 500,
            // centered.
            if (sstate.ToLower() == "max")
            {
                WindowState = FormWindowState.Maximized;
            }
            else if (sstate.ToLower() == "min")
            {
                this.Height = 500;
                this.Width = 500;
                this.CenterToScreen();
            }
            else
            {
                // On a first run the x and y settings default to "", and Convert.ToInt32("")
                // throws, so the catch sizes the window to 500 by 500 and centers it.
                try
                {
                    if (cglobal.mglobal.IsNumeric(sheight, "") == true)
                    {
                        this.Height = (System.Convert.ToInt32(sheight));
                    }

                    if (cglobal.mglobal.IsNumeric(swidth, "") == true)
                    {
                        this.Width = (System.Convert.ToInt32(swidth));
                    }

                    // A saved position past the primary screen's right or bottom edge is not
                    // applied; the form is centered instead.
                    if (Screen.PrimaryScreen.Bounds.Right < Convert.ToInt32(sx) || Screen.PrimaryScreen.Bounds.Bottom < Convert.ToInt32(sy))
                    {
                        this.StartPosition = FormStartPosition.CenterScreen;
                    }
                    else
                    {
                        if (cglobal.mglobal.IsNumeric(sx, "") == true)
                        {
                            this.Top = System.Convert.ToInt32(sx);
                        }
                        if (cglobal.mglobal.IsNumeric(sy, "") == true)
                        {
                            this.Left = System.Convert.ToInt32(sy);
                        }
                    }
                }
                catch
                {
                    this.Height = 500;
                    this.Width = 500;
                    this.CenterToScreen();
                }
            }

            LoadRecentList();
            try
            {
                // Menu, task and constant setup errors are swallowed so a bad setting cannot stop
                // the editor from opening.
                this.SetMenus();
                this.SetTaskData();
                this.SetConstantData();
                Application.DoEvents();
            }
            catch { }

            System.Threading.Thread oThread;
            // Each loaded plugin gets a Plugins menu item whose Tag holds obj_name; item_Click
            // uses that Tag as the key into mglobal.domains. The keys are copied to an array
            // before the loop.
            if (mglobal.domains.Count > 0)
            {
                string[] keys = new string[mglobal.domains.Count];
                mglobal.domains.Keys.CopyTo(keys, 0);
                foreach (string key in keys)
                {
                    mglobal.plugin_funct p = (mglobal.plugin_funct)mglobal.domains[key];
                    System.Windows.Forms.ToolStripMenuItem x = new System.Windows.Forms.ToolStripMenuItem();
                    x.Text = p.name;
                    x.Tag = p.obj_name;
                    x.Click += new EventHandler(item_Click);
                    this.pluginsToolStripMenuItem.DropDownItems.Add(x);
                }
            }

            string ret2 = "-1";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autosave", "-1", ref ret2);
            // Autosave runs only when the setting is exactly "1"; the link to restore an autosave
            // appears only if the autosave folder exists and holds at least one file.
            if (ret2 == "1")
            {
                this.timer_autosave.Enabled = true;

                if (System.IO.Directory.Exists(cglobal.mglobal.AutoSavePath()) == true)
                {
                    if (System.IO.Directory.GetFiles(cglobal.mglobal.AutoSavePath()).GetLength(0) > 0)
                        this.lnkLoadAutoSave.Visible = true;
                }
            }

            // Help search indexing runs on a separate thread and fills mnuObj, pContext_Hash and
            // pContextHelp_Collection by reference while the form continues loading.
            oThread = new System.Threading.Thread(delegate ()
            {
                cglobal.mglobal.Help_Initialize_Search(ref this.mnuObj, ref this.pContext_Hash, ref this.pContextHelp_Collection);
            });
            oThread.Start();

            Application.DoEvents();
        }

        /// <summary>
        /// Resolves the clicked item's Tag to the plugin's assembly in mglobal.domains and runs it
        /// with this form as the IHost.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem x = (ToolStripMenuItem)sender;
            Assembly assm = ((mglobal.plugin_funct)mglobal.domains[x.Tag]).assembly;

            cglobal.mglobal.RunPlugin(assm, this);
        }


        #endregion


        //initialize the file
        #region Custom Methods

        private void mnuFileOpen_Click(object sender, System.EventArgs e)
        {
            // When the editor already holds text and new_window is "1", the open is repeated in a
            // fresh editor, whose change flag is cleared afterward; this window is left as is.
            if (rtxt_Edit.TextLength>0)
            {
                string ret = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "new_window", "0", ref ret);
                if (ret == "1")
                {
                    meEditor e1 = new meEditor(null);
                    e1.Show();
                    e1.mnuFileOpen_Click(sender, e);
                    e1.txt_change = false;
                    return;
                }
            }

            string initDir;
            string ret2;

            initDir = "";
            ret2 = "";
            
            // Opening a file starts at page 0 and clears LoadOverride, so a preview opens locked
            // again.
            this.CurrentPage = 0;
            LoadOverride = false;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref initDir);
            ret2 = cglobal.mglobal.OpenFile(initDir, "MARC Text File (*.mrk)|*.mrk" + "|" + "MARC UTF-8 Text File (*.mrk8)|*.mrk8" + "|" + "MARC Files (*.mrc)|*.mrc" + "|" + "Text Files (*.txt)|*.txt" + "|"
                + "MARC21XML, MODS (*.xml)|*.xml" + "|" + "All Files (*.*)|*.*", "*.mrk", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"));
            // An empty path means no file was chosen, and nothing changes.
            if (ret2.Length != 0)
            {
                try
                {
                    // Remembers the chosen folder for the next dialog: "C:\data\recs.mrk" stores
                    // "C:\data". A path without gslash makes Substring throw, and the catch shows
                    // the exception.
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", ret2.Substring(0, ret2.LastIndexOf(mglobal.gslash)));
                    Application.DoEvents();

                    // The status window is also kept in this._pStatus while LoadFile runs, then
                    // closed once loading returns.
                    frmStatus _pStatus = new frmStatus();
                    this._pStatus = _pStatus;
                    _pStatus.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/title_loading", "MarcEdit: Loading file");
                    _pStatus.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_window", "Loading file....Please wait.");
                    _pStatus.Show();

                    Application.DoEvents();

                    LoadFile(ret2, true, true);
                    _pStatus.Close();
                    Application.DoEvents();
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.ToString());
                }
            }
        }

        /// <summary>
        /// Loads a .mot template, either replacing the editor contents or appending to them, and
        /// can insert a generated 001 control number.
        /// </summary>
        private void LoadTemplate(string sfilename)
        {
            string PromptForInfo;
            string bCoreRDA;
            string prefix;
            string sDigit;
            string ndigit;

            PromptForInfo = "";
            bCoreRDA = "";
            prefix = "";
            sDigit = "";
            ndigit = "";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "use_append", "no", ref PromptForInfo);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "rda_templates", "0", ref bCoreRDA);
            // With RDA templates on, a sibling file is preferred when it exists: "book.mot"
            // becomes "book_rda.mot".
            if (bCoreRDA == "1")
            {
                //we can load an override that will merge the record with the records needed for Core RDA coding
                string ret = sfilename.Replace(".mot", "_rda.mot");
                if (System.IO.File.Exists(ret))
                {
                    sfilename = ret;
                }
            }

            // Only the value "no" replaces the editor contents through LoadFile; any other
            // use_append value appends the template text read as UTF-8.
            if (PromptForInfo.ToLower() == "no")
            {
                LoadFile(sfilename);

                this.SetMenus(true);

                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autogenerate", "no", ref PromptForInfo);
                if (PromptForInfo.ToLower() == "yes")
                {
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "prefix", "", ref prefix);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit", "0", ref ndigit);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit_length", "0", ref sDigit);

                    // The counter is saved already incremented, and the current value is used.
                    // With prefix "ocm", digit "7" and digit_length "4", the store gets 8 and the
                    // text gets "=001  ocm0007".
                    if (cglobal.mglobal.IsNumeric(ndigit, ""))
                    {
                        int j = Convert.ToInt32(ndigit) + 1;
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "digit", j.ToString());
                    }

                    if (cglobal.mglobal.IsNumeric(sDigit, ""))
                    {
                        ndigit = ndigit.PadLeft(Convert.ToInt32(sDigit), '0');
                    }

                    // The 001 line goes before every "=008" in the text, so every record in the
                    // template receives the same number.
                    this.rtxt_Edit.Text = this.rtxt_Edit.Text.Replace("=008", "=001  " + prefix + ndigit + System.Environment.NewLine + "=008");
                }
                // Clearing the name after LoadFile means a later save asks for a new file instead
                // of writing over the template.
                this.Loaded_File = "";
            }
            else
            {
                StreamReader t = new StreamReader(sfilename, System.Text.Encoding.UTF8);
                string ret = t.ReadToEnd();
                t.Close();

                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autogenerate", "no", ref PromptForInfo);
                if (PromptForInfo.ToLower() == "yes")
                {
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "prefix", "", ref prefix);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit", "0", ref ndigit);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit_length", "0", ref sDigit);

                    if (cglobal.mglobal.IsNumeric(ndigit, ""))
                    {
                        int j = Convert.ToInt32(ndigit) + 1;
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "digit", j.ToString());
                    }

                    if (cglobal.mglobal.IsNumeric(sDigit, ""))
                    {
                        ndigit = ndigit.PadLeft(Convert.ToInt32(sDigit), '0');
                    }

                    ret = ret.Replace("=008", "=001  " + prefix + ndigit + System.Environment.NewLine + "=008");
                }

                this.rtxt_Edit.AppendText(ret);
            }
        }

        /// <summary>
        /// Same replace-or-append choice as LoadTemplate, without the RDA swap or the 001
        /// numbering.
        /// </summary>
        private void LoadAuthorityTemplate(string sfilename)
        {
            string PromptForInfo;

            PromptForInfo = "";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "use_append", "no", ref PromptForInfo);
            if (PromptForInfo.ToLower() == "no")
            {
                LoadFile(sfilename);
                this.SetMenus(true);
                this.Loaded_File = "";
            }
            else
            {
                StreamReader t = new StreamReader(sfilename, System.Text.Encoding.UTF8);
                string ret = t.ReadToEnd();
                t.Close();

                this.rtxt_Edit.AppendText(ret);
            }
        }

        /// <summary>
        /// Reads the whole file with the editor's current encoding into the box, then recomputes
        /// the page count from recordsperpage (default 100) and TotalRecords.
        /// </summary>
        private void LoadPage(string sfilename)
        {
            //Load the file with the seek, process
            FileStream readStream = new FileStream(sfilename, FileMode.Open, FileAccess.Read);
            StreamReader reader = new StreamReader(readStream, this.pEncoding);

            this.rtxt_Edit.Text = reader.ReadToEnd();
            string sRecordPerPage = "";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100", ref sRecordPerPage);
            SetMaxPage(Convert.ToInt32(sRecordPerPage), TotalRecords);
            reader.Close();
            readStream.Close();
        }

        public void LoadFile(string sfilename)
        {
            // The short overloads load with status shown, the file name taken, and the change flag
            // cleared.
            LoadFile(sfilename, true, true, false);
        }

        public void LoadFile(string sfilename, bool showstatus, bool setFileName)
        {
            LoadFile(sfilename, showstatus, setFileName, false);
        }

        public void LoadFile(string sfilename, bool showstatus, bool setFileName, bool btext_changed)
        {

            // The timing message in the status bar is only written on Windows.
            if (cglobal.IsWindows == false)
            {
                showstatus = false;
            }
                    

            this.records_keys = null;

            string ret = "";
            // The load is abandoned when IsChanged reports false, before the editor or any state
            // below is touched.
            if (!IsChanged(this))
                return;

            System.DateTime dtTime1;
            System.DateTime dtTime2;
            System.TimeSpan oTS;

            dtTime1 = default(DateTime);
            dtTime2 = default(DateTime);
            oTS = default(TimeSpan);



            if (File.Exists(sfilename) == false)
            {
                ret = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/file_not_found_error", sfilename + " cannot be found.");
                ret = ret.Replace("{file_path}", sfilename);
                cglobal.mglobal.RaiseMessage(ret);
                return;
            }
            // Rebuilds the recent list with the new file first and the other non-empty entries
            // after it, joined by ";". Opening "b.mrk" when "a.mrk" and "b.mrk" are listed saves
            // "b.mrk;a.mrk".
            if (setFileName == true)
            {
                string stemp;
                stemp = sfilename;

                previewed_mrc_file_name = "";

                foreach (DictionaryEntry x in this.gRecentF)
                {
                    ret = x.Value.ToString();
                    if (ret.Length > 0 && ret != sfilename)
                        stemp = stemp + ";" + ret;
                }

                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recentlist", stemp);
            }
            rtxt_Edit.Text = "";
            rtxt_Edit.ReadOnly = false;

            this.Cursor = Cursors.WaitCursor;

            // Every return after BeginUpdate resets the cursor and calls EndUpdate, so the editor
            // is not left frozen on an error path.
            this.BeginUpdate();
            // Extension checks are case-sensitive, so "REC.MRC" or "x.XML" falls through to the
            // plain-text branch and is shown unconverted.
            if ((sfilename.EndsWith(".mrk") == true) || (sfilename.EndsWith(".mrk8") == true))
            {
                dtTime1 = System.DateTime.Now;

                this.ReadRichTextStream(this.rtxt_Edit, sfilename);

                dtTime2 = System.DateTime.Now;
                oTS = dtTime2.Subtract(dtTime1);
                if (showstatus)
                {
                    // Dictionary messages use {file_path} and {nnn} placeholders; 1.5 seconds is
                    // shown as "1.500000".
                    ret = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_open", sfilename + " loaded in " + oTS.TotalSeconds.ToString("0.000000") + " seconds.");
                    ret = ret.Replace("{file_path}", sfilename).Replace("{nnn}", oTS.TotalSeconds.ToString("0.000000"));
                    this.SBar1.Text = ret;
                }
                this.edit_stream = meEditor.file_types.mrk;
            }
            else if ((sfilename.EndsWith(".mrc") == true))
            {
                // Binary MARC is first converted to a temporary mnemonic file, and that file is
                // what gets displayed.
                int i;
                int j;
                string tempfileMRK;
                tempfileMRK = "";

                tempfileMRK = cglobal.mglobal.GenerateTempFile();

                mengine60.mengine60 MarcEngine = cglobal.mglobal.CreateMARCEngine();

                dtTime1 = System.DateTime.Now;

                if (File.Exists(sfilename))
                {
                    // The original .mrc path is kept in previewed_mrc_file_name because sfilename
                    // is replaced by the temporary file below.
                    previewed_mrc_file_name = sfilename;
                    string ret2 = "";
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "diacritics", "1", ref ret2);
                    // A diacritics setting of "0" makes ReadMarc take its extra argument 2; any
                    // other value uses the default call.
                    if (ret2=="0")
                    {
                        i = MarcEngine.ReadMarc(ref sfilename, ref tempfileMRK, out j, 2);
                    }
                    else
                    {
                        i = MarcEngine.ReadMarc(ref sfilename, ref tempfileMRK, out j);
                    }

                    // A ReadMarc result of zero or less counts as failure: a message is shown and
                    // nothing is loaded.
                    if (i <= 0)
                    {
                        ret = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/valid_marc_error", "Undefined error.  Please make certain that this file is valid MARC.");
                        MessageBox.Show(ret);
                        this.Cursor = Cursors.Default;
                        this.EndUpdate();
                        return;
                    }
					
                    this.ReadRichTextStream(this.rtxt_Edit, tempfileMRK);

                    dtTime2 = System.DateTime.Now;
                    oTS = dtTime2.Subtract(dtTime1);
                    // From here sfilename names the temporary mnemonic file, and setFileName is
                    // forced true, so that path becomes Loaded_File and the window title.
                    sfilename = tempfileMRK;
                    if (showstatus)
                    {
                        ret = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_open", sfilename + " loaded in " + oTS.TotalSeconds.ToString("0.000000") + " seconds.");
                        ret = ret.Replace("{file_path}", sfilename).Replace("{nnn}", oTS.TotalSeconds.ToString("0.000000"));
                        this.SBar1.Text = ret;
                    }
                    this.edit_stream = meEditor.file_types.mrk;
                    setFileName = true;
                }
            }
            else if (sfilename.EndsWith(".xml") == true)
            {

                mengine60.mengine60 MarcEngine = cglobal.mglobal.CreateMARCEngine();
                string tempfile_xmltemp;
                string tempfile_marcTemp;
                string outputfile;
                string stylesheet;


                tempfile_xmltemp = "";
                tempfile_marcTemp = "";
                outputfile = "";
                stylesheet = "";

                int loop;




                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref stylesheet);

                loop = 0;

                dtTime1 = System.DateTime.Now;

                //Transforms
                
                { 
                    // GetXMLTypes picks the branch; each engine step reports a nonzero loop value
                    // as an error, shown through the {error_number} placeholder.
                    this.g_enumXML = this.GetXMLTypes(sfilename);
                    ret = "";
					
					string ret2 = "";
					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marcxml_sax", "1", ref ret2);
					// With marcxml_sax set to "1", the default, a null stylesheet is passed
					// instead of the configured marcxml one.
					if (ret2 == "1")
					{
						stylesheet = null;
					}
					
                    //Transform the marcxml file
                    if (this.g_enumXML == mglobal.XMLTYPES.marc21xml)
                    {
                        // MARCXML takes two steps, XML to binary MARC and then MARC to mnemonic
                        // text, each written to its own temporary file.
                        tempfile_xmltemp = cglobal.mglobal.GenerateTempFile();
                        MarcEngine.ReadMARCXMLtoMARC(ref sfilename, ref tempfile_xmltemp, ref stylesheet, out loop);
                        
                        if (loop != 0)
                        {
                            ret = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + loop.ToString());
                            ret = ret.Replace("{error_number}", loop.ToString());
                            cglobal.mglobal.RaiseMessage(ret);
                            this.Cursor = Cursors.Default;
                            this.EndUpdate();
                            return;
                        }
                        tempfile_marcTemp = cglobal.mglobal.GenerateTempFile();
                        loop = 0;
                        
                        MarcEngine.ReadMarc(ref tempfile_xmltemp, ref tempfile_marcTemp, out loop);
                        if (loop != 0)
                        {
                            ret = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + loop.ToString());
                            ret = ret.Replace("{error_number}", loop.ToString());
                            cglobal.mglobal.RaiseMessage(ret);
                            this.Cursor = Cursors.Default;
                            this.EndUpdate();
                            return;
                        }
                        g_enumXML = mglobal.XMLTYPES.none;
                        if (outputfile.Length != 0)
                        {
                            sfilename = outputfile;
                            this.ReadRichTextStream(rtxt_Edit, outputfile);
                        }
                        else
                        {
                            // The mnemonic temporary file becomes sfilename and is kept; only the
                            // intermediate MARC file is deleted below.
                            sfilename = tempfile_marcTemp;
                            this.ReadRichTextStream(rtxt_Edit, tempfile_marcTemp);
                        }

                        dtTime2 = System.DateTime.Now;
                        oTS = dtTime2.Subtract(dtTime1);
                        if (showstatus)
                        {
                            ret = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_open", sfilename + " loaded in " + oTS.TotalSeconds.ToString("0.000000") + " seconds.");
                            ret = ret.Replace("{file_path}", sfilename).Replace("{nnn}", oTS.TotalSeconds.ToString("0.000000"));
                            this.SBar1.Text = ret;
                        }


                        if (File.Exists(tempfile_xmltemp))
                            File.Delete(tempfile_xmltemp);

                        if (File.Exists(outputfile))
                            File.Delete(outputfile);

                        this.gboolIsXML = true;
                    }
                    else if (g_enumXML == mglobal.XMLTYPES.mods3)
                    {
                        // MODS takes three steps: MODS to MARCXML with the mods/tomarc stylesheet,
                        // MARCXML to MARC, and MARC to mnemonic text.
                        string inputfile;
                        string stylesheet2 = "";

                        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "translations/mods/tomarc", "", ref stylesheet2);
                        tempfile_xmltemp = cglobal.mglobal.GenerateTempFile();
                        tempfile_marcTemp = cglobal.mglobal.GenerateTempFile();

                        //Transform the MODS file into MARCXML
                        MarcEngine.ReadXMLtoXML(ref sfilename, ref tempfile_xmltemp, ref stylesheet2, out loop,null);
                        
                        if (loop != 0)
                        {
                            ret = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + loop.ToString());
                            ret = ret.Replace("{error_number}", loop.ToString());
                            cglobal.mglobal.RaiseMessage(ret);
                            this.Cursor = Cursors.Default;
                            this.EndUpdate();
                            return;
                        }
                        inputfile = tempfile_xmltemp;

                        //Process the marcxml into marc
                        MarcEngine.ReadMARCXMLtoMARC(ref inputfile, ref tempfile_marcTemp, ref stylesheet, out loop);
                        
                        if (loop != 0)
                        {
                            ret = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + loop.ToString());
                            ret = ret.Replace("{error_number}", loop.ToString());
                            cglobal.mglobal.RaiseMessage(ret);
                            this.Cursor = Cursors.Default;
                            this.EndUpdate();
                            return;
                        }



                        outputfile = cglobal.mglobal.GenerateTempFile();
                        loop = 0;
                        
                        MarcEngine.ReadMarc(ref tempfile_marcTemp, ref outputfile, out loop);
                        
                        if (loop != 0)
                        {
                            ret = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + loop.ToString());
                            ret = ret.Replace("{error_number}", loop.ToString());
                            cglobal.mglobal.RaiseMessage(ret);
                            this.Cursor = Cursors.Default;
                            this.EndUpdate();
                            return;
                        }

                        g_enumXML = mglobal.XMLTYPES.none;
                        // The final mnemonic file is kept as the loaded file; the two intermediate
                        // files are deleted below.
                        sfilename = outputfile;
                        this.ReadRichTextStream(rtxt_Edit, outputfile);

                        dtTime2 = System.DateTime.Now;
                        oTS = dtTime2.Subtract(dtTime1);
                        if (showstatus)
                        {
                            ret = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_open", sfilename + " loaded in " + oTS.TotalSeconds.ToString("0.000000") + " seconds.");
                            ret = ret.Replace("{file_path}", sfilename).Replace("{nnn}", oTS.TotalSeconds.ToString("0.000000"));
                            this.SBar1.Text = ret;
                        }

                        if (File.Exists(tempfile_xmltemp))
                            File.Delete(tempfile_xmltemp);

                        if (File.Exists(tempfile_marcTemp))
                            File.Delete(tempfile_marcTemp);

                        this.gboolIsXML = true;
                    }
                    else
                    {
                        g_enumXML = mglobal.XMLTYPES.none;
                        if (outputfile.Length != 0)
                        {
                            this.ReadRichTextStream(rtxt_Edit, outputfile);
                        }
                        else
                        {
                            this.ReadRichTextStream(rtxt_Edit, tempfile_marcTemp);
                        }

                        dtTime2 = System.DateTime.Now;
                        oTS = dtTime2.Subtract(dtTime1);
                        if (showstatus)
                        {
                            ret = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_open", sfilename + " loaded in " + oTS.TotalSeconds.ToString("0.000000") + " seconds.");
                            ret = ret.Replace("{file_path}", sfilename).Replace("{nnn}", oTS.TotalSeconds.ToString("0.000000"));
                            this.SBar1.Text = ret;
                        }


                        if (File.Exists(tempfile_xmltemp))
                            File.Delete(tempfile_xmltemp);

                        if (File.Exists(tempfile_marcTemp))
                            File.Delete(tempfile_marcTemp);

                        if (File.Exists(outputfile))
                            File.Delete(outputfile);

                        this.gboolIsXML = true;
                    }
                }
            }
            else
            {
                // Any other extension is read unchanged and marked as plain text.
                dtTime1 = System.DateTime.Now;

                this.ReadRichTextStream(this.rtxt_Edit, sfilename);

                dtTime2 = System.DateTime.Now;
                oTS = dtTime2.Subtract(dtTime1);
                if (showstatus)
                {
                    ret = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_open", sfilename + " loaded in " + oTS.TotalSeconds.ToString("0.000000") + " seconds.");
                    ret = ret.Replace("{file_path}", sfilename).Replace("{nnn}", oTS.TotalSeconds.ToString("0.000000"));
                    this.SBar1.Text = ret;
                }
                this.edit_stream = meEditor.file_types.txt;
            }
            if (setFileName == true)
            {


                // Sets the window title to the dictionary title plus the file name alone, such as
                // "MarcEditor: recs.mrk".
                this.Loaded_File = sfilename;
                this.LoadRecentList();
                this.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "meEditor", "title", "MarcEditor",true) + ": " + System.IO.Path.GetFileName(System.IO.Path.GetFileName(sfilename));
            }

            // The flag is set both here and again at the end, so its final value is btext_changed
            // whatever the steps in between do.
            this.txt_change = btext_changed;
            this.SetMenus(true);

            //Should the image be locked down?
            if (this.IsPreview == false || this.LoadOverride == true)
            {
                this.rtxt_Edit.ReadOnly = false;
                rtxt_Edit.BackColor = Color.White;
                cglobal.mglobal.LoadEmbeddedImage(this.cmdlock, "MarcEdit.Security-broken.png");

                ret = "";
                ToolTip x = new System.Windows.Forms.ToolTip();
                ret = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "meEditor", "unlocked", "Preview Pane is unlocked.");
                x.SetToolTip(this.cmdlock, ret);
            }
            else
            {
                this.rtxt_Edit.ReadOnly = true;
                rtxt_Edit.BackColor = Color.White;
                cglobal.mglobal.LoadEmbeddedImage(this.cmdlock, "MarcEdit.Secure.png");

                ret = "";
                ToolTip x = new System.Windows.Forms.ToolTip();
                ret = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "meEditor", "locked", "Preview Pane is locked.");
                x.SetToolTip(this.cmdlock, ret);
            }


            this.Cursor = Cursors.Default;
            this.rtxt_Edit.SelectionStart = 0;

            if (cglobal.IsWindows)
            {
                // The paging panel is shown only when File_Positions has entries; the visibility
                // checks keep the editor height from being adjusted twice.
                if (this.File_Positions.Count <= 0)
                {
                    if (this.groupBox1.Visible == true)
                    {
                        this.groupBox1.Visible = false;
                        this.rtxt_Edit.Height = this.rtxt_Edit.Height + this.groupBox1.Height;
                    }
                }
                else
                {
                    if (this.groupBox1.Visible == false)
                    {
                        this.groupBox1.Visible = true;
                        this.rtxt_Edit.Height = this.rtxt_Edit.Height - this.groupBox1.Height;
                    }
                }
            }
            
            // A locked, visible preview pane and its controls are repainted so the new state
            // shows.
            if (this.IsPreview == true && !(this.LoadOverride == true) && this.pPreview.Visible == true)
            {
                this.pPreview.Invalidate();
                this.cmdlock.Invalidate();
                this.lb_bytes.Invalidate();
                this.lnkLoadAll.Invalidate();
            }

            this.EndUpdate();
            this.Invalidate(true);
            this.txt_change = btext_changed;
            // Setting TopMost and clearing it brings the window to the front without leaving it
            // pinned above other windows.
            this.TopMost = true;
            Application.DoEvents();
            GC.Collect();
            this.TopMost = false;
        }


        #endregion
    }
}
