using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace meedit60
{
    public partial class meedit60
    {
        /// <summary>The match points the MARC21 merge scores (set by the merge tool's match choice).</summary>
        public struct Merge_Options
        {
            public bool b_ldr6, b_ldr7;
            public bool f008_dates, f008_lang, f008_form;
            public bool f001, f010_a, f019_a, f020_a, f022_a, f035_a, f035_z, f086_a;
            public bool f1xx, f245_a, f245_b, f245_c, f245_h, f245_n, f245_p, f250_a, f260_b, f300_a;
            public bool f776_w, f856_u;
        }

        /// <summary>
        /// The match data of one record: pIndex is its place in its file; each field holds the
        /// record's values, several joined by a tab, or null when the record has none.
        /// </summary>
        public struct Merge_Properties
        {
            public int pIndex;
            public string field_001, field_010_a, field_020_a, field_022_a, field_035_a, field_086_a;
            public string field_author, field_245_a, field_245_b, field_245_c, field_245_h, field_245_n, field_245_p;
            public string field_250_a, field_260_b, field_776_w, field_856_u;
            public string LDR_6, LDR_7, dates_008, form_008, lang_008, pub_008;
        }

        /// <summary>Match points used when the match type is "=marc21".</summary>
        public Merge_Options MergeOptions { get; set; }

        /// <summary>
        /// Merges data from the records of sMerge into the matching records of sSource and writes
        /// the result to sSave. sType is the record format, "=marc21". A record is matched by
        /// sModType when it is given (a field spec such as "022$a": records sharing a value match),
        /// otherwise by MergeOptions: candidates are the merge records sharing the 001 (or 019$a),
        /// else the 020$a, else the title, else the 035$a; each candidate is scored on the match
        /// points switched on and is taken when its score reaches dConfidence of the most it could
        /// score and fewer than 47% of the points compared missed. An identifier match (001, 020$a,
        /// 035$a, 776$w) is taken at once. sConstraints lists the tags merged ("500,505,"; empty for
        /// every data field). With bUnique a field the record already holds is not added again; with
        /// bOverlay the record's fields of those tags are replaced. iPosition 0 files the new fields
        /// in tag order, any other value adds them at the end. Returns the number of records
        /// merged, or -1 when the merge could not be done.
        /// </summary>
        public int Merge_MARC21_Records(string sSource, string sSave, string sMerge, string sType, int iPosition, string sConstraints, bool bUnique, string sModType, double dConfidence, bool bOverlay)
        {
            if (sType != "=marc21" || !File.Exists(sSource) || !File.Exists(sMerge) || string.IsNullOrEmpty(sSave))
                return -1;
            string nl, nl2;
            var source = ReadRecords(sSource, out nl);
            var merge = ReadRecords(sMerge, out nl2);
            var props = merge.Select((r, i) => GetMergeProperties(r, i)).ToList();
            var tags = new HashSet<string>((sConstraints ?? "").Split(',').Select(t => t.Trim()).Where(t => t.Length > 0));

            int merged = 0;
            foreach (var rec in source)
            {
                int match = string.IsNullOrEmpty(sModType)
                    ? MatchByOptions(GetMergeProperties(rec, -1), props, dConfidence)
                    : MatchByField(rec, merge, sModType);
                if (match > -1)
                {
                    MergeFields(rec, merge[match], tags, bUnique, bOverlay, iPosition);
                    merged++;
                }
                RaiseUpdateStatus();
            }
            string result = WriteRecords(source, nl);
            File.Copy(result, sSave, true);
            File.Delete(result);
            return merged;
        }

        private Merge_Properties GetMergeProperties(List<string> rec, int index)
        {
            Func<string, string> join = spec =>
            {
                var v = FieldValues(rec, spec);
                return v.Count == 0 ? null : string.Join("\t", v);
            };
            var p = new Merge_Properties { pIndex = index };
            var ids = FieldValues(rec, "001");
            if (MergeOptions.f019_a) ids.AddRange(FieldValues(rec, "019$a"));
            p.field_001 = ids.Count == 0 ? null : string.Join("\t", ids.Select(s => s.Trim()));
            p.field_010_a = join("010$a");
            var isbn = FieldValues(rec, "020$a").Select(NormalizeId).ToList();
            p.field_020_a = isbn.Count == 0 ? null : string.Join("\t", isbn);
            p.field_022_a = join("022$a");
            var f035 = FieldValues(rec, "035$a");
            if (MergeOptions.f035_z) f035.AddRange(FieldValues(rec, "035$z"));
            p.field_035_a = f035.Count == 0 ? null : string.Join("\t", f035);
            p.field_086_a = join("086$a");
            p.field_author = join("1xx$a");
            p.field_245_a = join("245$a");
            p.field_245_b = join("245$b");
            p.field_245_c = join("245$c");
            p.field_245_h = join("245$h");
            p.field_245_n = join("245$n");
            p.field_245_p = join("245$p");
            p.field_250_a = join("250$a");
            p.field_260_b = join("260$b");
            p.field_776_w = join("776$w");
            p.field_856_u = join("856$u");
            string ldr = FieldValues(rec, "LDR").FirstOrDefault();
            if (ldr != null && ldr.Length > 7) { p.LDR_6 = ldr.Substring(6, 1); p.LDR_7 = ldr.Substring(7, 1); }
            string f008 = FieldValues(rec, "008").FirstOrDefault();
            if (f008 != null && f008.Length >= 38)
            {
                p.dates_008 = f008.Substring(7, 8);
                p.pub_008 = f008.Substring(15, 3);
                p.form_008 = f008.Substring(23, 1);
                p.lang_008 = f008.Substring(35, 3);
            }
            return p;
        }

        /// <summary>An identifier reduced to its letters and digits, cut at a qualifier: "0306406152 (pbk.)" gives "0306406152".</summary>
        private static string NormalizeId(string id)
        {
            string s = id.Trim();
            var m = Regex.Match(s, @"\W");
            if (m.Success && m.Index > 5) s = s.Substring(0, m.Index);
            s = Regex.Replace(s, @"\W", "");
            return s.Length == 0 ? id : s;
        }

        private static string NormalizeAll(string t)
        {
            return t == null ? "" : Regex.Replace(t, @"[^\w\.@-]", "");
        }

        private static bool Shares(string a, string b, bool normalize = false)
        {
            if (a == null || b == null) return false;
            var left = a.Split('\t').Select(s => normalize ? NormalizeAll(s).ToLowerInvariant() : s.Trim());
            var right = new HashSet<string>(b.Split('\t').Select(s => normalize ? NormalizeAll(s).ToLowerInvariant() : s.Trim()));
            return left.Any(s => s.Length > 0 && right.Contains(s));
        }

        private int MatchByField(List<string> rec, List<List<string>> merge, string spec)
        {
            var mine = new HashSet<string>(FieldValues(rec, spec).Select(v => NormalizeAll(v).ToLowerInvariant()).Where(v => v.Length > 0));
            for (int i = 0; i < merge.Count; i++)
                if (FieldValues(merge[i], spec).Any(v => mine.Contains(NormalizeAll(v).ToLowerInvariant()))) return i;
            return -1;
        }

        private int MatchByOptions(Merge_Properties t, List<Merge_Properties> props, double dConfidence)
        {
            // Candidates in the order the identifiers are tried; the title gives all records sharing it.
            var candidates = props.Where(p => Shares(p.field_001, t.field_001)).Take(1).ToList();
            if (candidates.Count == 0) candidates = props.Where(p => Shares(p.field_020_a, t.field_020_a)).Take(1).ToList();
            if (candidates.Count == 0) candidates = props.Where(p => Shares(p.field_245_a, t.field_245_a, true)).ToList();
            if (candidates.Count == 0) candidates = props.Where(p => Shares(p.field_035_a, t.field_035_a)).Take(1).ToList();

            var o = MergeOptions;
            foreach (var m in candidates)
            {
                double score = 0, max = 0, miss = 0;
                double maxScore = 0.75 + (o.f776_w ? 1 : 0) + (o.f001 ? 2 : 0) + (o.f035_a ? 2 : 0) + (o.f008_dates ? 2 : 0)
                    + (o.f245_a ? 10 : 0) + (o.f245_b ? 5 : 0) + (o.f245_c ? .25 : 0) + (o.f245_h ? .25 : 0) + (o.f245_n ? .25 : 0)
                    + (o.f245_p ? .25 : 0) + (o.f250_a ? 2 : 0) + (o.f260_b ? .25 : 0) + (o.f1xx ? 3 : 0) + (o.f008_form ? .15 : 0)
                    + (o.f008_lang ? .15 : 0) + (o.b_ldr6 ? .15 : 0) + (o.b_ldr7 ? .15 : 0) + (o.f010_a ? 1 : 0) + (o.f020_a ? 1 : 0)
                    + (o.f022_a ? 1 : 0) + (o.f086_a ? .25 : 0) + (o.f856_u ? 1 : 0);

                // A point: weight on a match, 0 on a miss (or the penalty), and when either record
                // lacks it, "missing" comes off the most the candidate could score. counted points
                // enter the miss ratio.
                Func<bool, string, string, double, double, double, bool, bool, bool> point = (on, a, b, weight, missing, penalty, counted, edition) =>
                {
                    if (!on) return false;
                    if (a == null || b == null) { maxScore -= missing; return false; }
                    double s = (edition ? EditionMatches(a, b) : Shares(a, b, true)) ? weight : penalty;
                    score += s;
                    if (counted) { max++; if (s <= 0) miss++; }
                    return s == weight;
                };

                if (m.field_776_w != null && t.field_776_w != null && Shares(m.field_776_w, t.field_776_w, true)) return m.pIndex;
                if (o.f776_w) point(true, m.field_776_w, t.field_776_w, 1, 1, 0, true, false);
                if (point(o.f001, m.field_001, t.field_001, 2, 2, 0, true, false)) return m.pIndex;
                if (point(o.f035_a, m.field_035_a, t.field_035_a, 2, 1, 0, true, false)) return m.pIndex;
                point(o.f008_dates, m.dates_008, t.dates_008, 2, 2, 0, false, false);
                point(o.f245_a, m.field_245_a, t.field_245_a, 10, 4, 0, true, false);
                point(o.f245_c, m.field_245_c, t.field_245_c, .25, .25, 0, true, false);
                point(o.f245_h, m.field_245_h, t.field_245_h, .25, .25, 0, true, false);
                point(o.f245_b, m.field_245_b, t.field_245_b, 5, 2, -8, true, false);
                point(o.f245_n, m.field_245_n, t.field_245_n, .25, .25, 0, true, false);
                point(o.f245_p, m.field_245_p, t.field_245_p, .25, .25, 0, true, false);
                point(o.f250_a, m.field_250_a, t.field_250_a, 2, 2, -2, true, true);
                point(o.f260_b, m.field_260_b, t.field_260_b, .25, .25, 0, true, false);
                point(o.f1xx, m.field_author, t.field_author, 3, 1, -5, true, false);
                point(o.f008_form, m.form_008, t.form_008, .15, .15, 0, false, false);
                point(o.f008_lang, m.lang_008, t.lang_008, .15, .15, 0, false, false);
                point(o.b_ldr6, m.LDR_6, t.LDR_6, .15, .15, 0, false, false);
                point(o.b_ldr7, m.LDR_7, t.LDR_7, .15, .15, 0, false, false);
                point(true, m.pub_008, t.pub_008, .75, .75, 0, false, false);
                point(o.f010_a, m.field_010_a, t.field_010_a, 1, 1, 0, true, false);
                if (point(o.f020_a, m.field_020_a, t.field_020_a, 1, 1, 0, true, false)) return m.pIndex;
                point(o.f022_a, m.field_022_a, t.field_022_a, 1, 1, 0, true, false);
                point(o.f086_a, m.field_086_a, t.field_086_a, .25, .25, 0, true, false);
                point(o.f856_u, m.field_856_u, t.field_856_u, 1, 1, 0, true, false);

                if (maxScore > 0 && score / maxScore > dConfidence)
                {
                    // The first candidate over the threshold decides, taken or refused.
                    if (max > 0 && miss / max >= .47) return -1;
                    return m.pIndex;
                }
            }
            return -1;
        }

        /// <summary>Editions match on their normalized text or, for single values, on the digits they hold ("2nd ed." and "2 ed").</summary>
        private static bool EditionMatches(string a, string b)
        {
            if (Shares(a, b, true)) return true;
            if (a.IndexOf('\t') > -1 || b.IndexOf('\t') > -1) return false;
            string da = new string(a.Where(char.IsDigit).ToArray()), db = new string(b.Where(char.IsDigit).ToArray());
            return da.Length > 0 && da == db;
        }

        private static void MergeFields(List<string> rec, List<string> from, HashSet<string> tags, bool bUnique, bool bOverlay, int iPosition)
        {
            var incoming = from.Where(l =>
            {
                string tag = Tag(l);
                if (tag.Length == 0 || IsControlTag(tag)) return false;
                return tags.Count == 0 || tags.Contains(tag);
            }).ToList();
            if (bOverlay)
            {
                var replaced = new HashSet<string>(incoming.Select(Tag));
                rec.RemoveAll(l => replaced.Contains(Tag(l)));
            }
            foreach (string line in incoming)
            {
                if (bUnique && rec.Any(l => string.Equals(l.Trim(), line.Trim(), StringComparison.OrdinalIgnoreCase))) continue;
                if (iPosition != 0) { rec.Add(line); continue; }
                string tag = Tag(line);
                int at = rec.FindLastIndex(l => Tag(l).Length > 0 && (Tag(l) == "LDR" || string.CompareOrdinal(Tag(l), tag) <= 0));
                rec.Insert(at + 1, line);
            }
        }
    }
}
