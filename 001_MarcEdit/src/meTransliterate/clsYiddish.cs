/*
 * Converts romanized Yiddish into Hebrew script in one left-to-right pass. At each position the
 * first matching entry of an ordered table is taken. A word-start flag and a look at the character
 * after the match then adjust what is written. Input is composed and lowercased first, so capitals
 * and combining marks match the table's keys.
 */
using System.Text;

namespace meTransliterate
{
    /// <summary>
    /// ALA-LC romanized Yiddish read back into Hebrew script: a vowel (u, i, ey, ay, oy) starting
    /// a word takes a silent alef; kh, m, n, f, ts take their final forms at a word's end.
    /// </summary>
    public class clsYiddish
    {
        /// <summary>
        /// Longer keys come first: dzh is tried before zh and d, tsh before ts, and ey, ay and oy
        /// before y. Both y and i give י. The entries for a and o already begin with alef, so they
        /// get no added one.
        /// </summary>
        private static readonly string[][] table =
        {
            new[] {"dzh", "דזש"}, new[] {"tsh", "טש"}, new[] {"zh", "זש"}, new[] {"kh", "כ"}, new[] {"sh", "ש"}, new[] {"ts", "צ"},
            new[] {"ey", "ײ"}, new[] {"ay", "ײַ"}, new[] {"oy", "ױ"},
            new[] {"a", "אַ"}, new[] {"o", "אָ"}, new[] {"b", "ב"}, new[] {"v", "װ"}, new[] {"g", "ג"}, new[] {"d", "ד"}, new[] {"h", "ה"},
            new[] {"u", "ו"}, new[] {"z", "ז"}, new[] {"t", "ט"}, new[] {"y", "י"}, new[] {"i", "י"}, new[] {"k", "ק"}, new[] {"l", "ל"},
            new[] {"m", "מ"}, new[] {"n", "נ"}, new[] {"s", "ס"}, new[] {"e", "ע"}, new[] {"p", "פּ"}, new[] {"f", "פֿ"}, new[] {"r", "ר"}
        };

        public string Transliterated2Yiddish(string s)
        {
            string t = s.Normalize(NormalizationForm.FormC).ToLowerInvariant();
            var sb = new StringBuilder();
            int i = 0;
            bool wordStart = true;
            while (i < t.Length)
            {
                string[] hit = null;
                foreach (string[] pair in table)
                    if (string.CompareOrdinal(t, i, pair[0], 0, pair[0].Length) == 0) { hit = pair; break; }
                if (hit == null)
                {
                    // A character with no entry passes through. If it is not a letter, the next
                    // match counts as a word's start.
                    sb.Append(t[i]);
                    wordStart = !char.IsLetter(t[i]);
                    i++;
                    continue;
                }
                i += hit[0].Length;
                // A word ends at the end of the text or before any non-letter, such as a space,
                // digit or hyphen.
                bool wordEnd = i >= t.Length || !char.IsLetter(t[i]);
                string h = hit[1];
                if (wordStart && (hit[0] == "u" || hit[0] == "i" || hit[0] == "ey" || hit[0] == "ay" || hit[0] == "oy")) h = "א" + h;
                // For example, ikh: the i opens the word and gives אי, and kh ends it and takes ך,
                // giving איך.
                if (wordEnd)
                {
                    if (hit[0] == "kh") h = "ך";
                    else if (hit[0] == "m") h = "ם";
                    else if (hit[0] == "n") h = "ן";
                    else if (hit[0] == "f") h = "ף";
                    else if (hit[0] == "ts") h = "ץ";
                }
                sb.Append(h);
                wordStart = false;
            }
            return sb.ToString();
        }
    }
}
