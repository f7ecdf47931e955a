// Stand-in for the library systems the record editor sends records to, which cannot be had here:
// the Alma bibliographic REST API (almaws/v1: bibs and holdings, API key in the Authorization
// header), the Koha svc API (cgi-bin/koha/svc: authentication, new_bib, bib/{id}) and the local
// record database service (records/{id}, records?q=). One HTTP listener on 127.0.0.1 keeps every
// record it is sent, in memory, and answers from them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;

namespace IlsServices
{
    public class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string almaKey, kohaUser, kohaPassword;
        private readonly object gate = new object();
        private int nextId = 1000;
        private readonly HashSet<string> kohaSessions = new HashSet<string>();

        /// <summary>Alma bibs by mms_id: the record element as sent.</summary>
        public readonly Dictionary<string, string> AlmaBibs = new Dictionary<string, string>();
        /// <summary>Alma holdings by bib id, then holding id.</summary>
        public readonly Dictionary<string, SortedDictionary<string, string>> AlmaHoldings = new Dictionary<string, SortedDictionary<string, string>>();
        /// <summary>Koha bibs by biblionumber: MARCXML as sent.</summary>
        public readonly Dictionary<string, string> KohaBibs = new Dictionary<string, string>();
        /// <summary>Local database records by id: mnemonic text as sent.</summary>
        public readonly Dictionary<string, string> LocalRecords = new Dictionary<string, string>();

        public int Port { get; }
        public string BaseUrl { get { return "http://127.0.0.1:" + Port; } }

        public Server(int port, string almaKey, string kohaUser, string kohaPassword)
        {
            Port = port;
            this.almaKey = almaKey;
            this.kohaUser = kohaUser;
            this.kohaPassword = kohaPassword;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public static void Main(string[] args)
        {
            // IlsServices.exe PORT ALMA_API_KEY KOHA_USER KOHA_PASSWORD
            using (Server s = new Server(int.Parse(args[0]), args[1], args[2], args[3]))
            {
                Console.WriteLine("Listening on " + s.BaseUrl + " (Ctrl+C stops)");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); }
                catch { return; }
                try
                {
                    string body;
                    using (StreamReader r = new StreamReader(c.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                    int status;
                    string reply;
                    lock (gate) reply = Answer(c, body, out status);
                    c.Response.StatusCode = status;
                    // Every reply here is XML whatever the request's Accept header or format
                    // parameter asks for, unlike Alma, which can answer in JSON.
                    c.Response.ContentType = "application/xml; charset=utf-8";
                    byte[] data = Encoding.UTF8.GetBytes(reply);
                    c.Response.OutputStream.Write(data, 0, data.Length);
                }
                catch (Exception ex)
                {
                    c.Response.StatusCode = 400;
                    byte[] data = Encoding.UTF8.GetBytes("<error>" + SecurityElementEscape(ex.Message) + "</error>");
                    c.Response.OutputStream.Write(data, 0, data.Length);
                }
                c.Response.Close();
            }
        }

        private string Answer(HttpListenerContext c, string body, out int status)
        {
            status = 200;
            string method = c.Request.HttpMethod;
            string[] p = c.Request.Url.AbsolutePath.Trim('/').Split('/');
            if (p.Length >= 3 && p[0] == "almaws" && p[1] == "v1" && p[2] == "bibs")
                return Alma(c, method, p, body, ref status);
            if (p.Length >= 4 && p[0] == "cgi-bin" && p[1] == "koha" && p[2] == "svc")
                return Koha(c, method, p, body, ref status);
            if (p.Length >= 1 && p[0] == "records")
                return Local(c, method, p, body, ref status);
            status = 404;
            return "<error>unknown path</error>";
        }

        private string Alma(HttpListenerContext c, string method, string[] p, string body, ref int status)
        {
            // Only the Authorization header is checked in this stub, so a request that carries the
            // key as an apikey query parameter gets 401 here. Real Alma accepts the key in that
            // parameter too.
            if (c.Request.Headers["Authorization"] != "apikey " + almaKey)
            {
                status = 401;
                return "<web_service_result><errorsExist>true</errorsExist><errorList><error><errorMessage>Invalid API key</errorMessage></error></errorList></web_service_result>";
            }
            if (p.Length == 4 && p[3] == "test")
                return "<test>GET request successful.</test>";
            if (p.Length == 3 && method == "POST")
            {
                // One counter starting at 1000 issues the ids for Alma bibs, Alma holdings and
                // Koha bibs alike, so ids are short, shared across services and restart with each
                // run. The real systems each issue their own ids.
                string id = (nextId++).ToString();
                AlmaBibs[id] = RecordOf(body);
                return Bib(id);
            }
            if (p.Length < 4 || !AlmaBibs.ContainsKey(p[3]))
            {
                status = 400;
                return "<web_service_result><errorsExist>true</errorsExist><errorList><error><errorMessage>No bib record found</errorMessage></error></errorList></web_service_result>";
            }
            string bibid = p[3];
            if (p.Length == 4)
            {
                if (method == "PUT") AlmaBibs[bibid] = RecordOf(body);
                return Bib(bibid);
            }
            if (!AlmaHoldings.ContainsKey(bibid)) AlmaHoldings[bibid] = new SortedDictionary<string, string>();
            SortedDictionary<string, string> holdings = AlmaHoldings[bibid];
            if (p.Length == 5 && method == "GET")
            {
                StringBuilder sb = new StringBuilder("<holdings total_record_count=\"" + holdings.Count + "\">");
                foreach (string hid in holdings.Keys) sb.Append("<holding><holding_id>" + hid + "</holding_id></holding>");
                return sb.Append("</holdings>").ToString();
            }
            if (p.Length == 5 && method == "POST")
            {
                string hid = (nextId++).ToString();
                holdings[hid] = RecordOf(body);
                return Holding(hid, holdings[hid]);
            }
            if (p.Length == 6 && holdings.ContainsKey(p[5]))
            {
                if (method == "PUT") holdings[p[5]] = RecordOf(body);
                return Holding(p[5], holdings[p[5]]);
            }
            status = 400;
            return "<web_service_result><errorsExist>true</errorsExist><errorList><error><errorMessage>No holdings record found</errorMessage></error></errorList></web_service_result>";
        }

        private string Bib(string id)
        {
            return "<bib><mms_id>" + id + "</mms_id>" + AlmaBibs[id] + "</bib>";
        }

        private static string Holding(string id, string record)
        {
            return "<holding><holding_id>" + id + "</holding_id>" + record + "</holding>";
        }

        // The record element of a bib or holding body, without namespace, as Alma keeps it.
        private static string RecordOf(string body)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(body);
            XmlNode rec = null;
            foreach (XmlNode n in doc.DocumentElement.ChildNodes)
                if (n.LocalName == "record") rec = n;
            if (rec == null) throw new InvalidDataException("no record element");
            return PlainXml(rec);
        }

        private static string PlainXml(XmlNode n)
        {
            if (n.NodeType == XmlNodeType.Text) return SecurityElementEscape(n.Value);
            if (n.NodeType != XmlNodeType.Element) return "";
            StringBuilder sb = new StringBuilder("<" + n.LocalName);
            foreach (XmlAttribute a in n.Attributes)
                if (a.Prefix != "xmlns" && a.Name != "xmlns") sb.Append(" " + a.LocalName + "=\"" + SecurityElementEscape(a.Value) + "\"");
            sb.Append(">");
            foreach (XmlNode ch in n.ChildNodes) sb.Append(PlainXml(ch));
            return sb.Append("</" + n.LocalName + ">").ToString();
        }

        private string Koha(HttpListenerContext c, string method, string[] p, string body, ref int status)
        {
            if (p[3] == "authentication")
            {
                var form = HttpUtility.ParseQueryString(body);
                if (form["userid"] != kohaUser || form["password"] != kohaPassword)
                    return "<response><status>failed</status></response>";
                string session = Guid.NewGuid().ToString("N");
                kohaSessions.Add(session);
                c.Response.AppendCookie(new Cookie("CGISESSID", session, "/"));
                return "<response><status>ok</status></response>";
            }
            Cookie cookie = c.Request.Cookies["CGISESSID"];
            if (cookie == null || !kohaSessions.Contains(cookie.Value))
            {
                status = 403;
                return "<response><auth_status>expired</auth_status></response>";
            }
            if (p[3] == "new_bib" && method == "POST")
            {
                string id = (nextId++).ToString();
                KohaBibs[id] = body;
                return "<response><status>ok</status><biblionumber>" + id + "</biblionumber></response>";
            }
            if (p[3] == "bib" && p.Length == 5 && KohaBibs.ContainsKey(p[4]))
            {
                if (method == "POST")
                {
                    KohaBibs[p[4]] = body;
                    return "<response><status>ok</status><biblionumber>" + p[4] + "</biblionumber></response>";
                }
                return KohaBibs[p[4]];
            }
            status = 404;
            return "<response><status>failed</status></response>";
        }

        private string Local(HttpListenerContext c, string method, string[] p, string body, ref int status)
        {
            if (p.Length == 2)
            {
                string id = Uri.UnescapeDataString(p[1]);
                if (method == "PUT")
                {
                    LocalRecords[id] = body;
                    return "<response><status>ok</status><id>" + SecurityElementEscape(id) + "</id></response>";
                }
                if (LocalRecords.ContainsKey(id))
                    return "<records><record id=\"" + SecurityElementEscape(id) + "\">" + SecurityElementEscape(LocalRecords[id]) + "</record></records>";
                status = 404;
                return "<records/>";
            }
            // records?q=term: every record whose text holds the term, without regard to case.
            string q = c.Request.QueryString["q"] ?? "";
            StringBuilder sb = new StringBuilder("<records>");
            foreach (var kv in LocalRecords)
                if (kv.Value.IndexOf(q, StringComparison.OrdinalIgnoreCase) > -1)
                    sb.Append("<record id=\"" + SecurityElementEscape(kv.Key) + "\">" + SecurityElementEscape(kv.Value) + "</record>");
            return sb.Append("</records>").ToString();
        }

        private static string SecurityElementEscape(string s)
        {
            return System.Security.SecurityElement.Escape(s);
        }
    }
}
