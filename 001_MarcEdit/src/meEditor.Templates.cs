/*
 * Runs several commands of the editor form: building a MARC file from the editor's text with the
 * MARC engine, starting a new record from a template, filling the Shift, Ctrl and Alt function-key
 * menus from tab-separated list files, undoing a special edit from a saved snapshot, and counting
 * field tags. The compile and field-count commands first write the editor content to a temp file
 * and then process that file, so edits that have not been saved are included. The three list
 * loaders read files under TaskDataPath(false) and reset their numbered menu slots before reading.
 * They then store each assigned entry in taskfiles, constantfiles or macrofiles at the index that
 * matches the slot. The undo command resets the paging state before reloading, so LoadFile
 * rebuilds it from the snapshot.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace MarcEdit
{
    public partial class meEditor : System.Windows.Forms.Form, Interfaces.IHost
    {
        #region Meditor - Documents
        #region Compile Methods

        /// <summary>
        /// Both branches follow the same steps: save the editor text to a temp file, choose a
        /// default save type from settings, ask for an output path, and call ReadMnemonic with
        /// arguments chosen by the save type. The result is either an error window or a status-bar
        /// message with the record count and elapsed seconds.
        /// </summary>
        private void mnuFileCompile_Click(object sender, System.EventArgs e)
        {
            string lInput = "";
            string lTemp = "";
            string lOutput = "";
            string tMsg = "";
            // A zero-length Loaded_File takes this branch and saves through the three-argument
            // SaveFile. A loaded file takes the else branch, which uses the five-argument
            // overload.
            if (Loaded_File.Length == 0)
            {
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref lTemp);
                // GenerateTempFile supplies the path the engine will read. An empty result skips
                // the whole compile, and the File.Exists check at the end then finds nothing to
                // delete.
                lTemp = cglobal.mglobal.GenerateTempFile("");
                if (lTemp.Length != 0)
                {
                    // The content is written to the temp path first, so the engine compiles what
                    // is on screen, including unsaved edits.
                    this.SaveFile(lTemp, false, false);
                    // txt_change is set to true after this save because the temp-file write is not
                    // a save of the user's document.
                    txt_change = true;
                    // The default type is 0 unless a setting forces another.
                    // "marceditoralwayssaveutf8" = "1" gives 3. Otherwise
                    // "marceditoralwayssavemarc8" = "1" gives 2. When both settings are "1", UTF-8
                    // wins because it is checked first.
                    int tSaveType = 0;
                    string lStr = "";
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssaveutf8", "0", ref lStr);
                    if (lStr == "1") tSaveType = 3;
                    else
                    {
                        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssavemarc8", "0", ref lStr);
                        if (lStr == "1") tSaveType = 2;
                    }
                    // tSaveType goes in as an argument and comes back through the out parameter.
                    // The switch below therefore uses the type the dialog returns, not only the
                    // one read from settings.
                    lOutput = cglobal.mglobal.SaveFile(lInput, "MARC Files (*.mrc)|*.mrc|MARC-8 MARC File (*.mrc)|*.mrc|UTF-8 MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*", "*.mrc", tSaveType, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"), "", out tSaveType);

                    // An empty path means no output file was chosen, and the command ends without
                    // running the engine.
                    if (lOutput.Length == 0)
                    {
                        return;
                    }
                    // Each compile gets its own engine instance. Its MARCEngine_LastError is read
                    // below when tNum reports an error.
                    mengine60.mengine60 mCompile = cglobal.mglobal.CreateMARCEngine();
                    int tRecs = 0;
                    int tNum = 0;

                    DateTime StartTime = new DateTime();
                    DateTime EndTime = new DateTime();
                    TimeSpan X = new TimeSpan();

                    // The start time is taken after the temp save and the dialog, so the seconds
                    // reported cover only the engine call.
                    StartTime = System.DateTime.Now;
                    // Types 0, 1 and any unlisted value call ReadMnemonic with no extra argument.
                    // Types 2 and 3 pass an extra numeric argument to the engine.
                    switch (tSaveType)
                    {
                        case 0:
                        case 1:
                            //load file and compile						
                            tRecs = mCompile.ReadMnemonic(ref lTemp, ref lOutput, out tNum);
                            break;
                        case 2:
                            //load file and compile
                            tRecs = mCompile.ReadMnemonic(ref lTemp, ref lOutput, out tNum, 3);
                            break;
                        case 3:
                            //must verify against actual codepage.  If it is UTF-8 it is fine.  Otherwise, we need to do conversion
                            if (this.pEncoding.CodePage != CP_UTF8)
                            {
                                // ConvertCustomEncodingEx returns a path that replaces lTemp, so
                                // ReadMnemonic reads the converted copy. It is then called with a
                                // different extra argument than in the UTF-8 case.
                                lTemp = mCompile.ConvertCustomEncodingEx(ref lTemp, this.pEncoding.CodePage, 1);
                                tRecs = mCompile.ReadMnemonic(ref lTemp, ref lOutput, out tNum, 5);
                            }
                            else
                                tRecs = mCompile.ReadMnemonic(ref lTemp, ref lOutput, out tNum, 2);
                            break;
                        default:
                            tRecs = mCompile.ReadMnemonic(ref lTemp, ref lOutput, out tNum);
                            break;
                    }

                    // tNum comes back from ReadMnemonic through its out parameter. Any positive
                    // value shows the number and the engine's last error in a results window and
                    // returns before the status bar is updated.
                    if (tNum > 0)
                    {
                        frmResults res = new frmResults();
                        res.LoadString("Error Number: " + tNum.ToString() + System.Environment.NewLine + System.Environment.NewLine + mCompile.MARCEngine_LastError);
                        res.Show();
                        return;
                    }

                    // Elapsed time is shown with six decimals through the "0.000000" format; for
                    // example, a run of 1.5 seconds shows as 1.500000.
                    EndTime = System.DateTime.Now;
                    X = EndTime.Subtract(StartTime);

                    // The English sentence is passed as the default text for the
                    // frmTools/txt_Results_Success entry. Its {recs_processed} and {nnn} tokens
                    // are then filled, so a dictionary entry that uses those tokens shows the same
                    // two numbers.
                    tMsg = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Success", tRecs.ToString() + " records processed in " + X.TotalSeconds.ToString("0.000000") + " seconds.");
                    tMsg = tMsg.Replace("{recs_processed}", tRecs.ToString());
                    tMsg = tMsg.Replace("{nnn}", X.TotalSeconds.ToString("0.000000"));
                    SBar1.Text = tMsg;
                }

                // File.Exists guards the case where GenerateTempFile returned an empty path and no
                // temp file was written.
                if (File.Exists(lTemp)) File.Delete(lTemp);

            }
            else
            {
                // A loaded file is not compiled directly. Its current editor content is saved to a
                // fresh temp path with the five-argument SaveFile, so on-screen changes are
                // compiled too.
                string tempfile = cglobal.mglobal.GenerateTempFile("");
                if(Loaded_File.ToLower().EndsWith("xml"))
                {
                    tempfile = cglobal.mglobal.GenerateTempFile("");

                }
                this.SaveFile(tempfile, false, false, true, false);
                // Same default rule as the other branch: the UTF-8 setting gives 3, otherwise the
                // MARC-8 setting gives 2, otherwise 0.
                int tSaveType = 0;
                string lStr = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssaveutf8", "0", ref lStr);
                if (lStr == "1") tSaveType = 3;
                else
                {
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssavemarc8", "0", ref lStr);
                    if (lStr == "1") tSaveType = 2;
                }
                // As above, the out parameter overwrites tSaveType with the dialog's result before
                // the switch.
                lOutput = cglobal.mglobal.SaveFile(lInput, "MARC Files (*.mrc)|*.mrc|MARC-8 MARC File (*.mrc)|*.mrc|UTF-8 MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*", "*.mrc", tSaveType, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"), "", out tSaveType);

                if (lOutput.Length == 0)
                {
                    return;
                }
                mengine60.mengine60 mCompile = cglobal.mglobal.CreateMARCEngine();
                int tRecs = 0;
                int tNum = 0;

                DateTime StartTime = new DateTime();
                DateTime EndTime = new DateTime();
                TimeSpan X = new TimeSpan();

                StartTime = System.DateTime.Now;

                // Same dispatch as the first branch, applied to tempfile instead of lTemp.
                switch (tSaveType)
                {
                    case 0:
                    case 1:
                        //load file and compile	
                        tRecs = mCompile.ReadMnemonic(ref tempfile, ref lOutput, out tNum);
                        break;
                    case 2:
                        //load file and compile
                        tRecs = mCompile.ReadMnemonic(ref tempfile, ref lOutput, out tNum, 3);
                        break;
                    case 3:
                        //must verify against actual codepage.  If it is UTF-8 it is fine.  Otherwise, we need to do conversion
                        if (this.pEncoding.CodePage != CP_UTF8)
                        {
                            // When the editor encoding is not UTF-8, tempfile is reassigned to the
                            // converted copy that ConvertCustomEncodingEx returns, before
                            // ReadMnemonic reads it.
                            tempfile = mCompile.ConvertCustomEncodingEx(ref tempfile, this.pEncoding.CodePage, 1);
                            tRecs = mCompile.ReadMnemonic(ref tempfile, ref lOutput, out tNum, 5);
                        }
                        else
                            tRecs = mCompile.ReadMnemonic(ref tempfile, ref lOutput, out tNum, 2);
                        break;
                    default:
                        tRecs = mCompile.ReadMnemonic(ref tempfile, ref lOutput, out tNum);
                        break;
                }
                

                // In this branch the error text comes from the dictionary entry
                // frmTools/txt_Results_Error. Its {error_number} token is replaced, so error 4
                // shows as 4 in whatever wording the entry uses.
                if (tNum > 0)
                {
                    tMsg = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + tNum.ToString());
                    tMsg = tMsg.Replace("{error_number}", tNum.ToString());

                    frmResults res = new frmResults();
                    res.LoadString(tMsg + System.Environment.NewLine + System.Environment.NewLine + mCompile.MARCEngine_LastError);
                    res.Show();
                    return;
                }

                EndTime = System.DateTime.Now;
                X = EndTime.Subtract(StartTime);

                // Success text is built the same way as in the first branch, with record count and
                // seconds filled into the tokens.
                tMsg = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Success", tRecs.ToString() + " records processed in " + X.TotalSeconds.ToString("0.000000") + " seconds.");
                tMsg = tMsg.Replace("{recs_processed}", tRecs.ToString());
                tMsg = tMsg.Replace("{nnn}", X.TotalSeconds.ToString("0.000000"));
                SBar1.Text = tMsg;
            }

        }
        #endregion

        #region New File Methods

        /// <summary>
        /// Uses the template path stored in the "template" setting and falls back to normal.mot
        /// under UserDataPath() + "template" when that path does not exist.
        /// </summary>
        private void mnuFileNewDefault_Click(object sender, System.EventArgs e)
        {
            string tmp_str = "";
            // The same default path is passed as the setting's default, so an unset setting also
            // yields normal.mot.
            tmp_str = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "normal.mot";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "template", tmp_str, ref tmp_str);
            // A stored path to a file that no longer exists is replaced by the default. This check
            // is made only here, not in the fixed-template handlers below.
            if (File.Exists(tmp_str) == false)
            {
                tmp_str = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "normal.mot";
            }
            this.LoadTemplate(tmp_str);
        }

        /// <summary>
        /// Each of these handlers joins UserDataPath(), "template", mglobal.gslash and a fixed .mot
        /// name, then passes the result to LoadTemplate without checking that the file exists.
        /// </summary>
        private void mnuFileNewBook_Click(object sender, System.EventArgs e)
        {
            string tmp_str = "";
            tmp_str = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "books.mot";
            this.LoadTemplate(tmp_str);
        }

        private void mnuFileNewSerial_Click(object sender, System.EventArgs e)
        {
            string tmp_str = "";
            tmp_str = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "serials.mot";
            this.LoadTemplate(tmp_str);
        }
        private void mnuFileVisualMat_Click(object sender, System.EventArgs e)
        {
            string tmp_str = "";
            tmp_str = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "visual_mat.mot";
            this.LoadTemplate(tmp_str);
        }
        private void mnuFileNewMap_Click(object sender, System.EventArgs e)
        {
            string tmp_str = "";
            tmp_str = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "maps.mot";
            this.LoadTemplate(tmp_str);
        }

        private void mnuFileNewSound_Click(object sender, System.EventArgs e)
        {
            string tmp_str = "";
            tmp_str = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "sound_rec.mot";
            this.LoadTemplate(tmp_str);
        }

        private void mnuFileNewScore_Click(object sender, System.EventArgs e)
        {
            string tmp_str = "";
            tmp_str = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "scores.mot";
            this.LoadTemplate(tmp_str);
        }

        private void mnuFileNewER_Click(object sender, System.EventArgs e)
        {
            string tmp_str = "";
            tmp_str = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "electronic_resources.mot";
            this.LoadTemplate(tmp_str);
        }

        private void mnuFileNewMix_Click(object sender, System.EventArgs e)
        {
            string tmp_str = "";
            tmp_str = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "mixed_mat.mot";
            this.LoadTemplate(tmp_str);
        }


        /// <summary>
        /// The c* handlers forward to the matching mnuFileNew* handler with the same sender and
        /// arguments, so both controls load the same template.
        /// </summary>
        private void cBook_Click(object sender, System.EventArgs e)
        {
            this.mnuFileNewBook_Click(sender, e);
        }

        private void cSerial_Click(object sender, System.EventArgs e)
        {
            this.mnuFileNewSerial_Click(sender, e);
        }

        private void cVisualMat_Click(object sender, EventArgs e)
        {
            this.mnuFileVisualMat_Click(sender, e);
        }

        private void cMaps_Click(object sender, System.EventArgs e)
        {
            this.mnuFileNewMap_Click(sender, e);
        }

        private void cSoundRec_Click(object sender, System.EventArgs e)
        {
            this.mnuFileNewSound_Click(sender, e);
        }

        private void cScore_Click(object sender, System.EventArgs e)
        {
            this.mnuFileNewScore_Click(sender, e);
        }

        private void cElectMat_Click(object sender, System.EventArgs e)
        {
            this.mnuFileNewER_Click(sender, e);
        }

        private void cMixedMat_Click(object sender, System.EventArgs e)
        {
            this.mnuFileNewMix_Click(sender, e);
        }

        #endregion

        #endregion

        #region Meditor - Menu && Commands

        #region MDITask Loader Files
        /// <summary>
        /// Each non-blank line of _tasks.txt is split on tabs into name, task path and shortcut,
        /// and the name may carry a "category|" prefix. Every line becomes a clickable item under
        /// mnuDefTask, grouped into category submenus. A shortcut among the twenty Shift and
        /// Shift+Control F-keys also fills a numbered slot and a taskfiles entry. Any exception,
        /// for example a line with fewer than three tab fields, ends the rebuild at that line
        /// without a message.
        /// </summary>
        public void SetTaskData()
        {
            try
            {
                List<string> categories = new List<string>();
                // Without the list file the method returns before any reset, so the menus keep
                // what they already showed.
                if (!File.Exists(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt"))
                    return;
                StreamReader strm = new StreamReader(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt", Encoding.UTF8);

                // All twenty slots are reset to a hidden "Undefined Task" first, so a shortcut
                // removed from the file disappears from the menu on the next rebuild.
                task1.Text = "1) Undefined Task";
                task1.Enabled = false;
                task1.Visible = false;

                task2.Text = "2) Undefined Task";
                task2.Enabled = false;
                task2.Visible = false;

                task3.Text = "3) Undefined Task";
                task3.Enabled = false;
                task3.Visible = false;

                task4.Text = "4) Undefined Task";
                task4.Enabled = false;
                task4.Visible = false;

                task5.Text = "5) Undefined Task";
                task5.Enabled = false;
                task5.Visible = false;

                task6.Text = "6) Undefined Task";
                task6.Enabled = false;
                task6.Visible = false;

                task7.Text = "7) Undefined Task";
                task7.Enabled = false;
                task7.Visible = false;

                task8.Text = "8) Undefined Task";
                task8.Enabled = false;
                task8.Visible = false;

                task9.Text = "9) Undefined Task";
                task9.Enabled = false;
                task9.Visible = false;

                task10.Text = "10) Undefined Task";
                task10.Enabled = false;
                task10.Visible = false;

                task11.Text = "11) Undefined Task";
                task11.Enabled = false;
                task11.Visible = false;

                task12.Text = "12) Undefined Task";
                task12.Enabled = false;
                task12.Visible = false;

                task13.Text = "13) Undefined Task";
                task13.Enabled = false;
                task13.Visible = false;

                task14.Text = "14) Undefined Task";
                task14.Enabled = false;
                task14.Visible = false;

                task15.Text = "15) Undefined Task";
                task15.Enabled = false;
                task15.Visible = false;

                task16.Text = "16) Undefined Task";
                task16.Enabled = false;
                task16.Visible = false;

                task17.Text = "17) Undefined Task";
                task17.Enabled = false;
                task17.Visible = false;

                task18.Text = "18) Undefined Task";
                task18.Enabled = false;
                task18.Visible = false;

                task19.Text = "19) Undefined Task";
                task19.Enabled = false;
                task19.Visible = false;

                task20.Text = "20) Undefined Task";
                task20.Enabled = false;
                task20.Visible = false;

                // mnuDefTask is emptied and taken out of mnuToolsAssignedTasks at index 0, then
                // put back at index 0 after reading. This relies on it being the first item there.
                mnuDefTask.DropDownItems.Clear();
                ToolStripMenuItem tm = (ToolStripMenuItem)mnuDefTask;

                mnuToolsAssignedTasks.DropDownItems.RemoveAt(0);

                string s = "";
                while (strm.Peek() > -1)
                {
                    string[] item;
                    string category = "";
                    s = strm.ReadLine();
                    // Lines that are empty or only whitespace are skipped.
                    if (s.Trim().Length > 0)
                    {
                        item = s.Split("\t".ToCharArray());
                        // A "|" splits the name into category and display name. For example,
                        // "Cleanup|Fix 245" gives category "Cleanup" and name "Fix 245". Only the
                        // text before the first "|" and the text between the first and second "|"
                        // are used.
                        if (item[0].IndexOf("|") > -1)
                        {
                            category = item[0].Split("|".ToCharArray())[0];
                            item[0] = item[0].Split("|".ToCharArray())[1];
                        }
                        // Names longer than 45 characters become their first 42 plus "...", 45 in
                        // all. s holds this display name and is reused for the numbered slot text
                        // below.
                        if (item[0].Length > 45)
                            s = item[0].Substring(0, 42) + "...";
                        else
                            s = item[0];

                        ToolStripMenuItem newItem = new ToolStripMenuItem();
                        newItem.Text = s;
                        // The Tag holds the task path from the second field, which tmenu_Click
                        // reads back to run the task.
                        newItem.Tag = item[1];
                        newItem.Visible = true;
                        newItem.Click += new System.EventHandler(tmenu_Click);

                        // Items without a category are appended in file order. A category gets one
                        // submenu, created the first time the category appears and placed by
                        // GetInsertIndex.
                        if (String.IsNullOrEmpty(category))
                        {
                            tm.DropDownItems.Add(newItem);
                        }
                        else
                        {
                            // categories records which category submenus this rebuild has already
                            // created. Later lines of the same category go into the existing
                            // submenu, found by Name through GetMenuIndex.
                            if (!categories.Contains(category))
                            {
                                categories.Add(category);
                                ToolStripMenuItem cat =  new ToolStripMenuItem();
                                cat.Text = category;
                                cat.Name = category;
                                cat.DropDownItems.Add(newItem);
                                // GetInsertIndex returns -1 when it finds no place, and the
                                // submenu is then appended at the end.
                                int insert_pos = this.GetInsertIndex(this.mnuDefTask, category);
                                if (insert_pos == -1)
                                    tm.DropDownItems.Add(cat);
                                else
                                    tm.DropDownItems.Insert(insert_pos, cat);
                            }
                            else
                            {
                                ToolStripMenuItem cat = new ToolStripMenuItem();
                                cat.Text = category;
                                cat.Name = category;
                                int index = this.GetMenuIndex(tm, category);
                                if (index > -1)
                                {
                                    ((ToolStripMenuItem)tm.DropDownItems[index]).DropDownItems.Add(newItem);
                                }
                            }
                        }

                        // The third field is the shortcut, matched without regard to case through
                        // ToLower. An unrecognised shortcut leaves the entry only in the task
                        // menu, with no numbered slot.
                        if (item[2].Trim().Length > 0)
                        {
                            switch (item[2].ToLower())
                            {
                                // Shift+F1 to Shift+F10 fill slots 1 to 10 and taskfiles[0] to
                                // [9]. Shift+Control+F1 to F10 fill slots 11 to 20 and
                                // taskfiles[10] to [19]. When two lines name the same shortcut,
                                // the later line wins.
                                case "shift+f1":
                                    task1.Enabled = true;
                                    task1.Visible = true;
                                    task1.Text = "1) " + s;
                                    taskfiles[0] = item[1];
                                    break;
                                case "shift+f2":
                                    task2.Enabled = true;
                                    task2.Visible = true;
                                    task2.Text = "2) " + s;
                                    taskfiles[1] = item[1];
                                    break;
                                case "shift+f3":
                                    task3.Enabled = true;
                                    task3.Visible = true;
                                    task3.Text = "3) " + s;
                                    taskfiles[2] = item[1];
                                    break;
                                case "shift+f4":
                                    task4.Enabled = true;
                                    task4.Visible = true;
                                    task4.Text = "4) " + s;
                                    taskfiles[3] = item[1];
                                    break;
                                case "shift+f5":
                                    task5.Enabled = true;
                                    task5.Visible = true;
                                    task5.Text = "5) " + s;
                                    taskfiles[4] = item[1];
                                    break;
                                case "shift+f6":
                                    task6.Enabled = true;
                                    task6.Visible = true;
                                    task6.Text = "6) " + s;
                                    taskfiles[5] = item[1];
                                    break;
                                case "shift+f7":
                                    task7.Enabled = true;
                                    task7.Visible = true;
                                    task7.Text = "7) " + s;
                                    taskfiles[6] = item[1];
                                    break;
                                case "shift+f8":
                                    task8.Enabled = true;
                                    task8.Visible = true;
                                    task8.Text = "8) " + s;
                                    taskfiles[7] = item[1];
                                    break;
                                case "shift+f9":
                                    task9.Enabled = true;
                                    task9.Visible = true;
                                    task9.Text = "9) " + s;
                                    taskfiles[8] = item[1];
                                    break;
                                case "shift+f10":
                                    task10.Enabled = true;
                                    task10.Visible = true;
                                    task10.Text = "10) " + s;
                                    taskfiles[9] = item[1];
                                    break;
                                case "shift+control+f1":
                                    task11.Enabled = true;
                                    task11.Visible = true;
                                    task11.Text = "11) " + s;
                                    taskfiles[10] = item[1];
                                    break;
                                case "shift+control+f2":
                                    task12.Enabled = true;
                                    task12.Visible = true;
                                    task12.Text = "12) " + s;
                                    taskfiles[11] = item[1];
                                    break;
                                case "shift+control+f3":
                                    task13.Enabled = true;
                                    task13.Visible = true;
                                    task13.Text = "13) " + s;
                                    taskfiles[12] = item[1];
                                    break;
                                case "shift+control+f4":
                                    task14.Enabled = true;
                                    task14.Visible = true;
                                    task14.Text = "14) " + s;
                                    taskfiles[13] = item[1];
                                    break;
                                case "shift+control+f5":
                                    task15.Enabled = true;
                                    task15.Visible = true;
                                    task15.Text = "15) " + s;
                                    taskfiles[14] = item[1];
                                    break;
                                case "shift+control+f6":
                                    task16.Enabled = true;
                                    task16.Visible = true;
                                    task16.Text = "16) " + s;
                                    taskfiles[15] = item[1];
                                    break;
                                case "shift+control+f7":
                                    task17.Enabled = true;
                                    task17.Visible = true;
                                    task17.Text = "17) " + s;
                                    taskfiles[16] = item[1];
                                    break;
                                case "shift+control+f8":
                                    task18.Enabled = true;
                                    task18.Visible = true;
                                    task18.Text = "18) " + s;
                                    taskfiles[17] = item[1];
                                    break;
                                case "shift+control+f9":
                                    task19.Enabled = true;
                                    task19.Visible = true;
                                    task19.Text = "19) " + s;
                                    taskfiles[18] = item[1];
                                    break;
                                case "shift+control+f10":
                                    task20.Enabled = true;
                                    task20.Visible = true;
                                    task20.Text = "20) " + s;
                                    taskfiles[19] = item[1];
                                    break;
                            }
                        }
                    }
                }
                // The reader is closed before the rebuilt menu is put back at index 0. DoEvents
                // then lets pending window messages run so the menu change is processed.
                strm.Close();
                this.mnuToolsAssignedTasks.DropDownItems.Insert(0, tm);
                Application.DoEvents();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Scans the items from the top and returns the first index that is either a plain item
        /// with no drop-down children or a submenu whose Name sorts after name under
        /// String.Compare. It returns -1 when neither occurs, so category submenus stay in name
        /// order ahead of plain items. Example: for [Alpha submenu, Gamma submenu, plain item],
        /// "Beta" gives 1 and "Zeta" gives 2.
        /// </summary>
        private int GetInsertIndex(ToolStripMenuItem tm, string name)
        {
            for (int index = 0; index < tm.DropDownItems.Count; index++)
            {
                if (((ToolStripMenuItem)tm.DropDownItems[index]).DropDownItems.Count > 0 )
                {
                    if (String.Compare(((ToolStripMenuItem)tm.DropDownItems[index]).Name, name) > 0)
                    {
                        if (index == 0) return index;
                        return index;
                    }
                }
                else
                    return index;
            } 
            return -1;
        }
        /// <summary>
        /// Returns the first item whose Name equals name exactly, with case counted, or -1.
        /// Category submenus have Name set to their category text, so this lookup finds them.
        /// </summary>
        private int GetMenuIndex(ToolStripMenuItem tm, string name)
        {
            for (int index = 0; index < tm.DropDownItems.Count; index++)
            {
                if (tm.DropDownItems[index].Name == name) return index;
            }
            return -1;
        }

        /// <summary>
        /// tasks_in_process is cleared before each task started from the menu. The task path is
        /// read back from the Tag that SetTaskData put on the clicked item.
        /// </summary>
        private void tmenu_Click(object sender, System.EventArgs e)
        {
            tasks_in_process.Clear();
            string m = (string)((ToolStripMenuItem)sender).Tag;
            this.RunTask(m);
        }
        #endregion

        #region MDITask - Constant Loader Files
        /// <summary>
        /// Each line of _constant.txt is split on tabs into the constant text and its Ctrl
        /// shortcut. The full text itself, not a path, goes into constantfiles. A line with no tab
        /// makes item[1] throw, and the catch only closes the reader, so slots filled before that
        /// line stay enabled.
        /// </summary>
        public void SetConstantData()
        {
            StreamReader strm = null;
            try
            {
                //File read
                if (File.Exists(cglobal.mglobal.TaskDataPath(false) + "_constant.txt"))
                {
                    strm = new StreamReader(cglobal.mglobal.TaskDataPath(false) + "_constant.txt", Encoding.UTF8);

                    // The ten slots are disabled and relabelled but, unlike the task slots, not
                    // hidden. A missing file leaves them unchanged.
                    mnuConstant1.Text = "1) Undefined String";
                    mnuConstant1.Enabled = false;

                    mnuConstant2.Text = "2) Undefined String";
                    mnuConstant2.Enabled = false;

                    mnuConstant3.Text = "3) Undefined String";
                    mnuConstant3.Enabled = false;

                    mnuConstant4.Text = "4) Undefined String";
                    mnuConstant4.Enabled = false;

                    mnuConstant5.Text = "5) Undefined String";
                    mnuConstant5.Enabled = false;

                    mnuConstant6.Text = "6) Undefined String";
                    mnuConstant6.Enabled = false;

                    mnuConstant7.Text = "7) Undefined String";
                    mnuConstant7.Enabled = false;

                    mnuConstant8.Text = "8) Undefined String";
                    mnuConstant8.Enabled = false;

                    mnuConstant9.Text = "9) Undefined String";
                    mnuConstant9.Enabled = false;

                    mnuConstant10.Text = "10) Undefined String";
                    mnuConstant10.Enabled = false;

                    string s = "";
                    while (strm.Peek() > -1)
                    {
                        s = strm.ReadLine();
                        if (s.Trim().Length > 0)
                        {	//line to parse
                            string[] item = s.Split("\t".ToCharArray());
                            // Text longer than 15 characters shows as its first 13 plus "...". A
                            // 20-character constant therefore appears as 16 characters, while
                            // constantfiles still gets the full item[0].
                            if (item[0].Length > 15)
                                s = item[0].Substring(0, 13) + "...";
                            else
                                s = item[0];

                            if (item[1].Trim().Length > 0)
                            {
                                // Ctrl+F1 to Ctrl+F10 fill slots 1 to 10 and constantfiles[0] to
                                // [9]. A repeated shortcut keeps the last line that names it.
                                switch (item[1].ToLower())
                                {
                                    case "ctrl+f1":
                                        mnuConstant1.Enabled = true;
                                        mnuConstant1.Text = "1) " + s;
                                        constantfiles[0] = item[0];
                                        break;
                                    case "ctrl+f2":
                                        mnuConstant2.Enabled = true;
                                        mnuConstant2.Text = "2) " + s;
                                        constantfiles[1] = item[0];
                                        break;
                                    case "ctrl+f3":
                                        mnuConstant3.Enabled = true;
                                        mnuConstant3.Text = "3) " + s;
                                        constantfiles[2] = item[0];
                                        break;
                                    case "ctrl+f4":
                                        mnuConstant4.Enabled = true;
                                        mnuConstant4.Text = "4) " + s;
                                        constantfiles[3] = item[0];
                                        break;
                                    case "ctrl+f5":
                                        mnuConstant5.Enabled = true;
                                        mnuConstant5.Text = "5) " + s;
                                        constantfiles[4] = item[0];
                                        break;
                                    case "ctrl+f6":
                                        mnuConstant6.Enabled = true;
                                        mnuConstant6.Text = "6) " + s;
                                        constantfiles[5] = item[0];
                                        break;
                                    case "ctrl+f7":
                                        mnuConstant7.Enabled = true;
                                        mnuConstant7.Text = "7) " + s;
                                        constantfiles[6] = item[0];
                                        break;
                                    case "ctrl+f8":
                                        mnuConstant8.Enabled = true;
                                        mnuConstant8.Text = "8) " + s;
                                        constantfiles[7] = item[0];
                                        break;
                                    case "ctrl+f9":
                                        mnuConstant9.Enabled = true;
                                        mnuConstant9.Text = "9) " + s;
                                        constantfiles[8] = item[0];
                                        break;
                                    case "ctrl+f10":
                                        mnuConstant10.Enabled = true;
                                        mnuConstant10.Text = "10) " + s;
                                        constantfiles[9] = item[0];
                                        break;
                                }
                            }
                        }
                    }
                    strm.Close();
                }
            }
            catch
            {
                if (strm != null)
                    strm.Close();
            }

        }
        #endregion

        #region MDITask - Macros Loader
        /// <summary>
        /// Each line of _macros.txt is split on tabs into name, macro path and Alt shortcut. The
        /// path is stored in macrofiles at the index of its slot.
        /// </summary>
        public void SetMacros()
        {
            StreamReader strm = null;
            try
            {
                //File read
                if (File.Exists(cglobal.mglobal.TaskDataPath(false) + "_macros.txt"))
                {
                    strm = new StreamReader(cglobal.mglobal.TaskDataPath(false) + "_macros.txt", Encoding.UTF8);

                    macro1.Text = "1) Undefined Macro";
                    macro1.Enabled = false;

                    macro2.Text = "2) Undefined Macro";
                    macro2.Enabled = false;

                    macro3.Text = "3) Undefined Macro";
                    macro3.Enabled = false;

                    macro4.Text = "4) Undefined Macro";
                    macro4.Enabled = false;

                    macro5.Text = "5) Undefined Macro";
                    macro5.Enabled = false;

                    macro6.Text = "6) Undefined Macro";
                    macro6.Enabled = false;

                    macro7.Text = "7) Undefined Macro";
                    macro7.Enabled = false;

                    macro8.Text = "8) Undefined Macro";
                    macro8.Enabled = false;

                    macro9.Text = "9) Undefined Macro";
                    macro9.Enabled = false;

                    macro10.Text = "10) Undefined Macro";
                    macro10.Enabled = false;

                    string s = "";
                    while (strm.Peek() > -1)
                    {
                        s = strm.ReadLine();
                        if (s.Trim().Length > 0)
                        {	//line to parse

                            string[] item = s.Split("\t".ToCharArray());
                            // Names longer than 15 characters become their first 12 plus "...", 15
                            // in all. item[0] is overwritten because it is used only as menu text.
                            if (item[0].Length > 15)
                                item[0] = item[0].Substring(0, 12) + "...";

                            if (item[2].Trim().Length > 0)
                            {
                                // Alt+F1 to Alt+F10 fill macro slots 1 to 10 and macrofiles[0] to
                                // [9]. Case is ignored through ToLower, and unmatched shortcuts
                                // are skipped.
                                switch (item[2].ToLower())
                                {
                                    case "alt+f1":
                                        macro1.Enabled = true;
                                        macro1.Text = "1) " + item[0];
                                        macrofiles[0] = item[1];
                                        break;
                                    case "alt+f2":
                                        macro2.Enabled = true;
                                        macro2.Text = "2) " + item[0];
                                        macrofiles[1] = item[1];
                                        break;
                                    case "alt+f3":
                                        macro3.Enabled = true;
                                        macro3.Text = "3) " + item[0];
                                        macrofiles[2] = item[1];
                                        break;
                                    case "alt+f4":
                                        macro4.Enabled = true;
                                        macro4.Text = "4) " + item[0];
                                        macrofiles[3] = item[1];
                                        break;
                                    case "alt+f5":
                                        macro5.Enabled = true;
                                        macro5.Text = "5) " + item[0];
                                        macrofiles[4] = item[1];
                                        break;
                                    case "alt+f6":
                                        macro6.Enabled = true;
                                        macro6.Text = "6) " + item[0];
                                        macrofiles[5] = item[1];
                                        break;
                                    case "alt+f7":
                                        macro7.Enabled = true;
                                        macro7.Text = "7) " + item[0];
                                        macrofiles[6] = item[1];
                                        break;
                                    case "alt+f8":
                                        macro8.Enabled = true;
                                        macro8.Text = "8) " + item[0];
                                        macrofiles[7] = item[1];
                                        break;
                                    case "alt+f9":
                                        macro9.Enabled = true;
                                        macro9.Text = "9) " + item[0];
                                        macrofiles[8] = item[1];
                                        break;
                                    case "alt+f10":
                                        macro10.Enabled = true;
                                        macro10.Text = "10) " + item[0];
                                        macrofiles[9] = item[1];
                                        break;
                                }
                            }
                        }
                    }
                    strm.Close();
                }
            }
            catch
            {
                // A line with fewer than three fields throws on item[2]. Only the reader is
                // closed, so slots set from earlier lines remain.
                if (strm != null)
                    strm.Close();
            }
        }
        #endregion

        #region Menu Setting
        /// <summary>
        /// Parameterless form that calls SetMenus with false.
        /// </summary>
        internal void SetMenus()
        {
            SetMenus(false);
        }
        #endregion

        #region Edit Special

        /// <summary>
        /// Undoes a special operation by reloading the snapshot named by gTempSpecial. When
        /// gTempSpecial is empty or its file is gone, only txt_change is cleared.
        /// </summary>
        private void mnuEditSpecialUndo_Click(object sender, System.EventArgs e)
        {
            txt_change = false;
            if (gTempSpecial.Length > 0 && File.Exists(gTempSpecial))
            {
                bool_manual_edit = false;
                try
                {
                    // Errors while clearing the position and page tables are ignored, so the
                    // counter reset below still runs before LoadFile.
                    File_Positions.Clear();
                    Page_Table.Clear();
                }
                catch { }

                // Record count and page counters go back to zero so that LoadFile rebuilds paging
                // from the snapshot.
                TotalRecords = 0;
                MaxPage = 0;
                CurrentPage = 0;
                LoadFile(gTempSpecial, false, false, true);
                // When a working file gModFile exists, it is deleted and gModFile then points at
                // the snapshot, which stays on disk. Otherwise the snapshot itself is deleted.
                if (gModFile.Length > 0 && File.Exists(gModFile))
                {
                    File.Delete(gModFile);
                    gModFile = gTempSpecial;
                }
                else
                    File.Delete(gTempSpecial);
                // Emptying gTempSpecial makes a second undo do nothing until a new snapshot is
                // set.
                gTempSpecial = "";
                SetMenus();
                cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Special Undo");
            }
        }
        #endregion

        /// <summary>
        /// Counts, for each field tag, its total occurrences and the number of records containing
        /// it, and shows one line per tag in a Field_Count window. A tag is characters 1 to 3 of
        /// each non-blank line, and a blank line or the end of the file closes a record.
        /// </summary>
        private void mnuReportsField_Click(object sender, System.EventArgs e)
        {
            string status = "";
            // holdings counts every occurrence of each tag across the file. holdingrec counts tags
            // within the current record and is cleared at each record boundary. rec_counter counts
            // the records in which each tag appeared at least once.
            System.Collections.Hashtable holdings = new System.Collections.Hashtable();
            System.Collections.Hashtable holdingrec = new System.Collections.Hashtable();

            Hashtable rec_counter = new Hashtable();

            int rec_num = -1;

            Field_Count frmField = new Field_Count(this);

            /************* Vars **************/
            string temp_file = "";
            string line_data = "";
            /*********************************/
            frmField.Owner = this;
            // The window is shown before the count starts, and DoEvents lets its status label
            // appear while the count runs.
            frmField.Show();

            temp_file = cglobal.mglobal.GenerateTempFile("");
            frmField.lb_status.Text = "Counting fields and subfields...please wait.";
            Application.DoEvents();
            // The count runs on a temp copy written from the editor, so edits that have not been
            // saved are included; written as an autosave, the editor still counts them unsaved.
            AutoSaveFile(temp_file);

            // UpdateModFile is given the temp path and no third argument. Only a true result
            // repages the document from that same temp copy.
            if (cglobal.mglobal.UpdateModFile(this, temp_file, null))
            {
                RePageDocument(temp_file);
            }

            StreamReader strm = new StreamReader(temp_file, Encoding.UTF8);


            while (strm.Peek() > -1)
            {
                line_data = strm.ReadLine();
                // Each counted line must have at least four characters, because Substring(0, 4)
                // throws on shorter text and nothing here catches it.
                if (line_data.Trim().Length != 0 || (line_data.Trim().Length != 0 && strm.Peek() == -1))
                {
                    // "=LDR" and "=000" lines, in any letter case, are both rewritten to begin
                    // "=000", so the leader always counts under tag 000.
                    if (line_data.Substring(0, 4).ToLower() == "=ldr" || line_data.Substring(0, 4).ToLower() == "=000")
                    {
                        line_data = "=000" + line_data.Substring(4);
                    }
                    // The first time a tag appears, both tables start it at 1. Later it increments
                    // holdings, while holdingrec starts the tag at 1 again if it has been cleared
                    // since, or increments it. Example: a record with one 245 and two 650 lines
                    // leaves holdingrec 245 = 1 and 650 = 2.
                    if (holdings[line_data.Substring(1, 3)] == null)
                    {
                        holdings.Add(line_data.Substring(1, 3), 1);
                        holdingrec.Add(line_data.Substring(1, 3), 1);
                    }
                    else
                    {
                        holdings[line_data.Substring(1, 3)] = 1 + (int)holdings[line_data.Substring(1, 3)];

                        if (holdingrec[line_data.Substring(1, 3)] == null)
                        {
                            holdingrec.Add(line_data.Substring(1, 3), 1);
                        }
                        else
                        {
                            holdingrec[line_data.Substring(1, 3)] = 1 + (int)holdingrec[line_data.Substring(1, 3)];
                        }
                    }
                }

                // A record ends at a blank line, or at the last line of the file when no blank
                // line follows it. Each tag seen in that record adds 1 to rec_counter, so repeats
                // inside one record count once. Consecutive blank lines add nothing because
                // holdingrec is then empty.
                if ((line_data.Trim().Length == 0 && holdingrec.Count > 0) || (strm.Peek() == -1 && holdingrec.Count > 0))
                {
                    foreach (DictionaryEntry s in holdingrec)
                    {
                        if (s.Value != null)
                        {
                            if ((int)s.Value > 0)
                            {
                                if (rec_counter[s.Key.ToString()] == null)
                                {
                                    rec_counter.Add(s.Key.ToString(), 1);
                                }
                                else
                                {
                                    rec_counter[s.Key.ToString()] = Convert.ToInt32(rec_counter[s.Key.ToString()]) + 1;
                                }
                            }
                        }
                    }
                    // Clearing holdingrec starts the per-record counts for the next record.
                    holdingrec.Clear();
                    rec_num++;
                }



            }


            // Each tag gets the field_occur text with {field_num} set to the tag and
            // {record_number} set to its total occurrences, plus the record count from
            // rec_counter. Example: 650 occurring 3 times in 2 records gives "Field 650: 3
            // occurrences.  Found in 2 records." with the default text.
            foreach (DictionaryEntry s in holdings)
            {
                if (s.Value != null)
                {
                    if ((int)s.Value > 0)
                    {
                        status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/field_occur", "Field {field_num}: {record_number} occurrences.");
                        status = status.Replace("{field_num}", s.Key.ToString()).Replace("{record_number}", s.Value.ToString());

                        if (rec_counter[s.Key.ToString()] != null)
                        {
                            status = status + "  Found in " + rec_counter[s.Key.ToString()].ToString() + " records.";
                        }
                        line_data = status;
                        frmField.lst_count.Items.Add(line_data);

                    }
                }
            }

            // Hashtable enumeration has no defined order, so the list is sorted by text
            // afterwards. With the default wording every line starts "Field " and a
            // three-character tag, so the lines come out in tag order.
            frmField.lst_count.Sorted = true;

            // The reader stays open until the list is built and is closed just before the status
            // label reports completion.
            strm.Close();

            frmField.lb_status.Text = "Field Count completed.";
        }
        #endregion
    }
}
