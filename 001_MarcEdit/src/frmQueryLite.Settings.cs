/*
 * Handles the query form's settings panel, its database edit/delete mode and the optional
 * duplicate filter for retrieved records. Row selections in listView1 build a reorderable
 * preference list in lstPreference, and the settings are written one key at a time through
 * cglobal.cxmlini.BatchSaveSettings under the "config" section at MEBatchPath. The panels PSingle
 * and PModify are swapped by calling BringToFront. CheckForDuplicate splits a record into fields
 * and builds a key from each field whose tag is listed in txtControlfields; IsDuplicate then
 * checks the key against a Hashtable the caller keeps across records, which maps each key to the
 * length of the first record that produced it.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
{
    public partial class frmQueryLite : System.Windows.Forms.Form
    {
        /// <summary>
        /// Keeps lstPreference in step with the selection by adding "id: &lt;column 0&gt;:
        /// &lt;column 1&gt;" when a row is selected and removing the same string when it is
        /// deselected, so both branches must build the text the same way; for example, a row "LOC"
        /// / "Library" becomes "id: LOC: Library".
        /// </summary>
        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {

            // Preference Changes...
            if (e.IsSelected == true)
            {
                lstPreference.Items.Add("id: " +
                    e.Item.SubItems[0].Text + ": " + e.Item.SubItems[1].Text);
            }
            else
            {
                // IndexOf returns the first equal entry, or -1 when the text is not in the list,
                // which the check below skips.
                int i = lstPreference.Items.IndexOf("id: " +
                       e.Item.SubItems[0].Text + ": " + e.Item.SubItems[1].Text);
                if (i > -1)
                {
                    lstPreference.Items.RemoveAt(i);
                }
            }

            // The ordering controls are shown only when two or more rows are selected, and are
            // hidden for one or none.
            bool flag = false;
            if (listView1.SelectedIndices.Count > 1)
                flag = true;

            label3.Visible = flag;
            lstPreference.Visible = flag;
            cmdMoveUp.Visible = flag;
            cmdMoveDown.Visible = flag;

            // DoEvents processes pending window messages, so the visibility changes are drawn
            // before the handler returns.
            System.Windows.Forms.Application.DoEvents();

        }

        /// <summary>
        /// Moves the selected entry down one place by removing it and reinserting it at i + 1, then
        /// reselecting it so repeated clicks keep moving the same entry; for example, with [A, B,
        /// C] and B selected (i = 1) the result is [A, C, B] with index 2 selected.
        /// </summary>
        private void cmdMoveDown_Click(object sender, System.EventArgs e)
        {
            string strValue = "";
            int i = lstPreference.SelectedIndex;
            if (i > -1)
            {
                // The last entry has no place below it, so the user gets a message instead of a
                // move.
                if (i != lstPreference.Items.Count - 1)
                {
                    strValue = lstPreference.Items[i].ToString();
                    lstPreference.Items.RemoveAt(i);
                    lstPreference.Items.Insert(i + 1, strValue);
                    lstPreference.SelectedIndex = i + 1;
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("Item cannot be moved lower");
                }
            }
        }

        /// <summary>
        /// Returns (true, length) when needle was already recorded, where length is that of the
        /// record stored with it. A new needle is stored and reported as not
        /// duplicate. A blank needle is never stored and never matches. Keys compare
        /// case-sensitively.
        /// </summary>
        internal Tuple<bool, int> IsDuplicate(string needle, ref Hashtable haystack, int reclength)
        {
            // Trim makes a whitespace-only needle count as blank; a null needle throws here, as
            // Trim is called on it.
            if (needle.Trim().Length == 0)
                return Tuple.Create(false, 0);

            // If the value is in the list, pass back true - so the item
            // can be ignored
            if (haystack.ContainsKey(needle) == true)
                return Tuple.Create(true, (int)haystack[needle]);

            // else add the item to the list
            haystack.Add(needle, reclength);
            return Tuple.Create(false, 0);
        }

        /// <summary>
        /// Returns the first (true, stored length) hit found across the record's fields, or (false,
        /// 0) when no field key was seen before; len, the length of the whole line, is what gets
        /// stored with each new key. Because pcontrol_fields is reread from txtControlfields on
        /// every call, edits to that box apply from the next record on.
        /// </summary>
        private Tuple<bool, int> CheckForDuplicate(string line, ref Hashtable ids, int db_index)
        {
            string[] fields = null;
            int len = line.Length;

            //Set the control field array
            pcontrol_fields = txtControlfields.Text;

            // THIS ISN'T PART OF THE TASK BROKER...
            // THIS Just provides an alternative way of ensuring all retrieved records are unique.
            if (cglobal.mglobal.IsMARCString(line))
            {
                int outvalue = 0;
                // A MARC record is broken into text with one field per line, split on "\n"; any
                // other line is treated as one field. Later code compares characters 1 to 3 of
                // each field with the tag and skips character 0.
                fields = cglobal.mglobal.CreateMARCEngine().MarcBreak(line, 1, out outvalue).Split("\n".ToCharArray());
            }
            else
            {
                fields = new string[1];
                fields[0] = line;
            }

            // Each comma-separated entry holds a tag in its first three characters and,
            // optionally, a "$" followed by subfield codes from position 4; for example "020$az"
            // asks for subfields a and z of tag 020.
            string[] control_fields = pcontrol_fields.Split(",".ToCharArray());

            // index -- length 
            Tuple<bool, int> return_value = Tuple.Create(false, 0);

            // Loop through the field menu...check if the record is a duplicate...
            // The duplicate check check in this case...is based on certain fields in the record.
            foreach (string f in fields)
            {
                // Once we have a duplicate...I won't be getting any other cases...
                if (return_value.Item1 == true) break;

                if (f.Trim().Length > 0)
                {
                    // This first filter only checks that the tag occurs somewhere in the raw
                    // setting text; the loop below then requires an exact match on the first three
                    // characters of an entry.
                    if (pcontrol_fields.IndexOf(f.Substring(1, 3)) > -1)
                    {
                        foreach (string s in control_fields)
                        {
                            // Entries shorter than three characters are skipped.
                            if (s.Length >= 3 && f.Substring(1, 3) == s.Substring(0, 3))
                            {
                                // This field contains a subfield
                                if (s.IndexOf("$") > -1)
                                {
                                    // Builds the key by joining, in the order the codes are
                                    // listed, the data of the first subfield that starts with each
                                    // code. Part 0 of the split is skipped because it is the text
                                    // before the first "$". Example: field "=020  \\$a123$zX" with
                                    // entry "020$az" splits to ["=020  \\", "a123", "zX"] and
                                    // gives the key "123X".
                                    string shortstring = s.Substring(4);
                                    string[] subfields = f.Split("$".ToCharArray());

                                    string tempstring = "";

                                    // Reconstruct the field to include only the subfield information desired
                                    for (int a = 0; a < shortstring.Length; a++)
                                    {
                                        for (int b = 1; b < subfields.Length; b++)
                                        {
                                            if (subfields[b].StartsWith(shortstring[a].ToString()))
                                            {
                                                tempstring += subfields[b].Substring(1);
                                                break;
                                            }
                                        }
                                    }

                                    // The empty catch swallows any exception and leaves
                                    // return_value unchanged.
                                    try
                                    {
                                        // Just call done...if we have a match, we don't care...
                                        return_value = IsDuplicate(tempstring, ref ids, len);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    // For a whole-field entry, fields of seven characters or fewer
                                    // give no key.
                                    if (f.Length > 7)
                                    {
                                        if (f.Substring(6).IndexOf("$") > -1)
                                        {
                                            try
                                            {
                                                // When a "$" follows offset 6, the key starts at
                                                // offset 10, which skips a two-character subfield
                                                // code; for "=245  10$aTitle" the key is "Title". A
                                                // field too short for offset 10 throws, and the
                                                // empty catch absorbs it.
                                                return_value = IsDuplicate(f.Substring(10), ref ids, len);
                                                if (return_value.Item1 == true) break;
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // Without subfields the key is everything from
                                                // offset 6; for example "=001  ocm123" gives
                                                // "ocm123".
                                                return_value = IsDuplicate(f.Substring(6), ref ids, len);
                                                if (return_value.Item1 == true) break;
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }

                            // A hit stops the scan of entries; the check at the top of the outer
                            // loop then stops the scan of fields.
                            if (return_value.Item1 == true) break;
                        }
                    }
                }
            }
            return return_value;
        }

        private void cmdSaveSettings_Click(object sender, System.EventArgs e)
        {
            string strValue = "";
            // The radio buttons map to batch_download "0" (all records), "1" (preferred) or "2"
            // (most complete), and "0" is used when none is checked.
            if (rdAllRecords.Checked == true)
                strValue = "0";
            else if (rdDownloadPreferred.Checked == true)
                strValue = "1";
            else if (rdDownloadMostComplete.Checked == true)
                strValue = "2";
            else
                strValue = "0";

            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "batch_download", strValue);


            strValue = txtControlfields.Text;
            // An empty box saves the control fields already held in pcontrol_fields instead of an
            // empty value.
            if (strValue == "")
                strValue = this.pcontrol_fields;


            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "batch_control_fields", strValue);

            // The mapping is inverted: a checked overwrite prompt is saved as "0" and an unchecked
            // one as "1".
            if (ckPromptOverwrite.Checked == true)
                strValue = "0";
            else
                strValue = "1";

            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "save_behavior", strValue);
            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "save", txt_global_savefile.Text);
            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "batch_log_save_path", txt_batch_save_file.Text);

            // Using the system proxy clears the stored proxy and sets auto_detect to "1". A manual
            // proxy is saved with auto_detect "0" only when its text is not blank; a blank manual
            // proxy leaves both stored values as they were.
            if (ckSystemProxy.Checked == true)
            {
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "proxy", "");
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "auto_detect", "1");
            }
            else
            {
                if (ckSystemProxy.Checked == false && txtLocalProxy.Text.Trim().Length > 0)
                {
                    cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "proxy", txtLocalProxy.Text);
                    cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "auto_detect", "0");
                }
            }

            // After saving, the form returns to the main search panel.
            this.PSingle.BringToFront();
        }

        private void cmdCloseSettings_Click(object sender, System.EventArgs e)
        {
            this.PSingle.BringToFront();
        }

        private void pictOpenClose_Click(object sender, EventArgs e)
        {

            // The argument passed to SetEncodingOptions is chosen by comparing the group box's
            // current height with encoding_group_height.
            if (this.groupBox1.Height >= this.encoding_group_height)
                this.SetEncodingOptions(true);
            else
                this.SetEncodingOptions(false);

        }

        private void frmQueryLite_ResizeEnd(object sender, EventArgs e)
        {
            try
            {
                // After each resize the form is held to a height of at least 600; the catch sets
                // 600 if the first assignment throws.
                if (this.Height < 600)
                    this.Height = 600;
            }
            catch
            {
                this.Height = 600;
            }
        }


        /// <summary>
        /// Switches the database list into edit mode: it reloads the databases, allows one
        /// selection, relabels the select button "Edit", shows the delete buttons and brings
        /// PModify forward; cmdDeleteClose_Click hides those buttons again.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            ReadDbs(cglobal.mglobal.MEBatchPath(), null);
            listView1.MultiSelect = false;
            this.cmdSelectDatabase.Text = "Edit";
            cmdDelete_db.Visible = true;
            cmdDeleteClose.Visible = true;
            this.PModify.BringToFront();
        }

        private void cmdDelete_db_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedIndices.Count > 0)
            {
                ListViewItem the_items = listView1.Items[listView1.SelectedIndices[0]];
                string db_name = the_items.Text;
                try
                {
                    if (MessageBox.Show("Are you should you want to delete this database?", "Selection Error", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        cglobal.cxmlini.BatchDeleteDatabase(cglobal.mglobal.MEBatchPath(), db_name);
                        // The id leaves the search order, and defaults are reloaded before the
                        // list, so nothing still points at the removed database.
                        string order = "";
                        cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "current_id", "", ref order);
                        // The removed id is dropped from the semicolon-separated order. Wrapping
                        // the list in semicolons makes only whole ids match, so removing "B"
                        // leaves "AB" alone. Example: "A;B;C" becomes ";A;B;C;", then ";A;C;",
                        // then "A;C" after trimming.
                        cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "current_id", (";" + order + ";").Replace(";" + db_name + ";", ";").Trim(';'));
                        this.LoadDefault();
                        ReadDbs(cglobal.mglobal.MEBatchPath(), null);
                    }
                }
                catch
                {
                    // Any exception from the delete or from the settings calls is reported with
                    // this one message.
                    cglobal.mglobal.RaiseError("Unable to delete the selected value.");
                }

            }
        }

        private void cmdDeleteClose_Click(object sender, EventArgs e)
        {
            PSingle.BringToFront();
            // Hides the delete controls and restores the select button's default label,
            // pEditButton_Default.
            cmdDeleteClose.Visible = false;
            cmdDelete_db.Visible = false;
            this.cmdSelectDatabase.Text = pEditButton_Default;
        }

        private void actionsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void cmd_set_save_file_Click(object sender, EventArgs e)
        {
            // FilterIndex property represents the index of the filter currently selected in the file dialog box.
            // 1 = *.mrc
            // 2 = *.mrk
            // 3 = *.*
            SaveFileDialog saveFile = new SaveFileDialog();
            // With OverwritePrompt off, the dialog does not ask about choosing an existing file;
            // the chosen name is only placed in txt_global_savefile and is saved later by
            // cmdSaveSettings_Click.
            saveFile.OverwritePrompt = false;
            saveFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            saveFile.SupportMultiDottedExtensions = true;
            saveFile.DefaultExt = ".mrc";
            saveFile.Filter = "MARC File (*.mrc)|*.mrc|Mnemonic File (*.mrk)|*.mrk|All Files (*.*)|*.*";

            if (saveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                txt_global_savefile.Text = saveFile.FileName;
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void cmd_batch_save_file_Click(object sender, EventArgs e)
        {
            BrowseForFolder folderSelect = new BrowseForFolder();
            string filename = folderSelect.browseDialog("Select Batch Save Directory");
            // The stored folder always ends in a directory separator; an empty result from the
            // dialog becomes the separator alone.
            if (!filename.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                filename += System.IO.Path.DirectorySeparatorChar.ToString();

            this.txt_batch_save_file.Text = filename;
        }

        private void LnkClearResults_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //unused
        }

        private void CkSystemProxy_CheckedChanged(object sender, EventArgs e)
        {
            // The manual proxy box can be edited only while the system proxy option is off.
            if (ckSystemProxy.Checked == true)
            {
                txtLocalProxy.Enabled = false;
            }
            else
            {
                txtLocalProxy.Enabled = true;
            }
        }

        private void cmdSearch_new_Click(object sender, EventArgs e)
        {
            // Any previous log file is deleted before a new query; a failed delete is ignored and
            // the query still runs.
            if (this.str_Log_String_Path.Length > 0 && File.Exists(str_Log_String_Path))
            {
                try
                {
                    File.Delete(this.str_Log_String_Path);
                }
                catch
                { }
            }

            DoQuery(0);
        }

        private void lstAttributes2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A conditional is chosen by default (index 0) when the attribute list changes and
            // none is selected yet.
            if (cmbConditional.SelectedIndex == -1)
            {
                cmbConditional.SelectedIndex = 0;
            }
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            // Opens a browser window at a fixed search page, with its menu and the copy item for
            // Z39.50/SRU data made visible.
            frmBrowser f = new frmBrowser();
            f.webBrowser1.Url = new System.Uri("http://irspy.indexdata.com/find.html");
            f.menuStrip1.Visible = true;
            f.copyZ3950SRUDataToolStripMenuItem.Visible = true;
            f.Show();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only when disposing is true, before the base form
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
