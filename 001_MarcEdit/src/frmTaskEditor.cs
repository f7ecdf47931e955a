using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Edits one task: its name, its shortcut and its list of actions, one tab-separated line
    /// each as meEditor.RunTask reads them. Record opens a record editor in task mode: the edits
    /// made there come back through SetTask instead of running. Save writes the task file to the
    /// task folder; TaskLine is then the task's line for _tasks.txt.
    /// </summary>
    public partial class frmTaskEditor : Form
    {
        /// <summary>The task's _tasks.txt line (name, file, shortcut) once saved.</summary>
        internal string TaskLine = "";

        public frmTaskEditor()
        {
            InitializeComponent();
            cmbShortcut.Items.Add("");
            for (int i = 1; i <= 10; i++) cmbShortcut.Items.Add("shift+f" + i);
            for (int i = 1; i <= 10; i++) cmbShortcut.Items.Add("shift+control+f" + i);
        }

        /// <summary>Adds a recorded action; an empty string (a cancelled edit) adds nothing.</summary>
        public string SetTask
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                    lstActions.Items.Add(value);
            }
        }

        /// <summary>Loads an existing task from its _tasks.txt line.</summary>
        internal void LoadTask(string sTaskLine)
        {
            string[] item = sTaskLine.Split('\t');
            txtName.Text = item[0];
            txtFile.Text = item.Length > 1 ? item[1] : "";
            cmbShortcut.Text = item.Length > 2 ? item[2] : "";
            string path = cglobal.mglobal.TaskDataPath(false) + Path.GetFileName(txtFile.Text);
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                    if (line.Trim().Length > 0) lstActions.Items.Add(line);
            }
        }

        private void cmdRecord_Click(object sender, EventArgs e)
        {
            meEditor editor = new meEditor(null);
            editor.bTask = true;
            editor.pTEditor = this;
            editor.Text = "Recording task: " + txtName.Text;
            editor.Show();
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            for (int i = lstActions.SelectedIndices.Count - 1; i > -1; i--)
                lstActions.Items.RemoveAt(lstActions.SelectedIndices[i]);
        }

        private void cmdUp_Click(object sender, EventArgs e)
        {
            TaskEditHelper.MoveListBoxItems(lstActions, TaskEditHelper.MoveDirection.Up);
        }

        private void cmdDown_Click(object sender, EventArgs e)
        {
            TaskEditHelper.MoveListBoxItems(lstActions, TaskEditHelper.MoveDirection.Down);
        }

        /// <summary>Writes the actions to the task file (named after the task when new).</summary>
        internal void cmdSave_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim().Length == 0 || txtName.Text.IndexOf('\t') > -1)
            {
                cglobal.mglobal.RaiseMessage("A task needs a name.");
                return;
            }
            if (txtFile.Text.Trim().Length == 0)
            {
                string file = "";
                foreach (char c in txtName.Text.Trim())
                    file += char.IsLetterOrDigit(c) ? c : '_';
                txtFile.Text = file + ".txt";
            }
            var sb = new StringBuilder();
            foreach (object line in lstActions.Items) sb.Append(line.ToString()).Append(Environment.NewLine);
            File.WriteAllText(cglobal.mglobal.TaskDataPath(false) + Path.GetFileName(txtFile.Text), sb.ToString(), Encoding.UTF8);
            TaskLine = txtName.Text.Trim() + "\t" + Path.GetFileName(txtFile.Text) + "\t" + cmbShortcut.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
