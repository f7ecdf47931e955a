using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// The record editor's Find and Replace window, with a Find page (find next, find all) and a
    /// Replace page (replace, replace all). Find next and replace work on the editor's text box;
    /// find all and replace all on the whole file, saved to a temp file first. While the editor
    /// records a task, replace all writes a REPLACE task line instead.
    /// </summary>
    public partial class FindReplace : Form
    {
        public enum Visible_Form { Find, Replace }

        public Visible_Form whichForm = Visible_Form.Find;
        private meEditor objEditor;

        public FindReplace()
        {
            InitializeComponent();
        }

        public FindReplace(meEditor editor) : this()
        {
            objEditor = editor;
        }

        private void ShowPage(Visible_Form page)
        {
            whichForm = page;
            pFind.Visible = page == Visible_Form.Find;
            pReplace.Visible = page == Visible_Form.Replace;
        }

        public void cmdNav_Find_Click(object sender, EventArgs e)
        {
            ShowPage(Visible_Form.Find);
            if (txt_F_Find.Text.Length > 0 && objEditor != null)
                ProcessFindRequest(false, true);
        }

        public void cmdReplaceNav_Click(object sender, EventArgs e)
        {
            if (txt_F_Find.Text.Length > 0 && txt_R_Find.Text.Length == 0)
                txt_R_Find.Text = txt_F_Find.Text;
            ShowPage(Visible_Form.Replace);
        }

        private Regex BuildRegex(string find, bool regex, bool matchCase)
        {
            // After a whole-file change the editor shows the copy, written in the normalization the
            // settings name. A plain find matches the text as typed or in that form; a regular
            // expression follows that form when the editor's whole text is in it.
            string wrapped = find.WrapNormalization(objEditor.pEncoding);
            if (!regex) find = Regex.Escape(find) + "|" + Regex.Escape(wrapped);
            else if (objEditor.rtxt_Edit.Text.IsNormalized(cglobal.UseNormalization)) find = wrapped;
            return new Regex(find, matchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Selects the next match of the Find page's text after the caret. bWrap starts again at
        /// the top when nothing follows; bSilent shows no message when nothing is found.
        /// </summary>
        public bool ProcessFindRequest(bool bWrap, bool bSilent)
        {
            return FindNext(BuildRegex(txt_F_Find.Text, ck_find_regex.Checked, ck_f_match_case.Checked), bWrap, bSilent);
        }

        private bool FindNext(Regex r, bool bWrap, bool bSilent)
        {
            RichTextBox box = objEditor.rtxt_Edit;
            string text = box.Text;
            int start = box.SelectionStart + box.SelectionLength;
            Match m = r.Match(text, Math.Min(start, text.Length));
            if (!m.Success && bWrap) m = r.Match(text);
            if (!m.Success)
            {
                if (!bSilent) cglobal.mglobal.RaiseMessage("Search string could not be found.");
                return false;
            }
            box.Select(m.Index, m.Length);
            box.ScrollToCaret();
            return true;
        }

        public void cmdFFind_Click(object sender, EventArgs e)
        {
            if (whichForm == Visible_Form.Replace)
                FindNext(BuildRegex(txt_R_Find.Text, ck_r_regex.Checked, ck_r_match_case.Checked), true, false);
            else
                ProcessFindRequest(true, false);
        }

        /// <summary>Replaces the selection when it is a match, then selects the next match.</summary>
        public void cmd_R_Replace_Click(object sender, EventArgs e)
        {
            Regex r = BuildRegex(txt_R_Find.Text, ck_r_regex.Checked, ck_r_match_case.Checked);
            RichTextBox box = objEditor.rtxt_Edit;
            Match m = r.Match(box.SelectedText);
            if (box.SelectionLength > 0 && m.Success && m.Index == 0 && m.Length == box.SelectionLength)
            {
                box.SelectedText = ck_r_regex.Checked ? m.Result(txt_R_Replace.Text) : txt_R_Replace.Text;
            }
            FindNext(r, true, false);
        }

        private void cmd_R_ReplaceAll_Click(object sender, EventArgs e)
        {
            int options = (ck_r_match_case.Checked ? 1 : 0) + (ck_r_regex.Checked ? 2 : 0);
            if (objEditor.bTask)
            {
                objEditor.pTEditor.SetTask = "REPLACE\t" + txt_R_Find.Text + "\t" + txt_R_Replace.Text + "\t" + options.ToString();
                return;
            }
            PopulateReplaceTask(txt_R_Find.Text, txt_R_Replace.Text, options, "", -1, false);
        }

        /// <summary>
        /// Replace all over the editor's whole file. iOptions: 1 match case, 2 regular expression;
        /// with sCondition, iConditionType 0 edits only records containing it, 1 only the others.
        /// </summary>
        public void PopulateReplaceTask(string sFind, string sReplace, int iOptions, string sCondition, int iConditionType, bool IsTask)
        {
            string source = cglobal.mglobal.GenerateTempFile();
            objEditor.SaveFile(source, false, false);
            meedit60.meedit60 objEdit = new meedit60.meedit60();
            objEdit.FileEncoding = objEditor.pEncoding;
            int count = 0;
            // The copy is written in the normalization the settings name; the find, replace and condition text follow.
            string output = objEdit.ReplaceText(source, sFind.WrapNormalization(objEditor.pEncoding), sReplace.WrapNormalization(objEditor.pEncoding), iOptions, sCondition.WrapNormalization(objEditor.pEncoding), iConditionType, ref count);
            if (output.Length > 0)
                cglobal.mglobal.UpdateEditor(objEditor, source, output, count, true, false);
            if (count == 0)
                cglobal.mglobal.DeleteFile(source, true);
            if (IsTask)
                objEditor.TaskStatusMessage += "Replace: " + count.ToString() + " replacement(s)\n";
            else
                cglobal.mglobal.RaiseMessage(count.ToString() + " replacement(s) made.");
        }

        /// <summary>
        /// Lists every match in the whole file, with its record number, in the find-all results
        /// window.
        /// </summary>
        public void btn_findall_Click(object sender, EventArgs e)
        {
            string source = cglobal.mglobal.GenerateTempFile();
            objEditor.AutoSaveFile(source);
            // The copy is written in the normalization the settings name; the find text follows.
            Regex r = BuildRegex(txt_F_Find.Text.WrapNormalization(objEditor.pEncoding), ck_find_regex.Checked, ck_f_match_case.Checked);

            frmFindAllResults results = new frmFindAllResults(objEditor);
            results.gFindString = txt_F_Find.Text;
            results.isRegEx = ck_find_regex.Checked;
            results.isMatch = ck_f_match_case.Checked;
            int record = 0;
            foreach (string line in File.ReadAllLines(source, objEditor.pEncoding))
            {
                if (line.ToLower().StartsWith("=ldr") || line.ToLower().StartsWith("=000")) record++;
                foreach (Match m in r.Matches(line))
                {
                    ListViewItem item = new ListViewItem(m.Value);
                    ListViewItem.ListViewSubItem sub = item.SubItems.Add(record.ToString());
                    sub.Name = record.ToString();
                    results.lstresults.Items.Add(item);
                }
            }
            File.Delete(source);
            results.lb_result_num.Text = results.lb_result_num.Text.Replace("{search_string}", txt_F_Find.Text).Replace("{#}", results.lstresults.Items.Count.ToString());
            results.Show();
        }

        private void FindReplace_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (objEditor != null && objEditor.gFindReplace == this)
                objEditor.gFindReplace = null;
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
