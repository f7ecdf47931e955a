/*
 * Runs the utility panels of the form. They join several record files into one, split one file
 * into numbered pieces, export chosen fields as tab-separated columns, and pass a file to the MARC
 * engine for character conversion. Each run handler reads its paths and options straight from the
 * panel's controls, checks them, does the work and reports a count or status in a label. The path
 * pickers share one set of handlers and find the text box to fill through the button's Tag. The
 * one engine object, objMARC, is reused by the join, export and conversion handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Third part of frmUtilities: the shared fields, the constructor and the run handlers of the
    /// join, split, tab export and MARC-8 to UTF-8 panels. The panels are laid out in
    /// frmUtilities.Designer.cs; the main window picks one with SetPanelVisible.
    /// </summary>
    public partial class frmUtilities
    {
        // The match threshold in IsMatchedRecord is taken as a share of this value: the sum of
        // the weights that method takes off when a match point is absent.
        private const double SCORE_CONSTANT = 21.85;

        /// <summary>
        /// Created once per form when its fields are initialized, then reused by Join_MARCFile,
        /// ReadMarc and CharacterConversion below.
        /// </summary>
        private mengine60.mengine60 objMARC = cglobal.mglobal.CreateMARCEngine();
        private meedit60.meedit60 objEdit = cglobal.mglobal.CreateMEditObject(null);
        private frmStatus objStatus;
        private int rec_count = 0;
        private int glret = 0;
        private bool bcancel_process = false;
        private SortedList sortedList = new SortedList();
        private ArrayList xmllist = new ArrayList();
        internal meedit60.meedit60.Merge_Options private_merge_options = new meedit60.meedit60.Merge_Options();
        // 0 files the merged fields in tag order.
        private int g_merge_position = 0;
        /// <summary>
        /// Set by cmdJoin_Click to the joined paths, one per line, ending with a newline.
        /// </summary>
        private string pJoinedFiles = "";

        public frmUtilities()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DoBatch's walk over the subfolders: DoBatch is run on targetDirectory and on each
        /// folder below it, one folder at a time.
        /// </summary>
        private void BatchProcessDirectory(string targetDirectory, string[] extensions)
        {
            // The loop overwrites txt_BSource with each folder in turn, so the typed source is
            // saved here and put back after the walk.
            string sSource = txt_BSource.Text;
            // Cleared while the walk runs and set to true again once it ends.
            ckBatchProcessSubfolders.Checked = false;
            List<string> folders = new List<string>();
            folders.Add(targetDirectory);
            // AllDirectories returns every nested folder in one flat list. The top folder comes
            // first, then all descendants, and each is run as its own batch.
            folders.AddRange(Directory.GetDirectories(targetDirectory, "*", SearchOption.AllDirectories));
            foreach (string folder in folders)
            {
                // Only a folder whose own path ends in processed_files is skipped. Folders nested
                // below it end in other names, so they are still run.
                if (folder.EndsWith("processed_files")) { continue; }
                txt_BSource.Text = folder;
                DoBatch();
            }
            txt_BSource.Text = sSource;
            ckBatchProcessSubfolders.Checked = true;
        }

        //Path pickers: the text box a picker fills is kept in its Tag.
        private void cmdOpenPath_Click(object sender, EventArgs e)
        {
            // The button's Tag must hold the TextBox to fill; any other object in Tag makes this
            // cast throw.
            TextBox t = (TextBox)((Control)sender).Tag;
            string sPath = "";
            // The last open folder stored in the settings, or the user data path by default,
            // becomes the dialog's start folder.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sPath);
            string sFile = cglobal.mglobal.OpenFile(sPath, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", "*.mrc", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"));
            // An empty name means the dialog was cancelled, so the text box keeps its value.
            if (sFile.Length > 0) { t.Text = sFile; }
        }

        private void cmdSavePath_Click(object sender, EventArgs e)
        {
            TextBox t = (TextBox)((Control)sender).Tag;
            string sPath = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref sPath);
            string sFile = cglobal.mglobal.SaveFile(sPath, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|Text Files (*.txt)|*.txt|All Files (*.*)|*.*", "*.mrc", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));
            if (sFile.Length > 0) { t.Text = sFile; }
        }

        private void cmdFolderPath_Click(object sender, EventArgs e)
        {
            TextBox t = (TextBox)((Control)sender).Tag;
            // In individual mode the join source takes several files, joined with ";", the
            // separator cmdJoin_Click splits on.
            if (t == txtJoinSource && ck_JoinIndividual.Checked)
            {
                OpenFileDialog od = new OpenFileDialog();
                od.Multiselect = true;
                od.Filter = "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*";
                if (od.ShowDialog() == DialogResult.OK) { t.Text = string.Join(";", od.FileNames); }
                return;
            }
            string sPath = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sPath);
            // Every other picker, and the join source in folder mode, takes a folder. A cancelled
            // browse leaves the box unchanged.
            string sDir = new BrowseForFolder().browseDialog("Select Folder", sPath);
            if (!string.IsNullOrEmpty(sDir)) { t.Text = sDir; }
        }

        //========================================================================
        // Join Files
        /// <summary>
        /// Joins the files named (one by one, parted by ";") or found in the join folder (by the
        /// extension filter, subfolders when checked) into txtJoinDest. MARC files go through the
        /// engine; mnemonic files are joined as text, a blank line between records.
        /// </summary>
        private void cmdJoin_Click(object sender, EventArgs e)
        {
            if (txtJoinSource.Text.Trim().Length == 0 || txtJoinDest.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseError("Source and destination cannot be left blank.");
                return;
            }

            List<string> files = new List<string>();
            if (ck_JoinIndividual.Checked)
            {
                // Entries are split on ";" and trimmed. For "a.mrc; ;b.mrc" the blank middle entry
                // trims to "", which the RemoveAll below drops because no file exists by that
                // name.
                foreach (string f in txtJoinSource.Text.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                {
                    files.Add(f.Trim());
                }
            }
            else
            {
                if (Directory.Exists(txtJoinSource.Text) == false)
                {
                    cglobal.mglobal.RaiseError("Join directory cannot be found.");
                    return;
                }
                string sFilter = txtJoinFileExtension.Text.Trim();
                // A blank filter joins every file in the folder.
                if (sFilter.Length == 0) { sFilter = "*.*"; }
                files.AddRange(Directory.GetFiles(txtJoinSource.Text, sFilter, ckJoinSubfolders.Checked ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly));
                // Folder mode sorts the paths case-insensitively so the join order is predictable.
                // Individual mode keeps the order the user gave.
                files.Sort(StringComparer.OrdinalIgnoreCase);
            }
            // Missing files are dropped. So is the destination itself, compared by full path, so a
            // destination inside the source folder is never read into itself.
            files.RemoveAll(f => File.Exists(f) == false || Path.GetFullPath(f) == Path.GetFullPath(txtJoinDest.Text));

            string sDest = txtJoinDest.Text;
            // The format is judged by the first file only, and every file is then joined the same
            // way.
            if (files.Count > 0 && cglobal.mglobal.IsMnemonicFile(files[0]))
            {
                using (StreamWriter sw = new StreamWriter(sDest, false, new UTF8Encoding(false)))
                {
                    foreach (string f in files)
                    {
                        // Each file is trimmed and followed by one blank line, the separator
                        // between mnemonic records. The UTF8Encoding(false) writer adds no byte
                        // order mark.
                        sw.WriteLine(File.ReadAllText(f).Trim());
                        sw.WriteLine();
                    }
                }
            }
            else
            {
                // The engine takes the whole list as one string with paths parted by "|".
                string sFiles = string.Join("|", files);
                objMARC.Join_MARCFile(ref sFiles, ref sDest);
            }

            pJoinedFiles = string.Join(System.Environment.NewLine, files) + System.Environment.NewLine;
            lnkJoinedFiles.Text = files.Count.ToString() + " file(s) joined";
            lnkJoinedFiles.Visible = true;
        }

        //========================================================================
        // Split Files
        /// <summary>
        /// Splits a MARC file (records end with 0x1D) or a mnemonic file (records parted by blank
        /// lines) into files of txtSplitRecords records each, named msplit00000000 and up with
        /// the source's extension, in the folder txtSplitDest. With ck_limit_split only the
        /// first txt_files_limit files are written.
        /// </summary>
        private void cmdSplit_Click(object sender, EventArgs e)
        {
            if (File.Exists(txtSplitSource.Text) == false)
            {
                cglobal.mglobal.RaiseError("Source file cannot be found.");
                return;
            }
            // Records per file must be at least 1. The split loop below steps by this value, and a
            // step of 0 would never end.
            if (txtSplitDest.Text.Trim().Length == 0 || cglobal.mglobal.IsNumeric(txtSplitRecords.Text) == false || Convert.ToInt32(txtSplitRecords.Text) < 1)
            {
                cglobal.mglobal.RaiseError("Destination folder and records per file must be given.");
                return;
            }
            int lPerFile = Convert.ToInt32(txtSplitRecords.Text);
            // No limit unless the box is checked and holds a number. A limit of 0 or less writes
            // no files.
            int lMaxFiles = int.MaxValue;
            if (ck_limit_split.Checked && cglobal.mglobal.IsNumeric(txt_files_limit.Text))
            {
                lMaxFiles = Convert.ToInt32(txt_files_limit.Text);
            }
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(txtSplitDest.Text);

            List<byte[]> records = new List<byte[]>();
            byte[] data = File.ReadAllBytes(txtSplitSource.Text);
            bool bMnemonic = cglobal.mglobal.IsMnemonicFile(txtSplitSource.Text);
            if (bMnemonic)
            {
                // The whole file is read into memory. A mnemonic record ends at a blank line,
                // which may hold spaces. Each part is trimmed and given two newlines again so the
                // split files keep a blank line between records.
                string[] parts = System.Text.RegularExpressions.Regex.Split(Encoding.UTF8.GetString(data).Trim(), @"\r?\n\s*\r?\n");
                foreach (string p in parts)
                {
                    if (p.Trim().Length > 0) { records.Add(Encoding.UTF8.GetBytes(p.Trim() + System.Environment.NewLine + System.Environment.NewLine)); }
                }
            }
            else
            {
                int start = 0;
                // A binary record runs up to and including its 0x1D terminator. Bytes after the
                // last terminator are dropped. For "AB",0x1D,CR,LF,"CD",0x1D the records are
                // "AB"+0x1D and "CD"+0x1D; the CR/LF is skipped so it does not begin the next
                // record.
                for (int i = 0; i < data.Length; i++)
                {
                    if (data[i] != 0x1D) { continue; }
                    byte[] rec = new byte[i - start + 1];
                    Array.Copy(data, start, rec, 0, rec.Length);
                    records.Add(rec);
                    start = i + 1;
                    while (start < data.Length && (data[start] == 0x0D || data[start] == 0x0A)) { start++; }
                }
            }

            string sExt = Path.GetExtension(txtSplitSource.Text);
            int lFiles = 0;
            // i steps by lPerFile. With 250 records and 100 per file, the loop writes three files
            // of 100, 100 and 50 records. A limit of 2 stops after two files, though the status
            // still reports all 250 records.
            for (int i = 0; i < records.Count && lFiles < lMaxFiles; i += lPerFile)
            {
                // Names use an eight-digit zero-padded index and the source extension, e.g.
                // msplit00000002.mrc. FileMode.Create overwrites any file of the same name.
                string sOut = Path.Combine(txtSplitDest.Text, "msplit" + lFiles.ToString("00000000") + sExt);
                using (FileStream fs = new FileStream(sOut, FileMode.Create, FileAccess.Write))
                {
                    for (int r = i; r < i + lPerFile && r < records.Count; r++)
                    {
                        fs.Write(records[r], 0, records[r].Length);
                    }
                }
                lFiles++;
            }
            lbSplitStatus.Text = records.Count.ToString() + " records split into " + lFiles.ToString() + " file(s).";
        }

        //========================================================================
        // Tab-delimited export
        /// <summary>
        /// Writes one line per record of txtTSource to txtTDest, one tab-parted column per entry
        /// of lst_args ("245$a", "001", "008$35-37" for positions of a control field,
        /// "880$6245$a" for the 880 linked to a 245). Repeated values are parted by ";". With
        /// ck_normalize the final punctuation of each value is dropped.
        /// </summary>
        private void cmdTExport_Click(object sender, EventArgs e)
        {
            if (lst_args.Items.Count == 0)
            {
                cglobal.mglobal.RaiseError("No fields have been selected for export.");
                return;
            }
            string sSource = txtTSource.Text;
            string sMnemonic = sSource;
            // A binary MARC source is first read into a mnemonic temp file. A mnemonic source is
            // read as it is.
            if (cglobal.mglobal.IsMARC(sSource))
            {
                int lError;
                sMnemonic = cglobal.mglobal.GenerateTempFile();
                objMARC.ReadMarc(ref sSource, ref sMnemonic, out lError, 4);
            }

            int lRecords = 0;
            using (StreamWriter sw = new StreamWriter(txtTDest.Text, false, new UTF8Encoding(false)))
            {
                List<string> rec = new List<string>();
                // Records are parted by blank lines, and rec gathers the non-blank lines of one
                // record.
                foreach (string line in File.ReadAllLines(sMnemonic, Encoding.UTF8))
                {
                    if (line.Trim().Length > 0) { rec.Add(line); continue; }
                    if (rec.Count > 0) { sw.WriteLine(TabExportRecord(rec)); lRecords++; rec.Clear(); }
                }
                // Flushes the last record when the file does not end with a blank line.
                if (rec.Count > 0) { sw.WriteLine(TabExportRecord(rec)); lRecords++; }
            }
            // The temp file is deleted only when one was made, and a failed delete is ignored.
            if (sMnemonic != sSource) { try { File.Delete(sMnemonic); } catch { } }
            lbTabStatus.Text = lRecords.ToString() + " records exported.";
        }

        /// <summary>
        /// Builds one export line, with one column per entry of lst_args, so every line has the
        /// same number of columns. An absent field gives an empty column, and repeated values
        /// within a column are joined by ";".
        /// </summary>
        private string TabExportRecord(List<string> rec)
        {
            List<string> cols = new List<string>();
            foreach (object o in lst_args.Items)
            {
                // "880$6245$a" splits to ["880","6245","a"], giving sTag 880, sLink 245 and sCode
                // a. A link is read only from the first part after an 880. For any other part, a
                // later one replaces an earlier sCode.
                string[] spec = o.ToString().Split('$');
                string sTag = spec[0];
                string sLink = "";
                string sCode = "";
                for (int i = 1; i < spec.Length; i++)
                {
                    if (sTag == "880" && spec[i].StartsWith("6") && sLink.Length == 0 && i == 1) { sLink = spec[i].Substring(1); }
                    else { sCode = spec[i]; }
                }

                List<string> values = new List<string>();
                foreach (string line in rec)
                {
                    // A mnemonic line holds the tag at characters 1-3 and the field data from
                    // character 6 on.
                    if (line.Length < 6 || line.Substring(1, 3) != sTag) { continue; }
                    string sData = line.Substring(6);
                    // A control field, whose tag is numeric and below 10, gives its whole data or
                    // a span of character positions counted from the start of the data.
                    if (cglobal.mglobal.IsNumeric(sTag) && Convert.ToInt32(sTag) < 10)
                    {
                        if (sCode.Length > 0 && cglobal.mglobal.IsNumeric(sCode.Replace("-", "")))
                        {
                            string[] pos = sCode.Split('-');
                            int p1 = Convert.ToInt32(pos[0]);
                            int p2 = pos.Length > 1 ? Convert.ToInt32(pos[1]) : p1;
                            // For "008$35-37", p1 is 35 and p2 is 37, giving Substring(35, 3). The
                            // end is clamped to the last character, and a start beyond the data
                            // gives "".
                            sData = p1 < sData.Length ? sData.Substring(p1, Math.Min(p2, sData.Length - 1) - p1 + 1) : "";
                        }
                        values.Add(sData);
                        continue;
                    }
                    // Variable fields begin with two indicator characters. "10$aTitle$cName"
                    // becomes ["", "aTitle", "cName"], each subfield led by its code.
                    string[] subs = sData.Length > 2 ? sData.Substring(2).Split('$') : new string[0];
                    if (sLink.Length > 0)
                    {
                        bool bLinked = false;
                        // The 880 is kept only when one of its subfields starts with "6" and the
                        // linked tag, e.g. "6245-01" for sLink 245.
                        foreach (string s in subs) { if (s.StartsWith("6" + sLink)) { bLinked = true; } }
                        if (!bLinked) { continue; }
                    }
                    if (sCode.Length == 0)
                    {
                        // With no subfield code the whole data, indicators included, is one value.
                        values.Add(sData);
                        continue;
                    }
                    foreach (string s in subs)
                    {
                        // Each occurrence of the code adds a value, so a repeated subfield gives
                        // several values in the column.
                        if (s.Length > 0 && s.Substring(0, 1) == sCode) { values.Add(s.Substring(1)); }
                    }
                }
                for (int i = 0; i < values.Count; i++)
                {
                    // Normalizing trims trailing spaces, periods, commas, colons, semicolons,
                    // slashes and equals signs: "Title /" becomes "Title".
                    if (ck_normalize.Checked) { values[i] = values[i].TrimEnd(" .,:;/=".ToCharArray()); }
                }
                cols.Add(string.Join(";", values));
            }
            return string.Join("\t", cols);
        }

        //========================================================================
        // MARC-8 to UTF-8
        private void cmdM8Convert_Click(object sender, EventArgs e)
        {
            if (File.Exists(txtM8Source.Text) == false || txtM8Dest.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseError("Source file cannot be found or destination is blank.");
                return;
            }
            // The engine's temp path is set before the conversion runs.
            objMARC.local_TempPath = cglobal.mglobal.GetTempPath();
            // The converted file is written straight to the destination path.
            objMARC.CharacterConversion(txtM8Source.Text, txtM8Dest.Text, 0);
            lbM8Status.Text = "Conversion finished: " + txtM8Dest.Text;
        }

        private void cmdUtilitiesClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
