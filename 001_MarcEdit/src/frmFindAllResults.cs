/*
 * Shows the results of a find-all search in a sortable list and lets the user act on the selected
 * hit. Jumping to a hit works out which page holds the record and has the editor show that page.
 * It then scans the editor's lines for record leader lines to place the caret and runs a find for
 * the hit's text from there. Edit Find Query reopens a find dialog with the stored search string
 * and options and closes this form. The copy and save icons export either the stored find_objects
 * lines or, if there are none, the list rows as tab-separated text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    public partial class frmFindAllResults : Form
    {
        /// <summary>
        /// Editor the results belong to; JumpToPage reads its paging values and moves its caret,
        /// and FindUpdate uses it to build the find dialog when it is not null.
        /// </summary>
        public meEditor objEditor;

        /// <summary>
        /// Holds the current sort column and direction; lstresults_ColumnClick changes them before
        /// calling Sort.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;
        //need these for the repeat
        internal bool isRegEx;
        internal bool isMatch;
        /// <summary>
        /// Raw result lines; when this holds at least one entry, copy and save export it instead of
        /// the list rows.
        /// </summary>
        internal List<string> find_objects;


        internal string gFindString = "";
        /// <summary>
        /// Index of the last row jumped to, or -1 for none; the Activated handler selects that row
        /// again.
        /// </summary>
        internal int oldSelection = -1;
        public frmFindAllResults(meEditor frm = null)
        {
            objEditor = frm;
            InitializeComponent();

           
            // Create an instance of a ListView column sorter and assign it 
            // to the ListView control.
            lvwColumnSorter = new ListViewColumnSorter();
            // The sorter has to be attached before any ColumnClick so that lstresults.Sort uses
            // it.
            this.lstresults.ListViewItemSorter = lvwColumnSorter;
            oldSelection = -1;

        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void JumpToPage()
        {
            if (lstresults.SelectedItems.Count > 0)
            {
                // Saved so the row can be selected again when this form is reactivated.
                oldSelection = lstresults.SelectedIndices[0];
                int totalRecords = (int)objEditor.TotalRecords;
                int maxPage = (int)objEditor.MaxPage;
                string rtemp = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100", ref rtemp);

                // The record number comes from the second subitem's Name, not from its displayed
                // Text.
                int record = Convert.ToInt32(lstresults.SelectedItems[0].SubItems[1].Name);
                int results = 0;
                // Rounds the page number up: with 100 records per page, record 250 gives 250 % 100
                // = 50, so the page is 250 / 100 + 1 = 3, while record 200 gives exactly page 2.
                if ((record % Convert.ToInt32(rtemp)) != 0)
                {
                    results = (record / Convert.ToInt32(rtemp)) + 1;
                }
                else
                {
                    results = record / Convert.ToInt32(rtemp);
                }

                objEditor.JumpToPage(results);
                // Caret goes to the start of the new page before the record is searched for.
                objEditor.rtxt_Edit.SelectionStart = 0;
                Application.DoEvents();

                try
                {
                    int recordposition = 0;
                    // Record's place within its page: record 250 with 100 per page gives 50; an
                    // exact multiple such as 200 gives 0, which the next line replaces with the
                    // record number itself.
                    int record_count = record % Convert.ToInt32(rtemp);
                    int lookupvalue = 0;
                    int totalintest = 0;
                    int newValue = 0;
                    if (record_count == 0) record_count = record;

                    //determine if there is a newline
                    if (objEditor.rtxt_Edit.Text.IndexOf("\r\n") > -1)
                    {
                        // Each line's length plus the newline width gives a running character
                        // offset, so the width must match the text: 2 for CR LF, otherwise 1.
                        totalintest = 2;
                    }
                    else
                    {
                        totalintest = 1;
                    }

                    bool search_complete = false;
                    int LengthToSubtract = 0;
                    string[] lines = objEditor.rtxt_Edit.Lines;
                    foreach (string line in lines)
                    {
                        newValue += line.Length + totalintest;
                        // Leader lines are found case-insensitively by =LDR or =000 and mark where
                        // records start; only these lines advance lookupvalue.
                        if (line.ToLower().StartsWith("=ldr") || line.ToLower().StartsWith("=000"))
                        {
                            LengthToSubtract = line.Length;
                            // lookupvalue counts the leader lines already passed, so with
                            // record_count 2 the match is on the third leader line.
                            if (record_count == lookupvalue)
                            {
                                try
                                {
                                    objEditor.rtxt_Edit.SelectionStart = newValue - totalintest;
                                    // This second assignment is the one that stays; a negative
                                    // result makes the setter throw, and the catch then falls back
                                    // to offset 0.
                                    objEditor.rtxt_Edit.SelectionStart = recordposition - line.Length - totalintest - 1;
                                }
                                catch
                                {
                                    objEditor.rtxt_Edit.SelectionStart = 0;
                                }


                                Application.DoEvents();

                                search_complete = true;
                                break;
                            }
                            else
                            {
                                // Offset just past this leader line; the next match uses it to
                                // place the caret.
                                recordposition = newValue;
                                lookupvalue++;

                            }
                        }
                    }

                    // Runs when the loop ends without a match, placing the caret from the last
                    // leader line seen and the length of that line.
                    if (!search_complete)
                    {
                        objEditor.rtxt_Edit.SelectionStart = newValue - totalintest;
                        objEditor.rtxt_Edit.SelectionStart = recordposition - LengthToSubtract - totalintest - 1;
                        Application.DoEvents();
                        search_complete = true;
                    }
                    if (search_complete)
                    {
                        // A temporary find dialog on the same editor searches for the hit's text
                        // from the caret and is then closed.
                        FindReplace f = new FindReplace(objEditor);
                        f.txt_F_Find.Text = lstresults.SelectedItems[0].SubItems[0].Text;
                        f.ProcessFindRequest(false, true);
                        f.Close();
                    }
                }
                catch
                {
                }
            }
            else
            {
                // Reached when no row is selected; nothing is moved in the editor.
                cglobal.mglobal.RaiseMessage("Must select a record to jump to");
                return;
            }
        }

        private bool numberSort = true;

        /// <summary>
        /// Clicking the column already sorted reverses its direction; any other column becomes the
        /// sort column in ascending order.
        /// </summary>
        private void lstresults_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }
            // Perform the sort with these new sort options.
            lstresults.Sort();
            // numberSort records whether the first column was the last one sorted.
            if (e.Column == 0)
            {
                numberSort = true;
            }
            else
            {
                numberSort = false;
            }
        }

        private void lstresults_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void FindUpdate()
        {
            MarcEdit.FindReplace f = null;
            if (objEditor != null)
            {
                f = new MarcEdit.FindReplace(objEditor);
            }
            else
            {
                // Without an editor, the find dialog is created without one.
                f = new FindReplace();
            }
           

            f.txt_F_Find.Text = gFindString;
           
            // Regex takes precedence, so match case is ticked only when regex is off.
            if (isRegEx)
            {
                f.ck_find_regex.Checked = true;
            }
            else if (isMatch)
            {
                f.ck_f_match_case.Checked = true;
            }
            
            // The search runs before the dialog is shown; this results form then closes.
            f.cmdNav_Find_Click(this, new EventArgs());
            f.Show();
            this.Close();
        }

        private void frmFindAllResults_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this, false);
        }

        private void pic_Print_Click(object sender, EventArgs e)
        {
            // An empty path skips the save.
            string s_file = cglobal.mglobal.SaveFile("", "Text Files (*.txt)|*.txt|All Files (*.*)|*.*", "*.txt", "Save File");
            if (s_file != "")
            {
                StringBuilder sb = new StringBuilder();
                if (find_objects != null && find_objects.Count > 0)
                {
                    int i = find_objects.Count;
                    for (int j = 0; j < i; j++)
                    {
                        sb.AppendLine(find_objects[j]);
                    }
                }
                else
                {
                    int i = lstresults.Items.Count;
                    for (int j = 0; j < i; j++)
                    {
                        sb.AppendLine(lstresults.Items[j].SubItems[0].Text + "\t" + lstresults.Items[j].SubItems[1].Text);
                    }

                }
                // WriteLine adds one more line break after the last AppendLine; the file is
                // written as UTF-8 and replaces any existing file.
                System.IO.StreamWriter sw = new System.IO.StreamWriter(s_file, false, Encoding.UTF8);
                sw.WriteLine(sb.ToString());
                sw.Close();
                cglobal.mglobal.RaiseMessage("Content has been saved.");
            }
        }

        private void pic_Copy_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();

            if (find_objects != null && find_objects.Count > 0)
            {
                int i = find_objects.Count;
                for (int j = 0; j < i; j++)
                {
                    sb.AppendLine(find_objects[j]);
                }
            }
            else
            {
                int i = lstresults.Items.Count;
                for (int j = 0; j < i; j++)
                {
                    sb.AppendLine(lstresults.Items[j].SubItems[0].Text + "\t" + lstresults.Items[j].SubItems[1].Text);
                }

            }
            try
            {
                
                // Clipboard.SetText throws on an empty string, so with nothing to copy the catch
                // absorbs the error and no message is shown.
                Clipboard.SetText(sb.ToString());
                cglobal.mglobal.RaiseMessage("Content saved to the clipboard");
            }
            catch
            {
            }

        }

        /// <summary>
        /// Marks the remembered row as selected again each time the form regains focus.
        /// </summary>
        private void frmFindAllResults_Activated(object sender, EventArgs e)
        {
            //restore selection
            if (oldSelection > -1)
                lstresults.Items[oldSelection].Selected = true;
        }

        /// <summary>
        /// Jump to Record and double-clicking a row take the same path through JumpToPage.
        /// </summary>
        private void LnkJump_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.JumpToPage();
        }

        private void LnkEditQuery_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.FindUpdate();
        }

        private void lstresults_DoubleClick(object sender, EventArgs e)
        {
            //Jump
            this.JumpToPage();
        }

    }
}
