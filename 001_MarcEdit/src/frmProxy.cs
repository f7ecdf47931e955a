using System;
using System.Collections;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Build New Field (proxy builder): makes a new field in every record of the editor from a
    /// pattern such as "=856  40$uhttp://proxy.example/login?url={856$u}", where {TAG$s} takes the
    /// record's value. While the editor records a task, the settings are written as a
    /// BUILDNEWFIELD task line.
    /// </summary>
    public partial class frmProxy : Form
    {
        public meEditor pCaller;

        public frmProxy()
        {
            InitializeComponent();
        }

        private static bool On(object o)
        {
            return o != null && (o.ToString() == "1" || o.ToString().ToLower() == "true");
        }

        /// <summary>
        /// Runs the build with the task's values: pattern, isEscaped, ReplaceIfFound,
        /// ifNotPresent and AlwayAdd ("1" for on).
        /// </summary>
        public void PopulateBuildNewField(Hashtable data, bool IsTask)
        {
            string source = cglobal.mglobal.GenerateTempFile();
            pCaller.SaveFile(source, false, false);
            meedit60.meedit60 objEdit = new meedit60.meedit60();
            objEdit.FileEncoding = pCaller.pEncoding;
            int count = 0;
            string output = objEdit.BuildNewField(source, (string)data["pattern"], On(data["isEscaped"]), On(data["ReplaceIfFound"]), On(data["ifNotPresent"]), On(data["AlwayAdd"]), ref count);
            cglobal.mglobal.UpdateEditor(pCaller, source, output, count, true, false);
            if (count == 0)
                cglobal.mglobal.DeleteFile(source, true);
            if (IsTask)
                pCaller.TaskStatusMessage += "Build New Field: " + count.ToString() + " field(s) built\n";
            else
                cglobal.mglobal.RaiseMessage(count.ToString() + " field(s) built.");
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            if (txtPattern.Text.Trim().Length == 0)
                return;
            Hashtable data = new Hashtable();
            data["pattern"] = txtPattern.Text;
            data["isEscaped"] = ckEscape.Checked ? "1" : "0";
            data["ReplaceIfFound"] = ckReplace.Checked ? "1" : "0";
            data["ifNotPresent"] = ckIfNotPresent.Checked ? "1" : "0";
            data["AlwayAdd"] = ckAlwaysAdd.Checked ? "1" : "0";
            if (pCaller.bTask)
            {
                pCaller.pTEditor.SetTask = "BUILDNEWFIELD\t" + data["pattern"] + "\t" + data["isEscaped"] + "\t" + data["ReplaceIfFound"] + "\t" + data["ifNotPresent"] + "\t" + data["AlwayAdd"];
                return;
            }
            PopulateBuildNewField(data, false);
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
