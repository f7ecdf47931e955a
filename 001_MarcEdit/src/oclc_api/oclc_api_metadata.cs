/*
 * Sends signed HTTP requests to the WorldCat Metadata services and converts MARC records into the
 * MARCXML bodies they take. Each public method turns its arguments into a sorted parameter map
 * with Query, converts a record through SendRecord when there is one, and hands everything to
 * Send. Send builds the URL through ServiceUri and ServiceHost and signs the same sorted
 * parameters in the Authorization header. It leaves the outcome in LastResponseCode, Debug_Info
 * and LastError, which every call overwrites.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace oclc_api
{
    /// <summary>
    /// Client for the WorldCat Metadata API: bibliographic records (bib/data), local bibliographic
    /// data (lbd/data), institution holdings (ih/data) and holding library codes
    /// (bib/holdinglibraries). Every request is signed with the WSKey HMAC scheme from the key,
    /// secret, principal ID and principal ID namespace. The caller sets WorldCat_Service_URI to the
    /// service the next calls go to.
    /// </summary>
    public class oclc_api_metadata
    {
        /// <summary>
        /// Namespace given to every element MARCToMARCXML writes.
        /// </summary>
        private const string MARC_NS = "http://www.loc.gov/MARC21/slim";
        private const string WSKEY_SCHEME = "http://www.worldcat.org/wskey/v2/hmac/v1";

        /// <summary>
        /// ServiceUri strips trailing slashes before a path segment is appended, so a value ending
        /// in a slash still gives one slash.
        /// </summary>
        public string WorldCat_Service_URI { get; set; } = "https://worldcat.org/bib/data";
        /// <summary>
        /// Wskey appears in the header and on the first signed line. Secret_Key is used only as the
        /// HMAC key and is never placed in a request.
        /// </summary>
        public string Wskey { get; set; } = "";
        public string Secret_Key { get; set; } = "";
        public string PrincipleID { get; set; } = "";
        public string PrincipleIDNS { get; set; } = "";

        /// <summary>HTTP status and body of the last reply, e.g. "201 Created" followed by the body.</summary>
        public string LastResponseCode { get; private set; } = "";
        /// <summary>The last request: method, URL and the body sent.</summary>
        public string Debug_Info { get; private set; } = "";
        /// <summary>
        /// Cleared at the start of every Send. SendRecord and WorldCatRetrieveHoldingCodes also set
        /// it when conversion or parsing fails.
        /// </summary>
        public string LastError { get; private set; } = "";

        public oclc_api_metadata()
        {
        }

        public oclc_api_metadata(string wskey, string secret, string principalID, string principalIDNS)
        {
            Wskey = wskey;
            Secret_Key = secret;
            PrincipleID = principalID;
            PrincipleIDNS = principalIDNS;
        }

        #region Holdings

        /// <summary>
        /// A POST with query parameters only and no body. Empty arguments are dropped by Query. The
        /// reply body is discarded, so LastResponseCode is where to read it.
        /// </summary>
        public bool WorldCatAddHolding(string sScheme, string sInst, string sOCLCNumber)
        {
            string body;
            return Send("POST", ServiceUri(), Query("classificationScheme", sScheme, "inst", sInst, "oclcNumber", sOCLCNumber), null, out body);
        }

        public bool WorldCatDeleteHolding(string sScheme, string sInst, string sOCLCNumber)
        {
            string body;
            return Send("DELETE", ServiceUri(), Query("classificationScheme", sScheme, "inst", sInst, "oclcNumber", sOCLCNumber), null, out body);
        }

        /// <summary>
        /// The holding library codes registered for the institution, or null (reason in LastError).
        /// </summary>
        public string[] WorldCatRetrieveHoldingCodes(string sInst)
        {
            string body;
            // A failed request returns null, with LastError already set by Send.
            if (!Send("GET", ServiceUri(), Query("inst", sInst), null, out body))
                return null;
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, the parser fetches nothing the reply refers to.
                doc.XmlResolver = null;
                doc.LoadXml(body);
                List<string> codes = new List<string>();
                // local-name() matches holdingCode at any depth and in any namespace. A reply with
                // none gives an empty array, not null.
                foreach (XmlNode n in doc.SelectNodes("//*[local-name()='holdingCode']"))
                    codes.Add(n.InnerText.Trim());
                return codes.ToArray();
            }
            catch (Exception err)
            {
                LastError = err.Message;
                return null;
            }
        }

        #endregion

        #region Bibliographic and local records

        /// <summary>Reads one record by its OCLC number; sReturn is the body of the reply.</summary>
        public bool WorldCatGetRecord(string sScheme, string sInst, string sHolding, string sOCLCNumber, out string sReturn)
        {
            // The number is trimmed and escaped as one path segment, so " 123 " gives a path
            // ending in /123. A null number throws here, before Send is reached.
            return Send("GET", ServiceUri() + "/" + Uri.EscapeDataString(sOCLCNumber.Trim()),
                Query("classificationScheme", sScheme, "holdingLibraryCode", sHolding, "inst", sInst), null, out sReturn);
        }

        /// <summary>Creates a record (sRecord is one MARC record); the reply carries its new OCLC number in 001.</summary>
        public bool WorldCatAddRecord(string sRecord, string sInst, string sClassification, string sHolding, out string sResponse)
        {
            return SendRecord("POST", sRecord, sInst, sClassification, sHolding, out sResponse);
        }

        public bool WorldCatUpdateRecord(string sRecord, string sInst, string sClassification, string sHolding, out string sResponse)
        {
            return SendRecord("PUT", sRecord, sInst, sClassification, sHolding, out sResponse);
        }

        public bool WorldCatAddLocalRecord(string sRecord, string sInst, string sClassification, string sHolding, out string sResponse)
        {
            // The request is identical to WorldCatAddRecord's. Only WorldCat_Service_URI, set by
            // the caller, decides which service receives it.
            return SendRecord("POST", sRecord, sInst, sClassification, sHolding, out sResponse);
        }

        public bool WorldCatDeleteLocalRecord(string sRecord, string sInst, string sClassification, string sHolding, out string sResponse)
        {
            // A DELETE that still carries the converted record as its body.
            return SendRecord("DELETE", sRecord, sInst, sClassification, sHolding, out sResponse);
        }

        /// <summary>
        /// Sends a record to the validation service (WorldCat_Service_URI bib/validateFull); true
        /// when it passes, else sResponse lists the errors found.
        /// </summary>
        public bool WorldCatValidateRecord(string sRecord, out string sResponse)
        {
            // Query drops the empty institution, scheme and holding code, so the request carries
            // no query string.
            return SendRecord("POST", sRecord, "", "", "", out sResponse);
        }

        private bool SendRecord(string sMethod, string sRecord, string sInst, string sClassification, string sHolding, out string sResponse)
        {
            string xml;
            try
            {
                // MARCToMARCXML throws on a malformed leader or directory. The message then goes
                // to both LastError and sResponse, and nothing is sent.
                xml = MARCToMARCXML(sRecord);
            }
            catch (Exception err)
            {
                LastError = err.Message;
                sResponse = err.Message;
                return false;
            }
            return Send(sMethod, ServiceUri(), Query("classificationScheme", sClassification, "holdingLibraryCode", sHolding, "inst", sInst), xml, out sResponse);
        }

        #endregion

        #region HTTP

        /// <summary>
        /// The service URI with the scheme and host of the oclcapi/service_host setting in place of
        /// worldcat.org's, when that setting is given (a WorldCat service on another host).
        /// </summary>
        private string ServiceUri()
        {
            return ServiceHost.Resolve(WorldCat_Service_URI).TrimEnd('/');
        }

        private static SortedDictionary<string, string> Query(params string[] pairs)
        {
            // Ordinal ordering makes the query string and the signed parameter lines come out in
            // the same order.
            SortedDictionary<string, string> q = new SortedDictionary<string, string>(StringComparer.Ordinal);
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                // Null or empty values are left out of both the URL and the signature. Kept values
                // are trimmed, and a repeated name keeps its last value.
                if (!string.IsNullOrEmpty(pairs[i + 1]))
                    q[pairs[i]] = pairs[i + 1].Trim();
            }
            return q;
        }

        private bool Send(string sMethod, string sUri, SortedDictionary<string, string> query, string sBody, out string sResponse)
        {
            sResponse = "";
            LastError = "";
            string qs = string.Join("&", query.Select(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value)));
            string url = sUri + (qs.Length > 0 ? "?" + qs : "");
            // Set before the request is made, so it is filled even when the call fails.
            Debug_Info = sMethod + " " + url + (sBody != null ? "\n" + sBody : "");
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = sMethod;
                req.Accept = "application/atom+xml";
                // Built from the same query map as the URL, just before sending, so each request
                // gets its own timestamp and nonce.
                req.Headers[HttpRequestHeader.Authorization] = Authorization(sMethod, query);
                if (sBody != null)
                {
                    // UTF8Encoding(false) writes no byte-order mark. ContentLength is the byte
                    // count, which is larger than the character count for non-ASCII text.
                    byte[] data = new UTF8Encoding(false).GetBytes(sBody);
                    req.ContentType = "application/vnd.oclc.marc21+xml";
                    req.ContentLength = data.Length;
                    using (Stream s = req.GetRequestStream())
                        s.Write(data, 0, data.Length);
                }
                else if (sMethod == "POST" || sMethod == "PUT")
                {
                    // A POST or PUT without a record still declares a zero-length body.
                    req.ContentLength = 0;
                }
                // HttpWebRequest throws WebException for error statuses, so the lines inside this
                // block run only for a success status.
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                {
                    sResponse = ReadBody(resp);
                    LastResponseCode = ((int)resp.StatusCode).ToString() + " " + resp.StatusDescription + "\n" + sResponse;
                }
                return true;
            }
            catch (WebException err)
            {
                HttpWebResponse resp = err.Response as HttpWebResponse;
                // An error status usually comes with a body, which is read so the caller sees the
                // server's message. Without any response, as on a connection failure, only the
                // exception message is kept.
                if (resp != null)
                {
                    sResponse = ReadBody(resp);
                    LastResponseCode = ((int)resp.StatusCode).ToString() + " " + resp.StatusDescription + "\n" + sResponse;
                    resp.Close();
                }
                else
                {
                    sResponse = err.Message;
                    LastResponseCode = err.Message;
                }
                // Holds the exception message plus, when there was a reply, its body.
                LastError = err.Message + (resp != null ? "\n" + sResponse : "");
                return false;
            }
            catch (Exception err)
            {
                sResponse = err.Message;
                LastResponseCode = err.Message;
                LastError = err.Message;
                return false;
            }
        }

        private static string ReadBody(HttpWebResponse resp)
        {
            // Decoded as UTF-8 whatever charset the reply declares.
            using (StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                return sr.ReadToEnd();
        }

        /// <summary>
        /// The WSKey HMAC header: a SHA-256 HMAC, keyed with the secret, of the client ID,
        /// timestamp, nonce, an empty body hash, the method, the signing host, port and path and
        /// the sorted query parameters, each on its own line.
        /// </summary>
        private string Authorization(string sMethod, SortedDictionary<string, string> query)
        {
            // Whole seconds since the Unix epoch, in UTC.
            string timestamp = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            // Sixteen hex digits taken from a new GUID, so each request carries a different nonce.
            string nonce = Guid.NewGuid().ToString("N").Substring(0, 16);
            string signature = Signature(Wskey, Secret_Key, timestamp, nonce, sMethod, query);
            // The principal ID and its namespace go into the header but are not part of the signed
            // text.
            return WSKEY_SCHEME + " clientId=\"" + Wskey + "\", timestamp=\"" + timestamp + "\", nonce=\"" + nonce +
                "\", signature=\"" + signature + "\", principalID=\"" + PrincipleID + "\", principalIDNS=\"" + PrincipleIDNS + "\"";
        }

        internal static string Signature(string sKey, string sSecret, string sTimestamp, string sNonce, string sMethod, IEnumerable<KeyValuePair<string, string>> query)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(sKey).Append('\n').Append(sTimestamp).Append('\n').Append(sNonce).Append('\n').Append("").Append('\n');
            // Host, port and path are fixed rather than taken from the request URL, so a
            // ServiceHost redirection does not change what is signed.
            sb.Append(sMethod).Append('\n').Append("www.oclc.org").Append('\n').Append("443").Append('\n').Append("/wskey").Append('\n');
            // Sorted again by ordinal key, so any map passed in signs in the same order as Send's
            // query string. Every line, the last included, ends in a newline.
            foreach (KeyValuePair<string, string> kv in query.OrderBy(k => k.Key, StringComparer.Ordinal))
                sb.Append(Uri.EscapeDataString(kv.Key)).Append('=').Append(Uri.EscapeDataString(kv.Value)).Append('\n');
            // A null secret keys the HMAC with an empty key. The 32-byte SHA-256 result comes out
            // as 44 Base64 characters.
            using (HMACSHA256 h = new HMACSHA256(Encoding.UTF8.GetBytes(sSecret ?? "")))
                return Convert.ToBase64String(h.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString())));
        }

        #endregion

        #region MARC to MARCXML

        /// <summary>
        /// One ISO 2709 record (as the batch reads it, UTF-8 text) as a MARCXML record element.
        /// </summary>
        internal static string MARCToMARCXML(string sRecord)
        {
            // Trailing CR and LF are trimmed, then the record is taken as UTF-8 bytes, because the
            // leader and directory count bytes. An é, for instance, takes two.
            byte[] rec = Encoding.UTF8.GetBytes(sRecord.TrimEnd('\r', '\n'));
            string leader = Encoding.ASCII.GetString(rec, 0, 24);
            // The five digits at leader positions 12 to 16 give where field data starts. A record
            // shorter than 24 bytes, or with non-digits there, throws.
            int baseAddr = int.Parse(leader.Substring(12, 5));
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings ws = new XmlWriterSettings { OmitXmlDeclaration = true };
            using (XmlWriter w = XmlWriter.Create(sb, ws))
            {
                w.WriteStartElement("record", MARC_NS);
                w.WriteElementString("leader", MARC_NS, leader);
                // Entries are 12 bytes each from byte 24. Reading stops at the 0x1E byte that ends
                // the directory, or when fewer than 12 bytes remain.
                for (int i = 24; i + 12 <= rec.Length && rec[i] != 0x1E; i += 12)
                {
                    string dir = Encoding.ASCII.GetString(rec, i, 12);
                    // An entry such as 245002000045 splits into tag 245, length 0020 and start
                    // 00045. That field is read for 20 bytes from baseAddr + 45.
                    string tag = dir.Substring(0, 3);
                    int len = int.Parse(dir.Substring(3, 4));
                    int start = int.Parse(dir.Substring(7, 5));
                    // The length includes the field's own 0x1E terminator, which is trimmed here.
                    string field = Encoding.UTF8.GetString(rec, baseAddr + start, len).TrimEnd((char)0x1E);
                    // All-digit tags below 010, that is 001 to 009, become control fields with no
                    // indicators or subfields. Every other tag becomes a datafield.
                    if (string.CompareOrdinal(tag, "010") < 0 && tag.All(char.IsDigit))
                    {
                        w.WriteStartElement("controlfield", MARC_NS);
                        w.WriteAttributeString("tag", tag);
                        w.WriteString(field);
                        w.WriteEndElement();
                        continue;
                    }
                    string[] parts = field.Split((char)0x1F);
                    // The text before the first 0x1F holds the indicators, padded so a short or
                    // missing pair becomes spaces. For example, "10", then 0x1F, then "aTitle"
                    // gives ind1 1, ind2 0 and subfield a with "Title".
                    string ind = parts[0].PadRight(2);
                    w.WriteStartElement("datafield", MARC_NS);
                    w.WriteAttributeString("tag", tag);
                    w.WriteAttributeString("ind1", ind.Substring(0, 1));
                    w.WriteAttributeString("ind2", ind.Substring(1, 1));
                    for (int p = 1; p < parts.Length; p++)
                    {
                        // Two delimiters in a row leave an empty piece, which is skipped rather
                        // than written as a subfield with no code.
                        if (parts[p].Length == 0)
                            continue;
                        w.WriteStartElement("subfield", MARC_NS);
                        w.WriteAttributeString("code", parts[p].Substring(0, 1));
                        w.WriteString(parts[p].Substring(1));
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        #endregion
    }

    /// <summary>
    /// Where the WorldCat services are reached: the scheme and host of a service URI are replaced
    /// by the oclcapi/service_host setting when it is given.
    /// </summary>
    internal static class ServiceHost
    {
        /// <summary>
        /// The setting is read only when both globals exist. Any exception while reading it counts
        /// as no setting, and the URI is then returned unchanged.
        /// </summary>
        internal static string Resolve(string sUri)
        {
            string host = "";
            try
            {
                if (MarcEdit.cglobal.cxmlini != null && MarcEdit.cglobal.mglobal != null)
                    MarcEdit.cglobal.cxmlini.GetSettings(MarcEdit.cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "service_host", "", ref host);
            }
            catch
            {
                host = "";
            }
            if (string.IsNullOrEmpty(host))
                return sUri;
            Uri u = new Uri(sUri);
            // The setting is used as given, scheme included, with trailing slashes removed. The
            // URI's path and query are appended, so the original scheme, host and port are
            // dropped.
            return host.TrimEnd('/') + u.PathAndQuery;
        }
    }
}
