/*
 * Runs the Z39.50/SRU search window, the library-system clients and the record editor's ILS menus
 * against a live yaz-ztest server and an IlsServices.Server on a free loopback port. Each test
 * class points XDG_CONFIG_HOME at a fresh temporary folder and writes the database list or
 * integration settings the forms read there. It then invokes the forms' private handlers by
 * reflection and checks their private fields. A WinForms timer polls for modal dialogs while
 * handlers block in them, logging and answering message boxes so each call returns. All three
 * classes share the "yaz-ztest" collection, so xUnit runs their tests one after another, which the
 * process-wide environment variable and static cglobal state need.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MarcEdit;
using Xunit;

namespace MarcEdit.Tests
{
    /// <summary>
    /// The Z39.50/SRU search window (frmQueryLite) driven through its own handlers against
    /// yaz-ztest: service 1 is its Z39.50 side, service 2 its SRU side. The user data folder is
    /// a temporary one (XDG_CONFIG_HOME), holding the database list the window reads.
    /// </summary>
    [Collection("yaz-ztest")]
    public class SearchWindowTests : IDisposable
    {
        /// <summary>
        /// The shared yaz-ztest fixture, handed in by xUnit through the constructor; its Host, Port
        /// and SruBaseUrl fill the service entries.
        /// </summary>
        private readonly YazZtestServer server;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own config folder; the
        /// "N" format gives 32 hex digits with no hyphens.
        /// </summary>
        private readonly string home = Path.Combine(Path.GetTempPath(), "qry" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Written into the config's save element, so downloads that go to a file land here inside
        /// the temporary folder.
        /// </summary>
        private readonly string saveFile;
        /// <summary>
        /// Text of every message box the timer answers, in the order shown; tests assert on it or
        /// clear it before a step.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// A System.Windows.Forms timer ticks on the UI thread, including inside a modal dialog's
        /// message loop, which is how it reaches dialogs opened by a handler the test is still
        /// waiting on.
        /// </summary>
        private readonly Timer dialogs = new Timer { Interval = 50 };
        /// <summary>
        /// One-shot handler for the next modal dialog that is not a message box; null means such
        /// dialogs are left alone.
        /// </summary>
        private Action<Form> onDialog;

        public SearchWindowTests(YazZtestServer server)
        {
            this.server = server;
            // Set before anything asks cglobal.mglobal for a path, and the configs folder is
            // created below so the files written there have a parent directory.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            // Created only when missing, so instances from an earlier test are reused here;
            // EditorIlsTests replaces both unconditionally.
            if (cglobal.mglobal == null) cglobal.mglobal = new mglobal();
            if (cglobal.cxmlini == null) cglobal.cxmlini = new cxmlini();
            Directory.CreateDirectory(Path.Combine(home, "marcedit7", "configs"));
            saveFile = Path.Combine(home, "hits.mrc");
            // Message boxes are read and answered No (or OK); other modal dialogs go to onDialog.
            dialogs.Tick += (s, e) =>
            {
                // The last open modal, visible form is taken as the dialog now in front.
                Form d = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                MainWindowTests.Listed(d);
                if (d == null) return;
                // A form with a private msgbox_text field is treated as a message box; any other
                // modal goes to onDialog.
                FieldInfo text = d.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    messages.Add((string)text.GetValue(d));
                    // No is preferred so yes/no prompts are declined; a box without No, such as
                    // one with only OK, gets its first button.
                    Button b = d.Controls.OfType<Button>().FirstOrDefault(x => x.Text == "No") ?? d.Controls.OfType<Button>().First();
                    b.PerformClick();
                }
                else if (onDialog != null)
                {
                    // The handler is cleared before it runs, so a dialog still open on the next
                    // tick is not handled twice.
                    Action<Form> a = onDialog;
                    onDialog = null;
                    a(d);
                }
            };
            dialogs.Start();
        }

        public void Dispose()
        {
            // The timer is disposed first so no tick fires while the folder is going; a failed
            // delete, for example of a file still held open, is ignored.
            dialogs.Dispose();
            try { Directory.Delete(home, true); } catch { }
        }

        /// <summary>
        /// current is the config's current_id, a semicolon list of service ids such as "1;2" that
        /// sets which databases a search uses and in what order. db is the database name for
        /// service 1 only, so a test can point it at one the server does not hold.
        /// </summary>
        private void WriteDatabases(string current, string db = "Default")
        {
            // The file is overwritten whole, so each call starts from a config with id 3, a limit
            // of 10 hits per page and exactly services 1 and 2.
            File.WriteAllText(cglobal.mglobal.MEBatchPath(),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><mebatch_db><config><id>3</id><current_id>" + current +
                "</current_id><limit>10</limit><proxy></proxy><auto_detect>0</auto_detect><save>" + saveFile + "</save>" +
                "<save_behavior>0</save_behavior><title></title><batch_download>0</batch_download><batch_log_save_path>" + home + "/</batch_log_save_path>" +
                "<last_index></last_index><batch_control_fields></batch_control_fields><open_settings></open_settings><height></height><width></width><top></top><left></left></config>" +
                Service(1, "yaz z39.50", "z39.50", server.Host, server.Port.ToString(), db, "USMARC", "") +
                Service(2, "yaz sru", "sru", server.SruBaseUrl, "", "", "marcxml", "1.1") +
                "</mebatch_db>");
        }

        /// <summary>
        /// Builds one service element; an empty argument gives an empty element, and values go in
        /// unescaped, so each must be XML-safe text.
        /// </summary>
        private static string Service(int id, string name, string type, string host, string port, string db, string syntax, string structure)
        {
            return "<service id=\"" + id + "\"><name>" + name + "</name><type>" + type + "</type><host>" + host + "</host><port>" + port +
                "</port><database>" + db + "</database><syntax>" + syntax + "</syntax><username></username><password></password>" +
                "<timeout>15</timeout><toUTF8>0</toUTF8><ilscharset></ilscharset><persistant></persistant><search_syntax></search_syntax>" +
                "<addedparams></addedparams><show></show><threaded></threaded><search_pause></search_pause><structure>" + structure +
                "</structure><elementset></elementset></service>";
        }

        /// <summary>
        /// The config is written before the form is built so the form reads this test's databases;
        /// Show plus DoEvents lets its load code run before the test drives it.
        /// </summary>
        private frmQueryLite Open(string current, string db = "Default")
        {
            WriteDatabases(current, db);
            frmQueryLite f = new frmQueryLite();
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>
        /// Reads any instance field by name. A misspelt name makes GetField return null and the
        /// call throw, and a wrong T throws on the cast.
        /// </summary>
        private static T Get<T>(frmQueryLite f, string name)
        {
            return (T)typeof(frmQueryLite).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(f);
        }

        /// <summary>
        /// Handlers are private instance methods taking (sender, EventArgs); the form itself is
        /// passed as sender, and EventArgs.Empty stands in when no args are given.
        /// </summary>
        private static void Call(frmQueryLite f, string handler, EventArgs e = null)
        {
            typeof(frmQueryLite).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, e ?? EventArgs.Empty });
        }

        // Runs act with its one confirmation answered Yes.
        private void AnswerYes(Action act)
        {
            // The general timer is stopped so it cannot answer the confirmation No before this one
            // answers Yes.
            dialogs.Stop();
            Timer yes = new Timer { Interval = 50 };
            yes.Tick += (s, e) =>
            {
                Form d = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                MainWindowTests.Listed(d);
                if (d == null) return;
                // Stopped before the click so a later dialog raised by the same action is not also
                // answered Yes; Single throws if the dialog has no Yes button.
                yes.Stop();
                d.Controls.OfType<Button>().Single(b => b.Text == "Yes").PerformClick();
            };
            yes.Start();
            // act blocks in the modal dialog until the yes timer clicks it, then the general timer
            // is restarted for the rest of the test.
            act();
            yes.Dispose();
            dialogs.Start();
        }

        /// <summary>
        /// Fills the first search box and runs a single search, the path a click on the search
        /// button takes.
        /// </summary>
        private static void Search(frmQueryLite f, string term)
        {
            Get<TextBox>(f, "txtKeyword").Text = term;
            Call(f, "ScmdSingle_Click");
        }

        [Fact]
        public void Z3950Search_ListsHits_AndDownloadsThemToAMarcFile_ThenAppendsToIt()
        {
            // Service 1 alone, the Z39.50 side of yaz-ztest.
            frmQueryLite f = Open("1");
            Search(f, "computer");
            ListView rows = Get<ListView>(f, "SlstResults");
            // The first page stops at the config's limit of 10 hits.
            Assert.Equal(10, rows.Items.Count);
            Assert.Contains("How to program a computer", rows.Items[0].SubItems[1].Text);

            Call(f, "lnkDownload_LinkClicked", new LinkLabelLinkClickedEventArgs(null));
            byte[] data = File.ReadAllBytes(saveFile);
            // 0x1D ends each MARC record, so its count is the number of records written: 10.
            Assert.Equal(10, data.Count(b => b == 0x1D));
            // The bytes are read as Windows-1252 only so the title can be searched for as text.
            Assert.Contains("How to program a computer", Encoding.GetEncoding(1252).GetString(data));

            // The file now exists: the prompt's Append adds the hits to it.
            onDialog = d => ((Button)d.Controls.Find("cmdAppend", true)[0]).PerformClick();
            // With the file in place a second download raises the overwrite/append prompt; Append
            // takes the count from 10 to 20 terminators.
            Call(f, "lnkDownload_LinkClicked", new LinkLabelLinkClickedEventArgs(null));
            Assert.Equal(20, File.ReadAllBytes(saveFile).Count(b => b == 0x1D));
            f.Close();
        }

        [Fact]
        public void SruSearch_ListsRecordTitles()
        {
            // Service 2 alone, yaz-ztest's SRU side.
            frmQueryLite f = Open("2");
            Search(f, "computer");
            Assert.True(Get<ListView>(f, "SlstResults").Items.Count > 0);
            Assert.Contains("How to program a computer", Get<ListView>(f, "SlstResults").Items[0].SubItems[1].Text);
            Assert.Contains("were retrieved", Get<Label>(f, "lbResults").Text);
            // The debug link opens the request just sent.
            Assert.True(Get<LinkLabel>(f, "cmd_Debug_Search").Visible);
            // The URL is built from the config: version 1.1 from the service's structure,
            // recordSchema marcxml from its syntax, maximumRecords 10 from limit, startRecord 1
            // for a first page, and the title index around the term.
            Assert.Equal(server.SruBaseUrl + "?operation=searchRetrieve&version=1.1&query=title=\"computer\"&recordSchema=marcxml&startRecord=1&maximumRecords=10", Get<sru.sru>(f, "objSRU").LastQuery);
            f.Close();
        }

        [Fact]
        public void NextPage_AddsTheFollowingHits()
        {
            frmQueryLite f = Open("1");
            Search(f, "computer");
            // Fetches hits 11 to 20 and appends them to the rows and to _recordlist.
            Call(f, "lnkGetNext_LinkClicked", new LinkLabelLinkClickedEventArgs(null));
            ListView rows = Get<ListView>(f, "SlstResults");
            Assert.Equal(20, rows.Items.Count);
            // Rows are numbered from 0, so the eleventh row, the first of the new page, reads
            // "10".
            Assert.Equal("10", rows.Items[10].Text);
            Assert.Equal(20, Get<List<string>>(f, "_recordlist").Count);
            // "computer" has 23 hits, so the next page stops at the last one and Get Next goes.
            Call(f, "lnkGetNext_LinkClicked", new LinkLabelLinkClickedEventArgs(null));
            // The third page holds hits 21 to 23 only: 20 + 3 = 23 rows.
            Assert.Equal(23, rows.Items.Count);
            Assert.False(Get<LinkLabel>(f, "lnkGetNext").Visible);
            f.Close();
        }

        [Fact]
        public void TwoDatabases_AreSearchedTogether()
        {
            // The label joins the service names with a comma, in current_id order.
            frmQueryLite f = Open("1;2");
            Assert.Equal("yaz z39.50,yaz sru", Get<Label>(f, "lbdbtitle").Text);
            Search(f, "computer");
            // Each database gives one page of 10, so 20 rows.
            Assert.Equal(20, Get<ListView>(f, "SlstResults").Items.Count);
            f.Close();
        }

        [Fact]
        public void BatchSearch_ReportsTheTermThatFindsNothing()
        {
            frmQueryLite f = Open("1");
            string terms = Path.Combine(home, "terms.txt");
            // A batch search reads one term per line from the file named in the search box; "0" is
            // the term that finds nothing.
            File.WriteAllText(terms, "computer\n0\n");
            // With an editor set, batch results go into it, which the first message box reports.
            f.objEdit = new meEditor();
            Get<CheckBox>(f, "ck_batch").Checked = true;
            Search(f, terms);
            string report = Get<TextBox>(f, "txtBatchResults").Text;
            Assert.Contains("Searching on: computer", report);
            Assert.Contains("23 records found in database yaz z39.50", report);
            // A term with no hits still gets its own report lines, the index and a count of 0.
            Assert.Contains("Searching on: 0 using index: Title" + Environment.NewLine + "0 records found in database yaz z39.50", report);
            Assert.Contains("batch results loaded directly into the MarcEditor", messages[0]);
            f.Close();
        }

        [Fact]
        public void Server_IsAddedThroughThePreferencesForm_AndDeleted()
        {
            // The preferences form is filled in and saved from inside its modal loop by onDialog.
            frmQueryLite f = Open("1");
            onDialog = d =>
            {
                Assert.IsType<frm_z3950_preferences>(d);
                d.Controls.Find("txtName", true)[0].Text = "added server";
                d.Controls.Find("txtHost", true)[0].Text = "127.0.0.1";
                d.Controls.Find("txtPort", true)[0].Text = server.Port.ToString();
                d.Controls.Find("txtDatabase", true)[0].Text = "Default";
                ((Button)d.Controls.Find("cmdSave", true)[0]).PerformClick();
            };
            // The config's next id is 3, so the added server becomes service 3.
            Call(f, "addNewZ3950ServerToolStripMenuItem_Click");
            string name = "";
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='3']", "name", "", ref name);
            Assert.Equal("added server", name);

            // Opens the database list; its rows are labelled by service id.
            Call(f, "toolStripMenuItem3_Click");
            ListView dbs = Get<ListView>(f, "listView1");
            dbs.Items.Cast<ListViewItem>().Single(i => i.Text == "3").Selected = true;
            // Cleared so that only messages raised by the delete are kept.
            messages.Clear();
            // The delete asks for confirmation, answered Yes here; both the config file and the
            // list lose service 3.
            AnswerYes(() => Call(f, "cmdDelete_db_Click"));
            Assert.False(cglobal.cxmlini.BatchIdExists(cglobal.mglobal.MEBatchPath(), "service[@id='3']"));
            Assert.DoesNotContain(dbs.Items.Cast<ListViewItem>(), i => i.Text == "3");
            f.Close();
        }

        [Fact]
        public void AlmaHoldings_OfTheSelectedHit_AreAddedToTheEditor()
        {
            // Port 0 makes the OS pick a free loopback port, which is read and released so the ILS
            // server can bind it.
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // Alma accepts the key "alma-key"; "u" and "p" are the credentials given for Koha.
            using (var ils = new IlsServices.Server(port, "alma-key", "u", "p"))
            {
                // The profile's credentials, where the options window saves them.
                File.WriteAllText(cglobal.mglobal.IntegrationConfigPath(), "<?xml version=\"1.0\" encoding=\"utf-8\"?><appsettings><integrations><ils_hostname>" + ils.BaseUrl +
                    "</ils_hostname><ils_username>u</ils_username><ils_password>" + cglobal.mglobal.Encrypt("alma-key", "ENCRYPTION_KEY_PLACEHOLDER") + "</ils_password></integrations></appsettings>");
                // Written before the form opens so the ils_ profile reads this host and the
                // encrypted key.
                frmQueryLite f = Open("1");
                meEditor editor = new meEditor();
                f.objEdit = editor;
                // isAlma and ils_profile are set directly; the "ils_" prefix matches the element
                // names in the integration file.
                typeof(frmQueryLite).GetField("isAlma", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, true);
                typeof(frmQueryLite).GetField("ils_profile", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, "ils_");
                Search(f, "computer");

                string raw = Get<List<string>>(f, "_recordlist")[0];
                // In a MARC record, leader positions 12 to 16 hold the base address of the data;
                // the first field's data runs from there to the first 0x1E field terminator, and
                // its trimmed text is taken as the bib id.
                int start = int.Parse(raw.Substring(12, 5));
                string bibid = raw.Substring(start, raw.IndexOf('\x1e', start) - start).Trim();
                // The bib and one holding, id 22, are seeded for that id, so the menu finds a
                // holding to fetch.
                ils.AlmaBibs[bibid] = "<record/>";
                ils.AlmaHoldings[bibid] = new SortedDictionary<string, string> { { "22", "<record><leader>00000nx  a22000001n 4500</leader><controlfield tag=\"004\">" + bibid +
                    "</controlfield><datafield tag=\"852\" ind1=\"0\" ind2=\" \"><subfield code=\"b\">MAIN</subfield></datafield></record>" } };

                // The holdings menu works on the selected row, so the first hit is selected first.
                Get<ListView>(f, "SlstResults").Items[0].Selected = true;
                Call(f, "downloadSelectedHoldingsRecordsToolStripMenuItem_Click");
                string text = ((RichTextBox)typeof(meEditor).GetField("rtxt_Edit", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor)).Text;
                Assert.Contains("$bMAIN", text);
                // The holding reaches the editor with a subfield run naming the bib id and the
                // holding id 22.
                Assert.Contains("$aALMA_BIB_NUMBER$b" + bibid + "$c22", text);
                f.Close();
            }
        }

        [Fact]
        public void EmptyTerm_IsRefusedByTheServerAndReported_WithNothingListed()
        {
            // An empty term goes to the server, which refuses it with a message box; nothing is
            // listed and the download link stays disabled.
            frmQueryLite f = Open("1");
            Search(f, "");
            Assert.Empty(Get<ListView>(f, "SlstResults").Items);
            Assert.Contains(messages, m => m.Contains("Invalid query"));
            Assert.False(Get<LinkLabel>(f, "lnkDownload").Enabled);

            // A search the server fails (a database it does not hold) is reported once, with its own message.
            f.Close();
            // Cleared so the failure below must produce exactly one message, which Assert.Single
            // checks.
            messages.Clear();
            f = Open("1", "Nope");
            Search(f, "computer");
            Assert.StartsWith("Search Failed on Server", Assert.Single(messages));
            f.Close();
        }

        [Fact]
        public void BatchSearch_WithDedup_DropsTheSecondDatabasesCopiesOfTheFirstsRecords()
        {
            // The config is written with no form open, then edited in place: batch download is
            // switched on.
            WriteDatabases("1;2");
            string db = cglobal.mglobal.MEBatchPath();
            cglobal.cxmlini.BatchSaveSettings(db, "config", "batch_download", "1");
            // Service 2 becomes a second Z39.50 database serving the same records as service 1.
            foreach (string[] v in new[] { new[] { "name", "yaz copy" }, new[] { "type", "z39.50" }, new[] { "host", server.Host }, new[] { "port", server.Port.ToString() }, new[] { "database", "Default" }, new[] { "syntax", "USMARC" }, new[] { "structure", "" } })
                cglobal.cxmlini.BatchSaveSettings(db, "service[@id='2']", v[0], v[1]);
            // Built without Open so the edited config is not overwritten.
            frmQueryLite f = new frmQueryLite();
            f.Show();
            string terms = Path.Combine(home, "terms.txt");
            File.WriteAllText(terms, "computer\n");
            f.objEdit = new meEditor();
            Get<CheckBox>(f, "ck_batch").Checked = true;
            Search(f, terms);
            // The second database's line shows it was searched.
            Assert.Contains("23 records found in database yaz copy", Get<TextBox>(f, "txtBatchResults").Text);
            // yaz-ztest's 23 hits hold 22 distinct keys; the copies from the second database all go.
            Assert.Equal(22, Get<List<string>>(f, "_recordlist").Count);
            f.Close();
        }

        [Fact]
        public void SecondTerm_EnteredWithoutPickingItsIndex_IsSearched()
        {
            // The second box has text but its index is left as it is; the search still runs and
            // lists hits.
            frmQueryLite f = Open("1");
            Get<TextBox>(f, "txtKeyword2").Text = "computer";
            Search(f, "computer");
            Assert.NotEmpty(Get<ListView>(f, "SlstResults").Items);
            f.Close();
        }

        [Fact]
        public void NotSearch_IsSentAsAPrefixOperator()
        {
            frmQueryLite f = Open("1");
            // Index 2 of the conditional list is the NOT operator the test's name refers to.
            Get<ComboBox>(f, "cmbConditional").SelectedIndex = 2;
            // yaz-ztest answers "computer NOT 3" with 3 hits.
            Get<TextBox>(f, "txtKeyword2").Text = "3";
            Search(f, "computer");
            // No message box means the server accepted the query.
            Assert.Empty(messages);
            Assert.Equal(3, Get<ListView>(f, "SlstResults").Items.Count);
            f.Close();
        }

        [Fact]
        public void Z3950AndSruHits_ReachTheEditorAsMnemonicText()
        {
            // Each record goes by its own form, whichever database was searched last.
            foreach (string order in new[] { "1;2", "2;1" })
            {
                frmQueryLite f = Open(order);
                meEditor editor = new meEditor();
                f.objEdit = editor;
                Search(f, "computer");
                Call(f, "lnkDownload_LinkClicked", new LinkLabelLinkClickedEventArgs(null));
                RichTextBox box = (RichTextBox)typeof(meEditor).GetField("rtxt_Edit", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                // No 0x1D record terminators remain, so every record was turned into mnemonic
                // text; 20 "=LDR  " openings mean 20 records.
                Assert.DoesNotContain("\x1d", box.Text);
                Assert.Equal(20, box.Text.Split(new[] { "=LDR  " }, StringSplitOptions.None).Length - 1);
                // A double-click on an SRU row (the editor's text is replaced), then all to the .mrc file.
                Get<ListView>(f, "SlstResults").Items[order == "1;2" ? 10 : 0].Selected = true;
                Call(f, "SlstResults_DoubleClick");
                Assert.StartsWith("=LDR  ", box.Text);
                // View Selected Record shows it as mnemonic text too.
                Call(f, "viewSelectedRecordToolStripMenuItem_Click");
                // The newest frmResults is the one this menu just opened.
                frmResults view = Application.OpenForms.OfType<frmResults>().Last();
                Assert.StartsWith("=LDR  ", view.rEdit.Text);
                view.Close();
                // With no editor set, the download goes to the .mrc file, deleted first so no
                // append prompt appears.
                f.objEdit = null;
                File.Delete(saveFile);
                Call(f, "lnkDownload_LinkClicked", new LinkLabelLinkClickedEventArgs(null));
                Assert.Equal(20, File.ReadAllBytes(saveFile).Count(b => b == 0x1D));
                f.Close();
            }
        }

        [Fact]
        public void SruNextPage_FollowsOnFromTheLastHit_AfterAZ3950Search()
        {
            frmQueryLite f = Open("1");
            Search(f, "computer");
            // The config now names service 2, and LoadDefault makes the open form reread it.
            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "current_id", "2");
            f.LoadDefault();
            // Over SRU yaz-ztest answers title="13" with 15 hits.
            Search(f, "13");
            // 15 hits over a 10-hit page leave a second page, so Get Next shows.
            Assert.True(Get<LinkLabel>(f, "lnkGetNext").Visible);
            Call(f, "lnkGetNext_LinkClicked", new LinkLabelLinkClickedEventArgs(null));
            // The second page adds hits 11 to 15, for 15 rows.
            Assert.Equal(15, Get<ListView>(f, "SlstResults").Items.Count);
            // A new search's first Get Next goes on from that search's first page too.
            Search(f, "13");
            Call(f, "lnkGetNext_LinkClicked", new LinkLabelLinkClickedEventArgs(null));
            Assert.Equal(15, Get<ListView>(f, "SlstResults").Items.Count);
            f.Close();
        }

        [Fact]
        public void MostCompleteDedup_ListsOneRowForEachRecordKept()
        {
            frmQueryLite f = Open("1;2");
            // Most-complete dedup and conversion to MARC are both switched on before searching two
            // databases.
            Get<RadioButton>(f, "rdDownloadMostComplete").Checked = true;
            Get<CheckBox>(f, "ckConvert2Marc").Checked = true;
            Search(f, "computer");
            ListView rows = Get<ListView>(f, "SlstResults");
            List<string> records = Get<List<string>>(f, "_recordlist");
            // The first database's 10 hits hold 9 distinct records; the second's copies go, rows
            // and records alike.
            Assert.Equal(9, records.Count);
            // Rows and records stay aligned one to one, the same record at the same index.
            Assert.Equal(records.Count, rows.Items.Count);
            Assert.Contains("The Computer Bible", rows.Items[2].SubItems[1].Text);
            Assert.Contains("The Computer Bible", records[2]);
            // Keyed on 003 every hit is a copy of the first: the longest (1493 bytes) is kept, in its row too.
            Get<TextBox>(f, "txtControlfields").Text = "003";
            Search(f, "computer");
            ListViewItem kept = rows.Items.Cast<ListViewItem>().Single();
            Assert.Contains("Computer science & technology", kept.SubItems[1].Text);
            // Its title is drawn on its own line.
            Assert.Equal(kept.Bounds.Y, kept.SubItems[1].Bounds.Y);
            // The kept record is the longest one, 1493 characters.
            Assert.Equal(1493, records.Single().Length);
            f.Close();
        }

        [Fact]
        public void DatabaseDeleted_IsLeftOutOfTheNextSearchOrder()
        {
            // Service 2 is deleted while the search order still names it.
            frmQueryLite f = Open("1;2");
            Call(f, "toolStripMenuItem3_Click");
            ListView dbs = Get<ListView>(f, "listView1");
            dbs.Items.Cast<ListViewItem>().Single(i => i.Text == "2").Selected = true;
            AnswerYes(() => Call(f, "cmdDelete_db_Click"));
            // Closes the database list so the next search runs from the main panel.
            Call(f, "cmdDeleteClose_Click");
            // Searched at once: the deleted database is neither searched nor written back.
            Search(f, "computer");
            // No message box shows the deleted service was not searched.
            Assert.Empty(messages);
            Assert.False(cglobal.cxmlini.BatchIdExists(cglobal.mglobal.MEBatchPath(), "service[@id='2']"));
            // Reopens the database list and picks its first row, now service 1, as the database to
            // search.
            Call(f, "rdEditDB_LinkClicked", new LinkLabelLinkClickedEventArgs(null));
            dbs.Items[0].Selected = true;
            Call(f, "cmdSelectDatabase_Click");
            Search(f, "computer");
            Assert.Equal("yaz z39.50", Get<Label>(f, "lbdbtitle").Text);
            // Only service 1 is searched, one page of 10 hits.
            Assert.Equal(10, Get<ListView>(f, "SlstResults").Items.Count);
            f.Close();
        }
    }
}

namespace MarcEdit.Tests
{
    /// <summary>
    /// The library system clients the record editor uses, against the IlsServices stand-in on
    /// 127.0.0.1. In the yaz-ztest collection only so as not to run beside the other window tests.
    /// </summary>
    [Collection("yaz-ztest")]
    public class IlsClientTests : IDisposable
    {
        private readonly IlsServices.Server ils;

        public IlsClientTests()
        {
            // Asks the OS for a free loopback port and releases it for the ILS server to bind.
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            // Alma accepts "alma-key"; Koha accepts the user and password given here.
            ils = new IlsServices.Server(port, "alma-key", "koha-user", "koha-pass");
        }

        public void Dispose()
        {
            ils.Dispose();
        }

        /// <summary>
        /// Builds a MARCXML collection of one record; a null id leaves out the 001 field, so the
        /// record reads as new.
        /// </summary>
        private static string MarcXml(string id, string title)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><marc:collection xmlns:marc=\"http://www.loc.gov/MARC21/slim\"><marc:record>" +
                "<marc:leader>00000nam a2200000 a 4500</marc:leader>" + (id == null ? "" : "<marc:controlfield tag=\"001\">" + id + "</marc:controlfield>") +
                "<marc:datafield tag=\"245\" ind1=\"0\" ind2=\"0\"><marc:subfield code=\"a\">" + title + "</marc:subfield></marc:datafield></marc:record></marc:collection>";
        }

        [Fact]
        public void Alma_RecordIsCreatedThenUpdatedByItsId()
        {
            // A fresh client with the wrong key is refused.
            Assert.False(new alma_api.Bib_Actions().Authorize(ils.BaseUrl, "wrong-key"));
            var alma = new alma_api.Bib_Actions();
            Assert.True(alma.Authorize(ils.BaseUrl, "alma-key"));

            // With no 001 field there is no id to find, so the result is an empty string.
            Assert.Equal("", alma.GetRecordId(MarcXml(null, "First title"), "001", ""));
            Assert.True(alma.CreateRecord(MarcXml(null, "First title")));
            // After a create, Alma_Response holds the id the server gave the record.
            string id = alma.Alma_Response;
            Assert.Contains("First title", ils.AlmaBibs[id]);

            string changed = MarcXml(id, "Second title");
            Assert.Equal(id, alma.GetRecordId(changed, "001", ""));
            Assert.True(alma.UpdateRecord(changed, id, false));
            Assert.Contains("Second title", ils.AlmaBibs[id]);
            // Updating an id the server does not hold fails.
            Assert.False(alma.UpdateRecord(changed, "999999", false));
        }
        [Fact]
        public void Koha_SessionIsOpened_ThenARecordIsCreatedAndUpdatedByItsControlField()
        {
            // Without an opened session, creating a record fails as well.
            var refused = new koha_api.Bib_Actions { Host = ils.BaseUrl };
            Assert.False(refused.Authorize("koha-user", "wrong"));
            Assert.False(refused.CreateRecord(MarcXml(null, "Title")));

            var koha = new koha_api.Bib_Actions { Host = ils.BaseUrl };
            Assert.True(koha.Authorize("koha-user", "koha-pass"));
            Assert.True(koha.CreateRecord(MarcXml(null, "First title")));
            // The server holds only the created record, so its single key is the new id.
            string id = ils.KohaBibs.Keys.Single();

            // The id goes into 999$d, the field and subfield GetRecordId is told to read.
            string changed = MarcXml(null, "Second title").Replace("</marc:record>",
                "<marc:datafield tag=\"999\" ind1=\" \" ind2=\" \"><marc:subfield code=\"d\">" + id + "</marc:subfield></marc:datafield></marc:record>");
            Assert.Equal(id, koha.GetRecordId(changed, "999", "d"));
            Assert.True(koha.UpdateRecord(changed, id, true));
            Assert.Contains("Second title", ils.KohaBibs[id]);
        }
        [Fact]
        public void Local_EmbeddedClientStoresTheRecordUnderItsId()
        {
            // As the editor does: the client comes from the program's resources by reflection.
            byte[] source;
            // The client assembly is read from the program's embedded resources into a byte array.
            using (Stream rs = typeof(frmQueryLite).Assembly.GetManifestResourceStream("MarcEdit.local_api_mono.dll"))
            {
                source = new byte[rs.Length];
                rs.Read(source, 0, source.Length);
            }
            // Loaded from the bytes and driven by reflection alone, with no compile-time reference
            // to local_api.
            Type t = Assembly.Load(source).GetType("local_api.Bib_Actions");
            object api = Activator.CreateInstance(t);
            t.GetProperty("Database_Host").SetValue(api, ils.BaseUrl, null);
            // With an empty second argument the record is stored under the last argument, 12345;
            // with "db-7" it is stored under db-7, as the asserts below check.
            t.InvokeMember("UpdateRecord", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance,
                null, api, new object[] { "=001  12345\n=245  10$aNew title\n", "", false, "12345" });
            t.InvokeMember("UpdateRecord", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance,
                null, api, new object[] { "=001  12345\n=245  10$aChanged title\n", "db-7", false, "12345" });
            Assert.Contains("New title", ils.LocalRecords["12345"]);
            Assert.Contains("Changed title", ils.LocalRecords["db-7"]);
        }
        [Fact]
        public void Local_SearchWindowListsMatchingRecords_AndAddsTheChosenToTheEditor()
        {
            // Two records are seeded; only the first title contains "gardens".
            ils.LocalRecords["1"] = "=001  1\n=245  10$aGardens of the north\n";
            ils.LocalRecords["2"] = "=001  2\n=245  10$aSea charts\n";
            meEditor editor = new meEditor();
            frmSearchILSGeneric f = new frmSearchILSGeneric { HostName = ils.BaseUrl, TypeOfObject = "local", pCaller = editor };
            f.Show();
            f.Controls.Find("txtSearch", true)[0].Text = "gardens";
            ((Button)f.Controls.Find("cmdSearch", true)[0]).PerformClick();
            ListBox hits = (ListBox)f.Controls.Find("lstResults", true)[0];
            // Each hit is listed by its 245 line.
            Assert.Equal(new[] { "=245  10$aGardens of the north" }, hits.Items.Cast<object>().Select(o => o.ToString()));

            // The chosen hit is downloaded into the editor given as pCaller.
            hits.SelectedIndex = 0;
            ((Button)f.Controls.Find("cmdDownload", true)[0]).PerformClick();
            RichTextBox text = (RichTextBox)typeof(meEditor).GetField("rtxt_Edit", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
            Assert.Contains("=001  1", text.Text);
            f.Close();
        }
    }
}

namespace MarcEdit.Tests
{
    /// <summary>
    /// The record editor's ILS and Z39.50 menus: records sent to the library system stand-ins and
    /// to yaz-ztest's update service, and the ILS search window opened on the profile's server.
    /// </summary>
    [Collection("yaz-ztest")]
    public class EditorIlsTests : IDisposable
    {
        private readonly YazZtestServer server;
        private readonly IlsServices.Server ils;
        private readonly string home = Path.Combine(Path.GetTempPath(), "ils" + Guid.NewGuid().ToString("N"));
        private readonly List<string> messages = new List<string>();
        private readonly Timer dialogs = new Timer { Interval = 50 };

        public EditorIlsTests(YazZtestServer server)
        {
            this.server = server;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Directory.CreateDirectory(Path.Combine(home, "marcedit7", "configs"));
            // Replaced unconditionally so these tests never read paths from an earlier test's
            // instances.
            cglobal.mglobal = new mglobal();
            cglobal.cxmlini = new cxmlini();
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            ils = new IlsServices.Server(port, "alma-key", "koha-user", "koha-pass");
            // Both services point at the same yaz-ztest server; service 2, "ils server", is the
            // one the profile names through ils_z3950_id.
            File.WriteAllText(cglobal.mglobal.MEBatchPath(),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><mebatch_db><config><id>3</id><current_id>1</current_id><limit>10</limit><last_index>0</last_index></config>" +
                "<service id=\"1\"><name>first</name><type>z39.50</type><host>127.0.0.1</host><port>" + server.Port + "</port><database>Default</database><syntax>USMARC</syntax></service>" +
                "<service id=\"2\"><name>ils server</name><type>z39.50</type><host>127.0.0.1</host><port>" + server.Port + "</port><database>Default</database><syntax>USMARC</syntax></service></mebatch_db>");
            // Message boxes are read and answered No (or OK, when that is their only button).
            dialogs.Tick += (s, e) =>
            {
                Form d = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                MainWindowTests.Listed(d);
                FieldInfo text = d == null ? null : d.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                // Only message boxes are handled; other modal dialogs are left for the test to
                // close.
                if (text == null) return;
                messages.Add((string)text.GetValue(d));
                (d.Controls.OfType<Button>().FirstOrDefault(x => x.Text == "No") ?? d.Controls.OfType<Button>().First()).PerformClick();
            };
            dialogs.Start();
        }

        public void Dispose()
        {
            dialogs.Dispose();
            ils.Dispose();
            try { Directory.Delete(home, true); } catch { }
        }

        /// <summary>
        /// Writes the integration profile: system name, host, user, encrypted password, Z39.50
        /// service 2 and 999$d as the field that carries record ids.
        /// </summary>
        private void Settings(string name, string user, string password)
        {
            File.WriteAllText(cglobal.mglobal.IntegrationConfigPath(), "<?xml version=\"1.0\" encoding=\"utf-8\"?><appsettings><integrations><ils_name>" + name +
                "</ils_name><ils_hostname>" + ils.BaseUrl + "</ils_hostname><ils_username>" + user + "</ils_username><ils_password>" + cglobal.mglobal.Encrypt(password, "ENCRYPTION_KEY_PLACEHOLDER") +
                "</ils_password><ils_z3950_id>2</ils_z3950_id><ils_control_field>999</ils_control_field><ils_control_field_subfield>d</ils_control_field_subfield></integrations></appsettings>");
        }

        /// <summary>
        /// The editor's text box is filled directly, with records separated by blank lines.
        /// </summary>
        private static meEditor Editor(string text)
        {
            meEditor editor = new meEditor(null);
            ((RichTextBox)typeof(meEditor).GetField("rtxt_Edit", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor)).Text = text;
            return editor;
        }

        /// <summary>
        /// Invokes a private editor handler with the editor as sender.
        /// </summary>
        private static void Call(meEditor editor, string handler)
        {
            typeof(meEditor).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { editor, EventArgs.Empty });
        }

        [Fact]
        public void AlmaUpdate_CreatesTheNewRecord_AndUpdatesTheOneWithAnId()
        {
            Settings("Alma", "u", "alma-key");
            ils.AlmaBibs["5001"] = "<record/>";
            ils.AlmaHoldings["5001"] = new SortedDictionary<string, string> { { "22", "<record/>" } };
            // Three records: one with no 001, one with 001 5001, and a holding that names bib 5001
            // and holding 22 in its 999 field.
            meEditor editor = Editor("=LDR  00000nam  2200000 a 4500\n=245  10$aA new book\n\n=LDR  00000nam  2200000 a 4500\n=001  5001\n=245  10$aAn edited book\n\n" +
                "=LDR  00000nx  a22000001n 4500\n=004  5001\n=852  0\\$bSTACKS\n=999  \\\\$aALMA_BIB_NUMBER$b5001$c22\n\n");
            // The record with no id is created, the one with 001 5001 is updated, and the
            // holding's ALMA_BIB_NUMBER field is stripped before holding 22 is written.
            Call(editor, "updateCreateToolStripMenuItem_Click");
            Assert.Contains("An edited book", ils.AlmaBibs["5001"]);
            Assert.Single(ils.AlmaBibs.Values, r => r.Contains("A new book"));
            Assert.Contains("STACKS", ils.AlmaHoldings["5001"]["22"]);
            Assert.DoesNotContain("ALMA_BIB_NUMBER", ils.AlmaHoldings["5001"]["22"]);
            Assert.Contains("Records Processed: 3", messages);
        }

        [Fact]
        public void AlmaProfileSavedByTheProfileWizard_ReachesTheUpdate()
        {
            File.WriteAllText(cglobal.mglobal.IntegrationConfigPath(), "<?xml version=\"1.0\" encoding=\"utf-8\"?><appsettings><integrations></integrations></appsettings>");
            // The wizard saves a "default" Alma profile in place of the Settings helper; the
            // update below reaches the server only if the editor reads that profile.
            using (var wizard = new frmILSProfileWizard())
            {
                wizard.Show();
                Func<string, Control> get = n => (Control)typeof(frmILSProfileWizard).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);
                get("txtProfileName").Text = "default";
                ((ComboBox)get("cmbILS")).SelectedItem = "Alma";
                get("txtHostname").Text = ils.BaseUrl;
                get("txtPassword").Text = "alma-key";
                ((Button)get("cmdSave")).PerformClick();
            }
            ils.AlmaBibs["5001"] = "<record/>";
            meEditor editor = Editor("=LDR  00000nam  2200000 a 4500\n=001  5001\n=245  10$aAn edited book\n\n");
            Call(editor, "updateCreateToolStripMenuItem_Click");
            Assert.Contains("An edited book", ils.AlmaBibs["5001"]);
        }

        [Fact]
        public void AlmaIsChosenFromThePreferencesList()
        {
            File.WriteAllText(cglobal.mglobal.IntegrationConfigPath(), "<?xml version=\"1.0\" encoding=\"utf-8\"?><appsettings><integrations></integrations></appsettings>");
            using (var f = new frmOptions())
            {
                f.Show();
                Func<string, object> get = n => typeof(frmOptions).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                ((CheckBox)get("ck_ils_enable")).Checked = true;
                ((ListBox)get("lst_ils")).SelectedItem = "Alma";
                // Invoked directly with the profile name "default" after the list selection.
                typeof(frmOptions).GetMethod("SaveILSProfile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { "default" });
            }
            string name = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_name", "", ref name);
            Assert.Equal("Alma", name);
        }

        [Fact]
        public void KohaUpdate_CreatesAndUpdatesByTheControlField()
        {
            Settings("Koha", "koha-user", "koha-pass");
            ils.KohaBibs["7"] = "<record/>";
            // The record with 999$d7 updates bib 7; the one without is created under a new id.
            meEditor editor = Editor("=LDR  00000nam  2200000 a 4500\n=245  10$aA new book\n\n=LDR  00000nam  2200000 a 4500\n=245  10$aAn edited book\n=999  \\\\$d7\n\n");
            Call(editor, "updateCreateToolStripMenuItem_Click");
            Assert.Contains("An edited book", ils.KohaBibs["7"]);
            Assert.Single(ils.KohaBibs.Values, r => r.Contains("A new book"));
        }

        [Fact]
        public void LocalUpdate_StoresEachRecordUnderItsId()
        {
            Settings("local", "", "");
            // The first record is stored under its 001, 12345. The second carries 901$aID77, so it
            // is stored under "77" with its 901 removed and 001 999 ignored.
            meEditor editor = Editor("=LDR  00000nam  2200000 a 4500\n=001  12345\n=245  10$aA new book\n\n=LDR  00000nam  2200000 a 4500\n=001  999\n=901  \\\\$aID77\n=245  10$aAn edited book\n\n");
            Call(editor, "updateCreateToolStripMenuItem_Click");
            Assert.Contains("A new book", ils.LocalRecords["12345"]);
            Assert.Contains("An edited book", ils.LocalRecords["77"]);
            Assert.DoesNotContain("=901", ils.LocalRecords["77"]);
        }

        [Fact]
        public void IlsSearch_OpensTheSearchWindowOnTheProfilesServer()
        {
            Settings("Alma", "u", "alma-key");
            meEditor editor = Editor("");
            // Opens the search window on the profile's Z39.50 service 2 alone.
            Call(editor, "mnu_ils_search_Click");
            frmQueryLite q = Application.OpenForms.OfType<frmQueryLite>().Single();
            Assert.Equal("ils server", ((Label)q.Controls.Find("lbdbtitle", true)[0]).Text);
            Assert.Equal("2", q._DB.id);
            Assert.Single(q.DB_Array);
            q.Close();
        }

        [Fact]
        public void Z3950UpdateAndDelete_AreSentToTheServerSearched()
        {
            meEditor editor = Editor("=LDR  00000nam  2200000 a 4500\n=001  11224466\n=245  10$aHow to program a computer\n\n");
            frmQueryLite q = new frmQueryLite();
            // The editor's objQ is set to a fresh search window, whose loaded database receives
            // the update and the delete.
            typeof(meEditor).GetField("objQ", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(editor, q);
            Call(editor, "uploadEditedRecordToolStripMenuItem_Click");
            Call(editor, "toolz3950delete_Click");
            // Each action ends with its own confirmation message, update first, then delete.
            Assert.Equal(new[] { "You're Record has been updated.", "You're Record has been submitted for deletion." }, messages);
        }
    }
}
