using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace meedit60
{
    /// <summary>
    /// The batch edits the record editor's batch-edit window (frmBatchEdit) and its find/replace
    /// window run over a whole mnemonic file: find/replace, add and delete field, edit and remove
    /// subfield, edit field data, indicators, copy field and swap (move) subfields. Each reads
    /// sSource, writes the records to a new temp file whose path it returns, and counts the changes
    /// in iCount. Tags may use "x" for any digit ("6xx").
    /// </summary>
    public partial class meedit60
    {
        private static readonly Regex CaseFunction = new Regex(@"(lcase|ucase|titlecase)\((.*?)\)");

        /// <summary>
        /// True when text holds what: with bRegEx a regular expression, otherwise plain text. An
        /// empty what always matches.
        /// </summary>
        private static bool Holds(string text, string what, bool bRegEx, bool bIgnoreCase = false)
        {
            if (string.IsNullOrEmpty(what)) return true;
            if (bRegEx) return Regex.IsMatch(text, what, bIgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
            return text.IndexOf(what, bIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) > -1;
        }

        /// <summary>
        /// Replaces sFind in text. With a regular expression the replacement may wrap group
        /// references in lcase(), ucase() or titlecase() ("$1lcase($+)"); each is applied to what
        /// it wraps.
        /// </summary>
        private static string ReplaceIn(string text, string sFind, string sReplace, bool bRegEx, bool bIgnoreCase, ref int iCount)
        {
            int n = 0;
            string result;
            if (bRegEx)
            {
                result = Regex.Replace(text, sFind, m =>
                {
                    n++;
                    var sb = new StringBuilder();
                    int last = 0;
                    foreach (Match f in CaseFunction.Matches(sReplace))
                    {
                        sb.Append(m.Result(sReplace.Substring(last, f.Index - last)));
                        string inner = m.Result(f.Groups[2].Value);
                        switch (f.Groups[1].Value)
                        {
                            case "lcase": sb.Append(inner.ToLower()); break;
                            case "ucase": sb.Append(inner.ToUpper()); break;
                            default: sb.Append(CultureInfo.CurrentCulture.TextInfo.ToTitleCase(inner.ToLower())); break;
                        }
                        last = f.Index + f.Length;
                    }
                    sb.Append(m.Result(sReplace.Substring(last)));
                    return sb.ToString();
                }, bIgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
            }
            else
            {
                if (sFind.Length == 0) return text;
                var sb = new StringBuilder();
                int pos = 0, hit;
                StringComparison cmp = bIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
                while ((hit = text.IndexOf(sFind, pos, cmp)) > -1)
                {
                    sb.Append(text, pos, hit - pos).Append(sReplace);
                    pos = hit + sFind.Length;
                    n++;
                }
                result = sb.Append(text.Substring(pos)).ToString();
            }
            iCount += n;
            return result;
        }

        /// <summary>The field line for a tag and its data ("=245  10$aTitle").</summary>
        private static string FieldLine(string tag, string data)
        {
            return "=" + tag + "  " + data;
        }

        /// <summary>Rebuilds a data field line from its indicators and subfields.</summary>
        private static string JoinSubfields(string tag, string indicators, List<KeyValuePair<char, string>> subfields)
        {
            var sb = new StringBuilder(FieldLine(tag, indicators));
            foreach (var sf in subfields) sb.Append('$').Append(sf.Key).Append(sf.Value);
            return sb.ToString();
        }

        private static string Indicators(string line)
        {
            string data = Data(line);
            return data.Length >= 2 ? data.Substring(0, 2) : "\\\\";
        }

        /// <summary>Index at which a field with this tag goes: after the last field whose tag sorts at or before it.</summary>
        private static int InsertIndex(List<string> record, string tag)
        {
            int at = record.Count;
            for (int i = record.Count - 1; i >= 0; i--)
            {
                string t = Tag(record[i]);
                if (t == "LDR" || string.CompareOrdinal(t, tag) <= 0) { at = i + 1; break; }
                at = i;
            }
            return at;
        }

        private string EachRecord(string sSource, Func<List<string>, List<string>> edit)
        {
            string nl;
            var records = ReadRecords(sSource, out nl);
            var output = new List<List<string>>();
            foreach (var rec in records) output.Add(edit(rec));
            return WriteRecords(output, nl);
        }

        /// <summary>
        /// Find/replace over whole records. iOptions: 1 match case, 2 regular expression. With
        /// sCondition set, iConditionType 0 edits only records that contain it, 1 only those that
        /// do not (-1: no condition).
        /// </summary>
        public string ReplaceText(string sSource, string sFind, string sReplace, int iOptions, string sCondition, int iConditionType, ref int iCount)
        {
            bool bCase = (iOptions & 1) == 1, bRegEx = (iOptions & 2) == 2;
            int n = 0;
            string result = EachRecord(sSource, rec =>
            {
                string text = string.Join("\n", rec);
                if (iConditionType > -1 && !string.IsNullOrEmpty(sCondition) &&
                    Holds(text, sCondition, bRegEx, !bCase) == (iConditionType == 1)) return rec;
                return new List<string>(ReplaceIn(text, sFind, sReplace, bRegEx, !bCase, ref n).Split('\n'));
            });
            iCount += n;
            return result;
        }

        /// <summary>
        /// Adds "=sField  sData" to each record, in tag order. iOptions 1 adds it only where the
        /// record has no sField yet. sCondition limits it to records that contain it (a regular
        /// expression when bRegEx).
        /// </summary>
        public string AddField(string sSource, string sField, string sData, int iOptions, string sCondition, bool bRegEx, ref int iCount)
        {
            int n = 0;
            string result = EachRecord(sSource, rec =>
            {
                if (!Holds(string.Join("\n", rec), sCondition, bRegEx)) return rec;
                if ((iOptions & 1) == 1 && rec.Exists(l => TagMatches(Tag(l), sField))) return rec;
                rec.Insert(InsertIndex(rec, sField), FieldLine(sField, sData));
                n++;
                return rec;
            });
            iCount += n;
            return result;
        }

        /// <summary>
        /// Deletes sField fields whose data holds sData (all of them when it is empty). iOptions 1
        /// makes sData and sCondition regular expressions. sCondition limits it
        /// to records that contain it; sOccurrence ("1", "2,3") deletes only those occurrences of
        /// the matching fields in each record.
        /// </summary>
        public string DeleteField(string sSource, string sField, string sData, int iOptions, string sCondition, string sOccurrence, ref int iCount)
        {
            bool bRegEx = (iOptions & 1) == 1;
            var wanted = new List<int>();
            foreach (string o in (sOccurrence ?? "").Split(','))
            {
                int v;
                if (int.TryParse(o.Trim(), out v)) wanted.Add(v);
            }
            int n = 0;
            string result = EachRecord(sSource, rec =>
            {
                if (!Holds(string.Join("\n", rec), sCondition, bRegEx)) return rec;
                var kept = new List<string>();
                int occurrence = 0;
                foreach (string line in rec)
                {
                    if (TagMatches(Tag(line), sField) && Holds(Data(line), sData, bRegEx))
                    {
                        occurrence++;
                        if (wanted.Count == 0 || wanted.Contains(occurrence)) { n++; continue; }
                    }
                    kept.Add(line);
                }
                return kept;
            });
            iCount += n;
            return result;
        }

        /// <summary>
        /// Replaces sFind with sReplace inside subfield sSubfield of sField. iOccurrence picks the
        /// nth such subfield in a field (0 all). iOptions 1: regular expression, matched from the
        /// subfield code on ("aTitle").
        /// </summary>
        public string EditSubfield(string sSource, string sField, string sSubfield, string sFind, string sReplace, int iOccurrence, int iOptions, ref int iCount)
        {
            bool bRegEx = (iOptions & 1) == 1, bIgnore = false;
            int n = 0;
            string result = EachRecord(sSource, rec =>
            {
                for (int i = 0; i < rec.Count; i++)
                {
                    string tag = Tag(rec[i]);
                    if (!TagMatches(tag, sField) || IsControlTag(tag)) continue;
                    var subs = Subfields(rec[i]);
                    int seen = 0, before = n;
                    for (int s = 0; s < subs.Count; s++)
                    {
                        if (sSubfield.IndexOf(subs[s].Key) < 0) continue;
                        seen++;
                        if (iOccurrence > 0 && seen != iOccurrence) continue;
                        string code = bRegEx ? subs[s].Key.ToString() : "";
                        subs[s] = new KeyValuePair<char, string>(subs[s].Key, ReplaceIn(code + subs[s].Value, sFind, sReplace, bRegEx, bIgnore, ref n).Substring(code.Length));
                    }
                    if (n > before) rec[i] = JoinSubfields(tag, Indicators(rec[i]), subs);
                }
                return rec;
            });
            iCount += n;
            return result;
        }

        /// <summary>
        /// Removes subfield sSubfield from sField where its value holds sMatch (always when empty).
        /// iOccurrence picks the nth such subfield (0 all); iOptions 1 makes sMatch a regular
        /// expression. A field left with no subfield is dropped.
        /// </summary>
        public string RemoveSubfield(string sSource, string sField, string sSubfield, string sMatch, int iOccurrence, int iOptions, ref int iCount)
        {
            bool bRegEx = (iOptions & 1) == 1;
            int n = 0;
            string result = EachRecord(sSource, rec =>
            {
                var kept = new List<string>();
                foreach (string line in rec)
                {
                    string tag = Tag(line);
                    if (!TagMatches(tag, sField) || IsControlTag(tag)) { kept.Add(line); continue; }
                    var subs = Subfields(line);
                    int seen = 0, before = n;
                    subs.RemoveAll(sf =>
                    {
                        if (sSubfield.IndexOf(sf.Key) < 0) return false;
                        seen++;
                        if ((iOccurrence > 0 && seen != iOccurrence) || !Holds(sf.Value, sMatch, bRegEx)) return false;
                        n++;
                        return true;
                    });
                    if (n == before) kept.Add(line);
                    else if (subs.Count > 0) kept.Add(JoinSubfields(tag, Indicators(line), subs));
                }
                return kept;
            });
            iCount += n;
            return result;
        }

        /// <summary>
        /// Replaces sFind with sReplace in the data (indicators and subfields, or control data) of
        /// sField, in fields that hold sCondition. iOptions 1: regular expression.
        /// </summary>
        public string EditField(string sSource, string sField, string sFind, string sReplace, string sCondition, int iOptions, ref int iCount)
        {
            bool bRegEx = (iOptions & 1) == 1, bIgnore = false;
            int n = 0;
            string result = EachRecord(sSource, rec =>
            {
                for (int i = 0; i < rec.Count; i++)
                {
                    string tag = Tag(rec[i]);
                    if (!TagMatches(tag, sField) || !Holds(Data(rec[i]), sCondition, bRegEx, bIgnore)) continue;
                    rec[i] = FieldLine(tag, ReplaceIn(Data(rec[i]), sFind, sReplace, bRegEx, bIgnore, ref n));
                }
                return rec;
            });
            iCount += n;
            return result;
        }

        /// <summary>
        /// Sets the indicators of sField fields whose indicators fit sMatch ("*" any one, "" any)
        /// and whose data holds sCondition. Each "*" in sReplace keeps that indicator.
        /// </summary>
        public string EditIndicators(string sSource, string sField, string sMatch, string sReplace, string sCondition, ref int iCount)
        {
            int n = 0;
            string result = EachRecord(sSource, rec =>
            {
                for (int i = 0; i < rec.Count; i++)
                {
                    string tag = Tag(rec[i]);
                    if (!TagMatches(tag, sField) || IsControlTag(tag) || !Holds(Data(rec[i]), sCondition, false)) continue;
                    char[] ind = Indicators(rec[i]).ToCharArray();
                    bool fits = true;
                    for (int k = 0; k < 2 && k < sMatch.Length; k++)
                        if (sMatch[k] != '*' && sMatch[k] != ind[k]) fits = false;
                    if (!fits) continue;
                    for (int k = 0; k < 2 && k < sReplace.Length; k++)
                        if (sReplace[k] != '*') ind[k] = sReplace[k];
                    string data = Data(rec[i]);
                    string changed = FieldLine(tag, new string(ind) + (data.Length > 2 ? data.Substring(2) : ""));
                    if (changed != rec[i]) { rec[i] = changed; n++; }
                }
                return rec;
            });
            iCount += n;
            return result;
        }

        /// <summary>
        /// Copies each sFrom field that holds sMatch to a new sTo field, with sIndicators when
        /// given and only the subfield codes in sSubfields when given.
        /// </summary>
        public string CopyField(string sSource, string sFrom, string sTo, string sIndicators, string sMatch, string sSubfields, bool bRegEx, ref int iCount)
        {
            int n = 0;
            string result = EachRecord(sSource, rec =>
            {
                var copies = new List<string>();
                foreach (string line in rec)
                {
                    string tag = Tag(line);
                    if (!TagMatches(tag, sFrom) || !Holds(Data(line), sMatch, bRegEx)) continue;
                    if (IsControlTag(tag)) { copies.Add(FieldLine(sTo, Data(line))); continue; }
                    var subs = Subfields(line);
                    if (!string.IsNullOrEmpty(sSubfields)) subs.RemoveAll(sf => sSubfields.IndexOf(sf.Key) < 0);
                    if (subs.Count == 0) continue;
                    copies.Add(JoinSubfields(sTo, string.IsNullOrEmpty(sIndicators) ? Indicators(line) : sIndicators, subs));
                }
                foreach (string c in copies) { rec.Insert(InsertIndex(rec, sTo), c); n++; }
                return rec;
            });
            iCount += n;
            return result;
        }

        /// <summary>
        /// Moves (or with bKeepSource copies) the sSubfields of sFrom fields holding sMatch into
        /// sTo, as subfield sToSubfield when given (several values then joined by sSeparator).
        /// bAppend adds them to the record's first sTo field instead of a new one with
        /// sIndicators; iOccurrence picks the nth sFrom field (0 all); bRemoveEmpty drops a source
        /// field left without subfields; bOnlyIfAbsent skips records that already have sTo;
        /// sCondition limits it to records that contain it.
        /// </summary>
        public string SwapField(string sSource, string sFrom, string sSubfields, string sTo, string sToSubfield, string sIndicators, string sMatch, string sCondition, string sSeparator, bool bKeepSource, bool bAppend, int iOccurrence, bool bRegEx, bool bRemoveEmpty, bool bOnlyIfAbsent, ref int iCount)
        {
            int n = 0;
            string result = EachRecord(sSource, rec =>
            {
                if (!Holds(string.Join("\n", rec), sCondition, bRegEx)) return rec;
                if (bOnlyIfAbsent && rec.Exists(l => TagMatches(Tag(l), sTo))) return rec;
                var moved = new List<List<KeyValuePair<char, string>>>();
                int seen = 0;
                for (int i = 0; i < rec.Count; i++)
                {
                    string tag = Tag(rec[i]);
                    if (!TagMatches(tag, sFrom) || IsControlTag(tag)) continue;
                    seen++;
                    if (iOccurrence > 0 && seen != iOccurrence) continue;
                    var subs = Subfields(rec[i]);
                    var take = subs.FindAll(sf => sSubfields.IndexOf(sf.Key) > -1 && Holds(sf.Value, sMatch, bRegEx));
                    if (take.Count == 0) continue;
                    if (!string.IsNullOrEmpty(sToSubfield))
                    {
                        var values = take.ConvertAll(sf => sf.Value);
                        take = string.IsNullOrEmpty(sSeparator)
                            ? values.ConvertAll(v => new KeyValuePair<char, string>(sToSubfield[0], v))
                            : new List<KeyValuePair<char, string>> { new KeyValuePair<char, string>(sToSubfield[0], string.Join(sSeparator, values)) };
                    }
                    moved.Add(take);
                    if (!bKeepSource)
                    {
                        subs.RemoveAll(sf => sSubfields.IndexOf(sf.Key) > -1 && Holds(sf.Value, sMatch, bRegEx));
                        rec[i] = subs.Count == 0 && bRemoveEmpty ? null : JoinSubfields(tag, Indicators(rec[i]), subs);
                    }
                }
                rec.RemoveAll(l => l == null);
                foreach (var take in moved)
                {
                    int at = bAppend ? rec.FindIndex(l => TagMatches(Tag(l), sTo)) : -1;
                    if (at > -1)
                    {
                        var subs = Subfields(rec[at]);
                        subs.AddRange(take);
                        rec[at] = JoinSubfields(Tag(rec[at]), Indicators(rec[at]), subs);
                    }
                    else
                    {
                        rec.Insert(InsertIndex(rec, sTo), JoinSubfields(sTo, string.IsNullOrEmpty(sIndicators) ? "\\\\" : sIndicators, take));
                    }
                    n++;
                }
                return rec;
            });
            iCount += n;
            return result;
        }

        private static readonly Regex FieldToken = new Regex(@"\{([0-9A-Za-z]{3})(\$([0-9a-z]))?\}");

        /// <summary>
        /// Builds a new field in each record from sPattern, a field line in which {TAG$s} (or
        /// {TAG} for a control field) stands for the record's first such value ("=856  40$u
        /// http://proxy.example/login?url={856$u}"). bEscape URL-escapes the values put in;
        /// bReplace first drops the fields with the new field's tag; bIfNotPresent skips records
        /// that already have that tag; bAlwaysAdd builds the field even when a value is missing.
        /// </summary>
        public string BuildNewField(string sSource, string sPattern, bool bEscape, bool bReplace, bool bIfNotPresent, bool bAlwaysAdd, ref int iCount)
        {
            string tag = Tag(sPattern);
            int n = 0;
            string result = EachRecord(sSource, rec =>
            {
                if (tag.Length == 0 || (bIfNotPresent && rec.Exists(l => Tag(l) == tag))) return rec;
                bool missing = false;
                string line = FieldToken.Replace(sPattern, m =>
                {
                    var values = FieldValues(rec, m.Groups[1].Value + m.Groups[2].Value);
                    if (values.Count == 0) { missing = true; return ""; }
                    return bEscape ? Uri.EscapeDataString(values[0]) : values[0];
                });
                if (missing && !bAlwaysAdd) return rec;
                if (bReplace) rec.RemoveAll(l => Tag(l) == tag);
                rec.Insert(InsertIndex(rec, tag), line);
                n++;
                return rec;
            });
            iCount += n;
            return result;
        }

        /// <summary>
        /// Spells out the abbreviations of hAbbreviations (abbreviation to full form, matched as
        /// whole words) in the subfields of the sFields tags.
        /// </summary>
        public string ExpandAbbreviations(string sSource, string[] sFields, System.Collections.Hashtable hAbbreviations, ref int iCount)
        {
            var rules = new List<KeyValuePair<Regex, string>>();
            foreach (System.Collections.DictionaryEntry d in hAbbreviations)
                rules.Add(new KeyValuePair<Regex, string>(new Regex(@"(?<![\w\[])" + Regex.Escape((string)d.Key) + @"(?!\w)"), (string)d.Value));
            int n = 0;
            string result = EachRecord(sSource, rec =>
            {
                for (int i = 0; i < rec.Count; i++)
                {
                    string tag = Tag(rec[i]);
                    if (IsControlTag(tag) || Array.FindIndex(sFields, f => TagMatches(tag, f.Trim())) < 0) continue;
                    var subs = Subfields(rec[i]);
                    int before = n;
                    for (int s = 0; s < subs.Count; s++)
                    {
                        string v = subs[s].Value;
                        foreach (var rule in rules)
                        {
                            int hits = rule.Key.Matches(v).Count;
                            if (hits == 0) continue;
                            v = rule.Key.Replace(v, rule.Value.Replace("$", "$$"));
                            n += hits;
                        }
                        subs[s] = new KeyValuePair<char, string>(subs[s].Key, v);
                    }
                    if (n > before) rec[i] = JoinSubfields(tag, Indicators(rec[i]), subs);
                }
                return rec;
            });
            iCount += n;
            return result;
        }
    }
}
