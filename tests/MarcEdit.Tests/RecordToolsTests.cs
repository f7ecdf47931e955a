/*
 * Drives the editor's record tools through their WinForms forms. Each test builds small mnemonic
 * records or files in its own temp folder and fills the forms' controls by name through reflection
 * (Get, Set, Call). It then invokes the click handler a button or menu would fire (Run or Call)
 * and checks the result in the editor's text box, the output files or the shared XML settings
 * file. Modal windows raised inside a handler are answered by WithDialogs, which polls the open
 * forms on a UI timer. The constructor makes sure the global settings objects and settings file
 * exist before any form is built, and Dispose removes the temp folder.
 */
using System;
using System.Collections.Generic;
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
    /// <summary>
    /// The record tools the editor opens (006/008 editor, field count, dedup, custom sort,
    /// transliteration, control numbers, macros, CDS/ISIS, Cutter, clustering, expression store),
    /// each driven through its own form on small records made here.
    /// </summary>
    public class RecordToolsTests : IDisposable
    {
        /// <summary>
        /// Lookups with these flags reach members whatever their access and whether instance or
        /// static, so a form's designer controls and handlers can be found by name.
        /// </summary>
        private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// The Guid in "N" format is 32 hex digits with no dashes. xUnit builds a new class
        /// instance for each test, so each test gets its own empty folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rectools-" + Guid.NewGuid().ToString("N"));

        public RecordToolsTests()
        {
            // The globals are static and only created when missing, so every test in the run
            // shares the same mglobal, cxmlini and settings file.
            if (cglobal.mglobal == null) cglobal.mglobal = new mglobal();
            if (cglobal.cxmlini == null) cglobal.cxmlini = new cxmlini();
            Directory.CreateDirectory(dir);
            // The settings file is seeded with an empty settings element only when absent, so
            // SaveSettings and GetSettings always have a file to work on and values saved by
            // earlier tests stay.
            Directory.CreateDirectory(cglobal.mglobal.ConfigDataPath());
            if (!File.Exists(cglobal.mglobal.XMLPath()))
                File.WriteAllText(cglobal.mglobal.XMLPath(), "<?xml version=\"1.0\"?><appsettings><settings></settings></appsettings>");
        }

        public void Dispose()
        {
            // Only IOException is ignored; any files that could not be removed stay in the temp
            // folder.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        // ---- reaching the forms' own members ----

        private static object Get(object o, string name)
        {
            // A Type argument means a static member and a null target. The loop climbs base types
            // because a non-public field or property declared on a base class is not returned by a
            // lookup on the derived type. At each level fields are tried before properties.
            for (Type t = o is Type ? (Type)o : o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                if (f != null) return f.GetValue(o is Type ? null : o);
                PropertyInfo p = t.GetProperty(name, All);
                if (p != null) return p.GetValue(o is Type ? null : o);
            }
            // Reached only after the whole base chain has been searched without a match.
            throw new MissingMemberException(name);
        }

        /// <summary>
        /// The cast throws InvalidCastException when the member holds a value of another type.
        /// </summary>
        private static T Get<T>(object o, string name) => (T)Get(o, name);

        /// <summary>
        /// Same search as Get, in the same order (type by type, field before property), but assigns
        /// the value instead.
        /// </summary>
        private static void Set(object o, string name, object value)
        {
            for (Type t = o is Type ? (Type)o : o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                if (f != null) { f.SetValue(o is Type ? null : o, value); return; }
                PropertyInfo p = t.GetProperty(name, All);
                if (p != null) { p.SetValue(o is Type ? null : o, value); return; }
            }
            throw new MissingMemberException(name);
        }

        private static object Call(object o, string name, params object[] args)
        {
            // The method is chosen only by name and argument count, and the first match wins, so
            // overloads of the same arity are not told apart. First throws
            // InvalidOperationException when none matches.
            MethodInfo m = o.GetType().GetMethods(All).First(x => x.Name == name && x.GetParameters().Length == args.Length);
            // Unwrapping TargetInvocationException lets the test see the handler's own exception
            // type.
            try { return m.Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        // Runs a handler of the form, as a click on its control does.
        private static void Run(object form, string handler)
        {
            // Handlers are recognised as methods with exactly two parameters, sender and event
            // args.
            MethodInfo m = form.GetType().GetMethods(All).First(x => x.Name == handler && x.GetParameters().Length == 2);
            Type eType = m.GetParameters()[1].ParameterType;
            // A handler declared with plain EventArgs gets EventArgs.Empty; any other args type,
            // such as the link-clicked args, is passed as null.
            object e = eType == typeof(EventArgs) ? EventArgs.Empty : null;
            // The form itself is passed as the sender.
            try { m.Invoke(form, new[] { form, e }); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>
        /// The editor's record text lives in its rtxt_Edit rich text box.
        /// </summary>
        private static RichTextBox EditBox(meEditor editor) => Get<RichTextBox>(editor, "rtxt_Edit");

        private static meEditor Editor(string text)
        {
            var editor = new meEditor();
            // Text is set directly on the box, so no file is opened for the editor.
            EditBox(editor).Text = text;
            return editor;
        }

        /// <summary>
        /// Line ends are brought to "\n" so the assertions can split and match on "\n" alone.
        /// </summary>
        private static string EditorText(meEditor editor) => EditBox(editor).Text.Replace("\r\n", "\n");

        // Runs act; every modal window that opens meanwhile is handed to the next answer, or,
        // with none left, dismissed with its OK (or first) button.
        private static void WithDialogs(Action act, params Action<Form>[] answers)
        {
            // Answers are used in the order in which the dialogs appear.
            var queue = new Queue<Action<Form>>(answers);
            var seen = new HashSet<Form>();
            // This is the WinForms timer, so its ticks run on the UI thread. They arrive while act
            // sits inside a modal dialog's message loop, which is when a dialog needs answering.
            // The timer polls every 50 ms.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The last matching open form is the most recently opened one. The seen set stops
                // a dialog that is still closing from being answered twice on a later tick.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
                // Every poll result, null included, is passed to MainWindowTests.Listed before the
                // null check.
                MainWindowTests.Listed(dialog);
                if (dialog == null) return;
                seen.Add(dialog);
                // A queued answer is used first; once the queue is empty each further dialog is
                // dismissed.
                if (queue.Count > 0) queue.Dequeue()(dialog);
                else Dismiss(dialog);
            };
            // The timer is disposed in finally so it cannot go on answering dialogs for later
            // tests, even when act throws.
            timer.Start();
            try { act(); }
            finally { timer.Dispose(); }
        }

        /// <summary>
        /// Depth-first walk: each child control comes before its own descendants, and the whole
        /// subtree is flattened into one sequence.
        /// </summary>
        internal static IEnumerable<Control> Controls(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));

        private static void Dismiss(Form dialog)
        {
            var buttons = Controls(dialog).OfType<Button>().ToList();
            // Ampersands are removed because they mark mnemonic keys in button captions. OK is
            // preferred, then Yes, then the first button in walk order; a window with no button at
            // all is closed.
            Button b = buttons.FirstOrDefault(x => x.Text.Replace("&", "") == "OK") ?? buttons.FirstOrDefault(x => x.Text.Replace("&", "") == "Yes") ?? buttons.FirstOrDefault();
            if (b != null) b.PerformClick(); else dialog.Close();
        }

        // Answers a file dialog with a path, typed into its file name box.
        private static Action<Form> FileAnswer(string path) => dialog =>
        {
            // The first visible editable drop-down combo box in the dialog is taken to be its file
            // name box.
            ComboBox name = Controls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.Visible);
            name.Text = path;
            // The path is confirmed by clicking the button captioned Save or Open, whichever the
            // dialog has.
            Controls(dialog).OfType<Button>().First(b => new[] { "Save", "Open" }.Contains(b.Text.Replace("&", ""))).PerformClick();
        };

        /// <summary>
        /// Puts the text into the dialog's first text box in walk order, then confirms with
        /// Dismiss.
        /// </summary>
        private static Action<Form> TextAnswer(string text) => dialog =>
        {
            Controls(dialog).OfType<TextBox>().First().Text = text;
            Dismiss(dialog);
        };

        /// <summary>
        /// The default is UTF-8 without a byte order mark. Tests that feed single-byte input pass
        /// code page 1252 instead.
        /// </summary>
        private string MakeFile(string name, string text, Encoding enc = null)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text, enc ?? new UTF8Encoding(false));
            return path;
        }

        /// <summary>
        /// Binding to port 0 lets the OS pick a free loopback port. The listener is stopped again
        /// so the server under test can bind that port.
        /// </summary>
        internal static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Mnemonic leader line: "=LDR" and two spaces, then the 24-character leader.
        /// Ldr.Substring(6) gives just the 24 characters, which is what LoadData takes.
        /// </summary>
        private const string Ldr = "=LDR  00000nam  2200000   4500";
        /// <summary>
        /// The mnemonic format writes a blank or fill position as a backslash, so F(n) gives n of
        /// them.
        /// </summary>
        private static string F(int n) => new string('\\', n);

        // ---- 006/008 editor ----

        [Fact]
        public void Frm008_BookFieldBuiltFromBoxesIsWrittenBack()
        {
            // 008 of a book: entered 240101, single date 2020, New York, no illustrations, index.
            string book = F(4) + F(1) + F(1) + F(4) + "0" + "0" + "0" + "1" + F(1) + "0" + F(1);
            // Positions of the 40-character 008: 00-05 date entered, 06 's', 07-10 2020, 11-14
            // blank, 15-17 nyu, 18-34 the book part, 35-37 eng, 38 blank, 39 d. Inside the book
            // part, 28-31 read 0,0,0,1 and 33 is '0'.
            string line = "=008  240101s2020" + F(4) + "nyu" + book + "eng" + F(1) + "d";
            meEditor editor = Editor(Ldr + "\n" + line + "\n=245  10$aTitle");

            // gIndex 1 matches the 008's line in the editor, which is also the line the result is
            // read back from.
            var frm = new frm008 { objEditor = editor, gfield = "008", gIndex = 1 };
            frm.LoadData(line, frm008.ActionItems.Edit, Ldr.Substring(6));
            // Position 31 of the 008, the '1' in the book part, is shown in the index box.
            Assert.Equal("1", Get<TextBox>(frm, "txtbIndx").Text);
            Get<TextBox>(frm, "txtbIlls1").Text = "a";
            Get<TextBox>(frm, "txtbLitF").Text = "";      // an emptied box is written as fill
            Get<TextBox>(frm, "txtbCont1").Text = "b";
            Run(frm, "cmd_Ok_Click");

            // Compared with the input: 18 becomes 'a' (18-21 "a\\\"), 24 becomes 'b', and 33
            // changes from '0' to a fill backslash because its box was emptied. Every other
            // position is written back as read.
            string expected = "=008  240101s2020" + F(4) + "nyu" + "a" + F(3) + F(1) + F(1) + "b" + F(3) + "0001" + F(1) + F(1) + F(1) + "eng" + F(1) + "d";
            Assert.Equal(expected, EditorText(editor).Split('\n')[1]);
        }

        [Fact]
        public void Frm008_ScoreField006KeepsPartsAndTranspositionAndPadsEmptyBoxes()
        {
            // 006 for a score: 00 'c', 01-02 "mu", 03 'p', 04 'd' (parts), 05 blank, 06 'a' (form
            // of item), 07-12 blank, 13 'n', 14-15 blank, 16 'b' (transposition), 17 blank.
            string line = "=006  c" + "mu" + "p" + "d" + F(1) + "a" + F(6) + "n" + F(1) + F(1) + "b" + F(1);
            meEditor editor = Editor(Ldr + "\n" + line);
            var frm = new frm008 { objEditor = editor, gfield = "006", gIndex = 1 };
            frm.LoadData(line, frm008.ActionItems.Edit, Ldr.Substring(6));
            Assert.Equal("d", Get<TextBox>(frm, "txtscPart").Text);
            Assert.Equal("b", Get<TextBox>(frm, "txtscTrAr").Text);
            // Emptying the form-of-item box is expected to turn 006/06 into fill.
            Get<TextBox>(frm, "txtscForm").Text = "";
            Run(frm, "cmd_Ok_Click");
            // Index 12 of the mnemonic line is 006/06: six characters of "=006  " plus six data
            // positions. Only that 'a' turns into a backslash; the parts and transposition codes
            // stay.
            Assert.Equal(line.Substring(0, 12) + F(1) + line.Substring(13), EditorText(editor).Split('\n')[1]);
        }

        [Fact]
        public void Frm008_ComputerFileReadAtThePositionsItIsWritten()
        {
            // Computer file 008: audience j (22), form o (23), file type d (26), gov pub f (28).
            string er = F(4) + "j" + "o" + F(2) + "d" + F(1) + "f" + F(6);
            // The 17 computer-file positions run 18-34, between "xx" plus a blank at 15-17 and the
            // language at 35-37.
            string line = "=008  240101s2020" + F(4) + "xx" + F(1) + er + "eng" + F(1) + "d";
            // Leader byte 06 'm' makes the form treat the 008 as a computer file rather than a
            // book.
            meEditor editor = Editor("=LDR  00000nmm  2200000   4500\n" + line);
            var frm = new frm008 { objEditor = editor, gfield = "008", gIndex = 1 };
            frm.LoadData(line, frm008.ActionItems.Edit, "00000nmm  2200000   4500");
            Assert.Equal("j", Get<TextBox>(frm, "txtcAudn").Text);
            Assert.Equal("d", Get<TextBox>(frm, "txtcFile").Text);
            Run(frm, "cmd_Ok_Click");
            // Nothing is edited, so an unchanged line proves each value is written back at the
            // same position it was read from.
            Assert.Equal(line, EditorText(editor).Split('\n')[1]);
        }

        // ---- field count report ----

        [Fact]
        public void FieldCount_TabReportListsTagsSubfieldsAndRecords()
        {
            // Two records separated by a blank line. $b appears once and 650 three times across
            // two records, matching the totals asserted below.
            meEditor editor = Editor(Ldr + "\n=245  10$aOne$bsub\n=650  \\0$aA\n\n" + Ldr + "\n=245  10$aTwo\n=650  \\0$aB\n=650  \\0$aC\n");
            var frm = new Field_Count(editor);
            ListBox counts = Get<ListBox>(frm, "lst_count");
            // The count list is filled directly in the form's listing format instead of by running
            // a count. Field 000 stands for the leader.
            counts.Items.Add("Field 000: 2 occurrences.  Found in 2 records.");
            counts.Items.Add("Field 245: 2 occurrences.  Found in 2 records.");
            counts.Items.Add("Field 650: 3 occurrences.  Found in 2 records.");
            // With the tab option chosen, the report is written as tab-separated columns.
            Get<RadioButton>(frm, "opt_tab").Checked = true;
            string report = Path.Combine(dir, "report.txt");

            // The save dialog the handler opens is answered with the report path.
            WithDialogs(() => Run(frm, "button1_Click"), FileAnswer(report));

            string[] lines = File.ReadAllLines(report);
            // Tag rows read tag, empty subfield, records, total; subfield rows read empty, code,
            // empty, total.
            Assert.Equal("Field\tSubfield\tIn Records\tTotal", lines[0]);
            Assert.Contains("245\t\t2\t2", lines);
            Assert.Contains("\t$b\t\t1", lines);
            Assert.Contains("650\t\t2\t3", lines);
            Assert.Contains("\t$a\t\t3", lines);
        }

        [Fact]
        public void FieldCount_SubfieldsOfAFieldEndingInADelimiterAreCounted()
        {
            // The 500 text ends in the '$' delimiter with no code after it, yet $a must still be
            // counted once.
            var frm = new Field_Count(Editor(Ldr + "\n=500  \\\\$aPriced in US$\n"));
            ListBox counts = Get<ListBox>(frm, "lst_count");
            counts.Items.Add("Field 500: 1 occurrences.  Found in 1 records.");
            counts.SelectedIndex = 0;
            string message = null;
            WithDialogs(() => Run(frm, "cmenuSubfields_Click"),
                d => { message = (string)d.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d); Dismiss(d); });
            Assert.Contains("\t$a: 1", message);
        }

        [Fact]
        public void FieldCount_ReportFolderIsRememberedWhereItIsReadFrom()
        {
            var frm = new Field_Count(Editor(Ldr + "\n=245  10$aOne\n"));
            Get<ListBox>(frm, "lst_count").Items.Add("Field 000: 1 occurrences.  Found in 1 records.");
            Get<ListBox>(frm, "lst_count").Items.Add("Field 245: 1 occurrences.  Found in 1 records.");
            Get<RadioButton>(frm, "opt_tab").Checked = true;
            // The saved folder is first set to the temp path, so the assertion proves the value
            // comes from the report path chosen below.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", Path.GetTempPath());
            string folder = Directory.CreateDirectory(Path.Combine(dir, "reports")).FullName;

            WithDialogs(() => Run(frm, "button1_Click"), FileAnswer(Path.Combine(folder, "count.txt")));

            string remembered = "";
            // "" is the default GetSettings returns through the ref argument when no value is
            // stored.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", "", ref remembered);
            Assert.Equal(folder, remembered);
        }

        // ---- dedup ----

        [Fact]
        public void Dedup_FileKeepsLastOfRecordsSharingAnIsbn()
        {
            // Records 1 and 3 share ISBN 0306406152, record 3 with a "(pbk.)" qualifier after it;
            // record 2 has a different number.
            string src = MakeFile("in.mrk",
                Ldr + "\n=001  1\n=020  \\\\$a0306406152\n\n" +
                Ldr + "\n=001  2\n=020  \\\\$a0000000000\n\n" +
                Ldr + "\n=001  3\n=020  \\\\$a0306406152 (pbk.)\n\n");
            string output = Path.Combine(dir, "out.mrk");
            string dups = Path.Combine(dir, "dups.mrk");
            var frm = new frmDedup();
            Get<ComboBox>(frm, "cmb_files").Items.Add(src);
            // Going by the assertions, txt_dup_save receives the kept records and txt_Save
            // receives the removed duplicates.
            Get<TextBox>(frm, "txt_dup_save").Text = output;
            Get<TextBox>(frm, "txtField").Text = "020";
            // "last" keeps the last of each matching group, so record 3 stays and record 1 goes to
            // the duplicates file.
            Get<TextBox>(frm, "txt_dedup").Text = "last";
            Get<TextBox>(frm, "txt_Save").Text = dups;
            Get<RadioButton>(frm, "ck_remove").Checked = true;

            // Any message shown when the run finishes is dismissed with its OK button.
            WithDialogs(() => Run(frm, "cmdOK_Click"));

            string kept = File.ReadAllText(output);
            Assert.Contains("=001  2", kept);
            Assert.Contains("=001  3", kept);
            Assert.DoesNotContain("=001  1", kept);
            Assert.Contains("=001  1", File.ReadAllText(dups));
        }

        [Fact]
        public void Dedup_MnemonicAndBinaryFilesAreReadTogether()
        {
            string mrk = MakeFile("first.mrk", Ldr + "\n=001  1\n=020  \\\\$a0306406152\n\n");
            string more = MakeFile("more.mrk",
                Ldr + "\n=001  2\n=020  \\\\$a0306406152\n\n" +
                Ldr + "\n=001  3\n=020  \\\\$a0000000000\n\n");
            string mrc = Path.Combine(dir, "more.mrc");
            // The second file is turned into binary MARC, so the run reads one mnemonic and one
            // binary input; count is not used.
            cglobal.mglobal.CreateMARCEngine().ReadMnemonic(ref more, ref mrc, out int count);
            string output = Path.Combine(dir, "out.mrk");
            var frm = new frmDedup();
            Get<ComboBox>(frm, "cmb_files").Items.Add(mrk);
            Get<ComboBox>(frm, "cmb_files").Items.Add(mrc);
            Get<TextBox>(frm, "txt_dup_save").Text = output;
            Get<TextBox>(frm, "txtField").Text = "020";
            Get<TextBox>(frm, "txt_Save").Text = Path.Combine(dir, "dups.mrk");
            Get<RadioButton>(frm, "ck_remove").Checked = true;

            // txt_dedup is left unset here, and the assertions show the first-seen record 1 kept
            // while record 2, with the same ISBN, is dropped.
            WithDialogs(() => Run(frm, "cmdOK_Click"));

            string kept = File.ReadAllText(output);
            Assert.Contains("=001  1", kept);
            Assert.Contains("=001  3", kept);
            Assert.DoesNotContain("=001  2", kept);
        }

        // ---- custom field sort ----

        [Fact]
        public void CustomSort_SortsFieldsAndLeavesExcludedInPlace()
        {
            // Tags are out of order, with LDR first and 500 fourth at index 3.
            meEditor editor = Editor(Ldr + "\n=650  \\0$aZ\n=245  10$aTitle\n=500  \\\\$aNote\n=100  1\\$aName\n");
            var frm = new frmSort { pCaller = editor };
            Get<ListBox>(frm, "lst_exclude").Items.Add("500");
            // Entries in lst_exclude stay in place during the sort.
            Run(frm, "cmd_OK_Click");
            string[] tags = EditorText(editor).Split('\n').Where(l => l.StartsWith("=")).Select(l => l.Substring(1, 3)).ToArray();
            // With 500 left out, the other tags must come out as LDR, 100, 245, 650.
            Assert.Equal(new[] { "LDR", "100", "245", "500", "650" }.Where(t => t != "500"), tags.Where(t => t != "500"));
            // 500 stays at index 3, where it was in the input; the sorted tags are placed around
            // it.
            Assert.Equal(3, Array.IndexOf(tags, "500"));
        }

        // ---- transliteration ----

        private static string Transliterate(string text, frmTransliterate.Transliterate_Type type)
        {
            using (var frm = new frmTransliterate())
            {
                // The direction is set before the form is shown and run.
                Set(frm, "gTranType", type);
                frm.Show();
                Get<RichTextBox>(frm, "txtSource").Text = text;
                WithDialogs(() => Run(frm, "button1_Click"));
                // Line ends are normalised so the multi-line assertions can use "\n".
                return Get<RichTextBox>(frm, "txtDest").Text.Replace("\r\n", "\n");
            }
        }

        [Fact]
        public void Transliterate_RussianToRomanizedAndBack()
        {
            const string cyrillic = "\u0412\u043E\u0439\u043D\u0430 \u0438 \u043C\u0438\u0440 /$c\u041B\u0435\u0432 \u0422\u043E\u043B\u0441\u0442\u043E\u0439.";
            const string latin = "Vo\u012Dna i mir /$cLev Tolsto\u012D.";
            // The 250 has no subfield marker; the asserts expect it to come through unconverted.
            string romanized = Transliterate("=245  10$a" + cyrillic + "\n=250  \\\\\u0418\u0437\u0434. 2-\u0435\n\n", frmTransliterate.Transliterate_Type.russian2latin);
            // The romanised run keeps the Russian 245, adds $6 880-01 to it, and writes the
            // romanised text to an 880 linked back with $6 245-01.
            Assert.Contains("=245  10$6880-01$a" + cyrillic, romanized);
            Assert.Contains("=880  10$6245-01$a" + latin, romanized);
            Assert.Contains("=250  \\\\\u0418\u0437\u0434. 2-\u0435\n", romanized);

            // The enum member name latin2russion is used as it is declared.
            string back = Transliterate("=245  10$a" + latin + "\n=250  \\\\Izd. 2-e\n\n", frmTransliterate.Transliterate_Type.latin2russion);
            Assert.Contains("$a" + cyrillic, back);
            Assert.Contains("=250  \\\\Izd. 2-e\n", back);

            // Pasted text without a field tag is converted whole, for Greek as for Russian.
            Assert.Equal("logos", Transliterate("\u03BB\u03BF\u03B3\u03BF\u03C2", frmTransliterate.Transliterate_Type.greek2latin));
        }

        [Fact]
        public void Transliterate_AlaLcRules()
        {
            // The ALA-LC rules are checked on the language classes directly, with no form
            // involved.
            var ru = new meTransliterate.clsRussian();
            Assert.Equal("Shchedrin, F\u00EBdor T\u0361sarevich", ru.Russian2Transliterated("\u0429\u0435\u0434\u0440\u0438\u043D, \u0424\u0451\u0434\u043E\u0440 \u0426\u0430\u0440\u0435\u0432\u0438\u0447"));
            Assert.Equal("Ob\u02BAi\u0361asnenie", ru.Russian2Transliterated("\u041E\u0431\u044A\u044F\u0441\u043D\u0435\u043D\u0438\u0435"));
            Assert.Equal("Ukra\u00EFna", new meTransliterate.clsUkrainian().Ukrainian2Transliterated("\u0423\u043A\u0440\u0430\u0457\u043D\u0430"));
            Assert.Equal("\u0429\u0430", new meTransliterate.clsBulgarian().Transliterated2Bulgarian("Shta"));
            Assert.Equal("Ljubljana", new meTransliterate.clsSerbian().Serbian2Transliterated("\u0409\u0443\u0431\u0459\u0430\u043D\u0430"));
            Assert.Equal("Hell\u0113nik\u0113 D\u0113mokratia", new meTransliterate.clsGreek().Greek2Transliterated("\u1F19\u03BB\u03BB\u03B7\u03BD\u03B9\u03BA\u03AE \u0394\u03B7\u03BC\u03BF\u03BA\u03C1\u03B1\u03C4\u03AF\u03B1"));
            Assert.Equal("\u03BB\u03BF\u03B3\u03BF\u03C2", new meTransliterate.clsGreek().Transliterated2Greek("logos"));
        }

        // ---- control numbers ----

        [Fact]
        public void ControlNumbers_GeneratedInto001OfThreeRecords()
        {
            // Three records with no 001, each of which must receive one.
            meEditor editor = Editor(Ldr + "\n=245  10$aOne\n\n" + Ldr + "\n=245  10$aTwo\n\n" + Ldr + "\n=245  10$aThree\n\n");
            var frm = new frmControlNumb { pCaller = editor };
            Get<CheckBox>(frm, "ckgenerate").Checked = true;
            Get<TextBox>(frm, "txt_field_subfield").Text = "001";
            Get<TextBox>(frm, "txt_prefix").Text = "ocm";
            // Start 41 with length 6 pads the number with zeros after the prefix: ocm000041, then
            // 42 and 43 for the next records.
            Get<TextBox>(frm, "txt_digit").Text = "41";
            Get<TextBox>(frm, "txt_length").Text = "6";
            Run(frm, "button1_Click");

            string text = EditorText(editor);
            Assert.Contains("=001  ocm000041\n=245  10$aOne", text);
            Assert.Contains("=001  ocm000042\n=245  10$aTwo", text);
            Assert.Contains("=001  ocm000043\n=245  10$aThree", text);

            // A subfield target that a second 949 already holds: with Always insert off, that record
            // is left without a number and without the placeholders, and the next one is numbered.
            editor = Editor(Ldr + "\n=245  10$aOne\n=949  \\\\$aX\n=949  \\\\$aY$bold\n\n" + Ldr + "\n=245  10$aTwo\n\n");
            frm = new frmControlNumb { pCaller = editor };
            Get<CheckBox>(frm, "ckgenerate").Checked = true;
            Get<TextBox>(frm, "txt_field_subfield").Text = "949$b";
            Get<TextBox>(frm, "txt_digit").Text = "44";
            Run(frm, "button1_Click");
            Assert.Contains("=949  \\\\$aX\n=949  \\\\$aY$bold\n", EditorText(editor));
            // The new $b carries 44, the start value, so the first record used no number.
            Assert.Contains("=949  \\\\$b44", EditorText(editor));

            // A last record with no blank line after it is numbered and kept.
            editor = Editor(Ldr + "\n=245  10$aOne\n\n" + Ldr + "\n=245  10$aLast");
            frm = new frmControlNumb { pCaller = editor };
            Get<CheckBox>(frm, "ckgenerate").Checked = true;
            Get<TextBox>(frm, "txt_field_subfield").Text = "001";
            Get<TextBox>(frm, "txt_digit").Text = "45";
            Run(frm, "button1_Click");
            // Start 45 goes to the first record and 46 to the last. Without a prefix or length the
            // number is written bare.
            Assert.Contains("=001  46\n=245  10$aLast", EditorText(editor));
        }

        [Fact]
        public void ControlNumbers_LabelsEachRecordWithItsNumber()
        {
            meEditor editor = Editor(Ldr + "\n=245  10$aOne\n\n" + Ldr + "\n=245  10$aTwo");
            var frm = new frmControlNumb { pCaller = editor };
            // Labelling alone, without generating numbers.
            Get<CheckBox>(frm, "ck_label").Checked = true;
            Run(frm, "button1_Click");
            // The label is its own line, followed by a blank line, before the record it numbers.
            Assert.Contains("# Record Number: 2\n\n" + Ldr + "\n=245  10$aTwo", EditorText(editor));
        }

        [Fact]
        public void ControlNumbers_InlinePasteAdvancesTheSavedCounter()
        {
            meEditor editor = Editor("=001  ");
            // Inline mode works on objEdit instead of pCaller.
            var frm = new frmControlNumb { objEdit = editor, b_inline = true };
            Get<TextBox>(frm, "txt_prefix").Text = "ocm";
            Get<TextBox>(frm, "txt_digit").Text = "7";
            Get<TextBox>(frm, "txt_length").Text = "4";
            Run(frm, "button1_Click");

            string digit = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit", "0", ref digit);
            // Inserting number 7 stores 8 as the next number under the "digit" setting.
            Assert.Equal("8", digit);
        }

        [Fact]
        public void ControlNumbers_RepeatAddsANew001BelowAnExistingOne()
        {
            // The record already holds an 001.
            meEditor editor = Editor(Ldr + "\n=001  old1\n=245  10$aOne\n\n");
            var frm = new frmControlNumb { pCaller = editor };
            Get<CheckBox>(frm, "ckgenerate").Checked = true;
            // With repeat on, the existing 001 stays and a new one is added under it.
            Get<CheckBox>(frm, "ck_repeat").Checked = true;
            Get<TextBox>(frm, "txt_field_subfield").Text = "001";
            Get<TextBox>(frm, "txt_prefix").Text = "ocm";
            Get<TextBox>(frm, "txt_digit").Text = "41";
            Get<TextBox>(frm, "txt_length").Text = "6";
            Run(frm, "button1_Click");

            Assert.Contains("=001  old1\n=001  ocm000041\n=245  10$aOne", EditorText(editor));
        }

        // ---- single-record editor ----

        [Fact]
        public void IndividualEditor_010KeepsItsIndicatorsThroughOpenAndSave()
        {
            // The 010 has blank indicators and two leading spaces in $a; both must survive the
            // round trip.
            string src = MakeFile("one.mrk", Ldr + "\n=001  12\n=010  \\\\$a  2001012345\n=245  10$aOne\n");
            string output = Path.Combine(dir, "out.mrk");
            var frm = new frmIndividual_Editor();
            // LoadFile is reached through Call because it is not public.
            Call(frm, "LoadFile", src);
            // menuItem7 opens a save dialog, which is answered with the output path.
            WithDialogs(() => Run(frm, "menuItem7_Click"), FileAnswer(output));

            string saved = File.ReadAllText(output);
            Assert.Contains("=001  12\n", saved.Replace("\r\n", "\n"));
            Assert.Contains("=010  \\\\$a  2001012345\n", saved.Replace("\r\n", "\n"));
        }

        [Fact]
        public void IndividualEditor_DeleteFromTheMainMenuRemovesTheCurrentRow()
        {
            string src = MakeFile("one.mrk", Ldr + "\n=245  10$aOne\n=500  \\\\$aNote\n");
            var frm = new frmIndividual_Editor();
            Call(frm, "LoadFile", src);
            // Each row object in fields holds a txt_field text box for the tag and a txt_data text
            // box for the data.
            var fields = Get<System.Collections.IList>(frm, "fields");
            Func<string[]> tags = () => fields.Cast<object>().Select(r => Get<TextBox>(r, "txt_field").Text).ToArray();
            // The active control marks the current row that the menu commands act on.
            frm.ActiveControl = Get<TextBox>(fields[Array.IndexOf(tags(), "500")], "txt_data");
            // Call is used rather than Run so the menu item itself, not the form, is passed as
            // sender.
            Call(frm, "mnuDelete_Click", Get<MenuItem>(frm, "mnuDelete"), EventArgs.Empty);

            Assert.Contains("245", tags());
            Assert.DoesNotContain("500", tags());

            frm.ActiveControl = Get<TextBox>(fields[Array.IndexOf(tags(), "245")], "txt_data");
            int before = tags().Length;
            Call(frm, "mnuInsertbelow_Click", Get<MenuItem>(frm, "mnuInsertbelow"), EventArgs.Empty);
            Call(frm, "mnuAbove_Click", Get<MenuItem>(frm, "mnuAbove"), EventArgs.Empty);
            // Insert below and insert above each add exactly one row.
            Assert.Equal(before + 2, tags().Length);
        }

        // ---- macros ----

        [Fact]
        public void Macros_CreatedListedAndDeleted()
        {
            // Macros are kept in a macros folder under the user data path, built with the global
            // path separator.
            string macros = cglobal.mglobal.UserDataPath() + "macros" + mglobal.gslash;
            Directory.CreateDirectory(macros);
            // A template.txt is written and the _macros.txt list deleted, so no list left by an
            // earlier run is loaded.
            File.WriteAllText(macros + "template.txt", "' macro\n");
            File.Delete(macros + "_macros.txt");
            var editor = new meEditor();
            var frm = new frmMacroManager();
            // The editor is set through reflection; the form is then shown, as it is when opened
            // from the editor.
            Set(frm, "objEditor", editor);
            frm.Show();
            ListView list = Get<ListView>(frm, "lstMacros");

            // The name prompt is answered with "Add 590".
            WithDialogs(() => Run(frm, "lnkNew_LinkClicked"), TextAnswer("Add 590"));
            Assert.Equal("Add 590", list.Items[0].Text);
            // The macro's second column holds the path of the file made for it.
            string file = list.Items[0].SubItems[1].Text;
            Assert.True(File.Exists(file));
            // The list file stores each macro as its name and file path separated by a tab.
            Assert.Contains("Add 590\t" + file, File.ReadAllText(macros + "_macros.txt"));

            list.Items[0].Selected = true;
            // The delete confirmation is accepted with Yes or OK.
            WithDialogs(() => Run(frm, "lnkDelete_LinkClicked"));
            Assert.Empty(list.Items);
            Assert.False(File.Exists(file));
            frm.Close();
        }

        // ---- CDS/ISIS ----

        [Fact]
        public void CdsIsis_RecordConvertedToMarc()
        {
            // An ISIS export: directory and data wrapped onto two lines, '^' as subfield marker.
            string data = "10^aCDS title^bsub";
            // ISO 2709 layout: 0x1E ends a field and 0x1D ends the record. Data is 18 characters,
            // so the field with its terminator is 19.
            string field = data + "\u001e";
            // A directory entry is tag, 4-digit length and 5-digit start: "245" "0019" "00000", 12
            // characters.
            string dirEntry = "245" + field.Length.ToString("0000") + "00000";
            // The base address counts the 24-byte leader, the 12-byte directory and its 0x1E
            // terminator: 37.
            int baseAddr = 24 + dirEntry.Length + 1;
            // Record length: 37 + 19 + 1 = 57, so the leader begins "00057" and holds base "00037"
            // at positions 12-16.
            int len = baseAddr + field.Length + 1;
            string leader = len.ToString("00000") + "nam  22" + baseAddr.ToString("00000") + "   4500";
            string record = leader + dirEntry + "\u001e" + field + "\u001d";
            // A CRLF is inserted after the first 30 characters, the wrapped export the existing
            // comment describes, and the file is written in code page 1252.
            string src = MakeFile("isis.iso", record.Substring(0, 30) + "\r\n" + record.Substring(30), Encoding.GetEncoding(1252));
            string output = Path.Combine(dir, "isis.mrc");

            var frm = new frmSpecial_Formats();
            Get<TextBox>(frm, "txt_input").Text = src;
            Get<TextBox>(frm, "txt_output").Text = output;
            Get<TextBox>(frm, "txt_Subfield").Text = "^";
            Get<RadioButton>(frm, "rd_simple").Checked = true;
            WithDialogs(() => Run(frm, "cmd_Ok_Click"));

            // The output must be the record without the line break and with each '^' turned into
            // the 0x1F subfield delimiter.
            Assert.Equal(record.Replace('^', '\u001f'), File.ReadAllText(output, Encoding.GetEncoding(1252)));
            string mrk = Path.Combine(dir, "isis.mrk");
            int n;
            // Converting the output back to mnemonic form confirms it is readable MARC with
            // indicators 1 and 0.
            new mengine60.mengine60().ReadMarc(ref output, ref mrk, out n);
            Assert.Contains("=245  10$aCDS title$bsub", File.ReadAllText(mrk));
        }

        [Fact]
        public void CdsIsis_AdvancedOptionsChangeTagsAndAddIndicators()
        {
            // This field has no indicators; the directory and leader are built the same way as in
            // the test above.
            string field = "^aCDS title\u001e";
            string dirEntry = "200" + field.Length.ToString("0000") + "00000";
            int baseAddr = 24 + dirEntry.Length + 1;
            string leader = (baseAddr + field.Length + 1).ToString("00000") + "nam  22" + baseAddr.ToString("00000") + "   4500";
            string src = MakeFile("adv.iso", leader + dirEntry + "\u001e" + field + "\u001d", Encoding.GetEncoding(1252));
            string output = Path.Combine(dir, "adv.mrc");

            var frm = new frmSpecial_Formats();
            Get<TextBox>(frm, "txt_input").Text = src;
            Get<TextBox>(frm, "txt_output").Text = output;
            Get<TextBox>(frm, "txt_Subfield").Text = "^";
            Get<RadioButton>(frm, "rd_advanced").Checked = true;
            // Clicking the advanced option opens an options window. There, indicators are added
            // and "200 245" makes tag 200 come out as 245.
            WithDialogs(() => Run(frm, "rd_advanced_Click"), options =>
            {
                Get<CheckBox>(options, "ck_indicators").Checked = true;
                Get<TextBox>(options, "txt_fields").Text = "200 245";
                Dismiss(options);
            });
            // Messages from the run are dismissed.
            WithDialogs(() => Run(frm, "cmd_Ok_Click"));

            string mrk = Path.Combine(dir, "adv.mrk");
            int n;
            new mengine60.mengine60().ReadMarc(ref output, ref mrk, out n);
            // The field comes out under 245 with two blank indicators added.
            Assert.Contains("=245  \\\\$aCDS title", File.ReadAllText(mrk));
        }

        // ---- Cutter numbers ----

        [Fact]
        public void Cutter_ComputedForKnownNames()
        {
            var frm = new frmCatalogCalculator();
            Get<TextBox>(frm, "txt_Find").Text = "Smith";
            Run(frm, "lnkFind_LinkClicked");
            // The full Cutter number is compared for the first name.
            Assert.Equal("S6584", Get<TextBox>(frm, "txt_Results").Text);
            Get<TextBox>(frm, "txt_Find").Text = "Schneider";
            Run(frm, "lnkFind_LinkClicked");
            // For the second name only the leading "S3" is checked.
            Assert.StartsWith("S3", Get<TextBox>(frm, "txt_Results").Text);
        }

        // ---- clustering ----

        [Fact]
        public void Cluster_TwoHeadingsGroupedAndEditedTogether()
        {
            // Three records; two 100 headings differ only slightly and the third is unlike both.
            meEditor editor = Editor(Ldr + "\n=100  1\\$aSmith, John.\n=245  10$aOne\n\n" + Ldr + "\n=100  1\\$aSmith, Jon.\n=245  10$aTwo\n\n" + Ldr + "\n=100  1\\$aAdams, Ann.\n=245  10$aThree\n");
            var frm = new frmClustering();
            Set(frm, "pCaller", editor);
            frm.Show();
            Get<RadioButton>(frm, "rdControlData").Checked = true;
            // Import then generate, each with its messages dismissed, in that order: clustering
            // works on the imported headings.
            WithDialogs(() => Run(frm, "cmdImport_Click"));
            WithDialogs(() => Run(frm, "cmdGenerateCluster_Click"));

            TreeView tree = Get<TreeView>(frm, "tree_cluster");
            // Only the two similar headings form a group; the third adds no node.
            Assert.Single(tree.Nodes);
            TreeNode group = tree.Nodes[0];
            group.Checked = true;   // opens the group and checks both headings
            // Child nodes show the indicators and subfields. They are sorted here because their
            // order is not checked.
            Assert.Equal(new[] { "1: $aSmith, John.", "1: $aSmith, Jon." }, group.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(s => s));

            // The new heading value applied to every checked heading.
            Get<TextBox>(frm, "txtEditValue").Text = "$aSmith, John,$d1900-";
            // The value is first added as a criterion and then applied to the cluster.
            WithDialogs(() => Run(frm, "lnkAddCriteria_LinkClicked"));
            WithDialogs(() => Run(frm, "lnkEditCluster_LinkClicked"));

            string text = EditorText(editor);
            // Both records' 100 fields now hold the new heading, and the unrelated one is
            // unchanged.
            Assert.Equal(2, text.Split('\n').Count(l => l == "=100  1\\$aSmith, John,$d1900-"));
            Assert.Contains("=100  1\\$aAdams, Ann.", text);
        }

        [Fact]
        public void Cluster_TabDelimitedRecordsOfCheckedHeadingsAreExtracted()
        {
            // Tab-delimited lines: column 0 holds the heading and column 1 a title. The first
            // heading appears twice.
            string src = MakeFile("names.txt", "Smith, John.\tOne\nSmith, Jon.\tTwo\nAdams, Ann.\tThree\nSmith, John.\tFour\n", Encoding.GetEncoding(1252));
            string output = Path.Combine(dir, "picked.txt");
            var frm = new frmClustering();
            frm.Show();
            Get<TextBox>(frm, "txtSource").Text = src;
            Get<RadioButton>(frm, "rdCustom").Checked = true;   // as picking a .txt source sets it
            // Columns 0 and 1 are read from each line.
            Get<TextBox>(frm, "txtFields").Text = "0,1";
            WithDialogs(() => Run(frm, "cmdImport_Click"));
            // Clustering uses column 0.
            Get<ComboBox>(frm, "cmbClusterField").Text = "0";
            // With extraction on, editing the cluster writes out the matching lines instead of
            // changing headings.
            Get<CheckBox>(frm, "ckExtractRecords").Checked = true;
            WithDialogs(() => Run(frm, "cmdGenerateCluster_Click"));

            TreeNode group = Get<TreeView>(frm, "tree_cluster").Nodes.Cast<TreeNode>().Single();
            group.Checked = true;   // checks its headings too
            string message = null;
            // Two windows follow in order: the save dialog for the output file, then the message
            // whose text is captured.
            WithDialogs(() => Run(frm, "lnkEditCluster_LinkClicked"), FileAnswer(output),
                d => { message = (string)d.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d); Dismiss(d); });

            // Three of the four lines are extracted, both spellings and the repeat, in input
            // order; the unrelated line is left out.
            Assert.Equal(new[] { "Smith, John.\tOne", "Smith, Jon.\tTwo", "Smith, John.\tFour" }, File.ReadAllLines(output, Encoding.GetEncoding(1252)));
            Assert.Equal("3 records have been extracted.", message);
        }

        // ---- expression store ----

        [Fact]
        public void ExpressionStore_SharedExpressionSavedAndLoadedBack()
        {
            // A local store server on a free port, persisting to a file in the temp folder.
            int port = FreePort();
            string storeFile = Path.Combine(dir, "store.json");
            var server = new RegexStore.RegexStoreServer(port, storeFile);
            server.Start();
            // The form reaches the local server through this setting, which is removed again in
            // finally.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "regex_store_url", server.Url);
            try
            {
                var frm = new frmExpressionStore();
                // The load handler is invoked directly, since the form is never shown.
                WithDialogs(() => Call(frm, "frmExpressionStore_Load", frm, EventArgs.Empty));
                Get<TextBox>(frm, "txt_ExpressionName").Text = "ISBN-13";
                Get<TextBox>(frm, "txt_ExpressionDescription").Text = "thirteen digit ISBN";
                Get<TextBox>(frm, "txt_Expression").Text = @"97[89]\d{10}";
                Get<CheckBox>(frm, "ck_share").Checked = true;
                WithDialogs(() => Run(frm, "saveExpressionToolStripMenuItem_Click"));
                // The shared expression reached the server, which wrote it to its store file.
                Assert.Contains("thirteen digit ISBN", File.ReadAllText(storeFile));

                var other = new frmExpressionStore();
                // A second form searches public entries and their metadata for "isbn".
                Get<CheckBox>(other, "ck_Public").Checked = true;
                Get<CheckBox>(other, "ck_Metadata").Checked = true;
                Get<TextBox>(other, "txt_Search").Text = "isbn";
                WithDialogs(() => Run(other, "pictureBox3_Click"));
                ListBox results = Get<ListBox>(other, "lst_Results");
                // Results are listed as index, colon, name.
                Assert.Equal(new[] { "0: ISBN-13" }, results.Items.Cast<object>().Select(o => o.ToString()));
                results.SelectedIndex = 0;
                // A double-click loads the selected expression into the edit boxes.
                Run(other, "lst_Results_DoubleClick");
                Assert.Equal(@"97[89]\d{10}", Get<TextBox>(other, "txt_Expression").Text);
                // The local store file is tab-separated, and its fifth column holds the entry's
                // id; the last line naming ISBN-13 is used.
                string id = File.ReadAllLines(cglobal.mglobal.ConfigDataPath() + "reg_expression_store.txt").Last(l => l.Contains("ISBN-13")).Split('\t')[4];
                Assert.Equal(id, Get<TextBox>(other, "txtid").Text);
            }
            finally
            {
                // Setting removed and server stopped even when an assertion fails.
                cglobal.cxmlini.DeleteSettings(cglobal.mglobal.XMLPath(), "settings", "regex_store_url");
                server.Stop();
            }
        }

        [Fact]
        public void ExpressionStore_DeleteAfterASearchRemovesTheListedEntry()
        {
            // The local store file is kept aside and restored in finally, so other tests see it
            // unchanged.
            string store = cglobal.mglobal.ConfigDataPath() + "reg_expression_store.txt";
            string kept = File.Exists(store) ? File.ReadAllText(store) : null;
            // A line whose share field is empty is read as not shared, and the lines after it are read too.
            File.WriteAllText(store, "a+\tFirst\tone\t\t\nb+\tSecond\ttwo\t0\t\n");
            try
            {
                var frm = new frmExpressionStore();
                WithDialogs(() => Call(frm, "frmExpressionStore_Load", frm, EventArgs.Empty));
                Get<TextBox>(frm, "txt_Search").Text = "Second";
                WithDialogs(() => Run(frm, "pictureBox3_Click"));
                ListBox results = Get<ListBox>(frm, "lst_Results");
                // Index 1 is the matching line's position in the store.
                Assert.Equal(new[] { "1: Second" }, results.Items.Cast<object>().Select(o => o.ToString()));
                results.SelectedIndex = 0;
                // Any confirmation is accepted, and the listed entry is deleted.
                WithDialogs(() => Run(frm, "cmdClose_Click"));
                // Only the first line is left, and its empty share field is written back as 0.
                Assert.Equal(new[] { "a+\tFirst\tone\t0\t" }, File.ReadAllLines(store));
            }
            finally
            {
                // The store is put back as it was, or deleted if there was none.
                if (kept == null) File.Delete(store); else File.WriteAllText(store, kept);
            }
        }
    }
}
