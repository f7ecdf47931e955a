/*
 * Converts Arabic text to Latin and back, each direction in one pass. Arabic2Transliterated looks
 * each character up first among the vowel signs and then among the consonants. It carries two
 * flags from step to step. The last vowel sign turns a following wāw or yāʼ into a long vowel, and
 * the word-start flag decides the article and an initial alif. Transliterated2Arabic tries the
 * Latin strings of an ordered pair list at each position, and the first match wins.
 */
using System.Collections.Generic;
using System.Text;

namespace meTransliterate
{
    /// <summary>
    /// Arabic to and from its ALA-LC romanization. Vowel signs give a, i, u (with tanwīn an, in,
    /// un); alif, wāw and yāʼ after their vowel give ā, ū, ī; shaddah doubles the consonant; the
    /// article at a word's start gives "al-"; tāʼ marbūṭah gives h. Read back, unmarked short
    /// vowels are not written, except that a word starting with a vowel takes an alif.
    /// </summary>
    public class clsArabic
    {
        /// <summary>
        /// Characters found neither here nor among the vowels are copied through unchanged. Both ة
        /// and ه give h, so the reverse direction writes ه for either.
        /// </summary>
        private static readonly Dictionary<char, string> consonants = new Dictionary<char, string>
        {
            {'ء', "ʼ"}, {'أ', "ʼ"}, {'إ', "ʼ"}, {'ؤ', "ʼ"}, {'ئ', "ʼ"}, {'ب', "b"}, {'ت', "t"}, {'ث', "th"},
            {'ج', "j"}, {'ح', "ḥ"}, {'خ', "kh"}, {'د', "d"}, {'ذ', "dh"}, {'ر', "r"}, {'ز', "z"}, {'س', "s"},
            {'ش', "sh"}, {'ص', "ṣ"}, {'ض', "ḍ"}, {'ط', "ṭ"}, {'ظ', "ẓ"}, {'ع', "ʻ"}, {'غ', "gh"}, {'ف', "f"},
            {'ق', "q"}, {'ك', "k"}, {'ل', "l"}, {'م', "m"}, {'ن', "n"}, {'ه', "h"}, {'ة', "h"}, {'و', "w"},
            {'ي', "y"}, {'ى', "á"}, {'آ', "ʼā"}, {'ا', "ā"}, {'پ', "p"}, {'چ', "ch"}, {'گ', "g"}, {'ڤ', "v"}
        };

        /// <summary>
        /// Sukūn gives the empty string but still sets lastVowel, so a wāw after it stays w.
        /// </summary>
        private static readonly Dictionary<char, string> vowels = new Dictionary<char, string>
        {
            {'\u064E', "a"}, {'\u0650', "i"}, {'\u064F', "u"}, {'\u064B', "an"}, {'\u064D', "in"}, {'\u064C', "un"}, {'\u0652', ""}
        };

        public string Arabic2Transliterated(string s)
        {
            var sb = new StringBuilder();
            char lastVowel = '\0';
            bool wordStart = true;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                // Alif then lām at a word's start writes "al-" and consumes both letters. For
                // example, unvowelled الكتاب gives al-ktāb.
                if (wordStart && c == 'ا' && i + 1 < s.Length && s[i + 1] == 'ل')
                {
                    sb.Append("al-");
                    i++;
                    wordStart = false;
                    lastVowel = '\0';
                    continue;
                }
                string v;
                if (vowels.TryGetValue(c, out v))
                {
                    sb.Append(v);
                    lastVowel = c;
                    continue;
                }
                if (c == '\u0651')
                {
                    // Shaddah: the consonant just written is written again.
                    int k = sb.Length - 1;
                    while (k >= 0 && (sb[k] == 'a' || sb[k] == 'i' || sb[k] == 'u')) k--;
                    // A vowel already written after the consonant is stepped over. For example,
                    // دَّ goes d, da, dda. A shaddah at the very start has nothing to double and
                    // is dropped.
                    if (k >= 0) sb.Insert(k + 1, sb[k]);
                    continue;
                }
                // The tatweel carries no sound, so it is skipped without touching either flag.
                if (c == 'ـ') continue;
                string r;
                if (consonants.TryGetValue(c, out r))
                {
                    // For example, نُور writes n and u, then the u is dropped and ū appended,
                    // giving nūr.
                    if (c == 'و' && lastVowel == '\u064F') r = "ū";
                    else if (c == 'ي' && lastVowel == '\u0650') r = "ī";
                    if ((r == "ū" || r == "ī") && sb.Length > 0 && (sb[sb.Length - 1] == 'u' || sb[sb.Length - 1] == 'i'))
                        sb.Length--;
                    // An alif after fatha also replaces the a, so بَاب gives bāb. A bare alif
                    // opening a word is written a.
                    if (c == 'ا' && sb.Length > 0 && sb[sb.Length - 1] == 'a') sb.Length--;
                    if (c == 'ا' && wordStart) r = "a";
                    sb.Append(r);
                    lastVowel = '\0';
                    wordStart = false;
                    continue;
                }
                sb.Append(c);
                lastVowel = '\0';
                // A space, punctuation mark or digit opens a new word. An unlisted letter does
                // not.
                wordStart = !char.IsLetter(c);
            }
            return sb.ToString();
        }

        private static readonly string[][] back =
        {
            new[] {"al-", "ال"}, new[] {"th", "ث"}, new[] {"kh", "خ"}, new[] {"dh", "ذ"}, new[] {"sh", "ش"}, new[] {"gh", "غ"},
            new[] {"ch", "چ"}, new[] {"ā", "ا"}, new[] {"ī", "ي"}, new[] {"ū", "و"}, new[] {"á", "ى"}, new[] {"ʼ", "ء"}, new[] {"ʻ", "ع"},
            new[] {"b", "ب"}, new[] {"t", "ت"}, new[] {"j", "ج"}, new[] {"ḥ", "ح"}, new[] {"d", "د"}, new[] {"r", "ر"}, new[] {"z", "ز"},
            new[] {"s", "س"}, new[] {"ṣ", "ص"}, new[] {"ḍ", "ض"}, new[] {"ṭ", "ط"}, new[] {"ẓ", "ظ"}, new[] {"f", "ف"}, new[] {"q", "ق"},
            new[] {"k", "ك"}, new[] {"l", "ل"}, new[] {"m", "م"}, new[] {"n", "ن"}, new[] {"h", "ه"}, new[] {"w", "و"}, new[] {"y", "ي"},
            new[] {"p", "پ"}, new[] {"g", "گ"}, new[] {"v", "ڤ"}
        };

        public string Transliterated2Arabic(string s)
        {
            // FormC composes letters such as ā, so they match the one-character keys in back.
            // Lowercasing lets capitals match as well.
            string t = s.Normalize(NormalizationForm.FormC).ToLowerInvariant();
            var sb = new StringBuilder();
            bool wordStart = true;
            int i = 0;
            while (i < t.Length)
            {
                bool found = false;
                // Pairs are tried in order, so al- and the digraphs come before single letters,
                // and sh is never read as s then h.
                foreach (string[] pair in back)
                {
                    if (string.CompareOrdinal(t, i, pair[0], 0, pair[0].Length) == 0)
                    {
                        // Away from a word's start, al- is passed over. No later pair begins with
                        // a, so the a falls to the short-vowel case.
                        if (pair[0] == "al-" && !wordStart) continue;
                        sb.Append(pair[1]);
                        i += pair[0].Length;
                        wordStart = pair[0] == "al-";
                        found = true;
                        break;
                    }
                }
                if (found) continue;
                char c = t[i];
                // For example, ibn gives إ, then ب, then ن: إبن. A u opening a word gets ا, like
                // a.
                if (c == 'a' || c == 'i' || c == 'u')
                {
                    // A short vowel is not written; at the start of a word it is carried by alif.
                    if (wordStart) sb.Append(c == 'a' ? 'ا' : c == 'i' ? 'إ' : 'ا');
                    wordStart = false;
                    i++;
                    continue;
                }
                sb.Append(c);
                wordStart = !char.IsLetter(c);
                i++;
            }
            return sb.ToString();
        }
    }
}
