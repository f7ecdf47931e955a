using System.Text;
using System.Text.RegularExpressions;

namespace meTransliterate
{
    /// <summary>
    /// Modern Greek to and from its ALA-LC romanization: αυ, ευ, ηυ, ου as au, eu, ēu, ou;
    /// γγ, γκ, γξ, γχ as ng, nk, nx, nch; accents are not romanized, the diaeresis is kept; a
    /// sigma ending a word is read back as final ς.
    /// </summary>
    public class clsGreek
    {
        private static readonly TransliterationTable table = new TransliterationTable()
            .Add("αυ", "au").Add("ευ", "eu").Add("ηυ", "ēu").Add("ου", "ou")
            .Add("γγ", "ng").Add("γκ", "nk").Add("γξ", "nx").Add("γχ", "nch")
            .ToLatinOnly("Αυ", "Au").ToLatinOnly("Ευ", "Eu").ToLatinOnly("Ηυ", "Ēu").ToLatinOnly("Ου", "Ou")
            .Add("α", "a").Add("β", "v").Add("γ", "g").Add("δ", "d").Add("ε", "e").Add("ζ", "z").Add("η", "ē")
            .Add("θ", "th").Add("ι", "i").Add("κ", "k").Add("λ", "l").Add("μ", "m").Add("ν", "n").Add("ξ", "x")
            .Add("ο", "o").Add("π", "p").Add("ρ", "r").Add("σ", "s").ToLatinOnly("ς", "s").Add("τ", "t").Add("υ", "y")
            .Add("φ", "ph").Add("χ", "ch").Add("ψ", "ps").Add("ω", "ō").Add("ϊ", "ï").Add("ϋ", "ÿ")
            .FromLatinOnly("ρ", "rh");

        public string Greek2Transliterated(string s)
        {
            // Accents (tonos, oxia, varia, perispomeni) and breathings are dropped.
            string d = s.Normalize(NormalizationForm.FormD);
            d = Regex.Replace(d, "[\u0300\u0301\u0342\u0313\u0314]", "");
            return table.ToLatin(d.Normalize(NormalizationForm.FormC));
        }

        public string Transliterated2Greek(string s)
        {
            string g = table.FromLatin(s);
            return Regex.Replace(g, "σ(?![\\p{L}\\p{M}])", "ς");
        }
    }
}
