/*
 * Keeps the task list in lstTasks as full tab-separated lines, loaded from _tasks.txt when
 * constructed, with blank lines dropped. New and edited lines come back from a modal frmTaskEditor
 * through its TaskLine, and only an OK result changes the list. The whole list is written back
 * over _tasks.txt when the window closes, so every change made here takes effect only then.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Manages the task list, _tasks.txt in the task folder: one line per task with its name
    /// ("Category|Name" for a submenu), its task file and its shortcut. Tasks are added and edited
    /// in frmTaskEditor, removed, moved, and the list is saved when the window closes.
    /// </summary>
    public partial class frmTaskManager : Form
    {
        private string TaskIndex
        {
            // The path is rebuilt from the task folder on each use.
            get { return cglobal.mglobal.TaskDataPath(false) + "_tasks.txt"; }
        }

        public frmTaskManager()
        {
            InitializeComponent();
            if (File.Exists(TaskIndex))
            {
                foreach (string line in File.ReadAllLines(TaskIndex, Encoding.UTF8))
                    if (line.Trim().Length > 0) lstTasks.Items.Add(line);
            }
        }

        /// <summary>Shows only the task's name.</summary>
        private void lstTasks_Format(object sender, ListControlConvertEventArgs e)
        {
            // Only the display is shortened; the item keeps the full line, so file and shortcut
            // survive saving.
            e.Value = e.ListItem.ToString().Split('\t')[0];
        }

        internal void cmdNew_Click(object sender, EventArgs e)
        {
            using (frmTaskEditor editor = new frmTaskEditor())
            {
                if (editor.ShowDialog(this) == DialogResult.OK)
                    lstTasks.Items.Add(editor.TaskLine);
            }
        }

        internal void cmdEdit_Click(object sender, EventArgs e)
        {
            if (lstTasks.SelectedIndex < 0) return;
            // The index is taken before the dialog so the returned line replaces the same entry.
            int index = lstTasks.SelectedIndex;
            using (frmTaskEditor editor = new frmTaskEditor())
            {
                editor.LoadTask(lstTasks.Items[index].ToString());
                if (editor.ShowDialog(this) == DialogResult.OK)
                    lstTasks.Items[index] = editor.TaskLine;
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // Only the list line goes; nothing here deletes the task's own file.
            if (lstTasks.SelectedIndex > -1)
                lstTasks.Items.RemoveAt(lstTasks.SelectedIndex);
        }

        private void cmdUp_Click(object sender, EventArgs e)
        {
            TaskEditHelper.MoveListBoxItems(lstTasks, TaskEditHelper.MoveDirection.Up);
        }

        private void cmdDown_Click(object sender, EventArgs e)
        {
            TaskEditHelper.MoveListBoxItems(lstTasks, TaskEditHelper.MoveDirection.Down);
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmTaskManager_FormClosed(object sender, FormClosedEventArgs e)
        {
            var lines = new List<string>();
            foreach (object item in lstTasks.Items) lines.Add(item.ToString());
            // FormClosed runs however the window is closed, so the file is always rewritten with
            // the current list.
            File.WriteAllLines(TaskIndex, lines.ToArray(), Encoding.UTF8);
        }
    }
}
