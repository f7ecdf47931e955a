using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace marc82utf8
{
    /// <summary>
    /// MARC-8 to Unicode. G0 starts as ASCII and G1 as Extended Latin (ANSEL); escape sequences
    /// designate the other MARC-8 sets, East Asian (EACC) included. MARC-8 puts a combining mark
    /// before its base letter, Unicode after it, so marks wait for the next base. Bytes no set
    /// maps become U+FFFD. The result is in Normalization Form D.
    /// </summary>
    public static class MARC8Decoder
    {
        private const byte ESC = 0x1B;
        private const byte ASCII = 0x42;
        private const byte ASCIIDefault = 0x73;
        private const byte EACC = 0x31;
        private const char Unmapped = '\uFFFD';

        private static Dictionary<int, string> eacc;

        public static string Decode(byte[] data)
        {
            StringBuilder sb = new StringBuilder(data.Length);
            StringBuilder marks = new StringBuilder();
            byte g0 = ASCII, g1 = MARC8Tables.ExtendedLatinFinal;
            int i = 0;
            while (i < data.Length)
            {
                byte b = data[i];
                if (b == ESC)
                {
                    i = Designate(data, i, ref g0, ref g1, sb);
                    continue;
                }
                if (b <= 0x20 || b == 0x7F)
                {
                    // A space takes the marks before it as its own; a control ends them.
                    if (b != 0x20) Flush(sb, marks);
                    sb.Append((char)b);
                    Flush(sb, marks);
                    i++;
                    continue;
                }
                byte set = b < 0x80 ? g0 : g1;
                if (b >= 0x80 && b <= 0xA0 || b == 0xFF)
                {
                    int c1 = MARC8Tables.ExtendedLatinC1.IndexOf((char)b);
                    sb.Append(c1 >= 0 && c1 % 2 == 0 ? MARC8Tables.ExtendedLatinC1[c1 + 1] : Unmapped);
                    Flush(sb, marks);
                    i++;
                    continue;
                }
                if (set == EACC)
                {
                    string s = null;
                    if (i + 2 < data.Length)
                        EastAsian().TryGetValue(((b & 0x7F) << 16) | ((data[i + 1] & 0x7F) << 8) | (data[i + 2] & 0x7F), out s);
                    sb.Append(s ?? Unmapped.ToString());
                    Flush(sb, marks);
                    i += 3;
                    continue;
                }
                char code = (char)(b & 0x7F);
                string table = Table(set, out string combining);
                char u = table == null ? (set == ASCII || set == ASCIIDefault ? code : Unmapped) : table[code - 0x21];
                if (u == '\0') u = Unmapped;
                if (combining != null && combining.IndexOf(code) >= 0)
                {
                    marks.Append(u);
                }
                else
                {
                    sb.Append(u);
                    Flush(sb, marks);
                }
                i++;
            }
            Flush(sb, marks);
            return sb.ToString().Normalize(NormalizationForm.FormD);
        }

        private static void Flush(StringBuilder sb, StringBuilder marks)
        {
            sb.Append(marks);
            marks.Length = 0;
        }

        /// <summary>
        /// Reads the escape sequence at data[i] and returns the index after it. ESC ( , designate
        /// G0 and ESC ) - G1, with $ before them for a multibyte set (ESC $ F alone is G0) and an
        /// optional ! before the final byte; ESC g, b, p and s switch G0 to Greek symbols,
        /// subscripts, superscripts and back to ASCII. An escape not understood is kept as a
        /// placeholder.
        /// </summary>
        private static int Designate(byte[] data, int i, ref byte g0, ref byte g1, StringBuilder sb)
        {
            int j = i + 1;
            byte at = j < data.Length ? data[j] : (byte)0;
            if (at == 0x67 || at == 0x62 || at == 0x70 || at == ASCIIDefault)
            {
                g0 = at == ASCIIDefault ? ASCII : at;
                return j + 1;
            }
            bool multi = at == 0x24;
            if (multi) at = ++j < data.Length ? data[j] : (byte)0;
            bool toG1 = at == 0x29 || at == 0x2D;
            if (at == 0x28 || at == 0x2C || toG1)
                j++;
            else if (!multi)
            {
                sb.Append(Unmapped);
                return i + 1;
            }
            if (j < data.Length && data[j] == 0x21) j++;
            if (j >= data.Length)
            {
                sb.Append(Unmapped);
                return data.Length;
            }
            if (toG1) g1 = data[j]; else g0 = data[j];
            return j + 1;
        }

        private static string Table(byte set, out string combining)
        {
            switch (set)
            {
                case MARC8Tables.HebrewFinal: combining = MARC8Tables.HebrewCombining; return MARC8Tables.Hebrew;
                case MARC8Tables.BasicArabicFinal: combining = MARC8Tables.BasicArabicCombining; return MARC8Tables.BasicArabic;
                case MARC8Tables.ExtendedArabicFinal: combining = MARC8Tables.ExtendedArabicCombining; return MARC8Tables.ExtendedArabic;
                case MARC8Tables.ExtendedLatinFinal: combining = MARC8Tables.ExtendedLatinCombining; return MARC8Tables.ExtendedLatin;
                case MARC8Tables.BasicCyrillicFinal: combining = MARC8Tables.BasicCyrillicCombining; return MARC8Tables.BasicCyrillic;
                case MARC8Tables.ExtendedCyrillicFinal: combining = MARC8Tables.ExtendedCyrillicCombining; return MARC8Tables.ExtendedCyrillic;
                case MARC8Tables.BasicGreekFinal: combining = MARC8Tables.BasicGreekCombining; return MARC8Tables.BasicGreek;
                case MARC8Tables.SubscriptsFinal: combining = MARC8Tables.SubscriptsCombining; return MARC8Tables.Subscripts;
                case MARC8Tables.GreekSymbolsFinal: combining = MARC8Tables.GreekSymbolsCombining; return MARC8Tables.GreekSymbols;
                case MARC8Tables.SuperscriptsFinal: combining = MARC8Tables.SuperscriptsCombining; return MARC8Tables.Superscripts;
                default: combining = null; return null;
            }
        }

        /// <summary>
        /// The EACC table, read once from the table meUTF2MARC embeds: lines of
        /// "MARC-8 hex,Unicode hex,alternative Unicode hex"; '#' starts a comment.
        /// </summary>
        private static Dictionary<int, string> EastAsian()
        {
            if (eacc != null) return eacc;
            Dictionary<int, string> table = new Dictionary<int, string>(16000);
            using (StreamReader sr = new StreamReader(typeof(meUTF2MARC.EastAsian).Assembly.GetManifestResourceStream("meUTF2MARC.EastAsian.txt")))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0 || line[0] == '#') continue;
                    string[] cols = line.Split(',');
                    string ucs = cols[1].Trim().Length > 0 ? cols[1] : cols[2];
                    int key = Convert.ToInt32(cols[0], 16);
                    if (!table.ContainsKey(key))
                        table.Add(key, char.ConvertFromUtf32(Convert.ToInt32(ucs.Trim(), 16)));
                }
            }
            eacc = table;
            return eacc;
        }
    }
}
