/*
 * Calls the engine's MARC21 class through MARC21_Interface, on records built in memory in MARC-8.
 * Each test instance gets its own temp folder. Record returns one ISO 2709 record as a string of
 * one char per byte, which is written to disk through Latin-1 so each char becomes that byte. The
 * tests cover file conversions with both XSLT engines, string conversions, field edits, tabbed
 * export, splitting, MARC-8 decoding, and the mnemonic stream reader and writer.
 */
using System;
using System.IO;
using System.Text;
using MARCEngine5;
using Xunit;

namespace MarcEdit.Tests
{
    // The COM face of the engine (MARCEngine5.MARC21), with the shipped stylesheets, the Saxon.Api
    // stand-in and the MARC-8 decoder behind it.
    public class MARC21InterfaceTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "marc21_" + Guid.NewGuid().ToString("N"));
        readonly MARC21_Interface marc = new MARC21();

        public MARC21InterfaceTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

        string F(string name) => Path.Combine(dir, name);
        /// <summary>
        /// Stylesheets are looked up in an xslt folder next to the test binaries.
        /// </summary>
        static string Xslt(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xslt", name);

        // One ISO 2709 record, as text holding one character a byte.
        static string Record(params string[] fields)
        {
            var dirs = new StringBuilder(); var data = new StringBuilder();
            foreach (var f in fields)
            {
                string body = f.Substring(3) + "\x1E";
                dirs.Append(f.Substring(0, 3)).Append(body.Length.ToString("0000")).Append(data.Length.ToString("00000"));
                data.Append(body);
            }
            // The leader is fixed: "nam  22", then the base address, then " a 4500", so position 9
            // stays blank. The length counts its own five digits, as in FileToolsBase.Record.
            string rec = "nam  22" + (24 + dirs.Length + 1).ToString("00000") + " a 4500" + dirs + "\x1E" + data + "\x1D";
            return (rec.Length + 5).ToString("00000") + rec;
        }

        // 0xE2 is the MARC-8 acute, before its base letter.
        static readonly string Marc8Rec = Record("001ocm1", "24510\x1F" + "aCaf\u00E2e costs $5 /\x1F" + "cA. Writer.");

        [Theory]
        [InlineData(0)] // System.Xml.Xsl
        [InlineData(1)] // Saxon.Api stand-in
        public void MarcToMarcXmlAndBackThroughTheMnemonicStylesheet(int xsltEngine)
        {
            File.WriteAllBytes(F("in.mrc"), Encoding.GetEncoding(28591).GetBytes(Marc8Rec));
            marc.Set_XSLT_Engine = xsltEngine;

            // In these tests, the expected return value equals the number of records in the file.
            Assert.Equal(1, marc.MARC2MARC21XML(F("in.mrc"), F("out.xml"), true));
            string xml = File.ReadAllText(F("out.xml"), Encoding.UTF8);
            // The MARC-8 acute comes out after its base letter as U+0301, and the '$' in the data
            // stays a plain character in the XML.
            Assert.Contains("<marc:subfield code=\"a\">Cafe\u0301 costs $5 /</marc:subfield>", xml);

            Assert.Equal(1, marc.MARCXMLtoMARC(F("out.xml"), F("back.mrc"), Xslt("MARC21slim2Mnemonic.xsl")));
            // The stylesheet is let go after each run, so it can be used again.
            Assert.Equal(1, marc.MARCXMLtoMARC(F("out.xml"), F("back.mrc"), Xslt("MARC21slim2Mnemonic.xsl")));
            // Breaking to mnemonic text reads the record back. There a '$' in the data is written
            // {dollar}, because '$' marks subfields.
            Assert.Equal(1, marc.MarcFileEx(F("back.mrc"), F("back.mrk"), 4));
            string mrk = File.ReadAllText(F("back.mrk"), Encoding.UTF8);
            Assert.Contains("=LDR  00", mrk);
            Assert.Contains("=001  ocm1", mrk);
            // The decomposed form from the XML stays decomposed after the trip back.
            Assert.Contains("=245  10$aCafe\u0301 costs {dollar}5 /$cA. Writer.", mrk);
        }

        [Fact]
        public void StreamConversions()
        {
            // With this setting the MARC-8 acute stays as the mnemonic {acute} before its letter.
            string mrk = marc.MARC2Stream(Marc8Rec, 1);
            Assert.Contains("=245  10$aCaf{acute}e costs {dollar}5 /$cA. Writer.", mrk);
            // Mnemonic back to MARC gives the very same record string, leader and directory
            // included.
            Assert.Equal(Marc8Rec, marc.Mnemonic2Stream(mrk, 1));

            // With false the expected elements carry no marc: prefix, unlike the file call above
            // that passed true.
            string xml = marc.MARC2MARC21XML_Stream(Marc8Rec, false);
            Assert.Contains("<subfield code=\"c\">A. Writer.</subfield>", xml);
            // The stylesheet turns the XML string into mnemonic text, and the acute arrives as
            // U+0301 after the e.
            Assert.Contains("=245  10$aCafe\u0301 costs {dollar}5 /", marc.ReadMARC21XMLStream(xml, Xslt("MARC21slim2Mnemonic.xsl"), false, 1));
        }

        [Fact]
        public void SplitFieldEditsAndTabbedExport()
        {
            // The second record has no 245; it has a 100 and a 650 with two subfields.
            string two = Marc8Rec + Record("001ocm2", "100  \x1F" + "aSmith, J.", "650 0\x1F" + "aCats\x1F" + "vFiction.");
            File.WriteAllBytes(F("in.mrc"), Encoding.GetEncoding(28591).GetBytes(two));

            // Add_Field and Delete_Field edit the file in place and touch every record, so each
            // returns 2.
            Assert.Equal(2, marc.Add_Field(F("in.mrc"), "=500  \\\\$aA note."));
            Assert.Equal(2, marc.Delete_Field(F("in.mrc"), "650"));
            // Columns follow the list 001, 245$a, 500, 650. A missing field leaves its column
            // empty, so ocm2's 245 column is empty and both 650 columns are empty, which gives the
            // trailing tab.
            Assert.Equal(2, marc.Export_Tabbed_MARC(F("in.mrc"), "001,245$a,500,650", F("out.txt")));
            Assert.Equal(new[] { "ocm1\tCafe\u0301 costs $5 /\tA note.\t", "ocm2\t\tA note.\t" },
                         File.ReadAllLines(F("out.txt")));

            // One record per file, named after the source with a counter starting at 1.
            Assert.Equal(2, marc.MARCSplit(F("in.mrc"), F("split"), 1));
            // The added 500 is the record's last field, just before the record terminator.
            Assert.EndsWith("\x1FaA note.\x1E\x1D", File.ReadAllText(Path.Combine(F("split"), "in1.mrc")));
            Assert.Contains("ocm2", File.ReadAllText(Path.Combine(F("split"), "in2.mrc")));
        }

        [Fact]
        public void ChangeStringEncodingDecodesMarc8Sets()
        {
            // Cyrillic as G0 (ESC ( N), back to ASCII, EACC as G0 (ESC $ 1), a combining mark
            // before a space, Greek symbols by ESC g.
            string marc8 = "\x1B(NIWAN\x1B(B \x1B$1!0!\x1B(B \u00E8 \x1Bga\x1Bs";
            // MARC-8 puts a combining mark before its base and Unicode puts it after, so here the
            // diaeresis lands after the space that followed it.
            Assert.Equal("\u0438\u0432\u0430\u043D \u4E00  \u0308\u03B1", marc.ChangeStringEncoding(marc8, 1, 0));
        }

        [Fact]
        public void ReadAndWriteStreams()
        {
            // The open call returns a handle object that the later calls take back. 65001 is
            // UTF-8.
            object w = marc.OpenStreamWriter(F("t.mrk"), false, 65001);
            // Records are separated by blank lines. The run of three newlines still makes only one
            // break, as the reads below show.
            Assert.True(marc.Write(w, "=LDR  00000nam\\\\2200000\\a\\4500\n=245  00$aOne\n\n\n=LDR  x\n=245  00$aTwo\n"));
            Assert.True(marc.CloseWriteStream(w));

            object r = marc.OpenReadStream(F("t.mrk"), 65001);
            // Peek shows the next char without consuming it, so the first read still starts with
            // '='.
            Assert.Equal('=', marc.Peek(r));
            Assert.Equal("=LDR  00000nam\\\\2200000\\a\\4500\n=245  00$aOne\n", marc.ReadNextMnemonicRecord(r));
            Assert.Equal("=LDR  x\n=245  00$aTwo\n", marc.ReadNextMnemonicRecord(r));
            // Null, not an empty string, marks the end of the stream.
            Assert.Null(marc.ReadNextMnemonicRecord(r));
            Assert.True(marc.CloseReadStream(r));
        }
    }
}
