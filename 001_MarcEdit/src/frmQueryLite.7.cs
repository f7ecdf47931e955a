/*
 * Searches Z39.50 or SRU targets listed in a batch settings XML file and hands the chosen records
 * to a MARC editor form. ReadDbs lists the configured non-SRU services. Picking one saves its id
 * as current_id, and LoadDefault then reads that service's fields into the shared _DB struct.
 * ScmdSingle_Click checks _DB.Type and calls SingleSearch for Z39.50 or SRUSingleSearch otherwise,
 * either once for the keyword box or, in batch mode, once for each non-blank line of a text file.
 * Both searches fill SlstResults and _record so that list row n holds the record at _record[n],
 * and the download handlers read _record by row and append mnemonic text to objEdit. When isAlma
 * is set, further handlers fetch holdings for listed records through an alma_api.Bib_Actions
 * object configured from the ils_profile settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.Net;
using mengine60;
using Zoom.Net;
using Zoom.Net.YazSharp;

using System.Resources;

namespace MarcEdit
{
    /// <summary>
    /// The search methods read _DB and fill _record and the result list, so LoadDefault has to run
    /// before a search. With an empty Name or Host, each search method stops with a message instead
    /// of connecting.
    /// </summary>
    public class frmQueryLite : System.Windows.Forms.Form
    {

        /// <summary>
        /// Connection settings for one service element, filled field by field by LoadDefault(int)
        /// from the service node whose id attribute matches the selected id.
        /// </summary>
        public struct Current_DB
        {
            public string id;
            public string Name;
            public string Host;
            public string Port;
            /// <summary>
            /// Z39.50 database name, copied to Connection.DatabaseName before each search.
            /// </summary>
            public string Database;
            /// <summary>
            /// Requested record syntax. SingleSearch maps usmarc, ukmarc, xml, opac, sutrs and
            /// unimarc to connection settings and passes other values through lowercased; any value
            /// containing marc also makes the result loop decode and list records as MARC.
            /// </summary>
            public string Syntax;
            public string Username;
            public string Password;
            /// <summary>
            /// Compared lowercased against z39.50 to choose the Z39.50 code paths; any other value
            /// takes the SRU paths. LoadDefault falls back to z39.50 when this is null.
            /// </summary>
            public string Type;
            public bool Persistant;
            public bool Threaded;
            public bool Pause;
            public bool Show;
            /// <summary>
            /// Used two ways: for Z39.50 it is a pipe-separated list of relation attribute values
            /// picked by the selected search attribute, and for SRU it is handed to the client as
            /// its Version.
            /// </summary>
            public string Structure;
            /// <summary>
            /// When non-empty, set as elementSetName on the Z39.50 result set before records are
            /// read from it.
            /// </summary>
            public string ElementSet;
            /// <summary>
            /// Chooses how SRU queries are written: bath, srw, a semicolon-separated list of
            /// label=index pairs, or otherwise plain index names. LoadDefault defaults it to dublin
            /// core, which takes the plain-names branch.
            /// </summary>
            public string Search_Structure;
            public string Timeout;
            /// <summary>
            /// Extra parameters handed to the SRU client as addedHTMLParams.
            /// </summary>
            public string AddParams;
        }
        /// <summary>
        /// A struct field, so LoadDefault can write each member in place through ref arguments of
        /// BatchGetSettings.
        /// </summary>
        public Current_DB _DB;

        #region global variables and stuff
        /// <summary>
        /// Append-or-replace answer for the editor: null until the user is asked, "0" to clear the
        /// editor before adding records, "1" to append. Once set it is not asked again for this
        /// form instance.
        /// </summary>
        private string p_overwrite;
        private bool _stop;

        /// <summary>
        /// Start offset for the next Z39.50 page. SingleSearch sets it to start plus the page
        /// limit, so with a limit of 10 the first page leaves 10 and Get Next then reads hits 10 to
        /// 19.
        /// </summary>
        private int _jumpto;//paging variable

        /// <summary>
        /// Record text indexed by result-list row. Z39.50 records are stored as Windows-1252
        /// strings holding one char per byte, which the download handlers turn back into UTF-8
        /// text.
        /// </summary>
        private string[] _record;

        /// <summary>
        /// Editor form whose rtxt_Edit box receives downloaded records; the caller has to set it
        /// before any download handler runs.
        /// </summary>
        public meEditor objEdit;
        /// <summary>
        /// Turns on the holdings controls at load, adds a CZ/IZ column to the result rows, and
        /// marks rows red when their record contains (EXLCZ).
        /// </summary>
        internal bool isAlma;
        /// <summary>
        /// Client from the latest SRU search, kept so lnkLastQuery_LinkClicked can open its
        /// LastQuery.
        /// </summary>
        private sru.sru objSRU;
        /// <summary>
        /// Prefix put in front of each setting name read by ConfigureAlmaObject.
        /// </summary>
        internal string ils_profile = "";
        #endregion

        #region start of form
        public frmQueryLite()
        {
           this.InitializeComponent();
           
        }
        #endregion

        #region read and edit database lists
        /// <summary>
        /// Fills the service list from the batch settings file, then raises the PModify panel so
        /// the user can pick a service.
        /// </summary>
        private void rdEditDB_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            ReadDbs(cglobal.mglobal.MEBatchPath());
            PModify.BringToFront();
        }

        /// <summary>
        /// Rebuilds listView1 from the service elements in the XML file at sPath, one row per
        /// non-SRU service with id, name and type columns.
        /// </summary>
        private void ReadDbs(string sPath)
        {
            // Clearing first keeps a repeated open from adding the same services twice.
            listView1.Items.Clear();
            XmlDocument objDoc = new XmlDocument();
            objDoc.Load(sPath);
            // Each service element directly under the mebatch_db root is one configured target.
            XmlNodeList objNodes = objDoc.SelectNodes("mebatch_db/service");
            if (objNodes != null)
            {
                // iLoop counts rows added so far, so Items[iLoop] addresses the row just added;
                // SRU services are passed over without using up an index.
                int iLoop = 0;
                foreach (XmlNode objNode in objNodes)
                {
                    try
                    {
                        // A service without a type element makes SelectSingleNode return null, and
                        // the exception from InnerText is swallowed by the empty catch, so that
                        // node is skipped.
                        if ((objNode.SelectSingleNode("type")).InnerText.ToLower() != "sru")
                        {
                            listView1.Items.Add(objNode.SelectSingleNode("@id").InnerText);
                            listView1.Items[iLoop].SubItems.Add(objNode.SelectSingleNode("name").InnerText);
                            listView1.Items[iLoop].SubItems.Add(objNode.SelectSingleNode("type").InnerText);
                            iLoop += 1;
                        }
                    }
                    catch
                    {
                    }
                }
            }

        }
        #endregion

        #region Form Loading
        private void frmQueryLite_Load(object sender, EventArgs e)
        {
            lnkLastQuery.Visible = false;
            string sLimit = "";
            // Reads the batch limit setting with a default of 10.
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "limit", "10", ref sLimit);

            // Preselecting the first attribute matters: every search method returns early when
            // SelectedIndex is negative.
            lstAttributes.SelectedIndex = 0;
            // The holdings download menu item and link exist for every instance but are shown only
            // when isAlma was set before the form loaded.
            if (this.isAlma)
            {
                this.downloadSelectedHoldingsRecordsToolStripMenuItem.Visible = true;
                this.lnkDownloadAllHoldings.Visible = true;
            }
            cglobal.mglobal.SizeLabels(this);
        }


        #endregion


        #region mouse/link events
        /// <summary>
        /// Makes the selected row the current service: saves its id, reloads _DB from the file and
        /// switches to the search panel.
        /// </summary>
        private void lnkSelectList_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (listView1.SelectedIndices.Count > 0)
            {
                string sText = "";
                sText = listView1.Items[listView1.SelectedIndices[0]].Text;
                // The id is saved before LoadDefault because LoadDefault reads current_id back
                // from the same file; in the other order the previously chosen service would load.
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "current_id", sText);
                this.LoadDefault();
                // PSingle is the search panel; bringing it forward hides the service list.
                this.PSingle.BringToFront();
            }
            else
            {
                MessageBox.Show("Please select and item from your list.");
            }
        }

        /// <summary>
        /// Same sequence as lnkSelectList_LinkClicked, started by double-clicking a service row.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (listView1.SelectedIndices.Count > 0)
            {
                string sText = "";
                sText = listView1.Items[listView1.SelectedIndices[0]].Text;
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "current_id", sText);
                this.LoadDefault();
                this.PSingle.BringToFront();
            }
            else
            {
                MessageBox.Show("Please select and item from your list.");
            }
        }
        #endregion

        #region Search Code Events
        /// <summary>
        /// Starts a search for the current service, routed by _DB.Type and by whether batch mode is
        /// checked, and enables the download links when results come back.
        /// </summary>
        private void ScmdSingle_Click(object sender, System.EventArgs e)
        {
            // Download and last-query links are reset so they do not act on results of an earlier
            // search while this one runs.
            lnkDownload.Enabled = false;
            lnkLastQuery.Visible = false;

            // With Unicode conversion on, the flag and the chosen charset text are written into
            // this service's node, so LoadDefault restores both the next time the service is
            // loaded.
            if (ckUnicode.Checked)
            {
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + _DB.id + "']", "toUTF8", "1");
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + _DB.id + "']", "ilscharset", cmd_encoding.Text);
            }
            if (_DB.Type.ToLower() == "z39.50")
            {
                if (!ck_batch.Checked)
                {
                    // The offset and the list are reset because SingleSearch stores each record at
                    // the index equal to its list row; leftover rows would shift every slot.
                    _jumpto = 0;
                    SlstResults.Items.Clear();
                    SingleSearch(0);
                    // In the Z39.50 branches the download links are enabled only when the list
                    // holds more than one row.
                    if (SlstResults.Items.Count > 1)
                    {
                        lnkDownload.Enabled = true;
                        if (isAlma)
                        {
                            lnkDownloadAllHoldings.Enabled = true;
                        }
                    }
                }
                else
                {
                    Encoding safinal;
                    if (ckUnicode.Checked)
                    {
                        safinal = UTF8Encoding.UTF8;
                    }
                    else
                    {
                        safinal = Encoding.GetEncoding(1252);
                    }

                    // Clearing _record makes SingleSearch in batch mode allocate a fresh array for
                    // the first line and grow it for later lines.
                    _record = null;

                    _jumpto = 0;
                    SlstResults.Items.Clear();

                    // In batch mode txtKeyword holds a file path, filled by cmd_open_Click, not a
                    // search term. The reader defaults to Windows-1252 but follows a byte order
                    // mark when the file has one.
                    StreamReader reader = new StreamReader(txtKeyword.Text, Encoding.GetEncoding(1252), true);
                    bool bError = false;
                    string sKeyword = "";
                    Int32 pos = 1;


                    // One status window is shared by all lines of the file and closed after the
                    // loop.
                    frmStatus status = new frmStatus();
                    while (reader.Peek() > -1)
                    {
                        sKeyword = reader.ReadLine();
                        // Blank lines are skipped without advancing pos, so a file with lines "a",
                        // blank, "b" shows items 1 and 2.
                        if (sKeyword.Trim().Length > 0)
                        {
                            status.lbCaption.Text = "Searching item #: ".ToString() + pos.ToString();
                            status.Show();
                            Application.DoEvents();
                            Int32 lLimit = 0;
                            if (cglobal.mglobal.IsNumeric(txtlimitrecords.Text))
                            {
                                lLimit = Convert.ToInt32(txtlimitrecords.Text);
                            }
                            // Each line runs as its own search from offset 0; the batch flag makes
                            // SingleSearch append rows and grow _record instead of replacing them.
                            SingleSearch(0, sKeyword, true);
                            if (bError)
                            {
                                cglobal.mglobal.RaiseError("An error occurred while processing.  Stopping on item #" + pos.ToString());
                                reader.Close();
                                status.Close();
                                return;
                            }
                            pos += 1;
                        }
                    }

                    status.Close();
                    reader.Close();
                    if (SlstResults.Items.Count > 1)
                    {
                        lnkDownload.Enabled = true;
                        if (isAlma)
                        {
                            this.lnkDownloadAllHoldings.Enabled = true;
                        }
                    }
                }
            }
            else
            {

                if (!ck_batch.Checked)
                {
                    this.lnkLastQuery.Visible = true;
                    this.SlstResults.Items.Clear();
                    // jumpto ends as 1, since SRU positions start at 1 and SRUSingleSearch
                    // allocates _record only when start is 1.
                    int jumpto = 1;
                    try
                    {
                        jumpto = Convert.ToInt32("1");
                    }
                    catch
                    {
                        jumpto = 1;
                    }
                    this.SRUSingleSearch(jumpto);
                    // The SRU branches enable download as soon as one row exists, unlike the
                    // Z39.50 branches.
                    if (this.SlstResults.Items.Count > 0)
                    {
                        this.lnkDownload.Enabled = true;
                        if (this.isAlma)
                        {
                            this.lnkDownloadAllHoldings.Enabled = true;
                        }
                    }
                }
                else
                {
                    this.lnkLastQuery.Visible = true;
                    this.SlstResults.Items.Clear();
                    this._record = null;

                    // SRU batch files are read as UTF-8 unless a byte order mark says otherwise.
                    StreamReader reader = new StreamReader(this.txtKeyword.Text, Encoding.UTF8, true);
                    string skeyword = "";

                    frmStatus status = new frmStatus();
                    while (reader.Peek() > -1)
                    {
                        skeyword = reader.ReadLine();
                        if (skeyword.Trim().Length > 0)
                        {
                            int limit = 0;
                            try
                            {
                                limit = Convert.ToInt32("1");
                            }
                            catch
                            {
                                limit = 1;
                            }
                            // The status text goes into the status window's title and names the
                            // line being searched.
                            status.Text = "Searching: " + skeyword + " ...Please wait";
                            Application.DoEvents();
                            // Start 1 with the batch flag makes SRUSingleSearch grow _record by
                            // the records retrieved for this line instead of replacing it.
                            this.SRUSingleSearch(1, skeyword, true);
                        }
                    }

                    reader.Close();
                    if (this.SlstResults.Items.Count > 0)
                    {
                        this.lnkDownload.Enabled = true;
                        if (this.isAlma)
                        {
                            this.lnkDownloadAllHoldings.Enabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs one Z39.50 search and lists hits from offset start; start 0 begins a new search and
        /// a positive start continues paging. With b_batch set, defined_keywords replaces the text
        /// box, rows and _record slots are appended, and at most the page limit is taken per
        /// search. Errors from the Zoom library are shown in message boxes; other exceptions only
        /// close the status window.
        /// </summary>
        private void SingleSearch(int start, string defined_keywords = null, bool b_batch = false)
        {
            // The charset box is reduced to a code page number, to "0" for MARC-8, or to 65001.
            string encoding = this.cmd_encoding.Text;
            if (encoding != "" && encoding.ToLower() != "marc8" && encoding.ToLower() != "utf8")
            {
                // A non-numeric entry has to read "number (label)": the text before the space and
                // parenthesis is kept, so "1252 (Western)" becomes "1252". An entry without a
                // parenthesis makes Substring throw here, before the try block.
                if (!cglobal.mglobal.IsNumeric(encoding)) encoding = encoding.Substring(0, encoding.IndexOf("(") - 1).Trim();
            }
            else if (encoding.ToLower() == "marc8")
            {
                // "0" is a marker tested in the result loop to choose the MARC-8 conversion path;
                // it is not passed to GetEncoding.
                encoding = "0";
            }
            else
            {
                // Empty text and utf8 both resolve to 65001, the UTF-8 code page.
                encoding = "65001";
            }

            if (_DB.Name == "" || _DB.Host == "")
            {
                MessageBox.Show("No database is currently selected.", "MarcEdit 6.3");
                return;
            }
            // Index 7 is the separator line of the attribute list, which names no search
            // attribute.
            if (lstAttributes.SelectedIndex == 7)
            {
                MessageBox.Show("------------------ is not a valid search attribute.", "MarcEdit 6.3");
                return;
            }

            lbResults.Text = "";
            string limit = txtlimitrecords.Text;
            // A blank or non-numeric limit falls back to a page of 5 records.
            if (!cglobal.mglobal.IsNumeric(limit))
            {
                limit = "5";
            }
            uint Limit = Convert.ToUInt32(limit);
            string y = "Get Next {limit}"; 


            // The Get Next link shows the page size, e.g. "Get Next 10" for a limit of 10.
            lnkGetNext.Text = y.Replace("{limit}", limit);
            if (start == 0)
            {
                _jumpto = 0;
            }

            if (lstAttributes.SelectedIndex < 0)
            {
                return;
            }

            frmStatus status = new frmStatus();
            try
            {
                // The port text has to parse as an integer; otherwise the general catch at the end
                // closes the status window without a message.
                Connection objConn = new Connection(_DB.Host, Convert.ToInt32(_DB.Port));
                objConn.Username = _DB.Username; 
                objConn.Password = _DB.Password;
                objConn.DatabaseName = _DB.Database;
                // The count option carries the page size to the connection.
                objConn.Options["count"] = limit;

                string sd = "";
                string proxy = "";
                string def_title_field = "";

                // Proxy, proxy auto-detection and the title field used for list captions all come
                // from the batch settings file; the title field defaults to 245.
                cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "proxy", "", ref proxy);
                cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "auto_detect", "0", ref sd);
                cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "title", "245", ref def_title_field);
                if (sd == "1")
                {
                    // With auto_detect set to "1" the proxy comes from a PAC lookup for the host's
                    // http URL and the configured proxy is ignored; a null result leaves the
                    // connection without a proxy.
                    proxy = mglobal.GetProxyForUrlUsingPac("http://" + _DB.Host, null);
                    if (proxy != null) objConn.Options["proxy"] = proxy;
                }
                else
                {
                    if (proxy.Length > 0) objConn.Options["proxy"] = proxy;
                }

                // The UTF-8 charset request is made only when Unicode conversion is checked; the
                // search below drops it again if the first attempt fails.
                if (ckUnicode.Checked) objConn.Options["charset"] = "UTF-8";
                // usmarc, ukmarc and xml set the Syntax property, while the following cases go
                // through the preferredRecordSyntax option.
                if (_DB.Syntax.ToLower() == "usmarc")
                {
                    objConn.Syntax = RecordSyntax.USMARC;
                }
                else if (_DB.Syntax.ToLower() == "ukmarc")
                {
                    objConn.Syntax = RecordSyntax.UKMARC;
                }
                else if (_DB.Syntax.ToLower() == "xml")
                {
                    objConn.Syntax = RecordSyntax.XML;
                }
                else if (_DB.Syntax.ToLower() == "opac")
                {
                    objConn.Options["preferredRecordSyntax"] = "OPAC";
                }
                else if (_DB.Syntax.ToLower() == "sutrs")
                {
                    objConn.Options["preferredRecordSyntax"] = "SUTRS";
                }
                else if (_DB.Syntax.ToLower() == "unimarc")
                {
                    // unimarc is requested with this fixed identifier string.
                    objConn.Options["preferredRecordSyntax"] = "1.2.840.10003.5.1";
                }
                else
                {
                    // Unlisted syntaxes, marc21 among them, are passed on unchanged in lowercase.
                    objConn.Options["preferredRecordSyntax"] = _DB.Syntax.ToLower();
                }


                //note; switched to constructing this way, because it's easier to put 
                //the attributes together than is;
                //y += x. build the Zoom string
                StringBuilder strQ = new StringBuilder();
                // The use attribute for the selected label comes first, followed by a space; Raw
                // (Adv.) gets an empty attribute, so the query starts with the space.
                strQ.Append(GetAttribute1(lstAttributes.Items[lstAttributes.SelectedIndex].ToString()) + " ");
                
                string strKeywords = txtKeyword.Text;
                if (!String.IsNullOrEmpty(defined_keywords)) strKeywords = defined_keywords;

                // The keywords are re-read byte by byte as Windows-1252, so each UTF-8 byte
                // becomes one char of the query: é (bytes C3 A9) becomes Ã©, and the query carries
                // the UTF-8 bytes to the server.
                byte[] b = Encoding.UTF8.GetBytes(strKeywords);
                strKeywords = Encoding.GetEncoding(1252).GetString(b);

                // Raw input is appended unquoted so the user can write a full prefix query.
                if (lstAttributes.Items[lstAttributes.SelectedIndex].ToString().ToLower() == "raw (adv.)")
                {
                    strQ.Append(strKeywords);
                }
                else
                {
                    // The placeholder marks where a relation attribute may be inserted; the term
                    // itself is quoted.
                    strQ.Append("{relation1} \"" + strKeywords + "\"");
                }

                // coded this way because it's 2AM and I don't want to try to sort out the string buildering - we're
                // limted to 4 attributes, soI know it's inelegant.
                if (_DB.Structure.Length > 0)
                {
                    // The Structure setting is split on pipes; the cases below read slots 0 to 3,
                    // so a matching case needs at least four slots or the index throws into the
                    // general catch.
                    string[] split_structure = _DB.Structure.Split("|".ToCharArray());
                    // Attribute index 0 reads slot 1, index 1 reads slot 0, index 2 reads slot 2,
                    // and indexes 3 and 4 share slot 3. With "1|2||6" and index 0, the placeholder
                    // becomes " @attr 4=2".
                    switch (lstAttributes.SelectedIndex)
                    {
                        case 0:
                            if (split_structure[1].Length > 0) strQ.Replace("{relation1}", " @attr 4=" + split_structure[1]);
                            break;
                        case 1:
                            if (split_structure[0].Length > 0) strQ.Replace("{relation1}", " @attr 4=" + split_structure[0]);
                            break;
                        case 2:
                            if (split_structure[2].Length > 0) strQ.Replace("{relation1}", " @attr 4=" + split_structure[2]);
                            break;
                        case 3:
                        case 4:
                            if (split_structure[3].Length > 0)
                            {
                                strQ.Replace("{relation1}", " @attr 4=" + split_structure[3]);
                            }
                            break;
                    }
                }
                // A placeholder left over, from no structure, an empty slot or an attribute index
                // above 4, is removed, leaving two spaces before the term, e.g. @attr 1=4  "cats".
                strQ.Replace("{relation1}", "");

                status.TopLevel = true;
                status.lbCaption.Text = "Querying database -- Please wait";
                status.Show();
                Application.DoEvents();

                // The built string is sent as a prefix query (PQF), e.g. @attr 1=4  "cats" for a
                // title search.
                IPrefixQuery query = new PrefixQuery(strQ.ToString());

                IResultSet resultSet = null;
                try
                {
                    // If the first search throws, the charset option is cleared and the search is
                    // repeated once; a second failure falls through to the catch blocks below.
                    resultSet = objConn.Search(query);
                }
                catch
                {
                    objConn.Options["charset"] = "";
                    resultSet = objConn.Search(query);
                }

                //This is actually critical.  Normally, marc21 doesn't download the full record.  Which, leads to some really 
                //really bad results.  So, we're setting the elementset to F (full), forcing things to download all fields.
                //Another Annoyance with Marc21 vs UNIMARC, OPAC, etc.
                if (_DB.ElementSet.Length > 0) resultSet.Options["elementSetName"] = _DB.ElementSet;

                // size is the number of the last hit to read (exclusive) and total keeps the full
                // hit count for the labels.
                uint size = resultSet.Size;
                ulong total = size;
                if (!b_batch)
                {
                    // Paging applies only outside batch mode and only when there are more hits
                    // than one page.
                    if (size > Limit)
                    {
                        if (start > 0)
                        {
                            // size = start + Limit, capped at the hit count. Get Next is hidden
                            // once this page reaches the last hit.
                            if (Convert.ToUInt32(start) + Limit < size) size = Convert.ToUInt32(start) + Limit;
                            // With 23 hits and a limit of 10: start 10 reads up to 20 and keeps
                            // Get Next; start 20 gives 30, which is not below 23, so size stays 23
                            // and Get Next is hidden.
                            if (size >= resultSet.Size)
                            {
                                lnkGetNext.Visible = false;
                            }
                        }
                        else
                        {
                            // The first page reads hits 0 to limit−1 and shows Get Next, since
                            // more hits exist.
                            size = Convert.ToUInt32(limit);
                            lnkGetNext.Visible = true;
                        }
                    }
                }

                int nextchar;
                string strMARC = "";

                mengine60.mengine60 myRecordConvertor = global::MarcEdit.cglobal.mglobal.CreateMARCEngine();

                string sHolder = "";
                // The normalization form for converted text comes from the utfnotation setting: kd
                // selects FormKD, anything else FormC.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "utfnotation", "kd", ref sHolder);
                if (sHolder == "kd")
                {
                    myRecordConvertor.UTFNormalization = System.Text.NormalizationForm.FormKD;
                }
                else
                {
                    myRecordConvertor.UTFNormalization = System.Text.NormalizationForm.FormC;
                }


                //Display the Results
                if (total > Limit)
                {
                    lbResults.Text = total.ToString() + " records were located -- " + size.ToString() + " were retrieved.";
                }
                else
                {
                    lbResults.Text = total.ToString() + " records were located -- " + total.ToString() + " were retrieved.";
                }
                if (!b_batch)
                {
                    // A new interactive search sizes _record for every hit, so later Get Next
                    // pages write into slots that already exist.
                    if (start == 0) _record = new string[resultSet.Size];
                }
                else
                {

                    // In batch mode each line takes at most one page, and _record grows by that
                    // many slots. Example with a limit of 10: a first line with 3 hits gives 3
                    // slots, a second line with 12 hits adds 10, giving 13.
                    if (size > Limit) size = Limit;
                    if (_record == null)
                    {
                        _record = new string[size];
                    }
                    else
                    {
                        Array.Resize<string>(ref _record, _record.Length + (int)size);
                    }
                }

                // Reads hits start to size−1 from the result set.
                for (uint i = Convert.ToUInt32(start); i < size; i++)
                {
                    // The slot index is the row this record will occupy, which keeps _record and
                    // the list aligned across pages and batch lines.
                    int hCurPos = SlstResults.Items.Count;

                    status.lbCaption.Text = "Downloading Record " + i.ToString() + " of " + total.ToString();
                    Application.DoEvents();
                    // The loop ends early when _stop is set, keeping the rows already read.
                    if (_stop == true)
                    {
                        break;
                    }
                    byte[] content = resultSet[i].Content;
                    bool blWrite = false;
                    string sDisplayRecord = "";

                    //Check to see if record is UTF8

                    if (myRecordConvertor.RecognizeUTF8(content) == 1)
                    {
                        sDisplayRecord = UTF8Encoding.UTF8.GetString(content);
                        _record[hCurPos] = Encoding.GetEncoding(1252).GetString(content);
                        blWrite = true;
                    }
                    else if (_DB.Syntax.ToLower().IndexOf("marc") > -1 || cglobal.mglobal.IsMARCString(Encoding.GetEncoding(1252).GetString(content)))
                    {
                        if (ckUnicode.Checked)
                        {
                            int intTest = 0;
                            string strMarc = "";
                            // For MARC-8 the record goes through MarcBreak mode 4 and then
                            // ReadMnemonicString mode 5.
                            if (encoding == "0")
                            {
                                strMarc = myRecordConvertor.MarcBreak(Encoding.GetEncoding(1252).GetString(content), 4, out intTest);
                                strMarc = myRecordConvertor.ReadMnemonicString(strMarc, out nextchar, 5);
                            }
                            else
                            {
                                int resolved_size = 0;
                                string holder = "";
                                try
                                {
                                    // Other code pages: the record is decoded with that page and
                                    // broken into mnemonic text. A failure stops the whole search
                                    // with a message, leaving the rows added so far.
                                    holder = myRecordConvertor.MarcBreak(Encoding.GetEncoding(Convert.ToInt32(encoding)).GetString(content), 1, out resolved_size);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("Error Processing returned record...stopping.\nException: \n" + ex.ToString());
                                    return;
                                }

                                // The mnemonic text is re-encoded with the code page, converted to
                                // UTF-8 bytes, and read back with the same page, so the string
                                // carries the UTF-8 bytes as chars before ReadMnemonicString mode
                                // 2.
                                var tempBytes = Encoding.GetEncoding(Convert.ToInt32(encoding)).GetBytes(holder);
                                byte[] final = Encoding.Convert(Encoding.GetEncoding(Convert.ToInt32(encoding)), Encoding.UTF8, tempBytes);
                                strMarc = Encoding.GetEncoding(Convert.ToInt32(encoding)).GetString(final);
                                strMarc = myRecordConvertor.ReadMnemonicString(strMarc, out nextchar, 2);
                            }

                            string strTextFormat = this._DB.Syntax.ToLower();
                            if (strTextFormat == "marc21" || strTextFormat == "usmarc" || strTextFormat == "ukmarc")
                            {
                                // For marc21, usmarc and ukmarc the leader's position 9 is set to
                                // "a", the MARC 21 code for Unicode-encoded records, since the
                                // text is now UTF-8.
                                strMarc = FixLDR(9, strMarc, "a");
                            }


                            // The display copy is the converted text; the stored copy holds its
                            // UTF-8 bytes one char each.
                            byte[] newbyte = Encoding.UTF8.GetBytes(strMarc);
                            sDisplayRecord = Encoding.UTF8.GetString(newbyte);
                            _record[hCurPos] = Encoding.GetEncoding(1252).GetString(newbyte);
                            blWrite = true;
                        }
                        else
                        {
                            // Without conversion the raw bytes are stored and shown as
                            // Windows-1252 text.
                            _record[hCurPos] = Encoding.GetEncoding(1252).GetString(content);
                            sDisplayRecord = _record[hCurPos];
                        }

                    }
                    else
                    {
                        //Convert from latin-1 to Unicode
                        if (ckUnicode.Checked)
                        {
                            string valtoConvert = "";
                            // The Windows-1252 text is turned back into the same bytes and
                            // converted to UTF-8, so sDisplayRecord holds readable text and
                            // _record holds the UTF-8 bytes one char each.
                            valtoConvert = Encoding.GetEncoding(1252).GetString(content);
                            byte[] tempBytes = Encoding.GetEncoding(1252).GetBytes(valtoConvert);
                            byte[] final = Encoding.Convert(Encoding.GetEncoding(1252), Encoding.UTF8, tempBytes);
                            sDisplayRecord = Encoding.UTF8.GetString(final);
                            _record[hCurPos] = Encoding.GetEncoding(1252).GetString(final);
                            blWrite = true;
                        }
                        else
                        {
                            _record[hCurPos] = Encoding.GetEncoding(1252).GetString(content);
                            sDisplayRecord = _record[hCurPos];
                        }
                    }


                    // MARC records get a caption from the title field; other formats take the
                    // branch below.
                    if (_DB.Syntax.ToLower().IndexOf("marc") > -1 || cglobal.mglobal.IsMARCString(sDisplayRecord))
                    {
                        string strFinal = "";

                        if (_record[hCurPos].Length > 0)
                        {
                            try
                            {
                                string sDacrit = "1";
                                // The diacritics setting chooses the MarcBreak mode for records
                                // left unconverted: "1" selects mode 1, anything else mode 2.
                                // Converted records always use mode 2.
                                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "diacritics", "1", ref sDacrit);
                                if (blWrite)
                                {
                                    strMARC = myRecordConvertor.MarcBreak(sDisplayRecord, 2, out nextchar);
                                }
                                else if (sDacrit == "1")
                                {
                                    strMARC = myRecordConvertor.MarcBreak(sDisplayRecord, 1, out nextchar);
                                }
                                else
                                {
                                    strMARC = myRecordConvertor.MarcBreak(sDisplayRecord, 2, out nextchar);
                                }
                                strFinal = strMARC;

                                // extract field245 to listing
                                strMARC = ExtractTitle(strMARC, def_title_field);
                                if (strMARC == "")
                                {
                                    if (_record[hCurPos].Length > 255)
                                    {
                                        strMARC = _record[hCurPos].Substring(0, 255);
                                    }
                                    else
                                    {
                                        strMARC = _record[hCurPos];
                                    }
                                }


                                // The row text is the row's own index, which lnkDownload and
                                // lnkDownloadAllHoldings parse back to find the _record slot.
                                SlstResults.Items.Add(SlstResults.Items.Count.ToString());
                                SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(strMARC);
                                // The third column holds the service name, or with isAlma set "CZ"
                                // on a red row when the mnemonic text has a $a(EXLCZ) subfield and
                                // "IZ" otherwise.
                                if (SlstResults.Columns.Count >= 3)
                                {
                                    if (!isAlma)
                                        SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_DB.Name);
                                    else if (strFinal.IndexOf("$a(EXLCZ)") > -1)
                                    {
                                        SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("CZ");
                                        SlstResults.Items[SlstResults.Items.Count - 1].BackColor = Color.Red;

                                    }
                                    else
                                        SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("IZ");
                                }
                            }
                            catch
                            {
                                SlstResults.Items.Add(SlstResults.Items.Count.ToString());
                                if (strMARC.Length > 255)
                                {
                                    SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_record[hCurPos].Substring(0, 255));
                                }
                                else if (_record[hCurPos].Length == 0)
                                {
                                    SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("No record provided for this format by the server.");

                                }
                                else
                                {
                                    SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_record[hCurPos]);
                                }
                                if (SlstResults.Columns.Count >= 3)
                                {
                                    if (!isAlma)
                                        SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_DB.Name);
                                    else
                                    {
                                        System.Windows.Forms.MessageBox.Show(strMARC);
                                        if (strFinal.IndexOf("$a(EXLCZ)") > -1)
                                        {
                                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("CZ");
                                            SlstResults.Items[SlstResults.Items.Count - 1].BackColor = Color.Red;

                                        }
                                        else
                                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("IZ");
                                    }
                                }
                            }
                        }
                    } //isMatch
                    else
                    {
                        // Non-MARC records get a row too, keeping the row index and the _record
                        // slot equal.
                        SlstResults.Items.Add(SlstResults.Items.Count.ToString());

                        Regex regex = null;
                        string m_title = "";

                        if (_record[hCurPos].IndexOf("<?xml") > -1)
                        {
                            // For XML records the caption is the text of the first title element
                            // match, e.g. "<title>Cats</title>" gives Cats. The middle group is
                            // greedy, so on one line it runs to the last closing title tag.
                            regex = new Regex(@"(\<*.:?title\>)(.*)(\<\/*.:?title\>)");
                            if (regex.Match(_record[hCurPos]).Length > 0)
                            {
                                m_title = regex.Matches(_record[hCurPos])[0].Groups[2].Value;
                            }
                            if(m_title != "")
                            {
                                SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(m_title);
                            }
                            else if (_record[hCurPos].Length > 255)
                            {
                                SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_record[hCurPos].Substring(0, 255));
                            }
                            else
                            {
                                SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_record[hCurPos]);
                            }
                        }
                        else
                        {

                            // Other text is shown whole, cut to 255 chars, or replaced by a
                            // message when the server sent an empty record.
                            if (_record[hCurPos].Length > 255)
                            {
                                SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_record[hCurPos].Substring(0, 255));
                            }
                            else
                            {
                                if (_record[hCurPos].Length == 0)
                                {
                                    SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("No record provided for this format by the server.");

                                }
                                else
                                {
                                    SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_record[hCurPos]);
                                }
                            }
                        }

                        if (SlstResults.Columns.Count >= 3)
                        {
                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_DB.Name);
                        }
                    }
                }

                // The next Get Next starts one page further on, whatever the hit count.
                _jumpto = start + Convert.ToInt32(Limit);

                //close the connection
                status.Close();
                objConn.Dispose();

            }
            catch (Bib1Exception B1Ex)
            {
                MessageBox.Show("Search Failed on Server: " + B1Ex.Message);
                status.Close();
            }
            catch (ConnectionTimeoutException CTEx)
            {
                MessageBox.Show("Connection has timed out: \n" + CTEx.Message);
                status.Close();
            }
            catch (ConnectionUnavailableException CUEx)
            {
                MessageBox.Show("Connection is currently unavailable: \n" + CUEx.Message);
                status.Close();
            }
            catch (InitRejectedException IEx)
            {
                MessageBox.Show("Init Request Rejected: \n" + IEx.Message);
                status.Close();
            }
            catch (InvalidQueryException IQEx)
            {
                MessageBox.Show("Invalid Query Exception: \n" + IQEx.Message);
                status.Close();
            }
            catch (QueryException QEx)
            {
                MessageBox.Show("Query Exception (likely and invalid query):\n " + QEx.Message);
                status.Close();
            }
            catch(ZoomImplementationException zEx)
            {
                MessageBox.Show("Zoom Implementation exception: \n" + zEx.Message);
                status.Close();
            }
            catch (Exception)
            {
                status.Close();
            }
        }

        /// <summary>
        /// Starts an SRU search at record 1 for the text box, outside batch mode.
        /// </summary>
        private void SRUSingleSearch()
        {
            SRUSingleSearch(1, null, false);
        }

        /// <summary>
        /// Runs one SRU search from record position start (1-based) for the text box or, with
        /// defined_keywords, for a batch line. It builds a CQL-style term from the selected
        /// attribute and _DB.Search_Structure, sends it through a new sru.sru client, and appends
        /// one row per returned record with the record stored at the row's _record slot.
        /// </summary>
        private void SRUSingleSearch(int start, string defined_keywords = null, bool b_batch = false)
        {
            if (_DB.Name == "" || _DB.Host == "")
            {
                cglobal.mglobal.RaiseError("No database is currently selected.");
                return;
            }
            if (lstAttributes.SelectedIndex == 7)
            {
                cglobal.mglobal.RaiseError("------------------ is not a valid search attribute.");
                return;
            }

            lbResults.Text = "";
            string limit = txtlimitrecords.Text;
            string searchTerm = "";
            int lim = 0;
            // The page size comes from the limit box; blank, non-numeric or zero input falls back
            // to the batch limit setting, default 10.
            if (this.txtlimitrecords.Text.Length > 0)
            {
                try
                {
                    lim = Convert.ToInt32(this.txtlimitrecords.Text);
                }
                catch
                {
                    lim = 0;
                }
            }
            if (lim == 0)
            {
                cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "limit", "10", ref limit);
                lim = Convert.ToInt32(limit);
            }
                
            string y = "Get Next {limit}"; 


            // When the box held a number, limit still has that text, so the link label matches the
            // size actually requested.
            lnkGetNext.Text = y.Replace("{limit}", limit);


            frmStatus status = new frmStatus();
            if (lstAttributes.SelectedIndex < 0)
            {
                return;
            }
            string strKeywords = txtKeyword.Text;

            if (!String.IsNullOrEmpty(defined_keywords)) strKeywords = defined_keywords;
            // The term is quoted unless it already starts and ends with a quote: cats becomes
            // "cats", while "cats without a closing quote is wrapped again.
            if (!strKeywords.EndsWith("\"") || !strKeywords.StartsWith("\""))
            {
                strKeywords = "\"" + strKeywords + "\"";
            }

            // Raw (Adv.) sends the text box as typed, without the quoting above.
            if (lstAttributes.Items[lstAttributes.SelectedIndex].ToString() == "Raw (Adv.)")
            {
                searchTerm = txtKeyword.Text;
            }
            else
            {
                if (_DB.Search_Structure == "bath")
                {

                    // Record Number and Keyword both map to bath.any; other labels become
                    // bath.<label in lowercase>, e.g. Title gives bath.title="cats".
                    if (lstAttributes.Items[lstAttributes.SelectedIndex].ToString() == "Record Number" || 
                        lstAttributes.Items[lstAttributes.SelectedIndex].ToString() == "Keyword" && 
                        _DB.Search_Structure == "bath")
                    { 
                        searchTerm = "bath.any=" + strKeywords;
                    }
                    else
                    {
                        searchTerm = "bath." + lstAttributes.Items[lstAttributes.SelectedIndex].ToString().ToLower() + "=" + strKeywords;
                    }
                }
                else
                {
                    switch (_DB.Search_Structure)
                    {
                        // srw uses two-letter index names; unlisted labels fall back to the title
                        // index.
                        case "srw":
                            switch (lstAttributes.Items[lstAttributes.SelectedIndex].ToString().ToLower())
                            {
                                case "title":
                                    searchTerm = "srw.ti=" + strKeywords;
                                    break;
                                case "author":
                                    searchTerm = "srw.au=" + strKeywords;
                                    break;
                                case "subject":
                                    searchTerm = "srw.su=" + strKeywords;
                                    break;
                                case "record number":
                                    searchTerm = "srw.no=" + strKeywords;
                                    break;
                                case "keyword":
                                    searchTerm = "srw.kw=" + strKeywords;
                                    break;
                                default:
                                    searchTerm = "srw.ti=" + strKeywords;
                                    break;
                            }
                            break;
                        default:
                            // A semicolon in Search_Structure marks a list of label=index pairs.
                            // With "title=dc.title;author=dc.creator" and Author selected, the
                            // term becomes dc.creator="cats". The last matching pair wins, and
                            // with no match the term stays empty.
                            if (_DB.Search_Structure.IndexOf(";") > -1)
                            {
                                foreach (string s2 in _DB.Search_Structure.Split(";".ToCharArray()))
                                {
                                    if (s2.StartsWith(lstAttributes.Items[lstAttributes.SelectedIndex].ToString().ToLower()))
                                    {
                                        // The text after the first = of the pair is the index
                                        // name.
                                        searchTerm = s2.Split("=".ToCharArray())[1] + "=" + strKeywords;
                                    }
                                }
                            }
                            else
                            {
                                // Without a list, labels map to plain index names, with author as
                                // creator and record number as identifier; unlisted labels use
                                // title.
                                switch (lstAttributes.Items[lstAttributes.SelectedIndex].ToString().ToLower())
                                {
                                    case "title":
                                        searchTerm = "title=" + strKeywords;
                                        break;
                                    case "author":
                                        searchTerm = "creator=" + strKeywords;
                                        break;
                                    case "subject":
                                        searchTerm = "subject=" + strKeywords;
                                        break;
                                    case "record number":
                                        searchTerm = "identifier=" + strKeywords;
                                        break;
                                    case "keyword":
                                        searchTerm = "keyword=" + strKeywords;
                                        break;
                                    default:
                                        searchTerm = "title=" + strKeywords;
                                        break;
                                }
                            }
                            break;
                    }
                }
            }
            // A new client per search, so RecordSet and title hold only this search's results.
            objSRU = new sru.sru();
            objSRU.RecordSet.Clear();
            status.TopLevel = true;
            status.lbCaption.Text = "Querying database -- Please wait";
            status.Show();
            System.Windows.Forms.Application.DoEvents();

            objSRU.baseURL = _DB.Host;
            // The Structure field is reused as the SRU version for this client.
            objSRU.Version = _DB.Structure;
            objSRU.addedHTMLParams = _DB.AddParams;
            string proxy = "";
            string sd = "";

            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "proxy", "", ref proxy);
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "auto_detect", "0", ref sd);
            // Proxy auto-detection runs only on Windows; the configured proxy is passed to the PAC
            // lookup as its fallback value.
            if(cglobal.IsWindows && sd == "1"){
                proxy = mglobal.GetProxyForUrlUsingPac("http://" + _DB.Host, proxy); 
            }


            objSRU.Set_Proxy = proxy;
            
            // sruQuery takes the term, start position, page size and record syntax and returns
            // false on failure, which shows "Query Error".
            bool response = objSRU.sruQuery(searchTerm, start, lim, _DB.Syntax);
            this.lnkLastQuery.Visible = true;
            status.Close();
            if (response == true)
            {
                // _record is sized from RetrievedRecords only on the first page. In batch mode it
                // grows by that count, so earlier lines keep their slots.
                if (start == 1)
                {
                    if (!b_batch)
                    {
                        _record = new string[Convert.ToInt32(objSRU.RetrievedRecords)];
                    }
                    else
                    {
                        if (_record == null)
                        {
                            _record = new string[Convert.ToInt32(objSRU.RetrievedRecords)];
                        }
                        else
                        {
                            Array.Resize<string>(ref _record, _record.Length + Convert.ToInt32(objSRU.RetrievedRecords));
                        }
                    }
                }
                // Rows are appended after the existing ones, so the row index continues across
                // batch lines.
                for (int i = 0; i < objSRU.RecordSet.Count; i++)
                {
                    SlstResults.Items.Add(SlstResults.Items.Count.ToString());
                    SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(objSRU.title[i].ToString());
                    if (this.isAlma)
                    {
                        // With isAlma set, a record containing (EXLCZ) is marked CZ and shown red,
                        // any other record IZ.
                        if (objSRU.RecordSet[i].ToString().IndexOf("(EXLCZ)") > -1)
                        {
                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("CZ");
                            SlstResults.Items[SlstResults.Items.Count - 1].BackColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("IZ");
                        }
                    }
                    // The record's text goes into the slot matching its new row.
                    _record[SlstResults.Items.Count - 1] = objSRU.RecordSet[i].ToString();
                }
                // The label reports records received against the server's RetrievedRecords value.
                lbResults.Text = objSRU.RecordSet.Count.ToString() + " records of " + objSRU.RetrievedRecords + " have been downloaded.";
                lbResults.Visible = true;
            }
            else
            {
                MessageBox.Show("Query Error");
            }

            status.Close();
        }

        /// <summary>
        /// Replaces one character of the leader in mnemonic text: the first line starting with =LDR
        /// or =000 keeps its 6-char prefix and position chars, then gets sreplace. For "=LDR
        /// 00000nam  2200000   4500" with position 9, char 15 of the line, leader position 9,
        /// becomes "a". The leader line needs at least position + 7 chars.
        /// </summary>
        private string FixLDR(int position, string smarc, string sreplace)
        {
            string[] sSplit = smarc.Split("\n".ToCharArray());
            for (int i = 0; i < sSplit.Length; i++)
            {
                if (sSplit[i].StartsWith("=LDR") || sSplit[i].StartsWith("=000"))
                {
                    sSplit[i] = sSplit[i].Substring(0, "=LDR  ".Length) + sSplit[i].Substring("=LDR  ".Length, position) + sreplace + sSplit[i].Substring(position + "=LDR  ".Length + 1);
                    break;
                }
            }
            // Lines are rejoined with \n only, so a trailing \r on a line is kept as it was.
            return String.Join("\n", sSplit);
        }

        /// <summary>
        /// Runs one Z39.50 search for search and returns the display text of its MARC records
        /// joined end to end, without filling the result list. bError reports any failure, which
        /// also returns "". The limit argument is not read; the page size comes from the limit box.
        /// </summary>
        private string SingleSearchStream(string search, int limit, out bool bError)
        {
            bError = false;
            string strRecords = "";
            // start is fixed at 0, so each call resets _jumpto and reallocates _record for the
            // full hit count.
            int start = 0;
            string encoding = this.cmd_encoding.Text;
            if (encoding != "" && encoding.ToLower() != "marc8" && encoding.ToLower() != "utf8")
            {
                if (!cglobal.mglobal.IsNumeric(encoding)) encoding = encoding.Substring(0, encoding.IndexOf("(") - 1).Trim();
            }
            else if (encoding.ToLower() == "marc8")
            {
                encoding = "0";
            }
            else
            {
                encoding = "65001";
            }

            if (_DB.Name == "" || _DB.Host == "")
            {
                MessageBox.Show("No database is currently selected.", "MarcEdit");
                bError = true;
                return "";
            }
            if (lstAttributes.SelectedIndex == 7)
            {
                MessageBox.Show("------------------ is not a valid search attribute.", "MarcEdit");
                bError = true;
                return "";
            }

            lbResults.Text = "";
            string slimit = txtlimitrecords.Text;
            if (!cglobal.mglobal.IsNumeric(slimit))
            {
                slimit = "5";
            }
            uint Limit = Convert.ToUInt32(slimit);
            string y = "Get Next {limit}"; 


            lnkGetNext.Text = y.Replace("{limit}", slimit);
            if (start == 0)
            {
                _jumpto = 0;
            }

            if (lstAttributes.SelectedIndex < 0)
            {
                bError = true;
                return "";
            }

            try
            {
                Connection objConn = new Connection(_DB.Host, Convert.ToInt32(_DB.Port));
                objConn.Username = _DB.Username;
                objConn.Password = _DB.Password;
                objConn.DatabaseName = _DB.Database;

                string sd = "";
                string proxy = "";
                string def_title_field = "";

                cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "proxy", "", ref proxy);
                cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "auto_detect", "0", ref sd);
                cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "title", "245", ref def_title_field);
                if (sd == "1")
                {
                    proxy = mglobal.GetProxyForUrlUsingPac("http://" + _DB.Host, null);
                    if (proxy != null) objConn.Options["proxy"] = proxy;
                }
                else
                {
                    if (proxy.Length > 0) objConn.Options["proxy"] = proxy;
                }

                if (ckUnicode.Checked) objConn.Options["charset"] = "UTF-8";
                if (_DB.Syntax.ToLower() == "usmarc")
                {
                    objConn.Syntax = RecordSyntax.USMARC;
                }
                else if (_DB.Syntax.ToLower() == "ukmarc")
                {
                    objConn.Syntax = RecordSyntax.UKMARC;
                }
                else if (_DB.Syntax.ToLower() == "xml")
                {
                    objConn.Syntax = RecordSyntax.XML;
                }
                else if (_DB.Syntax.ToLower() == "opac")
                {
                    objConn.Options["preferredRecordSyntax"] = "OPAC";
                }
                else if (_DB.Syntax.ToLower() == "sutrs")
                {
                    objConn.Options["preferredRecordSyntax"] = "SUTRS";
                }
                else if (_DB.Syntax.ToLower() == "unimarc")
                {
                    objConn.Options["preferredRecordSyntax"] = "1.2.840.10003.5.1";
                }
                else
                {
                    objConn.Options["preferredRecordSyntax"] = _DB.Syntax.ToLower();
                }


                //note; switched to constructing this way, because it's easier to put 
                //the attributes together than is;
                //y += x. build the Zoom string
                StringBuilder strQ = new StringBuilder();
                strQ.Append(GetAttribute1(lstAttributes.Items[lstAttributes.SelectedIndex].ToString()) + " ");

                string strKeywords = search;
                byte[] b = Encoding.UTF8.GetBytes(strKeywords);
                strKeywords = Encoding.GetEncoding(1252).GetString(b);

                if (lstAttributes.Items[lstAttributes.SelectedIndex].ToString().ToLower() == "raw (adv.)")
                {
                    strQ.Append(strKeywords);
                }
                else
                {
                    strQ.Append("{relation1} \"" + strKeywords + "\"");
                }

                // coded this way because it's 2AM and I don't want to try to sort out the string buildering - we're
                // limted to 4 attributes, soI know it's inelegant.
                if (_DB.Structure.Length > 0)
                {
                    string[] split_structure = _DB.Structure.Split("|".ToCharArray());
                    switch (lstAttributes.SelectedIndex)
                    {
                        case 0:
                            if (split_structure[1].Length > 0) strQ.Replace("{relation1}", " @attr 4=" + split_structure[1]);
                            break;
                        case 1:
                            if (split_structure[0].Length > 0) strQ.Replace("{relation1}", " @attr 4=" + split_structure[0]);
                            break;
                        case 2:
                            if (split_structure[2].Length > 0) strQ.Replace("{relation1}", " @attr 4=" + split_structure[2]);
                            break;
                        case 3:
                        case 4:
                            if (split_structure[3].Length > 0) strQ.Replace("{relation1}", " @attr 4=" + split_structure[3]);
                            break;
                    }
                }
                strQ.Replace("{relation1}", "");

                IPrefixQuery query = new PrefixQuery(strQ.ToString());

                IResultSet resultSet = null;
                try
                {
                    resultSet = objConn.Search(query);
                }
                catch
                {
                    objConn.Options["charset"] = "";
                    resultSet = objConn.Search(query);
                }

                //This is actually critical.  Normally, marc21 doesn't download the full record.  Which, leads to some really 
                //really bad results.  So, we're setting the elementset to F (full), forcing things to download all fields.
                //Another Annoyance with Marc21 vs UNIMARC, OPAC, etc.
                if (_DB.ElementSet.Length > 0) resultSet.Options["elementSetName"] = _DB.ElementSet;

                uint size = resultSet.Size;
                ulong total = size;

                // With more hits than the page limit, only the first page is read.
                if (size > Limit)
                {
                    if (start > 0)
                    {
                        size = Convert.ToUInt32(start) + Limit;
                        if (size <= Limit)
                        {
                            lnkGetNext.Visible = false;
                        }
                    }
                    else
                    {
                        size = Limit;
                        lnkGetNext.Visible = true;
                    }
                }

                int nextchar;

                mengine60.mengine60 myRecordConvertor = global::MarcEdit.cglobal.mglobal.CreateMARCEngine();

                string sHolder = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "utfnotation", "kd", ref sHolder);
                if (sHolder == "kd")
                {
                    myRecordConvertor.UTFNormalization = System.Text.NormalizationForm.FormKD;
                }
                else
                {
                    myRecordConvertor.UTFNormalization = System.Text.NormalizationForm.FormC;
                }


                //Display the Results
                if (total > Limit)
                {
                    lbResults.Text = total.ToString() + " records were located -- " + size.ToString() + " were retrieved.";
                }
                else
                {
                    lbResults.Text = total.ToString() + " records were located -- " + total.ToString() + " were retrieved.";
                }

                if (start == 0) _record = new string[resultSet.Size];
                // Records here are stored at their hit index i, not at a list row.
                for (uint i = Convert.ToUInt32(start); i < size; i++)
                {
                    Application.DoEvents();
                    if (_stop == true)
                    {
                        break;
                    }
                    byte[] content = resultSet[i].Content;
                    string sDisplayRecord = "";

                    //Check to see if record is UTF8

                    if (myRecordConvertor.RecognizeUTF8(content) == 1)
                    {
                        sDisplayRecord = UTF8Encoding.UTF8.GetString(content);
                        _record[i] = Encoding.GetEncoding(1252).GetString(content);
                    }
                    else if (_DB.Syntax.ToLower().IndexOf("marc") > -1 || cglobal.mglobal.IsMARCString(Encoding.GetEncoding(1252).GetString(content)))
                    {
                        if (ckUnicode.Checked)
                        {
                            int intTest = 0;
                            string strMarc = "";
                            if (encoding == "0")
                            {
                                strMarc = myRecordConvertor.MarcBreak(Encoding.GetEncoding(1252).GetString(content), 4, out intTest);
                            }
                            else
                            {
                                int resolved_size = 0;
                                string holder = "";
                                try
                                {
                                    holder = myRecordConvertor.MarcBreak(Encoding.GetEncoding(Convert.ToInt32(encoding)).GetString(content), 1, out resolved_size);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("Error Processing returned record...stopping.\nException: \n" + ex.ToString());
                                    bError = true;
                                    return "";
                                }
                                var tempBytes = Encoding.GetEncoding(Convert.ToInt32(encoding)).GetBytes(holder);
                                byte[] final = Encoding.Convert(Encoding.GetEncoding(Convert.ToInt32(encoding)), Encoding.UTF8, tempBytes);
                                strMarc = Encoding.GetEncoding(Convert.ToInt32(encoding)).GetString(final);
                            }

                            // Both conversion paths finish with ReadMnemonicString mode 1, and no
                            // leader change is made here.
                            strMarc = myRecordConvertor.ReadMnemonicString(strMarc, out nextchar, 1);

                            byte[] newbyte = Encoding.UTF8.GetBytes(strMarc);
                            sDisplayRecord = Encoding.UTF8.GetString(newbyte);
                            _record[i] = Encoding.GetEncoding(1252).GetString(newbyte);
                        }
                        else
                        {
                            _record[i] = Encoding.GetEncoding(1252).GetString(content);
                            sDisplayRecord = _record[i];
                        }

                    }
                    else
                    {
                        //Convert from latin-1 to Unicode
                        if (ckUnicode.Checked)
                        {
                            string valtoConvert = "";
                            valtoConvert = Encoding.GetEncoding(1252).GetString(content);
                            byte[] tempBytes = Encoding.GetEncoding(1252).GetBytes(valtoConvert);
                            byte[] final = Encoding.Convert(Encoding.GetEncoding(1252), Encoding.UTF8, tempBytes);
                            sDisplayRecord = Encoding.UTF8.GetString(final);
                            _record[i] = Encoding.GetEncoding(1252).GetString(final);
                        }
                        else
                        {
                            _record[i] = Encoding.GetEncoding(1252).GetString(content);
                            sDisplayRecord = _record[i];
                        }
                    }


                    // Only MARC records are added to the returned string; other formats are read
                    // but dropped.
                    if (_DB.Syntax.ToLower().IndexOf("marc") > -1 || cglobal.mglobal.IsMARCString(sDisplayRecord))
                    {
                        strRecords += sDisplayRecord;
                    }
                } //isMatch


                // _jumpto is advanced one page, as in SingleSearch.
                _jumpto = start + Convert.ToInt32(Limit);

                //close the connection
                objConn.Dispose();
            }
            catch (Bib1Exception B1Ex)
            {
                MessageBox.Show("Search Failed on Server: " + B1Ex.Message);
                bError = true;
                return "";
            }
            catch (ConnectionTimeoutException CTEx)
            {
                MessageBox.Show("Connection has timed out: \n" + CTEx.Message);
                bError = true;
                return "";
            }
            catch (ConnectionUnavailableException CUEx)
            {
                MessageBox.Show("Connection is currently unavailable: \n" + CUEx.Message);
                bError = true;
                return "";
            }
            catch (InitRejectedException IEx)
            {
                MessageBox.Show("Init Request Rejected: \n" + IEx.Message);
                bError = true;
                return "";
            }
            catch (InvalidQueryException IQEx)
            {
                MessageBox.Show("Invalid Query Exception: \n" + IQEx.Message);
                bError = true;
                return "";
            }
            catch (QueryException QEx)
            {
                MessageBox.Show("Query Exception (likely and invalid query):\n " + QEx.Message);
                bError = true;
                return "";
            }
            catch (ZoomImplementationException zEx)
            {
                MessageBox.Show("Zoom Implementation exception: \n" + zEx.Message);
                bError = true;
                return "";
            }
            catch (Exception)
            {
                bError = true;
                return "";
            } 
            return strRecords;
        }

        /// <summary>
        /// Returns the data of the first mnemonic line for tag sField, with the line prefix and the
        /// first subfield code removed, or "" when no line matches.
        /// </summary>
        private string ExtractTitle(string sMARC, string sField)
        {
            // Carriage returns are dropped so lines split cleanly on \n.
            sMARC = sMARC.Replace("\r", "");
            string[] sSplit = sMARC.Split("\n".ToCharArray());

            for (int i = 0; i < sSplit.Length; i++)
            {
                // Chars 1 to 3 hold the tag. For "=245  10$aCats", the first 10 chars are =, tag,
                // two spaces, indicators and $a, so Substring(10) gives Cats. Lines of 10 chars or
                // fewer are skipped.
                if (sSplit[i].Length > 10 && sSplit[i].Substring(1, 3) == sField)
                {
                    return sSplit[i].Substring(10);
                }
            }
            return "";
        }

        /// <summary>
        /// Maps an attribute label, case-insensitively, to the use attribute prefix of the query;
        /// unknown labels get the same attribute as keyword and Raw (Adv.) gets none.
        /// </summary>
        private string GetAttribute1(string s)
        {
            switch (s.ToLower())
            {
                case "title":
                    return "@attr 1=4";
                case "author":
                    return "@attr 1=1003";
                case "subject":
                    return "@attr 1=21";
                case "isbn":
                    return "@attr 1=7";
                case "issn":
                    return "@attr 1=8";
                case "record number":
                    return "@attr 1=12";
                case "keyword":
                    return "@attr 1=1016";
                case "raw (adv.)":
                    return "";
                default:
                    return "@attr 1=1016";
            }

        }
        #endregion

        #region Load and Display stuff
        /// <summary>
        /// Loads the service whose id is stored under current_id.
        /// </summary>
        public void LoadDefault()
        {
            LoadDefault("current_id");
        }

        /// <summary>
        /// Reads the id stored under setting sNode, default "0", and loads that service; a
        /// non-numeric stored value makes Convert.ToInt32 throw.
        /// </summary>
        public void LoadDefault(string sNode)
        {
            string sPath = cglobal.mglobal.MEBatchPath();
            string iVal = "";

            cglobal.cxmlini.BatchGetSettings(sPath, "config", sNode, "0", ref iVal);
            LoadDefault(Convert.ToInt32(iVal));
        }

        /// <summary>
        /// Fills _DB from the service element whose id attribute equals int_id, and sets the
        /// Unicode checkbox, charset box and title label from it.
        /// </summary>
        public void LoadDefault(int int_id)
        {
            string Val = "";
            string sPath = cglobal.mglobal.MEBatchPath();
            
            string CurrentID = Convert.ToString(int_id);

            _DB.id = CurrentID;
            // Each field is read from the matching child of that service node, with the given
            // default when it is absent.
            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "name", "", ref _DB.Name);
            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "host", "", ref _DB.Host);
            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "port", "", ref _DB.Port);
            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "database", "", ref _DB.Database);
            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "syntax", "", ref _DB.Syntax);
            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "username", "", ref _DB.Username);
            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "password", "", ref _DB.Password);
            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "persistant", "", ref Val);
            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "type", "z39.50", ref _DB.Type);
            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "search_syntax", "dublin core", ref _DB.Search_Structure);
            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "timeout", "15", ref _DB.Timeout);
            // Unicode conversion is switched on when toUTF8 is "1"; other values leave the
            // checkbox as it was.
            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "toUTF8", "0",  ref Val);
            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "addedparams", "", ref _DB.AddParams);

            if (Val == "1")
            {
                ckUnicode.Checked = true;
            }

            // A non-blank stored charset replaces the charset box text; a blank one keeps the
            // current choice.
            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "ilscharset", "", ref Val);
            if(Val.Trim().Length > 0){
                cmd_encoding.Text = Val;
            }

            if (Val.ToLower() == "yes")
            {
                _DB.Persistant = true;
            }
            else
            {
                _DB.Persistant = false;
            }
            // show, threaded and search_pause each become true only for "yes", in any letter case.
            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "show", "", ref Val);
            if (Val.ToLower() == "yes")
            {
                _DB.Show = true;
            }
            else
            {
                _DB.Show = false;
            }

            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "threaded", "", ref Val);
            if (Val.ToLower() == "yes")
            {
                _DB.Threaded = true;
            }
            else
            {
                _DB.Threaded = false;
            }
            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "search_pause", "", ref Val);
            if (Val.ToLower() == "yes")
            {
                _DB.Pause = true;
            }
            else
            {
                _DB.Pause = false;
            }

            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "structure", "", ref _DB.Structure);
            
            cglobal.cxmlini.BatchGetSettings(sPath, "service[@id='" + CurrentID + "']", "elementset", "", ref _DB.ElementSet);
            // The title label shows which service the next search uses.
            lbdbtitle.Text = _DB.Name;

            if (_DB.Type == null)
            {
                _DB.Type = "z39.50";
            }

        }
        #endregion

        #region Unused Form Methods
        private void PSingle_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        /// <summary>
        /// Adds the selected rows' records to the editor, asking once per form whether to append to
        /// existing text or replace it.
        /// </summary>
        private void SlstResults_DoubleClick(object sender, System.EventArgs e)
        {
            int nextchar = 0;
            if (SlstResults.SelectedIndices.Count > 0)
            {
                // The question is asked only when the editor already has text and no answer is
                // stored yet.
                if (objEdit.rtxt_Edit.TextLength > 0 && p_overwrite == null)
                {
                    if (MessageBox.Show("Append to existing data in the MarcEditor?", "MarcEdit", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        objEdit.rtxt_Edit.ResetText();
                        p_overwrite = "0";
                    }
                    else
                    {
                        p_overwrite = "1";
                    }
                }

                // With a stored "0", the editor is cleared on every later download through this
                // handler.
                if (p_overwrite == "0")
                {
                    objEdit.rtxt_Edit.ResetText();
                }

                mengine60.mengine60 myRecordConvertor = global::MarcEdit.cglobal.mglobal.CreateMARCEngine();
                for (int i = 0; i < SlstResults.SelectedIndices.Count; i++)
                {
                    if (_DB.Type.ToLower() == "z39.50")
                    {
                        // The selected index is the row, which is also the _record slot. The
                        // MarcBreak output is turned back into bytes with Windows-1252 and decoded
                        // as UTF-8, undoing the byte-per-char storage.
                        string retString = myRecordConvertor.MarcBreak(_record[Convert.ToInt32(SlstResults.SelectedIndices[i].ToString())], 1, out nextchar) + Environment.NewLine;
                        byte[] good = Encoding.GetEncoding(1252).GetBytes(retString);
                        objEdit.rtxt_Edit.Text += Encoding.UTF8.GetString(good);     
                    }
                    else
                    {
                        // SRU records are MARCXML and are turned into mnemonic text through
                        // ProcessSRUText.
                        string retString = ProcessSRUText(_record[Convert.ToInt32(SlstResults.SelectedIndices[i].ToString())]);
                        objEdit.rtxt_Edit.Text += retString;                        
                    }
                }
            }          
        }



        /// <summary>
        /// Turns one MARCXML record into mnemonic text through two temporary files: the record is
        /// wrapped in a collection and written out, converted to MARC, and the MARC file converted
        /// to mnemonic text. Returns "" when either conversion fails.
        /// </summary>
        private string ProcessSRUText(string v)
        {
            string xmlPath = global::MarcEdit.cglobal.mglobal.GenerateTempFile();
            string marcPath = global::MarcEdit.cglobal.mglobal.GenerateTempFile();

            // The fragment in v is placed between a collection header and footer so the converter
            // gets a complete MARCXML document.
            string xmlheader = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>\n<marc:collection xmlns:marc=\"http://www.loc.gov/MARC21/slim\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.loc.gov/MARC21/slim http://www.loc.gov/standards/marcxml/schema/MARC21slim.xsd\">";
            string xmlfooter = "</marc:collection>";
            string final = "";
            // UTF-8 is written without a byte order mark.
            StreamWriter fs = new StreamWriter(xmlPath, false, new UTF8Encoding(false));
            fs.Write(xmlheader + v + xmlfooter);
            fs.Flush();
            fs.Close();

            mengine60.mengine60 convert = global::MarcEdit.cglobal.mglobal.CreateMARCEngine();
            int nextchar = 0;
            // The first temporary file is reused as the output of the second conversion, and its
            // content is what gets returned.
            if (convert.ReadMARCXMLtoMARC(ref xmlPath, ref marcPath, out nextchar) > -1)
            {
                if (convert.ReadMarc(ref marcPath, ref xmlPath, out nextchar) > 0)
                {
                    final = File.ReadAllText(xmlPath, new UTF8Encoding(false));
                }
            }

            // Both temporary files are removed; a failed delete is ignored so the converted text
            // is still returned.
            if (File.Exists(xmlPath))
            {
                try
                {
                    File.Delete(xmlPath);
                }
                catch
                {

                }
            }


            if (File.Exists(marcPath))
            {
                try
                {
                    File.Delete(marcPath);
                }
                catch
                {

                }
            }
            return final;
        }

        private void SlstResults_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {

        }

        private void lstAttributes_KeyPress(Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Pressing Enter in the attribute list starts the search like the search button.
        /// </summary>
        private void lstAttributes_KeyDown(Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.ScmdSingle_Click(sender, new EventArgs());
            }
        }

        private void listView1_SelectedIndexChanged(Object sender, EventArgs e)
        {

        }

        private void rdEditSettings_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("This function is not yet supported.  If you need to make changes to a search provide, please open the Z39.50/SRU client, and modify your database there");
        }

        /// <summary>
        /// Appends every listed record to the editor and closes the form; unlike the selection
        /// handlers it does not ask about replacing existing text.
        /// </summary>
        private void lnkDownload_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            int nextchar = 0;
            mengine60.mengine60 myRecordConvertor = global::MarcEdit.cglobal.mglobal.CreateMARCEngine();
            for (int i = 0; i < SlstResults.Items.Count; i++)
            {
                if (_DB.Type.ToLower() == "z39.50")
                {
                    // The row text is the index written when the row was added, so parsing it
                    // finds the record's _record slot.
                    string retString = myRecordConvertor.MarcBreak(_record[Convert.ToInt32(SlstResults.Items[i].Text)], 1, out nextchar) + Environment.NewLine;
                    byte[] good = Encoding.GetEncoding(1252).GetBytes(retString);
                    objEdit.rtxt_Edit.Text += Encoding.UTF8.GetString(good);     
                }
                else
                {
                    string retString = ProcessSRUText(_record[Convert.ToInt32(SlstResults.Items[i].Text)]);
                    objEdit.rtxt_Edit.Text += retString;
                }
            }
            this.Close();
        }

        private void txtKeyword_KeyPress(Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Pressing Enter in the keyword box starts the search.
        /// </summary>
        private void txtKeyword_KeyDown(Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.ScmdSingle_Click(sender, new EventArgs());
            }
        }

        /// <summary>
        /// The charset controls are shown only while Unicode conversion is checked, since the
        /// search paths read the charset box only for converting records.
        /// </summary>
        private void ckUnicode_CheckedChanged(Object sender, EventArgs e)
        {
            if (ckUnicode.Checked)
            {
            	cmd_encoding.Visible = true;
                lb_encoding_single.Visible = true;
            }
            else
            {
            	cmd_encoding.Visible = false;
                lb_encoding_single.Visible = false;
            }
        }
        /// <summary>
        /// Fetches the next page from _jumpto and enables download when the list has more than one
        /// row.
        /// </summary>
        private void lnkGetNext_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_DB.Type.ToLower() == "z39.50")
            {
                SingleSearch(_jumpto);
                if (SlstResults.Items.Count > 1)
                {
                    lnkDownload.Enabled = true;
                }
            }
            else
            {
                SRUSingleSearch(this._jumpto);
                if (SlstResults.Items.Count > 1)
                {
                    lnkDownload.Enabled = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// The file-open button is shown only in batch mode, where the keyword box holds a file
        /// path.
        /// </summary>
        private void ck_batch_CheckedChanged(object sender, EventArgs e)
        {
            if (ck_batch.Checked)
            {
                cmd_open.Visible = true;
            }
            else
            {
                cmd_open.Visible = false;
            }
        }

        /// <summary>
        /// Asks for a text file, starting in the folder from the open setting or the user data
        /// path, and puts the chosen path into the keyword box for a batch search.
        /// </summary>
        private void cmd_open_Click(object sender, EventArgs e)
        {
            string[] temp = new string[1];
            string sValue = "";
            string sOpenPath = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sOpenPath);
            temp[0] = cglobal.mglobal.OpenFile(sOpenPath, "Text File (*.txt)|*.txt|All Files (*.*)|*.*", "txt", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), false, true);
            // A cancelled dialog returns blank text and leaves the keyword box unchanged.
            if (temp[0].Trim().Length > 0)
            {
                sValue = temp[0];
                txtKeyword.Text = sValue;
            }
        }

        /// <summary>
        /// Same as the double-click handler, but walks every row and checks Selected, using the row
        /// position as the _record index.
        /// </summary>
        private void downloadSelectedItemsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int nextchar = 0;
            if (SlstResults.SelectedIndices.Count > 0)
            {
                if (objEdit.rtxt_Edit.TextLength > 0 && p_overwrite == null)
                {
                    if (MessageBox.Show("Append to existing data in the MarcEditor?", "MarcEdit", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        objEdit.rtxt_Edit.ResetText();
                        p_overwrite = "0";
                    }
                    else
                    {
                        p_overwrite = "1";
                    }
                }

                if (p_overwrite == "0")
                {
                    objEdit.rtxt_Edit.ResetText();
                }

                mengine60.mengine60 myRecordConvertor = global::MarcEdit.cglobal.mglobal.CreateMARCEngine();
                for (int i = 0; i < SlstResults.Items.Count; i++)
                {
                    if (SlstResults.Items[i].Selected)
                    {

                        if (_DB.Type.ToLower() == "z39.50")
                        {
                            string retString = myRecordConvertor.MarcBreak(_record[i], 1, out nextchar) + Environment.NewLine;
                            byte[] good = Encoding.GetEncoding(1252).GetBytes(retString);
                            objEdit.rtxt_Edit.Text += Encoding.UTF8.GetString(good);
                        }
                        else
                        {
                            string retString = ProcessSRUText(_record[i]);
                            objEdit.rtxt_Edit.Text += retString;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the last SRU query through the shell; nothing happens for Z39.50 services or
        /// before an SRU search has run.
        /// </summary>
        private void lnkLastQuery_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_DB.Type.ToLower() == "sru" && objSRU != null)
            {
                Process.Start(objSRU.LastQuery);
            }
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// For each selected row, turns the record into mnemonic text, and when isAlma is set looks
        /// up its holdings and appends them to the editor, or appends a new holdings template when
        /// none exist and the user allows it.
        /// </summary>
        private void downloadSelectedHoldingsRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int nextchar = 0;
            bool allow_new = false;
            mengine60.mengine60 myRecordConvertor = global::MarcEdit.cglobal.mglobal.CreateMARCEngine();
            string strMarc = "";
            string reciter = "";
            for (int i = 0; i < SlstResults.Items.Count; i++)
            {
                if (SlstResults.Items[i].Selected)
                {

                    if (_DB.Type.ToLower() == "z39.50")
                    {
                        string retString = myRecordConvertor.MarcBreak(_record[i], 1, out nextchar) + Environment.NewLine;
                        byte[] good = Encoding.GetEncoding(1252).GetBytes(retString);
                        strMarc = Encoding.UTF8.GetString(good);
                    }
                    else
                    {
                        strMarc = ProcessSRUText(_record[i]);
                    }

                    if (this.isAlma)
                    {
                        DialogResult yn;
                        // The question is asked again for each selected record, and once answered
                        // Yes, allow_new stays true for the following records.
                        yn = System.Windows.Forms.MessageBox.Show("Do you want to create a new holdings record if one isn't present?",
                            "Downloading Holdings", System.Windows.Forms.MessageBoxButtons.YesNo);
                        if (yn == DialogResult.Yes) allow_new = true;

                        // A new authorized API object is built for each record; a failed
                        // authorization stops the handler and skips the remaining rows.
                        alma_api.Bib_Actions objBib = this.ConfigureAlmaObject(this.ils_profile);
                        if (objBib == null) return;

                        // The 001 control number taken from the mnemonic record is the key for the
                        // holdings lookup.
                        reciter = objBib.Extract001Mnemonic(strMarc);

                        string holdings_record_id = objBib.GetHoldingsListFromBib(reciter);

                        // A blank holdings id list means the record has no holdings, so only a
                        // template can be added.
                        if (holdings_record_id.Trim().Length > 0)
                        {
                            string retValue = objBib.GetHoldingsRecords(holdings_record_id, reciter);
                            if (retValue.Trim().Length > 0)
                            {
                                string xslt_file = "";
                                // The stylesheet path comes from the xslt marcxml setting,
                                // defaulting to MARC21slim2Mnemonic.xsl in the XSLT folder.
                                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl", ref xslt_file);

                                // The holdings MARCXML is converted to mnemonic text with that
                                // stylesheet before it is appended.
                                string retString = myRecordConvertor.ReadMARCXMLStreamtoMnemonic(retValue, xslt_file, false, out nextchar, 4);
                                this.objEdit.rtxt_Edit.AppendText(retString + Environment.NewLine);
                            }
                            else if (allow_new)
                            {
                                this.objEdit.rtxt_Edit.AppendText(objBib.CreateNewHoldingsRecordTemplate(reciter));
                            }
                        }
                        else if (allow_new)
                        {
                            this.objEdit.rtxt_Edit.AppendText(objBib.CreateNewHoldingsRecordTemplate(reciter));
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Builds an authorized alma_api.Bib_Actions from settings named with ils_prefix in front,
        /// e.g. prefix "x" reads xhostname and xpassword. Returns null after showing the error
        /// message when Authorize fails.
        /// </summary>
        private alma_api.Bib_Actions ConfigureAlmaObject(string ils_prefix)
        {
            string username = "";
            string password = "";
            string hostname = "";
            string ignore_ssl = "-1";


            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", ils_prefix + "hostname", "", ref hostname);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", ils_prefix + "username", "", ref username);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", ils_prefix + "password", "", ref password);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", ils_prefix + "ignore_ssl", "-1", ref ignore_ssl);



            alma_api.Bib_Actions objBib = new alma_api.Bib_Actions();
            objBib.Host = hostname;
            // Only a stored "1" turns on ignoring of SSL errors; the default "-1" and any other
            // value leave it off.
            if (ignore_ssl == "1") objBib.Ignore_SSL_Errors = true; else objBib.Ignore_SSL_Errors = false;
            if (!objBib.Authorize(objBib.Host, password))
            {
                global::MarcEdit.cglobal.mglobal.RaiseError("Unable to authorize via provided username/password info.\nError" +
                    " Message: " + objBib.Error_Message);
                return null;
            }
            return objBib;
        }

        /// <summary>
        /// Like the selected-holdings handler, but covers every listed row, finds records through
        /// the row text, and asks about new holdings records once for the whole run.
        /// </summary>
        private void lnkDownloadAllHoldings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int nextchar = 0;
            mengine60.mengine60 myRecordConvertor = global::MarcEdit.cglobal.mglobal.CreateMARCEngine();
            string reciter = "";
            string strMarc = "";
            bool allow_new = false;
            System.Windows.Forms.DialogResult yn = System.Windows.Forms.DialogResult.None;
            for (int i = 0; i < SlstResults.Items.Count; i++)
            {
                if (_DB.Type.ToLower() == "z39.50")
                {
                    string retString = myRecordConvertor.MarcBreak(_record[Convert.ToInt32(SlstResults.Items[i].Text)], 1, out nextchar) + Environment.NewLine;
                    byte[] good = Encoding.GetEncoding(1252).GetBytes(retString);
                    strMarc = Encoding.UTF8.GetString(good);
                }
                else
                {
                    strMarc = ProcessSRUText(_record[Convert.ToInt32(SlstResults.Items[i].Text)]);
                }

                if (this.isAlma)
                {
                    // DialogResult.None marks that the question has not been asked yet, so later
                    // rows reuse the first answer.
                    if (yn == DialogResult.None)
                    {
                        yn = System.Windows.Forms.MessageBox.Show("Do you want to create a new holdings record if one isn't present?",
                            "Downloading Holdings", System.Windows.Forms.MessageBoxButtons.YesNo);
                        if (yn == DialogResult.Yes) allow_new = true;
                    }

                    alma_api.Bib_Actions objBib = this.ConfigureAlmaObject(this.ils_profile);
                    if (objBib == null) return;

                    reciter = objBib.Extract001Mnemonic(strMarc);

                    string holdings_record_id = objBib.GetHoldingsListFromBib(reciter);
                    // Each non-empty holdings id list is copied to the clipboard, so after the
                    // loop the clipboard holds the last one found.
                    if (!String.IsNullOrEmpty(holdings_record_id)) System.Windows.Forms.Clipboard.SetText(holdings_record_id);

                    // Holdings found are converted and appended; otherwise a template followed by
                    // a line break is appended when new records are allowed.
                    if (holdings_record_id.Trim().Length > 0)
                    {
                        string retValue = objBib.GetHoldingsRecords(holdings_record_id, reciter);
                        if (retValue.Trim().Length > 0)
                        {
                            string xslt_file = "";
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", 
                                cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl", ref xslt_file);

                            string retString = myRecordConvertor.ReadMARCXMLStreamtoMnemonic(retValue, xslt_file, false, 
                                out nextchar, 4);
                            this.objEdit.rtxt_Edit.AppendText(retString + Environment.NewLine);
                        }
                        else if (allow_new)
                        {
                            this.objEdit.rtxt_Edit.AppendText(objBib.CreateNewHoldingsRecordTemplate(reciter) + Environment.NewLine);
                        }
                    }
                    else if (allow_new)
                    {
                        this.objEdit.rtxt_Edit.AppendText(objBib.CreateNewHoldingsRecordTemplate(reciter) + Environment.NewLine);
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer components with the form when disposing is true, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
