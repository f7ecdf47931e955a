/*
 * Handles the editor form's menu commands: compiling the edited mnemonic text into a MARC file,
 * opening new records from template files, and filling the task, constant-string and macro
 * shortcut menus from tab-delimited files in the task data folder. It also covers undoing the last
 * whole-file operation, counting field occurrences, sorting fields, and opening the batch-edit and
 * find/replace windows. Most commands first write the editor's current text to a temp file through
 * SaveFile, hand that path to an engine or parser, and where needed load the result back through
 * LoadFile. gTempSpecial and gModFile are shared state: sorting keeps the pre-sort snapshot in
 * gTempSpecial and the sorted output in gModFile, and special undo reloads the snapshot and then
 * clears gTempSpecial. The Set* methods fill the taskfiles, constantfiles and macrofiles arrays by
 * slot, where slot n is index n-1.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using cdesktop;
using cdl;
using cglobal;
using clibUtils;
using cmarcrangeedit;
using DSMData;
using DSMSearch;
using DSMWebClass;
using DSMXML;
using MarcEditDesktopForms;
using MarcEditPlugins;
using MarcEditSecurity;
using MarcFormatHandler;
using MarcMnemonicEngine;
using meCornerstoneSearch;
using MEEdit;
using MEGlobalInterface;

namespace MarcEdit
{
	
	
	public partial class meEditor : System.Windows.Forms.Form, Interfaces.IHost
	{
        #region "Compiler Properties"
        /// <summary>
        /// Both branches do the same things in the same order: save the editor text to a temp file,
        /// preselect an output format from settings, ask for an output path, run the mnemonic
        /// compiler, then report either the error number or the record count and elapsed time in
        /// the status bar. They differ only in which SaveFile overload writes the temp file, in the
        /// wording of the error message, and in the first branch deleting its temp file at the end.
        /// </summary>
        private void mnuFileCompile_Click(object sender, System.EventArgs e)
        {
            // Stays empty and is passed as the first argument of the save dialog helper in both
            // branches.
            string outputPath = "";
            string InputPath = "";
            string OutputFile = "";
            string strResults = "";

            // An empty Loaded_File means the editor content has no source file on disk, so it is
            // compiled from a freshly generated temp file.
            if (Loaded_File.Length == 0) {
                cxmlini.GetSettings(mglobal.XMLPath(), "settings", "save", mglobal.UserDataPath(), ref InputPath);
                    
                // The compile reads from this temp path; if generation returns an empty string,
                // the whole compile block is skipped.
                InputPath = mglobal.GenerateTempFile();

                if (InputPath.Length > 0) {
                    //We'll save the currently loaded file to disk to perform our compiling session
                    this.SaveFile(InputPath, false, false);
                    // Set again after the temp save, so the editor text still counts as changed;
                    // writing to a temp file does not save the user's document.
                    this.txt_change = true;
                    //At this point, check to see if there is previous settings about the last MARC file output
                    //type that was set.

                    int intMARCFORMAT = 0;
                    string strTemp = "";

                    // The UTF-8 preference is read first and wins. If it is "1", the value is 3;
                    // otherwise the MARC-8 preference gives 2; otherwise 0. Counted from 1, the
                    // values 2 and 3 line up with the MARC-8 and UTF-8 entries of the filter
                    // string below.
                    cxmlini.GetSettings(mglobal.XMLPath(), "settings", "marceditoralwayssaveutf8", "0", ref strTemp);

                    if (strTemp == "1")
                        intMARCFORMAT = 3;
                    else {
                        cxmlini.GetSettings(mglobal.XMLPath(), "settings", "marceditoralwayssavemarc8", "0", ref strTemp);

                        if (strTemp == "1")
                            intMARCFORMAT = 2;
                        else
                            intMARCFORMAT = 0;
                    }

                    // The out argument overwrites intMARCFORMAT with the user's choice from the
                    // dialog, so the switch below acts on that choice rather than on the
                    // preselected setting.
                    OutputFile = mglobal.SaveFile(outputPath, "MARC Files (*.mrc)|*.mrc|MARC-8 MARC File (*.mrc)|*.mrc|UTF-8 MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*", "*.mrc", intMARCFORMAT, cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"), "", out intMARCFORMAT);

                    // An empty path means no output file was chosen, and nothing is compiled.
                    if (OutputFile.Length == 0)
                        return;

                    mengine60.mengine60 oengine = cglobal.mglobal.CreateMARCEngine();
                    int intRecords = 0;
                    int pError = 0;
                    // The start time is taken just before ReadMnemonic, so the reported seconds
                    // cover only the compile and not the dialog.
                    System.DateTime dtstart = new DateTime();
                    System.DateTime dtend = new DateTime();
                    System.TimeSpan atime = new TimeSpan();
                    dtstart = System.DateTime.Now;

                    // The dialog value and the engine argument use different numbering: 2 passes 3
                    // to ReadMnemonic and 3 passes 2. The values -1, 0, 1 and any other value all
                    // use the overload without a format argument.
                    switch (intMARCFORMAT) {
                        case -1:
                        case 0:
                        case 1:
                            intRecords = oengine.ReadMnemonic(ref InputPath, ref OutputFile, out pError);
                            break;
                        case 2:
                            intRecords = oengine.ReadMnemonic(ref InputPath, ref OutputFile, out pError, 3);
                            break;
                        case 3:
                            intRecords = oengine.ReadMnemonic(ref InputPath, ref OutputFile, out pError, 2);
                            break;
                        default:
                            intRecords = oengine.ReadMnemonic(ref InputPath, ref OutputFile, out pError);
                            break;
                    }

                    // A positive pError means the engine failed. The method returns before the
                    // status bar is touched, so the bar keeps its previous text.
                    if (pError > 0) {
                        cglobal.mglobal.RaiseError("Error Number: " + Convert.ToString(pError));
                        return;
                    }

                    dtend = System.DateTime.Now;
                    atime = dtend.Subtract(dtstart);
                    // The dictionary entry may be a localized template with {recs_processed} and
                    // {nnn} placeholders, which the next line fills. The English fallback has no
                    // placeholders, so there the Replace calls change nothing. Example: 1500
                    // records in 2.5 seconds give "1500 records processed in 2.500000 seconds."
                    strResults = cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Success", Convert.ToString(intRecords) + " records processed in " + atime.TotalSeconds.ToString("0.000000") + " seconds.");
                    strResults = strResults.Replace("{recs_processed}", Convert.ToString(intRecords)).Replace("{nnn}", atime.TotalSeconds.ToString("0.000000"));
                    this.SBar1.Text = strResults;
                }

                //Once we are done compiling, then we will delete the temp file.
                if (File.Exists(InputPath))
                    File.Delete(InputPath);
            } else {
                // When a file is loaded, its current editor content is compiled from a temp copy
                // rather than from Loaded_File itself.
                string strTempFIle = cglobal.mglobal.GenerateTempFile();

                //If the file is a MARCXML document, we'll save the UTF-8 temp data
                if (Loaded_File.ToLower().EndsWith("xml")) {
                    strTempFIle = cglobal.mglobal.GenerateTempFile();
                }

                // The fourth argument true selects the four-argument SaveFile overload. The branch
                // above uses the three-argument form.
                SaveFile(strTempFIle, false, false, true);

                //At this point, check to see if there is previous settings about the last MARC file output
                //type that was set.

                int intMARCFORMAT = 0;
                string strTemp = "";

                // The same preference order as above applies: the UTF-8 setting "1" gives 3, then
                // the MARC-8 setting "1" gives 2, otherwise 0.
                cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssaveutf8", "0", ref strTemp);

                if (strTemp == "1")
                    intMARCFORMAT = 3;
                else {
                    cxmlini.GetSettings(mglobal.XMLPath(), "settings", "marceditoralwayssavemarc8", "0", ref strTemp);

                    if (strTemp == "1")
                        intMARCFORMAT = 2;
                    else
                        intMARCFORMAT = 0;
                }

                // As above, intMARCFORMAT is replaced by the choice the user makes in the dialog,
                // and an empty result ends the command.
                OutputFile = mglobal.SaveFile(outputPath, "MARC Files (*.mrc)|*.mrc|MARC-8 MARC File (*.mrc)|*.mrc|UTF-8 MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*", "*.mrc", intMARCFORMAT, cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"), "", out intMARCFORMAT);

                if (OutputFile.Length == 0)
                    return;

                mengine60.mengine60 oengine = cglobal.mglobal.CreateMARCEngine();
                int intRecords = 0;
                int pError = 0;
                System.DateTime dtstart = new DateTime();
                System.DateTime dtend = new DateTime();
                System.TimeSpan atime = new TimeSpan();
                dtstart = System.DateTime.Now;

                // The same dialog-to-engine mapping as the first branch applies: 2 passes 3 and 3
                // passes 2.
                switch (intMARCFORMAT) {
                    case -1:
                    case 0:
                    case 1:
                        intRecords = oengine.ReadMnemonic(ref strTempFIle, ref OutputFile, out pError);
                        break;
                    case 2:
                        intRecords = oengine.ReadMnemonic(ref strTempFIle, ref OutputFile, out pError, 3);
                        break;
                    case 3:
                        intRecords = oengine.ReadMnemonic(ref strTempFIle, ref OutputFile, out pError, 2);
                        break;
                    default:
                        intRecords = oengine.ReadMnemonic(ref strTempFIle, ref OutputFile, out pError);
                        break;
                }

                if (pError > 0) {
                    // Unlike the first branch, the error text comes from the dictionary, and
                    // {error_number} is filled with the code before RaiseError shows it.
                    strResults = cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + Convert.ToString(pError));
                    strResults = strResults.Replace("{error_number}", Convert.ToString(pError));
                    cglobal.mglobal.RaiseError(strResults);
                    return;
                }

                dtend = System.DateTime.Now;
                atime = dtend.Subtract(dtstart);
                strResults = cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Success", Convert.ToString(intRecords) + " records processed in " + atime.TotalSeconds.ToString("0.000000") + " seconds.");
                strResults = strResults.Replace("{recs_processed}", Convert.ToString(intRecords)).Replace("{nnn}", atime.TotalSeconds.ToString("0.000000"));
                this.SBar1.Text = strResults;
                return;
            }
        }
        #endregion
        #region "menu events"
        /// <summary>
        /// The template path comes from the "template" setting, with normal.mot in the user
        /// template folder as the default. A stored path that no longer exists also falls back to
        /// normal.mot.
        /// </summary>
        private void mnuFileNewDefault_Click(System.Object sender, System.EventArgs e)
        {
            string strTemplate = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "normal.mot";
            // strTemplate serves both as the default value and as the ref target, so a missing
            // setting leaves the built path unchanged.
            cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "template", strTemplate, ref strTemplate);

            if (!File.Exists(strTemplate))
                strTemplate = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "normal.mot";

            LoadTemplate(strTemplate);
        }

        /// <summary>
        /// Each material-type command builds a fixed file name in the user template folder and
        /// passes it to LoadTemplate without checking that the file exists, unlike the default
        /// command.
        /// </summary>
        private void mnuFileNewBook_Click(System.Object sender, System.EventArgs e)
        {
            string strTemplate = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "books.mot";
            LoadTemplate(strTemplate);
        }

        private void mnuFileNewSerial_Click(System.Object sender, System.EventArgs e)
        {
            string strTemplate = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "serials.mot";
            LoadTemplate(strTemplate);
        }

        private void mnuFileVisualMat_Click(System.Object sender, System.EventArgs e)
        {
            string strTemplate = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "visual_mat.mot";
            LoadTemplate(strTemplate);
        }
        private void mnuFileNewMap_Click(System.Object sender, System.EventArgs e)
        {
            string strTemplate = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "maps.mot";
            LoadTemplate(strTemplate);
        }

        private void mnuFileNewSound_Click(System.Object sender, System.EventArgs e)
        {
            string strTemplate = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "sound_rec.mot";
            LoadTemplate(strTemplate);
        }

        private void mnuFileNewScore_Click(System.Object sender, System.EventArgs e)
        {
            string strTemplate = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "scores.mot";
            LoadTemplate(strTemplate);
        }

        private void mnuFileNewER_Click(System.Object sender, System.EventArgs e)
        {
            string strTemplate = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "electronic_resources.mot";
            LoadTemplate(strTemplate);
        }

        private void mnuFileNewMix_Click(System.Object sender, System.EventArgs e)
        {
            string strTemplate = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "mixed_mat.mot";
            LoadTemplate(strTemplate);
        }
        /// <summary>
        /// Each of the c* handlers forwards to the matching File &gt; New handler with the same
        /// sender and arguments, so both menus open the same template.
        /// </summary>
        private void cBook_Click(System.Object sender, System.EventArgs e)
        {
            mnuFileNewBook_Click(sender, e);
        }
        private void cSerial_Click(System.Object sender, System.EventArgs e)
        {
            mnuFileNewSerial_Click(sender, e);
        }
        private void cVisualMat_Click(System.Object sender, System.EventArgs e)
        {
            mnuFileVisualMat_Click(sender, e);
        }
        private void cMaps_Click(System.Object sender, System.EventArgs e)
        {
            mnuFileNewMap_Click(sender, e);
        }
        private void cSoundRec_Click(System.Object sender, System.EventArgs e)
        {
            mnuFileNewSound_Click(sender, e);
        }
        private void cScore_Click(System.Object sender, System.EventArgs e)
        {
            mnuFileNewScore_Click(sender, e);
        }
        private void cElectMat_Click(System.Object sender, System.EventArgs e)
        {
            mnuFileNewER_Click(sender, e);
        }
        private void cMixedMat_Click(System.Object sender, System.EventArgs e)
        {
            mnuFileNewMix_Click(sender, e);
        }
        #endregion
        #region "menu data"
        /// <summary>
        /// Rebuilds the task menu from _tasks.txt. Each non-blank line is split on tabs into a
        /// display name, a task file and a shortcut name. Every line becomes an entry in mnuDefTask
        /// whose Tag is the task file. A recognised shortcut also fills one of twenty fixed slots:
        /// Shift+F1 to Shift+F10 give slots 1 to 10, and Shift+Control+F1 to Shift+Control+F10 give
        /// slots 11 to 20, with the task file stored in taskfiles at index slot minus one.
        /// </summary>
        public void SetTaskData()
        {
            // Without the file, the method returns before anything is reset, so the menus keep
            // whatever they showed before.
            if (!File.Exists(cglobal.mglobal.TaskDataPath() + "_tasks.txt"))
                return;


            StreamReader sread = new StreamReader(cglobal.mglobal.TaskDataPath() + "_tasks.txt", System.Text.Encoding.UTF8);
            // All twenty slots are first reset to a hidden, disabled placeholder. Slots that no
            // line claims stay hidden after the reload.
            this.task1.Text = "1) Undefined Task";
            this.task1.Enabled = false;
            this.task1.Visible = false;

            this.task2.Text = "2) Undefined Task";
            this.task2.Enabled = false;
            this.task2.Visible = false;

            this.task3.Text = "3) Undefined Task";
            this.task3.Enabled = false;
            this.task3.Visible = false;

            this.task4.Text = "4) Undefined Task";
            this.task4.Enabled = false;
            this.task4.Visible = false;

            this.task5.Text = "5) Undefined Task";
            this.task5.Enabled = false;
            this.task5.Visible = false;

            this.task6.Text = "6) Undefined Task";
            this.task6.Enabled = false;
            this.task6.Visible = false;

            this.task7.Text = "7) Undefined Task";
            this.task7.Enabled = false;
            this.task7.Visible = false;

            this.task8.Text = "8) Undefined Task";
            this.task8.Enabled = false;
            this.task8.Visible = false;

            this.task9.Text = "9) Undefined Task";
            this.task9.Enabled = false;
            this.task9.Visible = false;

            this.task10.Text = "10) Undefined Task";
            this.task10.Enabled = false;
            this.task10.Visible = false;

            this.task11.Text = "11) Undefined Task";
            this.task11.Enabled = false;
            this.task11.Visible = false;

            this.task12.Text = "12) Undefined Task";
            this.task12.Enabled = false;
            this.task12.Visible = false;

            this.task13.Text = "13) Undefined Task";
            this.task13.Enabled = false;
            this.task13.Visible = false;

            this.task14.Text = "14) Undefined Task";
            this.task14.Enabled = false;
            this.task14.Visible = false;

            this.task15.Text = "15) Undefined Task";
            this.task15.Enabled = false;
            this.task15.Visible = false;

            this.task16.Text = "16) Undefined Task";
            this.task16.Enabled = false;
            this.task16.Visible = false;

            this.task17.Text = "17) Undefined Task";
            this.task17.Enabled = false;
            this.task17.Visible = false;

            this.task18.Text = "18) Undefined Task";
            this.task18.Enabled = false;
            this.task18.Visible = false;

            this.task19.Text = "19) Undefined Task";
            this.task19.Enabled = false;
            this.task19.Visible = false;

            this.task20.Text = "20) Undefined Task";
            this.task20.Enabled = false;
            this.task20.Visible = false;


            // Cleared before reading so that calling the method again does not duplicate the
            // dropdown entries.
            this.mnuDefTask.DropDownItems.Clear();
            string strline = "";
            ArrayList strdata = new ArrayList();

            while (sread.Peek() > -1) {
                strline = sread.ReadLine();

                if (strline.Trim().Length > 0) {
                    // The fields are used by position: [0] display name, [1] task file, [2]
                    // shortcut name.
                    string[] astrdata = strline.Split("\t".ToCharArray());

			        // task menu items longer than 45 characters are shortened so they don't overflow the menu entry view
			        if (astrdata[0].Length > 45) {
				        // Example: a 50-character name becomes its first 42 characters plus "...",
				        // which makes 45 characters.
				        strline = astrdata[0].Substring(0, 42) + "...";
                    } else {
                        strline = astrdata[0];
                    }

                    ToolStripMenuItem ts = new ToolStripMenuItem();
                    ts.Text = strline;
                    // The task file travels in Tag, and tmenu_Click reads it back when the entry
                    // is clicked.
                    ts.Tag = astrdata[1];
                    ts.Visible = true;
                    ts.Click += new System.EventHandler(tmenu_Click);
                    this.mnuDefTask.DropDownItems.Add(ts);
                    // Lets the UI process pending messages while entries are added.
                    System.Windows.Forms.Application.DoEvents();

                    if (astrdata[2].Trim().Length > 0) {
                        // The shortcut name is lowercased, so "Shift+F1" and "SHIFT+F1" both
                        // match. A later line with the same shortcut overwrites that slot's text
                        // and taskfiles entry. An unknown name falls to default, so the task
                        // appears only in the dropdown.
                        switch (astrdata[2].ToLower()) {
                            case "shift+f1":
                                this.task1.Enabled = true;
                                this.task1.Visible = true;
                                this.task1.Text = "1) " + strline;
                                // taskfiles is indexed from zero, so slot 1 uses index 0.
                                taskfiles[0] = astrdata[1];
                                break;
                            case "shift+f2":
                                this.task2.Enabled = true;
                                this.task2.Visible = true;
                                this.task2.Text = "2) " + strline;
                                taskfiles[1] = astrdata[1];
                                break;
                            case "shift+f3":
                                this.task3.Enabled = true;
                                this.task3.Visible = true;
                                this.task3.Text = "3) " + strline;
                                taskfiles[2] = astrdata[1];
                                break;
                            case "shift+f4":
                                this.task4.Enabled = true;
                                this.task4.Visible = true;
                                this.task4.Text = "4) " + strline;
                                taskfiles[3] = astrdata[1];
                                break;
                            case "shift+f5":
                                this.task5.Enabled = true;
                                this.task5.Visible = true;
                                this.task5.Text = "5) " + strline;
                                taskfiles[4] = astrdata[1];
                                break;
                            case "shift+f6":
                                this.task6.Enabled = true;
                                this.task6.Visible = true;
                                this.task6.Text = "6) " + strline;
                                taskfiles[5] = astrdata[1];
                                break;
                            case "shift+f7":
                                this.task7.Enabled = true;
                                this.task7.Visible = true;
                                this.task7.Text = "7) " + strline;
                                taskfiles[6] = astrdata[1];
                                break;
                            case "shift+f8":
                                this.task8.Enabled = true;
                                this.task8.Visible = true;
                                this.task8.Text = "8) " + strline;
                                taskfiles[7] = astrdata[1];
                                break;
                            case "shift+f9":
                                this.task9.Enabled = true;
                                this.task9.Visible = true;
                                this.task9.Text = "9) " + strline;
                                taskfiles[8] = astrdata[1];
                                break;
                            case "shift+f10":
                                this.task10.Enabled = true;
                                this.task10.Visible = true;
                                this.task10.Text = "10) " + strline;
                                taskfiles[9] = astrdata[1];
                                break;
                            // The Shift+Control keys continue the numbering: Shift+Control+F1 is
                            // slot 11 at index 10, up to Shift+Control+F10 at index 19.
                            case "shift+control+f1":
                                this.task11.Enabled = true;
                                this.task11.Visible = true;
                                this.task11.Text = "11) " + strline;
                                taskfiles[10] = astrdata[1];
                                break;
                            case "shift+control+f2":
                                this.task12.Enabled = true;
                                this.task12.Visible = true;
                                this.task12.Text = "12) " + strline;
                                taskfiles[11] = astrdata[1];
                                break;
                            case "shift+control+f3":
                                this.task13.Enabled = true;
                                this.task13.Visible = true;
                                this.task13.Text = "13) " + strline;
                                taskfiles[12] = astrdata[1];
                                break;
                            case "shift+control+f4":
                                this.task14.Enabled = true;
                                this.task14.Visible = true;
                                this.task14.Text = "14) " + strline;
                                taskfiles[13] = astrdata[1];
                                break;
                            case "shift+control+f5":
                                this.task15.Enabled = true;
                                this.task15.Visible = true;
                                this.task15.Text = "15) " + strline;
                                taskfiles[14] = astrdata[1];
                                break;
                            case "shift+control+f6":
                                this.task16.Enabled = true;
                                this.task16.Visible = true;
                                this.task16.Text = "16) " + strline;
                                taskfiles[15] = astrdata[1];
                                break;
                            case "shift+control+f7":
                                this.task17.Enabled = true;
                                this.task17.Visible = true;
                                this.task17.Text = "17) " + strline;
                                taskfiles[16] = astrdata[1];
                                break;
                            case "shift+control+f8":
                                this.task18.Enabled = true;
                                this.task18.Visible = true;
                                this.task18.Text = "18) " + strline;
                                taskfiles[17] = astrdata[1];
                                break;
                            case "shift+control+f9":
                                this.task19.Enabled = true;
                                this.task19.Visible = true;
                                this.task19.Text = "19) " + strline;
                                taskfiles[18] = astrdata[1];
                                break;
                            case "shift+control+f10":
                                this.task20.Enabled = true;
                                this.task20.Visible = true;
                                this.task20.Text = "20) " + strline;
                                taskfiles[19] = astrdata[1];
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            sread.Close();
            // Lets the rebuilt menus repaint before control returns.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Empties tasks_in_process before starting, then runs the task file held in the clicked
        /// item's Tag.
        /// </summary>
        private void tmenu_Click(System.Object sender, System.EventArgs e)
        {
            this.tasks_in_process.Clear();
            string strTask = (string)((ToolStripMenuItem)sender).Tag;
            RunTask(strTask);
        }

        /// <summary>
        /// Fills the ten constant-string menu items from _constant.txt. Each non-blank line is
        /// split on tabs into the string itself and a shortcut name from ctrl+f1 to ctrl+f10, which
        /// selects slots 1 to 10. Unlike the task slots, unclaimed items stay visible but disabled.
        /// Any exception is caught, the reader is closed, and items set before the failure keep
        /// their new text.
        /// </summary>
        public void SetConstantData()
        {
            StreamReader stread = null;

            try {
                if (File.Exists(cglobal.mglobal.TaskDataPath() + "_constant.txt")) {
                    stread = new StreamReader(cglobal.mglobal.TaskDataPath() + "_constant.txt", System.Text.Encoding.UTF8);
                    this.mnuConstant1.Text = "1) Undefined String";
                    this.mnuConstant1.Enabled = false;
                    this.mnuConstant2.Text = "2) Undefined String";
                    this.mnuConstant2.Enabled = false;
                    this.mnuConstant3.Text = "3) Undefined String";
                    this.mnuConstant3.Enabled = false;
                    this.mnuConstant4.Text = "4) Undefined String";
                    this.mnuConstant4.Enabled = false;
                    this.mnuConstant5.Text = "5) Undefined String";
                    this.mnuConstant5.Enabled = false;
                    this.mnuConstant6.Text = "6) Undefined String";
                    this.mnuConstant6.Enabled = false;
                    this.mnuConstant7.Text = "7) Undefined String";
                    this.mnuConstant7.Enabled = false;
                    this.mnuConstant8.Text = "8) Undefined String";
                    this.mnuConstant8.Enabled = false;
                    this.mnuConstant9.Text = "9) Undefined String";
                    this.mnuConstant9.Enabled = false;
                    this.mnuConstant10.Text = "10) Undefined String";
                    this.mnuConstant10.Enabled = false;

                    string strline = "";

                    while (stread.Peek() > -1) {
                        strline = stread.ReadLine();

                        if (strline.Trim().Length > 0) {
                            string[] strdata = strline.Split("\t".ToCharArray());

                            // Only the menu label is shortened. Example: a 20-character string
                            // shows as its first 13 characters plus "...", which makes 16
                            // characters.
                            if (strdata[0].Length > 15)
                                strline = strdata[0].Substring(0, 13) + "...";
                            else
                                strline = strdata[0];

                            if (strdata[1].Trim().Length > 0) {
                                // The match ignores case. A repeated shortcut makes the later line
                                // win, and an unrecognised one leaves the string without a slot.
                                switch (strdata[1].ToLower()) {
                                    case "ctrl+f1":
                                        this.mnuConstant1.Enabled = true;
                                        this.mnuConstant1.Text = "1) " + strline;
                                        // The stored value is the full, untruncated string from
                                        // the first field, not the shortened label.
                                        constantfiles[0] = strdata[0];
                                        break;
                                    case "ctrl+f2":
                                        this.mnuConstant2.Enabled = true;
                                        this.mnuConstant2.Text = "2) " + strline;
                                        constantfiles[1] = strdata[0];
                                        break;
                                    case "ctrl+f3":
                                        this.mnuConstant3.Enabled = true;
                                        this.mnuConstant3.Text = "3) " + strline;
                                        constantfiles[2] = strdata[0];
                                        break;
                                    case "ctrl+f4":
                                        this.mnuConstant4.Enabled = true;
                                        this.mnuConstant4.Text = "4) " + strline;
                                        constantfiles[3] = strdata[0];
                                        break;
                                    case "ctrl+f5":
                                        this.mnuConstant5.Enabled = true;
                                        this.mnuConstant5.Text = "5) " + strline;
                                        constantfiles[4] = strdata[0];
                                        break;
                                    case "ctrl+f6":
                                        this.mnuConstant6.Enabled = true;
                                        this.mnuConstant6.Text = "6) " + strline;
                                        constantfiles[5] = strdata[0];
                                        break;
                                    case "ctrl+f7":
                                        this.mnuConstant7.Enabled = true;
                                        this.mnuConstant7.Text = "7) " + strline;
                                        constantfiles[6] = strdata[0];
                                        break;
                                    case "ctrl+f8":
                                        this.mnuConstant8.Enabled = true;
                                        this.mnuConstant8.Text = "8) " + strline;
                                        constantfiles[7] = strdata[0];
                                        break;
                                    case "ctrl+f9":
                                        this.mnuConstant9.Enabled = true;
                                        this.mnuConstant9.Text = "9) " + strline;
                                        constantfiles[8] = strdata[0];
                                        break;
                                    case "ctrl+f10":
                                        this.mnuConstant10.Enabled = true;
                                        this.mnuConstant10.Text = "10) " + strline;
                                        constantfiles[9] = strdata[0];
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }


                    stread.Close();
                }
            } catch {
                if (stread != null)
                    stread.Close();
            }
        }

        /// <summary>
        /// Fills the ten macro menu items from _macros.txt. Each non-blank line is split on tabs
        /// into a display name, a macro file and a shortcut name from alt+f1 to alt+f10, which
        /// selects slots 1 to 10, and the macro file is stored in macrofiles at index slot minus
        /// one. As with constants, unclaimed items stay disabled, and any exception is caught after
        /// closing the reader.
        /// </summary>
        public void SetMacros()
        {
            StreamReader stread = null;

            try {
                if (File.Exists(cglobal.mglobal.TaskDataPath() + "_macros.txt")) {
                    stread = new StreamReader(cglobal.mglobal.TaskDataPath() + "_macros.txt", System.Text.Encoding.UTF8);
                    this.macro1.Text = "1) Undefined Macro";
                    this.macro1.Enabled = false;
                    this.macro2.Text = "2) Undefined Macro";
                    this.macro2.Enabled = false;
                    this.macro3.Text = "3) Undefined Macro";
                    this.macro3.Enabled = false;
                    this.macro4.Text = "4) Undefined Macro";
                    this.macro4.Enabled = false;
                    this.macro5.Text = "5) Undefined Macro";
                    this.macro5.Enabled = false;
                    this.macro6.Text = "6) Undefined Macro";
                    this.macro6.Enabled = false;
                    this.macro7.Text = "7) Undefined Macro";
                    this.macro7.Enabled = false;
                    this.macro8.Text = "8) Undefined Macro";
                    this.macro8.Enabled = false;
                    this.macro9.Text = "9) Undefined Macro";
                    this.macro9.Enabled = false;
                    this.macro10.Text = "10) Undefined Macro";
                    this.macro10.Enabled = false;
                    string strline = "";

                    while (stread.Peek() > -1) {
                        strline = stread.ReadLine();

                        if (strline.Trim().Length > 0) {
                            string[] strdata = strline.Split("\t".ToCharArray());

                            // Example: an 18-character name becomes its first 12 characters plus
                            // "...", which makes 15 characters. The shortened text replaces
                            // strdata[0] and is used only for the label.
                            if (strdata[0].Length > 15)
                                strdata[0] = strdata[0].Substring(0, 12) + "...";

                            if (strdata[2].Trim().Length > 0) {
                                switch (strdata[2].ToLower()) {
                                    case "alt+f1":
                                        this.macro1.Enabled = true;
                                        this.macro1.Text = "1) " + strdata[0];
                                        // The macro file from the second field is stored, not the
                                        // display name.
                                        macrofiles[0] = strdata[1];
                                        break;
                                    case "alt+f2":
                                        this.macro2.Enabled = true;
                                        this.macro2.Text = "2) " + strdata[0];
                                        macrofiles[1] = strdata[1];
                                        break;
                                    case "alt+f3":
                                        this.macro3.Enabled = true;
                                        this.macro3.Text = "3) " + strdata[0];
                                        macrofiles[2] = strdata[1];
                                        break;
                                    case "alt+f4":
                                        this.macro4.Enabled = true;
                                        this.macro4.Text = "4) " + strdata[0];
                                        macrofiles[3] = strdata[1];
                                        break;
                                    case "alt+f5":
                                        this.macro5.Enabled = true;
                                        this.macro5.Text = "5) " + strdata[0];
                                        macrofiles[4] = strdata[1];
                                        break;
                                    case "alt+f6":
                                        this.macro6.Enabled = true;
                                        this.macro6.Text = "6) " + strdata[0];
                                        macrofiles[5] = strdata[1];
                                        break;
                                    case "alt+f7":
                                        this.macro7.Enabled = true;
                                        this.macro7.Text = "7) " + strdata[0];
                                        macrofiles[6] = strdata[1];
                                        break;
                                    case "alt+f8":
                                        this.macro8.Enabled = true;
                                        this.macro8.Text = "8) " + strdata[0];
                                        macrofiles[7] = strdata[1];
                                        break;
                                    case "alt+f9":
                                        this.macro9.Enabled = true;
                                        this.macro9.Text = "9) " + strdata[0];
                                        macrofiles[8] = strdata[1];
                                        break;
                                    case "alt+f10":
                                        this.macro10.Enabled = true;
                                        this.macro10.Text = "10) " + strdata[0];
                                        macrofiles[9] = strdata[1];
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }

                    stread.Close();
                }
            } catch {
                if (stread!= null)
                    stread.Close();
            }
        }

        /// <summary>
        /// This parameterless overload forwards false to SetMenus(bool).
        /// </summary>
        internal void SetMenus()
        {
            SetMenus(false);
        }
        #endregion
        #region "Menu Edit"
        /// <summary>
        /// Restores the snapshot held in gTempSpecial, which mnuToolsSort_Click saves before it
        /// loads a sorted file. The paging tables and counters are reset so LoadFile rebuilds them
        /// from the snapshot. Afterwards gTempSpecial is cleared, so each snapshot can be undone
        /// only once.
        /// </summary>
        private void mnuEditSpecialUndo_Click(object sender, System.EventArgs e)
        {
            // Cleared first, so the reloaded snapshot does not start out marked as changed.
            this.txt_change = false;

            if (gTempSpecial.Length > 0 && File.Exists(gTempSpecial)) {
                // Any exception from clearing the paging collections is ignored, so the reload
                // still runs.
                try {
                    File_Positions.Clear();
                    Page_Table.Clear();
                } catch {

                }


                // Resets the record and page counters so no page numbering from the replaced
                // content remains.
                this.TotalRecords = 0;
                this.MaxPage = 0;
                this.CurrentPage = 0;

                LoadFile(gTempSpecial, false, false, true);

                // If a working copy exists, it is deleted and the snapshot file takes its place as
                // gModFile. Otherwise the snapshot has no further use and is deleted.
                if (gModFile.Length > 0 && File.Exists(gModFile)) {
                    File.Delete(gModFile);
                    gModFile = gTempSpecial;
                } else {
                    File.Delete(gTempSpecial);
                }

                gTempSpecial = "";
                SetMenus();
                // Writes a "Special Undo" entry to the log through logfilehandle.
                mglobal.LogString(logfilehandle, "-1", "", "", "Special Undo");
            }
        }

        /// <summary>
        /// Builds the field report from a temp copy of the editor text. Lines are read in mnemonic
        /// form, where characters 1 to 3 after the leading "=" are the tag. ht1 counts every
        /// occurrence of a tag in the file, ht2 counts tags within the current record, and ht3
        /// counts how many records contain each tag. A record ends at a blank line or at the end of
        /// the file.
        /// </summary>
        private void mnuReportsField_Click(object sender, System.EventArgs e)
        {
            string strFields1 = "";
            Hashtable ht1 = new Hashtable();
            Hashtable ht3 = new Hashtable();
            Hashtable ht2 = new Hashtable();
            int records = -1;

            Field_Count schosenform = new Field_Count(this);

            string InputPath = "";
            InputPath = cglobal.mglobal.GenerateTempFile();
            SaveFile(InputPath, false, false);

            StreamReader sread = default(StreamReader);
            sread = new StreamReader(InputPath, System.Text.Encoding.UTF8);
            string strline = "";

            while (sread.Peek() > -1) {
                strline = sread.ReadLine();

                if (strline.Trim().Length != 0 || strline.Trim().Length != 0 && sread.Peek() == -1) {
                    // The leader is counted under tag 000, whether it is written as "=LDR" or
                    // "=000", and in any letter case.
                    if (strline.Substring(0, 4).ToLower() == "=ldr" | strline.Substring(0, 4).ToLower() == "=000")
                        strline = "=000" + strline.Substring(4);

                    //count the occurrences of each field that occurred
                    if (((object)ht1[strline.Substring(1, 3)] == null)) {
                        ht1.Add(strline.Substring(1, 3), 1);
                        ht2.Add(strline.Substring(1, 3), 1);
                    } else {
                        ht1[strline.Substring(1, 3)] = Convert.ToInt32(ht1[strline.Substring(1, 3)]) + 1;
                        if (((object)ht2[strline.Substring(1, 3)] == null)) {
                            ht2.Add(strline.Substring(1, 3), 1);
                        } else {
                            ht2[strline.Substring(1, 3)] = Convert.ToInt32(ht2[strline.Substring(1, 3)]) + 1;
                        }
                    }
                }

                // Closes a record at a blank line, or at the last line once it has been counted.
                // The ht2.Count check means a run of blank lines closes only one record.
                if (strline.Trim().Length == 0 && ht2.Count > 0 || (sread.Peek() == -1 && ht2.Count > 0)) {
                    //At this point, for each field found on this MARC record in the HT2 hash table,
                    //we'll add or increment the record counter
                    foreach (DictionaryEntry de in ht2) {
                        // Each tag present in the finished record adds 1 to ht3, however often it
                        // occurred in that record.
                        if ((de.Value != null) && Convert.ToInt32(de.Value) > 0) {
                            if (((object)ht3[de.Key.ToString()] == null)) {
                                ht3.Add(de.Key.ToString(), 1);
                            } else {
                                ht3[de.Key.ToString()] = Convert.ToInt32(ht3[de.Key.ToString()]) + 1;
                            }
                        }
                    }

                    // Cleared so the next record starts its per-record counts from zero.
                    ht2.Clear();
                    records += 1;
                }
            }

            foreach (DictionaryEntry de in ht1) {
                if ((de.Value != null) && Convert.ToInt32(de.Value) > 0) {
                    // The per-field message comes from the dictionary, and the "Found in" suffix
                    // is appended in English. Example: one record with two 650 lines and another
                    // with one give "Field 650: 3 occurrences.  Found in 2 records."
                    strFields1 = cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/field_occur", "Field {field_num}: {record_number} occurrences.");
                    strFields1 = strFields1.Replace("{field_num}", de.Key.ToString()).Replace("{record_number}", de.Value.ToString());

                    if (ht3[de.Key.ToString()] != null)
                        strFields1 = strFields1 + "  Found in " + ht3[de.Key.ToString()].ToString() + " records.";

                    strline = strFields1;
                    schosenform.lst_count.Items.Add(strline);
                }
            }

            // Sorting the list box orders the lines by their text, so with the default message
            // they appear in tag order.
            schosenform.lst_count.Sorted = true;
            sread.Close();
            // The temp copy is deleted once the reader is closed, because the report needs only
            // the counts.
            File.Delete(InputPath);

            // The report window is owned by the editor and shown modelessly, so the editor stays
            // usable.
            schosenform.Owner = this;
            schosenform.Show();
        }

        /// <summary>
        /// Sorts fields with the meedit60 engine, using two boolean settings from the "sorting"
        /// section. The current text is saved to a temp file, and the engine writes a sorted file
        /// whose path it returns. On success the sorted file is loaded, the unsorted temp file is
        /// kept as the special-undo snapshot, and the sorted file becomes the working copy in
        /// gModFile.
        /// </summary>
        private void mnuToolsSort_Click(object sender, System.EventArgs e)
        {
            meedit60.meedit60 oengine = new meedit60.meedit60();


            string InputPath = "";
            string OutputPath = "";

            string strTemp = "";
            bool f880sort = false;
            bool f880sortinfile = false;

            cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "sorting", "f880sort", "1", ref strTemp);

            // A missing or non-numeric setting falls back to "1", so Convert.ToInt32 below does
            // not fail on text.
            if (mglobal.IsNumeric(strTemp) == false)
                strTemp = "1";

            // Any non-zero number counts as true. Example: "0" gives false, and "1" or "2" give
            // true.
            f880sort = Convert.ToBoolean(Convert.ToInt32(strTemp));

            cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "sorting", "f880sortinfile", "1", ref strTemp);

            if (mglobal.IsNumeric(strTemp) == false)
                strTemp = "1";

            f880sortinfile = Convert.ToBoolean(Convert.ToInt32(strTemp));

            // The engine is told the editor's encoding before it reads the temp file.
            oengine.FileEncoding = pEncoding;
            InputPath = cglobal.mglobal.GenerateTempFile();
            SaveFile(InputPath, false, false);

            // The status bar text is saved, replaced by a progress message while SortFields runs,
            // and then restored. DoEvents makes each change paint.
            string OldText = SBar1.Text;
            SBar1.Text = "Sorting file data....";
            System.Windows.Forms.Application.DoEvents();
            OutputPath = oengine.SortFields(ref InputPath, f880sort, f880sortinfile);
            this.SBar1.Text = OldText;
            System.Windows.Forms.Application.DoEvents();

            // An empty result means no sorted file was produced, and the loaded content stays as
            // it was.
            if (OutputPath.Length > 0) {
                LoadFile(OutputPath, false, false, true);

                // The unsorted temp file is kept as the snapshot that mnuEditSpecialUndo_Click
                // reloads.
                gTempSpecial = InputPath;

                // In both branches the previous working copy is deleted and replaced by the sorted
                // output.
                if (!IsPreview || LoadOverride) {
                    if (gModFile != "" && File.Exists(gModFile))
                        File.Delete(gModFile);

                    gModFile = OutputPath;
                } else {
                    if (gModFile != "" && File.Exists(gModFile))
                        File.Delete(gModFile);

                    gModFile = OutputPath;
                }

                SetMenus(false);
                cglobal.mglobal.RaiseMessage("File has been sorted.");
            }
        }

        /// <summary>
        /// Each batch-edit command opens a new frmBatchEdit window owned by the editor and shows
        /// the matching panel. Show comes before Focus because a control can only receive focus
        /// once its form is visible.
        /// </summary>
        private void mnuToolsSwap_Click(object sender, System.EventArgs e)
        {
            frmBatchEdit chosenform = new frmBatchEdit(this);
            chosenform.Owner = this;
            chosenform.Show();
            chosenform.SetPanelVisible(chosenform.P_I_Swap);
            chosenform.cmd_Swap_Orig_Field.Focus();
        }

        private void mnuToolsSubfield_Click(object sender, System.EventArgs e)
        {
            frmBatchEdit chosenform = new frmBatchEdit(this);
            chosenform.Owner = this;
            chosenform.Show();
            chosenform.SetPanelVisible(chosenform.PSubfield);
            // The subfield panel is also brought to the front of the window's z-order after being
            // made visible.
            chosenform.PSubfield.BringToFront();
            chosenform.cmd_Sub_Field.Focus();
        }

        private void mnuToolsIndicator_Click(object sender, System.EventArgs e)
        {
            frmBatchEdit chosenform = new frmBatchEdit(this);
            chosenform.Owner = this;
            chosenform.Show();
            chosenform.SetPanelVisible(chosenform.PIndicator);
            chosenform.cmd_Ind_Field.Focus();
        }

        private void mnuToolsAdd_Click(object sender, System.EventArgs e)
        {
            frmBatchEdit chosenform = new frmBatchEdit(this);
            chosenform.Owner = this;
            chosenform.Show();
            chosenform.SetPanelVisible(chosenform.PAddDelete);
            chosenform.cmd_A_Field.Focus();
        }

        /// <summary>
        /// A new FindReplace window opens on its replace page. It is not stored in gFindReplace, so
        /// the Find command does not reuse it.
        /// </summary>
        private void mnuEditReplace_Click(object sender, System.EventArgs e)
        {
            FindReplace chosenform = new FindReplace(this);
            chosenform.cmdReplaceNav_Click(sender, new System.EventArgs());
            chosenform.Owner = this;

            // The replace button is disabled while in preview or while a working copy exists in
            // gModFile.
            if ((IsPreview || gModFile.Length > 0))
                chosenform.cmd_R_Replace.Enabled = false;

            chosenform.Show();
        }

        /// <summary>
        /// Holds the single Find window that mnuEditFind_Click creates and later reuses.
        /// </summary>
        public FindReplace gFindReplace {
            get { return pFindReplace; }
            set { pFindReplace = value; }
        }

        /// <summary>
        /// The first call creates the Find window, stores it in gFindReplace, opens its find page
        /// and shows it. Later calls do not show the window again: they repeat its current action,
        /// running replace when the window is on its Replace page and find otherwise.
        /// </summary>
        private void mnuEditFind_Click(object sender, System.EventArgs e)
        {
            FindReplace chosenform = null;

            if (gFindReplace == null) {
                //show form and set page
                chosenform = new FindReplace(this);
                gFindReplace = chosenform;
            } else {
                chosenform = gFindReplace;

                if (chosenform.whichForm == FindReplace.Visible_Form.Replace) {
                    chosenform.cmd_R_Replace_Click(sender, new System.EventArgs());
                } else {
                    chosenform.cmdFFind_Click(sender, new System.EventArgs());
                }
                return;
            }

            // Only a newly created window reaches this point. It is switched to its find page
            // before it is given an owner and shown.
            chosenform.cmdNav_Find_Click(sender, new System.EventArgs());
            chosenform.Owner = this;

            chosenform.Show();
        }
        #endregion
        #region "Menu File"
        /// <summary>
        /// _showMain is set before Close, so code that runs while the form closes sees the request
        /// to show the main window.
        /// </summary>
        private void mnuFileMain_Click(object sender, EventArgs e)
        {
            _showMain = true;
            Close();
        }
        #endregion
	}
}
