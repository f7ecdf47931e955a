using System;
using System.Text;

namespace mengine60
{
    /// <summary>
    /// MARC-8 to UTF-8 for marcxml: the string's characters are the record's bytes (as read
    /// through code page 1252 or Latin-1), the result is the Unicode text in the chosen
    /// normalization form.
    /// </summary>
    internal class MARCDictionary
    {
        public NormalizationForm UTFNormalize { get; set; } = NormalizationForm.FormD;

        public string MARC8UTF8(string s)
        {
            byte[] b = new byte[s.Length];
            for (int i = 0; i < s.Length; i++)
            {
                b[i] = s[i] <= '\u00FF' ? (byte)s[i] : Encoding.GetEncoding(1252).GetBytes(s.Substring(i, 1))[0];
            }
            return marc82utf8.MARC8Decoder.Decode(b).Normalize(UTFNormalize);
        }
    }
}
