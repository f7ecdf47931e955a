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
            .ToLatinOnly("\u1FE5", "rh").FromLatinOnly("ρ", "rh");

        public string Greek2Transliterated(string s)
        {
            // A rough breathing gives h before its vowel (rh on rho); accents (tonos, oxia,
            // varia, perispomeni) and smooth breathings are dropped.
            string d = s.Normalize(NormalizationForm.FormD);
            d = Regex.Replace(d, "([\u03C1\u03A1])([\u0300-\u0345]*)\u0314", m => m.Groups[1].Value + "\u0314");
            d = Regex.Replace(d, "([\u0391-\u03A9])([\u0300-\u0345]*)\u0314", m => "H" + m.Groups[1].Value.ToLowerInvariant() + m.Groups[2].Value);
            d = Regex.Replace(d, "([\u03B1-\u03C9])([\u0300-\u0345]*)\u0314", m => "h" + m.Groups[1].Value + m.Groups[2].Value);
            d = Regex.Replace(d, "[\u0300\u0301\u0342\u0313]", "");
            return table.ToLatin(d.Normalize(NormalizationForm.FormC));
        }

        public string Transliterated2Greek(string s)
        {
            string g = table.FromLatin(s);
            return Regex.Replace(g, "σ(?![\\p{L}\\p{M}])", "ς");
        }
    }
}
