/*
 * Harvests records from an OAI-PMH endpoint and turns them into one MARC file, or saves each
 * response page as raw XML. HarvestResource sends a first request, writes the response to a temp
 * file, runs it through the MARC engine's crosswalk and MARCXML-to-MARC steps, and appends the
 * result to an accumulating file. A GetRecord call sends a single request, while a ListRecords
 * call is resumed from a given token or started fresh with the filters. It then follows resumption
 * tokens page by page, resending a failed request up to three times, and finally post-processes
 * the accumulated file and returns its path. TotalRecords, TotalTokens and LastToken are updated
 * as pages arrive, and notices go out through OnMessage and OnPrivateMessage.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;

namespace MarcEdit
{
    class clsOAIHarvest
    {
        private ArrayList gQueries = new ArrayList();
        private bool pIsAlive;
        private int screen_modifier;
        /// <summary>
        /// Mirrors TotalRecords after each page; set to 0 at the start of every HarvestResource
        /// call.
        /// </summary>
        private int pRecs;
        /// <summary>
        /// Holds the last retry notice passed to OnPrivateMessage.
        /// </summary>
        private string pError = "";
        private string plocalpath = "";
        private string last_error = "";
        /// <summary>
        /// Reset to false at the start of each harvest and checked after every follow-up page
        /// request; when true, the temp files are deleted and null is returned.
        /// </summary>
        private bool pCancel;
        private string plast_token = "";
        private int pint_total_records;
        /// <summary>
        /// Counts resumption tokens followed; in raw mode it also numbers the saved page files.
        /// </summary>
        private int pint_total_tokens;

        public clsOAIHarvest() { }

        /// <summary>
        /// Raised for user-facing outcomes: empty responses, OAI errors, processing failures, copy
        /// failures and cancellation. It is invoked without a subscriber check, so a handler must
        /// be attached before HarvestResource runs.
        /// </summary>
        public event MessageHandler OnMessage;
        public delegate void MessageHandler(string msg);
        /// <summary>
        /// Raised with each retry notice before the pause that precedes a resend; like OnMessage it
        /// needs a handler once a retry happens.
        /// </summary>
        public event PrivateErrorHandler OnPrivateMessage;
        public delegate void PrivateErrorHandler(string msg);

        private static bool benabled = true;

        public string LastError
        {
            get { return last_error; }
            set { last_error = value; }
        }

        /// <summary>
        /// Grows by each page's record count and is never cleared inside HarvestResource, so totals
        /// carry over between calls unless the caller resets them here.
        /// </summary>
        public int TotalRecords
        {
            get { return pint_total_records; }
            set { pint_total_records = value; }
        }

        public int TotalTokens
        {
            get { return pint_total_tokens; }
            set { pint_total_tokens = value; }
        }

        /// <summary>
        /// Unescaped copy of the most recent resumption token, set just before that token is
        /// requested.
        /// </summary>
        public string LastToken
        {
            get { return plast_token; }
            set { plast_token = value; }
        }


        /// <summary>
        /// Reads baseURL (without it "" is returned), prefix, set, from, until, engine, timeout,
        /// getRecord, resumptionToken, crosswalk, israw and doTranslate from args. Returns the
        /// final MARC file's path, null when the harvest fails, is cancelled or gets nothing back,
        /// and "" when the final conversion throws. In raw mode it still returns aFiles[3], which
        /// nothing writes to in that mode.
        /// </summary>
        public string HarvestResource(Hashtable args)
        {
            // Missing filters become empty strings so the casts and the ListRecords call below
            // never see null.
            if (args["set"] == null) { args["set"] = ""; }
            if (args["from"] == null) { args["from"] = ""; }
            if (args["until"] == null) { args["until"] = ""; }
            if (args["engine"] == null) { args["engine"] = ""; }
            System.IO.StreamWriter oStream=null;
            pRecs = 0;
            pCancel = false;

            if (args["baseURL"] != null)
            {
                string rdf = "";
                // Slots: 0 raw response page, 1 crosswalk output, 2 MARC for one page, 3
                // accumulated MARC for all pages, 4 final conversion output, which is filled in
                // only at the end.
                string[] aFiles = new string[5];
                aFiles[0] = cglobal.mglobal.GenerateTempFile();
                aFiles[1] = cglobal.mglobal.GenerateTempFile();
                aFiles[2] = cglobal.mglobal.GenerateTempFile();
                aFiles[3] = cglobal.mglobal.GenerateTempFile();
                // UTF-8 without a byte-order mark, used for the raw page files.
                UTF8Encoding UTF8 = new UTF8Encoding(false);
                if (args["prefix"] == null) { args["prefix"] = "dublin core"; }
                // Maps the friendly names to OAI metadataPrefix values and sends any other string
                // as-is: "marc21xml" becomes "marc21", while "oai_dc" passes through unchanged.
                switch((string) args["prefix"]) 
                {
                    case "dublin core":
                        rdf = "oai_dc";
                        break;
                    case "oai marc":
                        rdf = "oai_marc";
                        break;
                    case "mods":
                        rdf = "mods";
                        break;
                    case "marc21xml":
                        rdf = "marc21";
                        break;
                    default:
                        rdf = (string)args["prefix"];
                        break;
                }
                int pTotal = 0;

                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/items_processed", "0 items were processed");
                mengine60.mengine60 MarcEngine = cglobal.mglobal.CreateMARCEngine();


                // "1" and "2" pick an XSLT engine; any other value, including the empty default,
                // leaves the engine's own setting.
                switch ((string)args["engine"])
                {
                    case "1":
                        MarcEngine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.System_XML;
                        break;
                    case "2":
                        MarcEngine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.MSXML3;
                        break;
                }
                oStream = new System.IO.StreamWriter(aFiles[0], false, UTF8);
                oai2.ListMetadataFormats ListFormats = new oai2.ListMetadataFormats();
                oai2.OAI proxy = new oai2.OAI((string)args["baseURL"]);
                oai2.ListRecord recs = null;
                oai2.Record RecordX = new oai2.Record();

                // The timeout is given in seconds; an absent, empty or non-numeric value falls
                // back to "100".
                if (args["timeout"] == null) { args["timeout"] = "100"; }
                if (args["timeout"] != null)
                {
                    if (cglobal.mglobal.IsNumeric((string)args["timeout"], "")== false)
                    {
                        args["timeout"] = "100";
                    }
                    else if (((string)args["timeout"]).Length == 0)
                    {
                        args["timeout"] = "100"; 
                    }
                }
                // Seconds become milliseconds by appending three zeros to the text, so "100" gives
                // 100000.
                proxy.Timeout = Convert.ToInt32(((string)args["timeout"]) + "000");
                
                // A single GetRecord takes precedence over a resumption token, which takes
                // precedence over a fresh ListRecords with the filters. GetRecord leaves recs
                // null, so the paging loop below is skipped.
                if (args["getRecord"] != null)
                {
                    recs = null;
                    RecordX = proxy.GetRecord((string)args["getRecord"], rdf);
                }
                else if (args["resumptionToken"] != null)
                {
                    oai2.ResumptionToken oToken = new oai2.ResumptionToken();
                    oToken.resumptionToken = (string)args["resumptionToken"];
                    recs = proxy.ListRecords(oToken);
                }
                else
                {
                    recs = proxy.ListRecords(rdf, (string)args["set"], (string)args["from"], (string)args["until"]);
                }

                // An absent or blank response body ends the call with null before any page is
                // processed.
                if (proxy.RawXML == null)
                {
                    OnMessage("No records were returned from " + (string) args["baseURL"]);
                    return null;
                }
                if (proxy.RawXML.Trim().Length == 0)
                {
                    OnMessage("No records were returned from " + (string) args["baseURL"]);
                    return null;
                }

                // An OAI error reported in the response also ends the call with null.
                if (proxy.error.errorName != null)
                {
                    OnMessage("Error generated by the OAI request.\nError Name: " + proxy.error.errorName + "\nError Description (if available): " + proxy.error.errorDescription);
                    return null;
                }
                
                // A GetRecord result counts as one record; a list page adds its own count.
                if (recs != null)
                {
                    TotalRecords = TotalRecords + recs.count();
                }
                else if (RecordX != null)
                {
                    TotalRecords = TotalRecords + 1;
                }
                pRecs = TotalRecords;
                oStream.WriteLine(proxy.RawXML);
                oStream.Close();

                string strOutput = aFiles[1];
                // In converting mode crosswalk names the stylesheet for the first XML step; in raw
                // mode it is the output path prefix.
                string file = (string)args["crosswalk"];
                string stylesheet = "";
                // When the stored MARCXML stylesheet path is missing, MARC21slim2Mnemonic.xsl is
                // looked for first in the XSLT folder and then in the user data xslt folder. If
                // found it is saved as the setting, and the setting is read back below.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref stylesheet);
                if (!File.Exists(stylesheet))
                {
                    if (File.Exists(cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl"))
                    {
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl");
                    }
                    else if (File.Exists(cglobal.mglobal.UserDataPath() + "xslt" + Path.DirectorySeparatorChar + "MARC21slim2Mnemonic.xsl"))
                    {
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.UserDataPath() + "xslt" + Path.DirectorySeparatorChar + "MARC21slim2Mnemonic.xsl");
                    }
                }
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref stylesheet);

                string use_sax = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marcxml_sax", "1", ref use_sax);
                // marcxml_sax defaults to "1"; when it is "1" or no stylesheet file exists, null
                // is passed in place of the stylesheet path.
                if (use_sax == "1" || !File.Exists(stylesheet))
                { stylesheet = null; }

                // For each page, aFiles[0] goes through the crosswalk into aFiles[1], then MARCXML
                // to MARC into aFiles[2], which is appended to aFiles[3]. A negative return or a
                // non-zero pTotal from either step counts as failure, and the whole call returns
                // null.
                if (args["israw"] == null)
                {
                    if (MarcEngine.ReadXMLtoXML(ref aFiles[0], ref aFiles[1], ref file, out pTotal, null) < 0)
                    {
                        OnMessage("An Error has occurred while attempting to process the following file: " + aFiles[0] + ".  Process will stop.");
                        return null;
                    }
                    else
                    {
                        if (pTotal != 0)
                        {
                            OnMessage("An Error has occurred while attempting to process the following file: " + aFiles[0] + ".  Process will stop.");
                            return null;
                        }
                        else
                        {
                            // pTotal is reused to take the second step's result.
                            if (MarcEngine.ReadMARCXMLtoMARC(ref aFiles[1], ref aFiles[2], ref stylesheet, out pTotal) >= 0)
                            {
                                if (pTotal != 0)
                                {
                                    OnMessage("An Error has occurred while attempting to process the following file: " + aFiles[1] + ".  Process will stop.");

                                    return null;
                                }
                                else
                                {
                                    // aFiles[3] grows by one page each time, so it collects the
                                    // whole harvest.
                                    AppendFile(aFiles[2], aFiles[3]);
                                }
                            }
                            else
                            {
                                OnMessage("An Error has occurred while attempting to process the following file: " + aFiles[1] + ".  Process will stop.");
                                return null;
                            }
                        }
                    }
                }
                else
                {
                    // Raw XML File Save
                    // Create the File and increment the token.
                    // we should thus be able to call the files back.
                    try
                    {
                        // In raw mode crosswalk is used as a path prefix: prefix "C:\out\h" with
                        // TotalTokens 0 gives "C:\out\h0.xml". File.Copy does not overwrite, and
                        // a copy failure is reported.
                        System.IO.File.Copy(aFiles[0], (string)args["crosswalk"] + TotalTokens.ToString() + ".xml");
                    }
                    catch (Exception e)
                    {
                        // A failed copy, such as a target file that already exists, is reported
                        // but does not stop the harvest.
                        OnMessage("OAI Processing Error -- this error will likely impact the ability to save.\nError information: " + e.ToString());
                    }
                }


                if (recs != null)
                {
                    int rec_count = recs.count();
                }




#region ClassicProcessing
                // Lets the UI thread handle pending messages before the blocking paging loop.
                Application.DoEvents();

                // retryCount is shared by all failure kinds and reset to 0 only when a request
                // returns a page. stop_harvest lets the inner retry loop end the outer paging
                // loop.
                int retryCount = 0;
                bool stop_harvest = false;
                if (recs != null)
                {
                    // Follows resumption tokens until one is missing or blank.
                    while (recs.token.resumptionToken != null)
                    {
                        if (recs.token.resumptionToken.ToString().Trim().Length == 0)
                        {
                            break;
                        }
                        string t = recs.token.resumptionToken;

                        // The counter rises before the page is fetched, so in raw mode the first
                        // follow-up page gets suffix 1 when the first page used 0.
                        TotalTokens = TotalTokens + 1;
                        if (recs.token.resumptionToken != null)
                        {
                            if (recs.token.resumptionToken.Length > 0)
                            {
                                // Only the stored copy is unescaped; the request below sends the
                                // token as received.
                                LastToken = cglobal.mglobal.UnEscapeString(recs.token.resumptionToken);
                            }
                        }
                        // Keeps the page whose token is being requested; the request below
                        // overwrites recs, and each retry restores it from here to resend the same
                        // token.
                        oai2.ListRecord destination_record = recs;
                        // Retry loop: continue resends the request, and the break after the try
                        // ends it once a page has been handled.
                        while (true)
                        {
                        // Retry counter code 
                        try
                        {
                            // Opened without append, so aFiles[0] holds only the page being
                            // fetched.
                            oStream = new System.IO.StreamWriter(aFiles[0], false, UTF8);
                            // A fresh proxy is created for each request; its RawXML and error
                            // below describe only this response.
                            proxy = new oai2.OAI((string)args["baseURL"]);
                            recs = proxy.ListRecords(recs.token);
                            if (pCancel == false)
                            {
                                if (recs != null)
                                {
                                    // A page arrived, so the retry count starts over.
                                    retryCount = 0;
                                    TotalRecords = TotalRecords + recs.count();
                                    pRecs = TotalRecords;
                                    if (recs.count() > 0)
                                    {
                                        // A page that reports records but has an absent or empty
                                        // body ends the harvest, keeping what was already
                                        // appended.
                                        if (proxy.RawXML != null)
                                        {
                                            if (proxy.RawXML.Length > 0)
                                            {
                                                oStream.WriteLine(proxy.RawXML);
                                                oStream.Close();
                                                if (args["israw"] == null)
                                                {
                                                    if (MarcEngine.ReadXMLtoXML(ref aFiles[0], ref aFiles[1], ref file, out pTotal, null) < 0)
                                                    {
                                                        OnMessage("An Error has occurred while attempting to process the following file: " + aFiles[0] + ".  Process will stop.");
                                                        return null;
                                                    }
                                                    else
                                                    {
                                                        if (pTotal != 0)
                                                        {
                                                            OnMessage("An Error has occurred while attempting to process the following file: " + aFiles[0] + ".  Process will stop.");
                                                            return null;
                                                        }
                                                        else
                                                        {
                                                            if (MarcEngine.ReadMARCXMLtoMARC(ref aFiles[1], ref aFiles[2], ref stylesheet, out pTotal) >= 0)
                                                            {
                                                                if (pTotal != 0)
                                                                {
                                                                    OnMessage("An Error has occurred while attempting to process the following file: " + aFiles[1] + ".  Process will stop.");
                                                                    return null;
                                                                }
                                                                else
                                                                {
                                                                    AppendFile(aFiles[2], aFiles[3]);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                OnMessage("An Error has occurred while attempting to process the following file: " + aFiles[1] + ".  Process will stop.");
                                                                return null;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Raw XML File Save
                                                    // Create the File and increment the token.
                                                    // we should thus be able to call the files back.
                                                    try
                                                    {
                                                        // Uses the same naming as the first page;
                                                        // TotalTokens was raised before this request, so
                                                        // each follow-up page gets the next number.
                                                        System.IO.File.Copy(aFiles[0], (string)args["crosswalk"] + TotalTokens.ToString() + ".xml");
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        OnMessage("OAI Processing Error -- this error will likely impact the ability to save.\nError information: " + e.ToString());
                                                    }

                                                }



                                                int rec_count = recs.count();

                                                // The last page carries no token or a blank one;
                                                // stopping here skips the outer loop's token check.
                                                if (recs.token.resumptionToken == null || recs.token.resumptionToken.ToString().Trim().Length == 0)
                                                {
                                                    stop_harvest = true;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                oStream.Close();
                                                stop_harvest = true;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            oStream.Close();
                                            stop_harvest = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // With zero records, LastError says whether a token was
                                        // still present, and the harvest stops but keeps the pages
                                        // already appended.
                                        if (recs.token.resumptionToken != null)
                                        {
                                            LastError = "ResumptionTokens still present, though no record data is present.  Stopping the harvest to prevent an infinite harvesting loop.";
                                            // Presumably another of two things
                                            // either, the source isn't sending back records
                                            // thus we should probably bail (otherwise we get into cycles
                                            // where we're just hammering the source acquiring resumptionTokens
                                            // or it's not closing off the token chain.
                                            // Either way, we should probably stop.
                                        }
                                        else
                                            LastError = "Harvesting has been interrupted.  No data was returned by the server.  Stopping the harvest to prevent an infinite harvesting loop.";
                                        oStream.Close();
                                        stop_harvest = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    // A null response is resent up to three times, 3 seconds
                                    // apart, while the requested page still has a token object.
                                    // retryCount 1 to 3 resend, and the fourth failure fails "< 4"
                                    // and stops the harvest, keeping what was harvested.
                                    oStream.Close();
                                    retryCount += 1;
                                    if (destination_record.token != null && retryCount < 4)
                                    {
                                        // The three branches differ only in the number shown in
                                        // the notice.
                                        if (retryCount == 1)
                                        {
                                            pError = "OAI Error: resending request(1)";
                                            OnPrivateMessage(pError);
                                            System.Threading.Thread.Sleep(3000);
                                        }
                                        else if (retryCount == 2)
                                        {
                                            pError = "OAI Error: resending request(2)";
                                            OnPrivateMessage(pError);
                                            System.Threading.Thread.Sleep(3000);
                                        }
                                        else if (retryCount == 3)
                                        {
                                            pError = "OAI Error: resending request(3)";
                                            OnPrivateMessage(pError);
                                            System.Threading.Thread.Sleep(3000);
                                        }
                                        // recs was null; restoring it gives the resend the same
                                        // token.
                                        recs = destination_record;

                                        continue;
                                    }
                                    else
                                    {
                                        // Once the retries run out, the OAI error name, when
                                        // present, goes to LastError and the pages already
                                        // appended still reach the final step.
                                        if (proxy.error.errorName != null)
                                        {
                                            LastError = "Generated OAI Error: " + proxy.error.errorName + "\n";
                                        }
                                        stop_harvest = true;
                                        break;
                                    }
                                }
                            }

                            if (pCancel == true)
                            {
                                // Deletes slots 0 to 3, including the accumulated output; slot 4
                                // is still unset at this point.
                                for (int i = 0; i < aFiles.Length - 1; i++)
                                {
                                    try
                                    {
                                        if (File.Exists(aFiles[i]))
                                        {
                                            File.Delete(aFiles[i]);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                OnMessage("Harvest Cancelled");
                                return null;
                            }
                        }
                        catch (System.TimeoutException)
                        {
                            // Timeouts get the same three resends 3 seconds apart, but once those
                            // run out the whole call returns null and the pages already appended
                            // are not returned.
                            oStream.Close();
                            retryCount += 1;
                            if (destination_record.token != null && retryCount < 4)
                            {
                                if (retryCount == 1)
                                {
                                    pError = "Connection Error: resending request(1)";
                                    OnPrivateMessage(pError);
                                    System.Threading.Thread.Sleep(3000);
                                }
                                else if (retryCount == 2)
                                {
                                    pError = "Connection Error: resending request(2)";
                                    OnPrivateMessage(pError);
                                    System.Threading.Thread.Sleep(3000);
                                }
                                else if (retryCount == 3)
                                {
                                    pError = "Connection Error: resending request(3)";
                                    OnPrivateMessage(pError);
                                    System.Threading.Thread.Sleep(3000);
                                }
                                recs = destination_record;
                                continue;
                            }
                            else
                            {
                                pIsAlive = false;
                                if (proxy.error.errorName != null)
                                {
                                    LastError = "Generated OAI Error (1): " + proxy.error.errorName;
                                }
                                return null;
                            }
                        }
                        catch (System.Net.WebException we)
                        {
                            // Default pause before resending after a network error.
                            int waitTime = 3000;
                            oStream.Close();

                            #region WaitComputation

                            // For an HTTP 503 with a numeric Retry-After header the pause follows
                            // the server, so "120" gives 120000 ms. A non-numeric value, such as
                            // an HTTP date, keeps 3000.
                            if (we.Status == System.Net.WebExceptionStatus.ProtocolError)
                            {
                                System.Net.HttpWebResponse response = we.Response as System.Net.HttpWebResponse;

                                if (response != null && response.StatusCode == System.Net.HttpStatusCode.ServiceUnavailable)
                                {
                                    String retryAfter = response.Headers["Retry-After"];
                                    if (retryAfter != null)
                                    {
                                        if (cglobal.mglobal.IsNumeric(retryAfter, "") == true)
                                        {
                                            waitTime = Convert.ToInt32(retryAfter) * 1000;
                                        }
                                    }
                                }
                            }

                            #endregion

                            // Uses the same three-resend limit as timeouts. When the resends run
                            // out the call returns null, and LastError gets the exception text
                            // only if the proxy reported an OAI error.
                            retryCount += 1;
                            if (destination_record.token != null && retryCount < 4)
                            {
                                if (retryCount == 1)
                                {
                                    pError = "Connection Error: resending request(1)";
                                    OnPrivateMessage(pError);
                                    System.Threading.Thread.Sleep(waitTime);
                                }
                                else if (retryCount == 2)
                                {
                                    pError = "Connection Error: resending request(2)";
                                    OnPrivateMessage(pError);
                                    System.Threading.Thread.Sleep(waitTime);
                                }
                                else if (retryCount == 3)
                                {
                                    pError = "Connection Error: resending request(3)";
                                    OnPrivateMessage(pError);
                                    System.Threading.Thread.Sleep(waitTime);
                                }
                                recs = destination_record;
                                continue;
                            }
                            else
                            {
                                if (proxy.error.errorName != null)
                                {
                                    LastError = "Generated OAI Error (1): " + proxy.error.errorName + "\n" + we.ToString();
                                }
                                return null;
                            }


                        }
                        catch (Exception err)
                        {
                            // Any other exception stops paging without a retry. Its text is
                            // appended to LastError after any OAI error name, and the pages
                            // already appended still go through the final step.
                            oStream.Close();
                            retryCount += 1;
                            if (proxy.error.errorName != null)
                            {
                                LastError = "Generated OAI Error (2): " + proxy.error.errorName;
                            }
                            LastError = LastError + "Inner Error: " + err.ToString();
                            stop_harvest = true;
                            break;
                        }
                        // Reached after a page was handled without stopping; it leaves the retry
                        // loop so the outer loop follows the new token.
                        break;
                    }
                        if (stop_harvest)
                        {
                            break;
                        }
                    }
                }
#endregion


                // Any exception in this final step leads to the "" return at the end.
                try
                {
                    if (args["israw"] == null)
                    {
                        // With doTranslate, aFiles[3] goes through CharacterConversion into
                        // aFiles[4] and ReadMarc writes back to aFiles[3]. Otherwise ReadMarc
                        // writes aFiles[4] and slot 3 is pointed at it, so either way slot 3 names
                        // the result.
                        if (args["doTranslate"] != null)
                        {
                            aFiles[4] = cglobal.mglobal.GenerateTempFile();
                            MarcEngine.CharacterConversion(aFiles[3], aFiles[4], 1);
                            MarcEngine.ReadMarc(ref aFiles[4], ref aFiles[3], out pTotal);
                        }
                        else
                        {
                            aFiles[4] = cglobal.mglobal.GenerateTempFile();
                            MarcEngine.ReadMarc(ref aFiles[3], ref aFiles[4], out pTotal);
                            aFiles[3] = aFiles[4];
                        }
                    }

                    // The range stops before slot 4 and skips slot 3, which holds the path
                    // returned.
                    for (int i = 0; i < aFiles.Length - 1; i++)
                    {
                        try
                        {
                            if (i != 3)
                            {
                                if (File.Exists(aFiles[i]))
                                {
                                    File.Delete(aFiles[i]);
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    return aFiles[3];

                }
                catch (Exception)
                {
                }


            }
            return "";
        }




        /// <summary>
        /// Reads the whole source into memory and appends it to sDest, creating sDest when absent.
        /// No byte-order mark is written, so the appended pieces join into one continuous UTF-8
        /// file.
        /// </summary>
        public void AppendFile(string sSource, string sDest)
        {
            //Append file is used to store the temporary file to the master
            //output file.
            UTF8Encoding UTF8 = new UTF8Encoding(false);
            StreamReader oSR = new StreamReader(sSource, UTF8);
            StreamWriter oSW = new StreamWriter(sDest, true, UTF8);
            oSW.Write(oSR.ReadToEnd());
            oSR.Close();
            oSW.Close();
        }

    }
}
