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
        readonly string dir = Path.Combine(Path.GetTempPath(), "mengine_" + Guid.NewGuid().ToString("N"));
        readonly mengine60.mengine60 engine = new mengine60.mengine60();

        public MarcEngineTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

        string F(string name) => Path.Combine(dir, name);

        // ISO 2709 built by hand: leader, directory, fields; bytes are Latin-1 characters.
        static byte[] Record(string leader, params string[] fields)
        {
            var dirs = new StringBuilder(); var data = new StringBuilder();
            foreach (var f in fields)
            {
                string body = f.Substring(3) + "\x1E";
                dirs.Append(f.Substring(0, 3)).Append(body.Length.ToString("0000")).Append(data.Length.ToString("00000"));
                data.Append(body);
            }
            int baseAddr = 24 + dirs.Length + 1;
            string rec = leader.Substring(5, 7) + baseAddr.ToString("00000") + leader.Substring(17) + dirs + "\x1E" + data + "\x1D";
            rec = (rec.Length + 5).ToString("00000") + rec;
            return Encoding.GetEncoding(28591).GetBytes(rec);
        }

        const string Ldr = "00000nam  2200000 a 4500";
        static readonly byte[] Rec1 = Record(Ldr, "001ocm001", "008850101s1985    nyu           000 0 eng d", "24510\x1F" + "aA title costs $5 {sic} :\x1F" + "bsub\\part /\x1F" + "cAuthor.");
        static readonly byte[] Rec2 = Record(Ldr, "001ocm002", "100  \x1F" + "aSmith, J.", "650 0\x1F" + "aCats\x1F" + "vFiction.");

        [Fact]
        public void MarcToMnemonicAndBackIsByteIdentical()
        {
            File.WriteAllBytes(F("in.mrc"), Rec1.Concat(Rec2).ToArray());
            string src = F("in.mrc"), mrk = F("out.mrk"), back = F("back.mrc");

            Assert.Equal(2, engine.ReadMarc(ref src, ref mrk, out int err));
            Assert.Equal(0, err);
            string text = File.ReadAllText(mrk);
            Assert.StartsWith("=LDR  00", text);
            Assert.Contains("=008  850101s1985\\\\\\\\nyu", text);
            Assert.Contains("=245  10$aA title costs {dollar}5 {lcub}sic{rcub} :$bsub{bsol}part /$cAuthor.", text);
            Assert.Contains("=100  \\\\$aSmith, J.", text);

            Assert.Equal(2, engine.ReadMnemonic(ref mrk, ref back, out err));
            Assert.Equal(0, err);
            Assert.Equal(File.ReadAllBytes(src), File.ReadAllBytes(back));
        }

        [Fact]
        public void EditedMnemonicGetsNewLengthsAndOffsets()
        {
            File.WriteAllText(F("e.mrk"), "=LDR  99999nam\\\\2299999\\a\\4500\r\n=001  x1\r\n=245  00$aLonger title\r\n$bwrapped on a second line\r\n\r\n");
            string mrk = F("e.mrk"), mrc = F("e.mrc");
            Assert.Equal(1, engine.ReadMnemonic(ref mrk, ref mrc, out int err));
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

            engine.CharacterConversion(src, utf, 1);
            byte[] u = File.ReadAllBytes(utf);
            Assert.Equal((byte)'a', u[9]);
            Assert.Contains("Cafe\u0301", Encoding.UTF8.GetString(u));

            engine.CharacterConversion(utf, back, 0);
            Assert.Equal(marc8, File.ReadAllBytes(back));
        }

        [Fact]
        public void JoinPutsFilesEndToEnd()
        {
            File.WriteAllBytes(F("a.mrc"), Rec1);
            File.WriteAllBytes(F("b.mrc"), Rec2);
            string list = F("a.mrc") + "|" + F("b.mrc"), dest = F("ab.mrc");
            engine.Join_MARCFile(ref list, ref dest);
            Assert.Equal(Rec1.Concat(Rec2).ToArray(), File.ReadAllBytes(dest));
        }

        [Fact]
        public void LeaderLengthThatLiesIsReportedNotThrown()
        {
            byte[] bad = (byte[])Rec1.Clone();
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
            bad[24 + 12 + 4] = (byte)'9';   // the 245 entry's length runs off the record
            File.WriteAllBytes(F("bad.mrc"), bad.Concat(Rec2).ToArray());
            string src = F("bad.mrc"), mrk = F("bad.mrk");

            Assert.Equal(1, engine.ReadMarc(ref src, ref mrk, out int err));
            Assert.Equal(1, err);
            Assert.DoesNotContain("=001  x", File.ReadAllText(mrk));
        }
    }
}
