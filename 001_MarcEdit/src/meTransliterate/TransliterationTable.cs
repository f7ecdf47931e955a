using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace meTransliterate
{
    /// <summary>
    /// A romanization table: pairs of script text and its romanized form. Converting takes, at
    /// each position, the longest source text the table holds; characters the table lacks pass
    /// through unchanged. Capitals are derived from the lower-case pairs: a capital letter gives
    /// its romanization with the first letter capitalized, and both "Zh" and "ZH" read back as
    /// the capital.
    /// </summary>
    internal class TransliterationTable
    {
        private readonly Dictionary<string, string> toLatin = new Dictionary<string, string>();
        private readonly Dictionary<string, string> fromLatin = new Dictionary<string, string>();
        private int maxScript = 1;
        private int maxLatin = 1;

        /// <summary>Adds a pair both ways. A pair whose Latin side is already taken is not read back.</summary>
        public TransliterationTable Add(string script, string latin)
        {
            AddOneWay(script, latin, true, true);
            string capScript = script.ToUpperInvariant();
            if (capScript != script)
            {
                AddOneWay(capScript, Capitalize(latin), true, true);
                if (latin.ToUpperInvariant() != Capitalize(latin)) AddOneWay(capScript, latin.ToUpperInvariant(), false, true);
            }
            return this;
        }

        /// <summary>Adds a pair used only when romanizing.</summary>
        public TransliterationTable ToLatinOnly(string script, string latin)
        {
            AddOneWay(script, latin, true, false);
            string capScript = script.ToUpperInvariant();
            if (capScript != script) AddOneWay(capScript, Capitalize(latin), true, false);
            return this;
        }

        /// <summary>Adds a pair used only when reading romanized text back.</summary>
        public TransliterationTable FromLatinOnly(string script, string latin)
        {
            AddOneWay(script, latin, false, true);
            string capScript = script.ToUpperInvariant();
            if (capScript != script) AddOneWay(capScript, Capitalize(latin), false, true);
            return this;
        }

        private void AddOneWay(string script, string latin, bool forward, bool back)
        {
            latin = latin.Normalize(NormalizationForm.FormC);
            if (forward && !toLatin.ContainsKey(script))
            {
                toLatin[script] = latin;
                if (script.Length > maxScript) maxScript = script.Length;
            }
            if (back && latin.Length > 0 && !fromLatin.ContainsKey(latin))
            {
                fromLatin[latin] = script;
                if (latin.Length > maxLatin) maxLatin = latin.Length;
            }
        }

        private static string Capitalize(string s)
        {
            if (s.Length == 0) return s;
            // A romanization that starts with a modifier letter (hard or soft sign) has no capital.
            string first = s.Substring(0, 1).ToUpperInvariant();
            return first + s.Substring(1);
        }

        public string ToLatin(string s)
        {
            return Convert(s.Normalize(NormalizationForm.FormC), toLatin, maxScript);
        }

        public string FromLatin(string s)
        {
            return Convert(s.Normalize(NormalizationForm.FormC), fromLatin, maxLatin);
        }

        private static string Convert(string s, Dictionary<string, string> map, int max)
        {
            var sb = new StringBuilder();
            int i = 0;
            while (i < s.Length)
            {
                bool found = false;
                for (int len = System.Math.Min(max, s.Length - i); len > 0; len--)
                {
                    string value;
                    if (map.TryGetValue(s.Substring(i, len), out value))
                    {
                        sb.Append(value);
                        i += len;
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    sb.Append(s[i]);
                    i++;
                }
            }
            return sb.ToString();
        }

        /// <summary>The ligature tie (combining double inverted breve) ALA-LC sets over two-letter romanizations.</summary>
        public const string Tie = "\u0361";
    }
}
