/*
 * Menu, toolbar and plugin-host code for the MarcEdit editor form, built around the rich text box
 * rtxt_Edit. SetMenus enables or disables edit commands from undo state and the current selection.
 * IsChanged asks whether to save unsaved text and tells the caller whether to go on. Printing is
 * split across two print events that share the lines array and the linesPrinted counter:
 * OnBeginPrint fills lines, and OnPrintPage draws them page by page. The IHost members give
 * plugins the editor box, temp files, encoded file streams and toolbar buttons.
 */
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
            // Whether or not text is selected, the dialog starts from the whole box's ForeColor,
            // and OK applies the chosen color to the whole box.
            ColorDialog colD = new ColorDialog();

            // AllowFullOpen lets the user open the custom-color part of the dialog.
            colD.AllowFullOpen = true;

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
            // Both branches below do the same thing: the dialog starts from the box's font, and OK
            // sets the font of the entire box.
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

        /// <summary>
        /// Recomputes which edit commands are enabled; passing boverride as true forces Undo and
        /// Redo off whatever the box's own undo state or pRedo say.
        /// </summary>
        internal void SetMenus(bool boverride)
        {
            try
            {
                //Now we update the edit information
                if (rtxt_Edit.CanUndo && boverride == false)
                    mnuEditUndo.Enabled = true;
                else
                    mnuEditUndo.Enabled = false;

                // Redo depends on the form's pRedo flag, not on the rich text box.
                if (this.pRedo == true && boverride == false)
                    mnuEditRedo.Enabled = true;
                else
                    mnuEditRedo.Enabled = false;

                // A non-empty selection drives the context-menu items, the Edit menu items and the
                // toolbar buttons together, so they always agree; the Edit menu's Paste is not
                // touched here.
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

                // The length test comes first, so File.Exists is reached only for a non-empty
                // path; Special Undo is enabled only when that temp file is still on disk.
                if (this.gTempSpecial.Length > 0 && File.Exists(gTempSpecial))
                    mnuEditSpecialUndo.Enabled = true;
                else
                    mnuEditSpecialUndo.Enabled = false;
            }
            catch (Exception f)
            {
                // Any exception raised while updating the menus is shown in a message box instead
                // of propagating.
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
            // A plain EventArgs is built so the Save As menu handler can be called directly.
            EventArgs e = new EventArgs();
            DialogResult dr = DialogResult.None;

            // With no unsaved edits, the method returns true without prompting.
            if (txt_change == true)
            {
                dr = MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/challenge_file_has_changed", "The file has changed.  Would you like to save the changes?"), cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), MessageBoxButtons.YesNoCancel);

                // A return of true means the caller may go on, for example by closing or replacing
                // the text, and false means the user cancelled.
                switch (dr)
                {
                    case DialogResult.Yes:
                        {
                            if (Loaded_File.Length == 0)
                            {
                                // With no file loaded yet, Save As runs first; SaveFile runs only
                                // if Loaded_File is non-empty after that handler returns.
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
                            // Yes returns true whether the text was saved directly or through Save
                            // As.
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
            // Setting Owner before ShowDialog ties the modal options dialog to this editor window.
            o.Owner = this;
            o.ShowDialog();
        }

        #endregion
        #region printing handlers 

        private void mnuFilePrint_Click(object sender, System.EventArgs e)
        {
            // The print job is named after the loaded file path, which is empty when nothing has
            // been opened.
            printDocument.DocumentName = Loaded_File;
            // Any dialog result other than Cancel starts printing; Print raises the document's
            // BeginPrint and PrintPage events.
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

        /// <summary>
        /// Guesses the XML flavour of a file by searching its first 2048 characters for a known
        /// namespace string.
        /// </summary>
        private mglobal.XMLTYPES GetXMLTypes(string sfilename)
        {
            string line = "";

            StringBuilder builder = new StringBuilder();
            char[] cbuffer = new char[2048];
            FileStream fileStrm = new FileStream(sfilename, FileMode.Open, FileAccess.Read);

            // The sample is read as Windows-1252, so any byte decodes to some character and the
            // search never fails on invalid bytes.
            StreamReader rdr = new StreamReader(fileStrm, System.Text.Encoding.GetEncoding(1252));
            rdr.ReadBlock(cbuffer, 0, cbuffer.Length);
            // Append(char[]) adds the whole buffer, so a file shorter than 2048 characters leaves
            // trailing '\0' characters, which IndexOf simply does not match.
            line = builder.Append(cbuffer).ToString();

            rdr.Close();
            fileStrm.Close();

            // The tests are made on lowercased text and in this order, so a file that names both
            // the MODS and MARCXML namespaces is reported as mods3.
            if (line.ToLower().IndexOf("http://www.loc.gov/mods/v3") > -1)
                return mglobal.XMLTYPES.mods3;
            else if (line.ToLower().IndexOf("http://www.loc.gov/marc21/slim") > -1)
                return mglobal.XMLTYPES.marc21xml;
            else if (line.ToLower().IndexOf("http://purl.org/dc") > -1)
                return mglobal.XMLTYPES.dc;

            // If no namespace matches, or the string is not in the first 2048 characters, the
            // result is none.
            return mglobal.XMLTYPES.none;
        }

        #endregion
        #region printing Handlers

        private void OnBeginPrint(object sender, PrintEventArgs e)
        {
            char[] param = { '\n' };
            // When the user chooses Selection in the print dialog, only the selected text is split
            // on '\n'; otherwise every line of the box is printed.
            if (printDialog.PrinterSettings.PrintRange == PrintRange.Selection)
                lines = rtxt_Edit.SelectedText.Split(param);
            else
                lines = rtxt_Edit.Lines;


        }

        /// <summary>
        /// Draws lines from the shared lines array, starting at linesPrinted, until the running top
        /// position reaches the bottom margin, then asks for another page.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            int leftMargin = e.MarginBounds.Left;
            int topMargin = e.MarginBounds.Top;
            RectangleF obj;
            SizeF stringsize;

            //Create the print brush based on the colors assigned to the text.
            Brush pbrush = new SolidBrush(rtxt_Edit.ForeColor);
            while (this.linesPrinted < this.lines.Length)
            {
                // A blank or whitespace-only line is measured as a single space, so it still moves
                // the position down by one line of the font.
                if (this.lines[this.linesPrinted].Trim().Length == 0)
                {
                    obj = new RectangleF(leftMargin, topMargin, e.MarginBounds.Width, e.MarginBounds.Height);
                    stringsize = e.Graphics.MeasureString(" ", rtxt_Edit.Font, new SizeF(e.MarginBounds.Width, (float)e.MarginBounds.Height));
                }
                else
                {
                    obj = new RectangleF(leftMargin, topMargin, e.MarginBounds.Width, e.MarginBounds.Height);
                    // Measuring within the margin width also counts wrapped rows, so a long line
                    // that wraps moves the position down by its full wrapped height.
                    stringsize = e.Graphics.MeasureString(this.lines[this.linesPrinted], rtxt_Edit.Font, new SizeF(e.MarginBounds.Width, e.MarginBounds.Height));
                }

                e.Graphics.DrawString(this.lines[this.linesPrinted++],
                                    rtxt_Edit.Font,
                                    pbrush,
                                    obj);
                topMargin = topMargin + System.Convert.ToInt32(stringsize.Height);

                // The test comes after drawing, so the line that pushes the position past the
                // bottom has already been drawn on this page.
                if (topMargin >= e.MarginBounds.Bottom)
                {
                    e.HasMorePages = true;
                    return;
                }
            }

            // The counter is reset only after the last line, so the next print job starts again
            // from the first line.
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
            // intAction is set to 0 before the dedup form is shown.
            dup.intAction = 0;
            dup.Show();
        }

        #endregion

        #region Interfaces.IHost members and APIs

        /// <summary>
        /// Gives plugins direct access to the editor's rich text box, so plugin changes show in the
        /// editor at once.
        /// </summary>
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
            if (File.Exists(sfilename))
            {
                File.Delete(sfilename);
            }
        }

        public System.IO.StreamReader ReadFile(string sfilename)
        {
            // The default encoding is UTF-8.
            return this.ReadFile(sfilename, "utf8");
        }

        /// <summary>
        /// Encoding names are compared case-insensitively; only "utf8" and "ansi" are known, and
        /// any other name returns null, so callers must check the result.
        /// </summary>
        public System.IO.StreamReader ReadFile(string sfilename, string encoding)
        {
            FileStream fs = new FileStream(sfilename, FileMode.Open, FileAccess.Read);
            StreamReader retStream;
            switch (encoding.ToLower())
            {
                case "utf8":
                    {
                        UTF8Encoding rencode = new UTF8Encoding(false);
                        // This StreamReader constructor still detects a byte order mark, so a
                        // UTF-8 file with a BOM is read without the mark.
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
            // FileMode.Create makes a new file or truncates an existing one, so earlier content is
            // lost as soon as the writer is obtained.
            FileStream fs = new FileStream(sfilename, FileMode.Create, FileAccess.Write);
            StreamWriter retStream;
            switch (sencoding.ToLower())
            {
                case "utf8":
                    {
                        // Passing false means the UTF-8 writer emits no byte order mark at the
                        // start of the file.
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
            // An empty path fails the File.Exists check in the string overload, so the button is
            // added without an image.
            return this.AddButton("", caption);
        }

        public System.Windows.Forms.ToolStripButton AddButton(System.Drawing.Image icon, string caption)
        {
            System.Windows.Forms.ToolStripButton tbs = new System.Windows.Forms.ToolStripButton();
            tbs.ToolTipText = caption;
            tbs.Image = icon;
            this.tbar1.Items.Add(tbs);
            // The caption is also the button's name and tooltip, so two buttons with the same
            // caption share a name.
            tbs.Name = caption;

            return tbs;
        }

        public System.Windows.Forms.ToolStripButton AddButton(string icon, string caption)
        {
            System.Windows.Forms.ToolStripButton tbs = new System.Windows.Forms.ToolStripButton();
            tbs.ToolTipText = caption;
            // The image is loaded only when the icon path exists; otherwise the button is still
            // added, with no image.
            if (System.IO.File.Exists(icon))
            {
                Image image = System.Drawing.Image.FromFile(icon);
                tbs.Image = image;
            }
            this.tbar1.Items.Add(tbs);
            tbs.Name = caption;

            return tbs;
        }

        /// <summary>
        /// Buttons are removed by reference, so a plugin must keep the button returned by
        /// AddButton.
        /// </summary>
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
            // The path is the user data path with "template" appended directly, then the separator
            // and the file name.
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

        /// <summary>
        /// pindex counts from 1: pindex 1 runs taskfiles[0], and an index past the list throws.
        /// </summary>
        private void RunTask(int pindex)
        {
            string path = this.taskfiles[pindex - 1];
            RunTask(path);
        }

        private void RunTask(string lpath)
        {
            RunTask(lpath, false, null);
        }

        #endregion
        
    }
}
