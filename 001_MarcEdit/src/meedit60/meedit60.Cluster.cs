using System;
using System.Collections.Generic;
using System.Linq;

namespace meedit60
{
    public partial class meedit60
    {
        /// <summary>
        /// Applies the clustering tool's edits. saved_changes maps a record number (from 0, in file
        /// order) to find/replace pairs; in that record each field with a tag of tag_list whose
        /// subfield text (from the first "$") is the find text gets the replacement in its place,
        /// and a field that only contains the find text gets that part replaced. bIgnoreCase
        /// compares without regard to case. iCount returns the number of fields changed. Returns
        /// the edited file.
        /// </summary>
        public string ClusterReplace(string sSource, string[] tag_list, Dictionary<int, Dictionary<string, string>> saved_changes, bool bIgnoreCase, ref int iCount)
        {
            string nl;
            var records = ReadRecords(sSource, out nl);
            var tags = new HashSet<string>((tag_list ?? new string[0]).Select(t => t.Trim().ToUpperInvariant()));
            var comparison = bIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            int changed = 0;
            for (int r = 0; r < records.Count; r++)
            {
                Dictionary<string, string> changes;
                if (saved_changes == null || !saved_changes.TryGetValue(r, out changes)) continue;
                var rec = records[r];
                for (int i = 0; i < rec.Count; i++)
                {
                    if (!tags.Contains(Tag(rec[i]))) continue;
                    string data = Data(rec[i]);
                    int first = data.IndexOf('$');
                    if (first < 0) continue;
                    string head = rec[i].Substring(0, 6) + data.Substring(0, first);
                    string text = data.Substring(first);
                    foreach (var change in changes)
                    {
                        string find = change.Key.Trim();
                        if (find.Length == 0) continue;
                        if (string.Equals(text.Trim(), find, comparison)) text = change.Value;
                        else
                        {
                            int at = text.IndexOf(find, comparison);
                            if (at < 0) continue;
                            text = text.Substring(0, at) + change.Value + text.Substring(at + find.Length);
                        }
                        rec[i] = head + text;
                        changed++;
                        break;
                    }
                }
                RaiseUpdateStatus();
            }
            iCount = changed;
            return WriteRecords(records, nl);
        }

        /// <summary>
        /// Writes the records whose numbers (from 0, in file order) the list holds to sDest; each
        /// entry may hold several numbers joined by commas. iCount returns the number of records
        /// written.
        /// </summary>
        public void ClusterExtract(string sSource, string sDest, List<string> extraction_list, ref int iCount)
        {
            var wanted = new HashSet<int>();
            foreach (string entry in extraction_list)
                foreach (string id in entry.Split(','))
                {
                    int n;
                    if (int.TryParse(id.Trim(), out n)) wanted.Add(n);
                }
            string nl;
            var records = ReadRecords(sSource, out nl);
            var picked = records.Where((r, i) => wanted.Contains(i)).ToList();
            string path = WriteRecords(picked, nl);
            System.IO.File.Copy(path, sDest, true);
            System.IO.File.Delete(path);
            iCount = picked.Count;
        }
    }
}
