/*
 * Drives the program's file tools through their WinForms forms, as a user would, and checks the
 * files and labels they produce. FileToolsBase gives each test its own temporary folder and points
 * XDG_CONFIG_HOME under it. It also builds ISO 2709 input by hand and finds controls by name. Its
 * Run method shows a form, runs the test's actions, and dismisses any modal dialog on a timer so a
 * message box cannot block the test. Each test writes its inputs under F(...), fills text boxes,
 * clicks the form's button and asserts on the output. Disposal then restores the variable and
 * deletes the folder.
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
    // The file tools through their forms: MARC Tools, frmUtilities panels, the batch processor,
    // character conversion, detection and the file characterization report.
    // Forms and the user data folder (XDG_CONFIG_HOME, pointed at the test's folder) are shared,
    // so these run alone.
    [CollectionDefinition("FileTools", DisableParallelization = true)]
    public class FileToolsCollection { }

    // The folder, settings and helpers these tests and CharacterSetTests share.
    public abstract class FileToolsBase : IDisposable
    {
        /// <summary>
        /// The folder is named with a fresh GUID, and xUnit makes a new instance for each test, so
        /// every test starts with an empty folder of its own.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "filetools_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the value from
        /// before the constructor overwrites it; Dispose puts it back, which clears the variable if
        /// it was null.
        /// </summary>
        readonly string oldXdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        /// <summary>
        /// The variable is set before cglobal's shared objects are replaced, so the new mglobal and
        /// cxmlini are created with the test's config folder already in place. Nothing from an
        /// earlier test's objects carries over.
        /// </summary>
        protected FileToolsBase()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", F("config"));
            cglobal.mglobal = new mglobal();
            cglobal.cxmlini = new cxmlini();
        }

        public void Dispose()
        {
            // This runs before the folder is deleted, so the variable never points at a folder
            // that is gone while another test could still start.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldXdg);
            // Deletion is recursive, and any failure is swallowed, for instance a file a form
            // still holds open. Cleanup then never fails a test that passed.
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// Every input and output path goes through here, so all test files live under the per-test
        /// folder.
        /// </summary>
        protected string F(string name) => Path.Combine(dir, name);

        // ISO 2709 built by hand: leader, directory, fields; bytes are Latin-1 characters.
        protected static byte[] Record(string leader, params string[] fields)
        {
            // dirs collects the 12-character directory entries and data the field bodies. Both are
            // built in field order, so offsets follow the order the fields are given.
            var dirs = new StringBuilder(); var data = new StringBuilder();
            foreach (var f in fields)
            {
                // Each field string is its 3-character tag followed by its content; the stored
                // length counts the 0x1E field terminator.
                string body = f.Substring(3) + "\x1E";
                // Each entry is tag, 4-digit length and 5-digit start offset within the data. For
                // Rec("id1", "First") that gives "001" "0004" "00000", then "245" "0021" "00004".
                dirs.Append(f.Substring(0, 3)).Append(body.Length.ToString("0000")).Append(data.Length.ToString("00000"));
                data.Append(body);
            }
            // The base address is the 24-byte leader plus the directory plus its 0x1E terminator,
            // so two fields give 24 + 24 + 1 = 49.
            int baseAddr = 24 + dirs.Length + 1;
            // Only leader positions 5–11 and 17–23 are taken from the argument; the record length
            // and base address positions are filled in here.
            string rec = leader.Substring(5, 7) + baseAddr.ToString("00000") + leader.Substring(17) + dirs + "\x1E" + data + "\x1D";
            // Five is added for the length digits being prepended, so Rec("id1", "First") comes to
            // 70 + 5 = 75 bytes, equal to base address 49 plus 25 data bytes plus the 0x1D
            // terminator.
            rec = (rec.Length + 5).ToString("00000") + rec;
            // Code page 28591 maps each char 0–255 to one byte, so escape characters written into
            // a field, such as \xE2, reach the file as that exact byte.
            return Encoding.GetEncoding(28591).GetBytes(rec);
        }

        /// <summary>
        /// The two leaders differ only at position 9, a space here and 'a' in LdrUtf8, the MARC 21
        /// flag for Unicode content.
        /// </summary>
        protected const string Ldr = "00000nam  2200000 a 4500";
        protected const string LdrUtf8 = "00000nam a2200000 a 4500";
        /// <summary>
        /// Each record has a 001 with the given id and a 245 with indicators 10, $a title plus "
        /// /", and $c "Author.". Tests match against these exact strings.
        /// </summary>
        protected static byte[] Rec(string id, string title) => Record(Ldr, "001" + id, "24510\x1F" + "a" + title + " /\x1F" + "cAuthor.");
        /// <summary>
        /// Two is the id1 and id2 records back to back; several tests compare output bytes to it
        /// exactly.
        /// </summary>
        protected static readonly byte[] Two = Rec("id1", "First").Concat(Rec("id2", "Second")).ToArray();

        /// <summary>
        /// The search covers nested containers, and Single throws unless exactly one control has
        /// that name. A wrong name or type fails the test at once rather than acting on the wrong
        /// control.
        /// </summary>
        protected static T C<T>(Control f, string name) where T : Control => (T)f.Controls.Find(name, true).Single();

        // Shows the form, runs act, and closes any message box the job raises meanwhile.
        protected static void Run(Form f, Action act, List<string> messages = null)
        {
            // This WinForms timer ticks on the UI thread, and a modal dialog pumps messages while
            // it is open. Ticks therefore fire even while act is blocked inside a dialog that act
            // opened.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The list is copied before closing any dialog, because closing changes
                // Application.OpenForms while it is being enumerated; the form under test is never
                // closed here even when modal.
                foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => x != f && x.Modal && x.Visible).ToList())
                {
                    MainWindowTests.Listed(d);
                    // A message box draws its text itself; it is kept in a field.
                    messages?.Add(string.Join(" ", d.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(d))));
                    // Closing a dialog lets the ShowDialog call that opened it return, so the job
                    // running inside act continues.
                    d.Close();
                }
            };
            // Show and one DoEvents come before act, so the form's load handlers have run by the
            // time act touches its controls.
            f.Show();
            Application.DoEvents();
            // The timer starts only after the form is up, so it cannot dismiss dialogs raised
            // while the form loads.
            timer.Start();
            try { act(); }
            finally { timer.Dispose(); f.Close(); f.Dispose(); }
        }

        /// <summary>
        /// The panel is made visible before the test runs, so the panel's controls are the ones
        /// shown when the test fills them.
        /// </summary>
        protected static frmUtilities Utilities(string panel)
        {
            var f = new frmUtilities();
            f.Show();
            f.SetPanelVisible(C<Panel>(f, panel));
            return f;
        }
    }

    [Collection("FileTools")]
    public class FileToolsTests : FileToolsBase
    {
        [Fact]
        public void MarcTools_BreaksAndMakesTwoRecords()
        {
            File.WriteAllBytes(F("in.mrc"), Two);
            var t = new frmTools();
            Run(t, () =>
            {
                // The same form is reused for both directions: setting pSetFunction switches the
                // job before each click.
                t.pSetFunction = frmTools.opt_func.breaker;
                C<TextBox>(t, "txtSource").Text = F("in.mrc");
                C<TextBox>(t, "txtDest").Text = F("out.mrk");
                C<Button>(t, "cmdExecute").PerformClick();
                Assert.StartsWith("2 records", C<Label>(t, "txt_Results").Text);
                string mrk = File.ReadAllText(F("out.mrk"));
                // Splitting on "=LDR" gives one more piece than there are leaders, so 2 means
                // exactly two records were written.
                Assert.Equal(2, mrk.Split(new[] { "=LDR" }, StringSplitOptions.None).Length - 1);
                Assert.Contains("=245  10$aSecond /$cAuthor.", mrk);

                t.pSetFunction = frmTools.opt_func.maker;
                C<TextBox>(t, "txtSource").Text = F("out.mrk");
                C<TextBox>(t, "txtDest").Text = F("back.mrc");
                C<Button>(t, "cmdExecute").PerformClick();
                Assert.StartsWith("2 records", C<Label>(t, "txt_Results").Text);
                // Byte equality with Two shows that breaking and making again changes nothing. It
                // also shows that Record builds exactly what the maker writes.
                Assert.Equal(Two, File.ReadAllBytes(F("back.mrc")));
            });
        }

        [Fact]
        public void MarcTools_MarcToMarcXmlAndBack()
        {
            File.WriteAllBytes(F("in.mrc"), Two);
            var t = new frmTools();
            Run(t, () =>
            {
                t.pSetFunction = frmTools.opt_func.mxml;
                C<TextBox>(t, "txtSource").Text = F("in.mrc");
                C<TextBox>(t, "txtDest").Text = F("out.xml");
                C<Button>(t, "cmdExecute").PerformClick();
                Assert.StartsWith("2 records", C<Label>(t, "txt_Results").Text);
                Assert.Contains(">First /<", File.ReadAllText(F("out.xml")));

                t.pSetFunction = frmTools.opt_func.xmarc;
                C<TextBox>(t, "txtSource").Text = F("out.xml");
                C<TextBox>(t, "txtDest").Text = F("back.mrc");
                C<Button>(t, "cmdExecute").PerformClick();
                // The file is read as UTF-8 because it came from XML. Two 0x1D terminators mean
                // two records, and "id2\x1E" shows the 001 content with its field terminator.
                string back = Encoding.UTF8.GetString(File.ReadAllBytes(F("back.mrc")));
                Assert.Equal(2, back.Count(c => c == '\x1D'));
                Assert.Contains("id2\x1E", back);
                Assert.Contains("\x1F" + "aSecond /", back);
            });
        }

        [Fact]
        public void MarcTools_RunsAFunctionOfTheXmlFunctionList()
        {
            string configs = cglobal.mglobal.ConfigDataPath();
            Directory.CreateDirectory(configs);
            // The settings file names xml_functions.txt as the function list, which frmTools reads
            // from the config data folder created just above.
            File.WriteAllText(cglobal.mglobal.XMLPath(), "<appsettings><configs><xml_function_list>xml_functions.txt</xml_function_list></configs></appsettings>");
            File.WriteAllText(F("titles.xsl"), "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\" xmlns:m=\"http://www.loc.gov/MARC21/slim\">" +
                "<xsl:template match=\"/\"><titles><xsl:for-each select=\"//m:datafield[@tag='245']/m:subfield[@code='a']\"><t><xsl:value-of select=\".\"/></t></xsl:for-each></titles></xsl:template></xsl:stylesheet>");
            // An XML => MARC function run by SAXON (engine 2); the stylesheet names no encoding.
            File.WriteAllText(F("book.xsl"), "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:template match=\"/\">" +
                "<collection xmlns=\"http://www.loc.gov/MARC21/slim\"><record><leader>00000nam a2200000 a 4500</leader><controlfield tag=\"001\">id1</controlfield>" +
                "<datafield tag=\"245\" ind1=\"1\" ind2=\"0\"><subfield code=\"a\"><xsl:value-of select=\"book\"/></subfield></datafield></record></collection></xsl:template></xsl:stylesheet>");
            File.WriteAllText(F("book.xml"), "<book>M\u00FCller</book>");
            // Each tab-separated line begins with the name shown in lst_XML and the stylesheet
            // path. The later columns are given as they stand, differing between the two
            // functions.
            File.WriteAllText(Path.Combine(configs, "xml_functions.txt"), "MARC => Titles\t" + F("titles.xsl") + "\t0\t2\t\t\t1\nBook => MARC\t" + F("book.xsl") + "\t2\t0\t\t\t2\n");
            File.WriteAllBytes(F("in.mrc"), Two);
            var t = new frmTools();
            Run(t, () =>
            {
                C<ListBox>(t, "lst_XML").SelectedItem = "MARC => Titles";
                C<TextBox>(t, "txtSource").Text = F("in.mrc");
                C<TextBox>(t, "txtDest").Text = F("titles.xml");
                C<Button>(t, "cmdExecute").PerformClick();
                Assert.StartsWith("2 records", C<Label>(t, "txt_Results").Text);
                // The titles come out in record order with their " /" kept, which shows the
                // stylesheet ran over MARCXML made from the MARC input.
                Assert.Contains("<t>First /</t><t>Second /</t>", File.ReadAllText(F("titles.xml")));

                C<ListBox>(t, "lst_XML").SelectedItem = "Book => MARC";
                C<TextBox>(t, "txtSource").Text = F("book.xml");
                C<TextBox>(t, "txtDest").Text = F("book.mrc");
                C<Button>(t, "cmdExecute").PerformClick();
                Assert.StartsWith("1 records", C<Label>(t, "txt_Results").Text);
                // The ü must survive from book.xml into the MARC output, although book.xsl
                // declares no output encoding.
                Assert.Contains("\x1F" + "aM\u00FCller\x1E", File.ReadAllText(F("book.mrc")));
            });
        }

        [Fact]
        public void TabExport_Writes001And245a()
        {
            File.WriteAllBytes(F("in.mrc"), Two);
            var f = Utilities("PTabbed");
            Run(f, () =>
            {
                C<TextBox>(f, "txtTSource").Text = F("in.mrc");
                C<TextBox>(f, "txtTDest").Text = F("out.txt");
                C<Button>(f, "cmdTNext").PerformClick();
                // cmdTNext validates the source and destination and moves on to the field list
                // panel; the export is run from there.
                Assert.True(C<Panel>(f, "PTab2").Visible);
                C<ListBox>(f, "lst_args").Items.AddRange(new object[] { "001", "245$a" });
                C<CheckBox>(f, "ck_normalize").Checked = true;
                C<Button>(f, "cmdTExport").PerformClick();
                // The 245$a values in the records end in " /", and the expected cells have none,
                // with ck_normalize checked. Each record gives one line: 001, a tab, then 245$a.
                Assert.Equal(new[] { "id1\tFirst", "id2\tSecond" }, File.ReadAllLines(F("out.txt")));
            });
        }

        [Fact]
        public void Join_TwoFilesIntoOne()
        {
            File.WriteAllBytes(F("a.mrc"), Rec("id1", "First"));
            File.WriteAllBytes(F("b.mrc"), Rec("id2", "Second"));
            var f = Utilities("PJOIN");
            Run(f, () =>
            {
                C<CheckBox>(f, "ck_JoinIndividual").Checked = true;
                // Several source files are given in one box, separated by semicolons.
                C<TextBox>(f, "txtJoinSource").Text = F("a.mrc") + ";" + F("b.mrc");
                C<TextBox>(f, "txtJoinDest").Text = F("joined.mrc");
                C<Button>(f, "cmdJoin").PerformClick();
                // The joined file equals Two byte for byte, so the files are joined in the order
                // listed with nothing added between them.
                Assert.Equal(Two, File.ReadAllBytes(F("joined.mrc")));
                Assert.True(C<LinkLabel>(f, "lnkJoinedFiles").Visible);
            });
        }

        [Fact]
        public void Split_ThreeRecordsIntoFilesOfOne()
        {
            File.WriteAllBytes(F("in.mrc"), Two.Concat(Rec("id3", "Third")).ToArray());
            var f = Utilities("PSplit");
            Run(f, () =>
            {
                C<TextBox>(f, "txtSplitSource").Text = F("in.mrc");
                C<TextBox>(f, "txtSplitDest").Text = F("split");
                C<TextBox>(f, "txtSplitRecords").Text = "1";
                C<Button>(f, "cmdSplit").PerformClick();
                // Sorting the names is relied on to put the files in record order, so the third
                // file must hold id3.
                string[] files = Directory.GetFiles(F("split")).OrderBy(x => x).ToArray();
                Assert.Equal(3, files.Length);
                Assert.Equal(Rec("id3", "Third"), File.ReadAllBytes(files[2]));
            });
        }

        [Fact]
        public void Merge_TwoFilesBy001()
        {
            // Both files are in mnemonic form; the source has id1 and id2 and the merge file only
            // id2, which carries the extra 500.
            File.WriteAllText(F("src.mrk"), "=LDR  00000nam  2200000 a 4500\r\n=001  id1\r\n=245  10$aFirst\r\n\r\n=LDR  00000nam  2200000 a 4500\r\n=001  id2\r\n=245  10$aSecond\r\n\r\n");
            File.WriteAllText(F("merge.mrk"), "=LDR  00000nam  2200000 a 4500\r\n=001  id2\r\n=245  10$aOther\r\n=500  \\\\$aMerged note.\r\n\r\n");
            var f = Utilities("PMerge1");
            Run(f, () =>
            {
                C<TextBox>(f, "txt_merge_Source").Text = F("src.mrk");
                C<TextBox>(f, "txt_merge_merge").Text = F("merge.mrk");
                C<TextBox>(f, "txt_merge_save").Text = F("saved.mrk");
                C<ComboBox>(f, "cmb_merge_id").Text = "001";
                C<Button>(f, "cmd_merge_next").PerformClick();
                Assert.True(C<Panel>(f, "P_Merge_SelectFields").Visible);
                C<ListBox>(f, "lst_merge_merge_field").Items.Add("500");
                // button2 runs the merge from the field selection panel; the final panel then
                // shows and saved.mrk has been written.
                C<Button>(f, "button2").PerformClick();
                Assert.True(C<Panel>(f, "P_Merge_Final").Visible);
                string saved = File.ReadAllText(F("saved.mrk"));
                // Splitting on "=LDR" and dropping empty pieces leaves one string per record, in
                // file order: recs[0] is id1, recs[1] is id2.
                string[] recs = saved.Split(new[] { "=LDR" }, StringSplitOptions.RemoveEmptyEntries);
                Assert.DoesNotContain("Merged note.", recs[0]);
                // Only the record whose 001 matches gets the 500, and id1 stays without it.
                Assert.Contains("=500  \\\\$aMerged note.", recs[1]);
            });
        }

        [Fact]
        public void Batch_BreaksEachFileOfAFolder()
        {
            Directory.CreateDirectory(F("batch"));
            File.WriteAllBytes(F("batch/a.mrc"), Rec("id1", "First"));
            File.WriteAllBytes(F("batch/b.mrc"), Rec("id2", "Second"));
            // The text file is in the folder to show that the ".mrc" filter skips files with other
            // extensions.
            File.WriteAllText(F("batch/notes.txt"), "not MARC");
            var f = new frmBatchProcessRecords();
            var messages = new List<string>();
            Run(f, () =>
            {
                C<TextBox>(f, "txt_BSource").Text = F("batch");
                C<TextBox>(f, "txt_BFile").Text = ".mrc";
                // Function 0 is the one this test expects to write a .mrk for each .mrc.
                C<ComboBox>(f, "cmb_Functions").SelectedIndex = 0;
                C<Button>(f, "cmdBProcess").PerformClick();
                // Outputs go to a processed_files subfolder of the source, named after each input
                // with a new extension.
                string[] made = Directory.GetFiles(F("batch/processed_files")).Select(Path.GetFileName).OrderBy(x => x).ToArray();
                Assert.Equal(new[] { "a.mrk", "b.mrk" }, made);
                Assert.Contains("=001  id2", File.ReadAllText(F("batch/processed_files/b.mrk")));
                Assert.StartsWith("Files have been processed", C<Label>(f, "lb_bProccess_status").Text);
                // A second run reports its own files, not the sum of both runs.
                C<Button>(f, "cmdBProcess").PerformClick();

                // A run cancelled from its status window, then another: the new run's status window counts its work.
                FieldInfo cancel = typeof(frmBatchProcessRecords).GetField("bcancel_process", BindingFlags.Instance | BindingFlags.NonPublic);
                // Both fields are private, so reflection reaches the cancel flag and the engine
                // whose UpdateStatus event fires during a run.
                FieldInfo engine = typeof(frmBatchProcessRecords).GetField("objMARC", BindingFlags.Instance | BindingFlags.NonPublic);
                // The cancel aborts the worker, here waiting in the handler; the worker takes the abort back and ends its run.
                ((mengine60.mengine60)engine.GetValue(f)).UpdateStatus += (s, e) =>
                {
                    // The handler raises the cancel flag while the run is in progress. It then
                    // blocks forever so the worker stays inside the handler until the form aborts
                    // it.
                    cancel.SetValue(f, true);
                    // Sleep(-1) waits with no timeout. ResetAbort lets the worker thread go on
                    // after the abort, as the comment above describes.
                    try { System.Threading.Thread.Sleep(-1); } catch (System.Threading.ThreadAbortException) { System.Threading.Thread.ResetAbort(); }
                };
                C<Button>(f, "cmdBProcess").PerformClick();
                // Events are pumped for one second so the cancelled run can finish and its status
                // window can close before the next click.
                for (DateTime end = DateTime.Now.AddSeconds(1); DateTime.Now < end; ) Application.DoEvents();
                C<Button>(f, "cmdBProcess").PerformClick();
                FieldInfo status = typeof(frmBatchProcessRecords).GetField("objStatus", BindingFlags.Instance | BindingFlags.NonPublic);
                // The new run's status caption must end in dots and a number; reflection reaches
                // its status window through objStatus.
                Assert.Matches(@"\.\.\d+$", ((frmStatus)status.GetValue(f)).lbCaption.Text);
            }, messages);
            // Only the last message box is checked; it comes from the final run, which found two
            // files.
            Assert.Contains("2 files have been generated.", messages.Last());
        }

        [Fact]
        public void Batch_RunsASavedTaskOverEachFileOfAFolder()
        {
            string tasks = cglobal.mglobal.TaskDataPath(false);
            Directory.CreateDirectory(tasks);
            // The path is joined by plain concatenation, so TaskDataPath(false) must end with a
            // separator for the file to land inside the task folder.
            File.WriteAllText(tasks + "add590.txt", "ADD\t590\t\\\\$aLocal.\t0\t\r\n");
            // _tasks.txt maps a display name to its task file, and ticking ck_bTask loads these
            // names into cmb_Functions.
            File.WriteAllText(tasks + "_tasks.txt", "Add a note\tadd590.txt\r\n");
            Directory.CreateDirectory(F("batch"));
            File.WriteAllText(F("batch/a.mrk"), "=LDR  00000nam  2200000 a 4500\r\n=001  id1\r\n=245  10$aFirst\r\n\r\n");
            File.WriteAllText(F("batch/b.mrk"), "=LDR  00000nam  2200000 a 4500\r\n=001  id2\r\n=245  10$aSecond\r\n\r\n");
            var f = new frmBatchProcessRecords();
            Run(f, () =>
            {
                C<TextBox>(f, "txt_BSource").Text = F("batch");
                C<TextBox>(f, "txt_BFile").Text = ".mrk";
                C<CheckBox>(f, "ck_bTask").Checked = true;
                Assert.Equal("Add a note", C<ComboBox>(f, "cmb_Functions").Text);
                C<Button>(f, "cmdBProcess").PerformClick();
                foreach (var (name, id) in new[] { ("a.mrk", "id1"), ("b.mrk", "id2") })
                {
                    string made = File.ReadAllText(F("batch/processed_files/" + name));
                    Assert.Contains("=001  " + id, made);
                    Assert.Contains("=590  \\\\$aLocal.", made);
                }

                // With subfolders, from a folder named without a closing separator: each file once, into its processed_files.
                Directory.CreateDirectory(F("tree/sub"));
                File.Copy(F("batch/a.mrk"), F("tree/a.mrk"));
                File.Copy(F("batch/b.mrk"), F("tree/sub/b.mrk"));
                C<TextBox>(f, "txt_BSource").Text = F("tree");
                C<CheckBox>(f, "ckBatchProcessSubfolders").Checked = true;
                C<Button>(f, "cmdBProcess").PerformClick();
                // The list holds exactly a.mrk and b.mrk, so the file in sub is processed once and
                // its output lands in the top folder's processed_files.
                Assert.Equal(new[] { "a.mrk", "b.mrk" }, Directory.GetFiles(F("tree/processed_files")).Select(Path.GetFileName).OrderBy(x => x));
            });
        }

        [Fact]
        public void Batch_ConvertsJsonToMarcThroughSubfolders()
        {
            Directory.CreateDirectory(F("json/sub"));
            // Each JSON file holds one record with the leader and a 001; bad.json is not JSON, so
            // it gives a failure to report.
            File.WriteAllText(F("json/a.json"), "[{\"leader\":\"" + Ldr + "\",\"fields\":[{\"001\":\"id1\"}]}]");
            File.WriteAllText(F("json/sub/b.json"), "[{\"leader\":\"" + Ldr + "\",\"fields\":[{\"001\":\"id2\"}]}]");
            File.WriteAllText(F("json/bad.json"), "not JSON");
            var f = new frmBatchProcessRecords();
            Run(f, () =>
            {
                C<TextBox>(f, "txt_BSource").Text = F("json");
                C<TextBox>(f, "txt_BFile").Text = ".json";
                // Item 5 is the function this test expects to turn .json files into .mrc files.
                C<ComboBox>(f, "cmb_Functions").SelectedIndex = 5;
                C<CheckBox>(f, "ckBatchProcessSubfolders").Checked = true;
                C<Button>(f, "cmdBProcess").PerformClick();
                Assert.Equal(new[] { "a.mrc", "b.mrc" }, Directory.GetFiles(F("json/processed_files")).Select(Path.GetFileName).OrderBy(x => x));
                Assert.Contains("id2", File.ReadAllText(F("json/processed_files/b.mrc")));
                // The failed file is listed in a results window of the program's own thread.
                frmResults listed = Application.OpenForms.OfType<frmResults>().Single(r => r.rEdit.Text.Contains("bad.json"));
                // InvokeRequired being false shows the results window was created on the test's
                // own UI thread, so the test can read it and close it directly.
                Assert.False(listed.InvokeRequired);
                listed.Close();
            });
        }

        [Fact]
        public void CharacterConversion_Marc8ToUtf8KeepsTheDiacritic()
        {
            // MARC-8 0xE2 is the combining acute, written before the letter it sits on.
            File.WriteAllBytes(F("m8.mrc"), Record(Ldr, "001id1", "24510\x1F" + "aCaf\xE2" + "e."));
            var f = new frmCharacterConversions();
            var messages = new List<string>();
            Run(f, () =>
            {
                C<TextBox>(f, "txtSource").Text = F("m8.mrc");
                C<TextBox>(f, "txtDest").Text = F("utf8.mrc");
                C<ComboBox>(f, "cmd_encoding").Text = "MARC8";
                C<ComboBox>(f, "cmbfinal").Text = "UTF8";
                C<Button>(f, "cmdOK").PerformClick();
                string rec = Encoding.UTF8.GetString(File.ReadAllBytes(F("utf8.mrc")));
                // Position 9 of the converted record's leader must now be 'a', the MARC 21 flag
                // for Unicode.
                Assert.Equal('a', rec[9]);
                // Composing to Form C first makes the test pass whether the é is written as one
                // code point or as e with a combining acute.
                Assert.Contains("Café.", rec.Normalize(NormalizationForm.FormC));
                // Results windows from this run are closed here, so the emptiness check below sees
                // only what the next run opens.
                Application.OpenForms.OfType<frmResults>().ToList().ForEach(r => r.Close());

                // A typed character set that is not in the list is reported, and nothing is said to be converted.
                C<TextBox>(f, "txtDest").Text = F("other.mrc");
                C<ComboBox>(f, "cmbfinal").Text = "latin1";
                C<Button>(f, "cmdOK").PerformClick();
                Assert.False(File.Exists(F("other.mrc")));
                Assert.Empty(Application.OpenForms.OfType<frmResults>());
            }, messages);
            // Exactly one message box appears across both runs. The join in Run can leave extra
            // spaces, so each message is trimmed.
            Assert.Equal(new[] { "Unknown character set: latin1" }, messages.Select(m => m.Trim()));
        }

        [Fact]
        public void UtilitiesMarc8ToUtf8Panel_ConvertsTheDiacritic()
        {
            File.WriteAllBytes(F("m8.mrc"), Record(Ldr, "001id1", "24510\x1F" + "aCaf\xE2" + "e."));
            var f = Utilities("PMARC8toUTF8");
            Run(f, () =>
            {
                C<TextBox>(f, "txtM8Source").Text = F("m8.mrc");
                C<TextBox>(f, "txtM8Dest").Text = F("utf8.mrc");
                C<Button>(f, "cmdM8Convert").PerformClick();
                string rec = Encoding.UTF8.GetString(File.ReadAllBytes(F("utf8.mrc")));
                Assert.Contains("Café.", rec.Normalize(NormalizationForm.FormC));
            });
        }

        [Fact]
        public void Detection_NamesUtf8AndMarc8Files()
        {
            // The UTF-8 bytes are turned into one char per byte, so Record's 28591 encoding writes
            // them unchanged as UTF-8 in the file.
            string utf8 = Encoding.GetEncoding(28591).GetString(Encoding.UTF8.GetBytes("Café crème à Zürich, naïve façade."));
            File.WriteAllBytes(F("u.mrc"), Record(LdrUtf8, "001id1", "24510\x1F" + "a" + utf8));
            // MARC-8 Greek through escapes (ESC ( S ... ESC ( B); MARC-8 diacritics alone read as
            // windows-1252, as the form's note says.
            File.WriteAllBytes(F("m8.mrc"), Record(Ldr, "001id1", "24510\x1F" + "a\x1B(Sabg\x1B(B logos."));
            // A new detection form is used for each file. The result kept is the text after the
            // last "*****" in the results box.
            string Detect(string file)
            {
                var f = new frmCharacterDetection();
                string result = null;
                Run(f, () =>
                {
                    C<TextBox>(f, "txtSource").Text = file;
                    C<Button>(f, "cmdDetect").PerformClick();
                    result = C<TextBox>(f, "txtResults").Text;
                });
                return result.Split(new[] { "*****" }, StringSplitOptions.None).Last();
            }
            Assert.Contains("UTF-8", Detect(F("u.mrc")));
            Assert.Contains("MARC-8", Detect(F("m8.mrc")));
        }

        [Fact]
        public void Detection_CopyPutsTheResultsOnTheClipboard()
        {
            var f = new frmCharacterDetection();
            Run(f, () =>
            {
                C<TextBox>(f, "txtResults").Text = "Detected Encodings: UTF-8";
                // The handler is private, so it is invoked by reflection with a null sender and
                // empty event args.
                f.GetType().GetMethod("pictureBox2_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                Assert.Equal("Detected Encodings: UTF-8", Clipboard.GetText());
            });
        }

        [Fact]
        public void Characterization_FolderWithNoMarcFilesGivesOnlyTheHeader()
        {
            Directory.CreateDirectory(F("nomarc"));
            File.WriteAllText(F("nomarc/readme.txt"), "plain text");
            var f = new frmFileCharacterizations();
            Run(f, () =>
            {
                C<CheckBox>(f, "ckAllFiles").Checked = true;
                C<TextBox>(f, "txtSource").Text = F("nomarc");
                C<TextBox>(f, "txtOutput").Text = F("report.txt");
                C<Button>(f, "cmdProcess").PerformClick();
                // The report must hold only its header line: the text file adds no row.
                Assert.Equal(new[] { "Filename\tTotal Records\tFile Size (bytes)\tLast Update Date" }, File.ReadAllLines(F("report.txt")));
            });
        }
    }
}
