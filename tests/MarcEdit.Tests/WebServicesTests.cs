/*
 * Drives the program's web-service screens from xUnit against helper server programs that each
 * test launches on a free loopback port. Each test instance gets its own temporary root folder and
 * points XDG_CONFIG_HOME at it before rebuilding the cglobal settings objects, so settings,
 * profiles and language files written by a test stay inside that root; Dispose closes leftover
 * windows, stops the server and restores the variable. Start launches a server and polls until it
 * accepts connections, C<T> finds a named control anywhere on a form, and WithMessages runs a
 * click while a UI timer closes the modal dialogs it raises and collects their text. Batch OAI
 * harvests are driven through reflection on clsOAIHarvest, and ISO 2709 input files are assembled
 * by hand with Iso2709.
 */
using System;
using System.Collections;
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
    [CollectionDefinition("WebServices", DisableParallelization = true)]
    public class WebServicesCollection { }

    // The web service screens against stand-in servers (stubs/) that each test starts on
    // 127.0.0.1 and a free port: OAI-PMH harvests, linked data links, SPARQL, BIBFRAME, TCP export.
    [Collection("WebServices")]
    public class WebServicesTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID-named folder per test instance, so parallel or leftover runs never share
        /// files.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "web_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saved before the constructor overwrites it, so Dispose can restore the caller's value,
        /// including null when it was unset.
        /// </summary>
        readonly string oldXdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        /// <summary>
        /// The last server process Start launched; Dispose kills it if it is still running.
        /// </summary>
        Process server;

        public WebServicesTests()
        {
            // The marcedit7/configs folder is created first, so the config files later tests write
            // there have a parent folder.
            Directory.CreateDirectory(Path.Combine(root, "marcedit7", "configs"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            // The variable is set before these objects are rebuilt, so settings and config paths
            // used by the tests fall under root rather than under the user's real folder.
            cglobal.mglobal = new mglobal();
            cglobal.cxmlini = new cxmlini();
        }

        public void Dispose()
        {
            // The result windows the screens open would otherwise stay open for later classes.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Close();
            if (server != null && !server.HasExited) { server.Kill(); server.WaitForExit(); }
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldXdg);
            // A failure to delete the root is ignored, so Dispose does not throw after the other
            // cleanup steps.
            try { Directory.Delete(root, true); } catch { }
        }

        string F(string name) => Path.Combine(root, name);

        /// <summary>
        /// Binding to port 0 makes the system pick an unused port; the listener is stopped at once
        /// so the helper server can bind that number.
        /// </summary>
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // Starts a stand-in program (an exe beside the tests) with its arguments, "{port}" among
        // them, and waits until it accepts connections on that port.
        int Start(Type standIn, params string[] args)
        {
            int port = FreePort();
            // CodeBase is a file URI; LocalPath turns it into the executable's path on disk for
            // mono.
            string exe = new Uri(standIn.Assembly.CodeBase).LocalPath;
            // Every argument is wrapped in double quotes and has each "{port}" replaced, so for
            // example "{port}" becomes "40123" if port 40123 was picked; quoting keeps folder
            // names with spaces as a single argument.
            server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a.Replace("{port}", port.ToString()) + "\"")))
            { UseShellExecute = false });
            // Polls up to 100 times with 100 ms sleeps, about ten seconds, until a TCP connection
            // succeeds; only SocketException is retried.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return port; }
                catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
            throw new InvalidOperationException(standIn.Assembly.GetName().Name + " did not start");
        }

        /// <summary>
        /// Searches nested containers too; Single throws if no control, or more than one, has the
        /// name, so a renamed control fails the test loudly.
        /// </summary>
        static T C<T>(Control f, string name) where T : Control => (T)f.Controls.Find(name, true).Single();

        // Closes message boxes a job raises while it runs, keeping their text.
        static string[] WithMessages(Action act)
        {
            var seen = new System.Collections.Generic.List<string>();
            // A Windows Forms timer ticks on the UI thread; a modal dialog runs its own message
            // loop, so ticks still arrive while act is blocked showing it.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Only visible modal forms are taken, and the list is copied because Close changes
                // OpenForms.
                foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible).ToList())
                {
                    MainWindowTests.Listed(d);
                    // The private msgbox_text field is read by reflection to get the message body;
                    // forms without it fall back to their title text.
                    FieldInfo text = d.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(text != null ? (string)text.GetValue(d) : d.Text);
                    d.Close();
                }
            };
            timer.Start();
            // The timer is disposed even when act throws, so it cannot keep closing dialogs in
            // later tests.
            try { act(); }
            finally { timer.Dispose(); }
            return seen.ToArray();
        }

        // --- OAI-PMH ---------------------------------------------------------------------------

        const string MarcNs = "http://www.loc.gov/MARC21/slim";

        // Three MARCXML records in set "books", served two to a page.
        string OaiFolder()
        {
            // Records go into a "books" subfolder, which the set name "books" in OaiForm refers
            // to.
            string dir = F("oai");
            Directory.CreateDirectory(Path.Combine(dir, "books"));
            for (int i = 1; i <= 3; i++)
                File.WriteAllText(Path.Combine(dir, "books", "r" + i + ".xml"),
                    "<record xmlns=\"" + MarcNs + "\"><leader>00000nam a2200000 a 4500</leader><controlfield tag=\"001\">rec" + i +
                    "</controlfield><datafield tag=\"245\" ind1=\"1\" ind2=\"0\"><subfield code=\"a\">Troms\u00F8 " + i + "</subfield></datafield></record>");
            return dir;
        }

        frmOAIHarvest OaiForm(int port, string set)
        {
            // The editor object is attached before Show; the harvest's result is read back through
            // objEdit.Loaded_File.
            var f = new frmOAIHarvest { objEdit = new meEditor() };
            f.Show();
            // Lets the form finish its load processing before controls are filled in.
            Application.DoEvents();
            C<ComboBox>(f, "cmbServer").Text = "http://127.0.0.1:" + port + "/oai";
            // Index 3 of the type list is the choice these tests depend on; changing the list
            // order changes what is harvested.
            C<ComboBox>(f, "lstType").SelectedIndex = 3;
            C<TextBox>(f, "txtSet").Text = set;
            // XSLTPath is concatenated without a separator, so the tests rely on it ending with
            // one.
            C<TextBox>(f, "txtCrosswalk").Text = cglobal.mglobal.XSLTPath() + "OAIMARC21XML.xsl";
            C<CheckBox>(f, "ck_Translate").Checked = true;
            return f;
        }

        [Fact]
        public void OaiHarvest_TwoPagesIntoTheEditor()
        {
            // The trailing "2" is the page size, so three records come back as two pages: two
            // records, then one.
            int port = Start(typeof(OaiProvider.Program), OaiFolder(), "{port}", "2");
            frmOAIHarvest f = OaiForm(port, "books");
            WithMessages(() => C<Button>(f, "cmdOK").PerformClick());

            // The harvested records arrive in the MarcEdit mnemonic file loaded into the attached
            // editor.
            string loaded = File.ReadAllText(f.objEdit.Loaded_File);
            Assert.Contains("=001  rec1", loaded);
            Assert.Contains("=001  rec3", loaded);
            // "Translate to MARC-8": the UTF-8 records come out in MARC-8.
            Assert.Contains("nam\\\\22", loaded);
            // The ø in the UTF-8 title is written as the MARC-8 mnemonic {ostrok}. In the line
            // above, leader "00000nam a2200000 a 4500" has position 9 ('a', Unicode) blanked, so
            // positions 8 and 9 appear as two backslashes, the mnemonic form of blanks.
            Assert.Contains("$aTroms{ostrok} 1", loaded);
            // Last picks the newest results window, the one this harvest opened.
            Assert.Contains("Total Records Processed: 3", Application.OpenForms.OfType<frmResults>().Last().rEdit.Text);
        }

        [Fact]
        public void OaiHarvest_RawPagesAreSavedToTheFolder_AndAPageThatCannotBeIsReported()
        {
            int port = Start(typeof(OaiProvider.Program), OaiFolder(), "{port}", "2");
            frmOAIHarvest f = OaiForm(port, "books");
            C<CheckBox>(f, "ck_Raw").Checked = true;
            string dir = F("raw") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "1.xml", "earlier harvest");
            // In raw mode the crosswalk box is used as the output folder, ending with a separator
            // so file names can be appended.
            C<TextBox>(f, "txtCrosswalk").Text = dir;
            string[] shown = WithMessages(() => C<Button>(f, "cmdOK").PerformClick());
            Assert.Contains("rec1", File.ReadAllText(dir + "0.xml"));
            // Page 1 maps to "1.xml", which already exists; the test expects it untouched and a
            // message naming that path, while page 0 is saved as "0.xml".
            Assert.Equal("earlier harvest", File.ReadAllText(dir + "1.xml"));
            Assert.Contains(shown, m => m.Contains(dir + "1.xml"));
        }

        [Fact]
        public void OaiHarvest_BadSet_ShowsTheOaiError()
        {
            int port = Start(typeof(OaiProvider.Program), OaiFolder(), "{port}", "2");
            frmOAIHarvest f = OaiForm(port, "nosuchset");
            string[] shown = WithMessages(() => C<Button>(f, "cmdOK").PerformClick());
            // An unknown set makes the provider answer with the OAI error code noRecordsMatch,
            // which the screen shows in a message.
            Assert.Contains(shown, m => m.Contains("Error Name: noRecordsMatch"));
            f.Close();
        }

        // The batch run's harvest (clsOAIHarvest) as frmMain's batch job drives it; with a raw
        // folder its pages are saved there and its messages kept in shown.
        (object harvester, string file) BatchHarvest(int port, string raw = null, System.Collections.Generic.List<string> shown = null)
        {
            // The class is reached by reflection on the program assembly, so a rename of the type
            // or its members shows up only at run time.
            Type t = typeof(frmOAIHarvest).Assembly.GetType("MarcEdit.clsOAIHarvest");
            object harvester = Activator.CreateInstance(t);
            // Every option key the harvester reads is supplied, most as empty strings; "crosswalk"
            // holds either the XSLT path or, in raw mode, the output folder.
            var options = new Hashtable
            {
                { "baseURL", "http://127.0.0.1:" + port + "/oai" }, { "set", "" }, { "prefix", "marc21xml" }, { "from", "" },
                { "timeout", "" }, { "useragent", "" }, { "proxy", "" }, { "engine", "" },
                { "crosswalk", raw ?? cglobal.mglobal.XSLTPath() + "OAIMARC21XML.xsl" }, { "doTranslate", "1" }
            };
            if (raw != null)
            {
                options.Add("israw", "1");
                // shown must be non-null whenever raw is given. The handler is rebuilt from Add's
                // target and method so it matches the event's own delegate type, which need not be
                // Action<string>.
                Action<string> keep = shown.Add;
                EventInfo ev = t.GetEvent("OnMessage");
                ev.AddEventHandler(harvester, Delegate.CreateDelegate(ev.EventHandlerType, keep.Target, keep.Method));
            }
            // HarvestResource returns the converted records as one string; in raw mode the pages
            // have already been written to the folder and no file is returned.
            string harvested = (string)t.GetMethod("HarvestResource").Invoke(harvester, new object[] { options });
            if (raw != null)
                return (harvester, null);
            // AppendFile writes the harvested text to batch.mrk, which is then read back for the
            // assertions.
            t.GetMethod("AppendFile").Invoke(harvester, new object[] { harvested, F("batch.mrk") });
            return (harvester, File.ReadAllText(F("batch.mrk")));
        }

        /// <summary>
        /// Counts "=LDR" occurrences: splitting text holding three records gives four pieces, and 4
        /// - 1 = 3.
        /// </summary>
        static int Records(string mrk) => mrk.Split(new[] { "=LDR" }, StringSplitOptions.None).Length - 1;

        [Fact]
        public void OaiBatchHarvest_AppendsEveryPageToTheFile()
        {
            int port = Start(typeof(OaiProvider.Program), OaiFolder(), "{port}", "2");
            var (harvester, saved) = BatchHarvest(port);
            Assert.Equal(3, Records(saved));
            Assert.Contains("$aTroms{ostrok} 3", saved);
            // Three records at two per page take one resumption token to reach the second page.
            Assert.Equal(1, harvester.GetType().GetProperty("TotalTokens").GetValue(harvester));
        }

        [Fact]
        public void OaiBatchHarvest_RawPageThatCannotBeSavedIsReported()
        {
            int port = Start(typeof(OaiProvider.Program), OaiFolder(), "{port}", "2");
            Directory.CreateDirectory(F("rawbatch"));
            // The harvester names raw files after the host with dots turned to underscores plus
            // the page number, so "127_0_0_11.xml" is page 1; it is created beforehand so that
            // page's save is reported.
            File.WriteAllText(F("rawbatch/127_0_0_11.xml"), "earlier harvest");
            var shown = new System.Collections.Generic.List<string>();
            BatchHarvest(port, F("rawbatch"), shown);
            Assert.Contains("rec1", File.ReadAllText(F("rawbatch/127_0_0_10.xml")));
            Assert.Contains(shown, m => m.StartsWith("OAI Processing Error"));
        }

        [Fact]
        public void OaiBatchHarvest_BusyServer_RetriesAfterRetryAfter()
        {
            // The "busy" argument makes the provider answer busy first; all three records must
            // still arrive.
            int port = Start(typeof(OaiProvider.Program), OaiFolder(), "{port}", "2", "busy");
            var watch = Stopwatch.StartNew();
            var (harvester, saved) = BatchHarvest(port);
            Assert.Equal(3, Records(saved));
            // At least one second has passed, so the harvester waited before retrying instead of
            // giving up.
            Assert.True(watch.ElapsedMilliseconds >= 1000);
        }

        // --- Linked data -------------------------------------------------------------------------

        // The rules file where the code reads it, naming one collection on the stand-in service.
        int LabelService()
        {
            // One tab-separated line: collection path, heading label and the URI the service
            // returns for it.
            File.WriteAllText(F("labels.tsv"), "authorities/names\tTwain, Mark, 1835-1910\thttp://id.loc.gov/authorities/names/n79021164\n");
            int port = Start(typeof(LabelService.Program), F("labels.tsv"), "{port}");
            WriteRules(port);
            return port;
        }

        /// <summary>
        /// The profile names one collection, lcnaf, at the given port, applied to tags 100 and 700
        /// with subfields abcdq.
        /// </summary>
        static void WriteRules(int port) =>
            File.WriteAllText(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml",
                "<marcedit_linked_data_profile><collections><collection><name>lcnaf</name><uri>http://127.0.0.1:" + port +
                "/authorities/names</uri><tags>100,700</tags><subfields>abcdq</subfields></collection></collections></marcedit_linked_data_profile>");

        [Fact]
        public void BuildLinks_AddsTheHeadingsUri()
        {
            LabelService();
            // The 700 heading has no match in labels.tsv, so it tests the no-match path.
            File.WriteAllText(F("in.mrk"), "=LDR  00000nam  2200000 a 4500\r\n=001  1\r\n=100  1\\$aTwain, Mark,$d1835-1910.\r\n=700  1\\$aNobody, Known.\r\n\r\n");
            var f = new frmBuildLinks();
            f.Show();
            Application.DoEvents();
            C<TextBox>(f, "txtSource").Text = F("in.mrk");
            C<TextBox>(f, "txtSave").Text = F("out.mrk");
            C<CheckBox>(f, "ck_loc").Checked = true;
            string[] shown = WithMessages(() => C<Button>(f, "cmdProcess").PerformClick());
            f.Close();

            string linked = File.ReadAllText(F("out.mrk"));
            Assert.Contains("=100  1\\$aTwain, Mark,$d1835-1910.$0http://id.loc.gov/authorities/names/n79021164", linked);
            // The line must end right after the heading, meaning no $0 was added to a heading the
            // service does not know.
            Assert.Contains("=700  1\\$aNobody, Known.\r\n", linked);
            Assert.Contains("Finished Processing", shown);
        }

        [Fact]
        public void BuildLinks_TabColumn_GetsALinkColumn()
        {
            LabelService();
            File.WriteAllText(F("names.txt"), "id1\tTwain, Mark, 1835-1910.\tx\nid2\tNobody\n");
            var f = new frmBuildLinks();
            f.Show();
            C<TextBox>(f, "txtSource").Text = F("names.txt");
            C<TextBox>(f, "txtSave").Text = F("linked.txt");
            // "Column1" selects the second tab column, the names; the link is inserted after it.
            C<ComboBox>(f, "cmb2Process").Text = "Column1";
            C<Button>(f, "cmdProcess").PerformClick();
            f.Close();

            // "Twain, Mark, 1835-1910." matches the label without the final period; a row with no
            // match still gets an empty link column, hence the trailing tab.
            Assert.Equal(new[] { "id1\tTwain, Mark, 1835-1910.\thttp://id.loc.gov/authorities/names/n79021164\tx", "id2\tNobody\t" },
                File.ReadAllLines(F("linked.txt")));
        }

        [Fact]
        public void LinkedDataStatus_ReportsEachService()
        {
            LabelService();
            var f = new frmBuildLinks();
            f.Show();
            C<Button>(f, "cmdStatus").PerformClick();
            f.Close();
            // The status window lists each collection from the rules file with the HTTP status its
            // URI returned.
            Assert.Contains("lcnaf", Application.OpenForms.OfType<frmResults>().Last().rEdit.Text);
            Assert.Contains("Available (200)", Application.OpenForms.OfType<frmResults>().Last().rEdit.Text);
        }

        // --- TCP export --------------------------------------------------------------------------

        // ISO 2709 by hand: leader, directory, fields (tag + data).
        static string Iso2709(params string[] fields)
        {
            var dir = new StringBuilder(); var data = new StringBuilder();
            foreach (string f in fields)
            {
                // The first three characters are the tag; the rest plus the field terminator 0x1E
                // is the field body.
                string body = f.Substring(3) + "\x1E";
                dir.Append(f.Substring(0, 3)).Append(body.Length.ToString("0000")).Append(data.Length.ToString("00000"));
                data.Append(body);
            }
            // The 24-character leader is finished here: record length is prefixed below, base
            // address is the leader plus directory plus its terminator, and the record ends with
            // 0x1D.
            string rest = "nam  22" + (24 + dir.Length + 1).ToString("00000") + " a 4500" + dir + "\x1E" + data + "\x1D";
            return (rest.Length + 5).ToString("00000") + rest;
        }

        [Fact]
        public void TcpExport_SendsEachRecordAndShowsTheReceipts()
        {
            // Overwrites the settings file with just a winsock receipt flag set, so the screen
            // collects the server's acknowledgements.
            File.WriteAllText(cglobal.mglobal.XMLPath(), "<appsettings><winsock><receipt>1</receipt></winsock></appsettings>");
            string records = Iso2709("001r1", "24510\x1F" + "aOne") + Iso2709("001r2", "24510\x1F" + "aTwo");
            // Code page 28591 (ISO-8859-1) writes each character as one byte, so the lengths
            // Iso2709 counted in characters stay valid byte counts.
            File.WriteAllText(F("out.mrc"), records, Encoding.GetEncoding(28591));
            // The listener acknowledges each record and writes everything it receives to
            // received.mrc.
            int port = Start(typeof(TcpAckListener.Program), "{port}", F("received.mrc"));

            var f = new TCPExport();
            f.Show();
            C<TextBox>(f, "txtHost").Text = "127.0.0.1";
            C<TextBox>(f, "txtPort").Text = port.ToString();
            C<TextBox>(f, "txtFile").Text = F("out.mrc");
            string[] shown = WithMessages(() => C<Button>(f, "cmdTCPSend").PerformClick());
            f.Close();

            Assert.Contains("2 items were processed.", shown);
            string receipts = Application.OpenForms.OfType<frmResults>().Last().rEdit.Text;
            // The first acknowledgement carries record number 1, the first record's length up to
            // and including its 0x1D terminator (61 for this data) and its 001 value r1.
            Assert.Contains("Record Number: 1\nACK 1 " + (records.IndexOf('\x1D') + 1) + " r1", receipts);
            Assert.Contains("Record Number: 2\nACK 2", receipts);
            // The bytes received must equal the file sent, records and terminators included.
            Assert.Equal(records, File.ReadAllText(F("received.mrc"), Encoding.GetEncoding(28591)));
        }

        // --- SPARQL ------------------------------------------------------------------------------

        [Fact]
        public void SparqlQuery_ShowsTheEndpointsResults()
        {
            // Two titles, one with accented letters, so both the encoding and the ORDER BY can be
            // checked.
            File.WriteAllText(F("data.ttl"), "@prefix dc: <http://purl.org/dc/terms/> .\n<http://example.org/b1> dc:title \"Moby Dick\" .\n<http://example.org/b2> dc:title \"Walden, \u00E9t\u00E9\" .\n");
            int port = Start(typeof(SparqlEndpoint.Program), F("data.ttl"), "{port}");
            var f = new frmSPARQL_Browser();
            f.Show();
            C<TextBox>(f, "txturl").Text = "http://127.0.0.1:" + port + "/sparql?query=";
            C<TextBox>(f, "txtQuery").Text = "SELECT ?t WHERE { ?b <http://purl.org/dc/terms/title> ?t } ORDER BY ?t";
            C<ComboBox>(f, "cmbOutput").Text = "XML";
            C<Button>(f, "cmdQuery").PerformClick();

            // The results are read now, because later steps in this test change the URL and run
            // the query again.
            string results = C<TextBox>(f, "txtResults").Text;
            // A save the system refuses is reported.
            var shown = new System.Collections.Generic.List<string>();
            // The save is answered with a path under /proc, where files cannot be created; exactly
            // one message is expected.
            MainWindowTests.Opened(() => MainWindowTests.Call(typeof(frmSPARQL_Browser), f, "pictSave_Click", f, EventArgs.Empty), shown,
                d => MainWindowTests.FileDialog(d, "/proc/sparql_results.xml"));
            Assert.Single(shown);
            // An endpoint without a scheme finds nothing.
            C<TextBox>(f, "txturl").Text = "127.0.0.1:" + port + "/sparql?query=";
            Assert.Equal(new[] { "No results returned." }, WithMessages(() => C<Button>(f, "cmdQuery").PerformClick()));
            f.Close();
            Assert.Contains("<literal datatype=\"http://www.w3.org/2001/XMLSchema#string\">Moby Dick</literal>", results);
            // ORDER BY ?t puts "Moby Dick" before "Walden, été".
            Assert.True(results.IndexOf("Moby Dick") < results.IndexOf("Walden, \u00E9t\u00E9"));
        }

        // --- BIBFRAME ----------------------------------------------------------------------------

        [Fact]
        public void Bibframe2_FromAMarcRecord()
        {
            // The screen's online check goes through the program's proxy setting, here a closed local port.
            cglobal.PublicProxy = new WebProxy("http://127.0.0.1:" + FreePort());
            // 001 "ocm123" becomes part of the resource URIs; the 100, 245 and 650 fields feed the
            // agent, title and subject checked below.
            File.WriteAllText(F("in.mrc"), Iso2709("001ocm123", "1001 \x1F" + "aMelville, Herman,\x1F" + "d1819-1891.",
                "24510\x1F" + "aMoby Dick :\x1F" + "bor, The whale /\x1F" + "cHerman Melville.", "650 0\x1F" + "aWhaling\x1F" + "vFiction."), Encoding.GetEncoding(28591));
            var f = new frmBibframe();
            f.Show();
            Application.DoEvents();
            // The check sets the status from its own thread; the screen is not drawn meanwhile, as
            // Mono's drawing is not thread-safe.
            for (int i = 0; i < 250 && C<Label>(f, "lbStatus").Text == ""; i++)
                System.Threading.Thread.Sleep(20);
            // The extra pause lets the status thread finish after it has set its label, before the
            // test touches the form.
            System.Threading.Thread.Sleep(200);
            C<TextBox>(f, "txtSource").Text = F("in.mrc");
            C<TextBox>(f, "txtSave").Text = F("out.rdf");
            C<ComboBox>(f, "cmbFileType").Text = "MARC";
            C<TextBox>(f, "txtbaseuri").Text = "http://example.org/bib";
            WithMessages(() => C<Button>(f, "cmdProcess").PerformClick());
            f.Close();
            // The proxy is cleared so later tests do not send requests through the closed port.
            cglobal.PublicProxy = null;

            var rdf = new System.Xml.XmlDocument();
            rdf.Load(F("out.rdf"));
            var ns = new System.Xml.XmlNamespaceManager(rdf.NameTable);
            ns.AddNamespace("bf", "http://id.loc.gov/ontologies/bibframe/");
            ns.AddNamespace("rdf", "http://www.w3.org/1999/02/22-rdf-syntax-ns#");
            ns.AddNamespace("rdfs", "http://www.w3.org/2000/01/rdf-schema#");
            Assert.NotNull(rdf.SelectSingleNode("//bf:Work[@rdf:about='http://example.org/bib/ocm123#Work']/bf:hasInstance[@rdf:resource='http://example.org/bib/ocm123#Instance']", ns));
            // The 245 $a "Moby Dick :" becomes the main title without its trailing " :".
            Assert.Equal("Moby Dick", rdf.SelectSingleNode("//bf:Instance/bf:title/bf:Title/bf:mainTitle", ns).InnerText);
            // The agent label joins $a and $d and drops the final period.
            Assert.Equal("Melville, Herman, 1819-1891", rdf.SelectSingleNode("//bf:Work/bf:contribution/bf:Contribution/bf:agent/bf:Agent/rdfs:label", ns).InnerText);
            // The subject label joins $a and $v with "--".
            Assert.Equal("Whaling--Fiction", rdf.SelectSingleNode("//bf:Work/bf:subject/bf:Topic/rdfs:label", ns).InnerText);
        }

        [Fact]
        public void RulesFileEditor_SavesTheEditedCollections()
        {
            // Port 8080 only fills the URI; this test starts no server.
            WriteRules(8080);
            string rules = cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml";
            var f = new rules_file_experiment.frm_rules_file { gLoaded_File = rules };
            f.LoadRulesFile(f.gLoaded_File);
            f.Show();
            var grid = C<DataGridView>(f, "gridCollections");
            Assert.Equal("lcnaf", grid.Rows[0].Cells[0].Value);
            // Column 2 of the collections grid holds the tags.
            grid.Rows[0].Cells[2].Value = "100,600,700";
            string[] shown = WithMessages(() => C<Button>(f, "cmdSave").PerformClick());
            f.Close();

            Assert.Contains("Linked Data Rules file has been saved.", shown);
            var saved = new System.Xml.XmlDocument();
            saved.Load(rules);
            Assert.Equal("100,600,700", saved.SelectSingleNode("//collection[name='lcnaf']/tags").InnerText);
            // Saving first copies the previous file to a .bak beside it, which still holds the old
            // tags.
            Assert.Contains("<tags>100,700</tags>", File.ReadAllText(Path.ChangeExtension(rules, ".bak")));
        }

        // --- Validate URLs -----------------------------------------------------------------------

        [Fact]
        public void ValidateUrls_ReportsEachUrlsStatus()
        {
            int port = LabelService();
            string up = "http://127.0.0.1:" + port + "/authorities/names", gone = "http://127.0.0.1:" + port + "/missing";
            // Two 856 fields with indicators 4 and 0: one URL the label service answers, one path
            // it does not; the second also has $3 before $u.
            File.WriteAllText(F("urls.mrk"), "=LDR  00000nam  2200000 a 4500\r\n=001  1\r\n=85640$u" + up + "\r\n=85640$3Gone$u" + gone + "\r\n\r\n");
            var f = new frmVURL();
            f.Show();
            C<TextBox>(f, "txtSource").Text = F("urls.mrk");
            C<TextBox>(f, "txtSave").Text = F("report.txt");
            C<Button>(f, "cmdProcess").PerformClick();
            f.Close();

            string[] report = File.ReadAllLines(F("report.txt"));
            // One tab-separated line per URL: a record number, the tag, the URL and the HTTP
            // status text.
            Assert.Equal(new[] { "1\t856\t" + up + "\t200 OK", "1\t856\t" + gone + "\t404 Not Found" }, report);
        }

        [Fact]
        public void Bibframe1_XQuery_ReportsNoProcessor()
        {
            // A closed local port as proxy makes the screen's online check fail locally.
            cglobal.PublicProxy = new WebProxy("http://127.0.0.1:" + FreePort());
            File.WriteAllText(F("in.xml"), "<marc:collection xmlns:marc=\"http://www.loc.gov/MARC21/slim\"><marc:record><marc:controlfield tag=\"001\">1</marc:controlfield></marc:record></marc:collection>");
            // The profile is BibFrame1 with an XQuery file; the expected outcome is a message that
            // no XQuery processor is available.
            File.WriteAllText(F("bf1.xqy"), "xquery version \"1.0\"; <rdf/>");
            var f = new frmBibframe();
            f.Show();
            Application.DoEvents();
            C<ComboBox>(f, "cmbProfile").Text = "BibFrame1";
            C<TextBox>(f, "xqueryPath").Text = F("bf1.xqy");
            C<TextBox>(f, "txtSource").Text = F("in.xml");
            C<TextBox>(f, "txtSave").Text = F("out.rdf");
            C<ComboBox>(f, "cmbFileType").Text = "MARCXML";
            string[] shown = WithMessages(() => C<Button>(f, "cmdProcess").PerformClick());
            f.Close();
            cglobal.PublicProxy = null;
            Assert.Contains(shown, m => m.Contains("no XQuery processor"));
        }

        // --- Language file editor ----------------------------------------------------------------

        [Fact]
        public void LanguageEditor_SavesTheEditedFileAndABackup()
        {
            // The language folder is created under the user data path, which sits inside this
            // test's root.
            string dir = cglobal.mglobal.UserDataPath() + "language6" + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "english.xml", "<dictionary><frmTest><title>Old title</title><buttons><ok>OK</ok></buttons></frmTest></dictionary>");
            var f = new frmXMLTreeView();
            f.Show();
            Application.DoEvents();
            C<ComboBox>(f, "txtFilename").SelectedIndex = 0;
            // Tree path: dictionary, then frmTest, then title; the title's child node holds its
            // text.
            TreeNode title = C<TreeView>(f, "tvTreeView").Nodes[0].Nodes[0].Nodes[0];
            Assert.Equal("title", title.Text);
            title.Nodes[0].Text = "New title";
            C<Button>(f, "cmdSave").PerformClick();

            var saved = new System.Xml.XmlDocument();
            saved.Load(dir + "english.xml");
            Assert.Equal("New title", saved.SelectSingleNode("/dictionary/frmTest/title").InnerText);
            Assert.Equal("OK", saved.SelectSingleNode("/dictionary/frmTest/buttons/ok").InnerText);
            // Saving keeps the previous file as english.bak beside english.xml.
            Assert.Contains("Old title", File.ReadAllText(dir + "english.bak"));

            // Restore from backup: the backup's tree is written back to the language file.
            f = new frmXMLTreeView();
            // The first form is left open; Dispose closes every open form.
            f.Show();
            Application.DoEvents();
            C<CheckBox>(f, "ck_backup").Checked = true;
            // With the backup box checked, choosing english.bak and saving writes the backup's
            // tree back to english.xml.
            C<ComboBox>(f, "txtFilename").SelectedItem = "english.bak";
            C<Button>(f, "cmdSave").PerformClick();
            Assert.Contains("Old title", File.ReadAllText(dir + "english.xml"));
        }
    }
}
