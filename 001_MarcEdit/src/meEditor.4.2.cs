using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Text;
using System.Timers;
using System.Media;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Text.RegularExpressions;

using System.Linq;
using System.Collections.Generic;

namespace MarcEdit
{
	public partial class meEditor : System.Windows.Forms.Form, Interfaces.IHost 
	{
        #region Menu methods 

        private void mnuFontColor_Click(object sender, System.EventArgs e)
        {
            ColorDialog colD = new ColorDialog();

            colD.AllowFullOpen = true;

            // Both branches do the same thing: the colour applies to the whole editor, not just
            // the selection.
            if (rtxt_Edit.SelectionLength > 0)
            {
                colD.Color = rtxt_Edit.ForeColor;
                if (colD.ShowDialog(this) == DialogResult.OK)
                {
                    rtxt_Edit.ForeColor = colD.Color;
                }
            }
            else
            {
                colD.Color = rtxt_Edit.ForeColor;
                if (colD.ShowDialog(this) == DialogResult.OK)
                    rtxt_Edit.ForeColor = colD.Color;
            }

        }

        private void mnuFontFont_Click(object sender, System.EventArgs e)
        {
            FontDialog fdDialog = new FontDialog();

            //Check to see if the line has text
            if (rtxt_Edit.SelectionLength > 0)
            {
                fdDialog.Font = rtxt_Edit.Font;
                if (fdDialog.ShowDialog(this) == DialogResult.OK)
                    rtxt_Edit.Font = fdDialog.Font;
            }
            else
            {
                fdDialog.Font = rtxt_Edit.Font;
                if (fdDialog.ShowDialog(this) == DialogResult.OK)
                    rtxt_Edit.Font = fdDialog.Font;
            }
        }

        internal void SetMenus(bool boverride)
        {
            try
            {
                //Now we update the edit information
                if (rtxt_Edit.CanUndo && boverride == false)
                    mnuEditUndo.Enabled = true;
                else
                    mnuEditUndo.Enabled = false;

                if (this.pRedo == true && boverride == false)
                    mnuEditRedo.Enabled = true;
                else
                    mnuEditRedo.Enabled = false;

                // Paste is enabled and disabled together with cut, copy and clear on the context
                // menu, so it follows the selection rather than the clipboard.
                if (rtxt_Edit.SelectionLength > 0)
                {
                    cutToolStripMenuItem.Enabled = true;
                    copyToolStripMenuItem.Enabled = true;
                    pasteToolStripMenuItem.Enabled = true;
                    clearToolStripMenuItem.Enabled = true;

                    this.mnuEditCut.Enabled = true;
                    this.mnuEditCopy.Enabled = true;
                    this.mnuEditClear.Enabled = true;

                    this.tbCut.Enabled = true;
                    this.tbCopy.Enabled = true;
                    this.tbDelete.Enabled = true;
                }
                else
                {
                    cutToolStripMenuItem.Enabled = false;
                    copyToolStripMenuItem.Enabled = false;
                    pasteToolStripMenuItem.Enabled = false;
                    clearToolStripMenuItem.Enabled = false;

                    this.mnuEditCut.Enabled = false;
                    this.mnuEditCopy.Enabled = false;
                    this.mnuEditClear.Enabled = false;

                    this.tbCut.Enabled = false;
                    this.tbCopy.Enabled = false;
                    this.tbDelete.Enabled = false;
                }

                if (this.gTempSpecial.Length > 0 && File.Exists(gTempSpecial))
                    mnuEditSpecialUndo.Enabled = true;
                else
                    mnuEditSpecialUndo.Enabled = false;
            }
            catch (Exception f)
            {
                MessageBox.Show(f.ToString());
            }
        }

        #endregion
        #region file related functions 

        /// <summary>
        /// IsChanged checks to see if a file being edit has been saved
        /// if its been in edit and changes haven't been saved it prompts
        /// the user whether or not to save.
        /// </summary>
        internal bool IsChanged(object sender)
        {
            EventArgs e = new EventArgs();
            DialogResult dr = DialogResult.None;

            // Returns false only when the user cancels. Yes and No both return true, so the caller
            // may proceed.
            if (txt_change == true)
            {
                dr = MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/challenge_file_has_changed", "The file has changed.  Would you like to save the changes?"), cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), MessageBoxButtons.YesNoCancel);

                switch (dr)
                {
                    case DialogResult.Yes:
                        {
                            // For an unsaved new document, Save As is shown first. If the user
                            // backs out of it, Loaded_File stays empty and txt_change stays set,
                            // but true is still returned.
                            if (Loaded_File.Length == 0)
                            {
                                this.mnuFileSaveAs_Click(sender, e);
                                if (Loaded_File.Length != 0)
                                {
                                    this.SaveFile(Loaded_File);
                                    txt_change = false;
                                }
                            }
                            else
                            {
                                this.SaveFile(Loaded_File);
                                txt_change = false;
                            }
                            return true;
                        }
                    case DialogResult.Cancel:
                        return false;

                    case DialogResult.No:
                        return true;
                }
            }

            return true;
        }


        #endregion
        #region window related methods
        private void mnuToolsOptions_Click(object sender, System.EventArgs e)
        {
            frmOptions o = new frmOptions();
            o.Owner = this;
            o.ShowDialog();
        }

        #endregion
        #region printing handlers 

        private void mnuFilePrint_Click(object sender, System.EventArgs e)
        {
            printDocument.DocumentName = Loaded_File;
            if (printDialog.ShowDialog() != DialogResult.Cancel)
            {
                printDocument.Print();
            }
        }

        #endregion
        #region report handlers 

        private void mnuReports_Click(object sender, System.EventArgs e)
        {
        }

        #endregion
        #region XML Functions 

        private mglobal.XMLTYPES GetXMLTypes(string sfilename)
        {
            string line = "";

            StringBuilder builder = new StringBuilder();
            // Only the first 2048 characters are examined, read as Windows-1252. A namespace
            // declared later in the file is not seen and gives none. The file must exist, or the
            // FileStream constructor throws.
            char[] cbuffer = new char[2048];
            FileStream fileStrm = new FileStream(sfilename, FileMode.Open, FileAccess.Read);

            StreamReader rdr = new StreamReader(fileStrm, System.Text.Encoding.GetEncoding(1252));
            rdr.ReadBlock(cbuffer, 0, cbuffer.Length);
            line = builder.Append(cbuffer).ToString();

            rdr.Close();
            fileStrm.Close();

            // The checks run in order, so a file whose header mentions both MODS and MARC21
            // namespaces is typed as mods3.
            if (line.ToLower().IndexOf("http://www.loc.gov/mods/v3") > -1)
                return mglobal.XMLTYPES.mods3;
            else if (line.ToLower().IndexOf("http://www.loc.gov/marc21/slim") > -1)
                return mglobal.XMLTYPES.marc21xml;
            else if (line.ToLower().IndexOf("http://purl.org/dc") > -1)
                return mglobal.XMLTYPES.dc;

            return mglobal.XMLTYPES.none;
        }

        #endregion
        #region printing Handlers

        private void OnBeginPrint(object sender, PrintEventArgs e)
        {
            char[] param = { '\n' };
            // When the print range is Selection, only the selected text is printed, split on
            // newline characters. Otherwise the editor's lines are printed.
            if (printDialog.PrinterSettings.PrintRange == PrintRange.Selection)
                lines = rtxt_Edit.SelectedText.Split(param);
            else
                lines = rtxt_Edit.Lines;


        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            int leftMargin = e.MarginBounds.Left;
            int topMargin = e.MarginBounds.Top;
            RectangleF obj;
            SizeF stringsize;

            //Create the print brush based on the colors assigned to the text.
            Brush pbrush = new SolidBrush(rtxt_Edit.ForeColor);
            // linesPrinted persists across PrintPage calls, so each new page resumes at the next
            // unprinted line. It is reset to 0 only after the last line, ready for the next print
            // job.
            while (this.linesPrinted < this.lines.Length)
            {
                // A blank line is measured as a single space, so it still moves the next line down
                // by one line height.
                if (this.lines[this.linesPrinted].Trim().Length == 0)
                {
                    obj = new RectangleF(leftMargin, topMargin, e.MarginBounds.Width, e.MarginBounds.Height);
                    stringsize = e.Graphics.MeasureString(" ", rtxt_Edit.Font, new SizeF(e.MarginBounds.Width, (float)e.MarginBounds.Height));
                }
                else
                {
                    obj = new RectangleF(leftMargin, topMargin, e.MarginBounds.Width, e.MarginBounds.Height);
                    stringsize = e.Graphics.MeasureString(this.lines[this.linesPrinted], rtxt_Edit.Font, new SizeF(e.MarginBounds.Width, e.MarginBounds.Height));
                }

                e.Graphics.DrawString(this.lines[this.linesPrinted++],
                                    rtxt_Edit.Font,
                                    pbrush,
                                    obj);
                // Each line advances by its measured height, which covers wrapped text within the
                // margin width.
                topMargin = topMargin + System.Convert.ToInt32(stringsize.Height);

                // The overflow check runs after a line is drawn, so the last line on a page can
                // run past the bottom margin before the page ends.
                if (topMargin >= e.MarginBounds.Bottom)
                {
                    e.HasMorePages = true;
                    return;
                }
            }

            this.linesPrinted = 0;
            e.HasMorePages = false;
        }

        #endregion
        #region 006-008 Fields 

        private void mnuEdit008Book_Click(object sender, System.EventArgs e)
        {
            EditControlField("008Book");
        }

        #endregion

        #region Dedup Events

        private void mnuToolsDedup_Click(object sender, System.EventArgs e)
        {
            frmDedup dup = new frmDedup(this);
            dup.PDup.BringToFront();
            dup.intAction = 0;
            dup.Show();
        }

        #endregion

        #region Interfaces.IHost members and APIs

        public RichTextBox MarcEditor
        {
            get { return this.rtxt_Edit; }
        }

        public string GetTempFile()
        {
            return cglobal.mglobal.GenerateTempFile();
        }

        public void DeleteFile(string sfilename)
        {
            // A missing file is ignored, so callers can delete without checking first.
            if (File.Exists(sfilename))
            {
                File.Delete(sfilename);
            }
        }

        public System.IO.StreamReader ReadFile(string sfilename)
        {
            return this.ReadFile(sfilename, "utf8");
        }

        public System.IO.StreamReader ReadFile(string sfilename, string encoding)
        {
            FileStream fs = new FileStream(sfilename, FileMode.Open, FileAccess.Read);
            StreamReader retStream;
            // Only "utf8" and "ansi" are recognised, in any letter case. Both UTF-8 paths omit the
            // byte-order mark. Any other name returns null while leaving the FileStream open.
            switch (encoding.ToLower())
            {
                case "utf8":
                    {
                        UTF8Encoding rencode = new UTF8Encoding(false);
                        retStream = new StreamReader(fs, rencode);
                        break;
                    }
                case "ansi":
                    {
                        retStream = new StreamReader(fs, System.Text.Encoding.GetEncoding(1252));
                        break;
                    }
                default:
                    {
                        retStream = null;
                        break;
                    }
            }

            return retStream;
        }

        public StreamWriter WriteFile(string sfilename)
        {
            return this.WriteFile(sfilename, "utf8");
        }

        public StreamWriter WriteFile(string sfilename, string sencoding)
        {
            // FileMode.Create truncates an existing file. An unknown encoding name returns null
            // after the file has already been created or emptied.
            FileStream fs = new FileStream(sfilename, FileMode.Create, FileAccess.Write);
            StreamWriter retStream;
            switch (sencoding.ToLower())
            {
                case "utf8":
                    {
                        UTF8Encoding wencode = new UTF8Encoding(false);
                        retStream = new StreamWriter(fs, wencode);
                        break;
                    }
                case "ansi":
                    {
                        retStream = new StreamWriter(fs, System.Text.Encoding.GetEncoding(1252));
                        break;
                    }
                default:
                    {
                        retStream = null;
                        break;
                    }
            }

            return retStream;
        }

        public System.Windows.Forms.ToolStripButton AddButton(string caption)
        {
            return this.AddButton("", caption);
        }

        public System.Windows.Forms.ToolStripButton AddButton(System.Drawing.Image icon, string caption)
        {
            System.Windows.Forms.ToolStripButton tbs = new System.Windows.Forms.ToolStripButton();
            tbs.ToolTipText = caption;
            tbs.Image = icon;
            this.tbar1.Items.Add(tbs);
            tbs.Name = caption;

            return tbs;
        }

        public System.Windows.Forms.ToolStripButton AddButton(string icon, string caption)
        {
            System.Windows.Forms.ToolStripButton tbs = new System.Windows.Forms.ToolStripButton();
            tbs.ToolTipText = caption;
            // A missing icon path leaves the button without an image instead of throwing. Name and
            // ToolTipText are both set to the caption, so RemoveButton needs the returned button
            // rather than the caption.
            if (System.IO.File.Exists(icon))
            {
                Image image = System.Drawing.Image.FromFile(icon);
                tbs.Image = image;
            }
            this.tbar1.Items.Add(tbs);
            tbs.Name = caption;

            return tbs;
        }

        public void RemoveButton(System.Windows.Forms.ToolStripButton key)
        {
            this.tbar1.Items.Remove(key);
        }

        public void WriteLine(System.IO.StreamWriter writer, string s)
        {
            writer.WriteLine(s);
        }

        public string ReadLine(System.IO.StreamReader reader)
        {
            return reader.ReadLine();
        }

        public void CloseFile(System.IO.StreamReader reader)
        {
            reader.Close();
        }

        private void mnuEditInfoOCLC_Click(object sender, System.EventArgs e)
        {
            string url = "http://www.oclc.org/bibformats/en/{fieldgroup}/{field}.shtm";
            this.GetOnlineHelp(url);
        }

        #endregion 

        #region Constant Data Methods

        private void mnuToolsEditConstant_Click(object sender, System.EventArgs e)
        {
            frmConstantData frm = new frmConstantData();
            frm.objEditor = this;
            frm.Show();
        }

        private void mnuConstant5_Click(object sender, System.EventArgs e)
        {
            RunConstantData(5);
        }

        private void mnuConstant4_Click(object sender, System.EventArgs e)
        {
            RunConstantData(4);
        }

        private void mnuConstant3_Click(object sender, System.EventArgs e)
        {
            RunConstantData(3);
        }

        private void mnuConstant2_Click(object sender, System.EventArgs e)
        {
            RunConstantData(2);
        }

        private void mnuConstant1_Click(object sender, System.EventArgs e)
        {
            RunConstantData(1);
        }

        #endregion 


        #region Authority Template Stuff
        private void ContextAuthoritySubject_Click(object sender, EventArgs e)
        {
            mnuFileNewAuthoritySubject_Click(sender, e);
        }

        private void ContextAuthorityName_Click(object sender, EventArgs e)
        {
            mnuFileNewAuthorityName_Click(sender, e);
        }

        private void mnuFileNewAuthoritySubject_Click(object sender, EventArgs e)
        {
            string fileName = cglobal.mglobal.UserDataPath() + @"template" +
                       mglobal.gslash + "authSubject.mot";

            LoadAuthorityTemplate(fileName);
        }

        private void mnuFileNewAuthorityName_Click(object sender, EventArgs e)
        {
            string fileName = cglobal.mglobal.UserDataPath() + @"template" +
                     mglobal.gslash + "authName.mot";

            LoadAuthorityTemplate(fileName);
        }




        #endregion

        #region task methods 

        private void RunTask(int pindex)
        {
            // The index is one-based, matching the task menu numbering, so pindex 1 runs
            // taskfiles[0].
            string path = this.taskfiles[pindex - 1];
            RunTask(path);
        }

        private void RunTask(string lpath)
        {
            RunTask(lpath, false, null);
        }

<<<<<<< HEAD
=======
        internal void RunTask(string lpath, bool suppress, string tmplog = null, bool bSilent = false)
        {
            frmStatus m = new frmStatus();

           
            cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: Start");

            try
            {
                this.CaptureMods();
                if (!suppress)
                    this.TaskStatusMessage = "";
                string line;
                string s;
                string s2;
                frmBatchEdit frm;

                ArrayList al = new ArrayList();

                // Task files are always read from the task data folder. A rooted path keeps only
                // its file name, and a relative path is appended to the folder, so a path such as
                // C:\x\job.txt resolves to the task folder's job.txt.
                if (Path.IsPathRooted(lpath))
                {
                    lpath = cglobal.mglobal.TaskDataPath(false) + Path.GetFileName(lpath);
                }
                else
                {
                    lpath = cglobal.mglobal.TaskDataPath(false) + lpath;
                }

                
                StreamReader rd = new StreamReader(lpath);
                // Blank and whitespace-only lines are dropped before any action runs, so they
                // never reach the tab split below.
                while (rd.Peek() > -1)
                {
                    line = rd.ReadLine();
                    if (line.Trim().Length > 0)
                        al.Add(line);
                }
                rd.Close();

                if (!bSilent)
                {
                    m.lbCaption.Text = "Prepping Tasks...";
                    m.BringToFront();
                    m.Show();
                    Application.DoEvents();
                }

                for (int i = 0; i < al.Count; i++)
                {
                    line = (string)al[i];
                    // Every {inputbox_NAME} token is replaced in turn by what the user types at a
                    // prompt labelled with NAME. Cancelling any prompt empties the whole line, so
                    // no token is left and the loop ends, and the empty action name matches no
                    // case below.
                    while (Regex.IsMatch(line, @"\{inputbox_[^}]*"))
                    {
                        // The first remaining token is taken with its closing brace, so a value
                        // for one token can be typed without the prompt reappearing for tokens
                        // already answered.
                        string match = Regex.Match(line, @"\{inputbox_[^}]*\}").ToString();
                        string x = "";
                        if (InputBox.ShowInputBox("Enter data for " + match.Replace("{inputbox_", "").Replace("}", ""), "User Data", out x) == DialogResult.OK)
                        {
                            line = line.Replace(match, x);
                        }
                        else
                        {
                            line = "";
                        }
                    }

                    // Replace swaps every occurrence in one pass, so this loop only runs again if
                    // the loaded file path itself contains the token.
                    while (line.IndexOf("{current_file}") > -1)
                    {
                        line = line.Replace("{current_file}", this.Loaded_File);
                    }

                    // The finally block always strips the token, so the loop ends after one pass
                    // even when no file is loaded or reading the file name throws. With no file
                    // loaded the token becomes an empty string.
                    while (line.IndexOf("{current_filename}") > -1)
                    {
                        try
                        {
                            if (Loaded_File != null && Loaded_File.Trim().Length > 0)
                            {
                                line = line.Replace("{current_filename}", Path.GetFileName(Loaded_File));
                            }
                        }
                        catch { }
                        finally
                        {
                            line = line.Replace("{current_filename}", "");
                        }
                    }

                    // Each task line is tab-separated: the first column names the action and the
                    // remaining columns are its arguments, read by position in the switch below.
                    string[] Params = line.Split("\t".ToCharArray());

                    if (!bSilent)
                    {
                        m.lbCaption.Text = "Processing action: " + Params[0];
                        m.BringToFront();
                        Application.DoEvents();
                    }
                    
                    switch (Params[0].ToLower().Trim())
                    {
                        // Nested task lists are run recursively with suppress set, so the inner
                        // run shows no completion window and keeps this run's status message. The
                        // resolved path is recorded in tasks_in_process first, so a list that
                        // refers to one already running is skipped with an error instead of
                        // recursing.
                        case "task_list":
                            {
                                s = Params[2];
                                if (Path.IsPathRooted(s))
                                {
                                    s = Path.GetFileName(s);
                                }

                                // The nested path is normalised the same way as the outer one, so
                                // the key added here is the same string the nested call removes
                                // when it finishes.
                                s = cglobal.mglobal.TaskDataPath(false) + s;
                                if (this.tasks_in_process.ContainsKey(s))
                                {
                                    cglobal.mglobal.RaiseError("You are attempting to run a task that is already running.\nTask: " + Params[1] + "\nThis task will not be run.  Click OK to continue.");
                                    continue;
                                }
                                else
                                {
                                    this.tasks_in_process.Add(s, Params[0]);
                                }

                                if (File.Exists(s))
                                {
                                    cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: TaskList Start");
                                    // The nested call adds to the same TaskStatusMessage and
                                    // pTaskMessage as this run, because the message is only
                                    // cleared when suppress is false.
                                    this.RunTask(s, true);
                                    cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: TaskList End");
                                }
                            }
                            break;
                        case "replace":
                            {
                                var option1 = Params[1];
                                var option2 = Params[2];
                                // Column 3 must be an integer. Columns 4 and 5 are optional
                                // together; if either is missing or malformed, option4 stays empty
                                // and option5 stays -1.
                                var option3 = Convert.ToInt32(Params[3]);
                                var option4 = string.Empty;
                                var option5 = -1;
                                if (Params.Length > 4)
                                {
                                    try
                                    {
                                        option4 = Params[4];
                                        option5 = Convert.ToInt32(Params[5]);
                                    }
                                    catch { }
                                }

                                var findandreplace = new FindReplace(this);
                                findandreplace.PopulateReplaceTask(option1, option2, option3, option4, option5, true);                               
								break;
                            }
                        case "copy":
                            {
                                frm = new frmBatchEdit(this);
                                frm.SetPanelVisible(frm.pCopy);
                                s = Params[1];
                                s2 = Params[2];
                                var s3 = Params[3];

                                // The optional columns map out of order: column 4 goes to option4,
                                // column 5 to option6 and column 6 to option5, which defaults to
                                // the string "false". The order of the PopulateCopy arguments
                                // follows these names, not the column order.
                                var option4 = "";
                                var option5 = "false";
                                var option6 = "";

                                if (Params.Length >= 5 && Params[4] != null)
                                    option4 = Params[4];
                                
                                if (Params.Length >= 6 && Params[5] != null)
                                    option6 = Params[5];

                                if (Params.Length >= 7 && Params[6] != null)
                                    option5 = Params[6];

                                frm.PopulateCopy(s, s2, s3, option4, option6, option5, true);
                                break;
                            }
                        case "add":
                            {
                                s = Params[1];
                                s2 = Params[2];
                                frm = new frmBatchEdit(this);
                                frm.SetPanelVisible(frm.PAddDelete);
                                // With more than four columns, the fifth column and the extra true
                                // flag are passed. Otherwise only the first four columns are used.
                                if (Params.Length > 4)
                                {
                                    frm.PopulateAddDelete(s, s2, Convert.ToInt32(Params[3]), Params[4], "add", true);
                                }
                                else
                                {
                                    frm.PopulateAddDelete(s, s2, Convert.ToInt32(Params[3]), "add");
                                }
                                break;
                            }
                        case "delete":
                            {
                                s = Params[1];
                                s2 = Params[2];
                                frm = new frmBatchEdit(this);
                                frm.SetPanelVisible(frm.PAddDelete);
                                // Delete always reads column 4. A sixth column selects the
                                // overload that also takes column 5 and the true flag.
                                if (Params.Length < 6)
                                {
                                    frm.PopulateAddDelete(s, s2, Convert.ToInt32(Params[3]), Params[4], "delete");
                                }
                                else
                                {
                                    frm.PopulateAddDelete(s, s2, Convert.ToInt32(Params[3]), Params[4], Params[5], "delete", true);
                                }
                                break;
                            }
                        case "subfield_edit":
                            {
                                s = Params[1];
                                var option5 = Params[2];
                                s2 = Params[3];
                                var s3 = Params[4];
                                int option6 = 0;
                                int option7 = 0;

                                // Column 5 holds one number or two numbers separated by "|". A
                                // single value goes to option7 with option6 set to 0. In a pair,
                                // an empty side counts as 0, so "|3" gives 0 and 3.
                                string[] options = Params[5].Split("|".ToCharArray());
                                if (options.Length == 1)
                                {
                                    option6 = 0;
                                    option7 = Convert.ToInt32(options[0]);
                                }
                                else
                                {
                                    if (options[0] == "")
                                        options[0] = "0";
                                    option6 = Convert.ToInt32(options[0]);

                                    if (options[1] == "")
                                        options[1] = "0";
                                    option7 = Convert.ToInt32(options[1]);
                                }

                                frm = new frmBatchEdit(this);
                                frm.SetPanelVisible(frm.PSubfield);
                                frm.PopulateSubfieldReplace(s, option5, s2, s3, option6, option7);
                                break;
                            }
                        case "subfield_remove":
                            {
                                s = Params[1];
                                var option5 = Params[2];
                                s2 = Params[3];
                                // The Convert calls whose results are discarded only check that
                                // each side parses. An empty side is first set to "0", so "2|"
                                // passes as 2 and 0.
                                var option6 = Params[4].Split("|".ToCharArray());
                               
                                if (option6.Length > 1 )
                                {
                                    if (option6[0] == "")
                                        option6[0] = "0";
                                    Convert.ToInt32(option6[0]);

                                    if (option6[1] == "")
                                        option6[1] = "0";
                                    Convert.ToInt32(option6[1]);
                                }
                                else
                                {
                                    Convert.ToInt32(option6[0]);
                                }

                                frm = new frmBatchEdit(this);
                                frm.SetPanelVisible(frm.PSubfield);
                                frm.PopulateSubfieldRemove(s, option5, s2, Convert.ToInt32(option6[0]), Convert.ToInt32(option6[1]), true);

                                break;
                            }
                        case "editfield":
                            {
                                frm = new frmBatchEdit(this);

                                frm.SetPanelVisible(frm.PFieldEdit);

                                // A sixth column selects the overload with the extra argument.
                                // Column 3 is always the integer and is passed after the text
                                // columns.
                                if (Params.Length > 5)
                                {
                                    frm.PopulateEditField(Params[1], Params[2], Params[4], Params[5], Convert.ToInt32(Params[3]), true);
                                }
                                else
                                {
                                    frm.PopulateEditField(Params[1], Params[2], Params[4], Convert.ToInt32(Params[3]), true);
                                }
                                break;
                            }
                        case "linkeddata":
                            {
                                var frm2 = new frmBuildLinks();
                                frm2.gmeEditor = this;
                                var option1 = Params[1];
                                var option2 = Params[2];
                                var option3 = Params[3];

                                var option4 = "0";
                                var option5 = "001";
                                var option6 = "0";

                                // Columns 4 to 6 are optional and default to "0", "001" and "0".
                                if (Params.Length > 4)
                                    option4 = Params[4];

                                if (Params.Length > 5)
                                    option5 = Params[5];

                                if (Params.Length > 6)
                                    option6 = Params[6];

                                var data = new System.Collections.Hashtable();
                                data["option1"] = option1;
                                data["option2"] = option2;
                                data["option3"] = option3;
                                data["option4"] = option4;
                                data["option5"] = option5;
                                data["option6"] = option6;

                                frm2.PopulateLinkedData(data, true);
                                break;
                            }
                        case "buildnewfield":
                            {
                                frmProxy f = new frmProxy();
                                f.BackColor = System.Drawing.Color.MistyRose;
                                f.pCaller = this;

                                var data = new System.Collections.Hashtable();
                                // These defaults only survive for ifNotPresent and AlwayAdd.
                                // Columns 1 to 3 are always assigned, and columns 4 and 5 are read
                                // together and silently kept at "0" if column 5 is missing.
                                data["pattern"] = "0";
                                data["isEscaped"] = "0";
                                data["ReplaceIfFound"] = "0";
                                data["ifNotPresent"] = "0";
                                data["AlwayAdd"] = "0";


                                data["pattern"] = Params[1];
                                data["isEscaped"] = Params[2];
                                data["ReplaceIfFound"] = Params[3];

                                if (Params.Length > 4)
                                {
                                    try
                                    {
                                        data["ifNotPresent"] = Params[4];
                                        data["AlwayAdd"] = Params[5];
                                    }
                                    catch { }
                                }

                                f.PopulateBuildNewField(data, true);

                                break;
                            }
                        case "rdahelper":
                            {
                                 frmRDA f = new frmRDA();
                                  f.pCaller = this;
                                  f.PopulateRDAHelper(Params[1], true);
								  break;
                            }
                        case "indicator":
                            {
                                s = Params[1];
                                // Columns 2 and 3 are swapped into s3 and s2, so PopulateIndicator
                                // receives them in column order 1, 2, 3, 4.
                                s2 = Params[3];
                                string s3 = Params[2];
                                var s4 = Params[4];
                                frm = new frmBatchEdit(this);
                                frm.SetPanelVisible(frm.PIndicator);
                                frm.PopulateIndicator(s, s3, s2, s4);
                                break;
                            }
                        case "swap":
                            {
                                frm = new frmBatchEdit(this);
                                var option1 = Params[1];
                                var option2 = Params[2];
                                var option3 = Params[3];
                                var option4 = Params[4];
                                var option5 = Params[5];
                                var option6 = Params[6];
                                var option7 = Params[7];

                                string option8 = "";

                                // Columns 8 and 9 are required integers. Columns 10 to 14 are
                                // optional, with defaults of 1, an empty string, 0, 0 and 0.
                                // Column 11 is the string option8, which is passed before the
                                // integers.
                                int option9 = Convert.ToInt32(Params[8]);
                                int option10 = Convert.ToInt32(Params[9]);

                                int option11 = 1;
                                int option12 = 0;
                                int option13 = 0;
                                int option14 = 0;

                                if (Params.Length >= 11)
                                    option11 = Convert.ToInt32(Params[10]);

                                if (Params.Length >= 12)
                                    option8 = Params[11];

                                if (Params.Length >= 13)
                                    option12 = Convert.ToInt32(Params[12]);

                                if (Params.Length >= 14)
                                    option13 = Convert.ToInt32(Params[13]);

                                if (Params.Length >= 15)
                                    option14 = Convert.ToInt32(Params[14]);
                               
                                frm.SetPanelVisible(frm.P_I_Swap);
                                frm.PopulateSwapField(option1, option2, option3, option4, option5, option6, option7, option8, option9, option10, option11, option12, option13, true, option14);
                                break;
                            }
                        case "lowercase":
                            {
                                if (this.ProcessLowerCase(Params[1], true, true))
                                    this.pTaskMessage += "Lower Case Successfully Processed\n";
                                else
                                    this.pTaskMessage += "Lower Case Could Not Be Completed.\n";
                                break;
                            }
                        case "uppercase":
                            {
                                if (this.ProcessUpperCase(Params[1], true, true))
                                    this.pTaskMessage += "Upper Case Successfully Processed\n";
                                else
                                    this.pTaskMessage += "Upper Case Could Not Be Completed.\n";
                                break;
                            }
                        case "initialcase":
                            {
                                if (this.ProcessInitialCase(Params[1], true, true))
                                    this.pTaskMessage += "Initial Case Successfully Processed\n";
                                else
                                    this.pTaskMessage += "Initial Case Could Not Be Completed.\n";
                                break;
                            }
                        case "titlecase":
                           {
                                if (this.ProcessTitleCase(Params[1], true, true))
                                    this.pTaskMessage += "Title Case Successfully Processed\n";
                                else
                                    this.pTaskMessage += "Title Case Could Not Be Completed.\n";
                                break;
                            }
                        case "initialcharactercase":
                           {
                                if (this.ProcessInitialCharacterCase(Params[1], true, true))
                                    this.pTaskMessage += "Capitalize Initial Character Case Successfully Processed\n";
                                else
                                    this.pTaskMessage += "Capitalize Initial Character Case Could Not Be Completed.\n";
                                break;
                            }
                        case "converttodecimal":
                           {
                                if (this.ProcessConvertToDecimalDegrees(Params[1], true, true))
                                    this.pTaskMessage += "Decimal Degree Conversion Successfully Processed\n";
                                else
                                    this.pTaskMessage += "Decimal Degree Conversion Could Not Be Completed.\n";
                                break;
                            }
                        case "cleansmartcharacters":
                            {
                                if (this.ProcessCleanSmartCharacters(Params[1], true, true))
                                    this.pTaskMessage += "Clean Smart Characters Successfully Processed\n";
                                else
                                    this.pTaskMessage += "Clean Smart Characters Could Not Be Completed.\n";
                                break;
                            }
                        case "removeblanklines":
                            {
                                // These messages have no trailing newline, unlike the other cases,
                                // so following text runs onto the same line.
                                if (this.ProcessBlankLines(true, false))
                                    this.pTaskMessage += "Remove Blank Lines Process Succeeded.";
                                else
                                    this.pTaskMessage += "Remove Blank Lines Process Failed.";
                                break;
                            }

                    }
                }

                // The special-undo file is only adopted when the whole list ran without an
                // exception. The catch path instead deletes it when not suppressed, and SetMenus
                // enables Special Undo only while a non-empty gTempSpecial file exists.
                this.gTempSpecial = this.tmp_task_special_file;
            }
            catch (Exception f)
            {
                // Errors in a nested run are not reported here. The outer, non-suppressed run
                // reports its own errors and deletes the temporary undo file.
                if (!suppress)
                {
                    cglobal.mglobal.RaiseError(f);
                    try
                    {
                        if (File.Exists(this.tmp_task_special_file))
                            File.Delete(this.tmp_task_special_file);
                    }
                    catch { }
                }

                // The status window is closed here and again after the try block. Both paths close
                // it when the run is not silent.
                if (!bSilent)
                    m.Close();
            }

            if (!bSilent)
                m.Close();

            // This is reached after the catch block too, so the entry for this path is removed
            // whether the run finished or failed.
            this.tasks_in_process.Remove(lpath);
            cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: End");

            // A top-level run shows its collected messages in a results window rather than a
            // message box, so long reports are not cut off. Nested runs write the message to
            // tmplog instead, when a log path is given.
            if (!suppress)
            {
                if (this.TaskStatusMessage.Length > 0)
                {
                    this.TaskStatusMessage = "Your Task has completed.  Information about changes from the task are as follows:\n\n" + this.TaskStatusMessage;

                    /*changing this so that it presents as a pop-up. Do not want records to get caught
                     * up in limits of the dialog boxes */
                    frmResults f = new frmResults();
                    f.rEdit.AppendText(TaskStatusMessage);
                    if (this.logfilehandle != null)
                    {
                        f.logfilehandle = this.logfilehandle;
                        // The results window is given the log file's path by casting the writer's
                        // base stream. This assumes logfilehandle was opened over a FileStream.
                        f.log_file_path = ((System.IO.FileStream)logfilehandle.BaseStream).Name;
                        f.pEncoding = this.pEncoding;
                        f.pic_log.Visible = true;
                    }

                    f.Show();
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("Task has completed.");
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(tmplog))
                {
                    // The second argument is false, so the file is overwritten rather than
                    // appended to.
                    StreamWriter wdr = new StreamWriter(tmplog, false);
                    wdr.WriteLine(this.TaskStatusMessage);
                    wdr.Close();
                }
            }
        }

        private void RunConstantData(int pindex)
        {
            try
            {
                //Changing this as a result of XML errors persisting
                //in the clipboard.
                object clipboardObject = Clipboard.GetDataObject();                
                // The index is one-based: menu item 1 inserts constantfiles[0].
                Clipboard.SetDataObject(this.constantfiles[pindex - 1]);
                this.rtxt_Edit.Paste();
                try
                {
                    if (clipboardObject != null)
                        Clipboard.SetDataObject(clipboardObject);
                }
                catch { }
            }
            catch { }
        }

        #endregion
        
        private void mnuToolsCMacros_Click(object sender, System.EventArgs e)
        {
            new frmMacroManager { objEditor = this }.ShowDialog();
        }


        public void mnuToolsOAI_Click(System.Object sender, System.EventArgs e)
        {
            frmOAIHarvest oaih = new frmOAIHarvest();
            oaih.objEdit = this;
            oaih.Show();
        }

        private void mnuReportsValidate_Click(object sender, EventArgs e)
        {
            frmvalidator f;
            // The editor contents are saved to a new temporary file and the validator works on
            // that copy, so unsaved edits are validated without touching the loaded file.
            string sName = cglobal.mglobal.GenerateTempFile();
            this.SaveFile(sName, false, false, true);

            f = new frmvalidator();
            f.CurrentFile = sName;
            f.gMarcEditor = true;
            f.MarcEditorLoad();
            f.Show();
            
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            string s = "";
            string m = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/url_message", "Enter URL to website or batch file.");
            string t = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/url_title", "Process URL(s)");
            string xslt = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xslt);

            // Falls back to the bundled MARC21slim-to-mnemonic stylesheet when no stylesheet is
            // configured or the configured file does not exist.
            if (xslt.Trim() == "" || !System.IO.File.Exists(xslt))
                xslt = cglobal.mglobal.AppPath() + "xslt\\MARC21slim2Mnemonic.xsl";
            
            if (InputBox.ShowInputBox(m, t, out s) == DialogResult.OK)
            {
                // Input that is not an existing file path is treated as one URL. An existing file
                // is read as a list of URLs, one per line, with blank lines skipped. Each result
                // is appended to the editor, converted from MARCXML first when it uses the slim
                // namespace.
                if (!File.Exists(s))
                {
                    meedit60.meedit60 ff = new meedit60.meedit60();
                    ff.PublicProxy = cglobal.PublicProxy;
                    ff.FileEncoding = pEncoding;

                    s = ff.HarvestfURL(s);
                    if (IsMARCXML(s))
                    {
                        int r = 0;
                        s = cglobal.mglobal.CreateMARCEngine().ReadMARCXMLStreamtoMnemonic(s, xslt, false, out r, 1);
                    }

                    this.rtxt_Edit.AppendText(s);
                }
                //We have a file to process;
                else
                {
                    StreamReader sr = new StreamReader(s);
                    string line = "";

                    frmStatus m1 = new frmStatus();
                    m1.lbCaption.Text = "Starting harvest";
                    m1.Show();
                    Application.DoEvents();
                    while (sr.Peek() > -1)
                    {
                        line = sr.ReadLine();

                        if (line.Trim().Length > 0)
                        {
                            meedit60.meedit60 ff = new meedit60.meedit60();
                            ff.PublicProxy = cglobal.PublicProxy;
                            ff.FileEncoding = pEncoding;
                            s = ff.HarvestfURL(line);

                            if (IsMARCXML(s))
                            {
                                int r = 0;
                                s = cglobal.mglobal.CreateMARCEngine().ReadMARCXMLStreamtoMnemonic(s, xslt, false, out r, 1);
                            }


                            this.rtxt_Edit.AppendText(s);
                            m1.lbCaption.Text = "Processed URL: " + line;
                            Application.DoEvents();
                        }
                    }

                    m1.Close();

                    sr.Close();
                }
            }
        }

        private bool IsMARCXML(string s)
        {
            // This search is case-sensitive and matches only the MARC21 slim namespace with
            // "MARC21" in capitals.
            if (s.IndexOf("http://www.loc.gov/MARC21/slim") > -1)
                return true;

            return false;
        }

        #region Interfaces.IHost Members

        public void CloseFile(System.IO.StreamWriter writer)
        {
            writer.Close();
        }

        public string ModFile
        {
            get
            {
                return this.gModFile;
            }
            set
            {
                this.gModFile = value;
            }
        }

>>>>>>> h/rectools
        #endregion
        
    }
}
