using System;
using System.IO;
using System.Text;

namespace meparsemarkup
{
    /// <summary>
    /// Turns tab-delimited text into mnemonic records: each line becomes one record with a
    /// leader, an 008 and one field per mapped column, in the order of the mapping.
    /// </summary>
    public class delimitedText
    {
        public delegate void ProcessedRecord(object sender, EventArgs e);

        public event ProcessedRecord UpdateStatus;

        /// <summary>The quote character removed from around a column's value.</summary>
        public string TextQualifier { get; set; } = "";

        public struct T_Fields
        {
            /// <summary>Column number, from 0.</summary>
            public long lng_Tab;
            public string str_Indicators;
            /// <summary>Tag and subfield, as "245$a".</summary>
            public string str_MARC_Field;
        }

        /// <summary>
        /// Writes one record per line of sSource to sDest (code page 1252, as the caller reads it
        /// back). constant_data lines, when given, are added to every record; bHeaderRow skips the
        /// first line.
        /// </summary>
        public void processFile2MARC(string sSource, string sDest, T_Fields[] fields, string[] constant_data, bool bHeaderRow)
        {
            Encoding enc = Encoding.GetEncoding(1252);
            using (var reader = new StreamReader(sSource, enc, true))
            using (var writer = new StreamWriter(sDest, false, enc))
            {
                string line;
                bool first = true;
                while ((line = reader.ReadLine()) != null)
                {
                    if (first && bHeaderRow) { first = false; continue; }
                    first = false;
                    if (line.Trim().Length == 0) continue;
                    string[] columns = line.Split('\t');
                    writer.WriteLine("=LDR  00000nam  2200000   4500");
                    writer.WriteLine("=008  " + new string('\\', 40));
                    foreach (T_Fields f in fields)
                    {
                        string value = f.lng_Tab < columns.Length ? columns[f.lng_Tab] : "";
                        if (!string.IsNullOrEmpty(TextQualifier) && value.StartsWith(TextQualifier) && value.EndsWith(TextQualifier) && value.Length >= 2 * TextQualifier.Length)
                            value = value.Substring(TextQualifier.Length, value.Length - 2 * TextQualifier.Length);
                        string tag = f.str_MARC_Field.Substring(0, 3);
                        string subfield = f.str_MARC_Field.Substring(3);
                        writer.WriteLine("=" + tag + "  " + f.str_Indicators + subfield + value);
                    }
                    if (constant_data != null)
                        foreach (string c in constant_data) writer.WriteLine(c);
                    writer.WriteLine();
                    UpdateStatus?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }

    public static class helpers
    {
        /// <summary>
        /// True when the file's first line holds a tab; column_count is then the number of
        /// tab-separated columns in it.
        /// </summary>
        public static bool IsDelimited(string sFile, ref int column_count)
        {
            using (var reader = new StreamReader(sFile, Encoding.GetEncoding(1252), true))
            {
                string line = reader.ReadLine();
                if (line == null || line.IndexOf('\t') < 0) return false;
                column_count = line.Split('\t').Length;
                return true;
            }
        }
    }
}
