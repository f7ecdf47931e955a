using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace meedit60
{
    public partial class meedit60
    {
        #region field order inside records

        /// <summary>
        /// Sorts the fields of each record by tag (the LDR stays first, fields with the same tag keep
        /// their order). With apply880Prefs the two 880 settings are honoured: f880sort orders the 880
        /// fields by the tag their $6 links to, and f880sortinfile moves each 880 right after the field
        /// it links to ($6 "245-01" goes after the 245 whose $6 is "880-01"). Without apply880Prefs an
        /// 880 sorts as tag 880. Returns the sorted file.
        /// </summary>
        public string SortFields(ref string sSource, bool f880sort, bool f880sortinfile, bool apply880Prefs)
        {
            string nl;
            var records = ReadRecords(sSource, out nl);
            var output = new List<List<string>>();
            foreach (var rec in records)
            {
                var head = rec.Where(l => Tag(l).Length == 0 || Tag(l) == "LDR").ToList();
                var fields = rec.Where(l => Tag(l).Length > 0 && Tag(l) != "LDR").ToList();
                var sorted = apply880Prefs ? fields.Where(l => Tag(l) != "880").ToList() : fields;
                sorted = sorted.OrderBy(l => Tag(l), StringComparer.Ordinal).ToList();
                if (apply880Prefs)
                {
                    var f880 = fields.Where(l => Tag(l) == "880").ToList();
                    if (f880sort)
                        f880 = f880.OrderBy(l => LinkedTag(l), StringComparer.Ordinal).ToList();
                    var rest = new List<string>();
                    foreach (string line in f880)
                    {
                        int at = f880sortinfile ? LinkedFieldIndex(sorted, line) : -1;
                        if (at > -1)
                        {
                            // Several 880s linked to one field keep their order after it.
                            int pos = at + 1;
                            while (pos < sorted.Count && Tag(sorted[pos]) == "880") pos++;
                            sorted.Insert(pos, line);
                        }
                        else rest.Add(line);
                    }
                    int insertAt = sorted.FindIndex(l => string.CompareOrdinal(Tag(l), "880") > 0);
                    sorted.InsertRange(insertAt < 0 ? sorted.Count : insertAt, rest);
                }
                head.AddRange(sorted);
                output.Add(head);
                RaiseUpdateStatus();
            }
            return WriteRecords(output, nl);
        }

        /// <summary>The tag an 880's $6 links to ("245-01/(N" gives "245"), or "" when it has none.</summary>
        private static string LinkedTag(string line)
        {
            foreach (var sf in Subfields(line))
                if (sf.Key == '6' && sf.Value.Length >= 3) return sf.Value.Substring(0, 3);
            return "";
        }

        private static int LinkedFieldIndex(List<string> fields, string line880)
        {
            string link = Subfields(line880).Where(s => s.Key == '6').Select(s => s.Value).FirstOrDefault();
            if (link == null || link.Length < 6) return -1;
            string tag = link.Substring(0, 3);
            string occurrence = link.Substring(4, 2);
            return fields.FindIndex(l => Tag(l) == tag &&
                Subfields(l).Any(s => s.Key == '6' && s.Value.StartsWith("880-" + occurrence)));
        }

        /// <summary>
        /// Sorts the 0XX fields (001-099) of each record by tag in the places they hold; every other
        /// field stays where it is. Returns the sorted file.
        /// </summary>
        public string Sort0xxFields(ref string sSource)
        {
            return SortInPlace(sSource, tag => tag.StartsWith("0"));
        }

        /// <summary>
        /// Sorts the fields of each record by tag, leaving the fields listed in excludefields (entries
        /// start with the tag, e.g. "650" or "650 Subject") where they are. Returns the sorted file.
        /// </summary>
        public string SortCustomFields(ref string sSource, ref string[] excludefields)
        {
            var excluded = new HashSet<string>(excludefields
                .Where(e => e != null && e.Trim().Length >= 3)
                .Select(e => e.Trim().Substring(0, 3).ToUpperInvariant()));
            return SortInPlace(sSource, tag => !excluded.Contains(tag));
        }

        /// <summary>The fields whose tag passes the filter are sorted among the places they hold.</summary>
        private string SortInPlace(string sSource, Func<string, bool> sortable)
        {
            string nl;
            var records = ReadRecords(sSource, out nl);
            foreach (var rec in records)
            {
                var slots = new List<int>();
                for (int i = 0; i < rec.Count; i++)
                {
                    string tag = Tag(rec[i]);
                    if (tag.Length > 0 && tag != "LDR" && sortable(tag)) slots.Add(i);
                }
                var sorted = slots.Select(i => rec[i]).OrderBy(l => Tag(l), StringComparer.Ordinal).ToList();
                for (int i = 0; i < slots.Count; i++) rec[slots[i]] = sorted[i];
                RaiseUpdateStatus();
            }
            return WriteRecords(records, nl);
        }

        #endregion

        #region record order

        /// <summary>
        /// Sorts the records by the first value the field spec picks (e.g. "245$a", "035$a").
        /// With bNonFiling the nonfiling characters that the title fields' indicator gives are
        /// skipped (245 second indicator 4 sorts "The cat" as "cat"). Records without the field go
        /// last. Returns the sorted file.
        /// </summary>
        public string SortByTitle(ref string sSource, string sTag, bool bNonFiling)
        {
            return SortRecords(sSource, rec => new[] { SortKey(rec, sTag, bNonFiling) }, false);
        }

        /// <summary>
        /// Sorts the records by main entry (the author spec, e.g. "1xx$a"), then by title (the title
        /// spec). A record without an author files under its title. Returns the sorted file.
        /// </summary>
        public string SortByAuthor(ref string sSource, string sAuthorTag, string sTitleTag)
        {
            return SortRecords(sSource, rec =>
            {
                string title = SortKey(rec, sTitleTag, true);
                string author = SortKey(rec, sAuthorTag, false);
                return new[] { author ?? title, title };
            }, false);
        }

        /// <summary>Sorts the records by call number (e.g. "090$a"), numbers inside compared by value. Returns the sorted file.</summary>
        public string SortByCall(ref string sSource, string sTag)
        {
            return SortRecords(sSource, rec => new[] { SortKey(rec, sTag, false) }, true);
        }

        /// <summary>Sorts the records by control number (e.g. "001"), numbers compared by value. Returns the sorted file.</summary>
        public string SortByControlNumber(ref string sSource, string sTag)
        {
            return SortRecords(sSource, rec => new[] { SortKey(rec, sTag, false) }, true);
        }

        /// <summary>
        /// Reverses the order of the records of a mnemonic file (bMnemonic) or of a binary MARC file
        /// (records ending with 0x1D). Returns the reversed file.
        /// </summary>
        public string ReverseOrder(ref string sSource, bool bMnemonic)
        {
            if (bMnemonic)
            {
                string nl;
                var records = ReadRecords(sSource, out nl);
                records.Reverse();
                return WriteRecords(records, nl);
            }
            byte[] data = File.ReadAllBytes(sSource);
            var list = new List<byte[]>();
            int start = 0;
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] != 0x1D) continue;
                list.Add(data.Skip(start).Take(i + 1 - start).ToArray());
                start = i + 1;
            }
            string path = Path.GetTempFileName();
            using (var fs = new FileStream(path, FileMode.Create))
            {
                for (int i = list.Count - 1; i >= 0; i--) fs.Write(list[i], 0, list[i].Length);
            }
            return path;
        }

        private static readonly Dictionary<string, int> NonFilingInd = new Dictionary<string, int>
        {
            { "130", 1 }, { "630", 1 }, { "730", 1 }, { "740", 1 },
            { "222", 2 }, { "240", 2 }, { "242", 2 }, { "243", 2 }, { "245", 2 }, { "440", 2 }, { "830", 2 }
        };

        /// <summary>The sort key of a record for a field spec, or null when the record lacks the field.</summary>
        private static string SortKey(List<string> rec, string spec, bool bNonFiling)
        {
            spec = spec.Trim();
            string tag = spec.Length >= 3 ? spec.Substring(0, 3) : spec;
            string codes = spec.Length > 3 ? spec.Substring(3).Replace("$", "") : "";
            foreach (string line in rec)
            {
                string ltag = Tag(line);
                if (!TagMatches(ltag, tag)) continue;
                string value;
                if (IsControlTag(ltag)) value = Data(line);
                else
                {
                    var parts = Subfields(line).Where(s => codes.Length == 0 || codes.IndexOf(s.Key) > -1).Select(s => s.Value).ToList();
                    if (parts.Count == 0) continue;
                    value = string.Join(" ", parts);
                    int ind;
                    string data = Data(line);
                    if (bNonFiling && NonFilingInd.TryGetValue(ltag, out ind) && data.Length >= 2 && char.IsDigit(data[ind - 1]))
                    {
                        int skip = data[ind - 1] - '0';
                        // The nonfiling count belongs to the start of the field, that is its first subfield.
                        if (parts.Count > 0 && Subfields(line)[0].Value == parts[0] && skip < value.Length) value = value.Substring(skip);
                    }
                }
                value = Regex.Replace(value, @"^[\W_]+", "").Trim();
                return value;
            }
            return null;
        }

        private string SortRecords(string sSource, Func<List<string>, string[]> keys, bool natural)
        {
            string nl;
            var records = ReadRecords(sSource, out nl);
            IComparer<string> cmp = natural ? (IComparer<string>)new NaturalComparer() : StringComparer.OrdinalIgnoreCase;
            var keyed = records.Select(r => new { Rec = r, Keys = keys(r) }).ToList();
            foreach (var r in keyed) RaiseUpdateStatus();
            var sorted = keyed.OrderBy(r => r.Keys[0] == null ? 1 : 0);
            for (int k = 0; k < keyed.FirstOrDefault()?.Keys.Length; k++)
            {
                int n = k;
                sorted = sorted.ThenBy(r => r.Keys[n] ?? "", cmp);
            }
            return WriteRecords(sorted.Select(r => r.Rec).ToList(), nl);
        }

        /// <summary>Compares strings case-insensitively with runs of digits compared by their value ("QA9" before "QA76").</summary>
        private class NaturalComparer : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                var a = Regex.Split(x.ToLowerInvariant(), @"(\d+)");
                var b = Regex.Split(y.ToLowerInvariant(), @"(\d+)");
                for (int i = 0; i < Math.Min(a.Length, b.Length); i++)
                {
                    int c;
                    if (i % 2 == 1)
                    {
                        string na = a[i].TrimStart('0'), nb = b[i].TrimStart('0');
                        c = na.Length != nb.Length ? na.Length.CompareTo(nb.Length) : string.CompareOrdinal(na, nb);
                    }
                    else c = string.CompareOrdinal(a[i], b[i]);
                    if (c != 0) return c;
                }
                return a.Length.CompareTo(b.Length);
            }
        }

        #endregion
    }
}
