/*
 * Converts Ukrainian between Cyrillic and Latin by handing both directions to one shared,
 * statically built TransliterationTable. The class keeps no per-call state.
 */
namespace meTransliterate
{
    /// <summary>Ukrainian in Cyrillic to and from its ALA-LC romanization.</summary>
    public class clsUkrainian
    {
        /// <summary>
        /// Only lowercase letters are listed. г gives h, ґ gives g, и gives y, і gives i and ї
        /// gives ï. є, ю, я and ц put TransliterationTable.Tie between their Latin letters, and the
        /// apostrophe gives ʺ.
        /// </summary>
        private static readonly TransliterationTable table = new TransliterationTable()
            .Add("а", "a").Add("б", "b").Add("в", "v").Add("г", "h").Add("ґ", "g").Add("д", "d").Add("е", "e")
            .Add("є", "i" + TransliterationTable.Tie + "e").Add("ж", "zh").Add("з", "z").Add("и", "y").Add("і", "i")
            .Add("ї", "ï").Add("й", "ĭ").Add("к", "k").Add("л", "l").Add("м", "m").Add("н", "n").Add("о", "o")
            .Add("п", "p").Add("р", "r").Add("с", "s").Add("т", "t").Add("у", "u").Add("ф", "f").Add("х", "kh")
            .Add("ц", "t" + TransliterationTable.Tie + "s").Add("ч", "ch").Add("ш", "sh").Add("щ", "shch").Add("ь", "ʹ")
            .Add("ю", "i" + TransliterationTable.Tie + "u").Add("я", "i" + TransliterationTable.Tie + "a").Add("’", "ʺ");

        public string Ukrainian2Transliterated(string s)
        {
            return table.ToLatin(s);
        }

        public string Transliterated2Ukrainian(string s)
        {
            return table.FromLatin(s);
        }
    }
}
