using System;
using System.IO;
using System.Net;
using System.Text;

namespace oclc_api
{
    /// <summary>
    /// Client for the WorldCat Search API's SRU service. Queries are CQL built from index/term
    /// pairs; the reply (an SRU searchRetrieveResponse with MARCXML records) is handed back as is.
    /// </summary>
    public class oclc_api_search
    {
        private const string SRU_URI = "http://www.worldcat.org/webservices/catalog/search/worldcat/sru";

        /// <summary>The CQL indexes a term can be searched under.</summary>
        public enum Query_Type
        {
            Keyword,
            TITLE,
            AUTHOR,
            ISBN,
            OCLCNumber,
            localCN
        }

        private string pwskey = "";
        private IWebProxy pProxy = null;

        public oclc_api_search(string wskey)
        {
            pwskey = wskey ?? "";
        }

        public IWebProxy SetProxy
        {
            set { pProxy = value; }
        }

        public string LastError { get; private set; } = "";

        public string SearchWorldCat(string sTerm, Query_Type qType)
        {
            return SearchWorldCatMulti(new string[] { sTerm }, new Query_Type[] { qType }, "", "");
        }

        /// <summary>
        /// Searches every term under its index, joined by sBoolean ("and", "or"; "and" when
        /// blank). sPostfix is appended to the query string as given (e.g. "&amp;maximumRecords=4").
        /// </summary>
        public string SearchWorldCatMulti(string[] sTerms, Query_Type[] qTypes, string sBoolean, string sPostfix)
        {
            if (string.IsNullOrEmpty(sBoolean))
                sBoolean = "and";
            StringBuilder cql = new StringBuilder();
            for (int i = 0; i < sTerms.Length; i++)
            {
                if (i > 0)
                    cql.Append(' ').Append(sBoolean).Append(' ');
                cql.Append(Index(qTypes[i])).Append(" = \"").Append(sTerms[i].Replace("\"", "").Trim()).Append('"');
            }
            string url = ServiceHost.Resolve(SRU_URI) + "?query=" + Uri.EscapeDataString(cql.ToString()) +
                "&wskey=" + Uri.EscapeDataString(pwskey) + "&recordSchema=" + Uri.EscapeDataString("info:srw/schema/1/marcxml") +
                "&servicelevel=full" + (sPostfix ?? "");
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                if (pProxy != null)
                    req.Proxy = pProxy;
                using (WebResponse resp = req.GetResponse())
                using (StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                    return sr.ReadToEnd();
            }
            catch (Exception err)
            {
                LastError = err.Message;
                return "";
            }
        }

        private static string Index(Query_Type qType)
        {
            switch (qType)
            {
                case Query_Type.TITLE:
                    return "srw.ti";
                case Query_Type.AUTHOR:
                    return "srw.au";
                case Query_Type.ISBN:
                    return "srw.bn";
                case Query_Type.OCLCNumber:
                    return "srw.no";
                case Query_Type.localCN:
                    return "srw.lc";
                default:
                    return "srw.kw";
            }
        }
    }
}
