/*
 * Lets the user browse, search, edit, copy and delete regular expressions kept in a local
 * tab-separated store file, and optionally search or publish them through a remote JSON service.
 * Loading fills three index-aligned lists from the file. Searches write "index: label" rows into
 * the results list, and the number before the colon is what double-click, delete and save later
 * use to find an entry. Saving backs up the file, then rewrites it or appends one line, and posts
 * shared expressions to the remote address. A public search replaces the local entries in memory
 * with remote results, so later saves and deletes depend on the mode the last search left in
 * isPublic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MarcEdit.Properties;

namespace MarcEdit
{
    public class frmExpressionStore : Form
    {
        const string REGEX_URL = "https://regexstore.example/software/regex_store.php";

        /// <summary>
        /// The store's address: settings/regex_store_url when set there, else REGEX_URL.
        /// </summary>
        private static string RegexUrl()
        {
            string url = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "regex_store_url", REGEX_URL, ref url);
            return url;
        }

        /// <summary>
        /// Every entry read from the file or returned by a public search; the number before the
        /// colon in each results row is an index into this list.
        /// </summary>
        internal List<Expression_Structure> list_expressions = new List<Expression_Structure>();
        internal Dictionary<int, Expression_Structure> remote_expressions = new Dictionary<int, Expression_Structure>();
        /// <summary>
        /// Names only, index-aligned with list_expressions for local entries; a public search
        /// clears it and leaves it empty, which is why the save path checks its count before
        /// writing into it.
        /// </summary>
        internal List<string> name_expressions = new List<string>();
        /// <summary>
        /// Per entry, name, description and expression joined with tabs, so a keyword search
        /// matches any of the three; aligned with list_expressions the same way as
        /// name_expressions.
        /// </summary>
        internal List<string> keyword_expressions = new List<string>();
        /// <summary>
        /// Index of the entry loaded into the editor, or -1 when none; -1 makes the next save
        /// append a new entry instead of replacing one.
        /// </summary>
        internal int current_expression = -1;
        /// <summary>
        /// Set from the public checkbox after each search, so it reflects the mode the current
        /// results came from rather than the checkbox's present state.
        /// </summary>
        internal bool isPublic = false;
        public frmExpressionStore()
        {
            InitializeComponent();
        }

        private void frmExpressionStore_Load(object sender, EventArgs e)
        {
            LoadExpressions();
            // An empty query matches every entry, because IndexOf with an empty string returns 0;
            // true suppresses the completion message.
            SearchKeyword("", true);
            cglobal.mglobal.SizeLabels(this, false);
        }

        /// <summary>
        /// Rebuilds the three lists from the store file, giving each line the next index. A missing
        /// file leaves them empty, and any exception is swallowed, leaving only the lines read
        /// before it.
        /// </summary>
        private void LoadExpressions()
        {
            list_expressions.Clear();
            name_expressions.Clear();
            keyword_expressions.Clear();
            
            try
            {
                if (System.IO.File.Exists(cglobal.mglobal.ConfigDataPath() + "reg_expression_store.txt"))
                {
                    StreamReader sr = new StreamReader(cglobal.mglobal.ConfigDataPath() + "reg_expression_store.txt", new UTF8Encoding(false), false);
                    while (sr.Peek() > -1)
                    {
                        string line = sr.ReadLine();
                        // Blank lines are skipped and take no index.
                        if (line.Length > 0)
                        {
                            // Field order is expression, name, description, share flag, id,
                            // matching what SaveExpressions writes.
                            string[] fields = line.Split("\t".ToCharArray());
                            Expression_Structure es = new Expression_Structure();
                            // Lines with fewer than four fields are kept as a bare expression with
                            // empty name and description. A share field that is not an integer
                            // reads as not shared.
                            if (fields.Length >= 4)
                            {
                                es.name = fields[1];
                                // Turns the [\n] and [\r] tokens written by Normalize back into
                                // line breaks, so a multi-line description survives being stored
                                // on one line.
                                es.description = fields[2].Replace("[\\n]", "\n").Replace("[\\r]", "\r");
                                es.expression = fields[0];
                                // Any nonzero integer counts as shared, so the 1 and 0 written by
                                // SaveExpressions map to true and false.
                                es.share = int.TryParse(fields[3], out int ishare) && ishare != 0;
                                if (fields.Length >= 5)
                                    es.id = fields[4];
                                else
                                    es.id = "";
                            }
                            else
                            {
                                es.expression = fields[0];
                                es.name = "";
                                es.description = "";
                                es.share = false;
                                es.id = "";
                            }

                            name_expressions.Add(es.name);
                            keyword_expressions.Add(es.name + "\t" + es.description + "\t" + es.expression);
                            // iposition equals the entry's index in all three lists, since each
                            // list gets exactly one item per line.
                            es.iposition = name_expressions.Count - 1;
                            list_expressions.Add(es);
                        }
                    }
                    sr.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// Copies one entry into the editor; position must be a valid list_expressions index, as
        /// taken from a results row. Delete stays disabled in public mode because the list then
        /// holds remote results, not store-file entries.
        /// </summary>
        private void LoadItem(int position)
        {
            Expression_Structure es = (Expression_Structure)list_expressions[position];
            txtid.Text = es.id;
            txt_ExpressionName.Text = es.name;
            txt_ExpressionDescription.Text = es.description;
            txt_Expression.Text = es.expression;
            ck_share.Checked = es.share;
            if (isPublic == false)
                cmdDelete.Enabled = true;
            cmdSave.Enabled = true;
            saveExpressionToolStripMenuItem.Enabled = true;
            cmdCopy.Enabled = true;
        }

        /// <summary>
        /// A value type, so an entry read from list_expressions is a copy; changes reach the list
        /// only by assigning the whole struct back, as the save handler does.
        /// </summary>
        internal struct Expression_Structure
        {
            /// <summary>
            /// Index the entry had when it was loaded or appended.
            /// </summary>
            internal int iposition;
            internal string id;
            internal string name;
            internal string description;
            internal string expression;
            internal bool share;
        }

        /// <summary>
        /// Handler for the Delete button. With nothing loaded but a row selected, the index comes
        /// from the row's prefix, so a row "3: Titles" deletes entry 3. The same index is removed
        /// from all three lists to keep them aligned, then the file is rewritten, reloaded and
        /// listed in full again.
        /// </summary>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            if (current_expression == -1 && lst_Results.SelectedIndex > -1)
                current_expression = Convert.ToInt32(lst_Results.SelectedItem.ToString().Split(":".ToCharArray())[0].Trim());
            // With no loaded entry and no selection there is nothing to delete.
            if (current_expression == -1)
                return;
            list_expressions.RemoveAt(current_expression);
            name_expressions.RemoveAt(current_expression);
            keyword_expressions.RemoveAt(current_expression);
            current_expression = -1;
            SaveExpressions();
            lst_Results.Items.Clear();
            LoadExpressions();
            ClearValues();
            SearchKeyword("", true);
        }

        /// <summary>
        /// Copies only the expression text; an empty box and a clipboard exception both end in the
        /// failure message.
        /// </summary>
        private void cmdCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if(!string.IsNullOrEmpty(txt_Expression.Text))
                {
                    Clipboard.SetText(txt_Expression.Text);
                    cglobal.mglobal.RaiseMessage("Data has been copied to the clipboard.");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("Data was unable to be copied to the clipboard.");
                }
            }
            catch
            {
                cglobal.mglobal.RaiseMessage("Data was unable to be copied to the clipboard.");
            }
        }

        /// <summary>
        /// Writes entries to the store file after a backup. By default the whole file is rewritten
        /// from list_expressions. With remote set it instead appends the one given record and
        /// leaves existing lines in place, and does nothing when that record is null.
        /// </summary>
        private void SaveExpressions(bool remote = false, Expression_Structure? remote_expression = null)
        {
            //Let's backup the file...
            BackUpLocalStore();
            
            if (!remote)
            {
              StreamWriter sw = new StreamWriter(cglobal.mglobal.ConfigDataPath() + "reg_expression_store.txt", false, new UTF8Encoding(false));
              for (int i = 0; i < this.list_expressions.Count; i++)
              {
                  string s = ""; 
                  Expression_Structure es = (Expression_Structure)list_expressions[i];
                  // Example: name "A", tab, "B" and description "x", newline, "y" become "A B" and
                  // "x[\n]y", keeping five tab-separated fields on one line; the share flag is
                  // written as 1 or 0.
                  s = es.expression + "\t" + Normalize(es.name) + "\t" + Normalize(es.description) + "\t" + Convert.ToInt32(es.share).ToString() + "\t" + es.id;
                  sw.WriteLine(s);
              }
              sw.Close();
            }
            else
            {
                if (remote_expression != null)
                {
                    StreamWriter sw = new StreamWriter(cglobal.mglobal.ConfigDataPath() + "reg_expression_store.txt", true, new UTF8Encoding(false));
                    Expression_Structure es = (Expression_Structure)remote_expression;
                    // In append mode the share flag comes from the checkbox, not from the record.
                    string s = es.expression + "\t" + Normalize(es.name) + "\t" + Normalize(es.description) + "\t" + Convert.ToInt32(ck_share.Checked).ToString() + "\t" + es.id;
                    sw.WriteLine(s);
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Copies the current store file into a backup folder beside it, named with the file's base
        /// name, a timestamp to the second and .bak; a second backup within the same second
        /// overwrites the first. Old backups are pruned before the new one is made.
        /// </summary>
        private void BackUpLocalStore()
        {
            //ok, backup file..
            string source_file = cglobal.mglobal.ConfigDataPath() + "reg_expression_store.txt";
            string store_location = cglobal.mglobal.ConfigDataPath() + "reg_expression_store_backup" + System.IO.Path.DirectorySeparatorChar;
            // Pruning runs before the folder is created on first use; CleanBackups checks that the
            // folder exists itself.
            CleanBackups(store_location);
            if (!Directory.Exists(store_location))
                Directory.CreateDirectory(store_location);

            try
            {
                string dest_file = (store_location + Path.GetFileNameWithoutExtension(source_file));
                dest_file += DateTime.Now.ToString("yyyy-dd-M--HH-mm-ss") + ".bak";
                if (File.Exists(source_file))
                    File.Copy(source_file, dest_file, true);
            }
            catch (Exception x)
            {
                // A failed backup is only reported; SaveExpressions goes on to write the store
                // file anyway.
                MessageBox.Show(x.ToString());
            }
        }

        /// <summary>
        /// Deletes files in dir last accessed more than three days ago. The try wraps the whole
        /// loop, so the first failed delete stops pruning of the remaining files, and the error is
        /// ignored.
        /// </summary>
        private void CleanBackups(string dir)
        {
            try
            {
                if (Directory.Exists(dir))
                {
                    string[] files = Directory.GetFiles(dir);
                    foreach (string file in files)
                    {
                        FileInfo fi = new FileInfo(file);
                        if (fi.LastAccessTime < DateTime.Now.AddDays(-3))
                            fi.Delete();
                    }
                }   
            }
            catch { }
        }

        /// <summary>
        /// Makes a value fit in one tab-separated field on one line: tabs become spaces, and CR and
        /// LF become the literal tokens [\r] and [\n].
        /// </summary>
        private string Normalize(string s)
        {
            s = s.Replace("\t", " ").Replace("\n", "[\\n]").Replace("\r", "[\\r]");
            return s;
        }
        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Opens the action menu just below the button's bottom edge.
            ActionMenu.Show(cmdSave, new System.Drawing.Point(0, cmdSave.Height));
        }

        /// <summary>
        /// Resets the editor to a blank new entry; with current_expression back at -1, the next
        /// save appends. The save menu item stays disabled until an entry is loaded or New is
        /// chosen.
        /// </summary>
        private void ClearValues()
        {
            txt_Expression.Text = "";
            txt_ExpressionDescription.Text = "";
            txt_ExpressionName.Text = "";
            ck_share.Checked = false;
            cmdCopy.Enabled = false;
            cmdSave.Enabled = true;
            txtid.Text = "";
            saveExpressionToolStripMenuItem.Enabled = false;
            cmdDelete.Enabled = false;
            current_expression = -1;
        }
        
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            //Get a call to Search.  When this call happens, check whether 
            //the flag has been reset...Let's clean some things up.
            lst_Results.Items.Clear();
            // Leaving public mode: a public search emptied the local lists, so they are reloaded
            // from the file first, otherwise a local search would find nothing.
            if (isPublic && ck_Public.Checked == false)
            {
                if (name_expressions.Count == 0)
                {
                    LoadExpressions();
                }
            }
            //By default, we'll take the keywords, do a search on them
            if (this.ck_Metadata.Checked)
                SearchKeyword(this.txt_Search.Text);
            else
                SearchName(this.txt_Search.Text);

            //searches run, set the flag correctly.
            if (ck_Public.Checked == true)
            {
                // Delete is disabled while the results come from the public store.
                isPublic = true;
                cmdDelete.Enabled = false;
            }
            else
            {
                isPublic = false;
                cmdDelete.Enabled = true;
            }
        }
        /// <summary>
        /// Lists entries whose name, description or expression contains s, ignoring case. In local
        /// mode each row's prefix is the entry's list index, so numbers skip entries that don't
        /// match. In public mode the local lists are cleared and replaced by the remote results,
        /// numbered from 0 in arrival order. bsuppress hides the completion message.
        /// </summary>
        private void SearchKeyword(string s, bool bsuppress = false)
        {
            int iPosition = 0;
            if (ck_Public.Checked == false)
            {
                pic_network.Visible = false;
                for (int i = 0; i < this.keyword_expressions.Count; i++)
                {
                    Expression_Structure es = (Expression_Structure)list_expressions[i];
                    if (((string)keyword_expressions[i]).ToLowerInvariant().IndexOf(s.ToLowerInvariant()) > -1)
                    {
                        string label = es.name;
                        // Unnamed entries are listed by their expression text.
                        if (label.Trim().Length == 0)
                            label = es.expression;
                        lst_Results.Items.Add(i + ": " + label);
                    }
                    iPosition = i;
                }
            }
            if (ck_Public.Checked == true)
            {
                pic_network.Visible = true;
                list_expressions.Clear();
                name_expressions.Clear();
                keyword_expressions.Clear();

              
                //go out to the Internet
                string response = cglobal.mglobal.GetURL(RegexUrl() + "?type=all&query=" + Uri.EscapeDataString(s));
                // An empty or whitespace response adds no rows; otherwise the body is parsed as a
                // JSON array of objects, and a parse error propagates to the caller.
                if(response.Trim().Length > 0)
                {
                    var response_json_array = JToken.Parse(response);

                    foreach (var response_json_values in response_json_array)
                    {
                        // Each element is cast to an object; properties other than id, name,
                        // description and expression are ignored, and missing ones leave that
                        // field null.
                        JToken data = (JObject)response_json_values;
                        // Empty objects are skipped without taking a number, so the row prefixes
                        // stay contiguous and match list_expressions indexes.
                        if (data.Count() > 0)
                        {
                            Expression_Structure es = new Expression_Structure();
                            
                            foreach(JProperty item in data.Children())
                            {
                                string key = item.Name;
                                string value = item.Value.ToString();

                                switch(key)
                                {
                                    case "id":
                                        {
                                            es.id = value;
                                            break;
                                        }
                                    case "name":
                                        {
                                            es.name = value;
                                            break;
                                        }
                                    case "description":
                                        {
                                            es.description = value;
                                            break;
                                        }
                                    case "expression":
                                        {
                                            es.expression = value;
                                            break;
                                        }
                                }
                            }

                            // Remote results start unshared, and only list_expressions is filled,
                            // so name_expressions and keyword_expressions stay empty in public
                            // mode.
                            es.share = false;
                            es.iposition = iPosition;
                            list_expressions.Add(es);
                            lst_Results.Items.Add(iPosition + ": " + es.name);
                            iPosition++;
                        }
                    }
                }
                
            }

            if(!bsuppress)
                cglobal.mglobal.RaiseMessage("Search Complete");
        }
        /// <summary>
        /// Works like SearchKeyword but matches on the name alone and asks the remote service with
        /// type=name. Only the public branch raises the completion message.
        /// </summary>
        private void SearchName(string s)
        {
            int iPosition = 0;
            if (ck_Public.Checked == false)
            {
                pic_network.Visible = false;
                // The loop bound uses keyword_expressions while the test reads name_expressions;
                // in local mode both have one item per entry.
                for (int i = 0; i < this.keyword_expressions.Count; i++)
                {
                    Expression_Structure es = (Expression_Structure)list_expressions[i];
                    if (((string)name_expressions[i]).ToLowerInvariant().IndexOf(s.ToLowerInvariant()) > -1)
                    {
                        string label = es.name;
                        if (label.Trim().Length == 0)
                            label = es.expression;
                        lst_Results.Items.Add(i + ": " + label);
                    }
                }
            }
            if (ck_Public.Checked == true)
            {
                pic_network.Visible = true;
                list_expressions.Clear();
                name_expressions.Clear();
                keyword_expressions.Clear();

                //go out to the Internet
                string response = cglobal.mglobal.GetURL(RegexUrl() + "?type=name&query=" + Uri.EscapeDataString(s));
                if (response.Trim().Length > 0)
                {
                    var response_json_array = JToken.Parse(response);

                    foreach (var response_json_values in response_json_array)
                    {
                        JToken data = (JObject)response_json_values;
                        if (data.Count() > 0)
                        {
                            Expression_Structure es = new Expression_Structure();

                            foreach (JProperty item in data.Children())
                            {
                                string key = item.Name;
                                string value = item.Value.ToString();

                                switch (key)
                                {
                                    case "id":
                                        {
                                            es.id = value;
                                            break;
                                        }
                                    case "name":
                                        {
                                            es.name = value;
                                            break;
                                        }
                                    case "description":
                                        {
                                            es.description = value;
                                            break;
                                        }
                                    case "expression":
                                        {
                                            es.expression = value;
                                            break;
                                        }
                                }
                            }

                            es.share = false;
                            es.iposition = iPosition;
                            list_expressions.Add(es);
                            lst_Results.Items.Add(iPosition + ": " + es.name);
                            iPosition++;
                        }
                    }
                }
                cglobal.mglobal.RaiseMessage("Search Complete");
            }
        }

        /// <summary>
        /// Loads the entry whose index is the row's prefix and makes it current, so a later save
        /// replaces it. Rows without a colon are ignored.
        /// </summary>
        private void lst_Results_DoubleClick(object sender, EventArgs e)
        {
            if (lst_Results.SelectedIndex > -1)
            {
                string s = lst_Results.SelectedItem.ToString();
                if (s.IndexOf(":") > -1)
                {
                    // Example: "12: ISBN check" gives 12. Only the text before the first colon is
                    // parsed, so colons inside names do not matter.
                    int i = Convert.ToInt32(s.Split(":".ToCharArray())[0].Trim());
                    current_expression = i;
                    LoadItem(current_expression);
                }
            }
            else
            {
                cglobal.mglobal.RaiseError("No item has been selected.");
            }
        }

        /// <summary>
        /// Enter in the search box runs the same search as the search icon.
        /// </summary>
        private void txt_Search_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                pictureBox3_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Handler for Close Window: offers to save when an entry is loaded or a name has been
        /// typed, then closes whether or not the save ran.
        /// </summary>
        private void cmdClose_Click_1(object sender, EventArgs e)
        {
            if (current_expression > -1 || txt_ExpressionName.Text.Length > 0)
            {
                if (MessageBox.Show("It appears you may have an unsaved expression.  Would you like to save?", "Save Expression?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    saveExpressionToolStripMenuItem_Click(this, new EventArgs());
            }
            this.Close();
        }

        private void saveExpressionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //We typically aren't going to update functional data, although it is technically possible.
            //So, for this save - we'll do business as usual...if rules are set and the data need to be updated remotely.
            //Then we'll post the updates.  I guess we'll assume that if things are in a public shared mode...let's just
            //go ahead and share.

            Expression_Structure es = new Expression_Structure();

            es.name = txt_ExpressionName.Text;
            es.description = txt_ExpressionDescription.Text;
            es.expression = txt_Expression.Text;
            es.share = ck_share.Checked;
            es.id = txtid.Text;

         
            // Editing an existing entry replaces it in place. In public mode the name and keyword
            // lists are empty, so the count checks skip them and only list_expressions is updated.
            if (current_expression > -1)
            {
                //Update the underlying data stores.
                if (name_expressions != null)
                    if (name_expressions.Count > 0)
                        name_expressions[current_expression] = (string)es.name;
                if (keyword_expressions != null)
                    if (keyword_expressions.Count > 0)
                        keyword_expressions[current_expression] = (string)es.name + "\t" + (string)es.description + "\t" + (string)es.expression;

                //update the remote file...
                if (ck_share.Checked == true && txtid.Text.Length > 0)
                {
                    // A shared entry that already has a public id is posted as an update to that
                    // id.
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    parameters.Add("id", txtid.Text);
                    parameters.Add("name", txt_ExpressionName.Text);
                    parameters.Add("description", txt_ExpressionDescription.Text);
                    parameters.Add("expression", txt_Expression.Text);
                    cglobal.mglobal.PostURL(RegexUrl(), parameters);
                }
                else if (ck_share.Checked == true)
                {
                    //create a record.
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    parameters.Add("name", txt_ExpressionName.Text);
                    parameters.Add("description", txt_ExpressionDescription.Text);
                    parameters.Add("expression", txt_Expression.Text);
                    // A shared entry without an id gets a new one: a GUID in N format, 32 hex
                    // digits with no hyphens, sent with create=true. The id is kept in the saved
                    // record, so once the entry is reloaded with Share checked, the next save
                    // posts an update.
                    es.id = System.Guid.NewGuid().ToString("N");
                    parameters.Add("id", es.id);
                    parameters.Add("create", "true");
                    cglobal.mglobal.PostURL(RegexUrl(), parameters);
                }
                // Assigning the whole struct is what updates the list, since the list holds
                // copies.
                list_expressions[current_expression] = es;
            }
            else
            {
                // A new entry is appended to all three lists at the same index.
                name_expressions.Add((string)es.name);
                keyword_expressions.Add((string)es.name + "\t" + (string)es.description + "\t" + (string)es.expression);
                es.iposition = name_expressions.Count - 1;
                // In public mode a new entry is published even with Share unchecked.
                if (isPublic || ck_share.Checked == true)
                {
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    parameters.Add("name", txt_ExpressionName.Text);
                    parameters.Add("description", txt_ExpressionDescription.Text);
                    parameters.Add("expression", txt_Expression.Text);
                    es.id = System.Guid.NewGuid().ToString("N");
                    parameters.Add("id", es.id);
                    parameters.Add("create", "true");
                    cglobal.mglobal.PostURL(RegexUrl(), parameters);
                }
                list_expressions.Add(es);
            }

            // In public mode list_expressions holds remote results, so rewriting the file from it
            // would replace the local store; only this one record is appended instead.
            if (isPublic)
            {
                SaveExpressions(true, es);
            }
            else
            {
                SaveExpressions();
            }
            // Afterwards the form returns to local mode: the store is reloaded from disk, both
            // checkboxes are cleared and every entry is listed.
            ClearValues();
            LoadExpressions();
            lst_Results.Items.Clear();
            ck_Public.Checked = false;
            ck_share.Checked = false;
            isPublic = false;
            SearchKeyword("", true);
        }

        /// <summary>
        /// ClearValues disables the save item, so it is enabled again here to allow saving the
        /// blank entry once it is filled in.
        /// </summary>
        private void newExpressionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearValues();
            saveExpressionToolStripMenuItem.Enabled = true;
        }

        private void lst_Results_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handler for the Close button inside the editor: it gives the same save prompt as Close
        /// Window but only clears the editor and keeps the form open.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (current_expression > -1 || txt_ExpressionName.Text.Length > 0)
            {
                if (MessageBox.Show("It appears you may have an unsaved expression.  Would you like to save?", "Save Expression?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    saveExpressionToolStripMenuItem_Click(this, new EventArgs());
            }
            ClearValues();

        }

        /// <summary>
        /// Holds designer components such as the action menu; they are released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox cmdCopy;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_Search;
        private System.Windows.Forms.CheckBox ck_Metadata;
        private System.Windows.Forms.CheckBox ck_Public;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox lst_Results;
        private System.Windows.Forms.TextBox txt_ExpressionName;
        private System.Windows.Forms.TextBox txt_ExpressionDescription;
        private System.Windows.Forms.TextBox txt_Expression;
        private System.Windows.Forms.CheckBox ck_share;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ContextMenuStrip ActionMenu;
        private System.Windows.Forms.ToolStripMenuItem newExpressionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem saveExpressionToolStripMenuItem;
        /// <summary>
        /// Read-only, disabled box showing the public id. Only LoadItem and ClearValues set it, and
        /// saves read it to choose between an update and a create.
        /// </summary>
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox pic_network;
        private System.Windows.Forms.Button button1;

        /// <summary>
        /// Releases the designer components before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. The Delete button calls cmdClose_Click, Close Window
        /// calls cmdClose_Click_1, and the editor's Close button calls button1_Click. Search
        /// Metadata starts checked, so searches match all three fields by default, and the globe
        /// icon stays hidden until a public search.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmdCopy = new System.Windows.Forms.PictureBox();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_Search = new System.Windows.Forms.TextBox();
            this.ck_Metadata = new System.Windows.Forms.CheckBox();
            this.ck_Public = new System.Windows.Forms.CheckBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lst_Results = new System.Windows.Forms.ListBox();
            this.txt_ExpressionName = new System.Windows.Forms.TextBox();
            this.txt_ExpressionDescription = new System.Windows.Forms.TextBox();
            this.txt_Expression = new System.Windows.Forms.TextBox();
            this.ck_share = new System.Windows.Forms.CheckBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmdClose = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtid = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ActionMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newExpressionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveExpressionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pic_network = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.cmdCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.ActionMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_network)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCopy
            // 
            this.cmdCopy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdCopy.Image = Resources.copy_32;
            this.cmdCopy.Location = new System.Drawing.Point(476, 272);
            this.cmdCopy.Name = "cmdCopy";
            this.cmdCopy.Size = new System.Drawing.Size(31, 30);
            this.cmdCopy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdCopy.TabIndex = 4;
            this.cmdCopy.TabStop = false;
            this.cmdCopy.Click += new System.EventHandler(this.cmdCopy_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(116, 308);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(97, 36);
            this.cmdDelete.TabIndex = 5;
            this.cmdDelete.Text = "Delete";
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Image = Resources.triangle_down_arrow_icon_65004_small2;
            this.cmdSave.Location = new System.Drawing.Point(7, 308);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(97, 36);
            this.cmdSave.TabIndex = 6;
            this.cmdSave.Text = "Actions";
            this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.lines;
            this.pictureBox1.Location = new System.Drawing.Point(237, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(10, 380);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 18);
            this.label2.TabIndex = 8;
            this.label2.Text = "Search";
            // 
            // txt_Search
            // 
            this.txt_Search.Location = new System.Drawing.Point(9, 31);
            this.txt_Search.Name = "txt_Search";
            this.txt_Search.Size = new System.Drawing.Size(187, 24);
            this.txt_Search.TabIndex = 9;
            this.txt_Search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Search_KeyDown);
            // 
            // ck_Metadata
            // 
            this.ck_Metadata.AutoSize = true;
            this.ck_Metadata.Checked = true;
            this.ck_Metadata.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ck_Metadata.Location = new System.Drawing.Point(10, 62);
            this.ck_Metadata.Name = "ck_Metadata";
            this.ck_Metadata.Size = new System.Drawing.Size(142, 22);
            this.ck_Metadata.TabIndex = 10;
            this.ck_Metadata.Text = "Search Metadata";
            this.ck_Metadata.UseVisualStyleBackColor = true;
            // 
            // ck_Public
            // 
            this.ck_Public.AutoSize = true;
            this.ck_Public.Location = new System.Drawing.Point(10, 86);
            this.ck_Public.Name = "ck_Public";
            this.ck_Public.Size = new System.Drawing.Size(161, 22);
            this.ck_Public.TabIndex = 11;
            this.ck_Public.Text = "Search Public Store";
            this.ck_Public.UseVisualStyleBackColor = true;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Resources.line;
            this.pictureBox2.Location = new System.Drawing.Point(12, 114);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(207, 10);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 12;
            this.pictureBox2.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 137);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 18);
            this.label3.TabIndex = 13;
            this.label3.Text = "Results";
            // 
            // lst_Results
            // 
            this.lst_Results.FormattingEnabled = true;
            this.lst_Results.ItemHeight = 18;
            this.lst_Results.Location = new System.Drawing.Point(12, 164);
            this.lst_Results.Name = "lst_Results";
            this.lst_Results.Size = new System.Drawing.Size(213, 220);
            this.lst_Results.TabIndex = 14;
            this.lst_Results.SelectedIndexChanged += new System.EventHandler(this.lst_Results_SelectedIndexChanged);
            this.lst_Results.DoubleClick += new System.EventHandler(this.lst_Results_DoubleClick);
            // 
            // txt_ExpressionName
            // 
            this.txt_ExpressionName.Location = new System.Drawing.Point(6, 65);
            this.txt_ExpressionName.Name = "txt_ExpressionName";
            this.txt_ExpressionName.Size = new System.Drawing.Size(501, 24);
            this.txt_ExpressionName.TabIndex = 15;
            // 
            // txt_ExpressionDescription
            // 
            this.txt_ExpressionDescription.Location = new System.Drawing.Point(6, 118);
            this.txt_ExpressionDescription.Multiline = true;
            this.txt_ExpressionDescription.Name = "txt_ExpressionDescription";
            this.txt_ExpressionDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txt_ExpressionDescription.Size = new System.Drawing.Size(501, 93);
            this.txt_ExpressionDescription.TabIndex = 17;
            // 
            // txt_Expression
            // 
            this.txt_Expression.Location = new System.Drawing.Point(6, 242);
            this.txt_Expression.Name = "txt_Expression";
            this.txt_Expression.Size = new System.Drawing.Size(501, 24);
            this.txt_Expression.TabIndex = 19;
            // 
            // ck_share
            // 
            this.ck_share.AutoSize = true;
            this.ck_share.Location = new System.Drawing.Point(6, 272);
            this.ck_share.Name = "ck_share";
            this.ck_share.Size = new System.Drawing.Size(147, 22);
            this.ck_share.TabIndex = 20;
            this.ck_share.Text = "Share Expression";
            this.ck_share.UseVisualStyleBackColor = true;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox3.Image = Resources.find_32_bit;
            this.pictureBox3.Location = new System.Drawing.Point(202, 27);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(32, 32);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 21;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 18);
            this.label1.TabIndex = 22;
            this.label1.Text = "Expression Name";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(161, 18);
            this.label4.TabIndex = 23;
            this.label4.Text = "Expression Description";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 222);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 18);
            this.label5.TabIndex = 24;
            this.label5.Text = "Expression";
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(648, 360);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(144, 36);
            this.cmdClose.TabIndex = 25;
            this.cmdClose.Text = "Close Window";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click_1);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Ivory;
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.txtid);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmdCopy);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cmdDelete);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmdSave);
            this.groupBox1.Controls.Add(this.txt_ExpressionName);
            this.groupBox1.Controls.Add(this.txt_ExpressionDescription);
            this.groupBox1.Controls.Add(this.ck_share);
            this.groupBox1.Controls.Add(this.txt_Expression);
            this.groupBox1.Location = new System.Drawing.Point(257, -2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(535, 356);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            // 
            // txtid
            // 
            this.txtid.Enabled = false;
            this.txtid.Location = new System.Drawing.Point(86, 11);
            this.txtid.Name = "txtid";
            this.txtid.ReadOnly = true;
            this.txtid.Size = new System.Drawing.Size(140, 24);
            this.txtid.TabIndex = 27;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Enabled = false;
            this.label6.Location = new System.Drawing.Point(6, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 18);
            this.label6.TabIndex = 26;
            this.label6.Text = "Public ID: ";
            // 
            // ActionMenu
            // 
            this.ActionMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ActionMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newExpressionToolStripMenuItem,
            this.toolStripMenuItem1,
            this.saveExpressionToolStripMenuItem});
            this.ActionMenu.Name = "ActionMenu";
            this.ActionMenu.Size = new System.Drawing.Size(236, 58);
            // 
            // newExpressionToolStripMenuItem
            // 
            this.newExpressionToolStripMenuItem.Name = "newExpressionToolStripMenuItem";
            this.newExpressionToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newExpressionToolStripMenuItem.Size = new System.Drawing.Size(235, 24);
            this.newExpressionToolStripMenuItem.Text = "New Expression";
            this.newExpressionToolStripMenuItem.Click += new System.EventHandler(this.newExpressionToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(232, 6);
            // 
            // saveExpressionToolStripMenuItem
            // 
            this.saveExpressionToolStripMenuItem.Name = "saveExpressionToolStripMenuItem";
            this.saveExpressionToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveExpressionToolStripMenuItem.Size = new System.Drawing.Size(235, 24);
            this.saveExpressionToolStripMenuItem.Text = "Save Expression";
            this.saveExpressionToolStripMenuItem.Click += new System.EventHandler(this.saveExpressionToolStripMenuItem_Click);
            // 
            // pic_network
            // 
            this.pic_network.Image = Resources.large_globe;
            this.pic_network.Location = new System.Drawing.Point(71, 133);
            this.pic_network.Name = "pic_network";
            this.pic_network.Size = new System.Drawing.Size(26, 26);
            this.pic_network.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_network.TabIndex = 27;
            this.pic_network.TabStop = false;
            this.pic_network.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(232, 308);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(97, 36);
            this.button1.TabIndex = 28;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmExpressionStore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(804, 403);
            this.Controls.Add(this.pic_network);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.lst_Results);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.ck_Public);
            this.Controls.Add(this.ck_Metadata);
            this.Controls.Add(this.txt_Search);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmExpressionStore";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Regular Expression Store";
            this.Load += new System.EventHandler(this.frmExpressionStore_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmdCopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ActionMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_network)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
