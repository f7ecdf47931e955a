using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace meedit60
{
    public partial class meedit60
    {
        /// <summary>One ISBD punctuation rule: what to find (a regular expression when IsRegEx) and what replaces it.</summary>
        public struct ISBD_Options
        {
            public bool IsRegEx;
            public string spattern;
            public string sreplacement;
        }

        #region record cleaners

        /// <summary>
        /// Normalizes the LC control numbers in 010 $a and $z the way LC normalizes an LCCN: blanks
        /// are removed, a "/" and what follows it are dropped, and a hyphen is removed with the part
        /// after it left-padded with zeros to six digits ("85-2" gives "85000002"). Returns the
        /// normalized file.
        /// </summary>
        public string NormalizeLC(ref string sSource)
        {
            string nl;
            var records = ReadRecords(sSource, out nl);
            foreach (var rec in records)
            {
                for (int i = 0; i < rec.Count; i++)
                {
                    if (Tag(rec[i]) != "010") continue;
                    rec[i] = MapSubfields(rec[i], (code, value) => code == 'a' || code == 'z' ? NormalizeLCCN(value) : value);
                }
                RaiseUpdateStatus();
            }
            return WriteRecords(records, nl);
        }

        private static string NormalizeLCCN(string value)
        {
            string s = Regex.Replace(value, @"\s", "");
            int slash = s.IndexOf('/');
            if (slash > -1) s = s.Substring(0, slash);
            int hyphen = s.IndexOf('-');
            if (hyphen > -1)
            {
                string serial = s.Substring(hyphen + 1);
                if (serial.Length < 6 && serial.All(char.IsDigit)) serial = serial.PadLeft(6, '0');
                s = s.Substring(0, hyphen) + serial;
            }
            return s;
        }

        /// <summary>
        /// Brings MicroLIF records to MARC 21 form: the field ("^") and record ("`") terminators
        /// left at the end of the field data are removed, and the leader gets the MARC 21 indicator
        /// and subfield counts (positions 10-11 "22") and entry map (20-23 "4500"), with a blank
        /// record status set to "n". Returns the normalized file.
        /// </summary>
        public string NormalizeMicrolif(ref string sSource)
        {
            string nl;
            var records = ReadRecords(sSource, out nl);
            foreach (var rec in records)
            {
                for (int i = 0; i < rec.Count; i++)
                {
                    string tag = Tag(rec[i]);
                    if (tag.Length == 0) continue;
                    rec[i] = rec[i].TrimEnd('^', '`');
                    if (tag != "LDR") continue;
                    char[] ldr = Data(rec[i]).PadRight(24).ToCharArray();
                    if (ldr[5] == ' ') ldr[5] = 'n';
                    ldr[10] = '2'; ldr[11] = '2';
                    ldr[20] = '4'; ldr[21] = '5'; ldr[22] = '0'; ldr[23] = '0';
                    rec[i] = rec[i].PadRight(6).Substring(0, 6) + new string(ldr);
                }
                RaiseUpdateStatus();
            }
            return WriteRecords(records, nl);
        }

        /// <summary>
        /// Removes empty subfields ("$a" with no data) and the fields left without data. iCount
        /// returns the number of subfields and fields removed. Returns the cleaned file.
        /// </summary>
        public string RemoveEmptyField_Subfield(ref string sSource, ref int iCount)
        {
            string nl;
            var records = ReadRecords(sSource, out nl);
            int removed = 0;
            foreach (var rec in records)
            {
                for (int i = rec.Count - 1; i >= 0; i--)
                {
                    string tag = Tag(rec[i]);
                    if (tag.Length == 0 || tag == "LDR") continue;
                    if (IsControlTag(tag))
                    {
                        if (Data(rec[i]).Trim().Length == 0) { rec.RemoveAt(i); removed++; }
                        continue;
                    }
                    string data = Data(rec[i]);
                    if (data.IndexOf('$') < 0)
                    {
                        // Indicators alone, no data.
                        if (data.Length <= 2 || data.Substring(2).Trim().Length == 0) { rec.RemoveAt(i); removed++; }
                        continue;
                    }
                    var kept = new List<string>();
                    foreach (string part in data.Substring(data.IndexOf('$') + 1).Split('$'))
                    {
                        if (part.Length > 1 && part.Substring(1).Trim().Length > 0) kept.Add(part);
                        else removed++;
                    }
                    if (kept.Count == 0) { rec.RemoveAt(i); removed++; }
                    else rec[i] = rec[i].Substring(0, 6) + data.Substring(0, data.IndexOf('$')) + "$" + string.Join("$", kept);
                }
                RaiseUpdateStatus();
            }
            iCount = removed;
            return WriteRecords(records, nl);
        }

        /// <summary>
        /// Removes the blank lines that break a record apart: a blank line stays only where the next
        /// record starts (the next line is an LDR); blank lines inside a record, repeated ones and
        /// those at the start of the file are removed. iCount returns the number of lines removed.
        /// Returns the cleaned file.
        /// </summary>
        public string RemoveBlankLines(ref string sSource, ref int iCount)
        {
            string nl;
            string[] lines = ReadLines(sSource, out nl);
            var output = new List<string>();
            int removed = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length > 0) { output.Add(lines[i]); continue; }
                int next = i + 1;
                while (next < lines.Length && lines[next].Trim().Length == 0) next++;
                bool separator = output.Count > 0 && (next == lines.Length || Tag(lines[next]) == "LDR");
                if (separator && next == i + 1) output.Add("");
                else if (separator) { output.Add(""); removed += next - i - 1; i = next - 1; }
                else removed++;
            }
            iCount = removed;
            return WriteLines(output, nl);
        }

        /// <summary>
        /// Replaces characters from a list: each key is the text to find (or, with the "#regex_"
        /// prefix, a regular expression) and its value the replacement. The tag of each line is left
        /// alone. bChanged tells whether anything changed, iCount the number of replacements. Returns
        /// the cleaned file.
        /// </summary>
        public string CleanSmartCharaters(string sSource, Hashtable objList, ref bool bChanged, ref int iCount)
        {
            string nl;
            string[] lines = ReadLines(sSource, out nl);
            int count = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                if (Tag(lines[i]).Length == 0 || lines[i].Length < 6) continue;
                string data = Data(lines[i]);
                foreach (DictionaryEntry entry in objList)
                {
                    string key = (string)entry.Key;
                    string replacement = entry.Value == null ? "" : entry.Value.ToString();
                    if (key.StartsWith("#regex_"))
                    {
                        var rx = new Regex(key.Substring("#regex_".Length));
                        count += rx.Matches(data).Count;
                        data = rx.Replace(data, replacement);
                    }
                    else if (key.Length > 0)
                    {
                        count += (data.Length - data.Replace(key, "").Length) / key.Length;
                        data = data.Replace(key, replacement);
                    }
                }
                lines[i] = lines[i].Substring(0, 6) + data;
            }
            iCount = count;
            bChanged = count > 0;
            return WriteLines(lines, nl);
        }

        /// <summary>
        /// Applies ISBD punctuation rules. Each key of objList names the fields a list of
        /// ISBD_Options applies to: a tag ("245", "x" for any digit) or a tag with subfield codes
        /// ("245$abc"); the rules run over each chosen subfield's data in list order. With bTrim the
        /// changed subfields lose trailing blanks. bChanged tells whether anything changed, iCount
        /// the number of replacements. Returns the cleaned file.
        /// </summary>
        public string CleanISBDCharaters(string sSource, Hashtable objList, ref bool bChanged, ref int iCount, bool bTrim)
        {
            string nl;
            var records = ReadRecords(sSource, out nl);
            int count = 0;
            foreach (var rec in records)
            {
                for (int i = 0; i < rec.Count; i++)
                {
                    string tag = Tag(rec[i]);
                    if (tag.Length == 0 || IsControlTag(tag)) continue;
                    foreach (DictionaryEntry entry in objList)
                    {
                        string spec = ((string)entry.Key).Trim();
                        if (spec.Length < 3 || !TagMatches(tag, spec.Substring(0, 3))) continue;
                        string codes = spec.Substring(3).Replace("$", "");
                        var rules = (List<ISBD_Options>)entry.Value;
                        rec[i] = MapSubfields(rec[i], (code, value) =>
                        {
                            if (codes.Length > 0 && codes.IndexOf(code) < 0) return value;
                            string before = value;
                            foreach (var rule in rules)
                            {
                                if (rule.IsRegEx)
                                {
                                    var rx = new Regex(rule.spattern);
                                    count += rx.Matches(value).Count;
                                    value = rx.Replace(value, rule.sreplacement ?? "");
                                }
                                else if (!string.IsNullOrEmpty(rule.spattern))
                                {
                                    count += (value.Length - value.Replace(rule.spattern, "").Length) / rule.spattern.Length;
                                    value = value.Replace(rule.spattern, rule.sreplacement ?? "");
                                }
                            }
                            return bTrim && value != before ? value.TrimEnd() : value;
                        });
                    }
                }
                RaiseUpdateStatus();
            }
            iCount = count;
            bChanged = count > 0;
            return WriteRecords(records, nl);
        }

        /// <summary>
        /// Writes stray braces in the data as the mnemonics {lcub} and {rcub}: a "{" that does not
        /// open a mnemonic such as {dollar} or {U+00E9}, and a "}" that does not close one. bChanged
        /// tells whether any was found. Returns the corrected file.
        /// </summary>
        public string FixLeftRightParen(string sSource, ref bool bChanged)
        {
            string nl;
            string[] lines = ReadLines(sSource, out nl);
            var mnemonic = new Regex(@"\{[A-Za-z0-9+#]{1,12}\}");
            bool changed = false;
            for (int i = 0; i < lines.Length; i++)
            {
                if (Tag(lines[i]).Length == 0 || lines[i].Length < 6) continue;
                string data = Data(lines[i]);
                var sb = new StringBuilder();
                int pos = 0;
                foreach (Match m in mnemonic.Matches(data))
                {
                    sb.Append(EscapeBraces(data.Substring(pos, m.Index - pos))).Append(m.Value);
                    pos = m.Index + m.Length;
                }
                sb.Append(EscapeBraces(data.Substring(pos)));
                if (sb.ToString() != data) { changed = true; lines[i] = lines[i].Substring(0, 6) + sb; }
            }
            bChanged = changed;
            return WriteLines(lines, nl);
        }

        private static string EscapeBraces(string s)
        {
            return s.Replace("{", "\u0001").Replace("}", "{rcub}").Replace("\u0001", "{lcub}");
        }

        /// <summary>
        /// Replaces HTML numeric (&amp;#233; &amp;#xE9;) and named (&amp;eacute;) entities with the
        /// characters they stand for. bWorked tells whether any was replaced; iErrorLine returns the
        /// line (from 1) of the first entity that names no character, 0 when there is none. Returns
        /// the converted file.
        /// </summary>
        public string ReplaceNRCNotations(string sSource, ref bool bWorked, ref int iErrorLine)
        {
            string nl;
            string[] lines = ReadLines(sSource, out nl);
            var entity = new Regex(@"&(#[0-9]+|#[xX][0-9A-Fa-f]+|[A-Za-z][A-Za-z0-9]*);");
            bool worked = false;
            int errorLine = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                int lineNumber = i + 1;
                lines[i] = entity.Replace(lines[i], m =>
                {
                    string decoded = WebUtility.HtmlDecode(m.Value);
                    if (decoded == m.Value)
                    {
                        if (errorLine == 0) errorLine = lineNumber;
                        return m.Value;
                    }
                    worked = true;
                    return decoded;
                });
            }
            bWorked = worked;
            iErrorLine = errorLine;
            return WriteLines(lines, nl);
        }

        /// <summary>
        /// Puts the leader sLDR ("=LDR  00000nam  2200000   45e0"; the "=LDR  " is added when
        /// missing) at the start of each record that has none. iCount returns the number of records
        /// changed. Returns the new file.
        /// </summary>
        public string LDR_AddField(ref string sSource, ref string sLDR, ref int iCount)
        {
            string nl;
            var records = ReadRecords(sSource, out nl);
            string ldr = sLDR.StartsWith("=LDR") ? sLDR : "=LDR  " + sLDR;
            int changed = 0;
            foreach (var rec in records)
            {
                if (rec.Any(l => Tag(l) == "LDR")) continue;
                rec.Insert(0, ldr);
                changed++;
            }
            iCount = changed;
            return WriteRecords(records, nl);
        }

        /// <summary>
        /// Converts coordinates given as hemisphere, degrees, minutes and seconds ("W0963000",
        /// "N0300000") to decimal degrees. sSpec names the field and its four coordinate subfields
        /// ("034:d:e:f:g"). West and south become negative. With bMarcForm the value takes the MARC
        /// decimal form with its sign and six decimals ("-096.500000", "+30.000000"); otherwise the
        /// plain number ("-96.5"). Values already decimal are left alone. iCount returns the number of
        /// records changed. Returns the converted file.
        /// </summary>
        public string ConvertToDecimalDegrees(string sSource, string sSpec, ref int iCount, bool bMarcForm)
        {
            string[] parts = sSpec.Split(':');
            string tag = parts[0].Trim();
            string codes = string.Join("", parts.Skip(1).Take(4).Select(p => p.Trim()));
            string nl;
            var records = ReadRecords(sSource, out nl);
            int changed = 0;
            foreach (var rec in records)
            {
                bool recChanged = false;
                for (int i = 0; i < rec.Count; i++)
                {
                    if (Tag(rec[i]) != tag) continue;
                    string line = MapSubfields(rec[i], (code, value) =>
                        codes.IndexOf(code) > -1 ? DmsToDecimal(value, bMarcForm) : value);
                    if (line != rec[i]) { rec[i] = line; recChanged = true; }
                }
                if (recChanged) changed++;
                RaiseUpdateStatus();
            }
            iCount = changed;
            return WriteRecords(records, nl);
        }

        private static string DmsToDecimal(string value, bool bMarcForm)
        {
            var m = Regex.Match(value.Trim(), @"^([NSEWnsew])(\d{6,7})(\.\d+)?$");
            if (!m.Success) return value;
            char h = char.ToUpperInvariant(m.Groups[1].Value[0]);
            string digits = m.Groups[2].Value.PadLeft(7, '0');
            double deg = int.Parse(digits.Substring(0, 3));
            double min = int.Parse(digits.Substring(3, 2));
            double sec = double.Parse(digits.Substring(5, 2) + m.Groups[3].Value, CultureInfo.InvariantCulture);
            double dec = deg + min / 60 + sec / 3600;
            if (h == 'W' || h == 'S') dec = -dec;
            if (!bMarcForm) return dec.ToString("0.######", CultureInfo.InvariantCulture);
            string number = Math.Abs(dec).ToString("0.000000", CultureInfo.InvariantCulture);
            number = number.PadLeft(h == 'E' || h == 'W' ? 10 : 9, '0');
            return (dec < 0 ? "-" : "+") + number;
        }

        /// <summary>Rewrites each subfield value of a data field line through map; other lines come back unchanged.</summary>
        private static string MapSubfields(string line, Func<char, string, string> map)
        {
            string data = Data(line);
            int first = data.IndexOf('$');
            if (first < 0 || line.Length < 6) return line;
            var parts = data.Substring(first + 1).Split('$');
            for (int p = 0; p < parts.Length; p++)
            {
                if (parts[p].Length == 0) continue;
                parts[p] = parts[p][0] + map(parts[p][0], parts[p].Substring(1));
            }
            return line.Substring(0, 6) + data.Substring(0, first) + "$" + string.Join("$", parts);
        }

        #endregion

        #region standard numbers

        /// <summary>True for a valid ISBN-10 or ISBN-13 check digit (hyphens and blanks are ignored).</summary>
        public bool TryValidateISBN(string sISBN)
        {
            string s = Regex.Replace(sISBN ?? "", @"[\s-]", "").ToUpperInvariant();
            if (Regex.IsMatch(s, @"^\d{9}[\dX]$"))
            {
                int sum = 0;
                for (int i = 0; i < 10; i++) sum += (s[i] == 'X' ? 10 : s[i] - '0') * (10 - i);
                return sum % 11 == 0;
            }
            if (Regex.IsMatch(s, @"^97[89]\d{10}$"))
            {
                int sum = 0;
                for (int i = 0; i < 13; i++) sum += (s[i] - '0') * (i % 2 == 0 ? 1 : 3);
                return sum % 10 == 0;
            }
            return false;
        }

        /// <summary>True for a valid ISSN check digit ("0378-5955").</summary>
        public bool TryValidateISSN(string sISSN)
        {
            string s = Regex.Replace(sISSN ?? "", @"[\s-]", "").ToUpperInvariant();
            if (!Regex.IsMatch(s, @"^\d{7}[\dX]$")) return false;
            int sum = 0;
            for (int i = 0; i < 8; i++) sum += (s[i] == 'X' ? 10 : s[i] - '0') * (8 - i);
            return sum % 11 == 0;
        }

        #endregion
    }
}
