/*
 * Builds a Z39.50 (ZOOM) connection for the selected database and runs one search against it. The
 * form's keyword fields become a prefix (PQF) query, the query is sent with a chain of retries,
 * and one page of hits is read into _record and the SlstResults list view. NewConnection applies
 * the record limit, credentials, proxy and record syntax from _DB and the config file.
 * SingleSearch calls it once at the start and again for each retry. In batch mode no status form
 * or message box is shown: errors go to internal_last_error or txtBatchResults instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Zoom.Net.YazSharp;
using Zoom.Net;
using System.Text.RegularExpressions;
using System.Net.Security;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

namespace MarcEdit
{
    public partial class frmQueryLite : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns a new, unsearched connection. Passing bResetForError as true leaves out the
        /// "count" option; the retry steps in SingleSearch use this to reconnect without it.
        /// </summary>
        private Zoom.Net.YazSharp.Connection NewConnection(Boolean bResetForError = false)
        {
            // Text in the limit box that IsNumeric rejects falls back to "5". The same text is
            // then sent as the "count" option.
            string limit = this.txtlimitrecords.Text;
            if (!cglobal.mglobal.IsNumeric(limit))
            {
                limit = "5";
            }
            UInt32 limitrecords = Convert.ToUInt32(limit);
            // Port is stored as text, so a value that is not a number throws here, before any
            // option is set.
            Zoom.Net.YazSharp.Connection con = new Zoom.Net.YazSharp.Connection(_DB.Host, Convert.ToInt32(_DB.Port));
            // A null or empty username or password is sent as an empty string, never as null.
            if (!(string.IsNullOrEmpty(_DB.Username)))
            {
                con.Username = _DB.Username;
            } else {
                con.Username = "";
            }
            if (!(string.IsNullOrEmpty(_DB.Password)))
            {
                con.Password = _DB.Password;
            } else {
                con.Password = "";
            }
            con.DatabaseName = _DB.Database;
            if (!(bResetForError))
            {
                // The library receives the raw text from the limit box, such as "5", not the
                // parsed number.
                con.Options["count"] = limit;
            }
            String strProxy = "";
            string strProxyURL = "";
            string currentTitle = "";
            // Reads three values from the batch config file, each with its default: a manual proxy
            // URL (empty), the auto-detect flag ("0") and the title tag ("245").
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "proxy","", ref strProxyURL);
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "auto_detect", "0", ref strProxy);
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "title", "245", ref currentTitle);
            if (strProxy == "1")
            {
                    try{
                        strProxyURL = mglobal.GetProxyForUrlUsingPac("http://" + _DB.Host, null);
                    } catch {
                        strProxyURL = null;
                    }
                    if (strProxyURL != null)
                    {
                        con.Options["proxy"] = strProxyURL;
                    } 
            } else {
                if (strProxyURL.Length > 0)
                {
                    con.Options["proxy"] =strProxyURL;
                }
        
            }

            // The Unicode checkbox is the only thing that asks the server for UTF-8. When it is
            // clear, no charset option is set.
            if (ckUnicode.Checked)
            {
                con.Options["charset"] = "UTF-8";
            }
            // Syntax is matched case-insensitively. usmarc, ukmarc and xml use the library's enum.
            // opac and sutrs set preferredRecordSyntax by name, and unimarc sets it by OID. Any
            // other name is passed through lowercased, so "MARC21" is sent as
            // preferredRecordSyntax "marc21".
            if (_DB.Syntax.ToLower() == "usmarc")
            {
                con.Syntax = RecordSyntax.USMARC;
            }
            else if (_DB.Syntax.ToLower() == "ukmarc")
            {
                con.Syntax = RecordSyntax.UKMARC;
            }
            else if (_DB.Syntax.ToLower() == "xml")
            {
                con.Syntax = RecordSyntax.XML;
            }
            else if (_DB.Syntax.ToLower() == "opac")
            {
                con.Options["preferredRecordSyntax"] = "OPAC";
            }
            else if (_DB.Syntax.ToLower() == "sutrs")
            {
                con.Options["preferredRecordSyntax"] = "SUTRS";
            }
            else if (_DB.Syntax.ToLower() == "unimarc")
            {
                // 1.2.840.10003.5.1 is the registered Z39.50 object identifier for the UNIMARC
                // record syntax.
                con.Options["preferredRecordSyntax"] = "1.2.840.10003.5.1";
            }
            else
            {
                con.Options["preferredRecordSyntax"] = _DB.Syntax.ToLower();
            }
            return con;
        }

        /// <summary>
        /// Runs one search and adds its hits to SlstResults, reading from the zero-based hit index
        /// start. A non-empty defined_keywords replaces the keyword boxes; a tab in it separates
        /// the first and second terms. When b_batch is true, the status form and message boxes are
        /// suppressed and every hit is read.
        /// </summary>
        private void SingleSearch(int start, string defined_keywords = null, Boolean b_batch = false)
        {

            string encoding = cmd_encoding.Text;

            _record = null;
            // Works out a code page from the encoding combo. A numeric entry is kept as it is.
            // Otherwise the text before the "(" is kept, minus the character just before it, so
            // "1252 (Windows Latin)" becomes "1252". "marc8" becomes "0", which selects the MARC-8
            // path later. An empty entry or "utf8" becomes "65001", the UTF-8 code page.
            if (encoding != "" && encoding.ToLower() != "marc8" && encoding.ToLower() != "utf8")
            {
                if (cglobal.mglobal.IsNumeric(encoding) == false)
                {
                    encoding = encoding.Substring(0, encoding.IndexOf("(") - 1).Trim();
                }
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
                MessageBox.Show("No database is currently selected.", "MarcEdit 7.x");
                return;
            }


            // Item 7 of the attribute list is a separator line, so choosing it stops the search
            // before any connection is made.
            if (lstAttributes.SelectedIndex == 7) // ------------------
                {
                MessageBox.Show("------------------ is not a valid search attribute.", "MarcEdit 7.x");
                return;
            }

            lbResults.Text = "";

            // Parses the limit the same way NewConnection does and writes it into the paging link,
            // so a limit of 5 reads "Get Next 5".
            string limit = this.txtlimitrecords.Text;
            if (!cglobal.mglobal.IsNumeric(limit))
            {
                limit = "5";
            }
            UInt32 limitrecords = Convert.ToUInt32(limit);
            string nLink = "Get Next {limit}";
            lnkGetNext.Text = nLink.Replace("{limit}", limit);

            // A search from the first hit resets the paging position; later pages keep _jumpto and
            // move it on at the end.
            if (start == 0)
            {
                _jumpto = 0;
            }
            
            // The status form is created here but shown only in non-batch mode. The error paths
            // close it without checking whether it was shown.
            frmStatus f = new frmStatus();
            if (lstAttributes.SelectedIndex < 0) 
            {
                return;
            }
            try
            {

                // This connection carries the "count" option. The retry steps below build
                // replacement connections.
                Zoom.Net.YazSharp.Connection con = NewConnection(false);


                // Applies the proxy settings a second time on the new connection. currentTitle is
                // read here because ExtractTitle uses it later to pick the title tag (default 245)
                // from each MARC record.
                String strProxy = "";
                string strProxyURL ="";
                string currentTitle = "";
                cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "proxy","", ref strProxyURL);
                cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "auto_detect", "0", ref strProxy);
                cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "title", "245", ref currentTitle);
                if (strProxy == "1")
                {
                        try {
                            strProxyURL = mglobal.GetProxyForUrlUsingPac("http://" + _DB.Host, null);
                        } catch {
                            strProxyURL = null;
                        }
                        if (strProxyURL != null)
                        {
                            con.Options["proxy"] = strProxyURL;
                        } 
                } else {
                    if (strProxyURL.Length > 0)
                    {
                        con.Options["proxy"] =strProxyURL;
                    }
            

                }

                // Two queries are built side by side. sb holds keywords after the UTF-8 to
                // Windows-1252 reinterpretation below; sbFallback holds the unconverted text only
                // in the raw branches. In the quoted branches, both builders receive the converted
                // text.
                StringBuilder sb = new StringBuilder();
                StringBuilder sbFallback = new StringBuilder();

                string keyword1 = txtKeyword.Text;
                string keyword1Fallback = txtKeyword.Text;

                string keyword2 = txtKeyword2.Text;
                string keyword2Fallback = txtKeyword2.Text;

                // With a tab, "smith\tpoetry" gives keyword1 "smith" and keyword2 "poetry". With
                // "\tpoetry", keyword1 keeps the text from the first box. Without a tab, the whole
                // string replaces keyword1 and keyword2 keeps the text from the second box.
                if (!string.IsNullOrEmpty(defined_keywords))
                {
                    if (defined_keywords.IndexOf("\t") > -1)
                {
                    string[] x = defined_keywords.Split("\t".ToCharArray());
                    if (x[0].Trim().Length != 0)
                    {
                        keyword1 = x[0];
                        keyword1Fallback = x[0];
                    }
                    keyword2 = x[1];
                    keyword2Fallback = x[1];
                }
                else
                {
                    keyword1 = defined_keywords;
                    keyword1Fallback = defined_keywords;
                }
                }

                

                int i;
                i = cmbConditional.SelectedIndex;

                // The operator and the first attribute are written only when the first term is not
                // blank. A blank first term leaves the query starting at the second term.
                if (keyword1.Trim().Length > 0)
                {
                  
                    // A prefix operator is added only when there are two terms: index 0 gives @and,
                    // index 1 gives @or and index 2 gives @not.
                    if ((defined_keywords != null && defined_keywords.IndexOf("\t") > -1) || txtKeyword2.Text.Trim().Length > 0)
                    {
                        // Any other conditional index, including -1 for no selection, writes no
                        // operator.
                        switch (i)
                        {
                            case 0:
                                sb.Append("@and ");
                                sbFallback.Append("@and ");
                                break;
                            case 1:
                                sb.Append("@or ");
                                sbFallback.Append("@or ");
                                break;
                            case 2:
                                sb.Append("@not ");
                                sbFallback.Append("@not ");
                                break;
                        }

                    }
                    // Writes the attribute text that GetAttribute1 returns for the selected
                    // first-field attribute, followed by a space.
                    sb.Append(GetAttribute1(lstAttributes.Items[lstAttributes.SelectedIndex].ToString()) + " ");
                    sbFallback.Append(GetAttribute1(lstAttributes.Items[lstAttributes.SelectedIndex].ToString()) + " ");

                    
                }


                // Encodes each keyword as UTF-8 and reads the bytes back as Windows-1252, one
                // character per byte. ASCII is unchanged, but "é" (bytes C3 A9) becomes "Ã©". The
                // server therefore receives the UTF-8 bytes inside a string of single-byte
                // characters.
                byte[] fromBytesKeyword1 = System.Text.Encoding.UTF8.GetBytes(keyword1);
                keyword1 = System.Text.Encoding.GetEncoding(1252).GetString(fromBytesKeyword1);


                byte[] fromBytes2 = System.Text.Encoding.UTF8.GetBytes(keyword2);
                keyword2 = System.Text.Encoding.GetEncoding(1252).GetString(fromBytes2);
               
                

                if (keyword1.Trim().Length > 0)
                {
                    // A "raw (adv.)" attribute takes the first term as literal query text, with no
                    // quotes and no {relation1} placeholder. Any other attribute wraps the term in
                    // quotes after the placeholder.
                    if (lstAttributes.Items[lstAttributes.SelectedIndex].ToString().ToLower() == "raw (adv.)")
                    {
                        sb.Append(keyword1);
                        sbFallback.Append(keyword1Fallback);
                    }
                    else
                    {
                        sb.Append("{relation1} \"" + keyword1 + "\"");
                        sbFallback.Append("{relation1} \"" + keyword1 + "\"");
                    }
                    
                }

                if (keyword2.Trim().Length > 0)
                {
                    // The second term uses the second attribute list, with its own raw check. It
                    // gets no {relation1} placeholder, so the structure values below never apply
                    // to it.
                    if (lstAttributes2.Items[lstAttributes2.SelectedIndex].ToString().ToLower() == "raw (adv.)")
                    {
                        sb.Append(keyword2);
                        sbFallback.Append(keyword2Fallback);
                    }
                    else
                    {
                        sb.Append(GetAttribute1(lstAttributes2.Items[lstAttributes2.SelectedIndex].ToString()) + " ");
                        sbFallback.Append(GetAttribute1(lstAttributes2.Items[lstAttributes2.SelectedIndex].ToString()) + " ");

                        sb.Append(" \"" + keyword2 + "\"");
                        sbFallback.Append(" \"" + keyword2 + "\"");
                    }
                }


                
                // _DB.Structure is pipe-separated. The first-field attribute index picks its part:
                // index 0 takes part 1, index 1 takes part 0, index 2 takes part 2, and indexes 3
                // and 4 take part 3. With "1|2||6" and index 0, the placeholder becomes " @attr
                // 4=2". An empty part leaves the placeholder for the blanking step below. A
                // Structure with fewer parts than the one read throws, and the outer catch reports
                // it.
                if (_DB.Structure.Length > 0)
                {
                    string[] structure = _DB.Structure.Split("|".ToCharArray());
                    switch (lstAttributes.SelectedIndex)
                    {
                        case 0:
                            if (structure[1].Length > 0)
                            {
                                sb.Replace("{relation1}", " @attr 4=" + structure[1]);
                                sbFallback.Replace("{relation1}", " @attr 4=" + structure[1]);
                            }
                            break;
                        case 1:
                            if (structure[0].Length > 0)
                            {
                                sb.Replace("{relation1}", " @attr 4=" + structure[0]);
                                sbFallback.Replace("{relation1}", " @attr 4=" + structure[0]);
                            }
                        break;
                        case 2:
                            if (structure[2].Length > 0)
                            {
                                sb.Replace("{relation1}", " @attr 4=" + structure[2]);
                                sbFallback.Replace("{relation1}", " @attr 4=" + structure[2]);
                            }
                            break;
                        case 3:
                        case 4:
                            if (structure[3].Length > 0)
                            {
                                sb.Replace("{relation1}", " @attr 4=" + structure[3]);
                                sbFallback.Replace("{relation1}", " @attr 4=" + structure[3]);
                            }
                            break;
                        default:
                            break;
                    }
                }

                // With the batch checkbox on, the custom text from txtCustom goes in front of the
                // whole query, ahead of any operator.
                if ((ck_batch.Checked) && (txtCustom.Text.Trim().Length > 0))
                {
                    sb.Insert(0, txtCustom.Text.TrimEnd() + " ");
                    sbFallback.Insert(0, txtCustom.Text.TrimEnd() + " ");
                }

                // Any placeholder still in the query, whether no structure was given or its part
                // was empty, is removed so it never reaches the server.
                sb.Replace("{relation1}", ""); 
                sbFallback.Replace("{relation1}", "");

                
                // DoEvents lets the status form paint before the search, which blocks until the
                // server replies.
                if (b_batch == false)
                {
                    f.TopLevel = true;
                    f.lbCaption.Text = "Querying database -- Please wait";
                    f.Show();
                    Application.DoEvents();
                }

                Zoom.Net.IPrefixQuery query = new PrefixQuery(sb.ToString());
                Zoom.Net.IPrefixQuery fallbackquery = new PrefixQuery(sbFallback.ToString());
                IResultSet results = null;
                // Six exception types end the search at once with their message. Any other failure
                // starts a chain of retries. The first retry uses a fresh connection with the
                // fallback query. The second uses a connection without "count" and with an empty
                // charset, sending the original query. The third uses that same reduced connection
                // with the fallback query. If all three fail, the status form is closed and the
                // method returns with no message.
                try
                {
                    results = con.Search(query);
                }
                catch (Zoom.Net.InvalidQueryException iev)
                {
                    // In batch mode an invalid query is written to txtBatchResults rather than
                    // internal_last_error, unlike the other cases below.
                    if (b_batch) {
                        txtBatchResults.AppendText(iev.Message);
                        
                    } else {
                        if (f != null)
                        {
                            cglobal.mglobal.RaiseError(iev.Message);
                            Application.DoEvents();
                            if (f != null)
                            {
                                f.Close();
                            }
                        }
                    }
                    return;
                }
                catch (Zoom.Net.Bib1Exception bev)
                {
                    if (!b_batch) {
                        MessageBox.Show("Search Failed on Server: " + bev.Message);
                    } else {
                        internal_last_error = "Search Failed on Server: " + bev.Message;
                    }
                    if (b_batch == false)
                    {
                        if (f != null)
                        {
                            f.Close();
                        }
                    }
                    return;
                }
                catch (Zoom.Net.ConnectionTimeoutException cte)
                {
                    if (!b_batch) {
                        MessageBox.Show("Connection has timed out: \n" + cte.Message);
                    } else {
                        internal_last_error = "Connection has timed out: \n" + cte.Message;
                    }
                    if (b_batch == false)
                    {
                        if (f != null)
                        {
                            f.Close();
                        }
                    }
                    return;
                }
                catch (Zoom.Net.ConnectionUnavailableException cue)
                {
                    if (!b_batch) {
                        MessageBox.Show("Connection is currently unavailable: \n" + cue.Message);
                    } else {
                        internal_last_error = "Connection is currently unavailable: \n" + cue.Message;
                    }
                    if (b_batch == false)
                    {
                        if (f != null)
                        {
                            f.Close();
                        }
                    }
                    return;
                }
                catch (Zoom.Net.InitRejectedException iet)
                {
                    if (!b_batch) {
                        MessageBox.Show("Init Request Rejected: \n" + iet.Message);
                    } else {
                        internal_last_error = "Init Request Rejected: \n" + iet.Message;
                    }
                    if (b_batch == false)
                    {
                        if (f != null)
                        {
                            f.Close();
                        }
                    }
                    return;
                }
                catch (Zoom.Net.ZoomImplementationException zie)
                {
                    if (!b_batch) {
                        MessageBox.Show("Zoom Implementation exception: \n" + zie.Message);
                    } else {
                        internal_last_error = "Zoom Implementation exception: \n" + zie.Message;
                    }
                    if (b_batch == false)
                    {
                        if (f != null)
                        {
                            f.Close();
                        }
                    }
                    return;
                }
                catch {
                    try
                    {
                        if (b_batch)
                        {
                           
                            txtBatchResults.AppendText("Falling back to the Query fallback -- likely due to UTF8 errors.");
                             
                        } else {
                            if (f != null)
                            {
                                f.lbCaption.Text = "Falling back to the Query fallback -- likely due to UTF8 errors...Please wait.";
                                Application.DoEvents();
                            }  
                        }
                        con = NewConnection(false);
                        results = con.Search(fallbackquery);
                    }
                    catch
                    {
                        try {
                            if (b_batch)
                            {
                                txtBatchResults.AppendText("Falling back to the Query fallback: Re-establishing connection and searching again");
                            } else {
                                // In batch mode f was never shown, but its caption can still be
                                // set without error.
                                f.lbCaption.Text = "Falling back to the Query fallback: Re - establishing connection and searching again.  Please wait...";
                                Application.DoEvents();
                                
                            }
                            con = NewConnection(true);
                            con.Options["charset"] = "";
                            results = con.Search(query);
                        }
                        catch {
                            try
                            {
                                if (b_batch)
                                {
                                    txtBatchResults.AppendText("Falling back to the Query fallback: Re-establishing connection and searching again and using fallback");
                                }
                                else
                                {
                                    f.lbCaption.Text = "Falling back to the Query fallback: Re - establishing connection and searching again.  Please wait...";
                                    Application.DoEvents();
                                }
                                con = NewConnection(true);
                                con.Options["charset"] = "";
                                results = con.Search(fallbackquery);
                            }
                            catch {
                                // The empty catch keeps a failing Close from escaping after every
                                // retry has already failed.
                                try {
                                    f.Close();
                                } catch{}
                                return;
                            }

                        }
                    }
                }

                // The element set is put on the result set before any record is fetched, so every
                // fetch in the loop below asks for it.
                if (_DB.ElementSet.Length > 0)
                {
                    results.Options["elementSetName"] = _DB.ElementSet;
                }

                // limitby becomes the loop's exclusive end index, while uiMaxResults keeps the
                // total hit count. When the count is at or below the limit, limitby stays at the
                // count and the link's visibility is not changed.
                UInt32 limitby = Convert.ToUInt32(results.Count);
                UInt32 uiMaxResults = limitby;


                if (b_batch == false)
                {
                    // Outside batch mode only one page is read. The first page stops at the limit
                    // and shows the next link. A later page runs from start to start plus the
                    // limit, so with a limit of 5 and start 10, records 10 to 14 are read; it stops
                    // at the last hit and then hides the next link. Batch mode reads every hit.
                    if (limitby > limitrecords)
                    {
                        if (start > 0)
                        {
                            // With a limit of 5, start 10 and 12 hits, 15 is not below 12, so
                            // limitby stays 12. That equals the total, so the link is hidden.
                            if ((Convert.ToUInt32(start)) + limitrecords < limitby) limitby = (Convert.ToUInt32(start)) + limitrecords;
                            if (limitby >= uiMaxResults)
                            {
                                lnkGetNext.Visible = false;
                            }
                        }
                        else
                        {

                            limitby = limitrecords;
                            lnkGetNext.Visible = true;
                        }
                    
                    }

                }


                int jumpIndex = 0;
                string strRecord = "";


                // One MARC engine serves every record on this page, both for the UTF-8 test and
                // for breaking records into text.
                mengine60.mengine60 marc = cglobal.mglobal.CreateMARCEngine();
                


                // On later pages limitby is the end index, not a count. With 30 hits, start 10 and
                // a limit of 5, the label reads "30 records were located -- 15 were retrieved."
                if (uiMaxResults > limitrecords)
                {
                    lbResults.Text = uiMaxResults.ToString() + " records were located -- " + limitby.ToString() + " were retrieved.";
                }
                else
                {
                    lbResults.Text = uiMaxResults.ToString() + " records were located -- " + uiMaxResults.ToString() + " were retrieved.";
                }



                // A start past the result size returns before _record is rebuilt, so it stays
                // null, as set at the top of the method.
                if (start > Convert.ToInt64(results.Size))
                {
                    if (b_batch == false)
                    {
                        f.Close();
                    }
                    return;
                }

                // RetrievedIndex counts from 0 within this page, while x is the server's hit
                // index. Every branch below adds exactly one entry to _record or returns, so
                // _record[RetrievedIndex] always holds the current record.
                _record = new List<string>();
                int RetrievedIndex = -1;
                for (UInt32 x = Convert.ToUInt32(start); x < limitby; x++)
                {
                    RetrievedIndex += 1;

                  
                    if (b_batch == false)
                    {
                        f.lbCaption.Text = "Downloading Record " + x.ToString() + " of " + uiMaxResults.ToString();
                        Application.DoEvents();
                    }

                    // _stop ends the loop early. The records read so far stay in _record, and the
                    // jump update after the loop still runs.
                    if (_stop == true) { break; }

                    Zoom.Net.IRecord record = null;
                    try
                    {
                        // A failed fetch closes the status form
                        // and returns. _record then holds only the records read so far, and the
                        // jump update after the loop is skipped.
                        record = results[x];
                    }
                    catch
                    {
                        if (b_batch == false)
                        {
                            f.Close();
                        }
                        return;
                    }

                    byte[] data = record.Content;


                    bool issueString = false;
                    string currentRecord = "";
                    // Data the engine recognises as UTF-8 is decoded as UTF-8 for display. _record
                    // keeps the same bytes read as Windows-1252, one character per byte.
                    // issueString makes MarcBreak run in mode 2 later, whatever the diacritics
                    // setting.
                    if (marc.RecognizeUTF8(data) == 1)
                    {
                        currentRecord = System.Text.Encoding.UTF8.GetString(data);
                        _record.Add(System.Text.Encoding.GetEncoding(1252).GetString(data));
                        issueString = true;
                    }


                    else if ((_DB.Syntax.ToLower().IndexOf("marc") > -1) || (cglobal.mglobal.IsMARCString(System.Text.Encoding.GetEncoding(1252).GetString(data)) == true))
                    {
                        // When Unicode is checked, a MARC-8 record ("0") goes through MarcBreak
                        // mode 4 and then ReadMnemonicString mode 5. Any other code page goes
                        // through MarcBreak mode 1 and then ReadMnemonicString mode 2.
                        if (ckUnicode.Checked)
                        {
                            int currentPosition = 0;
                            string marcResult = "";

                            if (encoding == "0")
                            {
                                marcResult = marc.MarcBreak(System.Text.Encoding.GetEncoding(1252).GetString(data), 4, out currentPosition);
                                marcResult = marc.ReadMnemonicString(marcResult, out jumpIndex, 5);
                            }
                            else
                            {

        
                                int msgID = 0;
                                string strResult = "";
                                try
                                {
                                    strResult = marc.MarcBreak(System.Text.Encoding.GetEncoding(Convert.ToInt32(encoding)).GetString(data), 1, out msgID);
                                }
                                catch (Exception ex)
                                {
                                    // A record MarcBreak cannot handle ends the whole page. A
                                    // message is shown outside batch mode, and _record keeps only
                                    // the earlier records.
                                    if (b_batch == false)
                                    {
                                        MessageBox.Show("Error Processing returned record...stopping.\nException: \n" + ex.ToString());
                                    }
                                    return;
                                }
                                // Encodes the broken text in the chosen code page, converts those
                                // bytes to UTF-8, and decodes the UTF-8 bytes with the chosen code
                                // page again before mnemonic reading.
                                Byte[] currentBytes = System.Text.Encoding.GetEncoding(Convert.ToInt32(encoding)).GetBytes(strResult);
                                byte[] fromBytes = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding(Convert.ToInt32(encoding)), System.Text.Encoding.UTF8, currentBytes);
                                marcResult = System.Text.Encoding.GetEncoding(Convert.ToInt32(encoding)).GetString(fromBytes);
                                marcResult = marc.ReadMnemonicString(marcResult, out jumpIndex, 2);
                            }


                            // For MARC 21 family syntaxes, FixLDR is given leader position 9 and
                            // the value "a", the MARC 21 code for a Unicode-encoded record.
                            String formatString = _DB.Syntax.ToLower();
                            if (formatString == "marc21" || formatString == "usmarc" || formatString == "ukmarc")
                            {
                                marcResult = FixLDR(9, marcResult, "a");
                            }

                            // currentRecord gets the UTF-8 text, while _record gets its UTF-8
                            // bytes as Windows-1252 characters, the same storage form used in the
                            // UTF-8 branch above.
                            byte[] fromBytes1 = System.Text.Encoding.UTF8.GetBytes(marcResult);
                            currentRecord = System.Text.Encoding.UTF8.GetString(fromBytes1);

                            _record.Add(System.Text.Encoding.GetEncoding(1252).GetString(fromBytes1));
                            issueString = true;

                        }
                        else
                        {
                            // With Unicode off, the Windows-1252 text is both stored and
                            // displayed, and issueString stays false so the diacritics setting
                            // applies.
                            _record.Add(System.Text.Encoding.GetEncoding(1252).GetString(data));
                            currentRecord = _record[RetrievedIndex];
                        }
                    }
                    else
                    { //not a marc string   

                        // currentRecord ends up equal to a plain Windows-1252 decoding of the
                        // data. _record stores that text's UTF-8 bytes as single characters, so
                        // "é" is stored as "Ã©".
                        if (ckUnicode.Checked)
                        {
                            string currentStr = "";

                            currentStr = System.Text.Encoding.GetEncoding(1252).GetString(data);
                            Byte[] currentBytes = System.Text.Encoding.GetEncoding(1252).GetBytes(currentStr);
                            Byte[] fromBytes = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding(1252), System.Text.Encoding.UTF8, currentBytes);
                            currentRecord = System.Text.Encoding.UTF8.GetString(fromBytes);

                            _record.Add(System.Text.Encoding.GetEncoding(1252).GetString(fromBytes));
                            issueString = true;
                        }
                        else
                        {
                            _record.Add(System.Text.Encoding.GetEncoding(1252).GetString(data));
                            currentRecord = _record[RetrievedIndex];
                        }
                    }

                    // The MARC test runs again on the decoded currentRecord to choose between a
                    // MARC title and plain text in the list.
                    if (_DB.Syntax.ToLower().IndexOf("marc") > -1 || cglobal.mglobal.IsMARCString(currentRecord))
                    {
                        String rstr = "";
                        // An empty stored record adds no row at all in this branch, so the rows
                        // can number fewer than the entries in _record.
                        if (_record[RetrievedIndex].Length > 0)
                        {
              
                            try
                            {
                                // The diacritics setting (default "1") chooses MarcBreak mode 1
                                // when it is "1" and mode 2 otherwise. Records flagged by
                                // issueString always use mode 2.
                                string usediacritics = "1";
                                
                                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "diacritics", "1", ref usediacritics);
                                int currentposition = 0;
                                if (issueString)
                                {
                                    strRecord = marc.MarcBreak(currentRecord, 2, out currentposition); //no diacritic options for this set
                                } else  if (usediacritics == "1")
                                {
                                    strRecord = marc.MarcBreak(currentRecord, 1, out currentposition);
                                }
                                else
                                {
                                    strRecord = marc.MarcBreak(currentRecord, 2, out currentposition);
                                }

                                // rstr keeps the full broken record for the CZ/IZ test. When
                                // ExtractTitle returns an empty string, the row shows up to the
                                // first 255 characters of the stored record instead.
                                rstr = strRecord;
                                strRecord = ExtractTitle(strRecord, currentTitle);

                                if (strRecord == "")
                                {
                                    if (_record[RetrievedIndex].Length > 255)
                                    {
                                        strRecord = _record[RetrievedIndex].Substring(0, 255);
                                    }
                                    else
                                    {
                                        strRecord = _record[RetrievedIndex];
                                    }
                                }
                            
                                // The first column holds the row count before this row was added,
                                // so the first row reads "0". The second column holds the title. A
                                // third column, when the list has one, holds the database name or,
                                // for Alma, "CZ" (shown in red) if the record contains "$a(EXLCZ)"
                                // and "IZ" otherwise.
                                SlstResults.Items.Add((Convert.ToInt32(SlstResults.Items.Count)).ToString());
                                SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(strRecord);
                           
                                if (SlstResults.Columns.Count >= 3)
                                {
                                    if (!isAlma)
                                    {
                                        SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_DB.Name);
                                    } else {
                                        if (rstr.IndexOf("$a(EXLCZ)") > -1)
                                        {
                                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("CZ");
                                            SlstResults.Items[SlstResults.Items.Count - 1].BackColor = Color.Red;
                                        } else {
                                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("IZ");
                                        }
                                    }
                                }
                            }
                            catch {
                                // If breaking or titling throws, a row is still added from the
                                // stored record. It is truncated to 255 characters when strRecord
                                // is longer than 255, or a server message is shown when the record
                                // is empty. If the failure came before rstr was set, rstr is empty
                                // and an Alma row is marked IZ.
                                SlstResults.Items.Add((Convert.ToInt32(SlstResults.Items.Count)).ToString());
                                if (strRecord.Length > 255) {
                                    SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_record[RetrievedIndex].Substring(0,255));
                                } else if (_record[RetrievedIndex].Length == 0) {
                                    SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("No record provided for this format by the server.");
                                } else {
                                    SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_record[RetrievedIndex]);
                                }


                                if (SlstResults.Columns.Count >= 3)
                                {
                                    if (!isAlma)
                                    {
                                        SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_DB.Name);
                                    } else {
                                        if (rstr.IndexOf("$a(EXLCZ)") > -1)
                                        {
                                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("CZ");
                                            SlstResults.Items[SlstResults.Items.Count - 1].BackColor = Color.Red;
                                        } else {
                                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("IZ");
                                        }
                                    }
                                }
                            }

                        }

                    }
                    else
                    { //Content is not MARC data...so just add to the listview
                        // Records that are not MARC are listed as text. The third column always
                        // gets the database name, with no Alma test.
                        SlstResults.Items.Add((Convert.ToInt32(SlstResults.Items.Count)).ToString());
                        System.Text.RegularExpressions.Regex ritle = null;
                        String rt = "";

                        // For XML or MODS, the title regex takes capture group 2 of the first
                        // match, so "<title>Moby Dick</title>" gives "Moby Dick". With no match,
                        // the first 255 characters are shown.
                        if (_record[RetrievedIndex].IndexOf("<?xml") > -1 || _record[RetrievedIndex].IndexOf("<mods") > -1)
                        {   
                            ritle = new System.Text.RegularExpressions.Regex("(\\<*.:?title\\>)(.*)(\\<\\/*.:?title\\>)");
                            if (ritle.Match(_record[RetrievedIndex]).Length > 0)
                            {
                                rt = ritle.Matches(_record[RetrievedIndex])[0].Groups[2].Value;
                            }

                            if (rt != "") {
                                SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(rt);
                            } else {
                                SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_record[RetrievedIndex].Length > 255 ? _record[RetrievedIndex].Substring(0,255) : _record[RetrievedIndex]);
                            }

                        } else if (_record[RetrievedIndex].Length > 255) {
                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_record[RetrievedIndex].Substring(0,255));
                        } else if (_record[RetrievedIndex].Length == 0) {
                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("No record provided for this format by the server.");
                        } else {
                            
                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_record[RetrievedIndex]);
                        }

                        if (SlstResults.Columns.Count >= 3)
                        {
                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_DB.Name);
                        }
                    }
                }
                // When bUpdateJump is set, _jumpto moves on by one limit. A search from 0 with a
                // limit of 5 sets it to 5, the next page's start.
                if (bUpdateJump)
                {
                    _jumpto = start + Convert.ToInt32(limitrecords);
                }

                if (b_batch == false)
                {
                    f.Close();
                }
                // The connection is released after the page is read. Retries may have replaced
                // con, and the one disposed here is the last one used.
                con.Dispose(); 

            }

            catch (Zoom.Net.Bib1Exception bev)
            {
                
                if (!b_batch) {
                    MessageBox.Show("Search Failed on Server: " + bev.Message);
                }   else {
                    internal_last_error = "Search Failed on Server: " + bev.Message;
                }
                if (b_batch == false)
                {
                    f.Close();
                }
            }
            catch (Zoom.Net.ConnectionTimeoutException cte)
            {
                if (!b_batch)
                {
                    MessageBox.Show("Connection has timed out: \n" + cte.Message);
                } else {
                    internal_last_error = "Connection has timed out: \n" + cte.Message;
                }
                if (b_batch == false)
                {
                    f.Close();
                }
            }
            catch (Zoom.Net.ConnectionUnavailableException cue)
            {
                if (!b_batch)
                {
                    MessageBox.Show("Connection is currently unavailable: \n" + cue.Message);
                } else {

                    internal_last_error = "Connection is currently unavailable: \n" + cue.Message;
                }
                if (b_batch == false)
                {
                    f.Close();
                }
            }
            catch (Zoom.Net.InitRejectedException iet)
            {
                if (!b_batch) {
                    MessageBox.Show("Init Request Rejected: \n" + iet.Message);
                } else {
                    internal_last_error = "Init Request Rejected: \n" + iet.Message;
                }
                if (b_batch == false)
                {
                    f.Close();
                }
            }
            catch (Zoom.Net.InvalidQueryException iev)
            {
                if (!b_batch) {
                    MessageBox.Show("Invalid Query Exception: \n" + iev.Message);
                } else {
                    internal_last_error = "Invalid Query Exception: \n" + iev.Message;
                }
                if (b_batch == false)
                {
                    f.Close();
                }
            }
            catch (Zoom.Net.QueryException qe)
            {
                if (!b_batch) {
                    MessageBox.Show("Query Exception (likely an invalid query):\n " + qe.Message);
                } else {
                    internal_last_error = "Query Exception (likely an invalid query): " + qe.Message;
                }
                if (b_batch == false)
                {
                    f.Close();
                  
                }
            }
            catch (Zoom.Net.ZoomImplementationException zie)
            {
                if (!b_batch)
                {
                    MessageBox.Show("Zoom Implementation exception: \n" + zie.Message);
                } else {
                    internal_last_error = "Zoom Implementation exception: \n" + zie.Message;
                }
                if (b_batch == false)
                {
                    f.Close();
                }
            }
            catch (Exception ex)
            {
                if (!b_batch) {
                    MessageBox.Show("Exception Message: \n" + ex.Message);
                } else {
                    internal_last_error = "Exception Message: \n" + ex.Message;
                }
                if (b_batch == false)
                {
                    f.Close();
                }
            }

        }

        /// <summary>
        /// Strips every double quote from both ends and adds a single pair, so "\"\"abc\"" becomes
        /// "\"abc\"". Quotes inside the text are kept, so a"b becomes "a"b".
        /// </summary>
        private string QuoteString(string s)
        {
            s = s.Trim("\"".ToCharArray());
            s = "\"" + s + "\"";
            return s;
        }

        /// <summary>
        /// Calls the three-argument overload with 1, null and false.
        /// </summary>
        private void SRUSingleSearch()
        {
            SRUSingleSearch(1, null, false);
        }
    }
}
