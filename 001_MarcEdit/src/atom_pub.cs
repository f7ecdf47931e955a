using System;
using System.IO;
using System.Net;
using System.Text;

namespace MarcEdit
{
    /// <summary>
    /// Publishes records to an AtomPub (RFC 5023) collection: each MARCXML record is posted as
    /// the content of an Atom entry to the collection URL of the settings (atompub_url, with
    /// atompub_username/atompub_password for Basic authentication when set).
    /// </summary>
    public class atom_pub
    {
        /// <summary>Posts one MARCXML record and returns the server's answer (or the error).</summary>
        public string Upload(string sMARCXML)
        {
            string url = "", user = "", password = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_url", "", ref url);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_username", "", ref user);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_password", "", ref password);
            if (url.Trim().Length == 0)
                return "No AtomPub collection URL is set (atompub_url).";

            // The record goes in whole; its XML declaration is dropped so it can sit in the entry.
            string record = sMARCXML;
            if (record.TrimStart().StartsWith("<?xml"))
                record = record.Substring(record.IndexOf("?>") + 2).Trim();
            string entry = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
                "<entry xmlns=\"http://www.w3.org/2005/Atom\">\n" +
                "<id>urn:uuid:" + Guid.NewGuid().ToString() + "</id>\n" +
                "<title>MARC record</title>\n" +
                "<updated>" + DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ") + "</updated>\n" +
                "<author><name>MarcEdit</name></author>\n" +
                "<content type=\"application/xml\">" + record + "</content>\n</entry>";

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/atom+xml;type=entry";
                request.UserAgent = cglobal.HTTPUSERAGENT;
                if (user.Length > 0)
                    request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
                byte[] body = Encoding.UTF8.GetBytes(entry);
                request.ContentLength = body.Length;
                using (Stream s = request.GetRequestStream())
                    s.Write(body, 0, body.Length);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return ((int)response.StatusCode).ToString() + " " + response.Headers["Location"] + "\n" + reader.ReadToEnd();
            }
            catch (WebException e)
            {
                return e.Message;
            }
        }
    }
}
