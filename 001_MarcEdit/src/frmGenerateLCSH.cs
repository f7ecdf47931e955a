/*
 * Adds subject headings to MARC records by looking up each record's call number and title in
 * another catalogue. A binary source is first converted to mnemonic text, and the text is split
 * into records at blank lines. Each record's call number and title go either to WorldCat (when the
 * OCLC integration is validated and the override box is clear) or to a Z39.50 server. The 650/651
 * lines that come back are tallied in subject_count, chosen by AddSubjects and inserted into the
 * record. The output is written to a temporary mnemonic file, then compiled to .mrc or copied as
 * text. subject_count is shared state: GetSubjects clears it for each record, ExtractSubjects
 * fills it, button1_Click re-keys it and AddSubjects sorts and reads it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace MarcEdit
{
    public class frmGenerateLCSH : Form
    {
        private Thread pThread;
        /// <summary>
        /// Records seen so far, counted by their LDR line and shown in the status label.
        /// </summary>
        private int processed;
        /// <summary>
        /// Total headings added across the run; AddSubjects adds to it and the final status message
        /// reports it.
        /// </summary>
        private int inserted;
        private bool pbringtofront = false;
        private bool bendthread = false;
        /// <summary>
        /// Set in the Load handler from the OCLC integration setting; when true (and the override
        /// box is clear), lookups go to WorldCat instead of the Z39.50 server.
        /// </summary>
        private bool bUseOCLC = false;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cmd_Close;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_Source;
        private System.Windows.Forms.TextBox txtDest;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox cmdOpen;
        private System.Windows.Forms.PictureBox cmdSave;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.CheckBox ckAddSubject;
        private System.Windows.Forms.CheckBox ckOverride;
        private System.Windows.Forms.CheckBox ckfast;
        /// <summary>
        /// Heading line to the number of retrieved records that carried it, for the current record
        /// only; AddSubjects uses these counts to prefer headings that several matches agree on.
        /// </summary>
        private Dictionary<string, int> subject_count = new Dictionary<string, int>();

        public frmGenerateLCSH()
        {
            InitializeComponent();
            cglobal.mglobal.SizeLabels(this, false);
        }

        private void cmd_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs the whole job on the UI thread: validates paths, normalises the source to mnemonic
        /// text, rewrites it record by record with added headings, then writes the destination and
        /// removes the temporary files.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            inserted = 0;
            processed = 0;

            String Source = this.txt_Source.Text;
            String Dest = this.txtDest.Text;

            if (String.IsNullOrEmpty(Source) || File.Exists(Source) == false)
            {
                cglobal.mglobal.RaiseError("Source File cannot be left blank.");
                return;
            }
            else if (String.IsNullOrEmpty(Dest))
            {
                cglobal.mglobal.RaiseError("Destination file cannot be left blank.");
                return;
            }


            // This engine only converts a binary source; the rest of the method uses the engine
            // created below.
            mengine60.mengine60 _Engine = cglobal.mglobal.CreateMARCEngine();

            String tempFile = "";
            // Holds the rewritten mnemonic text until it is compiled or copied to the destination.
            String tempFile2 = cglobal.mglobal.GenerateTempFile("");

            // Binary MARC is broken into mnemonic text first, because the loop below works on
            // "=tag" lines; a source already in text form is read directly.
            if (cglobal.mglobal.IsMARC(Source) == true)
            {
                tempFile = cglobal.mglobal.GenerateTempFile("");

                int RecordCount = 0;

                if (_Engine.ReadMarc(ref Source, ref tempFile, out RecordCount) == -1)
                {
                    cglobal.mglobal.RaiseError("Error processing MARC file...stopping");
                    return;
                }

                Source = tempFile;
            }

            // The same code page is used for reading and writing, so record text is carried
            // through as read except for the inserted lines.
            StreamReader SR = new StreamReader(Source, Encoding.GetEncoding("windows-1252"), false);
            StreamWriter SW = new StreamWriter(tempFile2, false, Encoding.GetEncoding("windows-1252"));
            mengine60.mengine60 _engine = cglobal.mglobal.CreateMARCEngine();

            string sBuiltString = "";
            string sReadLine = "";
            string sCallNumber = "";
            string sTitle = "";

            // Lines accumulate in sBuiltString until a blank line or the last line of the file
            // ends the record; the record is then handled and written out.
            while (SR.Peek() > -1)
            {
                sReadLine = SR.ReadLine();
                // At end of file the last line is non-blank, so it is appended before processing;
                // a blank separator line is not appended.
                if (sReadLine.Trim().Length == 0 || SR.Peek() == -1)
                {
                    // Lookup is skipped when there is no call number, or when "only add if none
                    // present" is checked and the record already has a 650 or 651 line.
                    if (sReadLine.Trim().Length > 0)
                        sBuiltString += sReadLine + System.Environment.NewLine;
                    //Process string
                    //If there's a call number, find the associated subject headings
                    //worldCat uses the "fast" headings, which frequently format 
                    //1 - differently and 2 - more granular than LC headings. This may or may not be desired, so we're adding an option for either
                    //FAST or LCSH processing
                    if (!String.IsNullOrEmpty(sBuiltString) && !String.IsNullOrEmpty(sCallNumber) &&
                        !(ckAddSubject.Checked && (sBuiltString.Contains(System.Environment.NewLine + "=650") || sBuiltString.Contains(System.Environment.NewLine + "=651"))))
                    {
                        // GetSubjects returns null rather than an empty array when nothing is
                        // found, so both checks below are needed.
                        string[] subjects = GetSubjects(sCallNumber, sTitle);
                        
                        if (subjects != null && subjects.Length > 0)
                        {
                            // When the record is not recognised as UTF-8, each heading is
                            // converted with ConvertUTF8String. Its subject_count entry is moved
                            // to the converted key so that AddSubjects, which looks headings up by
                            // their converted text, still finds the counts.
                            var localbytearray = Encoding.GetEncoding("windows-1252").GetBytes(sBuiltString);
                            if (_engine.RecognizeUTF8(localbytearray) != 1)
                            {
                                for (int i = 0; i < subjects.Length; i++)
                                {
                                    if (subject_count.ContainsKey(subjects[i]))
                                    {
                                        int count = subject_count[subjects[i]];
                                        subject_count.Remove(subjects[i]);
                                        subject_count.Add(_engine.ConvertUTF8String(subjects[i]), count);
                                    }

                                    subjects[i] = _engine.ConvertUTF8String(subjects[i]);
                                }
                            }

                            sBuiltString = AddSubjects(sBuiltString, subjects);
                        }
                    }

                    // WriteLine plus an extra newline leaves the blank line that separates records
                    // in mnemonic text; the per-record state is then reset for the next record.
                    SW.WriteLine(sBuiltString + System.Environment.NewLine);
                    sCallNumber = "";
                    sTitle = "";
                    sBuiltString = "";

                }
                else
                {
                    // A record is counted when its leader line is seen; DoEvents lets the status
                    // label repaint while the loop holds the UI thread.
                    if (sReadLine.StartsWith("=000") || sReadLine.ToLower().StartsWith("=ldr"))
                    {
                        processed++;
                        this.lbStatus.Text = "Processing Record...." + processed.ToString();
                        Application.DoEvents();
                    }

                    // Split on '$' leaves the tag and indicators in Parts[0] and the first
                    // subfield in Parts[1]. For example, "=050  \\$aPS3545$bZ5" gives "PS3545|".
                    // The trailing '|' is the separator the lookup methods split on. Because the
                    // value is assigned rather than appended, only the last 050/090/099 in the
                    // record is kept.
                    if (sReadLine.StartsWith("=050") || sReadLine.StartsWith("=090") || sReadLine.StartsWith("=099"))
                    {
                        string[] Parts = sReadLine.Split("$".ToCharArray());
                        if (Parts.Length > 1)
                        {
                            if (Parts[1].StartsWith("a"))
                            {
                                //We only really care about the first subfield a
                                sCallNumber = Parts[1].Substring(1) + "|";
                            }
                        }
                    }

                    // Whichever of 240 or 245 comes last in the record supplies the title. For
                    // example, "=245  10$aThe title :$bmore" yields "The title" after trimming
                    // punctuation and spaces.
                    if (sReadLine.StartsWith("=245") || sReadLine.StartsWith("=240"))
                    {
                        string[] Parts = sReadLine.Split("$".ToCharArray());
                        if (Parts.Length > 1)
                        {
                            if (Parts[1].StartsWith("a"))
                            {
                                //We only really care about the first subfield a
                                sTitle = Parts[1].Substring(1).Trim(",;[]{}./:\\ ".ToCharArray());
                            }
                        }
                    }

                    sBuiltString += sReadLine + System.Environment.NewLine;
                }
            }

            SR.Close();
            SW.Close();

            // A destination ending in .mrc is compiled back to binary MARC; any other extension
            // receives the mnemonic text unchanged.
            if (Dest.ToLower().EndsWith(".mrc") == true)
            {
                int iReturned = 0;
                _engine.ReadMnemonic(ref tempFile2, ref Dest, out iReturned);
            }
            else
            {
                File.Copy(tempFile2, Dest, true);
            }

            // Cleanup failures are ignored, so a locked temporary file never stops the run from
            // finishing.
            try
            {
                if (String.IsNullOrEmpty(tempFile2) == false &&
                    File.Exists(tempFile2))
                    File.Delete(tempFile2);
            }
            catch { }

            try
            {
                if (String.IsNullOrEmpty(tempFile) == false &&
                    File.Exists(tempFile))
                    File.Delete(tempFile);
            }
            catch { }

            try
            {
                if (String.IsNullOrEmpty(tempFile2) == false &&
                    File.Exists(tempFile2))
                    File.Delete(tempFile2);
            }
            catch { }

            this.lbStatus.Text = "Processed Completed...A total of " + inserted.ToString() + " subject have been inserted.";

        }

        /// <summary>
        /// Clears the per-record heading counts, then picks the lookup source: WorldCat when the
        /// OCLC integration is on and not overridden, otherwise the Z39.50 server. An empty result
        /// becomes null.
        /// </summary>
        private string[] GetSubjects(string sCallNumber, string sTitle = "")
        {
            List<string> returned_lcsh_subjects = new List<string>();
            subject_count.Clear();

            if (bUseOCLC == true && ckOverride.Checked == false)
            {
                returned_lcsh_subjects = GetSubjectsFromWorldCat(sCallNumber, sTitle);
            }
            else
            {
                returned_lcsh_subjects = GetSubjectsFromLC(sCallNumber, sTitle);
            }

            if (returned_lcsh_subjects.Count == 0)
                return null;

            return returned_lcsh_subjects.ToArray();
        }

        /// <summary>
        /// Queries WorldCat once per '|'-separated call number and collects the headings. The empty
        /// piece after the trailing '|' is skipped. Any exception ends the remaining lookups but
        /// keeps what was already gathered.
        /// </summary>
        private List<string> GetSubjectsFromWorldCat(string sCallNumber, string sTitle = "")
        {
            List<string> returned_string = new List<string>();
            string[] CallNumbers = sCallNumber.Split("|".ToCharArray());
            mengine60.mengine60 _engine = cglobal.mglobal.CreateMARCEngine();

            try
            {
                foreach (string cn in CallNumbers)
                {
                    if (String.IsNullOrEmpty(cn) == false)
                    {
                        string sMARC = GetOCLCRecords(cn, sTitle);
                        ExtractSubjects(sMARC, ref returned_string);
                    }
                }
            }
            catch (Exception)
            {
                /* we'll skip this - usually returns unrecognized encoding */
            }

            return returned_string;

        }

        /// <summary>
        /// Builds parallel arrays of search terms and query types. The local call number is always
        /// searched, and the title is ANDed with it when present. The result is mnemonic text for
        /// up to four relevance-sorted records.
        /// </summary>
        private string GetOCLCRecords(string cs, string stitle = "")
        {
            var profile = cglobal.mglobal.LoadOCLCCurrentProfile("");


            oclc_api.oclc_api_search search = new oclc_api.oclc_api_search(profile.metadata_key);
            ArrayList sbinaryQuery = new ArrayList();
            ArrayList squeryType = new ArrayList();
            string sboolean = "";

            sbinaryQuery.Add(cs);
            squeryType.Add(oclc_api.oclc_api_search.Query_Type.localCN);

            if (String.IsNullOrEmpty(stitle) == false)
            {
                sbinaryQuery.Add(stitle);
                squeryType.Add(oclc_api.oclc_api_search.Query_Type.TITLE);
                sboolean = "and";
            }

            string[] q = new string[sbinaryQuery.Count];
            oclc_api.oclc_api_search.Query_Type[] qt = new oclc_api.oclc_api_search.Query_Type[squeryType.Count];
            sbinaryQuery.CopyTo(q);
            squeryType.CopyTo(qt);

            // Extra request parameters: sort by relevance and return at most 4 records.
            string postfix = "&sortKeys=relevance,Date,0&maxrecords=4";
            string sMARCXML = search.SearchWorldCatMulti(q, qt, sboolean, postfix);
            return ParseSRU(sMARCXML);
        }

        private List<string> GetSubjectsFromLC(string sCallNumber, string sTitle="")
        {
            List<string> returned_string = new List<string>();
            string[] CallNumbers = sCallNumber.Split("|".ToCharArray());
            mengine60.mengine60 _engine = cglobal.mglobal.CreateMARCEngine();

            string attributes = "";
            string query = "";
            
            if (String.IsNullOrEmpty(sTitle) == false)
            {
                // For example, the title "History of Rome" keeps "history" and "rome". The query
                // then becomes "@and @and @attr 1=16 "cn" @attr 1=1016 "history" @attr 1=1016
                // "rome"". The continue inside the switch moves on to the next word of the
                // foreach.
                string[] parts = sTitle.Split(' ');
                foreach (string p in parts)
                {
                    String word = p.Trim("\".:;,/\\[]{}()".ToCharArray()).ToLower();
                    switch (word)
                    {
                        case "and":
                        case "of":
                        case "but":
                        case "not":
                        case "or":
                        case "with":
                        case "a":
                        case "an":
                        case "are":
                        case "as":
                        case "at":
                        case "be":
                        case "by":
                        case "for":
                        case "from":
                        case "has":
                        case "he":
                        case "in":
                        case "is":
                        case "it":
                        case "its":
                        case "on":
                        case "that":
                        case "the":
                        case "to":
                        case "was":
                        case "were":
                        case "will":
                            continue;
                    }

                    attributes += "@attr 1=1016 \"" + word + "\" ";
                    query += "@and ";
                }

                if (attributes.Length > 0)
                {
                    // The leading space separates the attribute terms from the quoted call number
                    // they follow.
                    attributes = " " + attributes.TrimEnd();
                }
            }


            try
            {
                // One Z39.50 connection is reused for all call numbers. Options request UTF-8 and
                // MARC21 and a result count of 4.
                // The server is read from settings/lc_z3950_host, lc_z3950_port and lc_z3950_database when set there.
                string host = "", port = "", database = "";
                // Each setting falls back to the default given here when it is not stored.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "lc_z3950_host", "lx2.loc.gov", ref host);
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "lc_z3950_port", "210", ref port);
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "lc_z3950_database", "LCDB", ref database);
                Zoom.Net.YazSharp.Connection _bnf_connection = new Zoom.Net.YazSharp.Connection(host, Convert.ToInt32(port));
                _bnf_connection.DatabaseName = database;
                _bnf_connection.Options["charset"] = ("UTF-8");
                _bnf_connection.Options["preferredRecordSyntax"] = ("marc21");
                _bnf_connection.Options["count"] = "4";


                foreach (string cn in CallNumbers)
                {
                    if (String.IsNullOrEmpty(cn) == false)
                    {
                        StringBuilder squery = new StringBuilder();
                        squery.Append(query + "@attr 1=16 \"" + cn + "\"" + attributes);

                        Zoom.Net.IPrefixQuery lc_cn_query = new Zoom.Net.YazSharp.PrefixQuery(squery.ToString());
                        Zoom.Net.IResultSet results = null;
                        try
                        {
                            results = _bnf_connection.Search(lc_cn_query);
                        }
                        catch { }

                        // The number of records read is capped at four. For example, 10 hits read
                        // 4 records, 5 hits read 4, and 3 hits read 3.
                        UInt32 count = (uint)results.Count;

                        if (count > 5)
                            count = 4;

                        int depth1 = 4;
                        int depth2 = (int)count;

                        if (depth2 < depth1)
                            depth1 = depth2;

                        for (int i = 0; i < depth1; i++)
                        {
                            Zoom.Net.IRecord r = null;
                            try
                            {
                                r = results[i];
                            }
                            catch { }

                            byte[] retrievedData = r.Content;

                            string sRecord = "";

                            // The raw record bytes are decoded one byte per character, then
                            // MarcBreak turns the binary record into mnemonic lines for
                            // ExtractSubjects.
                            sRecord = Encoding.GetEncoding("windows-1252").GetString(retrievedData);
                            string sMARC = "";
                            int iReturned = 0;
                            sMARC = _engine.MarcBreak(sRecord, 2, out iReturned);

                            ExtractSubjects(sMARC, ref returned_string);
                        }
                    }
                }
            }catch(Exception)
            {
                /* ignore */
            }

            return returned_string;
        }

        /// <summary>
        /// Keeps only 650/651 lines and tallies how many retrieved records carried each one. A
        /// heading is newly added when its second indicator is 0 (LCSH in MARC 21) or when it
        /// mentions "fast". Lines mentioning "fast" are dropped entirely unless the FAST box is
        /// checked.
        /// </summary>
        private void ExtractSubjects(string sMARC, ref List<string> returned_subjects)
        {
            // Lines are split on "\n" after normalising, so input with either line ending splits
            // the same way.
            sMARC = sMARC.Replace(System.Environment.NewLine, "\n");

            string[] Lines = sMARC.Split("\n".ToCharArray());
            foreach (string line in Lines)
            {
                if (line.Trim().Length > 0)
                {
                    if (line.StartsWith("=650") || line.StartsWith("=651"))
                    {
                        if (ckfast.Checked == false && line.ToLower().IndexOf("fast") > -1)
                        { /* skip */ }
                        else
                        {
                            if (!returned_subjects.Contains(line))
                            {
                                // The regex matches "=650" or "=651", then two spaces and the
                                // first indicator, then a second indicator of 0.
                                if (System.Text.RegularExpressions.Regex.IsMatch(line, "=65[01].{3}0") || line.ToLower().IndexOf("fast") > -1)
                                {
                                    if (subject_count.ContainsKey(line))
                                        subject_count[line] += 1;
                                    else
                                    {
                                        subject_count.Add(line, 1);
                                        returned_subjects.Add(line);
                                    }
                                }
                            }
                            else
                            {
                                // A repeat of a heading already returned only raises its count, so
                                // headings shared by several matches rank higher in AddSubjects.
                                if (subject_count.ContainsKey(line))
                                    subject_count[line] += 1;
                                else
                                {
                                    returned_subjects.Add(line);
                                    subject_count.Add(line, 1);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A stored value other than "0" turns on WorldCat lookups and shows the override and FAST
        /// options, which the designer hides.
        /// </summary>
        private void frmGenerateLCSH_Load(object sender, EventArgs e)
        {
            String sSetting = "0";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "IsValidate", "0", ref sSetting);
            if (sSetting == "0")
            {
                bUseOCLC = false;
            }
            else
            {
                bUseOCLC = true;
                ckOverride.Visible = true;
                ckfast.Visible = true;
            }

            cglobal.mglobal.SizeLabels(this, false);
        }

        /// <summary>
        /// Starts the dialog in the last directory used for opening and stores the new directory
        /// after a selection; cancelling leaves the setting unchanged.
        /// </summary>
        private void cmdOpen_Click(object sender, EventArgs e)
        {
            string sReturned = "";
            String opendir = "";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref opendir);

            sReturned = cglobal.mglobal.OpenFile(opendir, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrk", "Open File for processing");
            this.txt_Source.Text = sReturned;
            if (String.IsNullOrEmpty(sReturned) == false)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", Path.GetDirectoryName(sReturned));
            }
        }

        /// <summary>
        /// Mirrors the open handler, using the separate "save" setting and defaulting to the .mrc
        /// extension.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            string sReturned = "";
            String savedir = "";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref savedir);
            sReturned = cglobal.mglobal.SaveFile(savedir, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrc", "Save File for processing");
            
            this.txtDest.Text = sReturned;
            if (String.IsNullOrEmpty(sReturned) == false)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", Path.GetDirectoryName(sReturned));
            }
        }

        /// <summary>
        /// Chooses which found headings to insert, then places them in the record text. It relies
        /// on subject_count being non-empty, which holds whenever sSubjects has entries.
        /// </summary>
        private string AddSubjects(String sMARC, string[] sSubjects)
        {
            int lc_a1 = 0; int lc_a2 = 0;
            int lc_c1 = 0;

            //Sort subjects by count in descending order
            subject_count = subject_count.OrderByDescending(x => x.Value).ToDictionary(x => x.Key, x => x.Value);

            List<string> sAdd = new List<string>();


            //Loop through the array to control the number of times specific subjects are added 
            String top = subject_count.Keys.First();
            if (subject_count[top] == 1)
            {
                foreach (string b in sSubjects)
                {
                    if (b.StartsWith("=650"))
                    {
                        // A "<= 4" test allows five additions, since counters start at 0. FAST
                        // headings of both tags share lc_c1, while the remaining 650s and 651s use
                        // lc_a1 and lc_a2.
                        if (b.IndexOf("fast") > -1 && lc_c1 <= 4)
                        {
                            sAdd.Add(b);
                            lc_c1++;
                        }
                        else if (lc_a1 <= 4)
                        {
                            sAdd.Add(b);
                            lc_a1++;
                        }
                    }
                    else if (b.StartsWith("=651"))
                    {
                        if (b.IndexOf("fast") > -1 && lc_c1 <= 4)
                        {
                            sAdd.Add(b);
                            lc_c1++;
                        }
                        else if (lc_a2 <= 4)
                        {
                            sAdd.Add(b);
                            lc_a2++;
                        }
                    }

                }
            }
            else
            {
                foreach (string b in sSubjects)
                {
                    // Headings counted once are skipped here. The "<= 3" test limits each tag to
                    // four non-FAST headings.
                    if (subject_count.ContainsKey(b) == true && subject_count[b] > 1)
                    {
                        if (b.StartsWith("=650"))
                        {
                            if (b.IndexOf("fast") > -1 && lc_c1 <= 4)
                            {
                                sAdd.Add(b);
                                lc_c1++;
                            }
                            else if (lc_a1 <= 3)
                            {
                                sAdd.Add(b);
                                lc_a1++;
                            }
                        }
                        else if (b.StartsWith("=651"))
                        {
                            if (b.IndexOf("fast") > -1 && lc_c1 <= 4)
                            {
                                sAdd.Add(b);
                                lc_c1++;
                            }
                            else if (lc_a2 <= 3)
                            {
                                sAdd.Add(b);
                                lc_a2++;
                            }
                        }
                    }
                }
            }
            //And then add the subjects

            inserted += sAdd.Count;
            // Each chosen line ends with a newline, so the block can be inserted at the start of a
            // line.
            String subjects = String.Join(System.Environment.NewLine, sAdd.ToArray()) + System.Environment.NewLine;
            int c7_position = sMARC.IndexOf("=7");
            int c5_position = sMARC.LastIndexOf("=5");

            // Placement order: before the first "=7" line, else after the end of the last "=5"
            // line, else at the end of the record. For example, a record with 500 and 700 fields
            // gets the headings between them.
            if (c7_position > -1)
            {
                sMARC = sMARC.Insert(c7_position, subjects);
            }
            else if (c5_position > -1)
            {
                sMARC = sMARC.Insert(sMARC.IndexOf(System.Environment.NewLine, c5_position) + System.Environment.NewLine.Length, subjects);
            }
            else
            {
                sMARC += subjects;
            }

            return sMARC;
        }

        /// <summary>
        /// Pulls the inner XML of each recordData element out of the SRU response. It returns ""
        /// when numberOfRecords is a number of 0 or less. Otherwise it converts up to 8 records to
        /// mnemonic text and concatenates them.
        /// </summary>
        private string ParseSRU(string xml)
        {
            //This method will grab the SRU MARCXML and parse out individual records. 
            XmlTextReader xmlReader;

            string numberOfRecords = "0";
            ArrayList records = new ArrayList();
            xmlReader = new XmlTextReader(xml, XmlNodeType.Document, null);
            xmlReader.XmlResolver = null;
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    if (xmlReader.Name.IndexOf("numberOfRecords") > -1)
                        numberOfRecords = xmlReader.ReadString();
                    if (xmlReader.Name.IndexOf("recordData") > -1)
                        records.Add(xmlReader.ReadInnerXml());
                    if (xmlReader.Name.IndexOf("recordPosition") > -1)
                        xmlReader.ReadString();
                }
            }

            xmlReader.Close();

            // A missing numberOfRecords keeps the "0" default and so also returns "".
            if (cglobal.mglobal.IsNumeric(numberOfRecords, "") == true && Convert.ToInt32(numberOfRecords) <= 0)
                return "";

            string tempx = "";
            int depth1 = 8;
            int depth2 = records.Count;

            if (depth2 < depth1)
                depth1 = depth2;
            BuildRandom(0, depth2, depth1);

            string pString = "";

            for (int i = 0; i < depth1; i++)
            {
                pString = ProcessSRUText((string)records[i]);
                tempx += pString;
            }

            return tempx;

        }

        /// <summary>
        /// Wraps one MARCXML record in a marc:collection root with the MARC21 slim namespace so the
        /// engine can read it. The engine converts it to binary MARC in outputfile, then, unless
        /// IsMARC, breaks it back into mnemonic text in inputfile. Any failed step leaves the
        /// result empty.
        /// </summary>
        private string ProcessSRUText(string v, bool IsMARC = false)
        {
            string inputfile = cglobal.mglobal.GenerateTempFile("");
            string outputfile = cglobal.mglobal.GenerateTempFile("");

            string prefix = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>\n" +
            "<marc:collection xmlns:marc=\"http://www.loc.gov/MARC21/slim\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.loc.gov/MARC21/slim http://www.loc.gov/standards/marcxml/schema/MARC21slim.xsd\">";

            string postfix = "</marc:collection>";
            string buildString = "";

            // UTF8Encoding(false) writes no byte-order mark, so the file begins directly with the
            // XML declaration.
            StreamWriter sw = new StreamWriter(inputfile, false, new UTF8Encoding(false));
            sw.Write(prefix + v + postfix);
            sw.Flush();
            sw.Close();

            mengine60.mengine60 _engine = cglobal.mglobal.CreateMARCEngine();
            int returned = 0;
            int returned2 = 0;
            returned = _engine.ReadMARCXMLtoMARC(ref inputfile, ref outputfile, out returned2);
            if (returned > -1)
            {

                if (!IsMARC)
                {
                    // The two result variables swap roles here: returned2 now holds the count of
                    // records converted, and any count above 0 means there is text to read.
                    returned2 = _engine.ReadMarc(ref outputfile, ref inputfile, out returned);
                    if (returned2 > 0)
                    {
                        buildString = File.ReadAllText(inputfile, Encoding.GetEncoding(1252));
                    }
                }
                else
                {
                    buildString = File.ReadAllText(outputfile, Encoding.GetEncoding(1252));
                }
            }

            // Both temporary files are removed whatever the outcome, and delete failures are
            // ignored.
            if (File.Exists(inputfile))
            {
                try
                {
                    File.Delete(inputfile);
                }
                catch
                { }
            }

            if (File.Exists(outputfile))
            {
                try
                {
                    File.Delete(outputfile);
                }
                catch
                { }
            }

            return buildString;
        }


        /// <summary>
        /// Enumerable.Range takes a start and a count, so the values run from start to start+end-1.
        /// They are shuffled by random keys and the first size are kept. For example, (0, 5, 3)
        /// gives three distinct numbers from 0 to 4.
        /// </summary>
        public static List<int> BuildRandom(int start, int end, int size)
        {
            var rnd = new Random();
            return Enumerable.Range(start, end).OrderBy(x => rnd.Next()).Take(size).ToList();
        }

        /// <summary>
        /// Disposes designer components only when called from Dispose, then defers to the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. "Only add if none present" starts checked, and the override and FAST
        /// boxes stay hidden until the Load handler shows them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGenerateLCSH));
            this.cmd_Close = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_Source = new System.Windows.Forms.TextBox();
            this.txtDest = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdOpen = new System.Windows.Forms.PictureBox();
            this.cmdSave = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbStatus = new System.Windows.Forms.Label();
            this.ckAddSubject = new System.Windows.Forms.CheckBox();
            this.ckOverride = new System.Windows.Forms.CheckBox();
            this.ckfast = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmd_Close
            // 
            this.cmd_Close.Location = new System.Drawing.Point(738, 80);
            this.cmd_Close.Name = "cmd_Close";
            this.cmd_Close.Size = new System.Drawing.Size(122, 40);
            this.cmd_Close.TabIndex = 43;
            this.cmd_Close.Text = "&Close";
            this.cmd_Close.UseVisualStyleBackColor = true;
            this.cmd_Close.Click += new System.EventHandler(this.cmd_Close_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(738, 15);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(122, 40);
            this.button1.TabIndex = 42;
            this.button1.Text = "&Process";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(689, 118);
            this.label1.TabIndex = 37;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 158);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 20);
            this.label2.TabIndex = 44;
            this.label2.Text = "Source File:";
            // 
            // txt_Source
            // 
            this.txt_Source.Location = new System.Drawing.Point(17, 181);
            this.txt_Source.Name = "txt_Source";
            this.txt_Source.Size = new System.Drawing.Size(557, 27);
            this.txt_Source.TabIndex = 45;
            // 
            // txtDest
            // 
            this.txtDest.Location = new System.Drawing.Point(17, 253);
            this.txtDest.Name = "txtDest";
            this.txtDest.Size = new System.Drawing.Size(557, 27);
            this.txtDest.TabIndex = 47;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 230);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 20);
            this.label3.TabIndex = 46;
            this.label3.Text = "Save File:";
            // 
            // cmdOpen
            // 
            this.cmdOpen.Image = global::MarcEdit.Properties.Resources.open_32_t;
            this.cmdOpen.Location = new System.Drawing.Point(603, 181);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(28, 28);
            this.cmdOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdOpen.TabIndex = 48;
            this.cmdOpen.TabStop = false;
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Image = global::MarcEdit.Properties.Resources.save_32_t;
            this.cmdSave.Location = new System.Drawing.Point(603, 252);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(28, 28);
            this.cmdSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdSave.TabIndex = 49;
            this.cmdSave.TabStop = false;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::MarcEdit.Properties.Resources.lines;
            this.pictureBox1.Location = new System.Drawing.Point(702, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(3, 470);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 50;
            this.pictureBox1.TabStop = false;
            // 
            // lbStatus
            // 
            this.lbStatus.Location = new System.Drawing.Point(13, 392);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(554, 82);
            this.lbStatus.TabIndex = 51;
            this.lbStatus.Text = "Status:";
            // 
            // ckAddSubject
            // 
            this.ckAddSubject.AutoSize = true;
            this.ckAddSubject.Checked = true;
            this.ckAddSubject.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckAddSubject.Location = new System.Drawing.Point(17, 286);
            this.ckAddSubject.Name = "ckAddSubject";
            this.ckAddSubject.Size = new System.Drawing.Size(371, 24);
            this.ckAddSubject.TabIndex = 52;
            this.ckAddSubject.Text = "Only Add Subjects if No Subjects are Present";
            this.ckAddSubject.UseVisualStyleBackColor = true;
            // 
            // ckOverride
            // 
            this.ckOverride.AutoSize = true;
            this.ckOverride.Location = new System.Drawing.Point(17, 342);
            this.ckOverride.Name = "ckOverride";
            this.ckOverride.Size = new System.Drawing.Size(397, 24);
            this.ckOverride.TabIndex = 53;
            this.ckOverride.Text = "Override: Use US Library of Congress as Source";
            this.ckOverride.UseVisualStyleBackColor = true;
            this.ckOverride.Visible = false;
            // 
            // ckfast
            // 
            this.ckfast.AutoSize = true;
            this.ckfast.Location = new System.Drawing.Point(17, 314);
            this.ckfast.Name = "ckfast";
            this.ckfast.Size = new System.Drawing.Size(207, 24);
            this.ckfast.TabIndex = 54;
            this.ckfast.Text = "Include FAST Headings";
            this.ckfast.UseVisualStyleBackColor = true;
            this.ckfast.Visible = false;
            // 
            // frmGenerateLCSH
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(872, 492);
            this.Controls.Add(this.ckfast);
            this.Controls.Add(this.ckOverride);
            this.Controls.Add(this.ckAddSubject);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdOpen);
            this.Controls.Add(this.txtDest);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_Source);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmd_Close);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGenerateLCSH";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Generate LCSH Headings";
            this.Load += new System.EventHandler(this.frmGenerateLCSH_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

}
