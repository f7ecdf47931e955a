/*
 * Runs MARC-8 and UTF-8 records through the character conversion window, the batch processor and
 * the tab-delimited export, then checks the bytes they write. Each test writes its input with
 * Marc8 or Record, drives the form's controls by name inside Run, clicks the action button and
 * reads the output file back. The batch test also rewrites the settings file and calls the
 * program's PrepareRun so a MARC21 setting of 0 takes effect. It restores the global flag
 * afterwards, because the collection shares it with later tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace MarcEdit.Tests
{
    // Character sets through the file tools: MARC-8 to a code page, MARC-8 records to JSON and to
    // tab-delimited text, and UTF-8 Greek to MARC-8. MARC-8 puts a combining mark (0xE2 acute,
    // 0xE8 umlaut) before the letter it sits on.
    [Collection("FileTools")]
    public class CharacterSetTests : FileToolsBase
    {
        /// <summary>
        /// Builds a one-record MARC-8 file body: the Ldr leader, an 001 of id1 and a 245 whose $a
        /// is the title passed in, so a combining byte in the title reaches the file unchanged.
        /// </summary>
        static byte[] Marc8(string title) => Record(Ldr, "001id1", "24510\x1F" + "a" + title);

        [Fact]
        public void CharacterConversion_Marc8ToCodePage1252()
        {
            // 0xE8 comes before u, so the 1252 output must hold the single character ü (U+00FC) in
            // "Müller.".
            File.WriteAllBytes(F("m8.mrc"), Marc8("M\xE8uller."));
            var f = new frmCharacterConversions();
            Run(f, () =>
            {
                C<TextBox>(f, "txtSource").Text = F("m8.mrc");
                C<TextBox>(f, "txtDest").Text = F("cp.mrc");
                C<ComboBox>(f, "cmd_encoding").Text = "MARC8";
                C<ComboBox>(f, "cmbfinal").Text = "1252 (US/Western European)";
                C<Button>(f, "cmdOK").PerformClick();
                // The output is decoded as code page 1252 so that leader position 9 can be read as
                // one character; a blank there means the record is not marked Unicode.
                string rec = Encoding.GetEncoding(1252).GetString(File.ReadAllBytes(F("cp.mrc")));
                Assert.Equal(' ', rec[9]);
                Assert.Contains("\x1F" + "aM\u00FCller.", rec);
                // A mnemonic file gives mnemonic text with the code page's characters.
                File.WriteAllText(F("m8.mrk"), "=LDR  00000nam\\\\2200000\\a\\4500\r\n=245  10$aCaf{acute}e.\r\n");
                // The same form is reused with the mnemonic file: {acute}e must come out as é
                // written in 1252, not as the brace mnemonic.
                C<TextBox>(f, "txtSource").Text = F("m8.mrk");
                C<TextBox>(f, "txtDest").Text = F("cp.mrk");
                C<Button>(f, "cmdOK").PerformClick();
                Assert.Contains("=245  10$aCaf\u00E9.", File.ReadAllText(F("cp.mrk"), Encoding.GetEncoding(1252)));
                // The code page's file to UTF-8 is marked UTF-8 (leader/09 a).
                C<TextBox>(f, "txtSource").Text = F("cp.mrc");
                C<TextBox>(f, "txtDest").Text = F("u.mrc");
                C<ComboBox>(f, "cmd_encoding").Text = "1252 (US/Western European)";
                C<ComboBox>(f, "cmbfinal").Text = "UTF8";
                C<Button>(f, "cmdOK").PerformClick();
                // Leader/09 of the UTF-8 output must be 'a', while the 1252 input above had a
                // blank there.
                Assert.Equal('a', Encoding.UTF8.GetString(File.ReadAllBytes(F("u.mrc")))[9]);
            });
        }

        [Fact]
        public void Batch_Marc8ToJsonMarksTheLeaderUtf8()
        {
            Directory.CreateDirectory(F("batch"));
            // 0xE2 (acute) comes before e, so the converted title should be Café.
            File.WriteAllBytes(F("batch/a.mrc"), Marc8("Caf\xE2" + "e."));
            var f = new frmBatchProcessRecords();
            Run(f, () =>
            {
                C<TextBox>(f, "txt_BSource").Text = F("batch");
                C<TextBox>(f, "txt_BFile").Text = ".mrc";
                // The function at index 4 is the one whose output is read back as a.json. "nam
                // a22" shows leader/09 set to a in that output.
                C<ComboBox>(f, "cmb_Functions").SelectedIndex = 4;
                C<Button>(f, "cmdBProcess").PerformClick();
                string json = File.ReadAllText(F("batch/processed_files/a.json"));
                Assert.Contains("nam a22", json);
                // Normalize composes e plus a combining acute into é, so the check passes whether
                // the JSON holds the composed or the decomposed form.
                Assert.Contains("Caf\u00E9.", json.Normalize());
            });
            // marc21_format 0, read at the program's start: the records are not MARC21.
            Directory.CreateDirectory(cglobal.mglobal.ConfigDataPath());
            File.WriteAllText(cglobal.mglobal.XMLPath(), "<appsettings><settings><marc21_format>0</marc21_format></settings></appsettings>");
            // Opened wraps the PrepareRun call and collects any message boxes in the empty list,
            // so the settings file written above is read without stopping the test.
            MainWindowTests.Opened(() => MainWindowTests.Call(MainWindowTests.ProgramType, null, "PrepareRun"), new System.Collections.Generic.List<string>());
            // The first run's output folder is removed so that the a.json read below can only come
            // from the second run.
            Directory.Delete(F("batch/processed_files"), true);
            f = new frmBatchProcessRecords();
            // The finally block puts IsMARC21Format back to true even when the assertion fails.
            // Tests in the same collection that run later depend on that global.
            try
            {
                Run(f, () =>
                {
                    C<TextBox>(f, "txt_BSource").Text = F("batch");
                    C<TextBox>(f, "txt_BFile").Text = ".mrc";
                    C<ComboBox>(f, "cmb_Functions").SelectedIndex = 4;
                    C<Button>(f, "cmdBProcess").PerformClick();
                    Assert.Contains("nam  22", File.ReadAllText(F("batch/processed_files/a.json")));
                });
            }
            finally { cglobal.IsMARC21Format = true; }
        }

        [Fact]
        public void TabExport_WritesTheCharactersOfAMarc8File()
        {
            File.WriteAllBytes(F("m8.mrc"), Marc8("Caf\xE2" + "e."));
            var f = Utilities("PTabbed");
            Run(f, () =>
            {
                C<TextBox>(f, "txtTSource").Text = F("m8.mrc");
                C<TextBox>(f, "txtTDest").Text = F("out.txt");
                C<Button>(f, "cmdTNext").PerformClick();
                C<ListBox>(f, "lst_args").Items.Add("245$a");
                C<Button>(f, "cmdTExport").PerformClick();
                // With 245$a as the only argument, the export writes exactly one line for the one
                // record. Normalize lets a decomposed é match.
                Assert.Equal("Caf\u00E9.", File.ReadAllLines(F("out.txt")).Single().Normalize());
            });
        }

        [Fact]
        public void Utf8ToMarc8_GreekAccentGoesBeforeItsLetter()
        {
            // MARC-8 Greek (ESC ( S): 0x22 is the combining acute, 'a' is alpha.
            string utf8 = Encoding.GetEncoding(28591).GetString(Encoding.UTF8.GetBytes("\u03AC"));
            // The Latin-1 string holds one character per UTF-8 byte, so Record writes the two
            // bytes of ά unchanged under the LdrUtf8 leader.
            File.WriteAllBytes(F("u.mrc"), Record(LdrUtf8, "001id1", "24510\x1F" + "a" + utf8));
            var f = new frmCharacterConversions();
            Run(f, () =>
            {
                C<TextBox>(f, "txtSource").Text = F("u.mrc");
                C<TextBox>(f, "txtDest").Text = F("m8.mrc");
                C<ComboBox>(f, "cmd_encoding").Text = "UTF8";
                C<ComboBox>(f, "cmbfinal").Text = "MARC8";
                C<Button>(f, "cmdOK").PerformClick();
                // Latin-1 decoding keeps each output byte as one character, so the escape
                // sequences and the 0x22 that comes before 'a' can be matched literally.
                Assert.Contains("\x1F" + "a\x1B(S\x22" + "a\x1B(B", Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(F("m8.mrc"))));
            });
            // Precomposed, as other callers of the factory may hand it.
            Assert.Equal("\x1B(S\x22" + "a\x1B(B", new meUTF2MARC.CharacterFactory().UTF2MARC8("\u03AC".ToCharArray()));
        }
    }
}
