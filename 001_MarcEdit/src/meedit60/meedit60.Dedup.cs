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
        /// <summary>What DedupRecords writes to its output: one copy of each record (Duplicate) or
        /// only the records that have no duplicate at all (Unique).</summary>
        public enum DedupOptions
        {
            Duplicate,
            Unique
        }

        /// <summary>
        /// Finds records that share a key and returns the file of the records kept.
        /// sField picks the key: a field spec ("020", "245", "035$a"), several joined by "|" ("001|019$a":
        /// records match when any of their values is shared), or "" to compare whole records. ISBN
        /// and ISSN keys (020, 022) compare the number alone, other keys their letters and digits in
        /// lower case. sKeep is "" to keep the first record of a set, or "=TAG" to keep the record
        /// whose TAG holds the highest value (e.g. "=005", the latest transaction date).
        /// With Duplicate one record of each set is kept in the place of the set's first record;
        /// with Unique only records without duplicates are kept. The records left out are written to
        /// sDupFile when it names a file. bFuzzy with a confidence (percent) counts keys as equal
        /// when their edit-distance similarity reaches it. iCount returns the number of records read.
        /// </summary>
        public string DedupRecords(string sSource, string sDupFile, string sField, string sKeep, DedupOptions options, ref int iCount, bool bFuzzy, int confidence)
        {
            string nl;
            var records = ReadRecords(sSource, out nl);
            iCount = records.Count;
            sField = sField ?? "";
            sKeep = sKeep ?? "";

            // Records sharing a key are joined into one set (union-find over record numbers).
            int[] parent = Enumerable.Range(0, records.Count).ToArray();
            Func<int, int> find = null;
            find = i => parent[i] == i ? i : (parent[i] = find(parent[i]));
            var seen = new Dictionary<string, int>();
            var keyList = new List<KeyValuePair<string, int>>();
            for (int r = 0; r < records.Count; r++)
            {
                foreach (string key in DedupKeys(records[r], sField))
                {
                    int other;
                    if (seen.TryGetValue(key, out other)) parent[find(r)] = find(other);
                    else
                    {
                        if (bFuzzy && confidence > 0)
                        {
                            foreach (var k in keyList)
                                if (Similarity(k.Key, key) * 100 >= confidence) parent[find(r)] = find(k.Value);
                        }
                        seen[key] = r;
                        keyList.Add(new KeyValuePair<string, int>(key, r));
                    }
                }
                RaiseUpdateStatus();
            }

            var sets = Enumerable.Range(0, records.Count).GroupBy(find).ToDictionary(g => g.Key, g => g.ToList());
            var kept = new List<List<string>>();
            var dups = new List<List<string>>();
            for (int r = 0; r < records.Count; r++)
            {
                var set = sets[find(r)];
                if (options == DedupOptions.Unique)
                {
                    (set.Count == 1 ? kept : dups).Add(records[r]);
                    continue;
                }
                int keep = set[0];
                if (sKeep.StartsWith("=") && sKeep.Length > 1)
                {
                    string tag = sKeep.Substring(1);
                    keep = set.OrderByDescending(i => FieldValues(records[i], tag).FirstOrDefault() ?? "", StringComparer.Ordinal).First();
                }
                if (r == set[0]) kept.Add(records[keep]);
                if (r != keep) dups.Add(records[r]);
            }

            if (!string.IsNullOrEmpty(sDupFile))
            {
                string dupPath = WriteRecords(dups, nl);
                File.Copy(dupPath, sDupFile, true);
                File.Delete(dupPath);
            }
            return WriteRecords(kept, nl);
        }

        private static IEnumerable<string> DedupKeys(List<string> rec, string sField)
        {
            if (sField.Trim().Length == 0)
            {
                yield return string.Join("\n", rec);
                yield break;
            }
            foreach (string spec in sField.Split('|'))
            {
                string tag = spec.Trim().Length >= 3 ? spec.Trim().Substring(0, 3) : spec.Trim();
                foreach (string value in FieldValues(rec, spec.Trim().Length == 3 && (tag == "020" || tag == "022") ? tag + "$a" : spec))
                {
                    string key;
                    if (tag == "020" || tag == "022")
                        key = Regex.Replace(value.Trim().Split(' ')[0], "[^0-9Xx]", "").ToUpperInvariant();
                    else
                        key = Regex.Replace(value.ToLowerInvariant(), @"[\W_]+", "");
                    if (key.Length > 0) yield return key;
                }
            }
        }

        /// <summary>1 minus the edit distance over the longer length: 1 for equal strings.</summary>
        private static double Similarity(string a, string b)
        {
            int max = Math.Max(a.Length, b.Length);
            if (max == 0) return 1;
            var d = new int[a.Length + 1, b.Length + 1];
            for (int i = 0; i <= a.Length; i++) d[i, 0] = i;
            for (int j = 0; j <= b.Length; j++) d[0, j] = j;
            for (int i = 1; i <= a.Length; i++)
                for (int j = 1; j <= b.Length; j++)
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
            return 1 - (double)d[a.Length, b.Length] / max;
        }
    }
}
