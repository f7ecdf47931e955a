/*
 * Converts Serbian between Cyrillic and Latin by handing both directions to one shared, statically
 * built TransliterationTable. The class keeps no per-call state.
 */
namespace meTransliterate
{
    /// <summary>Serbian in Cyrillic to and from its ALA-LC romanization (the Latin alphabet of Serbian).</summary>
    public class clsSerbian
    {
        /// <summary>
        /// Each lowercase letter gives one Latin letter, except љ, њ and џ, which give lj, nj and
        /// dž. No pair uses TransliterationTable.Tie.
        /// </summary>
        private static readonly TransliterationTable table = new TransliterationTable()
            .Add("а", "a").Add("б", "b").Add("в", "v").Add("г", "g").Add("д", "d").Add("ђ", "đ").Add("е", "e")
            .Add("ж", "ž").Add("з", "z").Add("и", "i").Add("ј", "j").Add("к", "k").Add("л", "l").Add("љ", "lj")
            .Add("м", "m").Add("н", "n").Add("њ", "nj").Add("о", "o").Add("п", "p").Add("р", "r").Add("с", "s")
            .Add("т", "t").Add("ћ", "ć").Add("у", "u").Add("ф", "f").Add("х", "h").Add("ц", "c").Add("ч", "č")
            .Add("џ", "dž").Add("ш", "š");

        public string Serbian2Transliterated(string s)
        {
            return table.ToLatin(s);
        }

        public string Transliterated2Serbian(string s)
        {
            return table.FromLatin(s);
        }
    }
}
