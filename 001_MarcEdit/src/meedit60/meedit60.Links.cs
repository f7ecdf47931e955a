using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace meedit60
{
    public partial class meedit60
    {
        /// <summary>
        /// Fetches a URL (through PublicProxy) and returns the body, decoded by the charset the
        /// server names or else by FileEncoding; "" when it cannot be fetched.
        /// </summary>
        public string HarvestfURL(string sURL)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(sURL.Trim());
                request.UserAgent = UserAgent();
                request.Timeout = 30000;
                if (PublicProxy != null) request.Proxy = PublicProxy;
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var stream = response.GetResponseStream())
                using (var buffer = new MemoryStream())
                {
                    stream.CopyTo(buffer);
                    Encoding encoding = FileEncoding;
                    if (!string.IsNullOrEmpty(response.CharacterSet) && (response.ContentType ?? "").IndexOf("charset", StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        try { encoding = Encoding.GetEncoding(response.CharacterSet); }
                        catch (ArgumentException) { }
                    }
                    return encoding.GetString(buffer.ToArray());
                }
            }
            catch (WebException) { return ""; }
            catch (UriFormatException) { return ""; }
        }

        private string UserAgent()
        {
            return ("MarcEdit " + MARCEDIT_VERSION).Trim();
        }

        /// <summary>
        /// Adds linked data URIs to the headings of a mnemonic file and writes the result to sDest
        /// (a temp file when it is empty), whose path it returns. The collections of the rules file
        /// (option RULESFILE, see BibFrameTools; LIMITCOLLECTION keeps one) say which fields are
        /// looked up: with LCID each heading found by a collection's label service gets its URI as
        /// $0; with VIAF each name heading found by VIAF (VIAFINDEX: the source the match must hold)
        /// gets its VIAF URI as $1. 3XX fields are looked up only with F3xx; with AUTOSUBJECT a 6XX
        /// field with second indicator 7 goes to the collection its $2 names. Fields already holding
        /// a $0 from the collection are left alone. With bRaiseStatus UpdateStatus is raised after
        /// each record, internal_update_message holding the number of lookups so far.
        /// </summary>
        public string BuildLinks(string sSource, string sDest, Hashtable hOptions, bool bRaiseStatus)
        {
            hOptions = hOptions ?? new Hashtable();
            Func<string, bool> flag = key => hOptions[key] is bool && (bool)hOptions[key];
            var tools = new BibFrameTools { Proxy = PublicProxy, UserAgent = UserAgent(), Log = LogFileHandle };
            tools.PreLoadData("", hOptions, hOptions["LIMITCOLLECTION"] as string);
            string viafIndex = hOptions["VIAFINDEX"] as string ?? "";

            string nl;
            var records = ReadRecords(sSource, out nl);
            foreach (var rec in records)
            {
                for (int i = 0; i < rec.Count; i++)
                {
                    string tag = Tag(rec[i]);
                    if (tag.Length == 0 || IsControlTag(tag) || Data(rec[i]).Length < 2) continue;
                    if (tag.StartsWith("3") && !flag("F3xx")) continue;
                    char ind2 = Data(rec[i])[1];
                    var subfields = Subfields(rec[i]);
                    string line = rec[i];
                    foreach (var c in tools.Collections.Where(c => c.Tags.Contains(tag)))
                    {
                        if (tag.StartsWith("6") && c.Ind2.Length > 0)
                        {
                            bool bySource = flag("AUTOSUBJECT") && ind2 == '7' &&
                                subfields.Any(s => s.Key == '2' && string.Equals(s.Value.Trim(), c.Name, StringComparison.OrdinalIgnoreCase));
                            if (!bySource && c.Ind2 != ind2.ToString()) continue;
                        }
                        string label = HeadingLabel(tools, subfields, c.Subfields);
                        if (label.Length == 0) continue;
                        bool done = false;
                        if (flag("LCID") && !subfields.Any(s => s.Key == '0' && s.Value.StartsWith(c.Uri.TrimEnd('/'))))
                        {
                            string uri = tools.LabelLookup(c, label);
                            if (uri.Length > 0) { line += "$0" + uri; done = true; }
                        }
                        if (flag("VIAF") && IsNameTag(tag) && !subfields.Any(s => s.Key == '1'))
                        {
                            string viaf = tools.ViafLookup(label, viafIndex);
                            if (viaf.Length > 0) { line += "$1" + viaf; done = true; }
                        }
                        if (done) break;
                    }
                    rec[i] = line;
                }
                internal_update_message = tools.Lookups.ToString();
                if (bRaiseStatus) RaiseUpdateStatus();
            }
            string result = WriteRecords(records, nl);
            if (string.IsNullOrEmpty(sDest)) return result;
            File.Copy(result, sDest, true);
            File.Delete(result);
            return sDest;
        }

        private static bool IsNameTag(string tag)
        {
            string end = tag.Substring(1);
            return "167".IndexOf(tag[0]) > -1 && (end == "00" || end == "10" || end == "11" || end == "30");
        }

        /// <summary>The heading of a field: the chosen subfields (all but $e, $4 and the digits when none
        /// are chosen) joined by blanks, subdivisions $v $x $y $z joined by "--".</summary>
        private static string HeadingLabel(BibFrameTools tools, List<KeyValuePair<char, string>> subfields, string codes)
        {
            var sb = new StringBuilder();
            foreach (var sf in subfields)
            {
                bool wanted = codes.Length > 0 ? codes.IndexOf(sf.Key) > -1 : char.IsLetter(sf.Key) && sf.Key != 'e';
                if (!wanted) continue;
                string value = sf.Value.Trim();
                if ("vxyz".IndexOf(sf.Key) > -1 && sb.Length > 0)
                    sb = new StringBuilder(tools.NormalizeOpenTerm(sb.ToString()) + "--" + value);
                else
                    sb.Append(sb.Length > 0 ? " " : "").Append(value);
            }
            return tools.NormalizeOpenTerm(sb.ToString());
        }
    }
}
