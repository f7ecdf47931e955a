/*
 * Drives the meEditor record window in-process, calling its event handlers by reflection, and
 * checks what it shows and writes for record files built on the fly from mnemonic text. Each test
 * points XDG_CONFIG_HOME at its own temporary folder and creates fresh cglobal settings objects,
 * so settings, templates, plug-ins and autosaves written there stay per test. Dispose clears the
 * unsaved flags of every listed editor, disposes it and restores the variable. Handlers that open
 * modal dialogs block until those close, so Boxes and Typed answer them from WinForms timers that
 * keep ticking inside the modal message loop.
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
    // The editor reads its settings from the user's data folder, which XDG_CONFIG_HOME points at a
    // folder of these tests' own, so the collection runs apart from the others.
    [CollectionDefinition("RecordEditor", DisableParallelization = true)]
    public class RecordEditorCollection { }

    /// <summary>
    /// The record editor window (meEditor) opening, paging, editing and saving record files.
    /// </summary>
    [Collection("RecordEditor")]
    public class RecordEditorTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder; it
        /// becomes the config root and holds every generated record file.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "editor_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can restore the environment after the constructor overrides it.
        /// </summary>
        private readonly string oldXdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        /// <summary>
        /// Every editor made by Open, and those made directly and added by hand, is listed here so
        /// Dispose can tear it down.
        /// </summary>
        private readonly List<meEditor> editors = new List<meEditor>();

        public RecordEditorTests()
        {
            Directory.CreateDirectory(root);
            // Set before the new global objects are created, so they are built while the variable
            // already names the test folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            cglobal.mglobal = new mglobal();
            cglobal.cxmlini = new cxmlini();
        }

        public void Dispose()
        {
            // Each editor's unsaved-change flags are cleared before it is disposed, as the
            // autosave test does before its clean close.
            foreach (var e in editors) { e.txt_change = false; e.bool_manual_edit = false; e.Dispose(); }
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldXdg);
            // A failure to delete the folder is swallowed, so teardown cannot fail a test that
            // passed.
            try { Directory.Delete(root, true); } catch { }
        }

        private static string Record(int n, string title)
        {
            // Builds one mnemonic record, a leader, an 001 and a 245, followed by a blank
            // separating line; Record(2, "Title") gives "=001  rec2" and "=245  10$aTitle 2.".
            return "=LDR  00000nam  2200000   4500\r\n=001  rec" + n + "\r\n=245  10$a" + title + " " + n + ".\r\n\r\n";
        }

        private string Mnemonic(string name, int count, string title = "Title")
        {
            string path = Path.Combine(root, name);
            // Records are numbered 1 to count and written as UTF-8 with no byte order mark.
            File.WriteAllText(path, string.Concat(Enumerable.Range(1, count).Select(i => Record(i, title))), new UTF8Encoding(false));
            return path;
        }

        private string Marc(string name, int count)
        {
            string src = Mnemonic(name + ".mrk", count);
            string dst = Path.Combine(root, name);
            // The error code from ReadMnemonic is not checked, so a failed conversion shows up
            // only in the assertions that follow.
            new mengine60.mengine60().ReadMnemonic(ref src, ref dst, out int err);
            return dst;
        }

        private void Settings(string xml)
        {
            // config.xml goes under marcedit7/configs; xml is spliced between <settings> tags, so
            // a caller can close and reopen them to add a sibling section, as the MODS test does.
            string dir = Path.Combine(root, "marcedit7", "configs");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "config.xml"), "<appsettings><settings>" + xml + "</settings></appsettings>");
        }

        private meEditor Open(string file)
        {
            // Added to the list before anything else so Dispose reaches it even if showing or
            // loading throws; it is shown before LoadFile runs.
            var editor = new meEditor(null);
            editors.Add(editor);
            editor.Show();
            editor.LoadFile(file);
            return editor;
        }

        private static string[] Lines(meEditor editor)
        {
            // Line endings are normalised and blank lines dropped, so the blank lines between
            // records never take part in comparisons.
            return editor.rtxt_Edit.Text.Replace("\r\n", "\n").Split('\n').Where(l => l.Length > 0).ToArray();
        }

        private static void Call(meEditor editor, string method, params object[] args)
        {
            // Matches only on name and argument count, so a handler such as
            // mnuFileSave_Click(sender, e) is found without naming its parameter types.
            var m = typeof(meEditor).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == method && x.GetParameters().Length == args.Length);
            // An exception thrown by the handler arrives wrapped in a TargetInvocationException.
            m.Invoke(editor, args);
        }

        // Runs act; each message box it raises is answered with the button answer (closed when
        // null) and its caption kept.
        private static List<string> Boxes(Action act, string answer = null, Action<Form> look = null)
        {
            var captions = new List<string>();
            // A WinForms timer ticks through the UI thread's message loop, so it keeps firing
            // while act waits in a modal dialog; it polls every 50 ms.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The last visible modal form is taken as the dialog on top; with none open the
                // tick does nothing.
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                MainWindowTests.Listed(box);
                if (box == null)
                    return;
                captions.Add(box.Text);
                look?.Invoke(box);
                // Captions lose their '&' mnemonic markers before comparing, so "&Yes" matches
                // "Yes"; with no matching button, or with answer null, the box is simply closed.
                Button b = box.Controls.OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == answer);
                if (b != null) b.PerformClick(); else box.Close();
            };
            timer.Start();
            try { act(); }
            finally { timer.Dispose(); }
            return captions;
        }

        // Runs act, typing the texts in turn (the last one again) into each one-line prompt it
        // raises and pressing OK.
        private static void Typed(Action act, params string[] texts)
        {
            int n = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                MainWindowTests.Listed(box);
                if (box == null)
                    return;
                TextBox t = box.Controls.OfType<TextBox>().FirstOrDefault();
                // n counts the prompts answered and Math.Min holds it at the last index: with
                // "Title" and "245$a", the first prompt gets Title and every later one gets 245$a.
                if (t != null) t.Text = texts[Math.Min(n++, texts.Length - 1)];
                Button b = box.Controls.OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == "OK");
                if (b != null) b.PerformClick(); else box.Close();
            };
            timer.Start();
            try { act(); }
            finally { timer.Dispose(); }
        }

        [Fact]
        public void ClosingAnEditorLowersTheOpenEditorCount()
        {
            // pEditorInstances is global and is not reset between tests, so the check is relative
            // to its value on entry.
            int before = cglobal.pEditorInstances;
            var editor = Open(Mnemonic("one.mrk", 1));
            Assert.Equal(before + 1, cglobal.pEditorInstances);
            editor.Close();
            Assert.Equal(before, cglobal.pEditorInstances);
        }

        [Fact]
        public void OpeningATwoRecordMarcFileShowsItsMnemonicText()
        {
            var editor = Open(Marc("two.mrc", 2));
            // Every leader line is replaced by one fixed leader before comparing, so only the data
            // fields must survive the trip through MARC unchanged.
            Assert.Equal(new[] { "=LDR  00000nam  2200000   4500", "=001  rec1", "=245  10$aTitle 1.", "=LDR  00000nam  2200000   4500", "=001  rec2", "=245  10$aTitle 2." },
                Lines(editor).Select(l => l.StartsWith("=LDR") ? "=LDR  00000nam  2200000   4500" : l));
            // A freshly loaded file counts as unchanged.
            Assert.False(editor.txt_change);
        }

        [Fact]
        public void SavingAnOpenedMarcFileWritesTheEditBackIntoIt()
        {
            string file = Marc("two.mrc", 2);
            var editor = Open(file);
            editor.rtxt_Edit.Text = editor.rtxt_Edit.Text.Replace("$aTitle 2.", "$aEdited title.");
            // Every box the save raises is answered Yes; reopening the same path then has to show
            // the edit.
            Boxes(() => Call(editor, "mnuFileSave_Click", editor, EventArgs.Empty), "Yes");
            Assert.Contains("=245  10$aEdited title.", Lines(Open(file)));
        }

        [Fact]
        public void AnEditedFieldSavedAsMarcReopensTheSame()
        {
            var editor = Open(Marc("two.mrc", 2));
            editor.rtxt_Edit.Text = editor.rtxt_Edit.Text.Replace("$aTitle 2.", "$aEdited title.");
            string saved = Path.Combine(root, "saved.mrc");
            // SaveAsLogic is called with a target path, skipping the save dialog; the later
            // MARCXML test shows that the extension decides the written format.
            Call(editor, "SaveAsLogic", saved);

            var reopened = Open(saved);
            // Leaders are left out of the comparison for the same reason as in the two-record
            // test.
            Assert.Equal(Lines(editor).Where(l => !l.StartsWith("=LDR")), Lines(reopened).Where(l => !l.StartsWith("=LDR")));
            Assert.Contains("=245  10$aEdited title.", Lines(reopened));
        }

        [Fact]
        public void AMarcXmlFileOpensAsMnemonicText()
        {
            string mrc = Marc("two.mrc", 2), xml = Path.Combine(root, "two.xml");
            // Turns the MARC file into MARCXML with the engine, so opening the .xml goes through
            // the editor's XML loading.
            new mengine60.mengine60().ReadMARCXML(ref mrc, ref xml, true, out int err);
            var editor = Open(xml);
            Assert.Contains("=245  10$aTitle 1.", Lines(editor));
            Assert.Contains("=245  10$aTitle 2.", Lines(editor));
        }

        [Fact]
        public void AFileLongerThanAPageIsSteppedPageByPage()
        {
            // Runs the program's PrepareRun through the main-window helpers before anything else,
            // which puts the normal.mot template in place for the File > Open step later on.
            MainWindowTests.Opened(() => MainWindowTests.Call(MainWindowTests.ProgramType, null, "PrepareRun"), new List<string>());
            Settings("<recordsperpage>2</recordsperpage>");
            var editor = Open(Mnemonic("five.mrk", 5));
            // Five records at two per page give three pages holding 2, 2 and 1 records.
            Assert.Equal(3, editor.MaxPage);
            Assert.Equal(new[] { "=001  rec1", "=001  rec2" }, Lines(editor).Where(l => l.StartsWith("=001")));

            Call(editor, "btnNext_Click", editor, EventArgs.Empty);
            Assert.Equal(new[] { "=001  rec3", "=001  rec4" }, Lines(editor).Where(l => l.StartsWith("=001")));
            Call(editor, "btnLast_Click", editor, EventArgs.Empty);
            Assert.Equal(new[] { "=001  rec5" }, Lines(editor).Where(l => l.StartsWith("=001")));
            Call(editor, "btnFirst_Click", editor, EventArgs.Empty);
            Assert.Equal(new[] { "=001  rec1", "=001  rec2" }, Lines(editor).Where(l => l.StartsWith("=001")));

            // File > Open closes the file first, which loads the normal.mot template that the start put in place.
            MainWindowTests.Opened(() => Call(editor, "mnuFileOpen_Click", editor, EventArgs.Empty), new List<string>(), f => MainWindowTests.FileDialog(f, Mnemonic("six.mrk", 6)), editor);
            // Six records at the same two per page give 3 pages and 6 records in total.
            Assert.Equal(new long[] { 3, 6 }, new[] { editor.MaxPage, editor.TotalRecords });
            Assert.Equal(new[] { "=001  rec1", "=001  rec2" }, Lines(editor).Where(l => l.StartsWith("=001")));

            // File > Open answered Cancel at the save prompts keeps the open file, its pages and the edit.
            Call(editor, "btnNext_Click", editor, EventArgs.Empty);
            editor.rtxt_Edit.Text = editor.rtxt_Edit.Text.Replace("Title 3.", "Changed 3.");
            var messages = new List<string>();
            MainWindowTests.Opened(() => Call(editor, "mnuFileOpen_Click", editor, EventArgs.Empty), messages, f => MainWindowTests.FileDialog(f, Path.Combine(root, "five.mrk")), editor);
            // A non-empty message list shows that prompts were raised; the unchanged counts show
            // six.mrk stayed loaded.
            Assert.NotEmpty(messages);
            Assert.Equal(new long[] { 3, 6 }, new[] { editor.MaxPage, editor.TotalRecords });
            Call(editor, "btnNext_Click", editor, EventArgs.Empty);
            // Page 3 of six records holds rec5 and rec6.
            Assert.Equal(new[] { "=001  rec5", "=001  rec6" }, Lines(editor).Where(l => l.StartsWith("=001")));
            string saved = Path.Combine(root, "saved.mrk");
            Call(editor, "SaveAsLogic", saved);
            // The saved file equals six.mrk with the page-2 edit applied, so the edit survived
            // paging away from that page.
            Assert.Equal(File.ReadAllLines(Path.Combine(root, "six.mrk")).Select(l => l.Replace("Title 3.", "Changed 3.")), File.ReadAllLines(saved));

            // A Find Next on page 2 of a window shorter than the page leaves a selection; File > Save and Jump to Page then load
            // new text, and the editor is drawn. Under test a drawing fault closes the open forms, the editor with them.
            editor.Height = 200;
            Call(editor, "btnNext_Click", editor, EventArgs.Empty);
            var find = new FindReplace(editor);
            find.txt_F_Find.Text = "Title 4";
            // Page 2 holds rec3 and rec4, so Title 4 is found on the page that is shown.
            Assert.True(find.ProcessFindRequest(false, true));
            // Saving here keeps a previous version of the file, which is why the recover menu item
            // is enabled in the checks that follow.
            Call(editor, "mnuFileSave_Click", editor, EventArgs.Empty);
            // File > Open cancelled at its file dialog keeps the saved file's previous version to recover.
            Assert.True(Field<ToolStripMenuItem>(editor, "recoverPreviousVersionToolStripMenuItem").Enabled);
            MainWindowTests.Opened(() => Call(editor, "mnuFileOpen_Click", editor, EventArgs.Empty), new List<string>(), null, editor);
            Assert.True(Field<ToolStripMenuItem>(editor, "recoverPreviousVersionToolStripMenuItem").Enabled);
            // The jump prompt gets page 1; Refresh then forces a synchronous paint, so a drawing
            // fault would have closed the editor before Visible is checked.
            Typed(() => Call(editor, "jumpToPageToolStripMenuItem_Click", editor, EventArgs.Empty), "1");
            editor.Refresh();
            Assert.True(editor.Visible);

            // File > Recent Files (five.mrk, second in the list) closes without saving and pages the file it opens.
            var recent = MainWindowTests.Get<ToolStripMenuItem>(editor, "mnuFileRecent").DropDownItems[1];
            // The recent item itself is passed as the sender, not the editor as in the other
            // handler calls, and the close prompt is answered No.
            Boxes(() => Call(editor, "mnunone1_Click", recent, EventArgs.Empty), "No");
            // Five records at two per page give 3 pages and 5 records.
            Assert.Equal(new long[] { 3, 5 }, new[] { editor.MaxPage, editor.TotalRecords });
        }

        [Fact]
        public void AnEditOnOnePageIsKeptWhenThePagedFileIsSaved()
        {
            Settings("<recordsperpage>2</recordsperpage>");
            string file = Mnemonic("five.mrk", 5);
            var editor = Open(file);
            Call(editor, "btnNext_Click", editor, EventArgs.Empty);
            editor.rtxt_Edit.Text = editor.rtxt_Edit.Text.Replace("Title 3.", "Changed 3.");
            // The page is left after the edit, so the saved file shows whether paging kept it;
            // every other line must match the source.
            Call(editor, "btnNext_Click", editor, EventArgs.Empty);
            string saved = Path.Combine(root, "saved.mrk");
            Call(editor, "SaveAsLogic", saved);

            Assert.Equal(File.ReadAllLines(file).Select(l => l.Replace("Title 3.", "Changed 3.")), File.ReadAllLines(saved));
        }

        [Fact]
        public void ClosingAnEditedPagedFileSavesEveryPage()
        {
            Settings("<recordsperpage>2</recordsperpage>");
            string file = Mnemonic("five.mrk", 5);
            var editor = Open(file);
            Call(editor, "btnNext_Click", editor, EventArgs.Empty);
            editor.rtxt_Edit.Text = editor.rtxt_Edit.Text.Replace("Title 4.", "Changed 4.");
            string[] expected = File.ReadAllLines(file).Select(l => l.Replace("Title 4.", "Changed 4.")).ToArray();
            // Closing raises exactly one box, answered Yes. Records on pages 1 and 3 must also be
            // written back for the file to equal the source with the page-2 edit.
            Assert.Single(Boxes(() => Call(editor, "mnuFileClose_Click", editor, EventArgs.Empty), "Yes"));

            Assert.Equal(expected, File.ReadAllLines(file));
        }

        [Fact]
        public void AModsFileOpensAsItsConvertedRecords()
        {
            // The text closes <settings>, adds an xslt section naming the MODS-to-MARC stylesheet
            // shipped beside the test binaries, then reopens <settings> so the wrapper added by
            // Settings stays well formed.
            Settings("</settings><xslt><translations><mods><tomarc>" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xslt", "MODS2MARC21slim.xsl") +
                "</tomarc></mods></translations></xslt><settings>");
            string mods = Path.Combine(root, "mods.xml");
            File.WriteAllText(mods, "<modsCollection xmlns=\"http://www.loc.gov/mods/v3\"><mods><titleInfo><title>A MODS title</title></titleInfo></mods></modsCollection>");
            // The temp files are counted before loading so that the later check can tell what the
            // conversion left behind.
            int temps = Directory.GetFiles(cglobal.mglobal.GetTempPath()).Length;
            var editor = Open(mods);
            Assert.Contains(Lines(editor), l => l.StartsWith("=245") && l.Contains("$aA MODS title"));
            // Of the conversion's temp files only the loaded one stays.
            Assert.Equal(temps + 1, Directory.GetFiles(cglobal.mglobal.GetTempPath()).Length);
        }

        [Fact]
        public void ReplaceReachesTheRecordsOfEveryPage()
        {
            Settings("<recordsperpage>2</recordsperpage>");
            var editor = Open(Mnemonic("five.mrk", 5));
            // Edit > Find again, while the find window shows its Find page, finds the next match and replaces nothing.
            Call(editor, "mnuEditFind_Click", editor, EventArgs.Empty);
            editor.gFindReplace.txt_F_Find.Text = editor.gFindReplace.txt_R_Find.Text = "Title";
            editor.gFindReplace.txt_R_Replace.Text = "Name";
            Call(editor, "mnuEditFind_Click", editor, EventArgs.Empty);
            Call(editor, "mnuEditFind_Click", editor, EventArgs.Empty);
            Assert.Equal("Title", editor.rtxt_Edit.SelectedText);
            Assert.DoesNotContain("Name", editor.rtxt_Edit.Text);
            editor.gFindReplace.Close();
            var find = new FindReplace(editor);
            // The replace runs over the whole file, so the saved output must show the titles on
            // pages that are not displayed changed too.
            find.PopulateReplaceTask("Title", "Heading", 1, "", -1, true);

            string saved = Path.Combine(root, "saved.mrk");
            Call(editor, "SaveAsLogic", saved);
            // Five records with one 245 each give five Heading lines and no Title anywhere.
            Assert.Equal(5, File.ReadAllLines(saved).Count(l => l.StartsWith("=245  10$aHeading ")));
            Assert.DoesNotContain(File.ReadAllLines(saved), l => l.Contains("Title"));
        }

        [Fact]
        public void FieldHelpWithFewerThanThreeCharactersSelectedRaisesNoError()
        {
            var editor = Open(Mnemonic("one.mrk", 1));
            // Selects two characters; the test passes as long as the handler throws nothing.
            editor.rtxt_Edit.Select(1, 2);
            Call(editor, "mnuEditInfoLC_Click", editor, EventArgs.Empty);
        }

        [Fact]
        public void AnEmptyMarcFileIsReportedAsInvalidAndLeavesTheEditorEmpty()
        {
            string empty = Path.Combine(root, "empty.mrc");
            // A zero-byte .mrc file is the invalid input; LoadFile is called directly rather than
            // through Open so that its error box can be answered.
            File.WriteAllBytes(empty, new byte[0]);
            var editor = new meEditor(null);
            editors.Add(editor);
            editor.Show();
            Assert.Equal(new[] { "MarcEdit Error" }, Boxes(() => editor.LoadFile(empty)));
            Assert.Equal("", editor.rtxt_Edit.Text);
            // The default cursor is back even though the load failed.
            Assert.Equal(Cursors.Default, editor.Cursor);
        }

        [Fact]
        public void AMissingFileIsReportedAndTheOpenDocumentKept()
        {
            var editor = Open(Mnemonic("one.mrk", 1));
            // Only one box, captioned MarcEdit, is expected, and the record already loaded is
            // still shown.
            Assert.Equal(new[] { "MarcEdit" }, Boxes(() => editor.LoadFile(Path.Combine(root, "nowhere.mrk"))));
            Assert.Contains("=001  rec1", Lines(editor));
        }
        [Fact]
        public void TheClipboardIsSwitchedBetweenMarc8AndUtf8FromTheEditMenu()
        {
            var editor = Open(Mnemonic("one.mrk", 1));
            Clipboard.SetDataObject("Caf\u00e2e {acute}e");
            Call(editor, "mnuEditConverttoUTF8_Click", editor, EventArgs.Empty);
            // Mono's clipboard gives "?" for non-ASCII text asked for as System.String, so the
            // result is read as Unicode text.
            Assert.Equal("Caf\u00e9 \u00e9", Clipboard.GetText(TextDataFormat.UnicodeText).Normalize());

            Clipboard.SetDataObject("Caf\u00e9 \u00a9 {x} $5");
            Call(editor, "mnuEditConvertoMarc8_Click", editor, EventArgs.Empty);
            // The reverse conversion is compared as it stands, without normalising.
            Assert.Equal("Caf{acute}e {copy} {lcub}x{rcub} $5", Clipboard.GetText(TextDataFormat.UnicodeText));
        }

        [Fact]
        public void ANewRecordComesFromTheShippedDefaultTemplate()
        {
            // The shipped template folder beside the test binaries is copied into
            // marcedit7/template under the test root.
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "template"), dir = Path.Combine(root, "marcedit7", "template");
            Directory.CreateDirectory(dir);
            foreach (string f in Directory.GetFiles(shipped))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            var editor = Open(Mnemonic("one.mrk", 1));
            Call(editor, "mnuFileNewDefault_Click", editor, EventArgs.Empty);
            Assert.Equal(File.ReadAllLines(Path.Combine(shipped, "normal.mot")).Where(l => l.Length > 0), Lines(editor));
            // The new record has no file behind it, so Loaded_File is empty.
            Assert.Equal("", editor.Loaded_File);
        }

        [Fact]
        public void GoToRecordPutsTheCaretOnThatRecord()
        {
            var editor = Open(Mnemonic("three.mrk", 3));
            // The prompt gets record 2; the check looks at the first 001 from the caret onwards.
            Typed(() => Call(editor, "mnuEditJumpTo_Click", editor, EventArgs.Empty), "2");
            string after = editor.rtxt_Edit.Text.Substring(editor.rtxt_Edit.SelectionStart);
            Assert.StartsWith("=001  rec2", after.Substring(after.IndexOf("=001")));
        }

        [Fact]
        public void UndoTakesBackTheLastEdit()
        {
            var editor = Open(Mnemonic("one.mrk", 1));
            string before = editor.rtxt_Edit.Text;
            editor.rtxt_Edit.SelectionStart = editor.rtxt_Edit.TextLength;
            // The note is inserted at the end through SelectedText, an edit that Undo can take
            // back.
            editor.rtxt_Edit.SelectedText = "=500  \\\\$aA note.";
            Call(editor, "mnuEditUndo_Click", editor, EventArgs.Empty);
            Assert.Equal(before, editor.rtxt_Edit.Text);
        }

        [Fact]
        public void PairedIsbn13IsAddedUnderTheIsbnOfTheLastRecord()
        {
            var editor = Open(Mnemonic("two.mrk", 2));
            // The last record has no blank line after it.
            editor.rtxt_Edit.Text = editor.rtxt_Edit.Text.TrimEnd() + "\r\n=020  \\\\$a0306406152";
            // 0306406152 is a valid ISBN-10; its 13-digit form is 978 followed by its first nine
            // digits and a new check digit, which gives 9780306406157.
            Typed(() => Call(editor, "generatePairedISBN13ValuesToolStripMenuItem_Click", editor, EventArgs.Empty), "020$a");
            // Skip(4) drops record 1's three lines and record 2's leader, leaving record 2's
            // fields in order.
            Assert.Equal(new[] { "=001  rec2", "=245  10$aTitle 2.", "=020  \\\\$a0306406152", "=020  \\\\$a9780306406157" }, Lines(editor).Skip(4));
        }

        [Fact]
        public void MaximumFieldOccurrencesAreKeptInEachRecord()
        {
            var editor = Open(Mnemonic("two.mrk", 2));
            editor.rtxt_Edit.Text = editor.rtxt_Edit.Text.TrimEnd() + "\r\n=945  \\\\$a1\r\n=945  \\\\$a2\r\n=500  \\\\$aLast.";
            // "945=1" keeps at most one 945 per record, so the second 945 in record 2 goes while
            // the 500 after it stays.
            Typed(() => Call(editor, "toolStripMenuItem33_Click", editor, EventArgs.Empty), "945=1");
            Assert.Equal(new[] { "=001  rec2", "=245  10$aTitle 2.", "=945  \\\\$a1", "=500  \\\\$aLast." }, Lines(editor).Skip(4));
        }

        [Fact]
        public void UpperCaseFromTheEditMenuChangesTheNamedSubfield()
        {
            var editor = Open(Mnemonic("two.mrk", 2));
            Typed(() => Call(editor, "upperCaseToolStripMenuItem_Click", editor, EventArgs.Empty), "245$a");
            // Both records' 245 $a titles are upper-cased, and the 001s are untouched.
            Assert.Equal(new[] { "=245  10$aTITLE 1.", "=245  10$aTITLE 2." }, Lines(editor).Where(l => l.StartsWith("=245")));
            Assert.Contains("=001  rec1", Lines(editor));
        }
        [Fact]
        public void TheValidateReportChecksTheUnsavedEditorText()
        {
            var editor = Open(Mnemonic("two.mrk", 2));
            // The edit exists only in the editor and is never saved, so the report must read the
            // live text to find record 2 without a 245.
            editor.rtxt_Edit.Text = editor.rtxt_Edit.Text.Replace("=245  10$aTitle 2.", "=500  \\\\$aA note.");
            Call(editor, "mnuReportsValidate_Click", editor, EventArgs.Empty);
            // The validator is found among the open forms and its Validate button pressed; the
            // results are read before the form closes.
            var report = Application.OpenForms.OfType<frmvalidator>().Last();
            report.Controls.OfType<Button>().First(b => b.Text == "Validate").PerformClick();
            string text = report.txtResults.Text;
            report.Close();
            Assert.StartsWith("2 record(s) checked.", text);
            Assert.Contains("Record 2 (rec2): no 245", text);
            Assert.DoesNotContain("Record 1", text);
        }

        private static T Field<T>(object o, string name)
        {
            // Reads an instance field by name, public or not; a wrong name gives a null FieldInfo
            // and so a NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        private static void Call(frmAutoSave form, string method, params object[] args)
        {
            // Overload for frmAutoSave handlers, which are non-public instance methods found by
            // name alone.
            typeof(frmAutoSave).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        [Fact]
        public void AnAutosavedEditIsOfferedForRecoveryAndCanBeOpenedOrDeleted()
        {
            Settings("<autosave>1</autosave>");
            var editor = Open(Mnemonic("two.mrk", 2));
            editor.rtxt_Edit.Text = editor.rtxt_Edit.Text.Replace("$aTitle 2.", "$aUnsaved edit.");
            // The timer's tick runs this backup on a worker thread, which reads and pumps the
            // editor's screen there; Mono's drawing is not thread-safe, so the test runs it here.
            Call(editor, "AutoBackUp");
            string folder = cglobal.mglobal.AutoSavePath();
            // Single() requires exactly one .asf file in the autosave folder.
            string saved = Directory.GetFiles(folder, "*.asf").Single();
            Assert.Contains("$aUnsaved edit.", File.ReadAllText(saved));

            // A crash leaves the file behind; a clean close deletes it, so it is put back.
            byte[] kept = File.ReadAllBytes(saved);
            editor.txt_change = false; editor.bool_manual_edit = false;
            editor.Close();
            File.WriteAllBytes(saved, kept);

            // Recovery is offered only to the sole open editor; earlier tests' editors are disposed
            // without closing and leave the count raised.
            cglobal.pEditorInstances = 0;
            var next = new meEditor(null);
            editors.Add(next);
            var captions = new List<string>();
            var timer = new Timer { Interval = 50 };
            // Like Boxes, except that the recovery dialog gets its only file selected, when that
            // file is the saved one, and then Open pressed; any other box is answered Yes.
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                MainWindowTests.Listed(box);
                if (box is frmAutoSave recover)
                {
                    captions.Add(box.Text);
                    var list = Field<ListView>(recover, "lstFiles");
                    if (list.Items.Count == 1 && (string)list.Items[0].Tag == saved) list.Items[0].Selected = true;
                    Call(recover, "cmdOpen_Click", recover, EventArgs.Empty);
                }
                else if (box != null)
                {
                    captions.Add(box.Text);
                    box.Controls.OfType<Button>().First(x => x.Text.Replace("&", "") == "Yes").PerformClick();
                }
            };
            timer.Start();
            // Showing the new editor is what raises the recovery dialog, so the timer runs during
            // Show.
            try { next.Show(); } finally { timer.Dispose(); }
            Assert.Equal("Autosave files", captions.First());
            Assert.Contains("=245  10$aUnsaved edit.", Lines(next));

            var again = new frmAutoSave { pCaller = next };
            again.Show();
            var files = Field<ListView>(again, "lstFiles");
            files.Items[0].Selected = true;
            // Selecting the first listed file and pressing Delete must remove the autosave from
            // disk.
            Call(again, "cmdDelete_Click", again, EventArgs.Empty);
            again.Close();
            Assert.False(File.Exists(saved));
        }

        [Fact]
        public void AConstantStringSavedFromItsDialogIsInsertedFromTheConstantMenu()
        {
            var editor = Open(Mnemonic("one.mrk", 1));
            // Opens the constant-data dialog, which is then filled in and saved through its public
            // handlers.
            Call(editor, "mnuToolsEditConstant_Click", editor, EventArgs.Empty);
            var dialog = Application.OpenForms.OfType<frmConstantData>().Last();
            dialog.txtData.Text = "=590  \\\\$aLocal note.";
            dialog.cmbShortcut.Text = "ctrl+f1";
            dialog.cmdAdd_Click(dialog, EventArgs.Empty);
            dialog.cmdSave_Click(dialog, EventArgs.Empty);
            // The saved line holds the text and its shortcut, separated by a tab, in a file named
            // from TaskDataPath plus "_constant.txt".
            Assert.Contains("=590  \\\\$aLocal note.\tctrl+f1", File.ReadAllText(cglobal.mglobal.TaskDataPath(false) + "_constant.txt"));

            // Caret at the end with nothing selected, so the constant is added without replacing
            // any text.
            editor.rtxt_Edit.SelectionStart = editor.rtxt_Edit.TextLength;
            editor.rtxt_Edit.SelectionLength = 0;
            Call(editor, "mnuConstant1_Click", editor, EventArgs.Empty);
            Assert.Contains("=590  \\\\$aLocal note.", editor.rtxt_Edit.Text);
        }

        // The machine's printer is the CUPS PDF queue that .ci/run sets up; it writes each job to
        // PDF in the user's home folder of /etc/passwd (not $HOME), where the text of the file this
        // job wrote is read back and the file removed.
        private static string Printed(Action print)
        {
            // The sixth colon-separated field (index 5) of the user's passwd line is the home
            // folder.
            string home = File.ReadAllLines("/etc/passwd").Select(l => l.Split(':')).First(f => f[0] == Environment.UserName)[5];
            string dir = Path.Combine(home, "PDF");
            Directory.CreateDirectory(dir);
            // Only PDFs written at or after this moment count as this job's output.
            DateTime start = DateTime.Now;
            Boxes(print, "OK");
            // Polls every 100 ms for up to 300 tries, about 30 seconds, and returns an empty
            // string when nothing appears.
            for (int i = 0; i < 300; i++)
            {
                var made = Directory.GetFiles(dir, "*.pdf").Where(f => File.GetLastWriteTime(f) >= start).ToArray();
                if (made.Length > 0)
                {
                    // The extra half second gives the printer time to finish writing before
                    // pdftotext reads the file.
                    System.Threading.Thread.Sleep(500);
                    // pdftotext given "-" writes the text to standard output, which is read to the
                    // end before waiting for exit so that a full pipe cannot stall the process.
                    var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + made[0] + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                    string text = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    File.Delete(made[0]);
                    return text;
                }
                System.Threading.Thread.Sleep(100);
            }
            return "";
        }

        [Fact]
        public void FilePrintAndPrintRecordsSendTheRecordsToThePrinter()
        {
            var editor = Open(Mnemonic("two.mrk", 2));
            Assert.Contains("Title 2.", Printed(() => Call(editor, "mnuFilePrint_Click", editor, EventArgs.Empty)));
            Assert.Contains("Title 2.", Printed(() => Call(editor, "toolStripMenuItem34_Click", editor, EventArgs.Empty)));
            // A file longer than a printed page goes on to the next pages.
            editor = Open(Mnemonic("many.mrk", 60));
            Assert.Contains("Title 60.", Printed(() => Call(editor, "mnuFilePrint_Click", editor, EventArgs.Empty)));
        }

        [Fact]
        public void APluginFromThePluginsFolderAddsAndRemovesItsToolbarButton()
        {
            // A plug-in as one is shipped: a dll whose form takes the editor as its IHost.
            string dir = Path.Combine(root, "marcedit7", "plugins");
            Directory.CreateDirectory(dir);
            // References the editor's own assembly so the plug-in can use
            // MarcEdit.Interfaces.IHost, and writes the output straight into the plugins folder.
            var options = new System.CodeDom.Compiler.CompilerParameters(new[] { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll", typeof(meEditor).Assembly.Location },
                Path.Combine(dir, "TestPlugin.dll"));
            var built = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, @"
                public class PluginForm : System.Windows.Forms.Form {
                    public PluginForm(MarcEdit.Interfaces.IHost host) {
                        var b = host.AddButton(""Plug-in"");
                        b.Click += (s, e) => { host.MarcEditor.Text += ""=500  \\\\$aFrom the plug-in.""; host.RemoveButton(b); };
                    }
                }");
            Assert.False(built.Errors.HasErrors);
            // Loads plug-ins only after the dll exists; the finally block removes the TestPlugin
            // entry from mglobal.domains so later tests do not see it.
            Program.LoadPlugins();
            try
            {
                var editor = Open(Mnemonic("one.mrk", 1));
                var menu = Field<ToolStripMenuItem>(editor, "pluginsToolStripMenuItem");
                // The menu item carries the dll's name; clicking it builds PluginForm, whose
                // constructor adds the Plug-in button.
                menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "TestPlugin").PerformClick();
                var tbar = Field<ToolStrip>(editor, "tbar1");
                var button = tbar.Items.OfType<ToolStripButton>().Single(b => b.Name == "Plug-in");
                // The button's handler appends a 500 field and removes the button itself, both
                // checked next.
                button.PerformClick();
                Assert.Contains("=500  \\\\$aFrom the plug-in.", editor.rtxt_Edit.Text);
                Assert.DoesNotContain(button, tbar.Items.OfType<ToolStripButton>());
                // Plug-in forms are closed by type name, since the type exists only in the
                // compiled dll.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "PluginForm").ToList()) f.Close();
            }
            finally { mglobal.domains.Remove("TestPlugin"); }
        }

        [Fact]
        public void SavedAsMarcXmlOrMrcxTheEditedRecordsReopen()
        {
            // Both extensions go through the same save and reopen; the saved text must hold the
            // edit as a MARCXML subfield a.
            foreach (string ext in new[] { "xml", "mrcx" })
            {
                var editor = Open(Marc("two.mrc", 2));
                editor.rtxt_Edit.Text = editor.rtxt_Edit.Text.Replace("$aTitle 2.", "$aEdited title.");
                string saved = Path.Combine(root, "saved." + ext);
                Call(editor, "SaveAsLogic", saved);
                Assert.Contains("<subfield code=\"a\">Edited title.</subfield>", File.ReadAllText(saved));
                Assert.Contains("=245  10$aEdited title.", Lines(Open(saved)));
            }
        }

        [Fact]
        public void FindAllAfterAWholeFileChangeCountsAndJumpsInTheChangedFile()
        {
            var editor = Open(Mnemonic("three.mrk", 3));
            // Replaces Title with Heading across the whole file, and then record 3 is edited
            // further by hand.
            new FindReplace(editor).PopulateReplaceTask("Title", "Heading", 1, "", -1, true);
            editor.rtxt_Edit.Text = editor.rtxt_Edit.Text.Replace("Heading 3.", "Heading 3, edited.");
            Call(editor, "mnuReportsField_Click", editor, EventArgs.Empty);
            // Count Subfields of 245 and Generate Report, which read the editor's text too.
            var count = Application.OpenForms.OfType<Field_Count>().Last();
            // Picks the Field 245 line in the count list before Count Subfields runs; Generate
            // Report then saves to report.txt through its file dialog.
            Field<ListBox>(count, "lst_count").SelectedIndex = Field<ListBox>(count, "lst_count").FindString("Field 245");
            Boxes(() => MainWindowTests.Call(typeof(Field_Count), count, "cmenuSubfields_Click", count, EventArgs.Empty));
            MainWindowTests.Opened(() => MainWindowTests.Call(typeof(Field_Count), count, "button1_Click", count, EventArgs.Empty),
                new List<string>(), f => MainWindowTests.FileDialog(f, Path.Combine(root, "report.txt")), editor);
            count.Close();
            var find = new FindReplace(editor);
            find.txt_F_Find.Text = "Heading";
            // Find All lists every match; selecting the second result and calling JumpToPage moves
            // the editor there.
            find.btn_findall_Click(find, EventArgs.Empty);
            var results = Application.OpenForms.OfType<frmFindAllResults>().Last();
            results.lstresults.Items[1].Selected = true;
            typeof(frmFindAllResults).GetMethod("JumpToPage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(results, null);
            results.Close();
            Assert.Equal(new[] { "=245  10$aHeading 1.", "=245  10$aHeading 2.", "=245  10$aHeading 3, edited." }, Lines(editor).Where(l => l.StartsWith("=245")));
            // Three Headings are counted, one in each 245, including the hand-edited one.
            Assert.Equal("Heading was found 3 times.", results.lb_result_num.Text);
        }

        [Fact]
        public void FindRecordsMissingAWordListsOnlyTheRecordsWithoutIt()
        {
            var editor = Open(Mnemonic("three.mrk", 3));
            editor.rtxt_Edit.Text = editor.rtxt_Edit.Text.Replace("$aTitle 2.", "$aOther 2.");
            foreach (string field in new[] { "245$a", "245" })
            {
                // Tried both as a subfield (245$a) and as a whole field (245); the first prompt
                // gets Title and every later one the field.
                Typed(() => Call(editor, "mnuEditShortCutsMissingWord_Click", editor, EventArgs.Empty), "Title", field);
                var results = Application.OpenForms.OfType<frmFindAllResults>().Last();
                results.Close();
                // Only record 2, whose title was changed to Other, lacks the word; each result row
                // carries its record number in the Name of its second sub-item.
                Assert.Equal(new[] { "2" }, results.lstresults.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Name));
            }
        }

        [Fact]
        public void TitleAndLowerCaseFromTheEditMenuChangeTheWholeSubfield()
        {
            var editor = Open(Mnemonic("one.mrk", 1, "The first book"));
            // The expected result capitalises every word of the subfield, despite the handler's
            // name.
            Typed(() => Call(editor, "sentenceCaseToolStripMenuItem_Click", editor, EventArgs.Empty), "245$a");
            Assert.Contains("=245  10$aThe First Book 1.", Lines(editor));
            Typed(() => Call(editor, "lowerCaseToolStripMenuItem_Click", editor, EventArgs.Empty), "245$a");
            Assert.Contains("=245  10$athe first book 1.", Lines(editor));
        }

        [Fact]
        public void ClosingTheEditorAfterAnOpenRefineImportKeepsTheImportedFile()
        {
            string json = Path.Combine(root, "export.tmp");
            // A JSON array with one record, a leader and a 245, saved under a .tmp name; the file
            // must still exist after the editor closes.
            File.WriteAllText(json, "[{\"leader\":\"00000nam  2200000   4500\",\"fields\":[{\"245\":{\"ind1\":\"1\",\"ind2\":\"0\",\"subfields\":[{\"a\":\"Imported.\"}]}}]}]");
            var editor = Open(Mnemonic("one.mrk", 1));
            MainWindowTests.Opened(() => Call(editor, "openRefineImport_Click", editor, EventArgs.Empty), new List<string>(), f => MainWindowTests.FileDialog(f, json), editor);
            Assert.Contains("=245  10$aImported.", Lines(editor));
            // The close prompt is answered No, so nothing is saved.
            Boxes(() => editor.Close(), "No");
            Assert.True(File.Exists(json));
        }

        [Fact]
        public void ToRussianFromTheEditMenuLeavesTagIndicatorsAndSubfieldCodes()
        {
            var editor = Open(Mnemonic("one.mrk", 1));
            editor.rtxt_Edit.Text += "=880  10$aVo\u012dna i mir /$cLev Tolsto\u012d.\r\n";
            // The 880 line is appended and the caret placed on it before the menu item is clicked.
            editor.rtxt_Edit.SelectionStart = editor.rtxt_Edit.Text.IndexOf("=880");
            Boxes(Field<ToolStripMenuItem>(editor, "toRussianToolStripMenuItem").PerformClick);
            // The converted line is expected on the clipboard, with =880, indicators 10 and the $a
            // and $c codes unchanged.
            Assert.Equal("=880  10$a\u0412\u043e\u0439\u043d\u0430 \u0438 \u043c\u0438\u0440 /$c\u041b\u0435\u0432 \u0422\u043e\u043b\u0441\u0442\u043e\u0439.", Clipboard.GetText(TextDataFormat.UnicodeText));
        }

        // Mono draws no caption or glyph that does not fit its control.
        private static bool Inked(Control c)
        {
            // Draws the control to a bitmap and looks for any pixel with brightness below 0.4,
            // skipping a 4-pixel border so the control's frame is not counted as ink.
            var bmp = new System.Drawing.Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, c.Width, c.Height));
            for (int x = 4; x < c.Width - 4; x++)
                for (int y = 4; y < c.Height - 4; y++)
                    if (bmp.GetPixel(x, y).GetBrightness() < 0.4) return true;
            return false;
        }

        [Fact]
        public void TheSymbolsAndCustomSortDialogsShowTheirGlyphsAndCaptions()
        {
            var editor = Open(Mnemonic("one.mrk", 1));
            var drawn = new List<bool>();
            Boxes(() => Call(editor, "mnuEditALA_Click", editor, EventArgs.Empty), null,
                f => drawn.AddRange(new[] { "_CharC_87", "_CharC_162", "cmd_Insert", "cmdClose" }.Select(n => Inked(f.Controls[n]))));
            Call(editor, "mnuToolsCustomSort_Click", editor, EventArgs.Empty);
            var sort = Application.OpenForms.OfType<frmSort>().Last();
            drawn.AddRange(new[] { "cmd_OK", "cmd_Close" }.Select(n => Inked(sort.Controls[n])));
            sort.Close();
            // Six controls, four from the symbols dialog and two from the sort dialog, must each
            // show ink.
            Assert.Equal(new[] { true, true, true, true, true, true }, drawn);
        }
    }
}
