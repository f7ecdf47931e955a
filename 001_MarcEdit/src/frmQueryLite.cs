/*
 * Runs searches against Z39.50 and SRU databases from a Windows form and gathers the returned
 * records for the list view, a MARC file or an attached MarcEditor window. The load handler
 * restores form size, position and search options from the batch settings file, and ReadDbs fills
 * the database list from that same file. DoQuery runs every search term against each entry of
 * DB_Array, then filters duplicate hits across databases for one term using the selected download
 * mode. The surviving records build up in _recordlist, which is then written to disk or loaded
 * into the editor. CleanSmartText turns typographic punctuation in a custom query into plain
 * ASCII.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Zoom.Net;
using System.Collections;
using System.Xml;
using System.IO;
using System.Web;
using sru;

namespace MarcEdit
{
    public partial class frmQueryLite : Form
    {
        /// <summary>
        /// Found count, set back to zero when a fresh search starts.
        /// </summary>
        private int pfound;
        /// <summary>
        /// Full height of the encoding group box, captured on load before the box is first
        /// collapsed; SetEncodingOptions uses it as the expanded height and to work out how much
        /// the form shrinks or grows.
        /// </summary>
        private int encoding_group_height = 0;
        /// <summary>
        /// Original top of groupBox3, restored when the encoding group is expanded again.
        /// </summary>
        private int group3_top = 0;
        public Current_DB _DB;
        /// <summary>
        /// Fallback control field list, used when the saved batch_control_fields value is blank.
        /// </summary>
        private string pcontrol_fields = "001,010$a,035$a,245$ab,856$u";
        /// <summary>
        /// Replaced on load with the select button's designer text.
        /// </summary>
        private string pEditButton_Default = "Select";
        private string p_overwrite;
        public List<Current_DB> DB_Array = new List<Current_DB>();
        /// <summary>
        /// Records kept after duplicate filtering, in order, across every term of the current
        /// search; a fresh search clears it, paging adds to it, and batch mode writes it out.
        /// </summary>
        private List<string> _recordlist = new List<string>();
        private string b_append2file;
        private string b_session_save_file;
        /// <summary>
        /// Holds any ILS profile name for this form; the code here only initializes it.
        /// </summary>
        internal string ils_profile = "";
        /// <summary>
        /// Cleared before each Z39.50 search and, when not empty afterwards, added to that
        /// database's batch result line as a server error.
        /// </summary>
        private string internal_last_error = "";
        private bool _stop = false;
        private int _jumpto = 0;
        /// <summary>
        /// True for a fresh search; set false once a paging request (non-zero jump) has searched a
        /// database.
        /// </summary>
        internal bool bUpdateJump = true;
        /// <summary>
        /// Log path, built in the load handler from the log data folder.
        /// </summary>
        private string str_Log_String_Path = "";
        /// <summary>
        /// Editor window the results can go to; when null, batch results need a save file chosen by
        /// the user.
        /// </summary>
        public meEditor objEdit;
        /// <summary>
        /// When true, the load handler shows the holdings download menu item and link, and DoQuery
        /// enables the link after hits while an editor is attached.
        /// </summary>
        internal bool isAlma;
        private sru.sru objSRU;

        /// <summary>
        /// Hits from the most recent search call for one term and one database; DoQuery reads it
        /// after each SingleSearch or SRUSingleSearch call, may replace it with converted text, and
        /// then filters it for duplicates.
        /// </summary>
        private List<string> _record;
        public frmQueryLite()
        {
            // Controls must exist before labels are sized and defaults are loaded.
            InitializeComponent();
			cglobal.mglobal.SizeLabels(this, false);
			LoadDefault();
        }

        /// <summary>
        /// Opens the database management panel: lists every saved service without a type filter,
        /// allows several to be selected, and shows the delete button.
        /// </summary>
        private void rdEditDB_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            listView1.MultiSelect = true;
            ReadDbs(cglobal.mglobal.MEBatchPath());
            cmdDeleteClose.Visible = true;
            PModify.BringToFront();
        }

        /// <summary>
        /// Fills listView1 with one row per service node (id, then name and type as sub-items) from
        /// the XML settings file at sPath. If type_limit is given, a row is added only when the
        /// node's lowercased type differs from it. Both lists are cleared first, even if the file
        /// turns out to be missing or unreadable.
        /// </summary>
        private void ReadDbs(string sPath, string type_limit = null)
        {
            listView1.Items.Clear();
            lstPreference.Items.Clear();
            XmlDocument x = new XmlDocument();

            //*******Patch for whenthere' no file
            if (File.Exists(sPath) == false)
            {
                // With no settings file there is nothing to list, so the user is offered the
                // add-server dialog; both answers return without loading.
                if (MessageBox.Show("It does not appear like you've added any databases yet.  Would you like to add a new Z39.50 Database?", "Select Database Error", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    addNewZ3950ServerToolStripMenuItem_Click(this, new System.EventArgs());
                    return;
                }
                else
                {
                    return;
                }
            }

            try
            {
                // A malformed or unreadable file is reported and the list stays empty.
                x.Load(sPath);
            }
            catch (XmlException xe)
            {
                cglobal.mglobal.RaiseError(xe.ToString());
                return;
            }
            catch (Exception ex)
            {
                cglobal.mglobal.RaiseError(ex);
                return;
            }
            XmlNodeList nlist;
            nlist = x.SelectNodes("mebatch_db/service");
            if (!(nlist == null))
            {
                // Counts rows added so far; listView1 was cleared above, so Items[i] is the row
                // just added when its sub-items are attached.
                int i = 0;
                foreach (XmlNode xNode in nlist)
                {
                    // A service missing one of its child nodes is skipped by the empty catch and
                    // does not stop the loop.
                    try
                    {
                        if (!string.IsNullOrEmpty(type_limit))
                        {
                            if (xNode.SelectSingleNode("type").InnerText.ToLower() != type_limit)
                            {
                                listView1.Items.Add(xNode.SelectSingleNode("@id").InnerText);
                                listView1.Items[i].SubItems.Add(xNode.SelectSingleNode("name").InnerText);
                                listView1.Items[i].SubItems.Add(xNode.SelectSingleNode("type").InnerText);
                                i += 1;
                            }
                        }
                        else
                        {
                            listView1.Items.Add(xNode.SelectSingleNode("@id").InnerText);
                            listView1.Items[i].SubItems.Add(xNode.SelectSingleNode("name").InnerText);
                            listView1.Items[i].SubItems.Add(xNode.SelectSingleNode("type").InnerText);
                            i += 1;
                        }
                    }
                    catch
                    {

                    }
                }
            }
        }


        void frmQueryLite_Load(System.Object sender, System.EventArgs e)
        {

            // Log file for Z39.50 and SRU queries, placed in the shared log data folder.
            str_Log_String_Path = cglobal.mglobal.LogDataPath() + "z3950_sru_query.log";

            cglobal.mglobal.SaveRecentPrograms(new string[] { this.Name, this.Text });
            string s = "";
            // The designer text of the select button is kept as its default label.
            pEditButton_Default = cmdSelectDatabase.Text;
            PSingle.BringToFront();
            cmd_Debug_Search.Visible = false;

            //********Some patching
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "limit", "10", ref s);

            if (cglobal.mglobal.IsNumeric(s, ""))
            {
                txtlimitrecords.Text = s;
            }

            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "last_index", "0", ref s);
            if (cglobal.mglobal.IsNumeric(s, ""))
            {
                try
                {
                    // The saved index is numeric but may be out of range for the list, so an
                    // invalid selection drops back to the first entry.
                    lstAttributes.SelectedIndex = Convert.ToInt32(s);
                }
                catch
                {
                    lstAttributes.SelectedIndex = 0;
                }
            }
            // The second term's index starts on Title too, so a second term can be searched unpicked.
            lstAttributes2.SelectedIndex = 0;


            //'Some patching
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "batch_download", "0", ref s);
            // Saved batch_download values 1 and 2 pick the preferred or most-complete mode; 0 or
            // anything unknown falls back to downloading all records.
            switch (s)
            {
                case "0":
                    rdAllRecords.Checked = true;
                    break;
                case "1":
                    rdDownloadPreferred.Checked = true;
                    break;
                case "2":
                    rdDownloadMostComplete.Checked = true;
                    break;
                default:
                    rdAllRecords.Checked = true;
                    break;
            }

            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "batch_control_fields", pcontrol_fields, ref s);

            // A stored value made of spaces counts as unset, so the default control field list is
            // used.
            if (s.Trim().Length == 0)
            {
                s = pcontrol_fields;
            }

            txtControlfields.Text = s;

            string proxy = "";
            string proxy_s = "";
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "proxy", "", ref proxy);
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "auto_detect", "0", ref proxy_s);

            // Auto-detect set to "1" uses the system proxy and clears and locks the local proxy
            // box; otherwise any saved proxy is shown and the box stays editable.
            if (proxy_s == "1")
            {
                ckSystemProxy.Checked = true;
                txtLocalProxy.Text = "";
                txtLocalProxy.Enabled = false;
            }
            else
            {
                if (proxy.Trim().Length > 0)
                {
                    txtLocalProxy.Text = proxy;
                }

                txtLocalProxy.Enabled = true;
            }


            // Default batch log folder is marcedit/batch_logs under the user's documents folder,
            // with a separator added first when the path lacks one; for example "C:\Docs" becomes
            // "C:\Docs\marcedit\batch_logs\". The trailing separator matters because DoQuery
            // appends the log file name straight onto this text.
            string myLogPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string foldername = "marcedit";
            
            string folderPath = $"{foldername}{Path.DirectorySeparatorChar}batch_logs{Path.DirectorySeparatorChar}";
            if (!myLogPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                myLogPath += Path.DirectorySeparatorChar;
            }

            myLogPath += folderPath;

            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "batch_log_save_path", myLogPath, ref s);
            txt_batch_save_file.Text = s;
            // Holdings download controls are shown only for Alma connections.
            if (isAlma)
            {
                downloadSelectedHoldingsRecordsToolStripMenuItem.Visible = true;
                lnkDownloadAllHoldings.Visible = true;
            }
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "width", "", ref s);

            if (s.Trim() != "")
            {
                try
                {
                    // A saved width below 100 or one that cannot be parsed resets to 684.
                    this.Width = Convert.ToInt32(s);
                    if (this.Width < 100) { this.Width = 684; }
                }
                catch
                {
                    this.Width = 684;
                }
            }
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "height", "", ref s);

            if (s.Trim() != "")
            {
                try
                {
                    // Height has a floor of 600; a smaller or unparsable saved value becomes 600.
                    this.Height = Convert.ToInt32(s);
                    if (this.Height < 600) { this.Height = 600; }
                }
                catch
                {
                    this.Height = 600;
                }
            }

            string t = "";
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "top", "", ref t);

            // Position is restored only when both top and left are saved; if that rectangle would
            // be off screen, the form is centered instead. A bad number is ignored by the empty
            // catch.
            if (t != "")
            {
                try
                {
                    string l = "";
                    cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "left", "", ref l);
                    if (l != "")
                    {
                        if (!(cglobal.mglobal.OnScreen(Convert.ToInt32(l), Convert.ToInt32(t), this.Width, this.Height)))
                        {
                            this.StartPosition = FormStartPosition.CenterScreen;
                        }
                        else
                        {
                            this.Left = Convert.ToInt32(l);
                            this.Top = Convert.ToInt32(t); ;
                        }
                    }
                }
                catch
                {
                }
            }

            // Both measurements must be taken here, before SetEncodingOptions can collapse
            // groupBox1 and move groupBox3.
            encoding_group_height = groupBox1.Height;
            group3_top = groupBox3.Top;

            bool bhide = true;
            s = "";
            // The encoding panel starts open unless open_settings is saved as something other than
            // "true".
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "open_settings", "true", ref s);
            if (s == "true")
            {
                bhide = false;
            }

            SetEncodingOptions(bhide);
            Application.DoEvents();
        }

        /// <summary>
        /// Collapses (bhide true) or expands the encoding group box and resizes the form by the
        /// same amount, so groupBox3 keeps its place directly below it. Each branch runs only from
        /// the opposite state, which makes repeated calls harmless. For example, with
        /// encoding_group_height 120 and a 20-pixel toggle picture, collapsing shrinks the form by
        /// 100 and expanding grows it by 100.
        /// </summary>
        void SetEncodingOptions(bool bhide)
        {
            if (bhide == true)
            {
                //Close
                if (groupBox1.Height >= encoding_group_height)
                {
                    // Bottom anchoring is dropped while the form height changes, so groupBox3 is
                    // moved rather than stretched; it is put back after the move.
                    groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    pictOpenClose.Image = MarcEdit.Properties.Resources.plus_boarder;
                    // Collapsed, the box is only as tall as the toggle picture.
                    groupBox1.Height = pictOpenClose.Height;
                    this.Height = this.Height - (encoding_group_height - pictOpenClose.Height);
                    groupBox3.Top = groupBox1.Bottom;
                    groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                }
            }
            else
            {
                //Open
                if (bhide == false && groupBox1.Height < encoding_group_height)
                {
                    groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    groupBox1.Height = encoding_group_height;
                    this.Height += encoding_group_height - pictOpenClose.Height;
                    // Expanding puts groupBox3 back at the top recorded on load instead of working
                    // it out from groupBox1.
                    groupBox3.Top = group3_top;
                    pictOpenClose.Image = MarcEdit.Properties.Resources.minus;
                    groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                }
            }
        }

        private void lnkSelectList_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only the first selected row is used, even when multi-select is on; its id text is
            // saved as current_id before LoadDefault is called.
            if ((listView1.SelectedIndices.Count > 0))
            {
                string s = "";
                s = listView1.Items[listView1.SelectedIndices[0]].Text;
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "current_id", s);
                LoadDefault();
                PSingle.BringToFront();
            }
            else
            {
                MessageBox.Show("Please select and item from your list.");
            }
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with nothing selected is ignored.
            if (listView1.SelectedIndices.Count > 0)
            {
                cmdSelectDatabase_Click(this, new EventArgs());
            }
        }


        private void ScmdSingle_Click(object sender, System.EventArgs e)
        {
            // Called without a jump count, so this is always a fresh search.
            DoQuery();
        }

        /// <summary>
        /// Runs the entered term, or each line of the batch file, against every database in
        /// DB_Array. A jump of zero starts a fresh search; a non-zero value fetches a further page
        /// from that offset. Duplicate filtering works only within one term: the lookup table and
        /// the per-term list are cleared after each term, so a record hit by two terms is kept
        /// twice.
        /// </summary>
        private void DoQuery(int _jumpto = 0)
        {
            this.Cursor = Cursors.WaitCursor;

            // Also guards against starting with no database chosen, since _DB is later reassigned
            // from DB_Array.
            if (_DB.id == null)
            {
                cglobal.mglobal.RaiseError("No database has been selected. Please select a database to search.");
                this.Cursor = Cursors.Default;
                return;
            }
            string not_found = "";
            StreamWriter sw = null;

            if (txtCustom.Visible == true)
            {
                if (txtCustom.Text.Trim().Length > 0)
                {
                    // Smart punctuation is replaced in the custom query before it is sent.
                    txtCustom.Text = CleanSmartText(txtCustom.Text);
                }
            }

            string save_file = "";
            // Records kept for the current term across all databases; added to _recordlist after
            // the term finishes.
            List<string> duplicate_filter = new List<string>();
            // Maps duplicate-match keys to a record length; CheckForDuplicate reads and fills it,
            // and the most-complete mode compares against the stored length.
            Hashtable record_lookup = new Hashtable();


            lnkDownload.Enabled = false;
            cmd_Debug_Search.Visible = false;

            List<string> items_filter = new List<string>();
            // Unicode settings are saved on the service currently in _DB, which is the selected
            // database before the search loop reassigns it.
            if (ckUnicode.Checked)
            {
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "service[@id=\'" + _DB.id + "\']", "toUTF8", "1");
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "service[@id=\'" + _DB.id + "\']", "ilscharset", cmd_encoding.Text);
            }

            string b = txtlimitrecords.Text;
            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "limit", b);
            // The limit and chosen index are saved before searching, so they come back on the next
            // load.
            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "last_index", lstAttributes.SelectedIndex.ToString());

            bool bBatchLoad = false;
            txtBatchResults.Text = "";

            if (ck_batch.Checked)
            {

                //OP: A little patching to allow for additional logging by default
                if (!System.IO.Directory.Exists(txt_batch_save_file.Text))
                {
                    try
                    {
                        // Failure to create the log folder is ignored; opening the writer then
                        // fails too, sw stays null and logging is skipped.
                        System.IO.Directory.CreateDirectory(txt_batch_save_file.Text);
                    }
                    catch { }
                }
                try
                {
                    // Log file name is the folder text with a stamp of year, month, day and
                    // seconds plus ".txt", written as UTF-8 without a byte order mark.
                    sw = new StreamWriter(txt_batch_save_file.Text + DateTime.Now.ToString("yyyy_MM_dd_ss") + ".txt", false, new UTF8Encoding(false));
                }
                catch { }
                SlstResults.Visible = false;
                txtBatchResults.Visible = true;

                if (objEdit != null)
                {
                    // With an editor attached, results go either to a temp file for loading into
                    // the editor (Yes) or stay in the list (No, with save_file left empty).
                    if (MessageBox.Show("Would you like the batch results loaded directly into the MarcEditor?", "Batch Search", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        SlstResults.Enabled = false;
                        bBatchLoad = true;
                        save_file = cglobal.mglobal.GenerateTempFile("");
                    }
                }
                else
                {
                    // Without an editor a save file is required; cancelling the dialog ends the
                    // search before anything is run.
                    save_file = cglobal.mglobal.SaveFile(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*", ".mrc", "Save Batch Search Results");
                    if (save_file.Trim().Length == 0)
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    SlstResults.Enabled = false;
                }

                System.Text.Encoding sreader_encoding;
                if (ckUnicode.Checked)
                {
                    sreader_encoding = System.Text.Encoding.UTF8;
                }
                else
                {
                    // Code page 1252 is used to read the term file when Unicode is not checked.
                    sreader_encoding = System.Text.Encoding.GetEncoding(1252);
                }

                // Terms are read with the encoding chosen above unless the file starts with a byte
                // order mark, which then decides the encoding. Each non-blank line becomes one term,
                // kept untrimmed.
                StreamReader sr = new StreamReader(txtKeyword.Text, sreader_encoding, true);
                string tt = "";

                // Blank lines are skipped, so the terms are the non-blank lines in file order.
                while (sr.Peek() > -1)
                {
                    tt = sr.ReadLine();
                    if (tt.Trim().Length > 0)
                    {
                        items_filter.Add(tt);
                    }
                }
                sr.Close();
            }
            else
            {
                SlstResults.Visible = true;
                txtBatchResults.Visible = false;
                Application.DoEvents();

                string search = "";
                search = txtKeyword.Text;
                // A second term is joined to the first with a tab into one search string, for
                // example "smith" and "jones" become "smith\tjones".
                if (txtKeyword2.Text.Trim().Length > 0)
                {
                    search = search + "\t" + txtKeyword2.Text;
                }

                items_filter.Add(search);
            }


            int jump_cnt = 0;
            // A zero jump is a fresh search and clears earlier results and the found count, and
            // its hits set the next page again. Any other value is a paging request and adds to
            // what is already listed.
            if (_jumpto == 0)
            {
                // Fresh search: clears the list, the found count and the records kept so far.
                bUpdateJump = true;
                SlstResults.Items.Clear();
                pfound = 0;
                _recordlist.Clear();
            }
            else
            {
                jump_cnt = _jumpto;
            }
            string tfound = "";
            // Each term is run against every database in turn before moving to the next term.
            foreach (string s in items_filter)
            {
                if (ck_batch.Checked)
                {
                    tfound = "Searching on: " + s + " using index: " + lstAttributes.Text;
                    txtBatchResults.AppendText(tfound + System.Environment.NewLine);
                    if (sw != null)
                    {
                        sw.WriteLine(tfound);
                    }
                }
                // One-based position of the database for this term, passed to CheckForDuplicate
                // along with each record.
                int database_counter = 0;
                foreach (Current_DB cdb in DB_Array)
                {
                    database_counter++;
                    lbResults.Text = "Searching " + cdb.Name;
                    Application.DoEvents();
                    // _DB is set to each database in turn, so the search calls below use it and
                    // batch messages report its name.
                    _DB = cdb; //no need to save -- since DBs are readonly.

                    if (_DB.Type.ToLower() == "z39.50")
                    {
                        internal_last_error = "";
                        // Z39.50 gets the zero-based jump count as it is.
                        SingleSearch(jump_cnt, s, ck_batch.Checked);
                        if (jump_cnt != 0)
                        {
                            bUpdateJump = false;
                        }
                        if (objEdit != null)
                        {
                            if (_record != null && _record.Count > 0)
                            {
                                lnkDownload.Enabled = true;
                                if (isAlma)
                                {
                                    try
                                    {
                                        lnkDownloadAllHoldings.Enabled = true;
                                    }
                                    catch { }
                                }
                            }
                        }
                        else
                        {
                            if (_record != null && _record.Count > 0)
                            {
                                lnkDownload.Enabled = true;
                            }
                        }
                    }
                    else
                    {
                        //Do a SRU search...
                        cmd_Debug_Search.Visible = true;
                        // SRU gets the jump plus one, since SRU startRecord counts from 1: a fresh
                        // search asks from record 1, and a jump of 10 asks from 11.
                        SRUSingleSearch(jump_cnt + 1, s, ck_batch.Checked);
                        if (jump_cnt != 0)
                        {
                            bUpdateJump = false;
                        }
                        if (objEdit != null)
                        {

                            if (_record != null && _record.Count > 0)
                            {
                                lnkDownload.Enabled = true;
                                if (isAlma)
                                {
                                    try
                                    {
                                        lnkDownloadAllHoldings.Enabled = true;
                                    }
                                    catch { }
                                }
                            }
                        }
                        else
                        {
                            if (_record != null && _record.Count > 0)
                            {
                                lnkDownload.Enabled = true;
                            }
                        }
                    }

                    // A null _record means nothing usable came back, which is reported like zero
                    // hits in the else branch below.
                    if (_record != null)
                    {
                        if (ck_batch.Checked)
                        {

                            // A term is added to the zero-results list once for every database
                            // that returned nothing, so it can be listed more than once.
                            if (_record.Count == 0)
                            {
                                not_found += s + System.Environment.NewLine;
                            }
                            tfound = _record.Count + " records found in database " + _DB.Name;
                            if (!string.IsNullOrEmpty(internal_last_error))
                            {
                                tfound += System.Environment.NewLine + "Server Error: " + internal_last_error;
                            }
                            txtBatchResults.AppendText(tfound + System.Environment.NewLine);
                            if (sw != null)
                            {
                                sw.WriteLine(tfound);
                            }
                        }

                        if ((_record != null) && (_record.Count > 0))
                        {
                            //Write Binary File
                            if (objEdit == null && ck_batch.Checked == true || objEdit != null && ck_batch.Checked == true && bBatchLoad != false)
                            {
                                // MARCXML and MODS hits are converted to MARC when requested; a
                                // conversion that yields empty text drops the record, and other
                                // formats pass through unchanged. This runs in batch mode when the
                                // records will be written, whether to a save file or to the editor
                                // temp file.
                                List<string> holder = new List<string>();
                                string converted_text = "";
                                foreach (string holdText in _record)
                                {
                                    if (ckConvert2Marc.Checked)
                                    {
                                        if (cglobal.mglobal.IsMarcXMLRecord(holdText))
                                        {
                                            converted_text = ProcessSRUText(holdText, true);
                                            if (converted_text.Length > 0)
                                            {
                                                holder.Add(converted_text);
                                            }
                                        }
                                        else if (cglobal.mglobal.IsMODSRecord(holdText))
                                        {
                                            converted_text = ProcessModsText(holdText, true);
                                            if (converted_text.Length > 0)
                                            {
                                                holder.Add(converted_text);
                                            }
                                        }
                                        else
                                        {
                                            holder.Add(holdText);
                                        }
                                    }
                                    else
                                    {
                                        holder.Add(holdText);
                                    }
                                }

                                _record = holder;
                            }

                            //Write Universal Events
                            if (objEdit == null && ck_batch.Checked == false || objEdit != null && ck_batch.Checked == false && bBatchLoad != false)
                            {
                                // Same conversion for interactive searches. bBatchLoad is only set
                                // in batch mode, so here it applies only when no editor is
                                // attached.
                                List<string> holder = new List<string>();
                                foreach (string sw_entry in _record)
                                {
                                    string t = "";
                                    if (ckConvert2Marc.Checked)
                                    {
                                        if (cglobal.mglobal.IsMarcXMLRecord(sw_entry))
                                        {
                                            t = ProcessSRUText(sw_entry, true);
                                            if (t.Length > 0)
                                            {
                                                holder.Add(t);
                                            }
                                        }
                                        else if (cglobal.mglobal.IsMODSRecord(sw_entry))
                                        {
                                            t = ProcessModsText(sw_entry, true);
                                            if (t.Length > 0)
                                            {
                                                holder.Add(t);
                                            }
                                        }
                                        else
                                        {
                                            holder.Add(sw_entry);
                                        }
                                    }
                                    else
                                    {
                                        holder.Add(sw_entry);
                                    }
                                }
                                _record = holder;
                            }

                            // Start row of this database's hits in the list, counted back from the
                            // end by the number of records: 15 rows with 5 records gives 10. An
                            // empty list leaves it at 0, as in batch mode where the list is
                            // hidden.
                            int current_items_value = 0;
                            current_items_value = SlstResults.Items.Count;

                            if (current_items_value > 0)
                            {
                                current_items_value -= _record.Count;
                            }
                            List<int> remove_records = new List<int>();

                            // Preferred mode keeps the first copy of a record, found in the
                            // earliest database, and queues the list row of each later duplicate
                            // for removal.
                            if (rdDownloadPreferred.Checked == true)
                            {
                                foreach (string t in _record)
                                {
                                    Tuple<bool, int> match_results = CheckForDuplicate(t, ref record_lookup, database_counter);

                                    if (!match_results.Item1)
                                    {
                                        duplicate_filter.Add(t);
                                    }
                                    else
                                    {
                                        remove_records.Add(current_items_value);
                                    }
                                    current_items_value++;
                                }

                                if (remove_records.Count > 0)
                                {
                                    // Rows are removed from the highest index down, so earlier
                                    // removals do not shift the indexes still waiting.
                                    remove_records.Reverse();
                                    foreach (int item in remove_records)
                                    {
                                        SlstResults.Items.RemoveAt(item);
                                    }
                                }

                            }
                            else if (rdDownloadMostComplete.Checked == true)
                            {
                                // Most-complete mode keeps one copy per record but swaps in a
                                // later duplicate when its text is longer than the stored length;
                                // the later duplicate's own row is removed either way.
                                foreach (string t in _record)
                                {
                                    Tuple<bool, int> match_results = CheckForDuplicate(t, ref record_lookup, database_counter);

                                    if (!match_results.Item1)
                                    {
                                        duplicate_filter.Add(t);
                                    }
                                    else
                                    {
                                        //By checking the length, we should get the most complete record
                                        if (t.Length > match_results.Item2)
                                        {
                                            // A table of t's keys alone, so the entry matched
                                            // below is the one t duplicates.
                                            Hashtable local_ht = new Hashtable();
                                            // Only t's keys are loaded here, so a match in the
                                            // scan below means the entry shares a key with t.
                                            CheckForDuplicate(t, ref local_ht, database_counter);
                                            for (int h = 0; h < duplicate_filter.Count; h++)
                                            {
                                                if (CheckForDuplicate(duplicate_filter[h], ref local_ht, database_counter).Item1)
                                                {
                                                    // Only the first entry that CheckForDuplicate flags
                                                    // is replaced. The break stops a second match from
                                                    // being overwritten as well. Its keys take t's
                                                    // length, and its row (the h-th not removed) the
                                                    // column texts of t's row after the number and its colour.
                                                    duplicate_filter[h] = t;
                                                    foreach (object k in local_ht.Keys) record_lookup[k] = t.Length;
                                                    // The kept entry's row is the number of records kept
                                                    // from earlier terms plus h. It moves down one for
                                                    // every row already queued for removal at or before
                                                    // it, because those rows are still in the list.
                                                    // remove_records is in ascending order at this
                                                    // point. Example: 3 earlier records and h = 1 give
                                                    // row 4; queued rows 2 and 4 push it to 5 and then
                                                    // 6.
                                                    int row = _recordlist.Count + h;
                                                    foreach (int r in remove_records) if (r <= row) row++;
                                                    // Column 0 is left unchanged; only the later columns
                                                    // and the colour move over from the longer record's
                                                    // row, which is removed afterwards.
                                                    for (int c = 1; c < SlstResults.Columns.Count; c++)
                                                        SlstResults.Items[row].SubItems[c].Text = SlstResults.Items[current_items_value].SubItems[c].Text;
                                                    SlstResults.Items[row].BackColor = SlstResults.Items[current_items_value].BackColor;
                                                    break;
                                                }
                                            }
                                        }
                                        // The new row is queued whether or not it replaced the
                                        // kept copy, so only one row per record stays.
                                        remove_records.Add(current_items_value);
                                    }
                                    current_items_value++;
                                }
                                if (remove_records.Count > 0)
                                {
                                    remove_records.Reverse();
                                    foreach (int item in remove_records)
                                    {
                                        SlstResults.Items.RemoveAt(item);
                                    }
                                }
                            }
                            else
                            {
                                // All-records mode keeps every hit, duplicates included.
                                duplicate_filter.AddRange(_record);
                            }
                        }
                    }
                    else
                    {
                        if (ck_batch.Checked)
                        {
                            not_found += s + System.Environment.NewLine;
                            tfound = "0 records found in database " + _DB.Name;
                            txtBatchResults.AppendText(tfound + System.Environment.NewLine);
                            if (sw != null)
                            {
                                sw.WriteLine(tfound);
                            }
                        }
                    }

                }
                // The kept records for this term are committed, and the lookup is cleared so the
                // next term starts without duplicate history.
                if (duplicate_filter != null)
                {
                    if (duplicate_filter.Count > 0)
                    {
                        _recordlist.AddRange(duplicate_filter);
                        duplicate_filter.Clear();
                        record_lookup.Clear();
                    }
                }
            }


            if (ck_batch.Checked == true)
            {
                //Prevent writing a file when there's no reason to.
                if (objEdit != null && bBatchLoad != false || save_file.Trim().Length != 0)
                {
                    // Records are written one after another with no separator in code page 1252,
                    // either to the user's save file or to the temp file for the editor. When the
                    // editor is attached and the user declined loading, save_file is empty and
                    // bBatchLoad is false, so nothing is written.
                    System.Text.Encoding current_encoding = null;
                    current_encoding = System.Text.Encoding.GetEncoding(1252);

                    StreamWriter sw_universal = new StreamWriter(save_file, false, current_encoding);
                    foreach (string t in _recordlist)
                    {
                        sw_universal.Write(t);
                    }
                    sw_universal.Close();
                }
            }

            if (ck_batch.Checked == true)
            {
                if (objEdit != null)
                {
                    if (bBatchLoad == true)
                    {
                        // The MARC engine converts the temp file into another temp file that the
                        // editor opens; the first temp file is deleted only when ReadMarc returns
                        // a positive value.
                        mengine60.mengine60 _meng = cglobal.mglobal.CreateMARCEngine();
                        int os = 0;
                        string outfile = cglobal.mglobal.GenerateTempFile("");
                        int rvalue = _meng.ReadMarc(ref save_file, ref outfile, out os);
                        if (rvalue > 0)
                        {
                            objEdit.txt_change = false;
                            objEdit.bool_manual_edit = false;
                            objEdit.CurrentPage = 0;
                            objEdit.LoadFile(outfile, true, true, true);
                            try
                            {
                                System.IO.File.Delete(save_file);
                            }
                            catch { }
                        }
                        // The summary includes the zero-results heading even when every term had
                        // hits.
                        string holder = System.Environment.NewLine + System.Environment.NewLine + "Total Results Downloaded: " + _recordlist.Count;
                        holder += System.Environment.NewLine + "***** Zero Results ****" + System.Environment.NewLine + not_found;
                        txtBatchResults.AppendText(holder);
                        if (sw != null)
                        {
                            sw.WriteLine(holder);
                        }
                    }
                    else
                    {
                        // Editor attached but not loading: the list view is brought back in place
                        // of the batch text.
                        txtBatchResults.Visible = false;
                        SlstResults.Visible = true;
                        SlstResults.Enabled = true;
                        Application.DoEvents();
                    }
                }
                else
                {
                    // Without an editor, the summary names the save file and adds the zero-results
                    // list only when some term found nothing.
                    string holder = System.Environment.NewLine + System.Environment.NewLine + "Total Results Downloaded: " + _recordlist.Count + System.Environment.NewLine + "Results saved to: " + save_file;
                    if (not_found.Length > 0)
                    {
                        holder += System.Environment.NewLine + "***** Zero Results *****" + System.Environment.NewLine + not_found;
                    }
                    txtBatchResults.AppendText(holder);
                    if (sw != null)
                    {
                        sw.WriteLine(holder);
                    }
                }
                // The log writer is closed only on this path, after the summary is written.
                if (sw != null)
                {
                    sw.Close();
                }

            }
            else
            {
                if (_recordlist.Count > 0)
                {
                    // The message uses the number of list rows, which is what remains after
                    // duplicate rows have been removed.
                    lbResults.Text = SlstResults.Items.Count + " were retrieved.";
                }
                else
                {
                    lbResults.Text = "";
                }
            }

            this.Cursor = Cursors.Default;
            Application.DoEvents();
        }



        /// <summary>
        /// Replaces typographic dashes, quotes, primes and the ellipsis with ASCII equivalents.
        /// Each IndexOf test only skips a replace that would change nothing, and the order does not
        /// matter because every replacement is plain ASCII. Example: “Smith’s”—notes… becomes
        /// "Smith's"-notes...
        /// </summary>
        private string CleanSmartText(string text)
        {
            string temp_value = text;

            // En dash becomes a hyphen.
            if (temp_value.IndexOf("–") > -1)
            {
                temp_value = temp_value.Replace("–", "-");
            }

            //em dash
            if (temp_value.IndexOf("—") > -1)
            {
                temp_value = temp_value.Replace("—", "-");
            }

            //horizontal bar
            if (temp_value.IndexOf("―") > -1)
            {
                temp_value = temp_value.Replace("―", "-");
            }

            //Double low line
            if (temp_value.IndexOf("‗") > -1)
            {
                // The double low line maps to an underscore, not a quote.
                temp_value = temp_value.Replace("‗", "_");
            }

            //Single left quote
            if (temp_value.IndexOf("‘") > -1)
            {
                temp_value = temp_value.Replace("‘", "'");
            }

            //Single Right quote
            if (temp_value.IndexOf("’") > -1)
            {
                temp_value = temp_value.Replace("’", "'");
            }

            //Single low-9 quotations
            if (temp_value.IndexOf("‚") > -1)
            {
                // The single low-9 quote maps to a comma, which it looks like, and not to an
                // apostrophe.
                temp_value = temp_value.Replace("‚", ",");
            }

            //Single high-reversed-9 quotation mark
            if (temp_value.IndexOf("‛") > -1)
            {
                temp_value = temp_value.Replace("‛", "'");
            }

            //Double left quote
            if (temp_value.IndexOf("“") > -1)
            {
                temp_value = temp_value.Replace("“", "\"");
            }

            //Double right
            if (temp_value.IndexOf("”") > -1)
            {
                temp_value = temp_value.Replace("”", "\"");
            }

            //Double Low-9
            if (temp_value.IndexOf("„") > -1)
            {
                temp_value = temp_value.Replace("„", "\"");
            }

            //ellipsis
            if (temp_value.IndexOf("…") > -1)
            {
                temp_value = temp_value.Replace("…", "...");
            }

            // Prime becomes an apostrophe.
            if (temp_value.IndexOf("′") > -1)
            {
                temp_value = temp_value.Replace("′", "'");
            }

            // Double prime becomes a double quote.
            if (temp_value.IndexOf("″") > -1)
            {
                temp_value = temp_value.Replace("″", "\"");
            }

            return temp_value;
        }
    }
}
