using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace meedit60
{
    /// <summary>
    /// Raised once for each record an operation has finished with.
    /// </summary>
    public delegate void ProcessedRecord(object sender, EventArgs e);

    /// <summary>
    /// The edit engine: operations over mnemonic (.mrk) record text and files that the record
    /// editor and the record tools call. Records are blocks of lines ("=LDR  ...", "=001  ...",
    /// "=245  10$aTitle") separated by a blank line. Each operation reads the file it is given in
    /// FileEncoding and writes its result to a new temporary file whose path it returns ("" when
    /// nothing was written).
    /// </summary>
    public partial class meedit60
    {
        private Encoding pFileEncoding = new UTF8Encoding(false);

        public meedit60()
        {
        }

        public event ProcessedRecord UpdateStatus;

        /// <summary>Encoding of the files read and written; a null value means UTF-8.</summary>
        public Encoding FileEncoding
        {
            get { return pFileEncoding; }
            set { pFileEncoding = value ?? new UTF8Encoding(false); }
        }

        /// <summary>Proxy used for the web requests (URL harvest and linked data lookups).</summary>
        public IWebProxy PublicProxy { get; set; }

        /// <summary>Log that the linked data lookups write to, when set.</summary>
        public StreamWriter LogFileHandle { get; set; }

        /// <summary>Program version, sent in the User-Agent of the web requests.</summary>
        public string MARCEDIT_VERSION { get; set; } = "";

        /// <summary>Status text read by the UpdateStatus handlers (the number of URL lookups so far).</summary>
        public string internal_update_message { get; set; } = "";

        private void RaiseUpdateStatus()
        {
            UpdateStatus?.Invoke(this, EventArgs.Empty);
        }

        #region record reading and writing

        /// <summary>
        /// Splits a mnemonic file into records (lists of non-blank lines). nl is the line break the
        /// file uses, so the output keeps it.
        /// </summary>
        private List<List<string>> ReadRecords(string path, out string nl)
        {
            string text = File.ReadAllText(path, FileEncoding);
            nl = text.IndexOf("\r\n") > -1 || text.IndexOf('\n') == -1 ? "\r\n" : "\n";
            var records = new List<List<string>>();
            var rec = new List<string>();
            foreach (string line in text.Replace("\r\n", "\n").Split('\n'))
            {
                if (line.Trim().Length == 0)
                {
                    if (rec.Count > 0) { records.Add(rec); rec = new List<string>(); }
                    continue;
                }
                rec.Add(line.TrimEnd('\r'));
            }
            if (rec.Count > 0) records.Add(rec);
            return records;
        }

        /// <summary>Writes records, each followed by a blank line, to a new temp file and returns its path.</summary>
        private string WriteRecords(IEnumerable<List<string>> records, string nl)
        {
            string path = Path.GetTempFileName();
            using (var writer = new StreamWriter(path, false, FileEncoding))
            {
                writer.NewLine = nl;
                foreach (var rec in records)
                {
                    foreach (string line in rec) writer.WriteLine(line);
                    writer.WriteLine();
                }
            }
            return path;
        }

        /// <summary>Writes lines as they are to a new temp file and returns its path.</summary>
        private string WriteLines(IEnumerable<string> lines, string nl)
        {
            string path = Path.GetTempFileName();
            using (var writer = new StreamWriter(path, false, FileEncoding))
            {
                writer.NewLine = nl;
                foreach (string line in lines) writer.WriteLine(line);
            }
            return path;
        }

        private string[] ReadLines(string path, out string nl)
        {
            string text = File.ReadAllText(path, FileEncoding);
            nl = text.IndexOf("\r\n") > -1 || text.IndexOf('\n') == -1 ? "\r\n" : "\n";
            if (text.EndsWith(nl)) text = text.Substring(0, text.Length - nl.Length);
            return text.Length == 0 ? new string[0] : text.Replace("\r\n", "\n").Split('\n');
        }

        #endregion

        #region field helpers

        /// <summary>The tag of a field line ("=245  ..." gives "245"), or "" for other lines.</summary>
        internal static string Tag(string line)
        {
            if (line.Length >= 4 && line[0] == '=') return line.Substring(1, 3).ToUpperInvariant();
            return "";
        }

        /// <summary>Everything after the tag and its two spaces: indicators and subfields, or control data.</summary>
        internal static string Data(string line)
        {
            return line.Length > 6 ? line.Substring(6) : "";
        }

        internal static bool IsControlTag(string tag)
        {
            return tag == "LDR" || (tag.Length == 3 && tag.StartsWith("00"));
        }

        /// <summary>The subfields of a data field as (code, value) pairs; text before the first "$" is skipped.</summary>
        internal static List<KeyValuePair<char, string>> Subfields(string line)
        {
            var list = new List<KeyValuePair<char, string>>();
            string[] parts = Data(line).Split('$');
            for (int i = 1; i < parts.Length; i++)
            {
                if (parts[i].Length == 0) continue;
                list.Add(new KeyValuePair<char, string>(parts[i][0], parts[i].Substring(1)));
            }
            return list;
        }

        /// <summary>
        /// True when a field tag fits a tag pattern, where "x" or "X" stands for any digit ("1xx"
        /// fits 100 and 130).
        /// </summary>
        internal static bool TagMatches(string tag, string pattern)
        {
            if (tag.Length != 3 || pattern.Length != 3) return false;
            for (int i = 0; i < 3; i++)
            {
                char p = char.ToLowerInvariant(pattern[i]);
                if (p != 'x' && p != char.ToLowerInvariant(tag[i])) return false;
            }
            return true;
        }

        /// <summary>
        /// Values a field spec picks from a record: "245$a" gives each 245's $a, "1xx$a" each 1XX
        /// field's $a, and a plain tag ("001", "245") the control data or all subfield values of the
        /// field joined by spaces. Surrounding spaces in the spec are ignored.
        /// </summary>
        internal static List<string> FieldValues(List<string> record, string spec)
        {
            var values = new List<string>();
            spec = spec.Trim();
            if (spec.Length < 3) return values;
            string tag = spec.Substring(0, 3);
            string codes = spec.Length > 3 ? spec.Substring(3).Replace("$", "") : "";
            foreach (string line in record)
            {
                string ltag = Tag(line);
                if (!TagMatches(ltag, tag)) continue;
                if (IsControlTag(ltag))
                {
                    values.Add(Data(line));
                    continue;
                }
                var parts = new List<string>();
                foreach (var sf in Subfields(line))
                {
                    if (codes.Length == 0 || codes.IndexOf(sf.Key) > -1) parts.Add(sf.Value);
                }
                if (parts.Count > 0) values.Add(string.Join(" ", parts));
            }
            return values;
        }

        #endregion
    }
}
