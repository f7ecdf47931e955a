/*
 * Builds an abbreviation table and passes it, with the chosen field tags split on commas, to the
 * meedit60 ExpandAbbreviations call, which writes a new file and counts the expansions.
 * cmdProcess_Click picks one of three paths: a file-to-file run when there is no calling editor, a
 * recorded task line when the editor is recording, or PopulateRDAHelper on the editor's records.
 * PopulateRDAHelper is also the entry point for task runs, which report through the editor's
 * status text instead of a message box.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// RDA Helper: spells out the abbreviations of older cataloguing rules ("p." to "pages") in
    /// the fields chosen (e.g. "250,300"). The list is rda_abbrev.txt in the configuration folder
    /// (abbreviation, tab, full form), else the common ones below. From the editor it works on the
    /// editor's records (or records a RDAHELPER task line); opened alone, on a mnemonic file.
    /// </summary>
    public partial class frmRDA : Form
    {
        /// <summary>
        /// Null means the window was opened on its own; frmRDA_Load and cmdProcess_Click both
        /// branch on it.
        /// </summary>
        public meEditor pCaller;

        private static readonly string[] DefaultAbbreviations = {
            "p.\tpages", "ill.\tillustrations", "col.\tcolor", "v.\tvolumes", "ed.\tedition",
            "rev.\trevised", "ca.\tapproximately", "[s.l.]\t[Place of publication not identified]",
            "[s.n.]\t[publisher not identified]", "ports.\tportraits", "facsims.\tfacsimiles" };

        public frmRDA()
        {
            InitializeComponent();
        }

        private void frmRDA_Load(object sender, EventArgs e)
        {
            // Only the standalone path reads txtSource and txtDest, so they are hidden when an
            // editor is attached.
            bool alone = pCaller == null;
            txtSource.Visible = alone;
            lb_txtSource.Visible = alone;
            txtDest.Visible = alone;
            lb_txtDest.Visible = alone;
        }

        private static Hashtable Abbreviations()
        {
            Hashtable h = new Hashtable();
            string path = cglobal.mglobal.ConfigDataPath() + "rda_abbrev.txt";
            // A present rda_abbrev.txt replaces the built-in list entirely; the two are not
            // merged.
            string[] lines = File.Exists(path) ? File.ReadAllLines(path, Encoding.UTF8) : DefaultAbbreviations;
            foreach (string line in lines)
            {
                string[] p = line.Split('\t');
                // A line like "p.\tpages" stores key "p." and value "pages"; lines with no tab or
                // an empty abbreviation are skipped, and a repeated abbreviation keeps the last
                // form.
                if (p.Length > 1 && p[0].Trim().Length > 0) h[p[0].Trim()] = p[1].Trim();
            }
            return h;
        }

        /// <summary>Expands the abbreviations in the fields listed in sFields ("250,300").</summary>
        public void PopulateRDAHelper(string sFields, bool IsTask)
        {
            // ExpandAbbreviations works on a file path, so the editor's text is first saved to a
            // temp file.
            string source = cglobal.mglobal.GenerateTempFile();
            pCaller.SaveFile(source, false, false);
            meedit60.meedit60 objEdit = new meedit60.meedit60();
            objEdit.FileEncoding = pCaller.pEncoding;
            int count = 0;
            string output = objEdit.ExpandAbbreviations(source, sFields.Split(','), Abbreviations(), ref count);
            cglobal.mglobal.UpdateEditor(pCaller, source, output, count, true, false);
            // The temp source is deleted only when no expansion happened.
            if (count == 0)
                cglobal.mglobal.DeleteFile(source, true);
            if (IsTask)
                pCaller.TaskStatusMessage += "RDA Helper: " + count.ToString() + " abbreviation(s) expanded\n";
            else
                cglobal.mglobal.RaiseMessage(count.ToString() + " abbreviation(s) expanded.");
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            if (pCaller == null)
            {
                int count = 0;
                meedit60.meedit60 objEdit = new meedit60.meedit60();
                string output = objEdit.ExpandAbbreviations(txtSource.Text, txtFields.Text.Split(','), Abbreviations(), ref count);
                // The destination is overwritten if it exists, then the temporary output is
                // removed.
                File.Copy(output, txtDest.Text, true);
                File.Delete(output);
                cglobal.mglobal.RaiseMessage(count.ToString() + " abbreviation(s) expanded.");
                return;
            }
            if (pCaller.bTask)
            {
                // While recording, the action becomes a task line, such as "RDAHELPER\t250,300",
                // and nothing runs.
                pCaller.pTEditor.SetTask = "RDAHELPER\t" + txtFields.Text;
                return;
            }
            PopulateRDAHelper(txtFields.Text, false);
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
