/*
 * Compares two record files positionally and builds a text report. Each file is read as mnemonic
 * text; other files are first converted through the MARC engine into a temp file. The text is
 * split into records on blank lines, and the nth record of one file is paired with the nth of the
 * other. Lines present in only one record of a pair are listed with - or +. A summary of counts is
 * put in front, and the report is kept in pResults and shown in a results window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// MARC File Compare: reads two record files (MARC or mnemonic) and reports, record by
    /// record in file order, the field lines found only in the first file (-) and only in the
    /// second (+), and the records one file has past the end of the other.
    /// </summary>
    public class frmRobertCompare : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbFile1;
        private Label lbFile2;
        internal TextBox txtFile1;
        internal TextBox txtFile2;
        private Button cmdFile1;
        private Button cmdFile2;
        internal Button cmdCompare;
        private Button cmdClose;

        /// <summary>
        /// Holds the report from the last successful compare and stays empty until one succeeds.
        /// </summary>
        internal string pResults = "";

        public frmRobertCompare()
        {
            InitializeComponent();
            cglobal.mglobal.SizeLabels(this);
        }

        private void cmdFile1_Click(object sender, EventArgs e)
        {
            // An empty return, as when the dialog is cancelled, leaves the current path unchanged.
            string s = cglobal.mglobal.OpenFile("", "MARC Files (*.mrc;*.mrk)|*.mrc;*.mrk|All Files (*.*)|*.*", ".mrc", "Open First File");
            if (s.Length > 0) txtFile1.Text = s;
        }

        private void cmdFile2_Click(object sender, EventArgs e)
        {
            string s = cglobal.mglobal.OpenFile("", "MARC Files (*.mrc;*.mrk)|*.mrc;*.mrk|All Files (*.*)|*.*", ".mrc", "Open Second File");
            if (s.Length > 0) txtFile2.Text = s;
        }

        /// <summary>
        /// The file's records as mnemonic text, one string per record.
        /// </summary>
        private List<string> ReadRecords(string sFile)
        {
            string source = sFile;
            // Mnemonic files are read as they are. For other files, source is replaced by the
            // converted temp file, so the code below always reads mnemonic text.
            if (!cglobal.mglobal.IsMnemonicFile(sFile))
            {
                string dest = cglobal.mglobal.GenerateTempFile();
                int lError;
                cglobal.mglobal.CreateMARCEngine().ReadMarc(ref source, ref dest, out lError);
                source = dest;
            }
            // Turning CRLF into LF first lets the "\n\n" split find blank lines from either line
            // ending. Records that contain only whitespace are dropped.
            string text = File.ReadAllText(source, Encoding.UTF8).Replace("\r\n", "\n");
            return text.Split(new string[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries).Where(r => r.Trim().Length > 0).ToList();
        }

        internal string Compare(string sFile1, string sFile2)
        {
            List<string> records1 = ReadRecords(sFile1);
            List<string> records2 = ReadRecords(sFile2);
            StringBuilder sb = new StringBuilder();
            int differences = 0;
            // The loop runs to the longer count so unmatched trailing records are reported: with 3
            // and 5 records, i = 3 and 4 report records 4 and 5 as only in the second file.
            for (int i = 0; i < Math.Max(records1.Count, records2.Count); i++)
            {
                if (i >= records1.Count)
                {
                    sb.AppendLine("Record " + (i + 1).ToString() + ": only in " + sFile2);
                    differences++;
                    continue;
                }
                if (i >= records2.Count)
                {
                    sb.AppendLine("Record " + (i + 1).ToString() + ": only in " + sFile1);
                    differences++;
                    continue;
                }
                // Trailing whitespace and empty lines are ignored, so two lines that differ only
                // by trailing spaces count as equal.
                List<string> lines1 = records1[i].Split('\n').Select(l => l.TrimEnd()).Where(l => l.Length > 0).ToList();
                List<string> lines2 = records2[i].Split('\n').Select(l => l.TrimEnd()).Where(l => l.Length > 0).ToList();
                // Matching works like a set, ignoring line order, and a line repeated in one
                // record matches a single copy in the other. For example, lines1 {=245 A, =500 B}
                // against lines2 {=500 B, =650 C} gives removed =245 A and added =650 C.
                List<string> removed = lines1.Where(l => !lines2.Contains(l)).ToList();
                List<string> added = lines2.Where(l => !lines1.Contains(l)).ToList();
                // Identical records are neither reported nor counted.
                if (removed.Count == 0 && added.Count == 0)
                    continue;
                differences++;
                sb.AppendLine("Record " + (i + 1).ToString() + ":");
                foreach (string l in removed) sb.AppendLine("- " + l);
                foreach (string l in added) sb.AppendLine("+ " + l);
            }
            // The header is inserted at the front after the loop because the difference count is
            // known only then. Record numbers in the report are 1-based (i + 1).
            sb.Insert(0, "Records in first file: " + records1.Count.ToString() + "\nRecords in second file: " + records2.Count.ToString() + "\nRecords that differ: " + differences.ToString() + "\n\n");
            return sb.ToString();
        }

        private void cmdCompare_Click(object sender, EventArgs e)
        {
            // Both paths must name existing files, or nothing is read.
            if (!File.Exists(txtFile1.Text) || !File.Exists(txtFile2.Text))
            {
                cglobal.mglobal.RaiseMessage("Please select two files to compare.");
                return;
            }
            try
            {
                // If reading, conversion or comparing throws, RaiseError reports it and pResults
                // keeps its previous value.
                pResults = Compare(txtFile1.Text, txtFile2.Text);
                frmResults f = new frmResults();
                f.LoadString(pResults);
                f.Show();
            }
            catch (Exception err)
            {
                cglobal.mglobal.RaiseError(err);
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbFile1 = new Label();
            this.lbFile2 = new Label();
            this.txtFile1 = new TextBox();
            this.txtFile2 = new TextBox();
            this.cmdFile1 = new Button();
            this.cmdFile2 = new Button();
            this.cmdCompare = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.lbFile1.AutoSize = true;
            this.lbFile1.Location = new System.Drawing.Point(12, 12);
            this.lbFile1.Name = "lbFile1";
            this.lbFile1.Text = "First file:";
            this.txtFile1.Location = new System.Drawing.Point(12, 34);
            this.txtFile1.Name = "txtFile1";
            this.txtFile1.Size = new System.Drawing.Size(400, 22);
            this.txtFile1.TabIndex = 0;
            this.cmdFile1.Location = new System.Drawing.Point(418, 32);
            this.cmdFile1.Name = "cmdFile1";
            this.cmdFile1.Size = new System.Drawing.Size(40, 26);
            this.cmdFile1.TabIndex = 1;
            this.cmdFile1.Text = "...";
            this.cmdFile1.Click += new EventHandler(this.cmdFile1_Click);
            this.lbFile2.AutoSize = true;
            this.lbFile2.Location = new System.Drawing.Point(12, 66);
            this.lbFile2.Name = "lbFile2";
            this.lbFile2.Text = "Second file:";
            this.txtFile2.Location = new System.Drawing.Point(12, 88);
            this.txtFile2.Name = "txtFile2";
            this.txtFile2.Size = new System.Drawing.Size(400, 22);
            this.txtFile2.TabIndex = 2;
            this.cmdFile2.Location = new System.Drawing.Point(418, 86);
            this.cmdFile2.Name = "cmdFile2";
            this.cmdFile2.Size = new System.Drawing.Size(40, 26);
            this.cmdFile2.TabIndex = 3;
            this.cmdFile2.Text = "...";
            this.cmdFile2.Click += new EventHandler(this.cmdFile2_Click);
            this.cmdCompare.Location = new System.Drawing.Point(242, 126);
            this.cmdCompare.Name = "cmdCompare";
            this.cmdCompare.Size = new System.Drawing.Size(104, 30);
            this.cmdCompare.TabIndex = 4;
            this.cmdCompare.Text = "C&ompare";
            this.cmdCompare.Click += new EventHandler(this.cmdCompare_Click);
            this.cmdClose.Location = new System.Drawing.Point(354, 126);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(104, 30);
            this.cmdClose.TabIndex = 5;
            this.cmdClose.Text = "&Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ClientSize = new System.Drawing.Size(470, 168);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdCompare);
            this.Controls.Add(this.cmdFile2);
            this.Controls.Add(this.txtFile2);
            this.Controls.Add(this.lbFile2);
            this.Controls.Add(this.cmdFile1);
            this.Controls.Add(this.txtFile1);
            this.Controls.Add(this.lbFile1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmRobertCompare";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MARC File Compare";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
