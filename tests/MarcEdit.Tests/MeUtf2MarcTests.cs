using meUTF2MARC;
using Xunit;

namespace MarcEdit.Tests
{
    // UTF-8 to MARC-8 through CharacterFactory.UTF2MARC8. ESC is \u001B; ANSEL bytes are in G1.
    public class MeUtf2MarcTests
    {
        static string M8(string s) => new CharacterFactory().UTF2MARC8(s.ToCharArray());

        [Theory]
        [InlineData("Cafe\u0301", "Caf\u00E2e")]          // combining acute goes before its base
        [InlineData("Caf\u00E9", "Caf\u00E2e")]           // precomposed letter, through the Latin table
        [InlineData("\u0301e", "\u00E2e")]               // a mark at the very start has no base before it
        [InlineData("x\u00B2", "x\u001Bp2\u001B(B")]      // superscript two, and back to Latin at the end
        public void Latin(string utf, string marc8) => Assert.Equal(marc8, M8(utf));

        [Theory]
        [InlineData("\u0414\u0430 da", "\u001B(NdA\u001B(B da")]      // Cyrillic, back to Latin for the space
        [InlineData("\u03BB\u03BF\u03B3\u03BF\u03C2", "\u001B(Snrdrw\u001B(B")] // Greek word, closed at the end
        [InlineData("\u4E2D", "\u001B$1!04\u001B(B")]                // CJK: three EACC bytes after ESC $ 1
        [InlineData("\u0434\u4E2D", "\u001B(ND\u001B$1!04\u001B(B")] // straight from Cyrillic to CJK
        public void OtherScriptsGetTheirEscapes(string utf, string marc8) => Assert.Equal(marc8, M8(utf));

        [Theory]
        [InlineData("a\u263A", "a&#x263A;")]
        [InlineData("\u0434\u263A", "\u001B(ND\u001B(B&#x263A;")]    // the reference is written in basic Latin
        [InlineData("\u0628\u263A", "\u001B(3H\u001B(B&#x263A;")]    // also after Arabic, which tries the Latin table first
        public void UnmappableBecomesReference(string utf, string marc8) => Assert.Equal(marc8, M8(utf));
    }
}
