/*
 * Harvests records from an OAI-PMH endpoint and follows resumption tokens page by page. Each page
 * is either turned into MARC, through a crosswalk stylesheet and then a MARCXML-to-MARC pass, or,
 * in raw mode, saved as XML into a folder. HarvestResource drives the whole run: it reads options
 * from a Hashtable, writes defaults back into that same table, rewrites one temp file with each
 * response, converts it, and appends the result to a growing MARC temp file through AppendFile.
 * Counters (TotalRecords, TotalTokens, LastToken) and LastError stay on the instance between
 * calls, and progress or failure text goes out through the OnMessage and OnPrivateMessage events.
 * The method returns the finished MARC file's path, an empty string in raw mode or when no base
 * URL is given, and null when the first request yields nothing or an error, when a conversion
 * fails, when connection retries run out, or on cancel.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Collections;
using System.IO;

namespace MarcEdit
{
    /// <summary>
    /// HarvestResource resets only pRecs and pCancel at the start of a call, so one instance can
    /// run successive harvests whose totals keep adding up.
    /// </summary>
    class clsOAIHarvest
    {
        System.Collections.ArrayList
            gQueries = new System.Collections.ArrayList();
        /// <summary>
        /// Set to false when a follow-up page keeps timing out and no retry is left.
        /// </summary>
        bool
            pIsAlive;
        int
            screen_modifier;
        /// <summary>
        /// Reset to 0 at the start of each call and then set from TotalRecords after each page, so
        /// it carries the cumulative total rather than this call's count.
        /// </summary>
        int
            pRecs;
        /// <summary>
        /// Cleared at the start of each harvest and checked after every follow-up page request;
        /// when it is true, the temp files are deleted and the call returns null.
        /// </summary>
        private bool
            pCancel = false;
        /// <summary>
        /// Holds the latest retry notice, which is also raised through OnPrivateMessage.
        /// </summary>
        private string
            pError = "";
        private string
            plocalpath = "";
        /// <summary>
        /// Set by the paging loop when it stops early; those paths raise no OnMessage, so a caller
        /// reads LastError to learn why a harvest ended short.
        /// </summary>
        private string
            last_error = "";

        /// <summary>
        /// Added to for every page and never reset by HarvestResource, so it keeps counting across
        /// calls until a caller writes TotalRecords.
        /// </summary>
        private int
            pint_total_records;
        /// <summary>
        /// Counts the resumption tokens followed; in raw mode it also numbers the saved page files,
        /// so a fresh instance saves its first page with 0.
        /// </summary>
        private int
            pint_total_tokens;
        /// <summary>
        /// Unescaped form of the most recent non-empty resumption token.
        /// </summary>
        private string
            plast_token = "";

        /// <summary>
        /// Raised with the retry notices sent while a follow-up page is requested again.
        /// </summary>
        public delegate void
            PrivateErrorHandler(string msg);
        public event
            PrivateErrorHandler OnPrivateMessage;
        /// <summary>
        /// Raised with user-facing text: no records returned, OAI errors, conversion failures, save
        /// errors and cancellation.
        /// </summary>
        public delegate void
            MessageHandler(string msg);
        public event
            MessageHandler OnMessage;

        public clsOAIHarvest()
        {

        }

        /// <summary>
        /// Sent as the User-Agent when args has no "useragent" entry or only an empty one.
        /// </summary>
        const string DEFAULT_USER_AGENT = "MarcEdit 7 (OAI Harvester)";

        public string LastError
        {
            get { return last_error; }
            set { last_error = value; }
        }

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
        public string LastToken
        {
            get { return plast_token; }
            set { plast_token = value; }
        }

        private static bool benabled = true;

        /// <summary>
        /// Keys read from args are baseURL, prefix, set, from, until, engine, proxy, timeout,
        /// useragent, getRecord, resumptionToken, crosswalk, israw and doTranslate; israw and
        /// doTranslate count only by being present. Missing optional keys are written back into the
        /// caller's table with their defaults, so the call changes that table. The first request is
        /// a GetRecord if getRecord is given, else a resume from resumptionToken, else a
        /// ListRecords query built from prefix, set and the date range.
        /// </summary>
        public string HarvestResource(Hashtable args)
        {
            // Empty-string defaults mean the later casts and the ListRecords call receive empty
            // strings rather than null.
            if (args["set"] == null)
            {
                args["set"] = "";
            }
            if (args["from"] == null)
            {
                args["from"] = "";
            }
            if (args["until"] == null)
            {
                args["until"] = "";
            }
            if (args["engine"] == null)
            {
                args["engine"] = "";
            }
            if (args["proxy"] == null)
            {
                args["proxy"] = "";
            }

            // Only a proxy value of exactly "1" tells the OAI client to use the system proxy; any
            // other value, empty included, does not.
            bool bsystemproxy = false;
            if ((args["proxy"] as string) == "1")
            {
                bsystemproxy = true;
            }

            StreamWriter TempFile = null;
            pRecs = 0;
            pCancel = false;
            // Without a base URL no request is made, and control falls through to the empty-string
            // return at the end.
            if (args["baseURL"] != null)
            {
                string meta = "";
                // Only four temp files are created here; temp[4] is created at the end, when the
                // accumulated MARC is post-processed.
                string[] temp = new string[5];
                //temp[0] -- Created from harvest
                //temp[1] -- Created from crosswalk
                //temp[2] -- Crosswalk MARCXML file created
                //temp[3] -- Original Harvest file (converted to mrc)
                //temp[4] -- Located after the character set conversion

                temp[0] = cglobal.mglobal.GenerateTempFile("");
                temp[1] = cglobal.mglobal.GenerateTempFile("");
                temp[2] = cglobal.mglobal.GenerateTempFile("");
                temp[3] = cglobal.mglobal.GenerateTempFile("");

                // UTF-8 without a byte-order mark, so nothing is written ahead of the server's XML
                // text in temp[0].
                UTF8Encoding encFormat = new UTF8Encoding(false);

                // Friendly names map to OAI metadataPrefix values and any other string is sent as
                // the prefix unchanged: "marc21xml" becomes "marc21", while "oai_dc" stays
                // "oai_dc".
                if (args["prefix"] == null)
                {
                    args["prefix"] = "dublin core";
                }
                switch ((string)args["prefix"])
                {
                    case "dublin core":
                        meta = "oai_dc";
                        break;
                    case "oai marc":
                        meta = "oai_marc";
                        break;
                    case "mods":
                        meta = "mods";
                        break;
                    case "marc21xml":
                        meta = "marc21";
                        break;
                    default:
                        meta = (string)args["prefix"];
                        break;
                }

                // Receives each parser step's error flag; the checks below treat 0 as success.
                int errCheck = 0;
                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/items_processed", "0 items were processed");
                // One parser instance is reused for every page and for the final pass over the
                // MARC file.
                mengine60.mengine60
                    parser = cglobal.mglobal.CreateMARCEngine();

                // Engine "1" selects MSXML and "2" selects Saxon; an empty or other value leaves
                // the parser's default engine in place.
                switch ((string)args["engine"])
                {
                    case "1":
                        parser.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.MSXML;
                        break;
                    case "2":
                        parser.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.SAXON;
                        break;
                }

                // The first page's XML goes to temp[0], and every later page overwrites that same
                // file before it is converted.
                TempFile = new StreamWriter(temp[0], false, encFormat);

                oai2.ListMetadataFormats mformats = new oai2.ListMetadataFormats();

                oai2.OAI ohttp = new oai2.OAI((string)args["baseURL"], bsystemproxy);

                oai2.ListRecord ListRecs = null;
                oai2.Record Rec = new oai2.Record();

                // Timeout is given in seconds: a missing, empty or non-numeric value becomes
                // "150", and "000" is appended to the string to form milliseconds, so "150"
                // becomes 150000.
                if (args["timeout"] != null)
                {
                    if (!cglobal.mglobal.IsNumeric((string)args["timeout"], ""))
                    {
                        args["timeout"] = "150";
                    }
                    else
                    {
                        if (((string)args["timeout"]).Length == 0)
                        {
                            args["timeout"] = "150";
                        }
                    }
                }
                else
                {
                    args.Add("timeout", "150");
                }

                if (args["useragent"] != null)
                {
                    if (((string)args["useragent"]).Length == 0)
                    {
                        args["useragent"] = DEFAULT_USER_AGENT;
                    }
                }
                else
                {
                    args.Add("useragent", DEFAULT_USER_AGENT);
                }

                ohttp.Timeout = Convert.ToInt32((string)args["timeout"] + "000");
                ohttp.UserAgent = (string)args["useragent"];

                // GetRecord fetches a single identifier and leaves ListRecs null, so the paging
                // loop below is skipped. A resumptionToken argument resumes an earlier list and
                // ignores prefix, set and dates.
                if (args["getRecord"] != null)
                {
                    ListRecs = null;
                    Rec = ohttp.GetRecord((string)args["getRecord"], meta);
                }
                else
                {
                    if (args["resumptionToken"] != null)
                    {
                        oai2.ResumptionToken token = new oai2.ResumptionToken();
                        token.resumptionToken = (string)args["resumptionToken"];
                        ListRecs = ohttp.ListRecords(token);
                    }
                    else
                    {
                        ListRecs = ohttp.ListRecords(meta, (string)args["set"],
                        (string)args["from"], (string)args["until"]);
                    }
                }

                // A null or whitespace-only response body ends the call with null before any
                // conversion.
                if (ohttp.RawXML == null)
                {
                    OnMessage?.Invoke("No records were returned from " + (string)args["baseURL"]);
                    return null;
                }
                if (ohttp.RawXML.Trim().Length == 0)
                {
                    OnMessage?.Invoke("No records were returned from " + (string)args["baseURL"]);
                    return null;
                }

                // An OAI error reported in the response ends the call with null before any records
                // are counted.
                if (ohttp.error.errorName != null)
                {
                    OnMessage?.Invoke("Error generated by the OAI request.\nError Name: " + ohttp.error.errorName + "\nError Description (if available): " + ohttp.error.errorDescription);
                    return null;
                }

                // A list adds its own record count; a single fetched record adds one.
                if (ListRecs != null)
                {
                    TotalRecords += ListRecs.count();
                }
                else
                {
                    if (Rec != null)
                    {
                        TotalRecords += 1;
                    }
                }
                pRecs = TotalRecords;
                // The writer is closed before the parser reads temp[0] by path.
                TempFile.WriteLine(ohttp.RawXML);
                TempFile.Close();


                // The crosswalk argument has two meanings: a stylesheet path in conversion mode,
                // and an output folder in raw mode.
                string sStyleSheet = (string)args["crosswalk"];
                string sMarcPath = "";

                // The MARCXML stylesheet path comes from the settings file. When it points at no
                // file, MARC21slim2Mnemonic.xsl is looked for first in the XSLT folder and then in
                // the user data xslt folder, and the first one found is saved back to settings.
                cglobal.cxmlini.GetSettings(
                    cglobal.mglobal.XMLPath(), "xslt", "marcxml", "",
                    ref sMarcPath);

                if (!File.Exists(sMarcPath))
                {
                    if (File.Exists(cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl") == true)
                    {
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl");
                    }
                    else
                    {
                        if (File.Exists(cglobal.mglobal.UserDataPath() + "xslt" + Path.DirectorySeparatorChar.ToString() + "MARC21slim2Mnemonic.xsl"))
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.UserDataPath() + "xslt" + Path.DirectorySeparatorChar.ToString() + "MARC21slim2Mnemonic.xsl");
                        }
                    }
                }

                // Read again so that sMarcPath picks up any path just saved.
                cglobal.cxmlini.GetSettings(
                    cglobal.mglobal.XMLPath(), "xslt", "marcxml", "",
                    ref sMarcPath);

                string sMarcXML_SAX = "";

                // marcxml_sax defaults to "1". With that setting, or with no stylesheet file
                // found, sMarcPath becomes null and the MARCXML step runs without a stylesheet.
                cglobal.cxmlini.GetSettings(
                    cglobal.mglobal.XMLPath(), "settings", "marcxml_sax",
                    "1", ref sMarcXML_SAX);

                if (sMarcXML_SAX == "1" || !File.Exists(sMarcPath))
                {
                    //Don't need to xslt parse..just do a regex with SAX
                    sMarcPath = null;
                }

                // Conversion takes two steps: the crosswalk turns the harvested XML in temp[0]
                // into MARCXML in temp[1], then MARCXML becomes MARC in temp[2]. A negative return
                // or a non-zero errCheck at either step ends the call with null; the message names
                // temp[0] for a first-step failure and temp[1] for a second-step one.
                if (args["israw"] == null)
                {
                    if (parser.ReadXMLtoXML(ref temp[0], ref temp[1], ref sStyleSheet, out errCheck, null) >= 0)
                    {
                        if (errCheck == 0)
                        {
                            if (parser.ReadMARCXMLtoMARC(ref temp[1], ref temp[2], ref sMarcPath, out errCheck) >= 0)
                            {
                                if (errCheck == 0)
                                {
                                    // temp[2] is rewritten for each page while temp[3] keeps
                                    // growing, so temp[3] ends up holding every converted page in
                                    // harvest order.
                                    AppendFile(temp[2], temp[3]);
                                }
                                else
                                {
                                    OnMessage?.Invoke("An Error has occurred while attempting to process the following file: " + temp[1] + ".  Process will stop.");
                                    return null;
                                }
                            }
                            else
                            {
                                OnMessage?.Invoke("An Error has occurred while attempting to process the following file: " + temp[1] + ".  Process will stop.");
                                return null;
                            }
                        }
                        else
                        {
                            OnMessage?.Invoke("An Error has occurred while attempting to process the following file: " + temp[0] + ".  Process will stop.");
                            return null;
                        }
                    }
                    else
                    {
                        OnMessage?.Invoke("An Error has occurred while attempting to process the following file: " + temp[0] + ".  Process will stop.");
                        return null;
                    }
                }
                else
                {
                    //Save a File
                    try
                    {
                        // In raw mode, a trailing separator is added to the folder if missing, and
                        // the page is copied there under the host name with dots turned into
                        // underscores plus the token count; host a.b.c with TotalTokens 0 gives
                        // a_b_c0.xml.
                        string sPath = (string)args["crosswalk"];
                        if (!sPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            sPath = sPath + Path.DirectorySeparatorChar.ToString();
                        }
                        // File.Copy without overwrite throws if that name already exists; the
                        // catch below only reports the error, and the harvest goes on.
                        File.Copy(temp[0], sPath + (new Uri((string)args["baseURL"]).Host.Replace(".", "_") + TotalTokens.ToString() + ".xml"));
                    }
                    catch (Exception e)
                    {
                        OnMessage?.Invoke("OAI Processing Error -- this error will likely impact the ability to save.\nError information: " + e.ToString());
                    }

                }

                if (ListRecs != null)
                    ListRecs.count();

                // Lets the Windows Forms message loop handle pending messages before paging
                // starts, so the UI can repaint.
                System.Windows.Forms.Application.DoEvents();

                // Counts consecutive failed attempts on the current page; it goes back to 0
                // whenever a page comes back non-null.
                int retry_level = 0;

                if (ListRecs != null)
                {
                    // Paging continues while the last page carried a non-blank resumption token; a
                    // null or blank token means the list is complete.
                    while (ListRecs.token.resumptionToken != null)
                    {
                        if (ListRecs.token.resumptionToken.ToString().Trim().Length == 0)
                        {
                            break;
                        }
                        // Incremented before the request, so the page fetched with the first token
                        // is numbered 1 in raw file names.
                        TotalTokens += 1;
                        if (ListRecs.token.resumptionToken != null)
                        {
                            if (ListRecs.token.resumptionToken.Length > 0)
                            {
                                // Only the recorded copy is unescaped; the request below passes
                                // the token object as it was received.
                                LastToken = cglobal.mglobal.UnEscapeString(ListRecs.token.resumptionToken);
                            }
                        }

                        // Keeps the page whose token is being followed, so a failed attempt can
                        // restore ListRecs and resend the same token.
                        oai2.ListRecord temp_listrec = ListRecs;
                        bool bStop = false;
                        // Each pass is one attempt at the next page. A continue retries, and the
                        // break at the bottom leaves after any attempt that did not retry; bStop
                        // then decides whether the outer loop fetches another page.
                        while (true)
                        {
                            try
                            {
                                // Every attempt opens a fresh writer, which truncates temp[0], and
                                // builds a fresh client with the same timeout and user agent.
                                TempFile = new StreamWriter(temp[0], false, encFormat);
                                ohttp = new oai2.OAI((string)args["baseURL"], bsystemproxy);
                                ohttp.Timeout = Convert.ToInt32((string)args["timeout"] + "000");
                                ohttp.UserAgent = (string)args["useragent"];
                                ListRecs = ohttp.ListRecords(ListRecs.token);
                                // When cancel is set, the response is skipped and bStop stays
                                // false, so the cancel check after this block cleans up.
                                if (pCancel == false)
                                {
                                    if (ListRecs != null)
                                    {
                                        retry_level = 0;
                                        TotalRecords += ListRecs.count();
                                        pRecs = TotalRecords;
                                        // A returned page has three outcomes. Records plus a body
                                        // are processed; records with no body stop quietly; zero
                                        // records stop with LastError set, so a server that keeps
                                        // sending tokens without data cannot loop forever.
                                        if (ListRecs.count() > 0)
                                        {
                                            if (ohttp.RawXML != null && ohttp.RawXML.Length > 0)
                                            {
                                                TempFile.WriteLine(ohttp.RawXML);
                                                TempFile.Close();
                                                // Same two-step conversion as the first page. A
                                                // failure here returns null even though earlier
                                                // pages were already appended to temp[3].
                                                if (args["israw"] == null)
                                                {
                                                    if (parser.ReadXMLtoXML(ref temp[0], ref temp[1], ref sStyleSheet, out errCheck, null) >= 0)
                                                    {
                                                        if (errCheck == 0)
                                                        {
                                                            if (parser.ReadMARCXMLtoMARC(ref temp[1], ref temp[2], ref sMarcPath, out errCheck) >= 0)
                                                            {
                                                                if (errCheck == 0)
                                                                {
                                                                    AppendFile(temp[2], temp[3]);
                                                                }
                                                                else
                                                                {
                                                                    OnMessage?.Invoke("An Error has occurred while attempting to process the following file: " + temp[1] + ".  Process will stop.");
                                                                    return null;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                OnMessage?.Invoke("An Error has occurred while attempting to process the following file: " + temp[1] + ".  Process will stop.");
                                                                return null;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            OnMessage?.Invoke("An Error has occurred while attempting to process the following file: " + temp[0] + ".  Process will stop.");
                                                            return null;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        OnMessage?.Invoke("An Error has occurred while attempting to process the following file: " + temp[0] + ".  Process will stop.");
                                                        return null;
                                                    }
                                                }
                                                else
                                                {
                                                    //Save a File
                                                    try
                                                    {
                                                        string sPath = (string)args["crosswalk"];
                                                        if (!sPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                                                        {
                                                            sPath = sPath + Path.DirectorySeparatorChar.ToString();
                                                        }
                                                        // As on the first page, a failed copy is reported
                                                        // and paging continues.
                                                        File.Copy(temp[0], sPath + (new Uri((string)args["baseURL"]).Host.Replace(".", "_") + TotalTokens.ToString() + ".xml"));
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        OnMessage?.Invoke("OAI Processing Error -- this error will likely impact the ability to save.\nError information: " + e.ToString());
                                                    }
                                                }

                                                ListRecs.count();

                                                // Stop unless the new page carries a non-blank
                                                // token.
                                                bStop = true;
                                                if (ListRecs != null)
                                                {
                                                    if (ListRecs.token.resumptionToken != null)
                                                    {
                                                        if (ListRecs.token.resumptionToken.ToString().Trim().Length > 0)
                                                        {
                                                            bStop = false;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                TempFile.Close();
                                                bStop = true;
                                            }
                                        }
                                        else
                                        {
                                            // Zero records always stops the harvest; the two
                                            // messages differ only in whether a token was still
                                            // present.
                                            if (ListRecs.token.resumptionToken != null)
                                            {
                                                LastError = "ResumptionTokens still present, though no record data is present.  Stopping the harvest to prevent an infinite harvesting loop.";
                                            }
                                            else
                                            {
                                                LastError = "Harvesting has been interrupted.  No data was returned by the server.  Stopping the harvest to prevent an infinite harvesting loop.";
                                            }
                                            TempFile.Close();
                                            bStop = true;
                                        }
                                    }
                                    else
                                    {
                                        TempFile.Close();
                                        // A null page is retried up to three times, three seconds
                                        // apart, resending the old token. On the fourth failure
                                        // paging stops, with LastError set only if the client
                                        // recorded an OAI error.
                                        retry_level++;
                                        if (temp_listrec.token != null && retry_level < 4)
                                        {
                                            if (retry_level == 1)
                                            {
                                                pError = "OAI Error: resending request(1)";
                                                OnPrivateMessage?.Invoke(pError);
                                                System.Threading.Thread.Sleep(3000);
                                            }
                                            else if (retry_level == 2)
                                            {
                                                pError = "OAI Error: resending request(2)";
                                                OnPrivateMessage?.Invoke(pError);
                                                System.Threading.Thread.Sleep(3000);

                                            }
                                            else if (retry_level == 3)
                                            {
                                                pError = "OAI Error: resending request(3)";
                                                OnPrivateMessage?.Invoke(pError);
                                                System.Threading.Thread.Sleep(3000);

                                            }
                                            ListRecs = temp_listrec;
                                            continue;
                                        }
                                        else
                                        {
                                            if (ohttp.error.errorName != null)
                                            {
                                                LastError = "Generated OAI Error: " + ohttp.error.errorName + "\n";
                                            }
                                            bStop = true;
                                        }
                                    }
                                }

                                // Only a cancelled attempt leaves bStop false while pCancel is
                                // set. This branch deletes temp[0] through temp[3], since the
                                // bound temp.Length - 1 stops before temp[4], and returns null.
                                if (bStop == false && pCancel == true)
                                {
                                    for (int i = 0; i < temp.Length - 1; i++)
                                    {
                                        try
                                        {
                                            if (File.Exists(temp[i]))
                                            {
                                                File.Delete(temp[i]);
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    OnMessage?.Invoke("Harvest Cancelled");
                                    return null;
                                }
                            }
                            catch (System.TimeoutException ex)
                            {
                                // A timeout follows the same three-try, three-second retry rule.
                                // When the retries run out, pIsAlive is cleared and the call
                                // returns null, so the caller gets no path to the pages already
                                // appended.
                                TempFile.Close();
                                retry_level++;
                                if (temp_listrec.token != null && retry_level < 4)
                                {
                                    if (retry_level == 1)
                                    {
                                        pError = "Connection Error: resending request(1)";
                                        OnPrivateMessage?.Invoke(pError);
                                        System.Threading.Thread.Sleep(3000);

                                    }
                                    else if (retry_level == 2)
                                    {
                                        pError = "Connection Error: resending request(2)";
                                        OnPrivateMessage?.Invoke(pError);
                                        System.Threading.Thread.Sleep(3000);

                                    }
                                    else if (retry_level == 3)
                                    {
                                        pError = "Connection Error: resending request(3)";
                                        OnPrivateMessage?.Invoke(pError);
                                        System.Threading.Thread.Sleep(3000);

                                    }
                                    ListRecs = temp_listrec;
                                    continue;
                                }
                                else
                                {
                                    pIsAlive = false;
                                    if (ohttp.error.errorName != null)
                                    {
                                        LastError = "Generated OAI Error (1): " + ohttp.error.errorName + "\nFull Error Report:\n" + ex.ToString();
                                    }
                                    return null;
                                }
                            }
                            catch (System.Net.WebException ex)
                            {
                                // The wait defaults to 3 seconds. An HTTP 503 with a numeric
                                // Retry-After header waits that many seconds instead for each
                                // retry; Retry-After 120 gives 120000 ms.
                                int retryWait = 3000;
                                TempFile.Close();
                                if (ex.Status == System.Net.WebExceptionStatus.ProtocolError)
                                {
                                    HttpWebResponse response = ex.Response as HttpWebResponse;
                                    if (response != null && response.StatusCode == HttpStatusCode.ServiceUnavailable)
                                    {
                                        var headerValue = response.Headers["Retry-After"];
                                        if (headerValue != null && cglobal.mglobal.IsNumeric(headerValue, ""))
                                        {
                                            retryWait = Convert.ToInt32(headerValue) * 1000;
                                        }
                                    }
                                }

                                // Retries as in the timeout case, but running out of retries
                                // returns null without clearing pIsAlive.
                                retry_level++;
                                if (temp_listrec.token != null && retry_level < 4)
                                {
                                    if (retry_level == 1)
                                    {
                                        pError = "Connection Error: resending request(1)";
                                        OnPrivateMessage?.Invoke(pError);
                                        System.Threading.Thread.Sleep(retryWait);

                                    }
                                    else if (retry_level == 2)
                                    {
                                        pError = "Connection Error: resending request(2)";
                                        OnPrivateMessage?.Invoke(pError);
                                        System.Threading.Thread.Sleep(retryWait);

                                    }
                                    else if (retry_level == 3)
                                    {
                                        pError = "Connection Error: resending request(3)";
                                        OnPrivateMessage?.Invoke(pError);
                                        System.Threading.Thread.Sleep(retryWait);

                                    }
                                    ListRecs = temp_listrec;
                                    continue;
                                }
                                else
                                {
                                    if (ohttp.error.errorName != null)
                                    {
                                        LastError = "Generated OAI Error (1): " + ohttp.error.errorName + "\n" + ex.ToString();
                                    }
                                    return null;
                                }
                            }
                            catch (System.Exception ex)
                            {
                                // Any other exception is not retried. The OAI error name, if any,
                                // and the exception text are stored in LastError, and paging
                                // stops, so the pages already appended are still post-processed
                                // and returned.
                                TempFile.Close();
                                retry_level++;
                                if (ohttp.error.errorName != null)
                                {
                                    LastError = "Generated OAI Error (2): " + ohttp.error.errorName;
                                }

                                LastError += "Inner Error: " + ex.ToString();

                                bStop = true;
                            }
                            break;
                        }
                        if (bStop)
                        {
                            break;
                        }
                    }
                }
                // Final pass over the accumulated MARC in temp[3]; any exception here returns an
                // empty string instead of a path.
                try
                {
                    if (args["israw"] == null)
                    {
                        // With doTranslate present, character conversion in mode 1 writes temp[4],
                        // and ReadMarc then writes the result back to temp[3], which is the path
                        // returned.
                        if (args["doTranslate"] != null)
                        {
                            temp[4] = cglobal.mglobal.GenerateTempFile("");
                            parser.CharacterConversion(temp[3], temp[4], 1);
                            parser.ReadMarc(ref temp[4], ref temp[3], out errCheck);
                        }
                        else
                        {
                            // Otherwise ReadMarc rewrites temp[3] into temp[4], temp[4] is copied
                            // over temp[3], and temp[3] is pointed at temp[4], so the returned
                            // path is the temp[4] file.
                            temp[4] = cglobal.mglobal.GenerateTempFile("");
                            parser.ReadMarc(ref temp[3], ref temp[4], out errCheck);
                            try
                            {
                                File.Copy(temp[4], temp[3], true);
                            }
                            catch { }

                            temp[3] = temp[4];

                        }
                    }

                    // Deletes temp[0] to temp[2] and skips index 3, the file being returned;
                    // temp[4] lies outside the loop bound. Failed deletes are ignored.
                    for (int i = 0; i < temp.Length - 1; i++)
                    {
                        try
                        {
                            if (i != 3)
                            {
                                if (File.Exists(temp[i]))
                                {
                                    File.Delete(temp[i]);
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // Raw mode returns an empty string because its output is the XML files saved
                    // per page, not a MARC file.
                    if (args["israw"] == null)
                    {
                        return temp[3];
                    }
                    else
                    {
                        return "";
                    }
                }
                catch
                {
                    return "";
                }
            }
            // Reached only when args has no baseURL.
            return "";
        }
        /// <summary>
        /// Appends the whole text of sSource to the end of sDest, creating sDest if needed. Both
        /// sides use code page 1252, so the text is written back in the same single-byte encoding
        /// it was read in. The source is read into memory in one piece, and HarvestResource calls
        /// this once per converted page.
        /// </summary>
        public void AppendFile(string sSource, string sDest)
        {
      
            Encoding encFormat = System.Text.Encoding.GetEncoding(1252);
            StreamReader myFileReader =
                new StreamReader(sSource, encFormat);
   
            StreamWriter outFile =
                new StreamWriter(sDest, true, encFormat);
      
            outFile.Write(myFileReader.ReadToEnd());
            outFile.Flush();
            myFileReader.Close();
            outFile.Close();
        }

        /// <summary>
        /// Copies the bytes of source into destination; note that destination comes first, the
        /// reverse of File.Copy's argument order. File.OpenWrite opens an existing destination at
        /// its start without truncating it.
        /// </summary>
        internal void CopyStream(string destination, string source)
        {
            using (var destinationStream = File.OpenWrite(destination))
            using (var sourceStream = File.OpenRead(source))
                sourceStream.CopyTo(destinationStream);
        }
    }
}
