/*
 * Runs SRU searchRetrieve requests over HTTP and keeps the results as state on the instance.
 * sruQuery builds the request URL from baseURL, Version, the query, the paging values and
 * addedHTMLParams. It reads the reply into rawXML, collects each recordData body into RecordSet
 * and the hit count into RetrievedRecords, then takes titles from each record according to the
 * schema. sruQuery_Ex pages through a result set by calling itself, adding each reply and each
 * record to the existing state without clearing it, so a caller clears RecordSet and rawXML before
 * a new paged run. Failures come back as false, with ErrorMessage set when the request stage
 * fails.
 */
using System;
using System.Collections;
using System.Net;
using System.IO;
using System.Xml;

namespace SearchRetrieve
{
    public class SruClient
    {
        public enum SCHEMA
        { 
            MARCXML = 0,
            DC = 1,
            MODS = 2
        };
        /// <summary>
        /// Sent as the User-Agent header by both query methods.
        /// </summary>
        private const string cUserAgent = "MarcEdit 5.9 SRU Client";
        private string pProxy;
        private string pResultSet = "";
        private string pErrorMessage = "";
        private string pbaseurl = "";
        private string prawXML = "";
        private string pVersion = "1.1";
        /// <summary>
        /// Hit count kept as the text the server sent; sruQuery resets it to "0" at the start of
        /// each call.
        /// </summary>
        private string pRetrievedRecords = "0";
        private ArrayList ptitle = new ArrayList();
        private ArrayList pRecordSet = new ArrayList();
        /// <summary>
        /// Appended as given to the end of every request URL, so each extra parameter needs its own
        /// leading ampersand and must already be URL-encoded.
        /// </summary>
        private string paddedHTMLParams = "";

        public SruClient() { }
        public string rawXML
        { get { return prawXML; }
            set { prawXML = value; } }
        public string RecordString
        { get { return pResultSet; } 
            set { pResultSet = value; } }
        /// <summary>
        /// The getter returns the live list that the query methods add to, while the setter appends
        /// one value instead of replacing the list.
        /// </summary>
        public ArrayList RecordSet
        {
            get { return pRecordSet; }
            set { pRecordSet.Add(value); }
        }
        public string baseURL
        { get { return pbaseurl; } 
            set { pbaseurl = value; } }

        public string ErrorMessage
        {
            get { return pErrorMessage; }
            set { pErrorMessage = value; }
        }
        public ArrayList title
        {
            get { return ptitle; }
            set { ptitle.Add(value); }
        }
        public string Set_Proxy
        {
            get { return pProxy; }
            set { pProxy = value; }
        }
        public string RetrievedRecords
        {
            get { return pRetrievedRecords; }
            set { pRetrievedRecords = value; }
        }
        public string addedHTMLParams
        {
            get { return paddedHTMLParams; }
            set { paddedHTMLParams = value; }
        }

        /// <summary>
        /// The request URL of the last sruQuery call.
        /// </summary>
        public string LastQuery { get; private set; }

        public string Version
        {
            get { return pVersion; }
            set { pVersion = value; }
        }
        /// <summary>
        /// Uses the schema MARC21XML, which the title step matches without regard to case as
        /// marc21xml.
        /// </summary>
        public bool sruQuery(string sURL, int intstart, int intMax)
        {
            return sruQuery(sURL, intstart, intMax, "MARC21XML", true);
        }

        public bool sruQuery(string sURL, int intstart, int intMax, string sSchema)
        {
           return sruQuery(sURL, intstart, intMax, sSchema, true);
        }


        /// <summary>
        /// sQuery and sSchema are placed into the URL as given, so the caller must supply them
        /// already escaped.
        /// </summary>
        public bool sruQuery(string sQuery, int intstart, int intMax, string sSchema, bool toMARC)
        {
            WebProxy wb = null;
            string sURL = "";
            Uri myUri;

            // An empty or malformed proxy string is ignored, and the request is then sent without
            // an explicit proxy.
            if (Set_Proxy != null)
            {
                try
                {
                    if (Set_Proxy != "")
                    {
                        myUri = new Uri(Set_Proxy);
                        wb = new WebProxy(myUri);
                    }
                }
                catch { }
            }

            Stream objStream;
            HttpWebRequest objRequest;
            XmlTextReader objReader;
            XmlDocument objXMLDoc = new XmlDocument();
 
            // A null resolver keeps the document from fetching external DTDs or entities while it
            // loads record XML.
            objXMLDoc.XmlResolver = null;
            XmlNamespaceManager xmlns = new XmlNamespaceManager(objXMLDoc.NameTable);

            // The state is reset before the request so that a failed call leaves empty results
            // instead of the previous query's results.
            RecordSet.Clear();
            title.Clear();
            rawXML = "";
            RetrievedRecords = "0";
            
            try
            {
                sURL = baseURL + "?operation=searchRetrieve&version=" + Version + "&query=" + sQuery + "&recordSchema=" + sSchema + "&startRecord=" + intstart.ToString() + "&maximumRecords=" + intMax.ToString() + addedHTMLParams;
                LastQuery = sURL;

                objRequest = (HttpWebRequest)WebRequest.Create(sURL);
                if (wb != null) { objRequest.Proxy = wb; }

                objRequest.UserAgent = cUserAgent;

                WebResponse objResponse = objRequest.GetResponse();
                objStream = objResponse.GetResponseStream();
                StreamReader objReadStream = new StreamReader(objStream);
                rawXML = objReadStream.ReadToEnd();
                objReadStream.Close();

                // The reader parses the string already read, so the response stream is closed
                // before parsing starts.
                objReader = new XmlTextReader(rawXML, XmlNodeType.Document, null);
                objReader.XmlResolver = null;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message + "\n<br>Unable to connect to " + baseURL;
                return false;
            }

            while (objReader.Read())
            {
                switch (objReader.NodeType)
                {
                    case XmlNodeType.Element: // The node is an element.
                        // Names are matched by substring, so prefixed names such as
                        // srw:numberOfRecords also match.
                        if (objReader.Name.IndexOf("numberOfRecords") > -1)
                        {
                            RetrievedRecords = objReader.ReadString();
                        }
                        // ReadInnerXml returns the record markup inside recordData as one string
                        // and moves the reader past it, so this loop never visits the record's own
                        // elements.
                        if (objReader.Name.IndexOf("recordData") > -1)
                        {
                            RecordSet.Add(objReader.ReadInnerXml());
                        }
                        if (objReader.Name.IndexOf("recordPosition")> -1)
                        {
                            // The position is read and discarded here; only sruQuery_Ex uses it,
                            // for paging.
                            objReader.ReadString();
                        }
                        break;
                }
            }

            objReader.Close();

            for (int i = 0; i < RecordSet.Count; i++)
            {
                // The schema is compared without regard to case against mods, dc, marcxml and
                // marc21xml only. Any other value leaves title empty.
                switch (sSchema.ToLower())
                { 
                    case "mods":
                        xmlns.AddNamespace("mods", "http://www.loc.gov/mods/v3");
                        try
                        {
                            objReader = new XmlTextReader((string)RecordSet[i], XmlNodeType.Document, null);
                            objReader.XmlResolver = null;
                            int intRX = 0;
                            while (objReader.Read())
                            {
                                // Only the first element named title or mods:title counts, so each
                                // well-formed record adds exactly one entry.
                                if (objReader.NodeType == XmlNodeType.Element && (objReader.Name == "title" || objReader.Name == "mods:title"))
                                {
                                    title.Add(objReader.ReadString());
                                    intRX = 1;
                                    break;
                                }
                            }

                            if (intRX == 0) { title.Add("Undefined"); }
                        }
                        catch
                        {
                            // A malformed record ends the whole call with false, leaving RecordSet
                            // full and title covering only the earlier records; ErrorMessage is
                            // not set.
                            return false;
                        }
                        break;

                    case "dc":
                        xmlns.AddNamespace("srw_dc", "info:srw/schema/1/dc-schema");
                        xmlns.AddNamespace("dc", "http://purl.org/dc/elements/1.1/");
                        
                        try
                        {
                            objReader = new XmlTextReader((string)RecordSet[i], XmlNodeType.Document, null);
                            objReader.XmlResolver = null;
                            int intRX = 0;
                            while (objReader.Read())
                            {
                                // Any element whose name contains "title", such as dc:title, is
                                // taken, and only the first one per record.
                                if (objReader.NodeType == XmlNodeType.Element && objReader.Name.IndexOf("title") > -1)
                                {
                                    title.Add(objReader.ReadString());
                                    intRX =1;
                                    break;
                                }
                            }

                            if (intRX == 0) { title.Add("Undefined"); }
                        }
                        catch
                        {
                            return false;
                        }
                        break;

                    case "marc21xml":
                    case "marcxml":
                        xmlns.AddNamespace("marc", "http://www.loc.gov/MARC21/slim");
                        try
                        {
                            objXMLDoc.LoadXml((string)RecordSet[i]);
                            // Every 245 $a subfield is added, so a record with two of them adds
                            // two entries, and title can be longer than RecordSet without matching
                            // its indexes.
                            XmlNodeList vnodes = objXMLDoc.SelectNodes("marc:record/marc:datafield[@tag='245']/marc:subfield[@code='a']", xmlns);
                            if (vnodes == null || vnodes.Count == 0)
                            {
                                // The unprefixed path matches only elements in no namespace, which
                                // covers records sent without the MARC namespace declaration.
                                vnodes = objXMLDoc.SelectNodes("record/datafield[@tag='245']/subfield[@code='a']", xmlns);
                            }
                            foreach (XmlNode node in vnodes)
                            {
                                title.Add(node.InnerText);
                            }

                            // When neither path finds a subfield, the placeholder still gives the
                            // record one title entry.
                            if (vnodes.Count <= 0) { title.Add("Undefined"); }
                        }
                        catch
                        {
                            return false;
                        }
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Adds to RecordSet, rawXML and RetrievedRecords without clearing them. intMax is the size
        /// of the first page, and total is the overall number of records to fetch across all pages.
        /// </summary>
        public bool sruQuery_Ex(string sQuery, int intstart, int intMax, string sSchema, int total)
        {
            string sURL = "";
            Stream objStream;
            HttpWebRequest objRequest;
            XmlTextReader objReader;
            XmlDocument objXMLDoc = new XmlDocument();

            objXMLDoc.XmlResolver = null;
            XmlNamespaceManager xmlns = new XmlNamespaceManager(objXMLDoc.NameTable);

            try
            {
                string strXML = "";
                sURL = baseURL + "?operation=searchRetrieve&version=1.1&query=" + sQuery + "&recordSchema=" + sSchema + "&startRecord=" + intstart.ToString() + "&maximumRecords=" + intMax.ToString() + addedHTMLParams;

                objRequest = (HttpWebRequest)WebRequest.Create(sURL);
                objRequest.UserAgent = cUserAgent;


                WebResponse objResponse = objRequest.GetResponse();
                objStream = objResponse.GetResponseStream();
                StreamReader objReadStream = new StreamReader(objStream);
                strXML = objReadStream.ReadToEnd();
                // Each page's full response is appended, so rawXML ends up holding several
                // concatenated XML documents, not one.
                prawXML += strXML;
                objReadStream.Close();
                // Parsing uses only this page's text, not the accumulated rawXML.
                objReader = new XmlTextReader(strXML, XmlNodeType.Document, null);
                objReader.XmlResolver = null;

                
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message + "\n<br>Unable to connect to " + baseURL;
                return false;
            }
            // Each recordPosition overwrites this value, so it ends as the position of the last
            // record in the page.
            string position = (intstart - 1).ToString();
            while (objReader.Read())
            {
                switch (objReader.NodeType)
                {
                    case XmlNodeType.Element: // The node is an element.
                        if (objReader.Name.IndexOf("numberOfRecords") > -1)
                        {
                            RetrievedRecords = objReader.ReadString();
                        }
                        if (objReader.Name.IndexOf("recordData") > -1)
                        {
                            // Records from every page go into the same list, in the order the
                            // pages arrive.
                            RecordSet.Add(objReader.ReadInnerXml());
                        }
                        if (objReader.Name.IndexOf("recordPosition") > -1)
                        {
                            position = objReader.ReadString();
                        }
                        break;
                }
            }

            
            // Paging stops once the last recordPosition reaches the hit count or the requested
            // total. With total 25, a first call starting at 1 with 10 per page ends at position
            // 10; 10 < 25, so the next call starts at 11 asking for 15. That page ends at 25,
            // which is not below 25, so paging stops. If no recordPosition arrives, position stays
            // below the start record and paging stops; a non-numeric count throws here.
            if (Convert.ToInt32(position) >= intstart && Convert.ToInt32(position) < Convert.ToInt32(RetrievedRecords) && Convert.ToInt32(position) < total)
            {
                // The nested call's result is not checked, so this call returns true even when a
                // later page fails to load, though ErrorMessage then records that failure.
                sruQuery_Ex(sQuery, Convert.ToInt32(position) + 1, total - Convert.ToInt32(position), sSchema, total);
            }
            return true;
        }


    }
}
