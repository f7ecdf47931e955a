using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Xml;

namespace alma_api
{
    /// <summary>
    /// Client for the Alma bibliographic REST API (almaws/v1): bib records are created and updated
    /// as MARCXML, holdings records are read, written and templated. The API key is the password
    /// given to Authorize and goes in the Authorization header of every request.
    /// A holdings record handed to the editor carries a 999 field with $a ALMA_BIB_NUMBER, $b the
    /// bib id and $c the holdings id (empty for a new one); UpdateHoldingsRecord reads it back.
    /// </summary>
    public class Bib_Actions
    {
        private const string MARC_NS = "http://www.loc.gov/MARC21/slim";
        private string pKey = "";

        public string Host { get; set; }
        public bool Ignore_SSL_Errors { get; set; }
        public bool UseSystemProxy { get; set; }
        public string Error_Message { get; set; } = "";
        public string Alma_Response { get; set; } = "";

        public bool Authorize(string host, string password)
        {
            Host = host;
            pKey = password;
            return Send("GET", "/almaws/v1/bibs/test", null, out _);
        }

        /// <summary>
        /// The record id held in the MARCXML record: a control field's text when subfield is
        /// empty, else the first matching subfield; "" when absent.
        /// </summary>
        public string GetRecordId(string record, string field, string subfield)
        {
            XmlDocument doc = LoadRecord(record);
            XmlNamespaceManager ns = Ns(doc);
            XmlNode n = string.IsNullOrEmpty(subfield)
                ? doc.SelectSingleNode("//marc:controlfield[@tag='" + field + "']", ns)
                : doc.SelectSingleNode("//marc:datafield[@tag='" + field + "']/marc:subfield[@code='" + subfield + "']", ns);
            return n == null ? "" : n.InnerText.Trim();
        }

        public bool CreateRecord(string record)
        {
            return SendBib("POST", "/almaws/v1/bibs", record);
        }

        public bool UpdateRecord(string record, string id, bool overwrite)
        {
            return SendBib("PUT", "/almaws/v1/bibs/" + Uri.EscapeDataString(id) + "?override_lock=" + overwrite.ToString().ToLower(), record);
        }

        public bool UpdateHoldingsRecord(string record)
        {
            XmlDocument doc = LoadRecord(record);
            XmlNamespaceManager ns = Ns(doc);
            XmlNode marker = doc.SelectSingleNode("//marc:datafield[@tag='999'][marc:subfield[@code='a']='ALMA_BIB_NUMBER']", ns);
            if (marker == null)
            {
                Error_Message = "The record has no ALMA_BIB_NUMBER field.";
                return false;
            }
            string bibid = Subfield(marker, "b", ns);
            string holdingid = Subfield(marker, "c", ns);
            marker.ParentNode.RemoveChild(marker);
            string body = "<holding>" + RecordElement(doc, ns).OuterXml + "</holding>";
            string path = "/almaws/v1/bibs/" + Uri.EscapeDataString(bibid) + "/holdings";
            if (holdingid.Length > 0)
                return Send("PUT", path + "/" + Uri.EscapeDataString(holdingid), body, out _);
            return Send("POST", path, body, out _);
        }

        /// <summary>
        /// The data of the =001 line of a record in mnemonic text, less the blanks the text shows
        /// as "\"; "" when it has none.
        /// </summary>
        public string Extract001Mnemonic(string record)
        {
            foreach (string line in record.Split('\n'))
            {
                if (line.StartsWith("=001"))
                    return line.Length > 6 ? line.Substring(6).Trim(' ', '\\', '\r') : "";
            }
            return "";
        }

        /// <summary>The ids of the bib's holdings records, comma-separated; "" when none or on error.</summary>
        public string GetHoldingsListFromBib(string bibid)
        {
            if (!Send("GET", "/almaws/v1/bibs/" + Uri.EscapeDataString(bibid) + "/holdings", null, out string reply))
                return "";
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(reply);
            StringBuilder ids = new StringBuilder();
            foreach (XmlNode n in doc.SelectNodes("//holding/holding_id"))
            {
                if (ids.Length > 0) ids.Append(",");
                ids.Append(n.InnerText.Trim());
            }
            return ids.ToString();
        }

        /// <summary>
        /// The holdings records named in ids as one MARCXML collection, each marked with its bib and
        /// holdings id; "" when none could be read.
        /// </summary>
        public string GetHoldingsRecords(string ids, string bibid)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string id in ids.Split(','))
            {
                if (id.Trim().Length == 0) continue;
                if (!Send("GET", "/almaws/v1/bibs/" + Uri.EscapeDataString(bibid) + "/holdings/" + Uri.EscapeDataString(id.Trim()), null, out string reply))
                    continue;
                XmlDocument doc = LoadRecord(reply);
                XmlNamespaceManager ns = Ns(doc);
                XmlElement rec = RecordElement(doc, ns);
                XmlElement df = doc.CreateElement("marc", "datafield", MARC_NS);
                df.SetAttribute("tag", "999");
                df.SetAttribute("ind1", " ");
                df.SetAttribute("ind2", " ");
                foreach (string[] sf in new[] { new[] { "a", "ALMA_BIB_NUMBER" }, new[] { "b", bibid }, new[] { "c", id.Trim() } })
                {
                    XmlElement s = doc.CreateElement("marc", "subfield", MARC_NS);
                    s.SetAttribute("code", sf[0]);
                    s.InnerText = sf[1];
                    df.AppendChild(s);
                }
                rec.AppendChild(df);
                sb.Append(rec.OuterXml);
            }
            if (sb.Length == 0) return "";
            return "<marc:collection xmlns:marc=\"" + MARC_NS + "\">" + sb + "</marc:collection>";
        }

        /// <summary>A new, empty holdings record for the bib, in mnemonic text.</summary>
        public string CreateNewHoldingsRecordTemplate(string bibid)
        {
            return "=LDR  00000nx  a22000001n 4500" + Environment.NewLine +
                   "=004  " + bibid + Environment.NewLine +
                   "=852  0\\$b$c$h$i" + Environment.NewLine +
                   "=999  \\\\$aALMA_BIB_NUMBER$b" + bibid + "$c" + Environment.NewLine;
        }

        private bool SendBib(string method, string path, string record)
        {
            XmlDocument doc = LoadRecord(record);
            if (!Send(method, path, "<bib>" + RecordElement(doc, Ns(doc)).OuterXml + "</bib>", out string reply))
                return false;
            XmlDocument r = new XmlDocument();
            r.XmlResolver = null;
            r.LoadXml(reply);
            XmlNode id = r.SelectSingleNode("/bib/mms_id");
            Alma_Response = id == null ? reply : id.InnerText;
            return true;
        }

        private bool Send(string method, string path, string body, out string reply)
        {
            reply = "";
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Host.TrimEnd('/') + path);
                req.Method = method;
                req.Headers["Authorization"] = "apikey " + pKey;
                req.Accept = "application/xml";
                if (!UseSystemProxy) req.Proxy = null;
                if (Ignore_SSL_Errors)
                    req.ServerCertificateValidationCallback = (s, c, ch, e) => true;
                if (body != null)
                {
                    byte[] data = Encoding.UTF8.GetBytes(body);
                    req.ContentType = "application/xml; charset=utf-8";
                    using (Stream st = req.GetRequestStream()) st.Write(data, 0, data.Length);
                }
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                using (StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                    reply = sr.ReadToEnd();
                return true;
            }
            catch (WebException we)
            {
                Error_Message = we.Message;
                if (we.Response != null)
                    using (StreamReader sr = new StreamReader(we.Response.GetResponseStream()))
                        Error_Message += "\n" + sr.ReadToEnd();
                return false;
            }
        }

        private static XmlDocument LoadRecord(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            return doc;
        }

        private static XmlNamespaceManager Ns(XmlDocument doc)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("marc", MARC_NS);
            return ns;
        }

        // Alma sends and takes the record element without a namespace.
        private static XmlElement RecordElement(XmlDocument doc, XmlNamespaceManager ns)
        {
            XmlNode rec = doc.SelectSingleNode("//marc:record", ns) ?? doc.SelectSingleNode("//record");
            if (rec.NamespaceURI == MARC_NS)
                return rec as XmlElement;
            // A record without the namespace is read into it, so callers see one shape.
            XmlDocument d = new XmlDocument();
            d.LoadXml(rec.OuterXml.Replace("<record", "<record xmlns=\"" + MARC_NS + "\"").Replace("xmlns=\"" + MARC_NS + "\" xmlns=\"" + MARC_NS + "\"", "xmlns=\"" + MARC_NS + "\""));
            return doc.ImportNode(d.DocumentElement, true) as XmlElement;
        }

        private static string Subfield(XmlNode df, string code, XmlNamespaceManager ns)
        {
            XmlNode n = df.SelectSingleNode("marc:subfield[@code='" + code + "']", ns);
            return n == null ? "" : n.InnerText.Trim();
        }
    }
}
