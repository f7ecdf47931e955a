using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace local_api
{
    /// <summary>
    /// Client for the local record database service: Database_Host is its base URL, and each
    /// record (mnemonic text) is stored under its id with PUT records/{id} and found with
    /// GET records?q=term.
    /// </summary>
    public class Bib_Actions
    {
        public string Database_Host { get; set; }
        public string Error_Message { get; set; } = "";

        /// <summary>
        /// Stores the record under recID, the database's own id, or, for a record the database
        /// has not yet given one, under recIDField, its control number. The flag is not read (the
        /// caller always passes false).
        /// </summary>
        public bool UpdateRecord(string record, string recID, bool flag, string recIDField)
        {
            string id = string.IsNullOrEmpty(recID) ? recIDField : recID;
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Database_Host.TrimEnd('/') + "/records/" + Uri.EscapeDataString(id));
                req.Method = "PUT";
                req.ContentType = "text/plain; charset=utf-8";
                byte[] data = Encoding.UTF8.GetBytes(record);
                using (Stream st = req.GetRequestStream()) st.Write(data, 0, data.Length);
                req.GetResponse().Close();
                return true;
            }
            catch (WebException we)
            {
                Error_Message = we.Message;
                return false;
            }
        }

        /// <summary>The records (mnemonic text) holding the term; none on error.</summary>
        public List<string> Search(string term)
        {
            List<string> records = new List<string>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                using (WebResponse resp = WebRequest.Create(Database_Host.TrimEnd('/') + "/records?q=" + Uri.EscapeDataString(term)).GetResponse())
                using (StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                    doc.LoadXml(sr.ReadToEnd());
                foreach (XmlNode n in doc.SelectNodes("/records/record"))
                    records.Add(n.InnerText);
            }
            catch (WebException we)
            {
                Error_Message = we.Message;
            }
            return records;
        }
    }
}
