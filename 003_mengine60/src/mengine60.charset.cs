using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace mengine60
{
    /// <summary>
    /// Character sets: MARC-8 to UTF-8 through marc82utf8.MARC8Decoder, UTF-8 to MARC-8 through
    /// meUTF2MARC.CharacterFactory, code page conversions and UTF-8 detection.
    /// </summary>
    public partial class mengine60
    {
        static Regex reHexEntity = new Regex(@"&#x(?<chars>[0-9a-fA-F]+);", RegexOptions.Compiled);
        static Regex reDecEntity = new Regex(@"&#(?<chars>[0-9]+);", RegexOptions.Compiled);
        static Regex reLeaderUTF8 = new Regex(@"^(=LDR  .{9})a", RegexOptions.Multiline | RegexOptions.Compiled);
        static Regex reLeader09 = new Regex(@"^(=LDR  .{9}).", RegexOptions.Multiline | RegexOptions.Compiled);

        byte[] Marc8ToUTF8(byte[] data)
        {
            string s = marc82utf8.MARC8Decoder.Decode(data);
            if (pUTFNormalization != NormalizationForm.FormD) s = s.Normalize(pUTFNormalization);
            return Encoding.UTF8.GetBytes(s);
        }

        static byte[] UTF8ToMarc8(byte[] data)
        {
            meUTF2MARC.CharacterFactory cf = new meUTF2MARC.CharacterFactory();
            string s = Encoding.UTF8.GetString(data).Normalize(NormalizationForm.FormD);
            // UTF2MARC8 gives one character a byte, U+0000 to U+00FF.
            return Encoding.GetEncoding(28591).GetBytes(cf.UTF2MARC8(s.ToCharArray()));
        }

        /// <summary>
        /// MARC-8 text (one character a byte) to Unicode.
        /// </summary>
        public string ConvertMARC8String(string sText)
        {
            bool bUTF8;
            byte[] b = StringToBytes(sText, out bUTF8);
            if (bUTF8) return sText;
            return Encoding.UTF8.GetString(Marc8ToUTF8(b));
        }

        /// <summary>
        /// Unicode text to MARC-8 text (one character a byte); characters MARC-8 lacks become
        /// &amp;#xHEX; references.
        /// </summary>
        public string ConvertUTF8String(string sText)
        {
            return enc1252.GetString(UTF8ToMarc8(Encoding.UTF8.GetBytes(sText)));
        }

        /// <summary>
        /// Turns &amp;#xHEX; references (and, with bDecimal, &amp;#NNN;) into their characters;
        /// with bNamed the five XML entities too. lFlag 1 gives the result as UTF-8 bytes, one
        /// character a byte.
        /// </summary>
        public string CatchEntities(string sText, int lFlag, bool bNamed, bool bDecimal)
        {
            string s = reHexEntity.Replace(sText, m => FromCodePoint(m.Value, m.Groups["chars"].Value, 16));
            if (bDecimal) s = reDecEntity.Replace(s, m => FromCodePoint(m.Value, m.Groups["chars"].Value, 10));
            if (bNamed) s = s.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
            if (lFlag == 1) return enc1252.GetString(Encoding.UTF8.GetBytes(s));
            return s;
        }

        // A reference to no character stays as it is.
        static string FromCodePoint(string sRef, string sNumber, int lBase)
        {
            try { return char.ConvertFromUtf32(Convert.ToInt32(sNumber, lBase)); }
            catch { return sRef; }
        }

        /// <summary>
        /// 1 when the bytes read as UTF-8 text, else 0.
        /// </summary>
        public int RecognizeUTF8(byte[] p)
        {
            int lEncoding = 0;
            try
            {
                Ude.CharsetDetector cd = new Ude.CharsetDetector();
                cd.Feed(p, 0, p.Length);
                cd.DataEnd();
                if (cd.Charset != null && cd.Charset.ToLower() == "utf-8") lEncoding = 1;
            }
            catch
            {
            }
            return lEncoding;
        }

        /// <summary>
        /// The character set a record's bytes look like: "encoding" and "confidence".
        /// </summary>
        public Hashtable DetectCharacterEncoding(string sRecord)
        {
            bool bUTF8;
            byte[] b = StringToBytes(sRecord, out bUTF8);
            Hashtable ht = new Hashtable();
            Ude.CharsetDetector cd = new Ude.CharsetDetector();
            cd.Feed(b, 0, b.Length);
            cd.DataEnd();
            if (cd.Charset != null)
            {
                ht["encoding"] = cd.Charset;
                ht["confidence"] = cd.Confidence;
            }
            else
            {
                // Nothing above ASCII, or nothing the detector knows: MARC-8 where the leader
                // says so.
                ht["encoding"] = b.Length > 9 && b[9] != (byte)'a' ? "MARC-8" : "ASCII";
                ht["confidence"] = (float)0;
            }
            return ht;
        }

        /// <summary>
        /// A MARC file from UTF-8 to MARC-8 (lFlag 1) or from MARC-8 to UTF-8 (any other).
        /// </summary>
        public void CharacterConversion(string sSource, string sDest, int lFlag)
        {
            string mrk = Path.Combine(pTempPath, Guid.NewGuid().ToString("N") + ".mrk");
            int err;
            ReadMarc(ref sSource, ref mrk, out err, 2);
            ReadMnemonic(ref mrk, ref sDest, out err, lFlag == 1 ? 3 : 2);
            try { File.Delete(mrk); } catch { }
        }

        /// <summary>
        /// A text file from UTF-8 to the code page lCodePage; gives the new file's path.
        /// </summary>
        public string ConvertCustomEncoding(ref string sSource, int lCodePage)
        {
            return ConvertCustomEncodingEx(ref sSource, 1, lCodePage);
        }

        /// <summary>
        /// A text file from one character set to another; 0 is MARC-8, 1 UTF-8, any other a code
        /// page. Gives the new file's path.
        /// </summary>
        public string ConvertCustomEncodingEx(ref string sSource, int lFrom, int lTo)
        {
            byte[] b = File.ReadAllBytes(sSource);
            string s;
            if (lFrom == 0) s = marc82utf8.MARC8Decoder.Decode(b);
            else if (lFrom == 1) s = new UTF8Encoding(false).GetString(b).TrimStart('\uFEFF');
            else s = Encoding.GetEncoding(lFrom).GetString(b);
            byte[] o;
            if (lTo == 0) o = UTF8ToMarc8(Encoding.UTF8.GetBytes(s));
            // A record converted to UTF-8 is marked so in leader/09, as on the MARC-8 to UTF-8 path.
            else if (lTo == 1) o = Encoding.UTF8.GetBytes(pIsMARC21 ? reLeader09.Replace(s, "${1}a") : s);
            // A code page holds precomposed letters, not combining marks; its records are not UTF-8.
            else o = Encoding.GetEncoding(lTo).GetBytes(reLeaderUTF8.Replace(s.Normalize(), "${1}\\"));
            string sDest = Path.Combine(pTempPath, Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllBytes(sDest, o);
            return sDest;
        }
    }
}
