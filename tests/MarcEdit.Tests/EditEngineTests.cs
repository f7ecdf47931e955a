/*
 * Calls the meedit60 edit engine directly on small mnemonic files and checks the text it writes.
 * The engine methods used here take a source path and return or fill an output path. Make and Read
 * add every such path to a list that Dispose deletes, and Ids reduces each result to its 001
 * values so record order can be compared. A loopback HTTP server plays both the label lookup
 * service and the VIAF AutoSuggest service for the link-building test. No network access leaves
 * the machine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace MarcEdit.Tests
{
    /// <summary>The edit engine (meedit60) on small mnemonic files made here.</summary>
    public class EditEngineTests : IDisposable
    {
        /// <summary>
        /// Every temp path made or read by a test is collected here so that Dispose can delete it.
        /// The same path may be added twice.
        /// </summary>
        private readonly List<string> files = new List<string>();
        /// <summary>
        /// One engine instance per test object; handlers added to its UpdateStatus event live as
        /// long as that instance does.
        /// </summary>
        private readonly meedit60.meedit60 edit = new meedit60.meedit60();

        // Three records; the first and the third share an ISBN (with different qualifiers).
        private const string ThreeRecords =
            "=LDR  00000nam  2200000 a 4500\n=001  100\n=005  20200101\n=245  14$aThe apple tree /$cSmith.\n=100  1\\$aSmith, John.\n=020  \\\\$a0306406152 (pbk.)\n=090  \\\\$aQA76.9\n\n" +
            "=LDR  00000nam  2200000 a 4500\n=001  20\n=005  20190101\n=245  10$aApples$bred and green\n=100  1\\$aAdams, Ann.\n=090  \\\\$aQA9\n\n" +
            "=LDR  00000nam  2200000 a 4500\n=001  3\n=005  20210101\n=245  10$aMango days\n=020  \\\\$a0306406152\n=090  \\\\$aQA10\n\n";

        public void Dispose()
        {
            // A file that is still locked is left behind rather than failing the test run.
            foreach (string f in files) try { File.Delete(f); } catch (IOException) { }
        }

        private string Make(string text)
        {
            string path = Path.GetTempFileName();
            // The encoder is built without a BOM, so the engine reads the first line as =LDR
            // rather than as a byte-order mark followed by =LDR.
            File.WriteAllText(path, text, new UTF8Encoding(false));
            files.Add(path);
            return path;
        }

        private string Read(string path)
        {
            files.Add(path);
            // CRLF is folded to LF so the expected strings can be written with \n alone, whatever
            // line ending the engine writes.
            return File.ReadAllText(path).Replace("\r\n", "\n");
        }

        private static string[] Ids(string text)
        {
            // Substring(6) drops "=001  " (tag plus two spaces), so "=001  100" gives "100".
            return text.Split('\n').Where(l => l.StartsWith("=001")).Select(l => l.Substring(6)).ToArray();
        }

        [Fact]
        public void DedupByIsbnKeepsFirstOrLast()
        {
            string src = Make(ThreeRecords);
            string dups = Make("");
            int total = 0, events = 0;
            edit.UpdateStatus += (s, e) => events++;
            // The first and third records share ISBN 0306406152 even though only the first carries
            // "(pbk.)". Keeping the first leaves 100 and 20, and sends 3 to the duplicates file.
            // Both total and the event count are 3 for the three records read.
            string kept = Read(edit.DedupRecords(src, dups, "020", "", meedit60.meedit60.DedupOptions.Duplicate, ref total, false, 0));
            Assert.Equal(new[] { "100", "20" }, Ids(kept));
            Assert.Equal(new[] { "3" }, Ids(Read(dups)));
            Assert.Equal(3, total);
            Assert.Equal(3, events);

            // Keep last as the dedup window does it: reverse, keep first, reverse back.
            string reversed = edit.ReverseOrder(ref src, true);
            files.Add(reversed);
            // Reversing gives 3, 20, 100, and deduping keeps the first ISBN seen, which is 3.
            // Reversing again below yields 20, 3, so the later of the two duplicates survives.
            string lastKept = edit.DedupRecords(reversed, "", "020", "", meedit60.meedit60.DedupOptions.Duplicate, ref total, false, 0);
            files.Add(lastKept);
            Assert.Equal(new[] { "20", "3" }, Ids(Read(edit.ReverseOrder(ref lastKept, true))));

            // Keep the latest 005; Unique keeps only records without a duplicate.
            Assert.Equal(new[] { "3", "20" }, Ids(Read(edit.DedupRecords(src, "", "020", "=005", meedit60.meedit60.DedupOptions.Duplicate, ref total, false, 0))));
            Assert.Equal(new[] { "20" }, Ids(Read(edit.DedupRecords(src, "", "020", "", meedit60.meedit60.DedupOptions.Unique, ref total, false, 0))));
        }

        [Fact]
        public void FuzzyDedupJoinsCloseTitles()
        {
            string src = Make("=LDR  x\n=001  1\n=245  10$aThe history of Rome\n\n=LDR  x\n=001  2\n=245  10$aThe histroy of Rome\n\n");
            int total = 0;
            // "history" and "histroy" differ, so an exact 245 match keeps both records. The fuzzy
            // pass at a threshold of 85 treats them as one and keeps record 1.
            Assert.Equal(2, Ids(Read(edit.DedupRecords(src, "", "245", "", meedit60.meedit60.DedupOptions.Duplicate, ref total, false, 0))).Length);
            Assert.Equal(new[] { "1" }, Ids(Read(edit.DedupRecords(src, "", "245", "", meedit60.meedit60.DedupOptions.Duplicate, ref total, true, 85))));
        }

        [Fact]
        public void FieldSortsKeepLeaderAndExclusions()
        {
            string src = Make("=LDR  x\n=650  \\0$aB\n=035  \\\\$a2\n=245  10$aT$6880-01\n=001  9\n=880  10$6245-01$aT2\n=500  \\\\$aN\n\n");
            // Fields are ordered by tag with the leader kept first, so 001 moves ahead of 035 and
            // 880 lands at the end.
            Assert.Equal("=LDR  x\n=001  9\n=035  \\\\$a2\n=245  10$aT$6880-01\n=500  \\\\$aN\n=650  \\0$aB\n=880  10$6245-01$aT2\n\n",
                Read(edit.SortFields(ref src, true, false, false)));
            // With the two further flags set, 880 follows the 245 it links to through $6 (880-01 /
            // 245-01) instead of sorting by its own tag.
            Assert.Equal("=LDR  x\n=001  9\n=035  \\\\$a2\n=245  10$aT$6880-01\n=880  10$6245-01$aT2\n=500  \\\\$aN\n=650  \\0$aB\n\n",
                Read(edit.SortFields(ref src, true, true, true)));
            // Only the 0xx fields change places, within the slots they held: 001 takes the first
            // 0xx slot (where 035 was) and 035 takes 001's. 650, 245, 880 and 500 keep their
            // positions.
            Assert.Equal("=LDR  x\n=650  \\0$aB\n=001  9\n=245  10$aT$6880-01\n=035  \\\\$a2\n=880  10$6245-01$aT2\n=500  \\\\$aN\n\n",
                Read(edit.Sort0xxFields(ref src)));
            // The entry "650 Subject" still holds 650 in place, so the tag is read from the start
            // of each entry. Both 650 and 880 stay where they were, while 001, 035, 245 and 500
            // are sorted into the remaining slots.
            string[] exclude = { "650 Subject", "880" };
            Assert.Equal("=LDR  x\n=650  \\0$aB\n=001  9\n=035  \\\\$a2\n=245  10$aT$6880-01\n=880  10$6245-01$aT2\n=500  \\\\$aN\n\n",
                Read(edit.SortCustomFields(ref src, ref exclude)));
        }

        [Fact]
        public void RecordSorts()
        {
            string src = Make(ThreeRecords);
            // "The apple tree" files under "apple tree" (nonfiling 4), before "Apples".
            Assert.Equal(new[] { "100", "20", "3" }, Ids(Read(edit.SortByTitle(ref src, "245$a", true))));
            // With nonfiling off, the titles sort as written: Apples, Mango days, The apple tree.
            Assert.Equal(new[] { "20", "3", "100" }, Ids(Read(edit.SortByTitle(ref src, "245$a", false))));
            // Mango days has no author and files under its title, between Adams and Smith.
            Assert.Equal(new[] { "20", "3", "100" }, Ids(Read(edit.SortByAuthor(ref src, "1xx$a", "245$a"))));
            // Call numbers sort by number, not as text: QA9, then QA10, then QA76.9.
            Assert.Equal(new[] { "20", "3", "100" }, Ids(Read(edit.SortByCall(ref src, "090$a"))));
            // The 001 values sort numerically (3, 20, 100). As strings the order would be 100, 20,
            // 3.
            Assert.Equal(new[] { "3", "20", "100" }, Ids(Read(edit.SortByControlNumber(ref src, "001"))));
        }

        [Fact]
        public void MergeBy001AddsChosenFields()
        {
            string src = Make(ThreeRecords);
            string merge = Make("=LDR  x\n=001  20\n=500  \\\\$aNote for 20.\n=650  \\0$aFruit.\n\n=LDR  x\n=001  77\n=500  \\\\$aNo match.\n\n");
            string save = Make("");
            edit.MergeOptions = new meedit60.meedit60.Merge_Options { f001 = true, f019_a = true };
            // With f001 set, records match on 001, and "500," limits the added fields to 500. Only
            // 001 20 matches, so the return is 1: its 500 is appended after 090, the 650 is
            // dropped and record 77 adds nothing.
            int merged = edit.Merge_MARC21_Records(src, save, merge, "=marc21", 0, "500,", false, null, .7, false);
            Assert.Equal(1, merged);
            string result = File.ReadAllText(save).Replace("\r\n", "\n");
            Assert.Contains("=090  \\\\$aQA9\n=500  \\\\$aNote for 20.\n\n", result);
            Assert.DoesNotContain("Fruit", result);
            Assert.DoesNotContain("No match", result);
            // A merge file that does not exist makes the method return -1 rather than throw.
            Assert.Equal(-1, edit.Merge_MARC21_Records(src, save, merge + ".missing", "=marc21", 0, "", false, null, .7, false));
        }

        [Fact]
        public void MergeByTitleScoresMatchPoints()
        {
            string src = Make("=LDR  x\n=001  a1\n=100  1\\$aAdams, Ann.\n=245  10$aApples\n\n=LDR  x\n=001  a2\n=100  1\\$aBrown, Bob.\n=245  10$aApples\n\n");
            string merge = Make("=LDR  x\n=001  m1\n=100  1\\$aAdams, Ann.\n=245  10$aApples /\n=500  \\\\$aMerged.\n\n");
            string save = Make("");
            edit.MergeOptions = new meedit60.meedit60.Merge_Options { f245_a = true, f1xx = true };
            // The merge record matches a1 on both 245$a ("Apples /" against "Apples") and 1xx, but
            // a2 only on the title. So one merge happens, and it adds the incoming 245 and 500 to
            // a1.
            Assert.Equal(1, edit.Merge_MARC21_Records(src, save, merge, "=marc21", 1, "", true, null, .7, false));
            string result = File.ReadAllText(save).Replace("\r\n", "\n");
            Assert.Contains("=001  a1\n=100  1\\$aAdams, Ann.\n=245  10$aApples\n=245  10$aApples /\n=500  \\\\$aMerged.\n", result);
            // Counting the split pieces minus one gives the number of "Merged" notes, which must
            // be exactly one.
            Assert.Equal(1, result.Split(new[] { "Merged" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void CleanersIsbdSmartEmptyAndBlankLines()
        {
            bool changed = false;
            int count = 0;
            var rules = new Hashtable();
            // The rule applies only to 245 $a and $b. It strips a trailing /, : or ; together with
            // the spaces around it.
            rules["245$ab"] = new List<meedit60.meedit60.ISBD_Options>
            {
                new meedit60.meedit60.ISBD_Options { IsRegEx = true, spattern = @"\s*[/:;]\s*$", sreplacement = "" }
            };
            string isbd = Make("=LDR  x\n=245  10$aTitle :$bsub /$cSmith.\n=500  \\\\$aKeep /\n\n");
            // "Title :" and "sub /" lose their marks, giving a count of 2. $c and the 500 keep
            // theirs because they are outside the rule.
            Assert.Equal("=LDR  x\n=245  10$aTitle$bsub$cSmith.\n=500  \\\\$aKeep /\n\n", Read(edit.CleanISBDCharaters(isbd, rules, ref changed, ref count, true)));
            Assert.True(changed);
            Assert.Equal(2, count);

            // A plain key is replaced literally, while a key prefixed #regex_ is used as a
            // pattern. U+201D has no entry, so the closing quote stays.
            var smart = new Hashtable { { "\u201C", "\"" }, { "#regex_\u2019", "'" } };
            string quotes = Make("=LDR  x\n=245  10$a\u201CIt\u2019s\u201D\n\n");
            Assert.Equal("=LDR  x\n=245  10$a\"It's\u201D\n\n", Read(edit.CleanSmartCharaters(quotes, smart, ref changed, ref count)));
            Assert.Equal(2, count);

            string empty = Make("=LDR  x\n=001  \n=245  10$a$bSub\n=500  \\\\$a \n=650  \\0\n\n");
            // The empty 001, the empty $a, the 500 holding only a space and the 650 with no
            // subfields all go. The engine reports five removals for this input.
            Assert.Equal("=LDR  x\n=245  10$bSub\n\n", Read(edit.RemoveEmptyField_Subfield(ref empty, ref count)));
            Assert.Equal(5, count);

            string blank = Make("\n=LDR  x\n=001  1\n\n=245  10$aSplit\n\n\n=LDR  y\n=001  2\n");
            // The leading blank line, the blank line inside the first record and one of the two
            // blank lines between records are removed. One blank line is kept as the record
            // separator.
            Assert.Equal("=LDR  x\n=001  1\n=245  10$aSplit\n\n=LDR  y\n=001  2\n", Read(edit.RemoveBlankLines(ref blank, ref count)));
            Assert.Equal(3, count);
        }

        [Fact]
        public void IsbnAndIssnCheckDigits()
        {
            // 0306406152: 0·10+3·9+0·8+6·7+4·6+0·5+6·4+1·3+5·2 = 130, 130 mod 11 = 9, 11−9 = 2,
            // which matches the last digit. Hyphens are ignored.
            Assert.True(edit.TryValidateISBN("0-306-40615-2"));
            // ISBN-13 uses weights 1,3,1,3,… over the first twelve digits: the sum is 93, 93 mod
            // 10 = 3, and 10−3 = 7.
            Assert.True(edit.TryValidateISBN("9780306406157"));
            Assert.False(edit.TryValidateISBN("0306406153"));
            Assert.False(edit.TryValidateISBN("9780306406158"));
            // ISSN 0378-595: 0·8+3·7+7·6+8·5+5·4+9·3+5·2 = 160, 160 mod 11 = 6, 11−6 = 5. The 4 in
            // the next line therefore fails.
            Assert.True(edit.TryValidateISSN("0378-5955"));
            Assert.False(edit.TryValidateISSN("0378-5954"));
        }

        [Fact]
        public void FieldFixers()
        {
            string lc = Make("=LDR  x\n=010  \\\\$a85-2 $z2001-12345/AC\n\n");
            // "85-2 " becomes year 85 with serial 2 padded to six digits (85000002).
            // "2001-12345/AC" loses its suffix and gives 2001 plus 012345.
            Assert.Equal("=LDR  x\n=010  \\\\$a85000002$z2001012345\n\n", Read(edit.NormalizeLC(ref lc)));

            string lif = Make("=LDR  00000 am  0000000   0000^\n=245  10$aTitle^\n\n");
            // The leader is rebuilt into the form shown, and the trailing ^ is stripped from the
            // leader and from each field.
            Assert.Equal("=LDR  00000nam  2200000   4500\n=245  10$aTitle\n\n", Read(edit.NormalizeMicrolif(ref lif)));

            bool changed = false;
            string braces = Make("=LDR  x\n=245  10$a{dollar}5 {sic}} and {note\n\n");
            // Known mnemonics such as {dollar} and complete {…} groups stay. A stray } becomes
            // {rcub} and an unclosed { becomes {lcub}.
            Assert.Equal("=LDR  x\n=245  10$a{dollar}5 {sic}{rcub} and {lcub}note\n\n", Read(edit.FixLeftRightParen(braces, ref changed)));
            Assert.True(changed);

            int errorLine = 0;
            string html = Make("=LDR  x\n=245  10$aCaf&#233; &amp; b&#xE9;b&eacute;\n=500  \\\\$a&bogus;\n\n");
            // Decimal, hex and named references and &amp; are decoded. &bogus; is left as it is,
            // and errorLine reports 3, the file line that holds it.
            Assert.Equal("=LDR  x\n=245  10$aCaf\u00E9 & b\u00E9b\u00E9\n=500  \\\\$a&bogus;\n\n", Read(edit.ReplaceNRCNotations(html, ref changed, ref errorLine)));
            Assert.Equal(3, errorLine);

            int n = 0;
            string ldr = "=LDR  00000nam  2200000   45e0";
            string noLdr = Make("=001  1\n\n=LDR  y\n=001  2\n\n");
            // Only the record without an LDR gets the given leader put in front of it, so n is 1.
            Assert.Equal("=LDR  00000nam  2200000   45e0\n=001  1\n\n=LDR  y\n=001  2\n\n", Read(edit.LDR_AddField(ref noLdr, ref ldr, ref n)));
            Assert.Equal(1, n);

            string coords = Make("=LDR  x\n=034  1\\$aa$dW0963000$eE0793000$fN0300000$gS0150000\n\n=LDR  y\n=001  2\n\n");
            // W 096°30′00″ gives −96.5, E gives +, N 30°00′00″ gives +30 and S 15° gives −15. With
            // the flag true, each value is padded and given six decimals with an explicit sign.
            // The second record has no 034, so n is 1.
            Assert.Equal("=LDR  x\n=034  1\\$aa$d-096.500000$e+079.500000$f+30.000000$g-15.000000\n\n=LDR  y\n=001  2\n\n",
                Read(edit.ConvertToDecimalDegrees(coords, "034:d:e:f:g", ref n, true)));
            Assert.Equal(1, n);
            // With the flag false, the same values are written unpadded and without a plus sign.
            Assert.Contains("$d-96.5$e79.5", Read(edit.ConvertToDecimalDegrees(coords, "034:d:e:f:g", ref n, false)));
        }

        [Fact]
        public void ClusterReplaceAndExtractByRecordNumber()
        {
            string src = Make(ThreeRecords);
            // The changes are keyed by 0-based record position; each inner map pairs a found
            // string with its replacement within the listed tags.
            var changes = new Dictionary<int, Dictionary<string, string>>
            {
                { 0, new Dictionary<string, string> { { "$aSMITH, JOHN.", "$aSmith, John,$d1900-" } } },
                { 1, new Dictionary<string, string> { { "Adams", "Addams" } } }
            };
            int n = 0;
            // With the flag true, "$aSMITH, JOHN." matches "$aSmith, John." regardless of case.
            // Record 0 and record 1 each change once, so n is 2.
            string result = Read(edit.ClusterReplace(src, new[] { "100", "700" }, changes, true, ref n));
            Assert.Equal(2, n);
            Assert.Contains("=100  1\\$aSmith, John,$d1900-\n", result);
            Assert.Contains("=100  1\\$aAddams, Ann.\n", result);

            string dest = Make("");
            // "0,2" names 0-based record positions, so the first and third records (100 and 3) are
            // written and n is 2.
            edit.ClusterExtract(src, dest, new List<string> { "0,2" }, ref n);
            Assert.Equal(2, n);
            Assert.Equal(new[] { "100", "3" }, Ids(File.ReadAllText(dest).Replace("\r\n", "\n")));
        }

        /// <summary>A label service ("collection/heading" keys) and a VIAF AutoSuggest on 127.0.0.1 answering from the data given.</summary>
        private sealed class LookupServer : IDisposable
        {
            /// <summary>
            /// The listener serves a single prefix on a loopback port and is stopped by Dispose,
            /// which also ends the worker thread below.
            /// </summary>
            private readonly HttpListener listener = new HttpListener();
            public readonly string Base;
            public readonly List<string> Requests = new List<string>();

            /// <summary>
            /// labels maps "collection/heading" to the URI returned for it. viafJson is sent as the
            /// body of any request ending in /AutoSuggest.
            /// </summary>
            public LookupServer(Dictionary<string, string> labels, string viafJson)
            {
                // Binding port 0 lets the OS choose a free port. The probe is stopped at once so
                // that HttpListener can take that port.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Base = "http://127.0.0.1:" + port + "/";
                listener.Prefixes.Add(Base);
                listener.Start();
                new Thread(() =>
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext ctx;
                        // Stop and Close make GetContext throw, and the worker thread returns
                        // instead of looping.
                        try { ctx = listener.GetContext(); } catch (HttpListenerException) { return; } catch (InvalidOperationException) { return; }
                        string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
                        lock (Requests) Requests.Add(path + ctx.Request.Url.Query);
                        byte[] body = new byte[0];
                        // "/names/label/Smith, John" becomes "names/Smith, John", which is the
                        // form of the dictionary keys.
                        string label = path.Contains("/label/") ? path.Substring(1).Replace("/label/", "/") : null;
                        if (label != null && labels.ContainsKey(label))
                        {
                            // A known heading is answered with a 302 that carries the URI in both
                            // X-Uri and Location. The body stays empty.
                            ctx.Response.StatusCode = 302;
                            ctx.Response.AddHeader("X-Uri", labels[label]);
                            ctx.Response.AddHeader("Location", labels[label]);
                        }
                        else if (path.EndsWith("/AutoSuggest"))
                        {
                            ctx.Response.ContentType = "application/json";
                            body = Encoding.UTF8.GetBytes(viafJson);
                        }
                        else ctx.Response.StatusCode = 404;
                        // The length is set before writing, so the 302 and 404 replies close with
                        // an empty body.
                        ctx.Response.ContentLength64 = body.Length;
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                }) { IsBackground = true }.Start();
            }

            public void Dispose()
            {
                listener.Stop();
                listener.Close();
            }
        }

        [Fact]
        public void BuildLinksAddsUrisFromTheRulesServices()
        {
            var labels = new Dictionary<string, string>
            {
                { "names/Smith, John", "http://id.example/names/n1" },
                { "subjects/Cats--Behavior", "http://id.example/subjects/sh2" }
            };
            // The VIAF answer lists id 42 with lc n1, which matches the LC name URI above. That
            // pairing lets VIAFINDEX "LC" attach the VIAF link.
            using (var server = new LookupServer(labels, "{\"result\":[{\"term\":\"Smith, John.\",\"viafid\":\"42\",\"lc\":\"n1\"}]}"))
            {
                string rules = Make("<marcedit_linked_data_profile><collections>" +
                    "<collection><name>lcnaf</name><uri>" + server.Base + "names</uri><tags>100,700</tags></collection>" +
                    "<collection><name>lcsh</name><uri>" + server.Base + "subjects</uri><tags>650</tags><ind2>0</ind2></collection>" +
                    "</collections><viaf>" + server.Base + "viaf</viaf></marcedit_linked_data_profile>");
                string src = Make("=LDR  x\n=100  1\\$aSmith, John.$eauthor.\n=650  \\0$aCats$xBehavior.\n=650  \\7$aCats$xBehavior.$2local\n=700  1\\$aNobody, Known.\n\n");
                // LCID and VIAF turn on both lookups. RULESFILE points at the profile written
                // above, and the empty LIMITCOLLECTION applies every collection.
                var options = new Hashtable { { "LCID", true }, { "VIAF", true }, { "VIAFINDEX", "LC" }, { "RULESFILE", rules }, { "LIMITCOLLECTION", "" } };
                string status = "";
                edit.UpdateStatus += (s, e) => status = ((meedit60.meedit60)s).internal_update_message;
                string dest = Make("");

                Assert.Equal(dest, edit.BuildLinks(src, dest, options, true));
                // The 100 gains a $0 from the name service and a $1 built from the profile's viaf
                // base plus id 42. The 650 with second indicator 0 gains its subject URI, looked
                // up as "Cats--Behavior". The 650 with indicator 7 falls outside the lcsh rule,
                // and the 700 gets a 404, so both are unchanged.
                Assert.Equal("=LDR  x\n=100  1\\$aSmith, John.$eauthor.$0http://id.example/names/n1$1" + server.Base + "viaf/42\n" +
                    "=650  \\0$aCats$xBehavior.$0http://id.example/subjects/sh2\n=650  \\7$aCats$xBehavior.$2local\n=700  1\\$aNobody, Known.\n\n",
                    File.ReadAllText(dest).Replace("\r\n", "\n"));
                // The last status message raised during the run is expected to be "5".
                Assert.Equal("5", status);

                Assert.Contains("viafid", edit.HarvestfURL(server.Base + "viaf/AutoSuggest?query=x"));
                var tools = new meedit60.BibFrameTools();
                // PreLoadData loads the rules and options for the lcsh collection before the
                // Resolve1Term calls.
                tools.PreLoadData("", options, "lcsh");
                // NormalizeOpenTerm turns " Cats -- Behavior. " into the key the server knows. A
                // name is not found under lcsh and resolves to an empty string.
                Assert.Equal("http://id.example/subjects/sh2", tools.Resolve1Term(tools.NormalizeOpenTerm(" Cats -- Behavior. "), "", "lcsh"));
                Assert.Equal("", tools.Resolve1Term("Smith, John", "", "lcsh"));
            }
        }
    }
}
