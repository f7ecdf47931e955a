using System;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// The record editor's batch-edit window: one panel per edit (add/delete field, edit or delete
    /// subfield, indicators, copy field, swap subfields, edit field data). Each runs over the
    /// editor's whole text through the edit engine and loads the result back. While the editor
    /// records a task, the edit is written to the task editor as a task line instead, in the
    /// columns meEditor.RunTask reads back into the Populate* methods.
    /// </summary>
    public partial class frmBatchEdit : Form
    {
        private meEditor objEditor;

        /// <summary>Set by task runs: no message after each edit.</summary>
        internal bool SuppressMessages = false;

        public frmBatchEdit(meEditor editor)
        {
            InitializeComponent();
            objEditor = editor;
        }

        /// <summary>Shows the one panel of the edit asked for.</summary>
        internal void SetPanelVisible(Panel p)
        {
            foreach (Panel x in new Panel[] { PAddDelete, PSubfield, PIndicator, pCopy, P_I_Swap, PFieldEdit })
            {
                x.Visible = x == p;
            }
            p.BringToFront();
        }

        /// <summary>
        /// Saves the editor's text to a temp file, runs the edit on it and, when it wrote a file,
        /// loads that into the editor. The Populate* methods are what task runs call: their count
        /// goes into the editor's task report; an edit from the window's own buttons says it in a
        /// message unless SuppressMessages is set.
        /// </summary>
        private int RunEdit(string sLabel, bool bTask, Func<meedit60.meedit60, string, int> edit)
        {
            string source = cglobal.mglobal.GenerateTempFile();
            objEditor.SaveFile(source, false, false);
            meedit60.meedit60 objEdit = new meedit60.meedit60();
            objEdit.FileEncoding = objEditor.pEncoding;
            int count = edit(objEdit, source);
            if (bTask)
            {
                objEditor.TaskStatusMessage += sLabel + ": " + count.ToString() + " change(s)\n";
            }
            else if (!SuppressMessages)
            {
                cglobal.mglobal.RaiseMessage(count.ToString() + " change(s) made.");
            }
            return count;
        }

        private void Finish(string source, string output, int count)
        {
            if (output.Length > 0)
            {
                cglobal.mglobal.UpdateEditor(objEditor, source, output, count, true, false);
            }
            // Without a change the editor keeps its text and the copy it was made from is dropped.
            if (count == 0)
            {
                cglobal.mglobal.DeleteFile(source, true);
            }
        }

        /// <summary>True when the editor records a task: the line goes to the task editor.</summary>
        private bool Recorded(params object[] columns)
        {
            if (!objEditor.bTask) return false;
            objEditor.pTEditor.SetTask = string.Join("\t", columns);
            return true;
        }

        #region Add / Delete field
        internal void PopulateAddDelete(string sField, string sData, int iOptions, string sAction)
        {
            AddDelete(sField, sData, iOptions, "", "", sAction, true);
        }

        /// <summary>iOptions for add: 1 only where the field is missing, 2 sCondition is a regular expression; for delete: 1 regular expressions.</summary>
        internal void PopulateAddDelete(string sField, string sData, int iOptions, string sCondition, string sAction, bool IsTask = false)
        {
            AddDelete(sField, sData, iOptions, sCondition, "", sAction, true);
        }

        internal void PopulateAddDelete(string sField, string sData, int iOptions, string sCondition, string sOccurrence, string sAction, bool IsTask)
        {
            AddDelete(sField, sData, iOptions, sCondition, sOccurrence, sAction, true);
        }

        private void AddDelete(string sField, string sData, int iOptions, string sCondition, string sOccurrence, string sAction, bool bTask)
        {
            RunEdit(sAction == "delete" ? "Delete Field" : "Add Field", bTask, (objEdit, source) =>
            {
                int count = 0;
                string output = sAction == "delete"
                    ? objEdit.DeleteField(source, sField, sData, iOptions, sCondition, sOccurrence, ref count)
                    : objEdit.AddField(source, sField, sData, iOptions, sCondition, (iOptions & 2) == 2, ref count);
                Finish(source, output, count);
                return count;
            });
        }

        private void cmd_A_Add_Click(object sender, EventArgs e)
        {
            int options = (ck_A_OnlyNew.Checked ? 1 : 0) + (ck_A_Regex.Checked ? 2 : 0);
            if (!Recorded("ADD", cmd_A_Field.Text, txt_A_Data.Text, options, txt_A_Condition.Text))
                AddDelete(cmd_A_Field.Text, txt_A_Data.Text, options, txt_A_Condition.Text, "", "add", false);
        }

        private void cmd_A_Delete_Click(object sender, EventArgs e)
        {
            int options = ck_A_Regex.Checked ? 1 : 0;
            if (!Recorded("DELETE", cmd_A_Field.Text, txt_A_Data.Text, options, txt_A_Condition.Text, txt_A_Occurrence.Text))
                AddDelete(cmd_A_Field.Text, txt_A_Data.Text, options, txt_A_Condition.Text, txt_A_Occurrence.Text, "delete", false);
        }
        #endregion

        #region Subfields
        /// <summary>iOccurrence: the nth matching subfield of a field (0 all); iOptions 1: regular expression.</summary>
        internal void PopulateSubfieldReplace(string sField, string sSubfield, string sFind, string sReplace, int iOccurrence, int iOptions)
        {
            SubfieldReplace(sField, sSubfield, sFind, sReplace, iOccurrence, iOptions, true);
        }

        private void SubfieldReplace(string sField, string sSubfield, string sFind, string sReplace, int iOccurrence, int iOptions, bool bTask)
        {
            RunEdit("Edit Subfield", bTask, (objEdit, source) =>
            {
                int count = 0;
                // The copy is written in the normalization the settings name; the find and replace text follow.
                Finish(source, objEdit.EditSubfield(source, sField, sSubfield, sFind.WrapNormalization(objEditor.pEncoding), sReplace.WrapNormalization(objEditor.pEncoding), iOccurrence, iOptions, ref count), count);
                return count;
            });
        }

        internal void PopulateSubfieldRemove(string sField, string sSubfield, string sMatch, int iOccurrence, int iOptions, bool IsTask)
        {
            SubfieldRemove(sField, sSubfield, sMatch, iOccurrence, iOptions, true);
        }

        private void SubfieldRemove(string sField, string sSubfield, string sMatch, int iOccurrence, int iOptions, bool bTask)
        {
            RunEdit("Delete Subfield", bTask, (objEdit, source) =>
            {
                int count = 0;
                Finish(source, objEdit.RemoveSubfield(source, sField, sSubfield, sMatch.WrapNormalization(objEditor.pEncoding), iOccurrence, iOptions, ref count), count);
                return count;
            });
        }

        private int Occurrence(TextBox t)
        {
            int i;
            return int.TryParse(t.Text.Trim(), out i) ? i : 0;
        }

        internal void cmd_Sub_Replace_Click(object sender, EventArgs e)
        {
            int options = ck_Reg_Express.Checked ? 1 : 0;
            if (!Recorded("SUBFIELD_EDIT", cmd_Sub_Field.Text, txt_Sub_Subfield.Text, txt_Sub_Find.Text, txt_Sub_Replace.Text, Occurrence(txt_Sub_Occurrence) + "|" + options))
                SubfieldReplace(cmd_Sub_Field.Text, txt_Sub_Subfield.Text, txt_Sub_Find.Text, txt_Sub_Replace.Text, Occurrence(txt_Sub_Occurrence), options, false);
        }

        private void cmd_Sub_Remove_Click(object sender, EventArgs e)
        {
            int options = ck_Reg_Express.Checked ? 1 : 0;
            if (!Recorded("SUBFIELD_REMOVE", cmd_Sub_Field.Text, txt_Sub_Subfield.Text, txt_Sub_Find.Text, Occurrence(txt_Sub_Occurrence) + "|" + options))
                SubfieldRemove(cmd_Sub_Field.Text, txt_Sub_Subfield.Text, txt_Sub_Find.Text, Occurrence(txt_Sub_Occurrence), options, false);
        }
        #endregion

        #region Indicators
        /// <summary>sMatch: the indicators to change ("*" any one, "" all); "*" in sReplace keeps one.</summary>
        internal void PopulateIndicator(string sField, string sMatch, string sReplace, string sCondition)
        {
            Indicator(sField, sMatch, sReplace, sCondition, true);
        }

        private void Indicator(string sField, string sMatch, string sReplace, string sCondition, bool bTask)
        {
            RunEdit("Edit Indicators", bTask, (objEdit, source) =>
            {
                int count = 0;
                Finish(source, objEdit.EditIndicators(source, sField, sMatch, sReplace, sCondition, ref count), count);
                return count;
            });
        }

        private void cmd_Ind_Process_Click(object sender, EventArgs e)
        {
            if (!Recorded("INDICATOR", cmd_Ind_Field.Text, txt_Ind_Find.Text, txt_Ind_Replace.Text, txt_Ind_Condition.Text))
                Indicator(cmd_Ind_Field.Text, txt_Ind_Find.Text, txt_Ind_Replace.Text, txt_Ind_Condition.Text, false);
        }
        #endregion

        #region Copy field
        internal void PopulateCopy(string sFrom, string sTo, string sIndicators, string sMatch, string sSubfields, string sRegEx, bool IsTask)
        {
            Copy(sFrom, sTo, sIndicators, sMatch, sSubfields, sRegEx, true);
        }

        private void Copy(string sFrom, string sTo, string sIndicators, string sMatch, string sSubfields, string sRegEx, bool bTask)
        {
            RunEdit("Copy Field", bTask, (objEdit, source) =>
            {
                int count = 0;
                Finish(source, objEdit.CopyField(source, sFrom, sTo, sIndicators, sMatch, sSubfields, sRegEx.ToLower() == "true", ref count), count);
                return count;
            });
        }

        private void cmd_copy_process_Click(object sender, EventArgs e)
        {
            string regex = ck_copy_regex.Checked ? "true" : "false";
            if (!Recorded("COPY", cmd_copy_source.Text, txt_copy_dest.Text, txt_copy_ind.Text, txt_copy_match.Text, txt_copy_subfields.Text, regex))
                Copy(cmd_copy_source.Text, txt_copy_dest.Text, txt_copy_ind.Text, txt_copy_match.Text, txt_copy_subfields.Text, regex, false);
        }
        #endregion

        #region Swap subfields
        /// <summary>
        /// The task columns in the order RunTask passes them: from field, its subfields, to field,
        /// to subfield, indicators, match, record condition, separator; keep source (1 copy),
        /// append to an existing field, occurrence (0 all), regular expressions, drop an emptied
        /// source field; then the task flag and only-where-the-field-is-missing.
        /// </summary>
        internal void PopulateSwapField(string sFrom, string sSubfields, string sTo, string sToSubfield, string sIndicators, string sMatch, string sCondition, string sSeparator, int iKeep, int iAppend, int iOccurrence, int iRegEx, int iRemoveEmpty, bool IsTask, int iOnlyIfAbsent)
        {
            Swap(sFrom, sSubfields, sTo, sToSubfield, sIndicators, sMatch, sCondition, sSeparator, iKeep, iAppend, iOccurrence, iRegEx, iRemoveEmpty, iOnlyIfAbsent, true);
        }

        private void Swap(string sFrom, string sSubfields, string sTo, string sToSubfield, string sIndicators, string sMatch, string sCondition, string sSeparator, int iKeep, int iAppend, int iOccurrence, int iRegEx, int iRemoveEmpty, int iOnlyIfAbsent, bool bTask)
        {
            RunEdit("Swap Field", bTask, (objEdit, source) =>
            {
                int count = 0;
                Finish(source, objEdit.SwapField(source, sFrom, sSubfields, sTo, sToSubfield, sIndicators, sMatch, sCondition, sSeparator,
                    iKeep == 1, iAppend == 1, iOccurrence, iRegEx == 1, iRemoveEmpty == 1, iOnlyIfAbsent == 1, ref count), count);
                return count;
            });
        }

        private void cmd_Swap_Process_Click(object sender, EventArgs e)
        {
            int keep = ck_Swap_Keep.Checked ? 1 : 0;
            // Columns 8 to 14: keep, append, occurrence, separator, regex, drop empty, only if absent.
            if (!Recorded("SWAP", cmd_Swap_Orig_Field.Text, txt_Swap_Subfields.Text, txt_Swap_New_Field.Text, txt_Swap_New_Subfield.Text, txt_Swap_Ind.Text, "", "", keep, 0, 0, "", 0, 1, 0))
                Swap(cmd_Swap_Orig_Field.Text, txt_Swap_Subfields.Text, txt_Swap_New_Field.Text, txt_Swap_New_Subfield.Text, txt_Swap_Ind.Text, "", "", "", keep, 0, 0, 0, 1, 0, false);
        }
        #endregion

        #region Edit field
        internal void PopulateEditField(string sField, string sFind, string sReplace, int iOptions, bool IsTask)
        {
            EditField(sField, sFind, sReplace, "", iOptions, true);
        }

        /// <summary>iOptions 1: regular expression.</summary>
        internal void PopulateEditField(string sField, string sFind, string sReplace, string sCondition, int iOptions, bool IsTask)
        {
            EditField(sField, sFind, sReplace, sCondition, iOptions, true);
        }

        private void EditField(string sField, string sFind, string sReplace, string sCondition, int iOptions, bool bTask)
        {
            RunEdit("Edit Field", bTask, (objEdit, source) =>
            {
                int count = 0;
                Finish(source, objEdit.EditField(source, sField, sFind, sReplace, sCondition, iOptions, ref count), count);
                return count;
            });
        }

        private void cmd_FE_Process_Click(object sender, EventArgs e)
        {
            int options = ck_FE_Regex.Checked ? 1 : 0;
            if (!Recorded("EDITFIELD", cmdFieldEdit_Field.Text, txt_FE_Find.Text, options, txt_FE_Replace.Text, txt_FE_Condition.Text))
                EditField(cmdFieldEdit_Field.Text, txt_FE_Find.Text, txt_FE_Replace.Text, txt_FE_Condition.Text, options, false);
        }
        #endregion

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
