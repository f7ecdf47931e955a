/*
 * Builds a tab-separated text index from a mnemonic file in one streaming pass and answers heading
 * queries by reading the whole index into memory. DoSQLite must run first for every tag later
 * queried, since the query reads only the index file and never the source.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace cluster_api
{
    /// <summary>
    /// The heading index the clustering window builds and queries. DoSQLite reads a mnemonic
    /// file and writes one line per field of the chosen tags to the index file named by
    /// global_connection_string: record number (from 0, in file order), tag and the field's text
    /// from its first "$". DoSQLiteQuery groups the indexed headings of the asked tags and
    /// returns one row per distinct heading, "heading\tcount\tid,id", in heading order.
    /// </summary>
    public class clsqlite
    {
        /// <summary>
        /// Used as a file path: DoSQLite overwrites this file and DoSQLiteQuery reads it.
        /// </summary>
        public string global_connection_string { get; set; }

        public string TitleTag { get; set; }

        /// <summary>
        /// Both methods clear this on entry and set it to the exception message on failure. After a
        /// failure the index may be partial and the query may return no rows.
        /// </summary>
        public string LastError { get; set; } = "";

        public void DoSQLite(string sSource, string[] tags)
        {
            LastError = "";
            try
            {
                var wanted = new HashSet<string>(tags.Select(t => t.Trim().ToUpperInvariant()));
                bool all = wanted.Contains("ALL");
                using (var reader = new StreamReader(sSource, Encoding.UTF8, true))
                using (var writer = new StreamWriter(global_connection_string, false, new UTF8Encoding(false)))
                {
                    int id = 0;
                    bool inRecord = false;
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // A blank line ends a record, and inRecord makes a run of blank lines
                        // count only once, so ids follow the records.
                        if (line.Trim().Length == 0)
                        {
                            if (inRecord) id++;
                            inRecord = false;
                            continue;
                        }
                        if (!line.StartsWith("=") || line.Length < 4) continue;
                        inRecord = true;
                        // A line such as "=245  10$aCats" gives the tag "245" and the text
                        // "$aCats". LDR and 00X fields are never indexed, even with ALL.
                        string tag = line.Substring(1, 3).ToUpperInvariant();
                        if (tag == "LDR" || tag.StartsWith("00")) continue;
                        if (!all && !wanted.Contains(tag)) continue;
                        int first = line.IndexOf('$');
                        if (first < 0) continue;
                        writer.WriteLine(id.ToString() + "\t" + tag + "\t" + line.Substring(first).Trim());
                    }
                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
            }
        }

        public string[] DoSQLiteQuery(string[] tags)
        {
            LastError = "";
            var rows = new List<string>();
            try
            {
                var wanted = new HashSet<string>(tags.Select(t => t.Trim().ToUpperInvariant()));
                var headings = new Dictionary<string, List<string>>();
                var counts = new Dictionary<string, int>();
                foreach (string line in File.ReadAllLines(global_connection_string, Encoding.UTF8))
                {
                    string[] parts = line.Split(new[] { '\t' }, 3);
                    // Tags must match the stored tags exactly; ALL has no special meaning here.
                    // Splitting into at most three parts keeps any tabs inside the heading.
                    if (parts.Length < 3 || !wanted.Contains(parts[1])) continue;
                    string heading = parts[2];
                    if (!headings.ContainsKey(heading))
                    {
                        headings[heading] = new List<string>();
                        counts[heading] = 0;
                    }
                    counts[heading]++;
                    // Every occurrence adds to the count, but each id is listed once: if record 4
                    // has two "$aCats" fields, the count rises by 2 and 4 appears once.
                    if (!headings[heading].Contains(parts[0])) headings[heading].Add(parts[0]);
                }
                // Headings are sorted case-insensitively, then ordinally, so headings that differ
                // only in case keep a fixed order.
                foreach (string heading in headings.Keys.OrderBy(h => h, StringComparer.OrdinalIgnoreCase).ThenBy(h => h, StringComparer.Ordinal))
                {
                    rows.Add(heading + "\t" + counts[heading].ToString() + "\t" + string.Join(",", headings[heading]));
                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
            }
            return rows.ToArray();
        }
    }
}
