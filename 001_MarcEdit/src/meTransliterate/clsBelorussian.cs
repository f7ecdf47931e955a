/*
 * Converts Belarusian between Cyrillic and Latin by handing both directions to one shared,
 * statically built TransliterationTable. The class keeps no per-call state.
 */
namespace meTransliterate
{
    /// <summary>Belarusian in Cyrillic to and from its ALA-LC romanization.</summary>
    public class clsBelorussian
    {
        /// <summary>
        /// Only lowercase letters are listed. г gives h and ґ gives g. ё, ю, я and ц put
        /// TransliterationTable.Tie between their two Latin letters, and the apostrophe gives ʺ.
        /// </summary>
        private static readonly TransliterationTable table = new TransliterationTable()
            .Add("а", "a").Add("б", "b").Add("в", "v").Add("г", "h").Add("ґ", "g").Add("д", "d").Add("е", "e")
            .Add("ё", "i" + TransliterationTable.Tie + "o").Add("ж", "zh").Add("з", "z").Add("і", "i").Add("й", "ĭ")
            .Add("к", "k").Add("л", "l").Add("м", "m").Add("н", "n").Add("о", "o").Add("п", "p").Add("р", "r")
            .Add("с", "s").Add("т", "t").Add("у", "u").Add("ў", "ŭ").Add("ф", "f").Add("х", "kh")
            .Add("ц", "t" + TransliterationTable.Tie + "s").Add("ч", "ch").Add("ш", "sh").Add("ы", "y").Add("ь", "ʹ")
            .Add("э", "ė").Add("ю", "i" + TransliterationTable.Tie + "u").Add("я", "i" + TransliterationTable.Tie + "a").Add("’", "ʺ");

        public string Belorussian2Transliterated(string s)
        {
            return table.ToLatin(s);
        }

        public string Transliterated2Belorussian(string s)
        {
            return table.FromLatin(s);
        }
    }
}
