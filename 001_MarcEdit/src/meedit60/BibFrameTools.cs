using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Newtonsoft.Json.Linq;

namespace meedit60
{
    /// <summary>
    /// Resolves headings and terms to linked data URIs through the services a rules file names.
    /// The rules file (the linked data profile) lists the vocabularies to ask:
    /// <code>
    /// &lt;marcedit_linked_data_profile&gt;
    ///   &lt;collections&gt;
    ///     &lt;collection&gt;
    ///       &lt;name&gt;lcnaf&lt;/name&gt;                      (the name a collection limit or a $2 picks)
    ///       &lt;uri&gt;http://id.loc.gov/authorities/names&lt;/uri&gt;  (base URL of its label service)
    ///       &lt;tags&gt;100,110,111,130,600,610,611,700,710,711,730&lt;/tags&gt;
    ///       &lt;subfields&gt;abcdqt&lt;/subfields&gt;            (subfields making the heading; v, x, y, z join with "--")
    ///       &lt;ind2&gt;0&lt;/ind2&gt;                         (6XX fields: only this second indicator)
    ///     &lt;/collection&gt;
    ///   &lt;/collections&gt;
    ///   &lt;viaf&gt;http://viaf.org/viaf&lt;/viaf&gt;               (base URL of the VIAF service)
    /// &lt;/marcedit_linked_data_profile&gt;
    /// </code>
    /// A label lookup is GET {uri}/label/{heading}; the service answers with a redirect whose
    /// X-Uri (or Location) header is the URI of the heading. A VIAF lookup is GET
    /// {viaf}/AutoSuggest?query={heading}, answered with JSON {"result":[{"term","viafid",...}]}.
    /// </summary>
    public class BibFrameTools
    {
        internal class Collection
        {
            public string Name = "", Uri = "", Subfields = "", Ind2 = "";
            public List<string> Tags = new List<string>();
        }

        internal List<Collection> Collections = new List<Collection>();
        internal string ViafUri = "";
        internal Hashtable Options = new Hashtable();
        internal IWebProxy Proxy;
        internal string UserAgent = "MarcEdit";
        internal StreamWriter Log;
        internal int Lookups;
        private readonly Dictionary<string, string> cache = new Dictionary<string, string>();

        /// <summary>
        /// Loads the rules (sRulesFile, or the options' RULESFILE when it is empty) and keeps the
        /// options for later lookups. A collection name in sCollection keeps only that collection.
        /// </summary>
        public void PreLoadData(string sRulesFile, Hashtable hOptions, string sCollection)
        {
            Options = hOptions ?? new Hashtable();
            Collections.Clear();
            cache.Clear();
            string rules = string.IsNullOrEmpty(sRulesFile) ? Options["RULESFILE"] as string : sRulesFile;
            if (string.IsNullOrEmpty(rules) || !File.Exists(rules)) return;
            var doc = new XmlDocument();
            doc.Load(rules);
            foreach (XmlNode node in doc.SelectNodes("//collections/collection"))
            {
                var c = new Collection
                {
                    Name = Text(node, "name"),
                    Uri = Text(node, "uri"),
                    Subfields = Text(node, "subfields"),
                    Ind2 = Text(node, "ind2"),
                    Tags = Text(node, "tags").Split(',').Select(t => t.Trim()).Where(t => t.Length > 0).ToList()
                };
                if (c.Uri.Length == 0) continue;
                if (!string.IsNullOrEmpty(sCollection) && !string.Equals(c.Name, sCollection.Trim(), StringComparison.OrdinalIgnoreCase)) continue;
                Collections.Add(c);
            }
            XmlNode viaf = doc.SelectSingleNode("//viaf");
            ViafUri = viaf == null ? "" : viaf.InnerText.Trim();
        }

        private static string Text(XmlNode node, string name)
        {
            XmlNode n = node.SelectSingleNode(name);
            return n == null ? "" : n.InnerText.Trim();
        }

        /// <summary>A term made ready for a lookup: blanks collapsed, "--" closed up and end punctuation removed.</summary>
        public string NormalizeOpenTerm(string sTerm)
        {
            if (sTerm == null) return "";
            string s = Regex.Replace(sTerm, @"\s+", " ").Trim();
            s = Regex.Replace(s, @"\s*--\s*", "--");
            return s.TrimEnd(' ', '.', ',', ';', ':', '/', '=');
        }

        /// <summary>
        /// The URI of a term: the first collection (the one named sCollection, else those holding
        /// the tag sTag, else all) whose label service knows it; "" when none does.
        /// </summary>
        public string Resolve1Term(string sTerm, string sTag, string sCollection)
        {
            IEnumerable<Collection> list = Collections;
            if (!string.IsNullOrEmpty(sCollection))
                list = list.Where(c => string.Equals(c.Name, sCollection.Trim(), StringComparison.OrdinalIgnoreCase));
            else if (!string.IsNullOrEmpty(sTag))
                list = list.Where(c => c.Tags.Contains(sTag));
            foreach (var c in list.ToList())
            {
                string uri = LabelLookup(c, sTerm);
                if (uri.Length > 0) return uri;
            }
            return "";
        }

        /// <summary>GET {uri}/label/{term}; the redirect's X-Uri or Location header is the answer.</summary>
        internal string LabelLookup(Collection c, string sTerm)
        {
            if (string.IsNullOrEmpty(sTerm)) return "";
            string url = c.Uri.TrimEnd('/') + "/label/" + Uri.EscapeDataString(sTerm);
            string found;
            if (cache.TryGetValue(url, out found)) return found;
            found = "";
            try
            {
                var request = NewRequest(url);
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    found = response.Headers["X-Uri"] ?? "";
                    string location = response.Headers["Location"];
                    if (found.Length == 0 && !string.IsNullOrEmpty(location))
                        found = new Uri(new Uri(url), location).ToString();
                }
            }
            catch (WebException) { }
            cache[url] = found;
            WriteLog(url, found);
            return found;
        }

        /// <summary>
        /// The VIAF URI of a heading: the first AutoSuggest result whose term is the heading and,
        /// when sIndex names a source (e.g. "lc", "dnb"), that source holds; "" when none.
        /// </summary>
        internal string ViafLookup(string sTerm, string sIndex)
        {
            if (ViafUri.Length == 0 || string.IsNullOrEmpty(sTerm)) return "";
            string url = ViafUri.TrimEnd('/') + "/AutoSuggest?query=" + Uri.EscapeDataString(sTerm);
            string found;
            if (cache.TryGetValue(url + "|" + sIndex, out found)) return found;
            found = "";
            try
            {
                var request = NewRequest(url);
                request.AllowAutoRedirect = true;
                string body;
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    body = reader.ReadToEnd();
                var results = JObject.Parse(body)["result"] as JArray;
                if (results != null)
                {
                    foreach (JObject item in results)
                    {
                        string term = NormalizeOpenTerm((string)item["term"] ?? "");
                        if (!string.Equals(term, NormalizeOpenTerm(sTerm), StringComparison.OrdinalIgnoreCase)) continue;
                        if (!string.IsNullOrEmpty(sIndex) && string.IsNullOrEmpty((string)item[sIndex.ToLowerInvariant()])) continue;
                        found = ViafUri.TrimEnd('/') + "/" + (string)item["viafid"];
                        break;
                    }
                }
            }
            catch (WebException) { }
            catch (Newtonsoft.Json.JsonException) { }
            cache[url + "|" + sIndex] = found;
            WriteLog(url, found);
            return found;
        }

        private HttpWebRequest NewRequest(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.AllowAutoRedirect = false;
            request.UserAgent = UserAgent;
            request.Timeout = 30000;
            if (Proxy != null) request.Proxy = Proxy;
            Lookups++;
            return request;
        }

        private void WriteLog(string url, string found)
        {
            if (Log == null) return;
            try { Log.WriteLine("Linked data lookup: " + url + " -> " + (found.Length > 0 ? found : "(not found)")); }
            catch (ObjectDisposedException) { }
        }
    }
}
