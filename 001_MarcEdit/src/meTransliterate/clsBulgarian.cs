/*
 * Converts Bulgarian between Cyrillic and Latin by handing both directions to one shared,
 * statically built TransliterationTable. The class keeps no per-call state.
 */
namespace meTransliterate
{
    /// <summary>Bulgarian in Cyrillic to and from its ALA-LC romanization.</summary>
    public class clsBulgarian
    {
        /// <summary>
        /// Only lowercase letters are listed. щ gives sht, and the old letters ѣ and ѫ are listed
        /// as well. ц, ю, я, ѣ and ѫ put TransliterationTable.Tie between their two Latin letters.
        /// </summary>
        private static readonly TransliterationTable table = new TransliterationTable()
            .Add("а", "a").Add("б", "b").Add("в", "v").Add("г", "g").Add("д", "d").Add("е", "e").Add("ж", "zh")
            .Add("з", "z").Add("и", "i").Add("й", "ĭ").Add("к", "k").Add("л", "l").Add("м", "m").Add("н", "n")
            .Add("о", "o").Add("п", "p").Add("р", "r").Add("с", "s").Add("т", "t").Add("у", "u").Add("ф", "f")
            .Add("х", "kh").Add("ц", "t" + TransliterationTable.Tie + "s").Add("ч", "ch").Add("ш", "sh").Add("щ", "sht")
            .Add("ъ", "ŭ").Add("ь", "ʹ").Add("ю", "i" + TransliterationTable.Tie + "u").Add("я", "i" + TransliterationTable.Tie + "a")
            .Add("ѣ", "i" + TransliterationTable.Tie + "e").Add("ѫ", "u" + TransliterationTable.Tie + "ŭ");

        public string Bulgarian2Transliterated(string s)
        {
            return table.ToLatin(s);
        }

        public string Transliterated2Bulgarian(string s)
        {
            return table.FromLatin(s);
        }
    }
}
