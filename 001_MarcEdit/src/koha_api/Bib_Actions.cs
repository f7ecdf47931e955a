/*
 * Every public call except GetRecordId goes through Send, which POSTs a body to Host plus an svc
 * path and shares one cookie container across requests. Authorize has to succeed first, so that
 * the later CreateRecord and UpdateRecord calls carry its session cookie. Status reads each
 * reply's /response/status text, and only "ok" counts as success. Any other outcome leaves the
 * reason in Error_Message.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace koha_api
{
    /// <summary>
    /// Client for the Koha svc API (cgi-bin/koha/svc): Authorize opens a staff session, whose
    /// cookie goes with every later request; records are created and updated as MARCXML.
    /// </summary>
    public class Bib_Actions
    {
        private const string MARC_NS = "http://www.loc.gov/MARC21/slim";
        /// <summary>
        /// One container per instance, so a cookie set by the authentication reply is sent back on
        /// every later request from the same object.
        /// </summary>
        private readonly CookieContainer session = new CookieContainer();

        public string Host { get; set; }
        public bool Ignore_SSL_Errors { get; set; }
        /// <summary>
        /// Holds the last failure only; successful calls never clear it.
        /// </summary>
        public string Error_Message { get; set; } = "";

        public bool Authorize(string username, string password)
        {
            string form = "userid=" + Uri.EscapeDataString(username) + "&password=" + Uri.EscapeDataString(password);
            // Escaping keeps an "&" or "=" inside a credential from splitting the form body.
            if (!Send("/cgi-bin/koha/svc/authentication", form, "application/x-www-form-urlencoded", out string reply))
                return false;
            if (Status(reply) == "ok")
                return true;
            Error_Message = "Authentication failed: " + Status(reply);
            return false;
        }

        /// <summary>
        /// The record id held in the MARCXML record: a control field's text when subfield is
        /// empty, else the first matching subfield; "" when absent.
        /// </summary>
        public string GetRecordId(string record, string field, string subfield)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(record);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("marc", MARC_NS);
            // Example: field "001" with an empty subfield selects the controlfield tagged 001;
            // field "999" with subfield "c" selects the first 999$c.
            XmlNode n = string.IsNullOrEmpty(subfield)
                ? doc.SelectSingleNode("//marc:controlfield[@tag='" + field + "']", ns)
                : doc.SelectSingleNode("//marc:datafield[@tag='" + field + "']/marc:subfield[@code='" + subfield + "']", ns);
            return n == null ? "" : n.InnerText.Trim();
        }

        public bool CreateRecord(string record)
        {
            return SendRecord("/cgi-bin/koha/svc/new_bib", record);
        }

        /// <summary>Replaces record id; with items, the item fields in the record replace Koha's items.</summary>
        public bool UpdateRecord(string record, string id, bool items)
        {
            // Example: id "12" with items true posts to /cgi-bin/koha/svc/bib/12?items=1.
            return SendRecord("/cgi-bin/koha/svc/bib/" + Uri.EscapeDataString(id) + (items ? "?items=1" : ""), record);
        }

        private bool SendRecord(string path, string record)
        {
            if (!Send(path, record, "text/xml; charset=utf-8", out string reply))
                return false;
            if (Status(reply) == "ok")
                return true;
            // The whole reply is kept rather than just the status, so the server's detail reaches
            // the caller.
            Error_Message = reply;
            return false;
        }

        private static string Status(string reply)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // A reply that is not XML throws here, and that exception is not caught by Send.
            doc.LoadXml(reply);
            XmlNode n = doc.SelectSingleNode("/response/status");
            // An absent status gives "", which callers treat as failure.
            return n == null ? "" : n.InnerText.Trim();
        }

        private bool Send(string path, string body, string contentType, out string reply)
        {
            reply = "";
            try
            {
                // TrimEnd keeps a Host ending in "/" from producing a double slash before the
                // path.
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Host.TrimEnd('/') + path);
                req.Method = "POST";
                req.CookieContainer = session;
                req.ContentType = contentType;
                if (Ignore_SSL_Errors)
                    req.ServerCertificateValidationCallback = (s, c, ch, e) => true;
                byte[] data = Encoding.UTF8.GetBytes(body);
                using (Stream st = req.GetRequestStream()) st.Write(data, 0, data.Length);
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                using (StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                    reply = sr.ReadToEnd();
                return true;
            }
            catch (WebException we)
            {
                // GetResponse also throws WebException for error HTTP statuses, so those land here
                // with reply left as "".
                Error_Message = we.Message;
                return false;
            }
        }
    }
}
