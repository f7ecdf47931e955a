using System.IO;
using System.Text;

namespace MarcEdit
{
    /// <summary>
    /// Text the editor writes out in UTF-8 is brought to the Unicode normalization form set in
    /// the preferences (cglobal.UseNormalization), so composed and decomposed characters do not
    /// mix in a saved file; other encodings are written unchanged.
    /// </summary>
    public static partial class RichTextExtensions
    {
        public static string WrapNormalization(this string s, Encoding encoding)
        {
            if (encoding.CodePage != Encoding.UTF8.CodePage || s.IsNormalized(cglobal.UseNormalization))
                return s;
            return s.Normalize(cglobal.UseNormalization);
        }

        /// <summary>
        /// The first length bytes of b, decoded with encoding, normalized and encoded again.
        /// </summary>
        public static byte[] WrapNormalization(this byte[] b, Encoding encoding, int length)
        {
            if (encoding.CodePage != Encoding.UTF8.CodePage)
            {
                byte[] copy = new byte[length];
                System.Array.Copy(b, copy, length);
                return copy;
            }
            return encoding.GetBytes(encoding.GetString(b, 0, length).WrapNormalization(encoding));
        }

        /// <summary>
        /// Copies source to dest, normalizing the text on the way. The file is read in blocks
        /// that end at a line break, so no character sequence is split between two blocks.
        /// </summary>
        public static void NormalizeFile(this string source, string dest, Encoding encoding)
        {
            using (StreamReader reader = new StreamReader(source, encoding, true))
            using (StreamWriter writer = new StreamWriter(dest, false, encoding))
            {
                char[] buffer = new char[65536];
                StringBuilder pending = new StringBuilder();
                int count;
                while ((count = reader.Read(buffer, 0, buffer.Length)) > 0)
                {
                    pending.Append(buffer, 0, count);
                    string text = pending.ToString();
                    int end = text.LastIndexOf('\n');
                    if (end > -1)
                    {
                        writer.Write(text.Substring(0, end + 1).WrapNormalization(encoding));
                        pending.Clear();
                        pending.Append(text, end + 1, text.Length - end - 1);
                    }
                }
                writer.Write(pending.ToString().WrapNormalization(encoding));
            }
        }
    }
}
