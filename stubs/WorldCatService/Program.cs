// Stands in for OCLC's WorldCat web services (the Metadata API: bib/data, lbd/data, ih/data,
// bib/holdinglibraries; the Search API's SRU service; and the Classify service, classify2/Classify)
// for the program's OCLC screens.
// It keeps, in memory, the records, local data and holdings it is sent and answers reads and
// searches from them.
//
// Usage: WorldCatService <port> [records.xml] [wskey secret]
//   records.xml: a MARCXML collection loaded at start (records keep their 001 as OCLC number).
//   wskey secret: when given, metadata requests must carry a WSKey HMAC signature made with them
//   and searches the wskey; otherwise any key is taken.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace WorldCatService
{
    public class Program
    {
        const string MarcNs = "http://www.loc.gov/MARC21/slim";

        static readonly object gate = new object();
        static readonly XmlDocument store = new XmlDocument();
        static readonly Dictionary<string, XmlElement> bibs = new Dictionary<string, XmlElement>();
        static readonly Dictionary<string, XmlElement> local = new Dictionary<string, XmlElement>();
        static readonly HashSet<string> holdings = new HashSet<string>();
        static readonly Dictionary<string, SortedSet<string>> holdingCodes = new Dictionary<string, SortedSet<string>>();
        static long nextNumber = 900000001;
        static string key, secret;

        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            if (args.Length > 1 && args[1].Length > 0)
                Load(args[1]);
            if (args.Length > 3)
            {
                key = args[2];
                secret = args[3];
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("WorldCat stand-in listening on http://127.0.0.1:" + port + "/");
            Console.Out.Flush();
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try
                {
                    lock (gate)
                        Handle(ctx);
                }
                catch (Exception err)
                {
                    Reply(ctx, 500, Error("500", err.Message));
                }
            }
        }

        static void Load(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            foreach (XmlElement r in doc.GetElementsByTagName("record", MarcNs))
            {
                XmlElement rec = (XmlElement)store.ImportNode(r, true);
                string ocn = Number(rec);
                if (ocn.Length == 0)
                    SetControl(rec, "001", ocn = (nextNumber++).ToString());
                bibs[ocn] = rec;
            }
        }

        static void Handle(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            string path = req.Url.AbsolutePath.TrimEnd('/');
            string method = req.HttpMethod;
            if (path.EndsWith("/sru"))
            {
                if (key != null && req.QueryString["wskey"] != key)
                {
                    Reply(ctx, 401, Error("401", "Invalid wskey"));
                    return;
                }
                Reply(ctx, 200, Search(req));
                return;
            }
            if (key != null && !Signed(req) && !path.StartsWith("/classify2"))
            {
                Reply(ctx, 401, Error("401", "The WSKey signature could not be verified"));
                return;
            }
            string inst = req.QueryString["inst"] ?? "";
            string code = req.QueryString["holdingLibraryCode"];
            if (!string.IsNullOrEmpty(code) && inst.Length > 0)
                Codes(inst).Add(code);

            if (path == "/bib/holdinglibraries" && method == "GET")
            {
                StringBuilder sb = new StringBuilder("<entries>");
                foreach (string c in Codes(inst))
                    sb.Append("<entry><content><holdingCode>").Append(SecurityElement(c)).Append("</holdingCode></content></entry>");
                Reply(ctx, 200, sb.Append("</entries>").ToString());
            }
            else if (path == "/ih/data")
            {
                string ocn = Digits(req.QueryString["oclcNumber"] ?? "");
                if (method == "GET")
                {
                    StringBuilder sb = new StringBuilder("<holdings oclcNumber=\"" + ocn + "\">");
                    foreach (string h in holdings.Where(x => x.EndsWith("|" + ocn)))
                        sb.Append("<holding inst=\"").Append(SecurityElement(h.Substring(0, h.IndexOf('|')))).Append("\"/>");
                    Reply(ctx, 200, sb.Append("</holdings>").ToString());
                }
                else if (!bibs.ContainsKey(ocn))
                    Reply(ctx, 404, Error("404", "Record not found: " + ocn));
                else if (method == "POST")
                {
                    if (holdings.Add(inst + "|" + ocn))
                        Reply(ctx, 201, "<holding inst=\"" + SecurityElement(inst) + "\" oclcNumber=\"" + ocn + "\"/>");
                    else
                        Reply(ctx, 409, Error("409", "Holding already set"));
                }
                else if (method == "DELETE")
                {
                    if (holdings.Remove(inst + "|" + ocn))
                        Reply(ctx, 200, "<holding inst=\"" + SecurityElement(inst) + "\" oclcNumber=\"" + ocn + "\" deleted=\"true\"/>");
                    else
                        Reply(ctx, 409, Error("409", "Holding not set"));
                }
                else
                    Reply(ctx, 405, Error("405", "Method not allowed"));
            }
            else if (path == "/classify2/Classify")
            {
                Reply(ctx, 200, Classify(req));
            }
            else if (path == "/bib/validateFull" && method == "POST")
            {
                XmlElement sent = Body(req);
                List<string> errors = sent == null ? new List<string> { "The body is not a MARCXML record" } : Validate(sent);
                StringBuilder sb = new StringBuilder("<validationErrors>");
                foreach (string e in errors)
                    sb.Append("<validationError>").Append(SecurityElement(e)).Append("</validationError>");
                Reply(ctx, errors.Count == 0 ? 200 : 400, sb.Append("</validationErrors>").ToString());
            }
            else if (path.StartsWith("/bib/data"))
            {
                if (method == "GET")
                {
                    string ocn = Digits(path.Substring("/bib/data".Length).TrimStart('/'));
                    XmlElement rec;
                    if (bibs.TryGetValue(ocn, out rec))
                        Reply(ctx, 200, rec.OuterXml);
                    else
                        Reply(ctx, 404, Error("404", "Record not found: " + ocn));
                    return;
                }
                // A record is stored on POST or PUT without the Validate checks, which run only
                // for /bib/validateFull, while the Metadata API validates a record it is asked to
                // create or replace.
                XmlElement sent = Body(req);
                if (sent == null)
                    Reply(ctx, 400, Error("400", "The body is not a MARCXML record"));
                else if (method == "POST")
                {
                    string ocn = (nextNumber++).ToString();
                    SetControl(sent, "001", ocn);
                    SetControl(sent, "003", "OCoLC");
                    bibs[ocn] = sent;
                    if (inst.Length > 0)
                        holdings.Add(inst + "|" + ocn);
                    Reply(ctx, 201, sent.OuterXml);
                }
                else if (method == "PUT")
                {
                    string ocn = Number(sent);
                    if (!bibs.ContainsKey(ocn))
                        Reply(ctx, 404, Error("404", "Record not found: " + ocn));
                    else
                    {
                        SetControl(sent, "001", ocn);
                        bibs[ocn] = sent;
                        Reply(ctx, 200, sent.OuterXml);
                    }
                }
                else
                    Reply(ctx, 405, Error("405", "Method not allowed"));
            }
            else if (path.StartsWith("/lbd/data"))
            {
                XmlElement sent = method == "GET" ? null : Body(req);
                if (method == "GET")
                {
                    XmlElement rec;
                    if (local.TryGetValue(path.Substring("/lbd/data".Length).TrimStart('/'), out rec))
                        Reply(ctx, 200, rec.OuterXml);
                    else
                        Reply(ctx, 404, Error("404", "Local record not found"));
                }
                else if (sent == null)
                    Reply(ctx, 400, Error("400", "The body is not a MARCXML record"));
                else if (method == "POST")
                {
                    string ocn = Control(sent, "004");
                    if (ocn.Length == 0)
                        ocn = Number(sent);
                    if (!bibs.ContainsKey(ocn))
                    {
                        Reply(ctx, 404, Error("404", "Record not found: " + ocn));
                        return;
                    }
                    string id = (nextNumber++).ToString();
                    SetControl(sent, "001", id);
                    SetControl(sent, "004", ocn);
                    local[id] = sent;
                    Reply(ctx, 201, sent.OuterXml);
                }
                else if (method == "DELETE")
                {
                    string id = Control(sent, "001");
                    if (!local.ContainsKey(id))
                    {
                        string ocn = Control(sent, "004").Length > 0 ? Digits(Control(sent, "004")) : Number(sent);
                        id = local.Where(kv => Control(kv.Value, "004") == ocn).Select(kv => kv.Key).FirstOrDefault() ?? "";
                    }
                    if (local.Remove(id))
                        Reply(ctx, 200, "<deleted id=\"" + id + "\"/>");
                    else
                        Reply(ctx, 404, Error("404", "Local record not found"));
                }
                else
                    Reply(ctx, 405, Error("405", "Method not allowed"));
            }
            else
                Reply(ctx, 404, Error("404", "No service at " + path));
        }

        // Classify: the records matching the ISBN, OCLC number or title/author words given, and
        // the DDC (082) and LCC (050) numbers they carry most often.
        static string Classify(HttpListenerRequest req)
        {
            string isbn = req.QueryString["isbn"], oclc = req.QueryString["oclc"], title = req.QueryString["title"], author = req.QueryString["author"];
            List<XmlElement> hits = bibs.Values.Where(r =>
                (isbn == null || Clause(r, "srw.bn", isbn)) && (oclc == null || Clause(r, "srw.no", oclc)) &&
                (title == null || Clause(r, "srw.ti", title)) && (author == null || Clause(r, "srw.au", author))).ToList();
            if (isbn == null && oclc == null && title == null && author == null)
                return "<classify xmlns=\"http://classify.oclc.org\"><response code=\"100\"/></classify>";
            if (hits.Count == 0)
                return "<classify xmlns=\"http://classify.oclc.org\"><response code=\"102\"/></classify>";
            // Response code 4 still carries recommendations here; in the Classify service, code 4
            // answers with a list of works to choose from and gives no recommendations.
            StringBuilder sb = new StringBuilder("<classify xmlns=\"http://classify.oclc.org\"><response code=\"" + (hits.Count == 1 ? "0" : "4") + "\"/><recommendations>");
            foreach (string[] t in new[] { new[] { "ddc", "082" }, new[] { "lcc", "050" } })
            {
                string top = hits.SelectMany(r => Subfields(r, t[1], "a")).GroupBy(x => x).OrderByDescending(g => g.Count()).Select(g => g.Key).FirstOrDefault();
                // holdings is set to the number of matching records, whereas Classify gives the
                // count of library holdings that carry that class number.
                if (top != null)
                    sb.Append("<").Append(t[0]).Append("><mostPopular holdings=\"").Append(hits.Count).Append("\" sfa=\"").Append(SecurityElement(top)).Append("\"/></").Append(t[0]).Append(">");
            }
            return sb.Append("</recommendations></classify>").ToString();
        }

        // The checks a record must pass before WorldCat takes it: a 24-character leader, an 008 of
        // 40 characters, a 040 cataloguing source and a 245 title with $a.
        static List<string> Validate(XmlElement rec)
        {
            // Only these four checks run; WorldCat's validation also checks fields, indicators and
            // subfields against MARC and OCLC rules, so a record that passes here can still fail
            // there.
            List<string> errors = new List<string>();
            XmlElement leader = rec.GetElementsByTagName("leader", MarcNs).OfType<XmlElement>().FirstOrDefault();
            if (leader == null || leader.InnerText.Length != 24)
                errors.Add("Leader: must be 24 characters");
            XmlElement cf008 = rec.GetElementsByTagName("controlfield", MarcNs).OfType<XmlElement>().FirstOrDefault(c => c.GetAttribute("tag") == "008");
            string f008 = cf008 == null ? "" : cf008.InnerText;
            if (f008.Length == 0)
                errors.Add("008: missing");
            else if (f008.Length != 40)
                errors.Add("008: must be 40 characters, found " + f008.Length);
            if (!Fields(rec, "040").Any())
                errors.Add("040: missing");
            if (!Subfields(rec, "245", "a").Any())
                errors.Add("245: missing title ($a)");
            return errors;
        }

        // --- WSKey HMAC ---------------------------------------------------------------------

        static bool Signed(HttpListenerRequest req)
        {
            string auth = req.Headers["Authorization"] ?? "";
            Dictionary<string, string> p = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(auth, "(\\w+)=\"([^\"]*)\""))
                p[m.Groups[1].Value] = m.Groups[2].Value;
            string id, ts, nonce, sig;
            if (!p.TryGetValue("clientId", out id) || !p.TryGetValue("timestamp", out ts) || !p.TryGetValue("nonce", out nonce) || !p.TryGetValue("signature", out sig))
                return false;
            if (id != key)
                return false;
            // The timestamp and nonce only enter the signed text; nothing here rejects an old
            // timestamp or a reused nonce, as OCLC's WSKey check does.
            StringBuilder sb = new StringBuilder();
            sb.Append(id).Append('\n').Append(ts).Append('\n').Append(nonce).Append('\n').Append('\n');
            sb.Append(req.HttpMethod).Append('\n').Append("www.oclc.org\n443\n/wskey\n");
            foreach (string k in req.QueryString.AllKeys.Where(k => k != null).OrderBy(k => k, StringComparer.Ordinal))
                sb.Append(Uri.EscapeDataString(k)).Append('=').Append(Uri.EscapeDataString(req.QueryString[k])).Append('\n');
            using (HMACSHA256 h = new HMACSHA256(Encoding.UTF8.GetBytes(secret)))
                return Convert.ToBase64String(h.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()))) == sig;
        }

        // --- SRU search ---------------------------------------------------------------------

        static string Search(HttpListenerRequest req)
        {
            // An empty or missing query gives zero records here, where an SRU server answers with
            // a diagnostic for a missing mandatory parameter.
            string query = req.QueryString["query"] ?? "";
            int max = 10;
            int.TryParse(req.QueryString["maximumRecords"] ?? req.QueryString["maxrecords"] ?? "10", out max);
            int start = 1;
            int.TryParse(req.QueryString["startRecord"] ?? "1", out start);
            List<XmlElement> hits = bibs.Values.Where(r => Matches(r, query)).ToList();
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?><searchRetrieveResponse xmlns=\"http://www.loc.gov/zing/srw/\">");
            sb.Append("<version>1.1</version><numberOfRecords>").Append(hits.Count).Append("</numberOfRecords><records>");
            int pos = 0;
            foreach (XmlElement r in hits.Skip(Math.Max(0, start - 1)).Take(max))
            {
                pos++;
                sb.Append("<record><recordSchema>info:srw/schema/1/marcxml</recordSchema><recordPacking>xml</recordPacking><recordData>");
                sb.Append(r.OuterXml);
                sb.Append("</recordData><recordPosition>").Append(start - 1 + pos).Append("</recordPosition></record>");
            }
            sb.Append("</records></searchRetrieveResponse>");
            return sb.ToString();
        }

        // CQL of index = "term" clauses joined by and / or / not, read left to right.
        static bool Matches(XmlElement rec, string cql)
        {
            bool? result = null;
            string op = "and";
            // Parentheses, prox and relation modifiers are not parsed, and a clause whose term is
            // not quoted is skipped; all, any, exact and = all match as Clause does, where CQL
            // gives each relation its own meaning.
            foreach (Match m in Regex.Matches(cql, "(?:\\b(and|or|not)\\s+)?([\\w.]+)\\s*(?:=|all|any|exact)\\s*\"([^\"]*)\"", RegexOptions.IgnoreCase))
            {
                if (m.Groups[1].Success)
                    op = m.Groups[1].Value.ToLower();
                bool hit = Clause(rec, m.Groups[2].Value.ToLower(), m.Groups[3].Value);
                if (result == null)
                    result = hit;
                else if (op == "or")
                    result = result.Value || hit;
                else if (op == "not")
                    result = result.Value && !hit;
                else
                    result = result.Value && hit;
            }
            return result ?? false;
        }

        static bool Clause(XmlElement rec, string index, string term)
        {
            switch (index)
            {
                case "srw.ti":
                    return Words(Fields(rec, "245", "240", "246"), term);
                case "srw.au":
                    return Words(Fields(rec, "100", "110", "111", "700", "710", "711"), term);
                case "srw.bn":
                    return Subfields(rec, "020", "a").Any(s => Norm(s).StartsWith(Norm(term)));
                case "srw.no":
                    return Number(rec) == Digits(term);
                case "srw.lc":
                    return Fields(rec, "050", "090").Any(s => Norm(s).StartsWith(Norm(term)));
                // An index that is not listed searches every datafield here, where an SRU server
                // answers with an unsupported-index diagnostic.
                default:
                    return Words(Fields(rec), term);
            }
        }

        static bool Words(IEnumerable<string> fields, string term)
        {
            string text = " " + string.Join(" ", fields.Select(f => Regex.Replace(f.ToLower(), "[^\\w]+", " "))) + " ";
            return Regex.Split(term.ToLower(), "[^\\w]+").Where(w => w.Length > 0).All(w => text.Contains(" " + w + " "));
        }

        static string Norm(string s)
        {
            return Regex.Replace(s.ToLower(), "[^a-z0-9]", "");
        }

        // --- MARCXML ------------------------------------------------------------------------

        static IEnumerable<string> Fields(XmlElement rec, params string[] tags)
        {
            foreach (XmlElement df in rec.GetElementsByTagName("datafield", MarcNs))
            {
                if (tags.Length == 0 || tags.Contains(df.GetAttribute("tag")))
                    yield return string.Join(" ", df.ChildNodes.OfType<XmlElement>().Select(s => s.InnerText));
            }
        }

        static IEnumerable<string> Subfields(XmlElement rec, string tag, string code)
        {
            foreach (XmlElement df in rec.GetElementsByTagName("datafield", MarcNs))
            {
                if (df.GetAttribute("tag") != tag)
                    continue;
                foreach (XmlElement sf in df.ChildNodes.OfType<XmlElement>())
                    if (sf.GetAttribute("code") == code)
                        yield return sf.InnerText;
            }
        }

        static string Control(XmlElement rec, string tag)
        {
            foreach (XmlElement cf in rec.GetElementsByTagName("controlfield", MarcNs))
                if (cf.GetAttribute("tag") == tag)
                    return cf.InnerText.Trim();
            return "";
        }

        // The OCLC number: 001 (digits after ocm/ocn/on), else 035 $a "(OCoLC)".
        static string Number(XmlElement rec)
        {
            string n = Digits(Control(rec, "001"));
            if (n.Length > 0)
                return n;
            string o = Subfields(rec, "035", "a").FirstOrDefault(s => s.StartsWith("(OCoLC)"));
            return o == null ? "" : Digits(o.Substring(7));
        }

        static string Digits(string s)
        {
            s = s.Trim();
            string d = s.TrimStart('o', 'c', 'm', 'n');
            return d.Length > 0 && d.All(char.IsDigit) ? d : "";
        }

        static void SetControl(XmlElement rec, string tag, string value)
        {
            XmlElement cf = rec.GetElementsByTagName("controlfield", MarcNs).OfType<XmlElement>().FirstOrDefault(c => c.GetAttribute("tag") == tag);
            if (cf == null)
            {
                cf = rec.OwnerDocument.CreateElement("controlfield", MarcNs);
                cf.SetAttribute("tag", tag);
                XmlNode after = rec.ChildNodes.OfType<XmlElement>().LastOrDefault(c => c.LocalName == "leader" ||
                    (c.LocalName == "controlfield" && string.CompareOrdinal(c.GetAttribute("tag"), tag) < 0));
                if (after != null)
                    rec.InsertAfter(cf, after);
                else
                    rec.PrependChild(cf);
            }
            cf.InnerText = value;
        }

        static XmlElement Body(HttpListenerRequest req)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                using (StreamReader sr = new StreamReader(req.InputStream, Encoding.UTF8))
                    doc.LoadXml(sr.ReadToEnd());
                XmlElement r = doc.GetElementsByTagName("record", MarcNs).OfType<XmlElement>().FirstOrDefault();
                return r == null ? null : (XmlElement)store.ImportNode(r, true);
            }
            catch (XmlException)
            {
                return null;
            }
        }

        static SortedSet<string> Codes(string inst)
        {
            SortedSet<string> s;
            if (!holdingCodes.TryGetValue(inst, out s))
                holdingCodes[inst] = s = new SortedSet<string>();
            return s;
        }

        static string SecurityElement(string s)
        {
            return System.Security.SecurityElement.Escape(s);
        }

        static string Error(string code, string message)
        {
            return "<error><code>" + code + "</code><message>" + SecurityElement(message) + "</message></error>";
        }

        static void Reply(HttpListenerContext ctx, int status, string body)
        {
            byte[] data = new UTF8Encoding(false).GetBytes(body);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/xml; charset=utf-8";
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.Close();
        }
    }
}
