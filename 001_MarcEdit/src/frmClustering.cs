/*
 * Drives a step-by-step form for grouping similar field values in MARC records, then either
 * rewriting the grouped values or pulling out the records that hold them. cmdImport_Click gets a
 * source file (the editor's current content or a chosen file, with tab-delimited text first turned
 * into mnemonic records) and has cluster_api.clsqlite index it into a fresh temp database.
 * cmdGenerateCluster_Click queries that database for the chosen tags. It groups the returned
 * values by Levenshtein distance or a fuzzy-match score and fills tree_cluster with group nodes
 * whose entries load on first expand. Checked entries and a replacement text are recorded in
 * saved_changes by lnkAddCriteria_LinkClicked, and lnkEditCluster_LinkClicked then applies them
 * with ClusterReplace or extracts records. The three panels PStart, PGenerate and PClusteredData
 * share one spot, and each step brings the next to the front, so import must come before
 * generation and generation before editing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using meedit60;

namespace MarcEdit
{
    public class frmClustering : Form
    {
        /// <summary>
        /// When set, the form works on the editor's open file: import saves it to a temp file, and
        /// results go back through UpdateEditor. When null, the user picks a file in txtSource.
        /// </summary>
        internal meEditor pCaller;
        /// <summary>
        /// Temp database path, created anew on each import and passed as global_connection_string
        /// to both the indexing call and the query call.
        /// </summary>
        private string pInternal_Cluster_Database = "";
        /// <summary>
        /// File that clusters are drawn from and that edits and extraction read. After a delimited
        /// import it points to the converted mnemonic temp file, not the user's text file.
        /// </summary>
        private string pSourceFile = "";
        /// <summary>
        /// Count of check events minus uncheck events in tree_cluster. Cascaded child checks are
        /// counted too. It gates lnkAddCriteria and the hiding of the edit controls.
        /// </summary>
        private int icheckCount = 0;
        /// <summary>
        /// Maps each group's GUID string to the List&lt;TreeNode&gt; of its entries;
        /// tree_cluster_BeforeExpand attaches them when the group is first opened.
        /// </summary>
        Hashtable virtualList = new Hashtable();
        /// <summary>
        /// Record id mapped to a find-text to replacement-text dictionary. Stays null until
        /// Add2SavedList first runs, and is handed as is to ClusterReplace.
        /// </summary>
        Dictionary<int, Dictionary<string, string>> saved_changes;
        private enum CLUSTERING_ALGORITHMS
        {
            composite = 0,
            dice = 1,
            levenshtein = 2
        }
        /// <summary>
        /// Tags used by the last cluster run; ClusterReplace receives these so edits touch the same
        /// fields that were clustered.
        /// </summary>
        string[] ptag_list;
        /// <summary>
        /// Set during import when the source is a tab-delimited .txt file. It switches
        /// cluster-field parsing to column numbers and makes results convert back to tab-delimited
        /// text.
        /// </summary>
        bool IsDelimited = false;
        /// <summary>
        /// Record-id lists, one comma-separated string per checked entry node, gathered for
        /// extraction.
        /// </summary>
        List<string> extraction_list = new List<string>();

        public frmClustering()
        {
            InitializeComponent();

        }
        
        private void textBoxCClass4_TextChanged(object sender, EventArgs e)
        {

        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        //----------------------------------
        //Define the database
        //----------------------------------

        private void cmdImport_Click(object sender, EventArgs e)
        {
            // A fresh database path per import keeps an earlier index from mixing with the new
            // one.
            pInternal_Cluster_Database = cglobal.mglobal.GenerateTempFile("");
            // Saving the editor's content to a temp file lets the index read what the editor
            // currently shows, not what is on disk.
            if (pCaller != null)
            {
                pSourceFile = cglobal.mglobal.GenerateTempFile("");
                pCaller.SaveFile(pSourceFile,false, false);
            }
            else
            {
                pSourceFile = txtSource.Text;
            }

            if (String.IsNullOrEmpty(pSourceFile))
            {
                cglobal.mglobal.RaiseError("You must define an input file.");
                return;
            }


            string s1 = pSourceFile;

            string[] output = null;
            // Tag choice: the fixed 1xx/6xx/7xx list, the user's comma list (split but not
            // trimmed), or the single marker "all".
            if (rdControlData.Checked)
            {

                output = new[] { "100", "110", "111", "130", "600", 
                    "610", "611", "630", "650", "651", "653", "654", "655"
                    , "700", "710", "711", "730" };
            }
            else if (rdCustom.Checked)
            {
                output = txtFields.Text.Split(',');
            }
            else
            {
                output = new[] { "all" };
            }
            

            meparsemarkup.delimitedText ObjMarcUp = new meparsemarkup.delimitedText();
            ObjMarcUp.UpdateStatus += ObjMarcUp_UpdateStatus;

            int column_count = -1;

            // For delimited text, IsDelimited also returns the column count through column_count,
            // which sizes the header array below.
            if (s1.ToLower().EndsWith(".txt") && meparsemarkup.helpers.IsDelimited(s1, ref column_count) == true)
            {
                IsDelimited = true;
                // Column i is given tag 100+i, so a three-column file gets tags 100, 101 and 102.
                string[] headers = new string[column_count];
                for (int i = 0; i < headers.Length; i++) headers[i] = (100+i).ToString();

                // User column numbers are shifted the same way, so "0,2" becomes "100","102". Any
                // non-numeric entry stops the import.
                if (output[0] != "all")
                {
                    for (int i = 0; i < output.Length; i++)
                    {
                        try
                        {
                            output[i] = (100 + Convert.ToInt32(output[i])).ToString();
                        }
                        catch
                        {
                            cglobal.mglobal.RaiseError("Column format is invalid.  Columns must be defined as comma delimited number (i.e.: 1,2,4)...stopping");
                            return;
                        }
                    }
                }
                else
                {
                    // With "all", every column's tag is indexed.
                    output = new string[column_count];
                    for (int i = 0; i < output.Length; i++) output[i] = (100+i).ToString();
                }

                // The converted file replaces pSourceFile so later replace and extract work on the
                // mnemonic version, which ExtractTabDelimited can turn back into text.
                pSourceFile = cglobal.mglobal.GenerateTempFile("");
                // Each column becomes a field with blank indicators and subfield a, for example
                // column 2 maps to "102$a".
                meparsemarkup.delimitedText.T_Fields[] field_delimit = new meparsemarkup.delimitedText.T_Fields[headers.Length];
                for (int i = 0; i < headers.Length; i++)
                {
                    field_delimit[i].lng_Tab = i;
                    field_delimit[i].str_Indicators = @"\\";
                    field_delimit[i].str_MARC_Field = headers[i] + "$a";
                }

                
                ObjMarcUp.TextQualifier = "\"";
                // Writes the mnemonic conversion of s1 to the new pSourceFile using the
                // column-to-field map.
                ObjMarcUp.processFile2MARC(s1, pSourceFile, field_delimit, null, false);

                // Indexing must read the converted file, not the raw text.
                s1 = pSourceFile;
            }
       
            lbStatus.Text = "Indexing File...please wait.";
            // Lets the window repaint the status label before the long indexing call blocks the
            // thread.
            Application.DoEvents();

            byte[] assemblyBytes = null;
            string fileName = "MarcEdit.cluster_api.dll";
            if (!cglobal.IsWindows) // check for os.. will be different internally
            {
                fileName = "MarcEdit.cluster_api_mono.dll";
            }

            try
            {
                foreach (var item2  in Assembly.GetExecutingAssembly().GetManifestResourceNames())
                {
                    
                }

                // GetManifestResourceStream returns null for an unknown resource name; the index
                // class itself is built into the program (cluster_api.clsqlite).
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fileName))
                {
                    if (stream != null)
                    {
                        assemblyBytes = new byte[stream.Length];
                        stream.Read(assemblyBytes, 0, (int)stream.Length);
                    }
                }

                // cluster_api.clsqlite is created directly, but its members are reached by name
                // through reflection. A renamed member fails at run time and is caught by the
                // handler below.
                var oIndex1 = typeof(cluster_api.clsqlite);
                var o = Activator.CreateInstance(oIndex1);

                bool RunSuccessful = false;
                // The connection string and title tag must be set before DoSQLite, which indexes
                // file s1 for the tags in output.
                oIndex1.GetProperty("global_connection_string").SetValue(o, pInternal_Cluster_Database, null);
                oIndex1.GetProperty("TitleTag").SetValue(o, "245$a", null);
                oIndex1.InvokeMember("DoSQLite", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, o, new object[] { s1, output });
                RunSuccessful = true;

                // A non-empty LastError is shown and the method returns while PStart is still in
                // front, so the user stays on the import step.
                var error = oIndex1.GetProperty("LastError").GetValue(o, null);
                if (((string)error).Length > 0)
                {
                    MessageBox.Show((string)error);
                    return;
                }




                // Defaults for the next step: first cluster-field item, Levenshtein (index 1),
                // "cluster > 1" (index 1) and numeric sort (index 0).
                cmbClusterField.SelectedIndex = 0;
                cmbclusteringalgorithm.SelectedIndex = 1;
                cmbClusterSize.SelectedIndex = 1;
                cmbSortBy.SelectedIndex = 0;
                if (IsDelimited == true)
                {
                    // For delimited data the cluster field is typed as column numbers, so the
                    // combo shows a hint instead of a tag group.
                    cmbClusterField.Text = "Enter column number to cluster (i.e. 0,1,2)";
                }
                // Bringing PGenerate to the front moves the user to the cluster-settings step.
                PGenerate.BringToFront();
                cmbClusterField.Focus();
                //now it's just a matter of waiting....
                Application.DoEvents();

                if (RunSuccessful == false) cglobal.mglobal.RaiseError("Unabled to load dependency files...stopping.");
                return;
            }
            catch (Exception ex)
            {
                // Errors from the conversion or from any reflected call end up here with their
                // full text.
                cglobal.mglobal.RaiseError("Error Raised: \n\n" + ex.ToString());
            }
        }

        private void ObjMarcUp_UpdateStatus(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Runs the query for the chosen tags and groups similar values. It can be re-entered from
        /// cmbAlg_SelectedIndexChanged to redo the tree with another algorithm.
        /// </summary>
        private void cmdGenerateCluster_Click(object sender, EventArgs e)
        {
            byte[] assemblyBytes = null;
            string fileName = "MarcEdit.cluster_api.dll";
            if (!cglobal.IsWindows) // check for os.. will be different internally
            {
                fileName = "MarcEdit.cluster_api_mono.dll";
            }

            //ok... here is the work flow
            //load the cluster API

            string[] ptag_list2 = null;
            
            // Lowercasing lets the two combo items match their cases. Any other text is taken as a
            // comma list of tags, or of column numbers for delimited data.
            string match = cmbClusterField.Text.ToLower();
            //check match field
            switch (match)
            {
                case "names (1xx, 7xx)":
                    ptag_list2 = new[] { "100", "110", "111", "130", "700", "710", "711", "730" };
                    break;
                case "subjects (6xx)":
                    ptag_list2 = new[] { "600","610","611","630","650","651","653","654","655"};
                    break;
                default:
                    if (IsDelimited == true)
                    {
                        // Column numbers get the same 100+n shift used on import, so "1" queries
                        // tag "101".
                        ptag_list2 = cmbClusterField.Text.Split(',');
                        for (var i = 0; i < ptag_list2.Length; i++)
                        {
                            try
                            {
                                ptag_list2[i] = (100 + Convert.ToInt32(ptag_list2[i])).ToString();
                            }
                            catch
                            {
                                cglobal.mglobal.RaiseError("Value must be a set of delimited column numbers...stopping");
                                return;
                            }
                        }
                        break;
                    }
                    else
                    {
                        ptag_list2 = cmbClusterField.Text.Split(',');
                        break;
                    }
            }

            // Saved for ClusterReplace in lnkEditCluster_LinkClicked.
            ptag_list = ptag_list2;
            //ok, now create our subfields

            string[] display_subfield = null;

            if (ckDisplayOnly.Checked == true)
            {
                string chars = txtClusterSubfields.Text;
                display_subfield = new string[chars.Length];
                for (var i = 0; i < chars.Length; i++)
                {
                    display_subfield[i] = chars[i].ToString();
                }
            }

            //ok, now decide which cluster algorithm we're going to use


            CLUSTERING_ALGORITHMS cluster_alg = CLUSTERING_ALGORITHMS.levenshtein;

            // Combo index 0 maps to composite and index 1 to Levenshtein. Any other index keeps
            // the Levenshtein default.
            switch (cmbclusteringalgorithm.SelectedIndex)
            {
                case 0:
                    cluster_alg = CLUSTERING_ALGORITHMS.composite;
                    break;
                case 1:
                    cluster_alg = CLUSTERING_ALGORITHMS.levenshtein;
                    cmbclusteringalgorithm.SelectedIndex = 1;
                    break;
                default:
                    break;
            }

            // Extraction needs no replacement text, so the edit box is hidden and Process
            // Selections is enabled at once.
            if (ckExtractRecords.Checked)
            {
                lnkAddCriteria.Visible = false;
                txtEditValue.Visible = false;
                lnkEditCluster.Enabled = true;
            }

            // Setting cmbAlg raises its SelectedIndexChanged, but that handler only reclusters
            // when PClusteredData is the front panel. Here PGenerate is in front, so there is no
            // loop.
            cmbAlg.SelectedIndex = cmbclusteringalgorithm.SelectedIndex;
            lbStatus2.Text = "Extracting data...please wait.";
            Application.DoEvents();

            //ok...here is where we run the algorithm

            string[] retValues = null;
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fileName))
            {
                if (stream != null)
                {
                    assemblyBytes = new byte[stream.Length];
                    stream.Read(assemblyBytes, 0, (int)stream.Length);
                }
            }


            var oIndex1 = typeof(cluster_api.clsqlite);
            var o = Activator.CreateInstance(oIndex1);

            bool RunSuccessful = false;
            oIndex1.GetProperty("global_connection_string").SetValue(o, pInternal_Cluster_Database, null);
            oIndex1.GetProperty("TitleTag").SetValue(o, "245$a", null);
            // Each returned row is tab-separated, as used below: [0] field text, [1] an occurrence
            // count, [2] comma-separated record ids.
            retValues = (string[])oIndex1.InvokeMember("DoSQLiteQuery", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, o, new object[] { ptag_list2 });
            RunSuccessful = true;

            var error = oIndex1.GetProperty("LastError").GetValue(o, null);
            if (((string)error).Length > 0)
            {
                MessageBox.Show((string)error);
                return;
            }

            tree_cluster.Nodes.Clear();
            lbStatus2.Text = "Generating Clusters...Please Wait";
            Application.DoEvents();

            // With no rows the form reports it and closes itself.
            if (retValues.Length == 0)
            {
                cglobal.mglobal.RaiseMessage("No clusters created that meet your criteria.  Closing.");
                Close();
            }
            else
            {
                // dList holds the groups. Each group is an ArrayList of cluster_data_structure
                // entries, and the entry at index 0 is the one every new row is compared against.
                ArrayList dList = new ArrayList();
                cluster_data_structure dMatch = new cluster_data_structure();
                // count is where the group search starts for the next row. A row is tested only
                // against the last matched group and those after it, never earlier ones.
                int count = 0;
                int array_count = retValues.Count();
                for (int i = 0; i < array_count; i++)
                {
                    
                    
                    string element = retValues[i];
                    bool sucess = false;
                    string[] elements = element.Split('\t');
                    string lookupstring = "";
                    // Only the chosen subfields take part in matching, so "$aSmith, John,$d1950-"
                    // with subfield "a" compares as "$aSmith, John".
                    lookupstring = ExtractClusterString(elements[0], txtClusterSubfields.Text.ToCharArray());
                    if (ckFingerPrintKey.Checked)
                    {
                        // With fingerprint tokens on, the key passes through the fingerprint
                        // extension before any comparison.
                        lookupstring = lookupstring.fingerprint();
                    }


                    int dList_Count = dList.Count;
                    for (int listsSearch = count; listsSearch < dList_Count; listsSearch++)
                    {
                        ArrayList selected = (ArrayList)dList[listsSearch];
                        int selected_count = selected.Count;
                        if (selected_count > 0)
                        {

                            //set a threshhold
                            cluster_data_structure tcluster_struct = (cluster_data_structure)selected[0];
                            // Allowed edit distance is the length minus 90% of it, truncated. For
                            // length 20 that is 20-18=2, for length 25 it is 25-22=3, and for
                            // length 5 it is 5-4=1.
                            int threshold = tcluster_struct.StringLength - (int)(tcluster_struct.StringLength * 0.9);
                            // An empty representative matches only an empty key, so all empty
                            // values pile into one entry with summed counts and joined ids.
                            if (tcluster_struct.StringLength == 0 && lookupstring.Length == 0)
                            {

                                dMatch = (cluster_data_structure)selected[0]; //we can define this as whatever now and know it will fit... because the length for blank string only matches with another
                                //blank string...this will allow us to add this later!
                                dMatch.ClusterCount = (Convert.ToInt32(dMatch.ClusterCount) + Convert.ToInt32(elements[1])).ToString();
                                dMatch.rec_ids = dMatch.rec_ids + "," + elements[2];
                                selected[0] = dMatch;
                                dList[listsSearch] = selected; //we need to resave this now
                                count = listsSearch;
                                sucess = true;

                            }
                            else if (tcluster_struct.StringLength != 0 &&
                                tcluster_struct.StringLength - lookupstring.Length <= threshold)
                            {
                                if (cluster_alg == CLUSTERING_ALGORITHMS.levenshtein)
                                {
                                    // The distance is taken against the representative's
                                    // MatchLabel, not against every entry in the group.
                                    int values = lookupstring.LevenshteinDistance(tcluster_struct.MatchLabel, false);
                                    if (values <= threshold)
                                    {
                                        //we have a match --> ok, here is where we can cluster
                                        //all we have to do is add this value into the virtual array,
                                        int cmatch = -1;
                                        // In display-only mode an entry whose Label equals the key
                                        // absorbs this row. Otherwise each matching row becomes
                                        // its own entry.
                                        if (ckDisplayOnly.Checked)
                                        {
                                            cmatch = FindCluterMatch(selected, lookupstring);
                                        }

                                        if (cmatch > -1)
                                        {
                                            dMatch = (cluster_data_structure)selected[cmatch];
                                            dMatch.rec_ids = dMatch.rec_ids + "," + elements[2];
                                            dMatch.ClusterCount = (Convert.ToInt32(dMatch.ClusterCount) + Convert.ToInt32(elements[1])).ToString();
                                            selected[cmatch] = dMatch;
                                        }
                                        else
                                        {
                                            dMatch = new cluster_data_structure(); //this is an item we can add
                                            dMatch.StringLength = lookupstring.Length;
                                            // Labels show the full field text, or only the
                                            // extracted subfields in display-only mode; matching
                                            // always uses MatchLabel.
                                            if (!ckDisplayOnly.Checked) dMatch.Label = elements[0];
                                            else dMatch.Label = lookupstring;
                                            dMatch.MatchLabel = lookupstring;
                                            dMatch.rec_ids = elements[2];
                                            dMatch.ClusterCount = elements[1];
                                            selected.Add(dMatch);
                                        }
                                        dList[listsSearch] = selected;
                                        count = listsSearch;
                                        sucess = true;
                                    }

                                }
                                else if (cluster_alg == CLUSTERING_ALGORITHMS.composite)
                                {
                                    // Composite mode groups a key with the representative when
                                    // FuzzyMatch scores above 0.97.
                                    if (lookupstring.FuzzyMatch(tcluster_struct.MatchLabel) > 0.97)
                                    {
                                        //we have a match --> ok, here is where we can cluster
                                        //all we have to do is add this value into the virtual array,
                                        int cmatch = -1;
                                        if (ckDisplayOnly.Checked)
                                        {
                                            cmatch = FindCluterMatch(selected, lookupstring);
                                        }

                                        if (cmatch > -1)
                                        {
                                            dMatch = (cluster_data_structure)selected[cmatch];
                                            dMatch.rec_ids = dMatch.rec_ids + "," + elements[2];
                                            dMatch.ClusterCount = (Convert.ToInt32(dMatch.ClusterCount) + Convert.ToInt32(elements[1])).ToString();
                                            selected[cmatch] = dMatch;
                                        }
                                        else
                                        {
                                            dMatch = new cluster_data_structure(); //this is an item we can add
                                            dMatch.StringLength = lookupstring.Length;
                                            if (!ckDisplayOnly.Checked) dMatch.Label = elements[0];
                                            else dMatch.Label = lookupstring;
                                            dMatch.MatchLabel = lookupstring;
                                            dMatch.rec_ids = elements[2];
                                            dMatch.ClusterCount = elements[1];
                                            selected.Add(dMatch);
                                        }
                                        dList[listsSearch] = selected;
                                        count = listsSearch;
                                        sucess = true;
                                    }
                                }
                            }
                        }
                        
                        // The first matching group takes the row, so later groups are not tested.
                        if (sucess == true)
                        {
                            break;
                        }
                    }


                    // An unmatched row starts a new group, and the search start moves to it.
                    if (sucess == false)
                    {
                        count = dList_Count;
                        
                        //we would create a new array... and add it into it.
                        ArrayList m = new ArrayList();
                        dMatch = new cluster_data_structure(); //this is an item we can add
                        dMatch.StringLength = lookupstring.Length;
                        if (!ckDisplayOnly.Checked) dMatch.Label = elements[0];
                        else dMatch.Label = lookupstring;
                        dMatch.MatchLabel = lookupstring;
                        dMatch.rec_ids = elements[2];
                        dMatch.ClusterCount = elements[1];
                        m.Add(dMatch);
                        //ok... now we add
                        dList.Add(m);
                    }
                }

                // lMin is compared with the number of entries in a group, not with record counts.
                // "All" is -1 and shows single-entry groups. "cluster > 1" is 1 and needs two
                // entries. "cluster > 5" is 5 and needs six.
                int lMin = 1;
                switch (cmbClusterSize.SelectedIndex)
                {
                    case 0:
                        lMin = -1;
                        break;
                    case 1:
                        lMin = 1;
                        break;
                    case 2:
                        lMin = 5;
                        break;
                    default:
                        lMin = 1;
                        break;
                }

                List<TreeNode> nodes = new List<TreeNode>();
                tree_cluster.BeginUpdate();

                TreeNode tn = new TreeNode();

                foreach (ArrayList selected in dList)
                {
                    //first, we're going to sort through this list and catch items
                    int counter1 = 1;

                    // The GUID links the group's placeholder child to its entry list in
                    // virtualList.
                    string id = Guid.NewGuid().ToString();
                    TreeNode tn2 = new TreeNode();
                    List<TreeNode> tnodes = new List<TreeNode>();
                    int totalCount = 0;

                    if (selected.Count > lMin)
                    {

                        foreach (cluster_data_structure elem in selected)
                        {
                            // The first entry names the group and adds a child named "VIRT" whose
                            // text is the GUID. This gives the node an expand glyph without
                            // building entry nodes up front.
                            if (counter1 == 1)
                            {

                                tn2.Text = elem.Label;
                                tn2.Tag = counter1;
                                //we're going to add a node for the parent
                                TreeNode vn = new TreeNode();
                                vn.Text = id;
                                vn.Name = "VIRT";
                                tn2.Nodes.Add(vn);
                                // Entry text is "count: label" and Tag holds the comma-separated
                                // record ids that editing and extraction read later.
                                tn = new TreeNode(elem.ClusterCount + ": " + elem.Label);
                                tn.Tag = elem.rec_ids;
                                tnodes.Add(tn);
                                totalCount += Convert.ToInt32(elem.ClusterCount);
                            }
                            else
                            {

                                tn = new TreeNode(elem.ClusterCount + ": " + elem.Label);
                                tn.Tag = elem.rec_ids;
                                tnodes.Add(tn);
                                totalCount += Convert.ToInt32(elem.ClusterCount);
                                // After the loop the group's Tag holds its entry count.
                                tn2.Tag = counter1;

                            }
                            counter1++;
                        }

                        // Sort choice only changes label layout, for example "(12) -- : Smith,
                        // John" or "Smith, John -- (12)". AlphanumComparator then orders by the
                        // leading part.
                        if (cmbSortBy.SelectedIndex == 0)
                        {
                            tn2.Text = "(" + totalCount.ToString() + ") -- : " + tn2.Text;
                        }
                        else
                        {
                            tn2.Text = tn2.Text + " -- (" + totalCount.ToString() + ")";
                        }
                        virtualList.Add(id, tnodes);
                        nodes.Add(tn2);
                    }
                }

                tree_cluster.Nodes.AddRange(nodes.ToArray());
                // Assigning TreeViewNodeSorter sorts the nodes added just above.
                tree_cluster.TreeViewNodeSorter = new AlphanumComparator();
                tree_cluster.EndUpdate();
                tree_cluster.Invalidate();
                Application.DoEvents();
            }

            PClusteredData.BringToFront();
            if (RunSuccessful == false)
            {
                cglobal.mglobal.RaiseError("Unabled to load dependency files...stopping.");
                return;
            }
        }

        /// <summary>
        /// Linear scan comparing Label (not MatchLabel) with the key; returns the entry's index, or
        /// -1 if none is equal.
        /// </summary>
        private int FindCluterMatch(ArrayList t, string search_label)
        {
            int count = 0;
            foreach (cluster_data_structure match in t)
            {
                if (match.Label == search_label) return count;
                count++;
            }

            return -1;
        }

        /// <summary>
        /// Starts on PStart. Without an editor the source box is cleared and enabled, replacing the
        /// disabled "[CURRENT FILE]" text.
        /// </summary>
        private void frmClustering_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SaveRecentPrograms(new string[] { Name, Text } );
            PStart.BringToFront();
            cglobal.mglobal.SizeLabels(this, false); 
            if (pCaller == null)
            {
                txtSource.Text = "";
                txtSource.Enabled = true;
            }
        }

        /// <summary>
        /// Splits on '$' and drops the text before the first one. Each part whose first character
        /// is a wanted code is kept, trimmed of spaces and . - , ? ! at both ends, and rejoined
        /// with a leading "$".
        /// </summary>
        private string ExtractClusterString(string s, char[] subfields)
        {
            string[] parts = s.Split('$');
            string return_string = "";

            int subfieldCount = parts.Count();
            for (var i = 1; i < subfieldCount; i++)
            {
                if (Array.IndexOf(subfields, parts[i][0]) > -1)
                    return_string += "$" + parts[i].Trim(new[] { ' ', '.', '-', ',', '?', '!' });
                
            }
            return return_string;
        }

        private void rdCustom_CheckedChanged(object sender, EventArgs e)
        {
            if (rdCustom.Checked)
            {
                txtFields.Visible = true;
            }
            else
            {
                txtFields.Visible = false;
            }
        }

        private void frmClustering_FormClosing(object sender, FormClosingEventArgs e)
        {

            tree_cluster.Dispose();
            Dispose(true);
            Application.DoEvents();
        }

        /// <summary>
        /// Replaces the "VIRT" placeholder with the stored entries the first time a group opens.
        /// After that the placeholder is gone and later expands do nothing here.
        /// </summary>
        private void tree_cluster_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            //we're going to check to see if this node's children are contained in the virtual nodes
            if (e.Node.Nodes.ContainsKey("VIRT") == true)
            {
                //retrieve the key for this node
                try
                {
                    string key = e.Node.Nodes[0].Text;
                    e.Node.Nodes.Clear();
                    // The GUID key is read from the placeholder's text before Clear removes that
                    // node.
                    e.Node.Nodes.AddRange((TreeNode[])((List<TreeNode>)virtualList[key]).ToArray());
                }
                catch (Exception ex)
                {
                    // On failure the placeholder is removed anyway, so the group shows no entries.
                    e.Node.Nodes.Clear();
                    MessageBox.Show("error loading virtual nodes\n" + ex.ToString());
                }
            }
        }

        private void lnkClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Applies saved_changes to the source, or extracts the records behind checked entries, and
        /// then closes the form.
        /// </summary>
        private void lnkEditCluster_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The edit object takes the editor's encoding and log handle when an editor is
            // attached.
            meedit60.meedit60 objMarcUp = cglobal.mglobal.CreateMEditObject(null);

            if (pCaller != null)
            {

                objMarcUp.FileEncoding = pCaller.pEncoding;
                objMarcUp.LogFileHandle = pCaller.logfilehandle;
            }

            int iCount = 0;
            lbStatus3.Text = "Processing Changes....Please wait";
            Application.DoEvents();

            string outputFile = "";

            // An output file is asked for when there is no editor to receive results, or when
            // extracting. Its folder is stored as the next default.
            if (pCaller == null || ckExtractRecords.Checked == true)
            {
                string sSettingsDir = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", "", ref sSettingsDir);


                outputFile = cglobal.mglobal.SaveFile(sSettingsDir, "MarcEdit Mnemonic File (*.mrk)|*.mrk|Tab Delimited File (*.txt)|*.txt|All Files (*.*)|*.*", "mrk", "Save Cluster Changes To:");
                if (String.IsNullOrEmpty(outputFile))
                {
                    cglobal.mglobal.RaiseError("You must specify a source file to proceed.");
                    return;
                }
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save" , Path.GetDirectoryName(outputFile));
            }

            if (ckExtractRecords.Checked == false)
            {
                // Returns the path of a changed copy and sets iCount to the number of changes,
                // using the record-id keyed replacements for the saved tags.
                string file = objMarcUp.ClusterReplace(pSourceFile, ptag_list, saved_changes, true, ref iCount);
                if (IsDelimited == true)
                {
                    // Delimited sources are turned back from mnemonic records into tab-delimited
                    // lines.
                    file = ExtractTabDelimited(file);
                }

                cglobal.mglobal.RaiseMessage(iCount.ToString() + " changes have been made.");
                // With an editor the changed file is loaded back into it; otherwise it is copied
                // over the chosen output file.
                if (pCaller != null)
                    cglobal.mglobal.UpdateEditor(pCaller, pSourceFile, file, iCount, true, false);
                else
                {
                    File.Copy(file, outputFile, true);
                    cglobal.mglobal.RaiseMessage("Updates saved to: " + outputFile);
                }
            }
            else
            {
                // Entry nodes hold comma-separated record ids in Tag; a group node's Tag is its
                // entry count, so only checked entries contribute.
                extraction_list = tree_cluster.Nodes.Descendants()
                    .Where(n => n.Checked && n.Parent != null)
                    .Select(n => n.Tag.ToString()).ToList();

                if (extraction_list != null && extraction_list.Count > 0)
                {
                    if (IsDelimited == false)
                        objMarcUp.ClusterExtract(pSourceFile, outputFile, extraction_list, ref iCount);
                    else
                    {
                        // Id lists are flattened, so ["3,7","12"] becomes ["3","7","12"]. Only
                        // records at those positions are written, and iCount is the number of
                        // lines in the result.
                        File.Copy(ExtractTabDelimited(pSourceFile, extraction_list.SelectMany(ids => ids.Split(',')).ToList()), outputFile, true);
                        iCount = File.ReadAllLines(outputFile).Length;
                    }

                    cglobal.mglobal.RaiseMessage(iCount.ToString() + " records have been extracted.");
                }
                else
                {
                    cglobal.mglobal.RaiseError("No items have been selected for extraction.");
                }


            }
            // The form closes after either path, including after the "No items" error.
            Close();
        }

        /// <summary>
        /// Rebuilds tab-delimited text from a mnemonic file read and written as Windows-1252. Each
        /// blank line closes a record, whose field values are joined by tabs into one line. Records
        /// are numbered from 0 in lineCount, and with an id list only records whose number appears
        /// in it are written.
        /// </summary>
        private string ExtractTabDelimited(string sSource, List<string> extraction_list = null)
        {
            string tfile = cglobal.mglobal.GenerateTempFile("");
            StreamReader sReader = new StreamReader(sSource, Encoding.GetEncoding(1252), false);
            StreamWriter sWriter = new StreamWriter(tfile, false, Encoding.GetEncoding(1252));

            if (extraction_list != null)
            {
                extraction_list.Sort();
            }


                List<string> output = new List<string>();
            int lineCount = 0;
            while (sReader.Peek() > -1)
            {
                string tline = sReader.ReadLine();

                // A record is written only when its closing blank line is read.
                if (tline.Trim().Length == 0)
                {
                    
                    string wholeLine = string.Join("\t", output);
                    if (extraction_list != null) 
                    {
                        if (!extraction_list.Contains(lineCount.ToString())) 
                        {
                            wholeLine = "";
                        }
                    }

                    // Records left empty, or dropped by the id filter, produce no line.
                    if (!String.IsNullOrEmpty(wholeLine))
                        sWriter.WriteLine(wholeLine);
                    output.Clear();
                    lineCount++;
                    continue;
                }
                // Leader and 008 lines are not data columns, so they are skipped.
                if (tline.StartsWith("=LDR") || tline.StartsWith("=008")) continue;
                // Cuts the 10-character prefix, so "=101  \\$aSmith" yields "Smith".
                string pLine = tline.Substring("=xxx    $a".Length);
                output.Add(pLine);
            }


            sReader.Close();
            sWriter.Close();
            return tfile;
        }
        //This adds checks/unchecks all the children of a node

        private void tree_cluster_AfterCheck(object sender, TreeViewEventArgs e)
        {

            // Checking cascades to children, and each child raises this handler again, so checking
            // a group of three entries adds 4 to icheckCount.
            if (e.Node.Checked == true)
            {
                icheckCount++;
                if (ckExtractRecords.Checked == false)
                {
                    txtEditValue.Visible = true;
                    lnkAddCriteria.Visible = true;
                }

                if (e.Node.Nodes.Count > 0)
                {
                    // Expanding first triggers tree_cluster_BeforeExpand, which swaps the
                    // placeholder for real entries before the loop checks them.
                    e.Node.Expand();
                    for (int i = 0; i < e.Node.Nodes.Count; i++)
                    {
                        e.Node.Nodes[i].Checked = true;
                    }
                }
            }
            else
            {
                icheckCount--;

                if (icheckCount <= 0 && ckExtractRecords.Visible == false)
                {
                    txtEditValue.Visible = false;
                    lnkAddCriteria.Visible = false;
                }
                if (e.Node.Nodes.Count > 0)
                {
                    for (int i = 0; i < e.Node.Nodes.Count; i++)
                    {
                        e.Node.Nodes[i].Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the selected node's text from its first "$" into the edit box, so "3: $aSmith,
        /// John" gives "$aSmith, John". Text without "$" is copied whole.
        /// </summary>
        private void tree_cluster_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.IsSelected)
            {
                string s = e.Node.Text;

                if (s.IndexOf("$") > -1)
                {
                    s = s.Substring(s.IndexOf("$"));
                }

                string text2Set = s;
                txtEditValue.Text = text2Set;
            }
        }

        /// <summary>
        /// Checked groups save every entry with the edit text and are removed. For unchecked but
        /// expanded groups, only checked entries are saved and removed.
        /// </summary>
        private void lnkAddCriteria_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //this will take the nodes that have been checked and add them as "patterns" to work on
            if (icheckCount >= 1)
            {
                //ok... so here is the issue
                //we need to iterate through the parent nodes and identify what is selected, and then cut what we are saving and delete from display

                int nCount = tree_cluster.Nodes.Count;

                ArrayList parentNodes = new ArrayList();
                ArrayList childNodes = new ArrayList();

                for (int i = 0; i < nCount; i++)
                {
                    if (tree_cluster.Nodes[i].Checked == true)
                    {

                        foreach (TreeNode node in tree_cluster.Nodes[i].Nodes)
                        {
                            Add2SavedList((String)node.Tag, node.Text, txtEditValue.Text);
                        }
                        //we've saved the child nodes and need to cut the parent
                        parentNodes.Add(i);
                    }
                    else if (tree_cluster.Nodes[i].IsExpanded == true)
                    {
                        //we look through the children
                        childNodes = new ArrayList();
                        for (int x = 0; x < tree_cluster.Nodes[i].Nodes.Count; x++)
                        {
                            if (tree_cluster.Nodes[i].Nodes[x].Checked == true)
                            {
                               Add2SavedList((String)tree_cluster.Nodes[i].Nodes[x].Tag, tree_cluster.Nodes[i].Nodes[x].Text, txtEditValue.Text);
                                childNodes.Add(x);
                            }
                        }
                        //we need to remove the child nodes we've updated
                        for (int x = childNodes.Count - 1; x >= 0; x--)
                        {
                            // Removal runs from the highest index down so earlier saved indexes
                            // still point at the right nodes.
                            tree_cluster.Nodes[i].Nodes.RemoveAt((Int32)childNodes[x]);
                        }
                    }
                }
                //we need to remove the parent nodes we've updated
                if (parentNodes.Count > 0)
                {
                    // Same reverse order for groups, for the same reason.
                    for (int i = parentNodes.Count - 1; i >= 0; i--)
                    {
                        tree_cluster.Nodes.RemoveAt((Int32)parentNodes[i]);
                    }
                }
                txtEditValue.Text = "";
                lnkEditCluster.Enabled = true; //make sure that we can start the edit process
            }
            else
            {
                cglobal.mglobal.RaiseError("No nodes have been selected.");
            }
        }

        /// <summary>
        /// "12: $aSmith" is stored as find text "$aSmith" for each id in the node's list. Ids go
        /// through Convert.ToInt32, so a non-numeric id throws FormatException. Saving the same
        /// find text twice for one id throws ArgumentException from Dictionary.Add.
        /// </summary>
        private void Add2SavedList(String sid, String sfind, String sreplace)
        {
            //The ids we get from the clusters are a comma delimited list, so each id is added on its own.
            //Also, we need to strip the cluster number out of the selected element.

            if (sfind.IndexOf(": ") > -1) sfind = sfind.Substring(sfind.IndexOf(":") + 1).TrimStart();
          

            string[] ids = sid.Split(',');
            //now, we're going to add this element that has been found into the save dict

            foreach (string id in ids)
            {
                //check to see if the key exists
                if (saved_changes == null) 
                    saved_changes = new Dictionary<int, Dictionary<string, string>>();

                //now check for the key
                if (saved_changes.ContainsKey(Convert.ToInt32(id)) == true)
                {
                    //the key exists and we just need to update the value
                    saved_changes[Convert.ToInt32(id)].Add(sfind, sreplace);
                }
                else //we need to create a new key/value pair
                {
                    Dictionary<String, String> newDict = new Dictionary<string, string>();
                    newDict.Add(sfind, sreplace);
                    saved_changes.Add(Convert.ToInt32(id), newDict);
                }

            }

        }

        /// <summary>
        /// A .txt choice turns off the controlled-data option and switches the custom option to
        /// column numbers, matching how cmdImport_Click treats delimited files.
        /// </summary>
        private void cmdOpen_Click(object sender, EventArgs e)
        {
            string sSettingsDir = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sSettingsDir);
            string text1 = cglobal.mglobal.OpenFile(sSettingsDir,  "MARC Text Files (*.mrk)|*.mrk|Tab Delimited File (*.txt)|*.txt|All Files (*.*)|*.*", "*.mrk", Convert.ToString(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File")));


            if (text1.Length != 0)
            {
                txtSource.Text = text1;
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open",Path.GetDirectoryName(text1));
            }

            if (!String.IsNullOrEmpty(text1) && text1.ToLower().EndsWith(".txt"))
            {
                rdControlData.Enabled = false;
                rdCustom.Checked = true;
                rdCustom.Text = "Index Column Numbers (ex. 0,1,3,5)";
            }
        }

        /// <summary>
        /// Controls[0] is the front panel after BringToFront, so this reruns clustering only while
        /// results are shown. It copies the new algorithm into cmbclusteringalgorithm first.
        /// </summary>
        private void cmbAlg_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.Controls[0] == PClusteredData)
            {

                PGenerate.BringToFront();
                Application.DoEvents();
                cmbclusteringalgorithm.SelectedIndex = cmbAlg.SelectedIndex;
                cmdGenerateCluster_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Returns to the settings step with the results panel's algorithm carried back.
        /// </summary>
        private void lnkRecluster_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PGenerate.BringToFront();
            cmbclusteringalgorithm.SelectedIndex = cmbAlg.SelectedIndex;
            Application.DoEvents();
        }

        private void txtClusterSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                //we're going to do a tree search
                cglobal.mglobal.RaiseMessage(DoClusterSearch(txtClusterSearch.Text).ToString() + " items found and selected.");
            }
        }

        /// <summary>
        /// Case-insensitive substring test on group labels only. Matches are checked, which
        /// cascades to their entries, and the count of matched groups is returned. Empty text
        /// matches every group.
        /// </summary>
        private int DoClusterSearch(string text)
        {
            int iCount = 0;
            for (var i = 0; i < tree_cluster.Nodes.Count; i++)
            {
                if (tree_cluster.Nodes[i].Text.ToLower().IndexOf(text.ToLower()) > -1)
                {
                    tree_cluster.Nodes[i].Checked = true;
                    iCount++;
                }
            }

            return iCount;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the three step panels sit at almost the same spot, and the one in front
        /// is the active step.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClustering));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.PStart = new System.Windows.Forms.Panel();
            this.lbStatus = new System.Windows.Forms.Label();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtFields = new System.Windows.Forms.TextBox();
            this.rdCustom = new System.Windows.Forms.RadioButton();
            this.rdControlData = new System.Windows.Forms.RadioButton();
            this.rdAll = new System.Windows.Forms.RadioButton();
            this.cmdImport = new System.Windows.Forms.Button();
            this.cmdOpen = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.PGenerate = new System.Windows.Forms.Panel();
            this.ckFingerPrintKey = new System.Windows.Forms.CheckBox();
            this.ckExtractRecords = new System.Windows.Forms.CheckBox();
            this.ckDisplayOnly = new System.Windows.Forms.CheckBox();
            this.cmbSortBy = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lbStatus2 = new System.Windows.Forms.Label();
            this.cmbClusterSize = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtClusterSubfields = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbclusteringalgorithm = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbClusterField = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmdGenerateCluster = new System.Windows.Forms.Button();
            this.PClusteredData = new System.Windows.Forms.Panel();
            this.txtClusterSearch = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lnkRecluster = new System.Windows.Forms.LinkLabel();
            this.cmbAlg = new System.Windows.Forms.ComboBox();
            this.lbStatus3 = new System.Windows.Forms.Label();
            this.lnkAddCriteria = new System.Windows.Forms.LinkLabel();
            this.txtEditValue = new System.Windows.Forms.TextBox();
            this.lnkClose = new System.Windows.Forms.LinkLabel();
            this.lnkEditCluster = new System.Windows.Forms.LinkLabel();
            this.tree_cluster = new System.Windows.Forms.TreeView();
            this.label5 = new System.Windows.Forms.Label();
            this.PStart.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).BeginInit();
            this.PGenerate.SuspendLayout();
            this.PClusteredData.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(193, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Data Clustering Tools";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(15, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(562, 99);
            this.label2.TabIndex = 1;
            this.label2.Text = "The data clustering tools provide a set of simplified clustering options for enhanced batch data cleanup.  For advanced clustering functionality, please consider using OpenRefine.";
            // 
            // PStart
            // 
            this.PStart.Controls.Add(this.lbStatus);
            this.PStart.Controls.Add(this.txtSource);
            this.PStart.Controls.Add(this.groupBox1);
            this.PStart.Controls.Add(this.cmdImport);
            this.PStart.Controls.Add(this.cmdOpen);
            this.PStart.Controls.Add(this.label3);
            this.PStart.Location = new System.Drawing.Point(6, 140);
            this.PStart.Name = "PStart";
            this.PStart.Size = new System.Drawing.Size(620, 395);
            this.PStart.TabIndex = 2;
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new System.Drawing.Point(18, 302);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(0, 20);
            this.lbStatus.TabIndex = 11;
            // 
            // txtSource
            // 
            this.txtSource.Enabled = false;
            this.txtSource.Location = new System.Drawing.Point(19, 51);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(515, 27);
            this.txtSource.TabIndex = 10;
            this.txtSource.Text = "[CURRENT FILE]";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Ivory;
            this.groupBox1.Controls.Add(this.txtFields);
            this.groupBox1.Controls.Add(this.rdCustom);
            this.groupBox1.Controls.Add(this.rdControlData);
            this.groupBox1.Controls.Add(this.rdAll);
            this.groupBox1.Location = new System.Drawing.Point(19, 95);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(549, 183);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // txtFields
            // 
            this.txtFields.Location = new System.Drawing.Point(37, 127);
            this.txtFields.Name = "txtFields";
            this.txtFields.Size = new System.Drawing.Size(285, 27);
            this.txtFields.TabIndex = 11;
            this.txtFields.Visible = false;
            // 
            // rdCustom
            // 
            this.rdCustom.AutoSize = true;
            this.rdCustom.Location = new System.Drawing.Point(21, 97);
            this.rdCustom.Name = "rdCustom";
            this.rdCustom.Size = new System.Drawing.Size(182, 24);
            this.rdCustom.TabIndex = 2;
            this.rdCustom.Text = "Index Custom Fields";
            this.rdCustom.UseVisualStyleBackColor = true;
            this.rdCustom.CheckedChanged += new System.EventHandler(this.rdCustom_CheckedChanged);
            // 
            // rdControlData
            // 
            this.rdControlData.AutoSize = true;
            this.rdControlData.Checked = true;
            this.rdControlData.Location = new System.Drawing.Point(21, 67);
            this.rdControlData.Name = "rdControlData";
            this.rdControlData.Size = new System.Drawing.Size(301, 24);
            this.rdControlData.TabIndex = 1;
            this.rdControlData.TabStop = true;
            this.rdControlData.Text = "Index Controlled Data (1xx, 6xx, 7xx)";
            this.rdControlData.UseVisualStyleBackColor = true;
            // 
            // rdAll
            // 
            this.rdAll.AutoSize = true;
            this.rdAll.Location = new System.Drawing.Point(21, 37);
            this.rdAll.Name = "rdAll";
            this.rdAll.Size = new System.Drawing.Size(134, 24);
            this.rdAll.TabIndex = 0;
            this.rdAll.Text = "Index All Data";
            this.rdAll.UseVisualStyleBackColor = true;
            // 
            // cmdImport
            // 
            this.cmdImport.Location = new System.Drawing.Point(404, 299);
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(164, 41);
            this.cmdImport.TabIndex = 8;
            this.cmdImport.Text = "Import Data";
            this.cmdImport.UseVisualStyleBackColor = true;
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // cmdOpen
            // 
            this.cmdOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdOpen.Image = global::MarcEdit.Properties.Resources.open;
            this.cmdOpen.Location = new System.Drawing.Point(540, 49);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(28, 28);
            this.cmdOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdOpen.TabIndex = 7;
            this.cmdOpen.TabStop = false;
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 20);
            this.label3.TabIndex = 5;
            this.label3.Text = "Source File:";
            // 
            // PGenerate
            // 
            this.PGenerate.Controls.Add(this.ckFingerPrintKey);
            this.PGenerate.Controls.Add(this.ckExtractRecords);
            this.PGenerate.Controls.Add(this.ckDisplayOnly);
            this.PGenerate.Controls.Add(this.cmbSortBy);
            this.PGenerate.Controls.Add(this.label9);
            this.PGenerate.Controls.Add(this.lbStatus2);
            this.PGenerate.Controls.Add(this.cmbClusterSize);
            this.PGenerate.Controls.Add(this.label8);
            this.PGenerate.Controls.Add(this.txtClusterSubfields);
            this.PGenerate.Controls.Add(this.label7);
            this.PGenerate.Controls.Add(this.cmbclusteringalgorithm);
            this.PGenerate.Controls.Add(this.label6);
            this.PGenerate.Controls.Add(this.cmbClusterField);
            this.PGenerate.Controls.Add(this.label4);
            this.PGenerate.Controls.Add(this.cmdGenerateCluster);
            this.PGenerate.Location = new System.Drawing.Point(9, 140);
            this.PGenerate.Name = "PGenerate";
            this.PGenerate.Size = new System.Drawing.Size(620, 398);
            this.PGenerate.TabIndex = 3;
            // 
            // ckFingerPrintKey
            // 
            this.ckFingerPrintKey.AutoSize = true;
            this.ckFingerPrintKey.Checked = true;
            this.ckFingerPrintKey.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckFingerPrintKey.Location = new System.Drawing.Point(19, 127);
            this.ckFingerPrintKey.Name = "ckFingerPrintKey";
            this.ckFingerPrintKey.Size = new System.Drawing.Size(207, 24);
            this.ckFingerPrintKey.TabIndex = 22;
            this.ckFingerPrintKey.Text = "Use FingerPrint Tokens";
            this.ckFingerPrintKey.UseVisualStyleBackColor = true;
            // 
            // ckExtractRecords
            // 
            this.ckExtractRecords.AutoSize = true;
            this.ckExtractRecords.Location = new System.Drawing.Point(20, 248);
            this.ckExtractRecords.Name = "ckExtractRecords";
            this.ckExtractRecords.Size = new System.Drawing.Size(276, 24);
            this.ckExtractRecords.TabIndex = 21;
            this.ckExtractRecords.Text = "Activate Record Extraction Tools";
            this.ckExtractRecords.UseVisualStyleBackColor = true;
            // 
            // ckDisplayOnly
            // 
            this.ckDisplayOnly.AutoSize = true;
            this.ckDisplayOnly.Location = new System.Drawing.Point(20, 218);
            this.ckDisplayOnly.Name = "ckDisplayOnly";
            this.ckDisplayOnly.Size = new System.Drawing.Size(277, 24);
            this.ckDisplayOnly.TabIndex = 20;
            this.ckDisplayOnly.Text = "Only Display Clustered Subfields";
            this.ckDisplayOnly.UseVisualStyleBackColor = true;
            // 
            // cmbSortBy
            // 
            this.cmbSortBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSortBy.FormattingEnabled = true;
            this.cmbSortBy.Items.AddRange(new object[] {
            "Numerically [0-9]",
            "Alphabetically [A-Z]"});
            this.cmbSortBy.Location = new System.Drawing.Point(19, 360);
            this.cmbSortBy.Name = "cmbSortBy";
            this.cmbSortBy.Size = new System.Drawing.Size(265, 28);
            this.cmbSortBy.TabIndex = 19;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 337);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(86, 20);
            this.label9.TabIndex = 18;
            this.label9.Text = "Sort Data:";
            // 
            // lbStatus2
            // 
            this.lbStatus2.AutoSize = true;
            this.lbStatus2.Location = new System.Drawing.Point(22, 361);
            this.lbStatus2.Name = "lbStatus2";
            this.lbStatus2.Size = new System.Drawing.Size(0, 20);
            this.lbStatus2.TabIndex = 17;
            // 
            // cmbClusterSize
            // 
            this.cmbClusterSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClusterSize.FormattingEnabled = true;
            this.cmbClusterSize.Items.AddRange(new object[] {
            "All",
            "cluster > 1",
            "cluster > 5"});
            this.cmbClusterSize.Location = new System.Drawing.Point(19, 303);
            this.cmbClusterSize.Name = "cmbClusterSize";
            this.cmbClusterSize.Size = new System.Drawing.Size(121, 28);
            this.cmbClusterSize.TabIndex = 16;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 280);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(138, 20);
            this.label8.TabIndex = 15;
            this.label8.Text = "Display Clusters:";
            // 
            // txtClusterSubfields
            // 
            this.txtClusterSubfields.Location = new System.Drawing.Point(19, 184);
            this.txtClusterSubfields.Name = "txtClusterSubfields";
            this.txtClusterSubfields.Size = new System.Drawing.Size(268, 27);
            this.txtClusterSubfields.TabIndex = 14;
            this.txtClusterSubfields.Text = "a";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 158);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(263, 20);
            this.label7.TabIndex = 13;
            this.label7.Text = "Cluster on the following Subfields:";
            // 
            // cmbclusteringalgorithm
            // 
            this.cmbclusteringalgorithm.FormattingEnabled = true;
            this.cmbclusteringalgorithm.Items.AddRange(new object[] {
            "Composite Coefficient",
            "Levenshtein Distance"});
            this.cmbclusteringalgorithm.Location = new System.Drawing.Point(19, 94);
            this.cmbclusteringalgorithm.Name = "cmbclusteringalgorithm";
            this.cmbclusteringalgorithm.Size = new System.Drawing.Size(268, 28);
            this.cmbclusteringalgorithm.TabIndex = 12;
            this.cmbclusteringalgorithm.Text = "Levenshtein Distance";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 69);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(218, 20);
            this.label6.TabIndex = 11;
            this.label6.Text = "Select Clustering Algorithm:";
            // 
            // cmbClusterField
            // 
            this.cmbClusterField.FormattingEnabled = true;
            this.cmbClusterField.Items.AddRange(new object[] {
            "Names (1xx, 7xx)",
            "Subjects (6xx)"});
            this.cmbClusterField.Location = new System.Drawing.Point(19, 32);
            this.cmbClusterField.Name = "cmbClusterField";
            this.cmbClusterField.Size = new System.Drawing.Size(268, 28);
            this.cmbClusterField.TabIndex = 10;
            this.cmbClusterField.Text = "Names (1xx, 7xx)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(272, 20);
            this.label4.TabIndex = 9;
            this.label4.Text = "Select the data you want to cluster:";
            // 
            // cmdGenerateCluster
            // 
            this.cmdGenerateCluster.Location = new System.Drawing.Point(430, 340);
            this.cmdGenerateCluster.Name = "cmdGenerateCluster";
            this.cmdGenerateCluster.Size = new System.Drawing.Size(167, 41);
            this.cmdGenerateCluster.TabIndex = 8;
            this.cmdGenerateCluster.Text = "Generate Cluster";
            this.cmdGenerateCluster.UseVisualStyleBackColor = true;
            this.cmdGenerateCluster.Click += new System.EventHandler(this.cmdGenerateCluster_Click);
            // 
            // PClusteredData
            // 
            this.PClusteredData.Controls.Add(this.txtClusterSearch);
            this.PClusteredData.Controls.Add(this.label10);
            this.PClusteredData.Controls.Add(this.lnkRecluster);
            this.PClusteredData.Controls.Add(this.cmbAlg);
            this.PClusteredData.Controls.Add(this.lbStatus3);
            this.PClusteredData.Controls.Add(this.lnkAddCriteria);
            this.PClusteredData.Controls.Add(this.txtEditValue);
            this.PClusteredData.Controls.Add(this.lnkClose);
            this.PClusteredData.Controls.Add(this.lnkEditCluster);
            this.PClusteredData.Controls.Add(this.tree_cluster);
            this.PClusteredData.Controls.Add(this.label5);
            this.PClusteredData.Location = new System.Drawing.Point(6, 137);
            this.PClusteredData.Name = "PClusteredData";
            this.PClusteredData.Size = new System.Drawing.Size(620, 394);
            this.PClusteredData.TabIndex = 4;
            // 
            // txtClusterSearch
            // 
            this.txtClusterSearch.Location = new System.Drawing.Point(105, 6);
            this.txtClusterSearch.Name = "txtClusterSearch";
            this.txtClusterSearch.Size = new System.Drawing.Size(495, 27);
            this.txtClusterSearch.TabIndex = 16;
            this.txtClusterSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtClusterSearch_KeyDown);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(18, 9);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(67, 20);
            this.label10.TabIndex = 15;
            this.label10.Text = "Search:";
            // 
            // lnkRecluster
            // 
            this.lnkRecluster.AutoSize = true;
            this.lnkRecluster.Location = new System.Drawing.Point(23, 364);
            this.lnkRecluster.Name = "lnkRecluster";
            this.lnkRecluster.Size = new System.Drawing.Size(81, 20);
            this.lnkRecluster.TabIndex = 14;
            this.lnkRecluster.TabStop = true;
            this.lnkRecluster.Text = "Recluster";
            this.lnkRecluster.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRecluster_LinkClicked);
            // 
            // cmbAlg
            // 
            this.cmbAlg.FormattingEnabled = true;
            this.cmbAlg.Items.AddRange(new object[] {
            "Composite Coefficient",
            "Levenshtein Distance"});
            this.cmbAlg.Location = new System.Drawing.Point(332, 47);
            this.cmbAlg.Name = "cmbAlg";
            this.cmbAlg.Size = new System.Drawing.Size(268, 28);
            this.cmbAlg.TabIndex = 13;
            this.cmbAlg.Text = "Levenshtein Distance";
            this.cmbAlg.SelectedIndexChanged += new System.EventHandler(this.cmbAlg_SelectedIndexChanged);
            // 
            // lbStatus3
            // 
            this.lbStatus3.AutoSize = true;
            this.lbStatus3.Location = new System.Drawing.Point(242, 364);
            this.lbStatus3.Name = "lbStatus3";
            this.lbStatus3.Size = new System.Drawing.Size(0, 20);
            this.lbStatus3.TabIndex = 11;
            // 
            // lnkAddCriteria
            // 
            this.lnkAddCriteria.AutoSize = true;
            this.lnkAddCriteria.Location = new System.Drawing.Point(242, 337);
            this.lnkAddCriteria.Name = "lnkAddCriteria";
            this.lnkAddCriteria.Size = new System.Drawing.Size(96, 20);
            this.lnkAddCriteria.TabIndex = 10;
            this.lnkAddCriteria.TabStop = true;
            this.lnkAddCriteria.Text = "Add Update";
            this.lnkAddCriteria.Visible = false;
            this.lnkAddCriteria.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddCriteria_LinkClicked);
            // 
            // txtEditValue
            // 
            this.txtEditValue.Location = new System.Drawing.Point(240, 305);
            this.txtEditValue.Name = "txtEditValue";
            this.txtEditValue.Size = new System.Drawing.Size(360, 27);
            this.txtEditValue.TabIndex = 9;
            this.txtEditValue.Visible = false;
            // 
            // lnkClose
            // 
            this.lnkClose.AutoSize = true;
            this.lnkClose.Location = new System.Drawing.Point(23, 334);
            this.lnkClose.Name = "lnkClose";
            this.lnkClose.Size = new System.Drawing.Size(52, 20);
            this.lnkClose.TabIndex = 8;
            this.lnkClose.TabStop = true;
            this.lnkClose.Text = "Close";
            this.lnkClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClose_LinkClicked);
            // 
            // lnkEditCluster
            // 
            this.lnkEditCluster.AutoSize = true;
            this.lnkEditCluster.Enabled = false;
            this.lnkEditCluster.Location = new System.Drawing.Point(23, 305);
            this.lnkEditCluster.Name = "lnkEditCluster";
            this.lnkEditCluster.Size = new System.Drawing.Size(154, 20);
            this.lnkEditCluster.TabIndex = 7;
            this.lnkEditCluster.TabStop = true;
            this.lnkEditCluster.Text = "Process Selections";
            this.lnkEditCluster.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEditCluster_LinkClicked);
            // 
            // tree_cluster
            // 
            this.tree_cluster.CheckBoxes = true;
            this.tree_cluster.FullRowSelect = true;
            this.tree_cluster.Location = new System.Drawing.Point(21, 81);
            this.tree_cluster.Name = "tree_cluster";
            this.tree_cluster.Size = new System.Drawing.Size(579, 214);
            this.tree_cluster.TabIndex = 6;
            this.tree_cluster.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tree_cluster_AfterCheck);
            this.tree_cluster.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tree_cluster_BeforeExpand);
            this.tree_cluster.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_cluster_AfterSelect);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(127, 20);
            this.label5.TabIndex = 5;
            this.label5.Text = "Clustered Data:";
            // 
            // frmClustering
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(643, 537);
            this.Controls.Add(this.PStart);
            this.Controls.Add(this.PGenerate);
            this.Controls.Add(this.PClusteredData);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmClustering";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Clustering Tools";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmClustering_FormClosing);
            this.Load += new System.EventHandler(this.frmClustering_Load);
            this.PStart.ResumeLayout(false);
            this.PStart.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).EndInit();
            this.PGenerate.ResumeLayout(false);
            this.PGenerate.PerformLayout();
            this.PClusteredData.ResumeLayout(false);
            this.PClusteredData.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel PStart;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdCustom;
        private System.Windows.Forms.RadioButton rdControlData;
        private System.Windows.Forms.RadioButton rdAll;
        private System.Windows.Forms.Button cmdImport;
        private System.Windows.Forms.PictureBox cmdOpen;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel PGenerate;
        private System.Windows.Forms.ComboBox cmbClusterField;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button cmdGenerateCluster;
        private System.Windows.Forms.Panel PClusteredData;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbclusteringalgorithm;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtSource;
        private System.Windows.Forms.TextBox txtFields;
        private System.Windows.Forms.TextBox txtClusterSubfields;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TreeView tree_cluster;
        private System.Windows.Forms.ComboBox cmbClusterSize;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.LinkLabel lnkClose;
        private System.Windows.Forms.LinkLabel lnkEditCluster;
        private System.Windows.Forms.TextBox txtEditValue;
        private System.Windows.Forms.LinkLabel lnkAddCriteria;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.Label lbStatus2;
        private System.Windows.Forms.Label lbStatus3;
        private System.Windows.Forms.ComboBox cmbAlg;
        private System.Windows.Forms.ComboBox cmbSortBy;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox ckDisplayOnly;
        private System.Windows.Forms.LinkLabel lnkRecluster;
        private System.Windows.Forms.TextBox txtClusterSearch;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox ckExtractRecords;
        private System.Windows.Forms.CheckBox ckFingerPrintKey;

    }
}
