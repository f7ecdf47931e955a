// Stand-in for an OAI-PMH 2.0 data provider (the repositories the OAI harvester asks): serves
// ListRecords (paged with resumption tokens), GetRecord and the protocol's errors from a folder
// of records, on 127.0.0.1.
//
//   mono OaiProvider.exe FOLDER PORT [PAGESIZE [busy]]
//
// Each *.xml file in FOLDER is one record's metadata: its root element's namespace gives its
// metadataPrefix (MARC21 slim: marc21, oai_dc: oai_dc, MODS: mods). A subfolder is a set named
// after it. The identifier is "oai:local:" + the file's path below FOLDER without ".xml", the
// datestamp the file's last write date. The base URL is http://127.0.0.1:PORT/oai. With "busy" the
// provider is under load: the first request for each resumption token is answered 503 with
// Retry-After: 1, and the same request again is served.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace OaiProvider
{
    class Item
    {
        public string Identifier, Prefix, Set, Datestamp;
        public XmlElement Metadata;
    }

    class OaiException : Exception
    {
        public readonly string Code;
        public OaiException(string code, string message) : base(message) { Code = code; }
    }

    public class Program
    {
        const string OAI_NS = "http://www.openarchives.org/OAI/2.0/";
        static readonly Dictionary<string, string> Prefixes = new Dictionary<string, string>
        {
            { "http://www.loc.gov/MARC21/slim", "marc21" },
            { "http://www.openarchives.org/OAI/2.0/oai_dc/", "oai_dc" },
            { "http://www.loc.gov/mods/v3", "mods" },
        };

        static List<Item> items = new List<Item>();
        static int pageSize = 2;
        static bool busy;
        static readonly HashSet<string> tokensAsked = new HashSet<string>();

        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: OaiProvider FOLDER PORT [PAGESIZE]");
                return 2;
            }
            Load(Path.GetFullPath(args[0]));
            if (args.Length > 2) pageSize = int.Parse(args[2]);
            busy = args.Length > 3 && args[3] == "busy";
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[1] + "/");
            listener.Start();
            Console.WriteLine("OAI-PMH provider on http://127.0.0.1:" + args[1] + "/oai, " + items.Count + " records");
            Console.Out.Flush();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try { Answer(context); }
                catch (Exception ex) { Console.Error.WriteLine(ex.Message); }
            }
        }

        static void Load(string folder)
        {
            foreach (string file in Directory.GetFiles(folder, "*.xml", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                var doc = new XmlDocument();
                doc.Load(file);
                string rel = file.Substring(folder.Length).TrimStart(Path.DirectorySeparatorChar);
                string dir = Path.GetDirectoryName(rel);
                items.Add(new Item
                {
                    Identifier = "oai:local:" + rel.Substring(0, rel.Length - 4).Replace(Path.DirectorySeparatorChar, '/'),
                    Prefix = Prefixes.TryGetValue(doc.DocumentElement.NamespaceURI, out string p) ? p : doc.DocumentElement.LocalName,
                    Set = string.IsNullOrEmpty(dir) ? "" : dir.Replace(Path.DirectorySeparatorChar, ':'),
                    Datestamp = File.GetLastWriteTimeUtc(file).ToString("yyyy-MM-dd"),
                    Metadata = doc.DocumentElement
                });
            }
        }

        static void Answer(HttpListenerContext context)
        {
            var q = context.Request.QueryString;
            if (busy && q["resumptionToken"] != null && tokensAsked.Add(q["resumptionToken"]))
            {
                context.Response.StatusCode = 503;
                context.Response.Headers["Retry-After"] = "1";
                context.Response.Close();
                return;
            }
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("OAI-PMH", OAI_NS);
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
            doc.AppendChild(root);
            Add(root, "responseDate", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ"));
            XmlElement request = Add(root, "request", context.Request.Url.GetLeftPart(UriPartial.Path));
            // Every query argument is echoed as an attribute of request, even when the answer is a
            // badVerb or badArgument error, for which OAI-PMH 2.0 gives the base URL alone.
            foreach (string key in q.AllKeys.Where(k => k != null)) request.SetAttribute(key, q[key]);
            try
            {
                // Arguments that the verb does not take are ignored here, where OAI-PMH 2.0
                // answers them with badArgument.
                switch (q["verb"])
                {
                    case "ListRecords": ListRecords(root, q["metadataPrefix"], q["set"], q["from"], q["until"], q["resumptionToken"]); break;
                    case "GetRecord": GetRecord(root, q["identifier"], q["metadataPrefix"]); break;
                    // OAI-PMH 2.0 also defines Identify, ListIdentifiers, ListSets and
                    // ListMetadataFormats; this stub answers them, like any unknown verb, with
                    // badVerb.
                    default: throw new OaiException("badVerb", "Illegal OAI verb: " + q["verb"]);
                }
            }
            catch (OaiException ex)
            {
                XmlElement error = Add(root, "error", ex.Message);
                error.SetAttribute("code", ex.Code);
            }
            byte[] body = new UTF8Encoding(false).GetBytes(doc.OuterXml);
            context.Response.ContentType = "text/xml; charset=UTF-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        static void ListRecords(XmlElement root, string prefix, string set, string from, string until, string token)
        {
            int offset = 0;
            if (token != null)
            {
                // The token carries the request it continues: prefix, set, from, until and offset.
                if (prefix != null || set != null || from != null || until != null)
                    throw new OaiException("badArgument", "resumptionToken is an exclusive argument.");
                string[] parts = token.Split('!');
                if (parts.Length != 5 || !int.TryParse(parts[4], out offset))
                    throw new OaiException("badResumptionToken", "The resumptionToken is not valid: " + token);
                prefix = parts[0]; set = parts[1]; from = parts[2]; until = parts[3];
            }
            if (string.IsNullOrEmpty(prefix)) throw new OaiException("badArgument", "metadataPrefix is required.");
            if (!items.Any(i => i.Prefix == prefix)) throw new OaiException("cannotDisseminateFormat", "The metadata format " + prefix + " is not supported.");
            // from and until are cut to their first ten characters and are never checked, so a
            // malformed date, or one finer than a day, only narrows or empties the list; OAI-PMH
            // 2.0 requires badArgument for these.
            List<Item> found = items.Where(i => i.Prefix == prefix
                && (string.IsNullOrEmpty(set) || i.Set == set || i.Set.StartsWith(set + ":"))
                && (string.IsNullOrEmpty(from) || string.CompareOrdinal(i.Datestamp, from.Substring(0, Math.Min(10, from.Length))) >= 0)
                && (string.IsNullOrEmpty(until) || string.CompareOrdinal(i.Datestamp, until.Substring(0, Math.Min(10, until.Length))) <= 0)).ToList();
            if (found.Count == 0) throw new OaiException("noRecordsMatch", "No records match the request" + (string.IsNullOrEmpty(set) ? "." : " (set " + set + ")."));
            if (offset >= found.Count) throw new OaiException("badResumptionToken", "The resumptionToken is past the end of the list.");

            XmlElement list = Add(root, "ListRecords", null);
            foreach (Item item in found.Skip(offset).Take(pageSize)) AddRecord(list, item);
            if (offset + pageSize < found.Count || offset > 0)
            {
                string next = offset + pageSize < found.Count ? string.Join("!", prefix, set ?? "", from ?? "", until ?? "", (offset + pageSize).ToString()) : "";
                XmlElement t = Add(list, "resumptionToken", next);
                t.SetAttribute("completeListSize", found.Count.ToString());
                t.SetAttribute("cursor", offset.ToString());
            }
        }

        static void GetRecord(XmlElement root, string identifier, string prefix)
        {
            if (string.IsNullOrEmpty(identifier) || string.IsNullOrEmpty(prefix)) throw new OaiException("badArgument", "identifier and metadataPrefix are required.");
            Item item = items.FirstOrDefault(i => i.Identifier == identifier);
            if (item == null) throw new OaiException("idDoesNotExist", "No record has the identifier " + identifier + ".");
            if (item.Prefix != prefix) throw new OaiException("cannotDisseminateFormat", "The record is not available as " + prefix + ".");
            AddRecord(Add(root, "GetRecord", null), item);
        }

        static void AddRecord(XmlElement parent, Item item)
        {
            XmlElement record = Add(parent, "record", null);
            XmlElement header = Add(record, "header", null);
            Add(header, "identifier", item.Identifier);
            Add(header, "datestamp", item.Datestamp);
            if (item.Set.Length > 0) Add(header, "setSpec", item.Set);
            Add(record, "metadata", null).AppendChild(parent.OwnerDocument.ImportNode(item.Metadata, true));
        }

        static XmlElement Add(XmlElement parent, string name, string text)
        {
            XmlElement e = parent.OwnerDocument.CreateElement(name, OAI_NS);
            if (text != null) e.InnerText = text;
            parent.AppendChild(e);
            return e;
        }
    }
}
