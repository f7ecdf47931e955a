/*
 * For every record the main entry is found, a cutter is computed from it, and the cutter is
 * written into the chosen field and subfield. Records are rebuilt as mnemonic text in a new
 * temporary file, which goes to UpdateEditor with the saved copy and the number of records
 * changed. Records that yield no cutter are still copied unchanged, so the output keeps every
 * record in its order. gEditor and myCutter must be set before Process is clicked; myCutter picks
 * which group's field and subfield boxes are read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Adds a cutter number for each record's main entry (1XX$a, else 245$a past its nonfiling
    /// characters) to a call number subfield, replacing one already there: an LC cutter from the
    /// LC cutter table rules, or a Cutter-Sanborn three-figure number looked up in a table file
    /// (one "letters, tab or space, number" line per entry) that the user supplies.
    /// </summary>
    public partial class frmGenerateCutters : Form
    {
        public enum Cutter_Type { lc, sanborn3 }

        public meEditor gEditor;
        public Cutter_Type myCutter = Cutter_Type.lc;

        public frmGenerateCutters()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Digit for each letter after the first rule step: A–D 3, E–H 4, I–L 5, M–O 6, P–S 7, T–V
        /// 8, W–Z 9; any character past 'Z' also gives 9.
        /// </summary>
        private static int Expansion(char c)
        {
            if (c <= 'D') return 3;
            if (c <= 'H') return 4;
            if (c <= 'L') return 5;
            if (c <= 'O') return 6;
            if (c <= 'S') return 7;
            if (c <= 'V') return 8;
            return 9;
        }

        /// <summary>The LC cutter of a name with iDigits numbers (".S65" for Smith with two).</summary>
        internal static string LCCutter(string sName, int iDigits)
        {
            // Only ASCII letters count, so "O'Brien" is cut as "OBRIEN"; a name with no letters
            // gives "".
            StringBuilder letters = new StringBuilder();
            foreach (char c in sName.ToUpperInvariant()) if (c >= 'A' && c <= 'Z') letters.Append(c);
            string n = letters.ToString();
            if (n.Length == 0) return "";
            StringBuilder cutter = new StringBuilder("." + n[0]);
            // Index of the first letter still to expand; the Qu branch consumes the third letter
            // itself, so it moves this to 3.
            int next = 2;
            // A one-letter name is treated as if followed by 'A', so "X" gives ".X3".
            char c2 = n.Length > 1 ? n[1] : 'A';
            // Vowel initials use the second letter with their own bands; "Adams": 'D' is not below
            // 'D' but is below 'L', giving 3, then 'A' expands to 3, so ".A33" with two numbers.
            if ("AEIOU".IndexOf(n[0]) > -1)
                cutter.Append(c2 < 'D' ? 2 : c2 < 'L' ? 3 : c2 < 'N' ? 4 : c2 < 'O' ? 5 : c2 < 'R' ? 6 : c2 < 'S' ? 7 : c2 < 'U' ? 8 : 9);
            else if (n[0] == 'S')
                cutter.Append(c2 < 'C' ? 2 : c2 < 'E' ? 3 : c2 < 'H' ? 4 : c2 < 'M' ? 5 : c2 < 'T' ? 6 : c2 < 'U' ? 7 : c2 < 'W' ? 8 : 9);
            else if (n[0] == 'Q' && c2 == 'U')
            {
                // "Quinn": 'I' falls below 'O', giving 5; then 'N' expands to 6, so ".Q56".
                char c3 = n.Length > 2 ? n[2] : 'A';
                cutter.Append(c3 < 'E' ? 3 : c3 < 'I' ? 4 : c3 < 'O' ? 5 : c3 < 'R' ? 6 : c3 < 'T' ? 7 : c3 < 'Y' ? 8 : 9);
                next = 3;
            }
            else if (n[0] == 'Q')
                cutter.Append(2).Append(Expansion(c2));
            else
                cutter.Append(c2 < 'E' ? 3 : c2 < 'I' ? 4 : c2 < 'O' ? 5 : c2 < 'R' ? 6 : c2 < 'U' ? 7 : c2 < 'Y' ? 8 : 9);
            // Each further letter adds one digit until iDigits digits follow the period and
            // initial; "Smith": 'M' gives 6 in the S bands, 'I' expands to 5, giving ".S65".
            for (int i = next; cutter.Length - 2 < iDigits && i < n.Length; i++)
                cutter.Append(Expansion(n[i]));
            // Trims the result to iDigits numbers, needed because a Q not followed by U already
            // appends two digits, which exceeds a one-digit request.
            return cutter.ToString(0, Math.Min(cutter.Length, iDigits + 2));
        }

        /// <summary>The Sanborn number: the table entry that is the last at or before the name.</summary>
        internal static string SanbornCutter(string sName, SortedList<string, string> table)
        {
            // The key is lower-cased to match the lower-cased table keys, and the scan relies on
            // the table's ordinal order.
            string key = sName.ToLowerInvariant(), found = "";
            foreach (KeyValuePair<string, string> entry in table)
            {
                // Entries are visited in ascending order, so the first key past the name ends the
                // scan; with keys "smi" and "smj", "smith" stops at "smj" and keeps the value of
                // "smi".
                if (string.CompareOrdinal(entry.Key, key) > 0) break;
                found = entry.Value;
            }
            // A name sorting before every key, or an empty table, gives ""; otherwise the name's
            // capitalised first letter precedes the table number.
            return found.Length == 0 ? "" : char.ToUpperInvariant(sName[0]) + found;
        }

        private static string MainEntry(List<string> rec)
        {
            foreach (string tag in new[] { "100", "110", "111" })
            {
                // The first non-empty 100, 110 or 111 $a wins, in that order.
                string v = frmSelectMARCRecords.FirstValue(rec, tag, 'a');
                if (v.Length > 0) return v;
            }
            string title = frmSelectMARCRecords.FirstValue(rec, "245", 'a');
            foreach (string line in rec)
            {
                int skip;
                // The second indicator of a 245 line gives the nonfiling count; with "4" and title
                // "The cat" the result is "cat". A non-digit indicator or a count not shorter than
                // the title leaves the title whole.
                if (line.StartsWith("=245") && line.Length > 7 && int.TryParse(line.Substring(7, 1), out skip) && skip < title.Length)
                    return title.Substring(skip);
            }
            return title;
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            string field = myCutter == Cutter_Type.lc ? txtLCField.Text : txtSanbornField.Text;
            string code = myCutter == Cutter_Type.lc ? txtLCSubfield.Text : txtSanbornSubfield.Text;
            // Ordinal ordering must match the CompareOrdinal scan in SanbornCutter, or the early
            // break would skip entries.
            SortedList<string, string> table = new SortedList<string, string>(StringComparer.Ordinal);
            if (myCutter == Cutter_Type.sanborn3)
            {
                if (!File.Exists(txtTable.Text))
                {
                    cglobal.mglobal.RaiseMessage("The Cutter-Sanborn table file was not found: " + txtTable.Text);
                    return;
                }
                foreach (string line in File.ReadAllLines(txtTable.Text, Encoding.UTF8))
                {
                    // Each line splits at its first tab or space into letters and number; a later
                    // line with the same letters replaces the earlier one, and lines without both
                    // parts are skipped.
                    string[] p = line.Trim().Split(new char[] { '\t', ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (p.Length == 2) table[p[0].ToLowerInvariant()] = p[1].Trim();
                }
            }

            string source = cglobal.mglobal.GenerateTempFile();
            gEditor.SaveFile(source, false, false);
            StringBuilder sb = new StringBuilder();
            int count = 0;
            foreach (List<string> rec in frmSelectMARCRecords.MnemonicRecords(source, gEditor.pEncoding))
            {
                string name = MainEntry(rec).Trim();
                string cutter = name.Length == 0 ? "" : myCutter == Cutter_Type.lc ? LCCutter(name, (int)numDigits.Value) : SanbornCutter(name, table);
                if (cutter.Length > 0)
                {
                    // Only the first occurrence of the field is changed.
                    int at = rec.FindIndex(l => l.StartsWith("=" + field));
                    if (at < 0)
                    {
                        // A missing field is added at the end of the record with blank indicators.
                        rec.Add("=" + field + "  \\\\$" + code + cutter);
                    }
                    else
                    {
                        string line = rec[at];
                        // The search starts at 6, past the tag and the two spaces, so the subfield
                        // is looked for from the indicators on.
                        int s = line.IndexOf("$" + code, 6);
                        if (s < 0) line += "$" + code + cutter;
                        else
                        {
                            int end = line.IndexOf('$', s + 2);
                            // Only that subfield's text up to the next '$' is replaced; "=050
                            // 00$aQA76$b.X1" with cutter ".S65" becomes "=050  00$aQA76$b.S65".
                            line = line.Substring(0, s + 2) + cutter + (end < 0 ? "" : line.Substring(end));
                        }
                        rec[at] = line;
                    }
                    count++;
                }
                // Each record ends with a blank line so the output keeps records separated in
                // mnemonic form.
                foreach (string line in rec) sb.Append(line).Append("\r\n");
                sb.Append("\r\n");
            }
            string output = cglobal.mglobal.GenerateTempFile();
            File.WriteAllText(output, sb.ToString(), gEditor.pEncoding);
            cglobal.mglobal.UpdateEditor(gEditor, source, output, count, true, false);
            // When no record changed, the saved copy of the editor's records is deleted here.
            if (count == 0)
                cglobal.mglobal.DeleteFile(source, true);
            cglobal.mglobal.RaiseMessage(count.ToString() + " cutter(s) added.");
            this.Close();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
