/*
 * Handles the editor window's lifetime and file entry points: setup on load, the save prompt on
 * closing, cleanup on close, and opening files or templates into the rich text box. Load reads
 * stored settings and adds one to the two shared editor counters in cglobal; Closed takes one off
 * each and uses them to decide whether the application thread ends. Closing runs before Closed and
 * can cancel it, so temporary files and window metrics are only dealt with once the close is
 * certain. Opening a file, template or page passes through the LoadFile overloads, which fill in
 * default arguments and call the four-argument LoadFile.
 */
using MarcEdit.Properties;
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Reflection;
using Interfaces;
using Task = System.Threading.Tasks.Task;

namespace MarcEdit
{
    public partial class meEditor : Form, IHost
    {
        /// <summary>
        /// Keeps selection-dependent menus in step with the text box. SetMenus runs on every mouse
        /// move while text is selected, but only once after the selection is gone, using IsSelected
        /// to see that change.
        /// </summary>
        private void rtxt_Edit_MouseMove(object sender, MouseEventArgs e)
        {
            if (rtxt_Edit.SelectionLength > 0)
            {
                this.SetMenus();
                IsSelected = true;
            }
            else
            {
                if (IsSelected)
                {
                    IsSelected = false;
                    this.SetMenus();
                }
            }
        }

        /// <summary>
        /// Runs before the window closes and can stop the close. A find/replace window that fails
        /// to close is ignored so it cannot block shutdown.
        /// </summary>
        private void meEditor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (gFindReplace != null)
                {
                    gFindReplace.Close();
                }
            }
            catch
            {
                //we no longer care
            }

            EventArgs ex = new EventArgs();
            DialogResult exr = new DialogResult();
            exr = DialogResult.None;

            // The prompt appears if there are unsaved edits, a temporary special or modified file
            // is in use, or Page_Table holds any entries. This covers paged files even when the
            // visible page has not been changed.
            if (this.txt_change || bool_manual_edit || this.gTempSpecial != "" || this.gModFile != "" || Page_Table.Count > 0)
            {
                exr = MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                    Convert.ToString("general/challenge_file_has_changed"), "The file has changed.  Would you like to save the changes?"),
                    cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", Convert.ToString("general/header"), "MarcEdit.NET"), System.Windows.Forms.MessageBoxButtons.YesNoCancel);
                switch (exr)
                {
                    case DialogResult.Yes:
                        // An empty Loaded_File means no file backs the text yet, so the Save As
                        // handler runs first. SaveFile is called only if that handler left a file
                        // name behind, so cancelling the Save As dialog saves nothing but the
                        // close still goes ahead.
                        if (this.Loaded_File.Length == 0)
                        {
                            mnuFileSaveAs_Click(sender, ex);
                            if (this.Loaded_File.Length != 0)
                            {
                                SaveFile(Loaded_File);
                            }
                        }
                        else
                        {
                            SaveFile(Loaded_File);
                        }
                        break;
                    case DialogResult.Cancel:
                        // Returning here skips DeleteAutoBackUp, so the autosave backup is kept
                        // while the window stays open. Choosing No falls through and deletes it.
                        e.Cancel = true;
                        return;
                }

                DeleteAutoBackUp();
                this.rtxt_Edit.Dispose();
                GC.Collect();
            }
            else
            {
                DeleteAutoBackUp();
            }
        }

        /// <summary>
        /// Runs after the close is final and releases what the editor held. The whole body is
        /// wrapped in a catch-all, so a failure in any step stops the steps after it without
        /// raising an error.
        /// </summary>
        private void meEditor_Closed(object sender, System.EventArgs e)
        {
            try
            {
                // These pair with the increments in meEditor_Load; the last-editor check below and
                // the main window's closing check rely on them.
                cglobal.gEditors = cglobal.gEditors - 1;
                cglobal.pEditorInstances -= 1;
                // Clearing the text drops the possibly large document string before the form goes
                // away.
                this.rtxt_Edit.Text = "";

                // Size and position are stored only for a normal window. A maximized or minimized
                // window stores just its state and keeps the size saved earlier, which
                // meEditor_Load reads back.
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
                    // The key named x holds Top and the key named y holds Left. meEditor_Load
                    // reads them back with the same pairing, so both places must change together.
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "x", this.Top.ToString());
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "y", this.Left.ToString());
                }

                if (bRunLogging == true)
                {
                    //turn off the logs
                    try
                    {
                        if (logfilehandle != null)
                        {
                            // The file name is taken from the underlying FileStream before
                            // closing, because once closed the writer can no longer report it. A
                            // log that received no bytes is then deleted rather than left empty on
                            // disk.
                            string filename = ((FileStream)logfilehandle.BaseStream).Name;
                            logfilehandle.Close();
                            FileInfo finfo = new FileInfo(filename);
                            if (finfo.Length == 0)
                            {
                                File.Delete(filename);
                            }
                        }
                    }
                    catch
                    {
                        //so do we really care?
                    }
                }

                // Temporary working files are deleted only when a path is set and the file still
                // exists. Their names were part of the unsaved-change test in meEditor_Closing.
                if (this.gTempSpecial.Trim().Length > 0 && File.Exists(gTempSpecial))
                {
                    File.Delete(gTempSpecial);
                }

                if (this.gModFile.Trim().Length > 0 && File.Exists(gModFile))
                {
                    File.Delete(gModFile);
                }

                // With no main window and no request to show one, the application thread ends once
                // the last editor (gEditors reaching 0) has closed. Otherwise the main window is
                // shown if _showMain asks for it, creating one when none exists.
                if (cglobal.gfrmMain == null && _showMain == false)
                {
                    if (cglobal.gEditors == 0)
                    {
                        Application.ExitThread();
                    }
                }
                else
                {
                    if (_showMain)
                    {
                        if (cglobal.gfrmMain == null)
                            new frmMain(false);
                        cglobal.gfrmMain.Show();
                    }
                    Application.DoEvents();
                }
            }
            catch
            {
                //We don't care at this point.
            }
        }



        /// <summary>
        /// Builds the editor from stored settings. Most settings are read through GetSettings with
        /// a default that applies when the key is absent, and only exact values such as "1" switch
        /// features on.
        /// </summary>
        private void meEditor_Load(object sender, System.EventArgs e)
        {

            // Turns off cross-thread checks on this form's controls. The help search set up near
            // the end of this method runs on a thread-pool task rather than the UI thread.
            CheckForIllegalCrossThreadCalls = false;
            // Subtracting -1 adds one. Together with the next line this pairs with the two
            // decrements in meEditor_Closed.
            cglobal.pEditorInstances -= -1;
            cglobal.gEditors = cglobal.gEditors + 1;
            string swidth = "";
            string sheight = "";
            string swindow_state = "";
            string sxpos = "";
            string sypos = "";
            string ssize = "";
            string sfont = "";
            string sRed = "", sGreen = "", sBlue = "";

            bool isWindows = cglobal.IsWindows;

            cglobal.mglobal.SaveRecentPrograms(new string[] { this.Name, this.Text });
            string sOCLC = "0";
            string integration_path = cglobal.mglobal.IntegrationConfigPath();
            cglobal.cxmlini.GetSettings(integration_path, "oclcapi", "IsValidate", "0", ref sOCLC);

            // The OCLC menu is enabled for any stored IsValidate value other than "0".
            if (sOCLC == "0")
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

            string sHighlight = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "editor_dohighlight", "0", ref sHighlight);

            if (sHighlight == "1")
            {
                g_bDoHighlight = true;
                rtxt_Edit.ShouldHighlightLine = true;
            }
            else
            {
                g_bDoHighlight = false;
            }

            string highlight_color = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "editor_highlight_color", "#FFFF33", ref highlight_color);

            // A colour string that ColorTranslator cannot parse is ignored, leaving the editor's
            // existing highlight colour.
            if (!String.IsNullOrEmpty(highlight_color))
            {
                try
                {
                    rtxt_Edit.HighlightColor = ColorTranslator.FromHtml(highlight_color);
                }
                catch { }
            }


            string atom_integration = "false";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_enable", "false", ref atom_integration);

            if (atom_integration.ToLower() == "true")
            {
                toolbar_atompublish.Visible = true;
            }

            CurrentPage = 0;

            // On Windows groupBox1 is hidden and its height is given to the editor, so the text
            // box fills the freed space.
            if (isWindows)
            {
                groupBox1.Visible = false;
                rtxt_Edit.Height = rtxt_Edit.Height + groupBox1.Height;
            }

            string ils_enabled = "0";
            cglobal.cxmlini.GetSettings(integration_path, "integrations", "ils_enabled", "0", ref ils_enabled);
            if (ils_enabled == "1")
            {
                string default_profile = "default";
                cglobal.cxmlini.GetSettings(integration_path, "integrations", "ils_default_profile", "default", ref default_profile);

                if (default_profile.ToLower() != "default")
                {
                    // ils_enabled is reused here to receive the ILS display name. For a profile
                    // named p1 the key read is "ils_p1name", and the default profile reads
                    // "ils_name". That name becomes the menu text and _ils_default_profile.
                    cglobal.cxmlini.GetSettings(integration_path, "integrations", "ils_" + default_profile + "name", "", ref ils_enabled);
                }
                else
                {
                    cglobal.cxmlini.GetSettings(integration_path, "integrations", "ils_name", "", ref ils_enabled);
                }

                _ils_default_profile = ils_enabled;
                mnu_ILS.Text = ils_enabled;
                mnu_ILS.Visible = true;

            }

            //Font Data
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "color/red", "0", ref sRed);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "color/green", "0", ref sGreen);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "color/blue", "0", ref sBlue);

            try
            {
                // Any component that is not numeric, or lies outside 0–255 (for example "300",
                // which makes Color.FromArgb throw), sends the whole colour to black.
                rtxt_Edit.ForeColor = Color.FromArgb(Convert.ToInt32(sRed), Convert.ToInt32(sGreen), Convert.ToInt32(sBlue));
            }
            catch
            {
                rtxt_Edit.ForeColor = Color.Black;
            }

            cglobal.mglobal.SizeLabels(this);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "size", "10", ref ssize);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "name", "Arial", ref sfont);

            // The font comes from the system font list if it is installed there, otherwise from
            // the locally installed fonts. If neither has it, the designer font stays in use.
            if (cglobal.mglobal.IsFontInstalled(sfont) == true)
            {
                rtxt_Edit.Font = new System.Drawing.Font(sfont, System.Convert.ToInt32(ssize));
            }
            else
            {
                var installedFonts = cglobal.mglobal.IsLocalInstalledFont(sfont);
                if (installedFonts.Item1 == true)
                {
                    rtxt_Edit.Font = new System.Drawing.Font(installedFonts.Item2, System.Convert.ToInt32(ssize));
                }
            }

            // Both change flags start false, so an editor closed without edits skips the save
            // prompt in meEditor_Closing.
            this.txt_change = false;
            this.bool_manual_edit = false;


            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "height", "", ref sheight);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "width", "", ref swidth);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "windowstate", "", ref swindow_state);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "x", "", ref sxpos);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "y", "", ref sypos);

            // A stored "min" state does not reopen the window minimized. It opens a 500×500 window
            // centred on screen.
            if (swindow_state.ToLower() == "max")
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }
            else if (swindow_state.ToLower() == "min")
            {
                this.Height = 500;
                this.Width = 500;
                this.CenterToScreen();
            }
            else
            {

                try
                {
                    if (cglobal.mglobal.IsNumeric(sheight, ""))
                    {
                        this.Height = Convert.ToInt32(sheight);
                    }

                    if (cglobal.mglobal.IsNumeric(swidth, ""))
                    {
                        this.Width = Convert.ToInt32(swidth);
                    }

                    // Convert.ToInt32 on an empty or non-numeric x or y value throws, and the
                    // catch below falls back to a centred 500×500 window. A position past the
                    // primary screen's right or bottom edge also centres the window instead of
                    // placing it off screen.
                    if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Right >= Convert.ToInt32(sxpos)
                       && System.Windows.Forms.Screen.PrimaryScreen.Bounds.Bottom >= Convert.ToInt32(sypos))
                    {
                        if (cglobal.mglobal.IsNumeric(sxpos, ""))
                        {
                            this.Top = Convert.ToInt32(sxpos);
                        }

                        if (cglobal.mglobal.IsNumeric(sypos, ""))
                        {
                            this.Left = Convert.ToInt32(sypos);
                        }
                    }
                    else
                    {
                        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                    }
                }
                catch
                {
                    this.Height = 500;
                    this.Width = 500;
                    this.CenterToScreen();
                }
            }


            //here is where we are going to get the recent file list and load them into this items

            LoadRecentList();
            var recent_items = new ToolStripItem[mnuEdit.DropDownItems.Count];

            SetMenus();
            this.SetTaskData();
            SetConstantData();

            //Now we need to see if we have any plugins
            System.Windows.Forms.Application.DoEvents();

            // The keys are copied to an array before the loop, and each plugin becomes a menu item
            // whose Tag is its obj_name. item_Click finds the plugin again through domains[m.Tag],
            // so this works only when obj_name equals the plugin's key in domains.
            if (mglobal.domains.Count > 0)
            {
                string[] keys;
                keys = new string[mglobal.domains.Count];
                mglobal.domains.Keys.CopyTo(keys, 0);
                foreach (string key in keys)
                {
                    mglobal.plugin_funct plugin = (mglobal.plugin_funct)mglobal.domains[key];
                    ToolStripMenuItem item = new ToolStripMenuItem();
                    item.Text = plugin.name;
                    item.Tag = plugin.obj_name;
                    item.Click += new System.EventHandler(item_Click);
                    this.pluginsToolStripMenuItem.DropDownItems.Add(item);
                }
            }

            // Only the value "1" starts the autosave timer. The check for leftover autosave files
            // happens just when that folder exists.
            string autosave = "-1";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autosave", "-1", ref autosave);
            if (autosave == "1")
            {
                this.timer_autosave.Enabled = true;
                if (System.IO.Directory.Exists(cglobal.mglobal.AutoSavePath()) == true)
                {
                    // The recovery prompt appears only when this is the one open editor and the
                    // autosave folder holds at least one file.
                    if (cglobal.pEditorInstances == 1)
                    {
                        if (System.IO.Directory.GetFiles(cglobal.mglobal.AutoSavePath()).GetLength(0) > 0)
                        {
                            // Choosing No deletes every file in the autosave folder, and a failed
                            // delete is silently ignored. Choosing Yes opens the recovery list
                            // modally with this editor as its caller.
                            if (MessageBox.Show("Autosave files currently exist.  Would you like to view the available files?", "Autosave files", MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                //delete the files
                                try
                                {
                                    if (System.IO.Directory.Exists(cglobal.mglobal.AutoSavePath()))
                                    {
                                        foreach (string file in System.IO.Directory.GetFiles(cglobal.mglobal.AutoSavePath()))
                                        {
                                            System.IO.File.Delete(file);
                                        }
                                    }
                                }
                                catch
                                {

                                }
                            }
                            else
                            {
                                frmAutoSave objAutoSave = new frmAutoSave() { pCaller = this };
                                objAutoSave.ShowDialog();
                                objAutoSave.TopMost = true;
                            }
                        }
                    }
                }
            }

            // The help search data is built on a thread-pool task so that loading the form does
            // not wait for it. It fills mnuObj, pContext_Hash and pContextHelp_Collection when it
            // finishes.
            Task.Run(() =>
            {
                cglobal.mglobal.Help_Initialize_Search(ref mnuObj, ref pContext_Hash, ref pContextHelp_Collection);
            });

            string sLines = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "showlinenumbers", "0", ref sLines);
            // The line-number pane uses the editor's font, which is already final at this point,
            // so its rows line up with the text rows.
            LineNumberTextBox.Font = this.rtxt_Edit.Font;
            LineNumberTextBox.ForeColor = Color.RoyalBlue;

            // When line numbers are enabled, the menu handler is called so the pane is set up the
            // same way as when the user picks the menu item.
            if (sLines == "1")
            {
                bShowLines = true;
                mnuShowLineNumbers_Click(this, new System.EventArgs());
            }
            else
            {
                bShowLines = false;
            }



            System.Windows.Forms.Application.DoEvents();

        }
        /// <summary>
        /// Runs a plugin from its menu item. It finds the plugin record by the item's Tag and
        /// passes its assembly and this editor to RunPlugin.
        /// </summary>
        void item_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem m = (ToolStripMenuItem)sender;
            System.Reflection.Assembly o = ((mglobal.plugin_funct)mglobal.domains[m.Tag]).assembly;

            //Here we are going to execute the plugin and pass the data
            cglobal.mglobal.RunPlugin(o, this);
        }

        public string TaskStatusMessage
        {
            get { return pTaskMessage; }
            set { pTaskMessage = value; }
        }

        public meEditor.file_types edit_stream
        {
            get { return pedit_stream; }
            set { pedit_stream = value; }
        }

        public Boolean txt_change
        {
            get { return ptxt_change; }
            set { ptxt_change = value; }
        }

        public string GetText
        {
            get { return this.rtxt_Edit.Text; }
            set { this.rtxt_Edit.Text = value; }
        }

        /// <summary>
        /// A write-only setter that also invalidates the box to force a repaint. GetText's setter
        /// assigns the text without that repaint.
        /// </summary>
        public string SetText
        {
            set
            {
                this.rtxt_Edit.Text = value;
                this.rtxt_Edit.Invalidate();
            }
        }

        /// <summary>
        /// An empty value means no file backs the editor. meEditor_Closing then routes saving
        /// through Save As, and the template loaders clear it for exactly that reason.
        /// </summary>
        public string Loaded_File
        {
            set { this.pLoaded_File = value; }
            get { return this.pLoaded_File; }
        }

        #region Database section


        /// <summary>
        /// Opens a file chosen by the user, either in this window or in a new one.
        /// </summary>
        private void mnuFileOpen_Click(object sender, System.EventArgs e)
        {

            this.bdecision = false;
            if (this.rtxt_Edit.TextLength > 0)
            {
                string sNewWindow = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "new_window", "0", ref sNewWindow);

                // When the editor already holds text and the new_window setting is "1", the open
                // is handed to a fresh editor and this one is left untouched. The new editor's
                // change flags are reset after it loads, so it does not prompt to save a file that
                // was only opened.
                if (sNewWindow == "1")
                {
                    meEditor objEditor = new meEditor(null);
                    objEditor.Show();
                    objEditor.mnuFileOpen_Click(sender, e);
                    objEditor.txt_change = false;
                    objEditor.bool_manual_edit = false;
                    return;
                }
            }

            string OpenFile = "";
            string returnvalue = "";

            LoadOverride = false;

            // The dialog starts in the folder saved under "open", falling back to the user data
            // path. After a successful choice, the folder part of the chosen path is written back
            // under that key.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref OpenFile);
            returnvalue = cglobal.mglobal.OpenFile(OpenFile, "MARC Text File (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Files (*.mrc)|*.mrc|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|MARC21XML (*.mrcx)|*.mrcx|All Files (*.*)|*.*", "*.mrk", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", Convert.ToString("tooltip/open"), "Open File"));
            // An empty return means the dialog was cancelled, and nothing is cleared. Otherwise
            // recovery entries for the previous file are dropped and the current document is
            // closed before the new one loads.
            if (returnvalue.Length != 0)
            {
                RecoveryFiles.Clear();
                recoverPreviousVersionToolStripMenuItem.DropDownItems.Clear();
                recoverPreviousVersionToolStripMenuItem.Enabled = false;
                mnuFileClose_Click(this, new System.EventArgs());

                try
                {
                    // The folder is everything before the last gslash. A path without that
                    // separator makes Substring throw, which the catch below reports in a message
                    // box.
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", returnvalue.Substring(0, returnvalue.LastIndexOf(mglobal.gslash)));
                    Application.DoEvents();
                    frmStatus pForm = new frmStatus();
                    this._pStatus = pForm;
                    pForm.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", Convert.ToString("meEditor/title_loading"), "MarcEdit: Loading file");
                    pForm.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", Convert.ToString("meEditor/status_window"), "Loading file....Please wait.");

                    // DoEvents after Show lets the status window paint before LoadFile blocks the
                    // UI thread. The window is also kept in _pStatus.
                    pForm.Show();
                    Application.DoEvents();

                    LoadFile(returnvalue, true, true);

                    pForm.Close();
                    Application.DoEvents();
                }
                catch (Exception r)
                {
                    MessageBox.Show(r.ToString());
                }
            }
        }

        #endregion

        #region File IO
        /// <summary>
        /// Loads a .mot template. It either replaces the document or appends to it depending on
        /// use_append, and can insert a generated 001 control number.
        /// </summary>
        private void LoadTemplate(string sfilename)
        {
            //depending on the setting, either load the file or populate the rtxt_Edit with the data
            //stored therein

            string sAppend = "";
            string bdigitpart = "";
            string bdigitprefix = "";
            string digit_counter = "";
            string digit_length = "";


            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "use_append", "no", ref sAppend);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "rda_templates", "0", ref bdigitpart);

            // With RDA templates on, a sibling file is preferred when it exists. For example,
            // "book.mot" becomes "book_rda.mot", and the original name is kept if that file is
            // absent.
            if (bdigitpart == "1")
            {
                string new_filename = sfilename.Replace(".mot", "_rda.mot");
                if (File.Exists(new_filename)) { sfilename = new_filename; }

            }

            // Only "no" (any case) replaces the document. Every other value, including an empty
            // one, takes the append branch.
            if (sAppend.ToLower() == "no")
            {
                // The file is loaded without a status window and without recording its name.
                // Loaded_File is then cleared, so saving asks for a new name instead of writing
                // over the template.
                LoadFile(sfilename, false, false);
                SetMenus(true);
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autogenerate", "no", ref sAppend);
                if (sAppend.ToLower() == "yes")
                {
                    //we're going to create a Control Number for the template and populate it
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "prefix", "", ref bdigitprefix);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit", "0", ref digit_counter);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit_length", "0", ref digit_length);

                    // The number inserted is the value read before the increment. With digit "41"
                    // and digit_length "6", the stored counter becomes 42 and the text gets
                    // "000041". A non-numeric counter is not advanced but is still inserted as
                    // read.
                    if (cglobal.mglobal.IsNumeric(digit_counter, ""))
                    {
                        int icounter = Convert.ToInt32(digit_counter);
                        icounter += 1;
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "digit", Convert.ToString(icounter));

                    }

                    if (cglobal.mglobal.IsNumeric(digit_length, ""))
                    {
                        
                        digit_counter = digit_counter.PadLeft(Convert.ToInt32(digit_length), '0');
                    }

                    // A new "=001" line goes before every "=008" in the text. With prefix "X" and
                    // the example above, each "=008" line is preceded by "=001  X000041", so a
                    // file holding several records gets the same number in each.
                    rtxt_Edit.Text = rtxt_Edit.Text.Replace("=008", "=001  " + bdigitprefix + digit_counter + Environment.NewLine + "=008");
                }

                this.Loaded_File = "";
            }
            else
            {
                //Load the data, but don't clear the contents of the file
                StreamReader objs = new StreamReader(sfilename, System.Text.Encoding.UTF8);
                string s = objs.ReadToEnd();
                objs.Close();

                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autogenerate", "no", ref sAppend);
                if (sAppend.ToLower() == "yes")
                {
                    //we're going to create a Control Number for the template and populate it
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "prefix", "", ref bdigitprefix);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit", "0", ref digit_counter);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit_length", "0", ref digit_length);

                    if (cglobal.mglobal.IsNumeric(digit_counter, ""))
                    {
                        int icounter = Convert.ToInt32(digit_counter);
                        icounter += 1;
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "digit", Convert.ToString(icounter));

                    }

                    if (cglobal.mglobal.IsNumeric(digit_length, ""))
                    {
                        digit_counter = digit_counter.PadLeft(Convert.ToInt32(digit_length), '0');
                    }

                    s = s.Replace("=008", "=001  " + bdigitprefix + digit_counter + Environment.NewLine + "=008");
                }

                rtxt_Edit.AppendText(s);

            }

            ClearFilePointersHelper();
        }

        /// <summary>
        /// Does the same as LoadTemplate for authority templates, but without the RDA file swap or
        /// control-number generation.
        /// </summary>
        private void LoadAuthorityTemplate(string sfilename)
        {
            //depending on the setting, either load the file or populate the rtxt_Edit with the data
            //stored therein

            string sAppend = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "use_append", "no", ref sAppend);
            if (sAppend.ToLower() == "no")
            {
                LoadFile(sfilename, false, false);
                SetMenus(true);
                this.Loaded_File = "";
            }
            else
            {
                //Load the data, but don't clear the contents of the file
                StreamReader objs = new StreamReader(sfilename, System.Text.Encoding.UTF8);
                string s = objs.ReadToEnd();
                objs.Close();

                rtxt_Edit.AppendText(s);
            }

            ClearFilePointersHelper();
        }

        /// <summary>
        /// Replaces the editor text with one page file read in the editor's current encoding. It
        /// then recalculates the page count from recordsperpage (default 100) and TotalRecords.
        /// </summary>
        private void LoadPage(string sfilename)
        {
            FileStream objf = new FileStream(sfilename, FileMode.Open, FileAccess.Read);
            System.IO.StreamReader objs = new StreamReader(objf, this.pEncoding);
            rtxt_Edit.Text = objs.ReadToEnd();
            string settings_page_length = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100", ref settings_page_length);
            // A recordsperpage value that is not a number makes Convert.ToInt32 throw before the
            // readers below are closed.
            SetMaxPage(Convert.ToInt32(settings_page_length), TotalRecords);


            objs.Close();
            objf.Close();
        }

        /// <summary>
        /// The shortest form of LoadFile, which shows the status window and records the file name.
        /// </summary>
        public void LoadFile(string sfilename)
        {
            LoadFile(sfilename, true, true);
        }

        /// <summary>
        /// Passes false as the fourth argument to the full LoadFile overload.
        /// </summary>
        public void LoadFile(string sfilename, bool showstatus, bool setFileName)
        {
            LoadFile(sfilename, showstatus, setFileName, false);
        }
        #endregion
    }
}
