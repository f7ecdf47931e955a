/*
 * Exercises the OCLC screens from end to end against a local WorldCatService process, with each
 * test getting a private settings folder. The constructor points XDG_CONFIG_HOME at a new temp
 * root before rebuilding cglobal's mglobal and cxmlini, starts both settings files empty, stores
 * the keys and codes, then launches the service and saves its address as service_host; Dispose
 * undoes all of this. Tests open a form, fill controls found by name and call its private click
 * handler by reflection, while WithMessages closes modal boxes and keeps their text. Results are
 * read from the newest frmResults window or from the output files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MarcEdit;
using Xunit;

namespace MarcEdit.Tests
{
    // The user's data folder is read through XDG_CONFIG_HOME, which these tests point at a folder
    // of their own, so the collection runs apart from the others.
    [CollectionDefinition("Oclc", DisableParallelization = true)]
    public class OclcCollection { }

    // The OCLC screens against the WorldCat stand-in (stubs/WorldCatService), which each test
    // starts on 127.0.0.1 and a free port with two records and a key/secret it checks signatures with.
    [Collection("Oclc")]
    public class OclcTests : IDisposable
    {
        const string MarcNs = "http://www.loc.gov/MARC21/slim";
        const string Key = "testkey";
        const string Secret = "testsecret";
        /// <summary>
        /// Per-instance root for the config folder, the service's data file and the test inputs.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "oclc_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can restore the variable for other collections.
        /// </summary>
        readonly string oldXdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        Process server;
        int port;

        public OclcTests()
        {
            // Created before the globals are rebuilt, because the settings files written below
            // belong to the config folder under this root.
            string configs = Path.Combine(root, "marcedit7", "configs");
            Directory.CreateDirectory(configs);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            // New instances, so paths and settings follow the new XDG_CONFIG_HOME instead of
            // instances an earlier test left in place.
            cglobal.mglobal = new mglobal();
            cglobal.cxmlini = new cxmlini();
            // Both settings files start empty, so no values carry over between tests.
            File.WriteAllText(cglobal.mglobal.XMLPath(), "<appsettings/>");
            File.WriteAllText(cglobal.mglobal.IntegrationConfigPath(), "<appsettings/>");
            // The key, secret and principal values are stored encrypted; the institution and
            // holdings codes are stored as plain text.
            Set("metadatakey", cglobal.mglobal.Encrypt(Key, "ENCRYPTION_KEY_PLACEHOLDER"));
            Set("secretkey", cglobal.mglobal.Encrypt(Secret, "ENCRYPTION_KEY_PLACEHOLDER"));
            Set("principalID", cglobal.mglobal.Encrypt("pid-1", "ENCRYPTION_KEY_PLACEHOLDER"));
            Set("principalIDNS", cglobal.mglobal.Encrypt("urn:test", "ENCRYPTION_KEY_PLACEHOLDER"));
            Set("instcode", "128807");
            Set("holdingscode", "MAIN");
            // Runs after the other settings exist, since it saves service_host beside them.
            StartServer();
        }

        public void Dispose()
        {
            // OpenForms is copied to a list first, because closing a form removes it from the
            // collection being enumerated.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Close();
            // WaitForExit makes sure the process has ended before its data file under root is
            // deleted.
            if (server != null && !server.HasExited) { server.Kill(); server.WaitForExit(); }
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldXdg);
            try { Directory.Delete(root, true); } catch { }
        }

        // Where Preferences save the OCLC keys and codes.
        static void Set(string node, string value) => cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", node, value);

        string F(string name) => Path.Combine(root, name);

        /// <summary>
        /// Builds one MARCXML record with a 001, a 050, a 245 and one 650 with second indicator 0
        /// for each subject.
        /// </summary>
        static string Rec(string ocn, string cn, string title, params string[] subjects) =>
            "<record xmlns=\"" + MarcNs + "\"><leader>00000nam a2200000 a 4500</leader><controlfield tag=\"001\">" + ocn + "</controlfield>" +
            "<datafield tag=\"050\" ind1=\"0\" ind2=\"0\"><subfield code=\"a\">" + cn + "</subfield></datafield>" +
            "<datafield tag=\"245\" ind1=\"1\" ind2=\"0\"><subfield code=\"a\">" + title + "</subfield></datafield>" +
            string.Concat(subjects.Select(s => "<datafield tag=\"650\" ind1=\" \" ind2=\"0\"><subfield code=\"a\">" + s + "</subfield></datafield>")) +
            "</record>";

        // Two records the stand-in starts with: OCLC numbers 111 and 222.
        void StartServer()
        {
            string data = F("worldcat.xml");
            // Record 111 gets an extra 650 with second indicator 7 and $2 fast, which the FAST
            // test looks for; 222 has only its Rome heading.
            File.WriteAllText(data, "<collection xmlns=\"" + MarcNs + "\">" +
                Rec("111", "QA76.73.C153", "Programming in C#", "Computer programming.", "C# (Computer program language)").Replace("</record>",
                    "<datafield tag=\"650\" ind1=\" \" ind2=\"7\"><subfield code=\"a\">Computer programming</subfield><subfield code=\"2\">fast</subfield></datafield></record>") +
                Rec("222", "DG209", "History of Rome", "Rome--History.") + "</collection>");
            // Binding port 0 lets the system pick a free port; the listener stops at once so the
            // child process can bind it.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string exe = typeof(WorldCatService.Program).Assembly.Location;
            // Runs the service assembly under mono, passing the port, data file, key and secret;
            // both streams are redirected so readiness and errors can be read.
            server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + data + "\" " + Key + " " + Secret)
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Blocks until the service writes its first line; null means it exited first, and its
            // stderr is shown instead.
            if (server.StandardOutput.ReadLine() == null)
                Assert.Fail("stand-in did not start: " + server.StandardError.ReadToEnd());
            // Every screen then reaches the local service through this setting.
            Set("service_host", "http://127.0.0.1:" + port);
        }

        /// <summary>
        /// Searches nested controls too; Single fails the test if the name is missing or repeated.
        /// </summary>
        static T C<T>(Control f, string name) where T : Control => (T)f.Controls.Find(name, true).Single();

        /// <summary>
        /// Invokes the named private instance handler with a null sender and empty EventArgs, as a
        /// button click would reach it.
        /// </summary>
        static void Click(Form f, string handler) =>
            f.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });

        // Closes message boxes a job raises while it runs, keeping their text.
        static string[] WithMessages(Action act)
        {
            var seen = new List<string>();
            // A Windows Forms timer ticks on the UI thread, including inside the modal loop a
            // message box runs, so it can close dialogs while act is blocked on them.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible).ToList())
                {
                    MainWindowTests.Listed(d);
                    // Forms with a msgbox_text field give that text; any other modal form gives
                    // its title.
                    FieldInfo text = d.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(text != null ? (string)text.GetValue(d) : d.Text);
                    d.Close();
                }
            };
            timer.Start();
            // Disposing the timer in finally stops it, so it cannot close dialogs belonging to a
            // later step.
            try { act(); }
            finally { timer.Dispose(); }
            return seen.ToArray();
        }

        // Runs the holdings screen on a list of numbers; the messages raised, and the log when shown.
        string[] Holdings(bool add)
        {
            var f = new frmOCLCUpdateHoldings();
            f.Show();
            // The screen reads its numbers from this file, which each test writes first.
            C<TextBox>(f, "txt_Records").Text = F("numbers.txt");
            C<RadioButton>(f, add ? "rdAddHolding" : "rdDeleteHoldings").Checked = true;
            // Only the result windows this run opens; an earlier test class may have left others.
            var before = Application.OpenForms.OfType<frmResults>().ToList();
            // The message-box texts come first, then the log of each new results window.
            string[] msgs = WithMessages(() => Click(f, "cmdProcess_Click"));
            return msgs.Concat(Application.OpenForms.OfType<frmResults>().Where(r => !before.Contains(r)).Select(r => r.rEdit.Text)).ToArray();
        }

        [Fact]
        public void HoldingsAreAddedThenDeleted()
        {
            // Numbers with the ocm prefix and bare ones are both accepted.
            File.WriteAllText(F("numbers.txt"), "ocm111\n222\n");
            Assert.Equal(new[] { "Holdings data has been processed." }, Holdings(true));
            // Adding again must be logged as already set, in the results log that comes last.
            Assert.Contains("Holding already set", Holdings(true).Last());
            foreach (frmResults r in Application.OpenForms.OfType<frmResults>().ToList())
                r.Close();
            // Deletion mirrors adding: the first run succeeds and the second finds no holding.
            Assert.Equal(new[] { "Holdings data has been processed." }, Holdings(false));
            Assert.Contains("Holding not set", Holdings(false).Last());
        }

        [Fact]
        public void RecordsWithoutOclcNumbersAreReported()
        {
            File.WriteAllText(F("numbers.txt"), "=LDR  00000nam a2200000 a 4500\n=245  10$aNo number\n\n");
            // A record without a 001 yields only this message and no results window.
            Assert.Equal(new[] { "No OCLC numbers were found in the records." }, Holdings(true));
        }

        [Fact]
        public void UnknownNumberIsLoggedAsFailure()
        {
            File.WriteAllText(F("numbers.txt"), "999\n");
            var f = new frmOCLCUpdateHoldings();
            f.Show();
            C<TextBox>(f, "txt_Records").Text = F("numbers.txt");
            WithMessages(() => Click(f, "cmdProcess_Click"));
            // Takes the last results window opened, which is this run's.
            string log = Application.OpenForms.OfType<frmResults>().Last().rEdit.Text;
            Assert.Contains("404", log);
            // The log keeps the service's status code alongside the missing number.
            Assert.Contains("Record not found: 999", log);
        }

        [Fact]
        public void UploadedRecordGetsAnOclcNumberThatReadsBack()
        {
            File.WriteAllText(F("new.mrk"), "=LDR  00000nam a2200000 a 4500\n=245  10$aA new book on cataloguing\n\n");
            var f = new frmOCLCUpload2WorldCat();
            f.Show();
            C<TextBox>(f, "txt_Records").Text = F("new.mrk");
            WithMessages(() => Click(f, "cmdProcess_Click"));
            string report = Application.OpenForms.OfType<frmResults>().Last().rEdit.Text;
            Assert.Contains("Create: OK", report);
            // Pulls the digits of the 001 the service assigned out of the report.
            string ocn = System.Text.RegularExpressions.Regex.Match(report, "tag=\"001\">(\\d+)<").Groups[1].Value;
            Assert.NotEqual("", ocn);

            // Reads the record back through the API class directly, with the same credentials and
            // principal the settings hold.
            var api = new oclc_api.oclc_api_metadata(Key, Secret, "pid-1", "urn:test") { WorldCat_Service_URI = "https://worldcat.org/bib/data" };
            string raw;
            // On failure, LastResponseCode becomes the assertion message.
            Assert.True(api.WorldCatGetRecord("LibraryOfCongress", "128807", "MAIN", ocn, out raw), api.LastResponseCode);
            Assert.Contains("A new book on cataloguing", raw);
        }

        [Fact]
        public void WrongSecretIsRefused()
        {
            // Only the secret differs, so the service's signature check must refuse the request
            // with 401.
            var api = new oclc_api.oclc_api_metadata(Key, "wrong", "pid-1", "urn:test") { WorldCat_Service_URI = "https://worldcat.org/bib/data" };
            string raw;
            Assert.False(api.WorldCatGetRecord("LibraryOfCongress", "128807", "MAIN", "111", out raw));
            Assert.StartsWith("401", api.LastResponseCode);
        }

        [Fact]
        public void SubjectHeadingsFromWorldCatAreAdded()
        {
            // IsValidate is set to 1 before the form opens; every other setting comes from the
            // constructor.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "IsValidate", "1");
            File.WriteAllText(F("in.mrk"), "=LDR  00000nam a2200000 a 4500\n=050  00$aQA76.73.C153\n=245  10$aProgramming in C#\n=700  1\\$aSmith, Jane.\n\n");
            var f = new frmGenerateLCSH();
            f.Show();
            C<TextBox>(f, "txt_Source").Text = F("in.mrk");
            C<TextBox>(f, "txtDest").Text = F("out.mrk");
            WithMessages(() => Click(f, "button1_Click"));
            string lines = File.ReadAllText(F("out.mrk"));
            // Headings come from record 111, whose call number the input shares; the Rome heading
            // of 222 must not appear.
            Assert.Contains("=650  \\0$aComputer programming.", lines);
            // New 650s are placed in tag order, ahead of the 700.
            Assert.True(lines.IndexOf("=650") < lines.IndexOf("=700"));
            Assert.DoesNotContain("Rome", lines);
        }
        [Fact]
        public void SubjectHeadingsFromZ3950AreAddedAndNoneWhereNothingIsFound()
        {
            // yaz-ztest answers call number "3" with its first three records, the third carrying
            // three 650s, and "0" with none.
            File.WriteAllText(F("in.mrk"), "=LDR  00000nam a2200000 a 4500\n=050  00$a3\n=245  10$aProgramming\n\n" +
                "=LDR  00000nam a2200000 a 4500\n=050  00$a0\n=245  10$aNothing\n\n");
            var f = new frmGenerateLCSH();
            // The Z39.50 host, port and database are saved inside the using block, so the server
            // is still running while the form reads them and runs the job.
            using (var z = new YazZtestServer())
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "lc_z3950_host", z.Host);
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "lc_z3950_port", z.Port.ToString());
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "lc_z3950_database", "Default");
                f.Show();
                C<TextBox>(f, "txt_Source").Text = F("in.mrk");
                C<TextBox>(f, "txtDest").Text = F("out.mrk");
                WithMessages(() => Click(f, "button1_Click"));
            }
            // Splitting on =LDR leaves one chunk per record, in input order.
            string[] recs = File.ReadAllText(F("out.mrk")).Split(new[] { "=LDR" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Contains("=650  \\0$aRadioisotope scanning$xData processing$xCongresses.", recs[0]);
            Assert.Contains("=650  \\0$aScintillation cameras$xCongresses.", recs[0]);
            Assert.DoesNotContain("=650", recs[1]);
            // Three 650s are added in all, every one in the first record.
            Assert.EndsWith("A total of 3 subject have been inserted.", C<Label>(f, "lbStatus").Text);
        }

        [Fact]
        public void SearchedRecordIsAddedToTheEditor()
        {
            var ed = new meEditor();
            // FrmG ties the search form to the editor that downloaded records are added to.
            var f = new frmOCLCSearchWorldCat { FrmG = ed };
            f.Show();
            C<TextBox>(f, "txtSearch").Text = "rome history";
            Click(f, "cmdSearch_Click");
            ListView list = C<ListView>(f, "lstResults");
            // Only record 222 matches the search words.
            Assert.Equal(new[] { "222" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            list.Items[0].Checked = true;
            Click(f, "cmdDownload_Click");
            Assert.Contains("=245  10$aHistory of Rome", ed.MarcEditor.Text);
        }

        [Fact]
        public void BulkDownloadSavesTheRecordsAndListsMisses()
        {
            var f = new frmOCLCBulkDownload();
            f.Show();
            // This screen takes the numbers themselves, not a file path; 999 is not held by the
            // service.
            C<TextBox>(f, "txt_Records").Text = "ocm111\n999\n222";
            C<TextBox>(f, "txtDest").Text = F("out.mrk");
            Click(f, "cmdProcess_Click");
            string text = File.ReadAllText(F("out.mrk"));
            Assert.Contains("$aProgramming in C#", text);
            Assert.Contains("$aHistory of Rome", text);
            // Misses are listed as the number, a tab, then the status.
            Assert.Contains("999\t404", Application.OpenForms.OfType<frmResults>().Last().rEdit.Text);
        }
        [Fact]
        public void ValidationListsEachRecordsErrors()
        {
            // The first record is complete; the second has a four-character 008 and no 040.
            File.WriteAllText(F("v.mrk"), "=LDR  00000nam a2200000 a 4500\n=008  200101s2020    xxu           000 0 eng d\n=040  \\\\$aXX$cXX\n=245  10$aGood\n\n" +
                "=LDR  00000nam a2200000 a 4500\n=008  2001\n=245  10$aBad\n\n");
            var f = new frmOCLCValidate();
            f.Show();
            C<TextBox>(f, "txt_Records").Text = F("v.mrk");
            Click(f, "cmdProcess_Click");
            string log = Application.OpenForms.OfType<frmResults>().Last().rEdit.Text;
            Assert.Contains("Record 1: Valid", log);
            Assert.Contains("Record 2: Invalid", log);
            Assert.Contains("008: must be 40 characters, found 4", log);
            Assert.Contains("040: missing", log);
        }
        [Fact]
        public void ClassifyAddsTheSuggestedCallNumberToTheRecord()
        {
            var ed = new meEditor();
            ed.MarcEditor.Text = "=LDR  00000nam a2200000 a 4500\n=245  10$aProgramming in C# /\n\n";
            var f = new frmClassify(ed);
            f.Show();
            // The form fills the title from the editor's 245, without the trailing slash.
            Assert.Equal("Programming in C#", C<TextBox>(f, "txtTitle").Text);
            Click(f, "cmdLookup_Click");
            Click(f, "cmdInsert_Click");
            // The 050 with second indicator 4 goes in ahead of the 245, keeping tag order, and
            // nothing else in the record changes.
            Assert.Equal("=LDR  00000nam a2200000 a 4500\n=050  \\4$aQA76.73.C153\n=245  10$aProgramming in C# /\n\n", ed.MarcEditor.Text);
        }
        [Fact]
        public void FastHeadingsOfTheWorldCatRecordAreAdded()
        {
            File.WriteAllText(F("in.mrk"), "=LDR  00000nam a2200000 a 4500\n=001  ocm111\n=245  10$aProgramming\n=700  1\\$aSmith, Jane.\n\n" +
                "=LDR  00000nam a2200000 a 4500\n=245  10$aHistory of Rome\n\n");
            var f = new frm_FASTHeadings();
            f.Show();
            C<TextBox>(f, "txt_Source").Text = F("in.mrk");
            C<TextBox>(f, "txtDest").Text = F("out.mrk");
            Click(f, "cmdProcess_Click");
            // Line endings are normalised first, so records split on blank lines whether the file
            // uses CRLF or LF.
            string[] recs = File.ReadAllText(F("out.mrk")).Replace("\r\n", "\n").Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries);
            // The FAST 650 of record 111, matched through 001 ocm111, lands between the 245 and
            // the 700; the second record has no 001 and gets nothing.
            Assert.Contains("=245  10$aProgramming\n=650  \\7$aComputer programming$2fast\n=700", recs[0]);
            Assert.DoesNotContain("=650", recs[1]);
        }
    }
}
