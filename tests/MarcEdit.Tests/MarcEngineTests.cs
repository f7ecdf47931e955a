/*
 * Drives the MARC engine through file-to-file and string conversions on records assembled in
 * memory, then checks the results byte for byte or by the text they contain. Each test instance
 * gets its own temporary folder, made in the constructor and deleted in Dispose, and F maps a file
 * name into it. Record builds ISO 2709 bytes from tag-plus-content strings, so a test can rebuild
 * its expected output from the same strings its input came from. The engine takes paths by ref and
 * reports problems through out parameters and MARCEngine_LastError.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace MarcEdit.Tests
{
    // The MARC engine (mengine60.mengine60) on small records made here.
    public class MarcEngineTests : IDisposable
    {
        /// <summary>
        /// A new GUID-named folder for each test instance, so tests running side by side never
        /// share files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "mengine_" + Guid.NewGuid().ToString("N"));
        readonly mengine60.mengine60 engine = new mengine60.mengine60();

        public MarcEngineTests() { Directory.CreateDirectory(dir); }
        /// <summary>
        /// Deletion failures are swallowed, so a file still held open cannot fail the run.
        /// </summary>
        public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

        string F(string name) => Path.Combine(dir, name);

        // ISO 2709 built by hand: leader, directory, fields; bytes are Latin-1 characters.
        static byte[] Record(string leader, params string[] fields)
        {
            var dirs = new StringBuilder(); var data = new StringBuilder();
            foreach (var f in fields)
            {
                // Each field string is a three-character tag followed by its content, and the
                // content gets the field terminator: "001ocm001" gives "ocm001" plus terminator, 7
                // characters, so its directory entry is 001, 0007, 00000.
                string body = f.Substring(3) + "\x1E";
                // Offsets count from the start of the data area, so each entry's offset is the
                // data length so far; in Rec1 the 008 entry's offset is 00007.
                dirs.Append(f.Substring(0, 3)).Append(body.Length.ToString("0000")).Append(data.Length.ToString("00000"));
                data.Append(body);
            }
            // The base address is the 24-byte leader plus the directory plus its terminator: with
            // three fields, 24 + 36 + 1 = 61.
            int baseAddr = 24 + dirs.Length + 1;
            // Keeps leader positions 5 to 11 and 17 to 23 from the given leader, writes the base
            // address into 12 to 16, and leaves the first five for the length.
            string rec = leader.Substring(5, 7) + baseAddr.ToString("00000") + leader.Substring(17) + dirs + "\x1E" + data + "\x1D";
            // The length prefix counts itself, hence the +5, so the finished record is exactly as
            // long as it states.
            rec = (rec.Length + 5).ToString("00000") + rec;
            return Encoding.GetEncoding(28591).GetBytes(rec);
        }

        /// <summary>
        /// Record overwrites this leader's length and base address; position 9 is blank, which MARC
        /// 21 uses for MARC-8 data.
        /// </summary>
        const string Ldr = "00000nam  2200000 a 4500";
        /// <summary>
        /// The 245 carries $, braces and a backslash, so each mnemonic escape gets exercised.
        /// </summary>
        static readonly byte[] Rec1 = Record(Ldr, "001ocm001", "008850101s1985    nyu           000 0 eng d", "24510\x1F" + "aA title costs $5 {sic} :\x1F" + "bsub\\part /\x1F" + "cAuthor.");
        static readonly byte[] Rec2 = Record(Ldr, "001ocm002", "100  \x1F" + "aSmith, J.", "650 0\x1F" + "aCats\x1F" + "vFiction.");

        [Fact]
        public void MarcToMnemonicAndBackIsByteIdentical()
        {
            File.WriteAllBytes(F("in.mrc"), Rec1.Concat(Rec2).ToArray());
            string src = F("in.mrc"), mrk = F("out.mrk"), back = F("back.mrc");

            // ReadMarc returns the number of records written; err stays 0 when nothing went wrong.
            Assert.Equal(2, engine.ReadMarc(ref src, ref mrk, out int err));
            Assert.Equal(0, err);
            string text = File.ReadAllText(mrk);
            Assert.StartsWith("=LDR  00", text);
            // Blanks in the 008 appear as backslashes in mnemonic text.
            Assert.Contains("=008  850101s1985\\\\\\\\nyu", text);
            // The subfield delimiter is written as $, so a literal $, {, } or \ in the data must
            // come out as a named escape.
            Assert.Contains("=245  10$aA title costs {dollar}5 {lcub}sic{rcub} :$bsub{bsol}part /$cAuthor.", text);
            Assert.Contains("=100  \\\\$aSmith, J.", text);

            Assert.Equal(2, engine.ReadMnemonic(ref mrk, ref back, out err));
            Assert.Equal(0, err);
            // Byte equality means the compiler recomputes exactly the lengths, offsets and base
            // address that Record produced.
            Assert.Equal(File.ReadAllBytes(src), File.ReadAllBytes(back));
        }

        [Fact]
        public void EditedMnemonicGetsNewLengthsAndOffsets()
        {
            // The leader's length and base address are 99999 and must be recomputed, backslashes
            // stand for blanks, and the line starting with $b continues the 245 instead of
            // starting a new field.
            File.WriteAllText(F("e.mrk"), "=LDR  99999nam\\\\2299999\\a\\4500\r\n=001  x1\r\n=245  00$aLonger title\r\n$bwrapped on a second line\r\n\r\n");
            string mrk = F("e.mrk"), mrc = F("e.mrc");
            Assert.Equal(1, engine.ReadMnemonic(ref mrk, ref mrc, out int err));
            // The expected bytes use Ldr, so the compiled leader must equal it once the mnemonic
            // backslashes become spaces.
            Assert.Equal(Record(Ldr, "001x1", "24500\x1F" + "aLonger title\x1F" + "bwrapped on a second line"), File.ReadAllBytes(mrc));
        }

        [Fact]
        public void Marc8DiacriticToUtf8AndBack()
        {
            // 0xE2 is the MARC-8 acute, before its base letter.
            byte[] marc8 = Record(Ldr, "001x", "24500\x1F" + "aCaf\u00E2e");
            File.WriteAllBytes(F("m8.mrc"), marc8);
            string src = F("m8.mrc"), mrk = F("m8.mrk"), utf = F("u8.mrc"), back = F("back.mrc");

            engine.ReadMarc(ref src, ref mrk, out int err);
            Assert.Contains("$aCaf{acute}e", File.ReadAllText(mrk));

            // Mode 0 converts MARC-8 to UTF-8 here and mode 1 converts back, as the assertions on
            // each output show.
            engine.CharacterConversion(src, utf, 0);
            byte[] u = File.ReadAllBytes(utf);
            // Leader position 9 must become 'a', the MARC 21 flag for Unicode data.
            Assert.Equal((byte)'a', u[9]);
            // The acute moves behind its letter as U+0301, since MARC-8 puts combining marks
            // before the base character and Unicode after it.
            Assert.Contains("Cafe\u0301", Encoding.UTF8.GetString(u));

            engine.CharacterConversion(utf, back, 1);
            // Converting back must restore both the blank in position 9 and the mark's place
            // before its letter.
            Assert.Equal(marc8, File.ReadAllBytes(back));
        }

        [Fact]
        public void JoinPutsFilesEndToEnd()
        {
            File.WriteAllBytes(F("a.mrc"), Rec1);
            File.WriteAllBytes(F("b.mrc"), Rec2);
            // Join_MARCFile takes every source path in one string, separated by |.
            string list = F("a.mrc") + "|" + F("b.mrc"), dest = F("ab.mrc");
            engine.Join_MARCFile(ref list, ref dest);
            Assert.Equal(Rec1.Concat(Rec2).ToArray(), File.ReadAllBytes(dest));
        }

        [Fact]
        public void LeaderLengthThatLiesIsReportedNotThrown()
        {
            byte[] bad = (byte[])Rec1.Clone();
            // Rec1 is well under 1000 bytes, so its length begins with 00, and a leading 9 claims
            // more than 90000; the engine must report the error and still reach Rec2 behind it.
            bad[0] = (byte)'9';   // the leader now claims a longer record
            File.WriteAllBytes(F("bad.mrc"), bad.Concat(Rec2).ToArray());
            string src = F("bad.mrc"), mrk = F("bad.mrk");

            Assert.Equal(2, engine.ReadMarc(ref src, ref mrk, out int err));
            Assert.NotEqual(0, err);
            Assert.Contains("Record 1", engine.MARCEngine_LastError);
            Assert.Contains("=001  ocm002", File.ReadAllText(mrk));
        }

        [Fact]
        public void DirectoryPastTheEndSkipsTheRecord()
        {
            byte[] bad = Record(Ldr, "001x", "24500\x1F" + "aT");
            // Byte 40 is the second digit of the 245 entry's length (leader 24, the 001 entry 12,
            // then the 3-character tag); the body is 6 characters, so "0006" becomes "0906".
            bad[24 + 12 + 4] = (byte)'9';   // the 245 entry's length runs off the record
            File.WriteAllBytes(F("bad.mrc"), bad.Concat(Rec2).ToArray());
            string src = F("bad.mrc"), mrk = F("bad.mrk");

            // The bad record is dropped, not converted: one record out and one error counted.
            Assert.Equal(1, engine.ReadMarc(ref src, ref mrk, out int err));
            Assert.Equal(1, err);
            Assert.DoesNotContain("=001  x", File.ReadAllText(mrk));
        }
    
        /// <summary>
        /// Climbs from the test binaries' folder to the first ancestor that holds 001_MarcEdit/xslt
        /// and returns the named stylesheet's path inside it.
        /// </summary>
        static string Xslt(string name)
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(d.FullName, "001_MarcEdit", "xslt"))) d = d.Parent;
            return Path.Combine(d.FullName, "001_MarcEdit", "xslt", name);
        }

        [Theory]
        [InlineData("")]                          // marcxml's own reader
        [InlineData("MARC21slim2Mnemonic.xsl")]   // the shipped stylesheet
        public void MarcToMarcXmlAndBack(string stylesheet)
        {
            byte[] utf8 = Record("00000nam a2200000 a 4500", "001x", "24510\x1F" + "aCaf\u00C3\u00A9 costs $5 {sic} :\x1F" + "bsub\\part");
            File.WriteAllBytes(F("u.mrc"), utf8);
            string src = F("u.mrc"), xml = F("u.xml"), back = F("back.mrc");
            string xsl = stylesheet.Length > 0 ? Xslt(stylesheet) : "";

            Assert.Equal(1, engine.ReadMARCXML(ref src, ref xml, true, out int err));
            string x = File.ReadAllText(xml, Encoding.UTF8);
            // The XML must carry é decoded and $ and braces as plain text, not as mnemonic
            // escapes.
            Assert.Contains("<marc:subfield code=\"a\">Caf\u00E9 costs $5 {sic} :</marc:subfield>", x);

            Assert.Equal(1, engine.ReadMARCXMLtoMARC(ref xml, ref back, ref xsl, out err));
            Assert.Equal(0, err);
            // Both the built-in reader and the stylesheet must rebuild the original bytes.
            Assert.Equal(utf8, File.ReadAllBytes(back));
        }

        [Fact]
        public void BrokenStringFromMarc8CompilesToUtf8()
        {
            // The string API takes the record as text; code page 1252 gives one char per byte.
            string marc8 = Encoding.GetEncoding(1252).GetString(Record(Ldr, "001x", "24500\x1F" + "aCaf\u00E2e"));
            string mrk = engine.MarcBreak(marc8, 4, out int read);
            // read must cover the whole input string.
            Assert.Equal(marc8.Length, read);
            // The broken text already holds the acute as U+0301 after its letter.
            Assert.Contains("=245  00$aCafe\u0301", mrk);

            string utf = engine.ReadMnemonicString(mrk, out read, 5);
            byte[] b = Encoding.UTF8.GetBytes(utf);
            Assert.Equal(Record("00000nam a2200000 a 4500", "001x", "24500\x1F" + "aCafe\u00CC\u0081"), b);
        }

        [Fact]
        public void BatchConvertsMatchingFilesIntoProcessedFiles()
        {
            File.WriteAllBytes(F("a.mrc"), Rec1.Concat(Rec2).ToArray());
            File.WriteAllBytes(F("b.mrc"), Rec2);
            File.WriteAllText(F("notes.txt"), "not MARC");
            int events = 0;
            // Two UpdateStatus events are expected, one for each matching file.
            engine.UpdateStatus += (s, e) => events++;
            string folder = dir, ext = ".mrc";

            // Returns the number of files processed; records totals the records across them, 2 +
            // 1.
            Assert.Equal(2, engine.BatchProcess(ref folder, ref ext, mengine60.mengine60.BATCH_FUNCTIONS.MARC_MNEMONIC, out int records, false, ""));
            Assert.Equal(3, records);
            Assert.Equal(2, events);
            // Output goes into a processed_files subfolder, with the extension changed to .mrk.
            Assert.Contains("=001  ocm002", File.ReadAllText(Path.Combine(dir, "processed_files", "b.mrk")));
            // The .mrc filter keeps notes.txt out.
            Assert.False(File.Exists(Path.Combine(dir, "processed_files", "notes.mrk")));
        }
    
        [Fact]
        public void MarcToJsonAndBack()
        {
            byte[] utf8 = Record("00000nam a2200000 a 4500", "001x", "24510\x1F" + "aCaf\u00C3\u00A9\x1F" + "cA. Author");
            File.WriteAllBytes(F("j.mrc"), utf8);
            string src = F("j.mrc"), json = F("j.json"), back = F("back.mrc");

            Assert.Equal(1, engine.ReadMARCtoJSON(ref src, ref json, out int err));
            // Subfield codes become JSON keys holding their values.
            Assert.Contains("\"c\": \"A. Author\"", File.ReadAllText(json));
            Assert.Equal(1, engine.ReadJSONtoMARC(ref json, ref back, out err));
            Assert.Equal(utf8, File.ReadAllBytes(back));
        }

        [Fact]
        public void XmlToXmlPassesTheParameters()
        {
            File.WriteAllText(F("p.xsl"), "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:param name=\"baseuri\"/>" +
                "<xsl:template match=\"/\"><out base=\"{$baseuri}\"><xsl:value-of select=\"/in\"/></out></xsl:template></xsl:stylesheet>");
            File.WriteAllText(F("p.xml"), "<in>text</in>");
            string src = F("p.xml"), dest = F("p.out"), xsl = F("p.xsl");
            var hash = new System.Collections.Hashtable { ["baseuri"] = "urn:test:base" };

            // Unlike the record conversions, success here returns 0; each Hashtable entry reaches
            // the stylesheet as the xsl:param of the same name.
            Assert.Equal(0, engine.ReadXMLtoXML(ref src, ref dest, ref xsl, false, out int err, hash));
            Assert.Contains("<out base=\"urn:test:base\">text</out>", File.ReadAllText(dest));
        }
    }
}
