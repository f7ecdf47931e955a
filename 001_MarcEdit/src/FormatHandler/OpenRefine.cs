/*
 * Converts mnemonic record files to OpenRefine's TSV or MARC-in-JSON and back. ReadRecords splits
 * the source into records of '=' lines. ExportData walks each line, splits it into tag, indicators
 * and '$' subfields, and writes one file in the chosen format. ImportData treats the input as JSON
 * if it starts with '[' and otherwise rebuilds fields from the TSV columns. Both methods raise
 * UpdateStatus once per record through Processed. They report failure by storing the caught
 * exception in eResult instead of throwing, and leave eResult untouched on success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FormatHandler
{
    /// <summary>
    /// Moves mnemonic (.mrk) records to and from OpenRefine. TSV has one row per control field
    /// or subfield, in columns Record, Tag, Indicators, Subfield, Value; Record is filled on a
    /// record's first row and Tag on a field's first row only, so OpenRefine's record mode keeps
    /// records and fields together and the import can rebuild them. JSON is MARC-in-JSON: an
    /// array of {"leader", "fields": [{"001": data}, {"245": {"ind1", "ind2", "subfields"}}]}.
    /// </summary>
    public class OpenRefine
    {
        public delegate void ProcessedRecord(object sender, EventArgs e);
        public event ProcessedRecord UpdateStatus;

        public enum ExportFormats { JSON, TSV }

        /// <summary>Encoding of the files read and written.</summary>
        public Encoding FileEncoding { get; set; } = new UTF8Encoding(false);

        /// <summary>
        /// Written as the first TSV line on export, and skipped on import when a line equals it
        /// exactly.
        /// </summary>
        private const string Header = "Record\tTag\tIndicators\tSubfield\tValue";

        private void Processed()
        {
            UpdateStatus?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A blank or whitespace-only line ends the current record, and a run of blank lines never
        /// yields an empty record. A final record with no trailing blank line is still kept. Lines
        /// that do not start with '=' or are shorter than four characters are dropped, which
        /// guarantees a full tag for the later Substring(1, 3) calls.
        /// </summary>
        private static List<List<string>> ReadRecords(string sSource, Encoding enc)
        {
            var records = new List<List<string>>();
            var rec = new List<string>();
            foreach (string line in File.ReadAllLines(sSource, enc))
            {
                if (line.Trim().Length == 0)
                {
                    if (rec.Count > 0) { records.Add(rec); rec = new List<string>(); }
                    continue;
                }
                if (line.StartsWith("=") && line.Length >= 4) rec.Add(line);
            }
            if (rec.Count > 0) records.Add(rec);
            return records;
        }

        /// <summary>
        /// True for the leader and for any tag starting with "00", so "008" is a control field but
        /// "010" is split into subfields.
        /// </summary>
        private static bool IsControl(string tag)
        {
            return tag == "LDR" || tag.StartsWith("00");
        }

        /// <summary>
        /// The whole output is built in memory and written once at the end, so a failure partway
        /// through leaves sDest unwritten.
        /// </summary>
        public void ExportData(string sSource, string sDest, ref Exception eResult, ExportFormats pFormat)
        {
            try
            {
                var records = ReadRecords(sSource, FileEncoding);
                if (pFormat == ExportFormats.TSV)
                {
                    var sb = new StringBuilder(Header + "\n");
                    int n = 0;
                    foreach (var rec in records)
                    {
                        n++;
                        bool first = true;
                        foreach (string line in rec)
                        {
                            // A mnemonic line is '=' plus a three-character tag plus two spaces
                            // plus data, so data starts at index 6. For "=245  10$aTitle$cAuthor",
                            // tag is "245" and data is "10$aTitle$cAuthor".
                            string tag = line.Substring(1, 3), data = line.Length > 6 ? line.Substring(6) : "";
                            // The record number goes only on the record's first row, usually the
                            // leader.
                            string id = first ? n.ToString() : "";
                            first = false;
                            // A non-control field with no '$' becomes a single row with empty
                            // Indicators and Subfield columns, and import rebuilds it as the same
                            // line.
                            if (IsControl(tag) || data.IndexOf('$') < 0)
                            {
                                sb.Append(id).Append('\t').Append(tag).Append("\t\t\t").Append(data).Append('\n');
                                continue;
                            }
                            // parts[0] holds the indicators and each later piece is a code
                            // followed by its value. The example gives a row 245/10/a/Title, then
                            // a row holding only c/Author.
                            string[] parts = data.Split('$');
                            bool firstSub = true;
                            for (int i = 1; i < parts.Length; i++)
                            {
                                // Empty pieces, from "$$" or a trailing '$', produce no row.
                                if (parts[i].Length == 0) continue;
                                sb.Append(firstSub ? id : "").Append('\t').Append(firstSub ? tag : "").Append('\t')
                                  .Append(firstSub ? parts[0] : "").Append('\t').Append(parts[i][0]).Append('\t').Append(parts[i].Substring(1)).Append('\n');
                                if (firstSub) id = "";
                                firstSub = false;
                            }
                        }
                        Processed();
                    }
                    File.WriteAllText(sDest, sb.ToString(), FileEncoding);
                    return;
                }

                var array = new JArray();
                foreach (var rec in records)
                {
                    var fields = new JArray();
                    var obj = new JObject();
                    foreach (string line in rec)
                    {
                        string tag = line.Substring(1, 3), data = line.Length > 6 ? line.Substring(6) : "";
                        // In leader and control data, '\\' is turned into a space, and import
                        // reverses this.
                        if (tag == "LDR") { obj["leader"] = data.Replace('\\', ' '); continue; }
                        if (IsControl(tag) || data.IndexOf('$') < 0) { fields.Add(new JObject { [tag] = data.Replace('\\', ' ') }); continue; }
                        string[] parts = data.Split('$');
                        var subs = new JArray();
                        for (int i = 1; i < parts.Length; i++)
                            if (parts[i].Length > 0) subs.Add(new JObject { [parts[i][0].ToString()] = parts[i].Substring(1) });
                        // The two-space padding makes sure ind[0] and ind[1] exist even when the
                        // indicators are short or missing. For example, "1" becomes "1  ", giving
                        // ind1 "1" and ind2 " ".
                        string ind = (parts[0] + "  ").Replace('\\', ' ');
                        fields.Add(new JObject { [tag] = new JObject { ["ind1"] = ind[0].ToString(), ["ind2"] = ind[1].ToString(), ["subfields"] = subs } });
                    }
                    obj["fields"] = fields;
                    array.Add(obj);
                    Processed();
                }
                File.WriteAllText(sDest, array.ToString(Formatting.Indented), FileEncoding);
            }
            catch (Exception e)
            {
                eResult = e;
            }
        }

        /// <summary>Reads an OpenRefine TSV export (or a MARC-in-JSON file) back to mnemonic records in sDest.</summary>
        public void ImportData(string sSource, string sDest, ref Exception eResult)
        {
            try
            {
                // Strips a leading byte order mark character, so the '[' test and the Header
                // comparison see the real first character.
                string text = File.ReadAllText(sSource, FileEncoding).TrimStart('\uFEFF');
                var sb = new StringBuilder();
                if (text.TrimStart().StartsWith("["))
                {
                    // Each element must be an object with a "fields" array. A missing leader is
                    // written as an empty LDR line.
                    foreach (JObject rec in JArray.Parse(text))
                    {
                        sb.Append("=LDR  ").Append(((string)rec["leader"] ?? "").Replace(' ', '\\')).Append("\r\n");
                        foreach (JObject field in (JArray)rec["fields"])
                        {
                            foreach (var p in field)
                            {
                                // A string value is a control field. Any other value is read as an
                                // object with ind1, ind2 and subfields, and spaces in the
                                // indicators are turned back into '\\'.
                                if (p.Value.Type == JTokenType.String) { sb.Append('=').Append(p.Key).Append("  ").Append(((string)p.Value).Replace(' ', '\\')).Append("\r\n"); continue; }
                                sb.Append('=').Append(p.Key).Append("  ").Append(((string)p.Value["ind1"]).Replace(' ', '\\')).Append(((string)p.Value["ind2"]).Replace(' ', '\\'));
                                foreach (JObject sf in (JArray)p.Value["subfields"])
                                    foreach (var s in sf) sb.Append('$').Append(s.Key).Append((string)s.Value);
                                sb.Append("\r\n");
                            }
                        }
                        // The extra line break leaves a blank line after each record, which is the
                        // separator ReadRecords expects.
                        sb.Append("\r\n");
                        Processed();
                    }
                }
                else
                {
                    // open records whether any record has started, and fieldOpen whether a field
                    // line is still unterminated. Line breaks are therefore written only when the
                    // next field or record begins.
                    bool open = false, fieldOpen = false;
                    foreach (string raw in text.Replace("\r\n", "\n").Split('\n'))
                    {
                        if (raw.Length == 0 || raw == Header) continue;
                        string[] col = raw.Split('\t');
                        // Rows with fewer than five tab-separated columns are ignored.
                        if (col.Length < 5) continue;
                        // A filled Record column starts a new record: the open field line is ended
                        // and a blank line is added before the new record.
                        if (col[0].Length > 0 && open)
                        {
                            sb.Append("\r\n\r\n");
                            fieldOpen = false;
                            Processed();
                        }
                        open = true;
                        // A filled Tag column starts a field line "=TAG  " followed by the
                        // indicators. Rows with an empty Tag append to the line that is still
                        // open.
                        if (col[1].Length > 0)
                        {
                            if (fieldOpen) sb.Append("\r\n");
                            sb.Append('=').Append(col[1]).Append("  ").Append(col[2]);
                            fieldOpen = true;
                        }
                        // Control-field rows have no subfield code, so their value follows the two
                        // spaces directly, as in "=001  12345".
                        if (col[3].Length > 0) sb.Append('$').Append(col[3]);
                        sb.Append(col[4]);
                    }
                    // Closes the last record, since no later Record cell is left to end it.
                    if (open) { sb.Append("\r\n\r\n"); Processed(); }
                }
                File.WriteAllText(sDest, sb.ToString(), FileEncoding);
            }
            catch (Exception e)
            {
                eResult = e;
            }
        }
    }
}
