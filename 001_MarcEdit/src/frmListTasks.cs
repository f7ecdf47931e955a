/*
 * Offers a list of saved tasks and sends the chosen task's file back to the watcher profile form
 * as a "TASK" step; double-clicking a row does the same as Select.
 */
using System;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Lists the saved tasks (name, task file) for a watcher profile; Select hands the chosen one
    /// back to the profile as a TASK step.
    /// </summary>
    public class frmListTasks : Form
    {
        internal frmBuildWatcherProfile pWatcher;
        internal ListView lstMacros;
        private ColumnHeader colName;
        private ColumnHeader colFile;
        private Button cmdSelect;
        private Button cmdClose;

        public frmListTasks()
        {
            InitializeComponent();
        }

        private void cmdSelect_Click(object sender, EventArgs e)
        {
            if (lstMacros.SelectedItems.Count == 0)
            {
                cglobal.mglobal.RaiseError("Must select an item from the list.");
                return;
            }
            ListViewItem item = lstMacros.SelectedItems[0];
            if (pWatcher != null)
                pWatcher.SetTask = "TASK\t" + item.SubItems[1].Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lstMacros = new ListView();
            this.colName = new ColumnHeader();
            this.colFile = new ColumnHeader();
            this.cmdSelect = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.colName.Text = "Task";
            this.colName.Width = 200;
            this.colFile.Text = "File";
            this.colFile.Width = 260;
            this.lstMacros.Columns.AddRange(new ColumnHeader[] { this.colName, this.colFile });
            this.lstMacros.FullRowSelect = true;
            this.lstMacros.HideSelection = false;
            this.lstMacros.Location = new System.Drawing.Point(12, 12);
            this.lstMacros.MultiSelect = false;
            this.lstMacros.Name = "lstMacros";
            this.lstMacros.Size = new System.Drawing.Size(480, 260);
            this.lstMacros.TabIndex = 0;
            this.lstMacros.View = View.Details;
            this.lstMacros.DoubleClick += new EventHandler(this.cmdSelect_Click);
            this.cmdSelect.Location = new System.Drawing.Point(286, 284);
            this.cmdSelect.Name = "cmdSelect";
            this.cmdSelect.Size = new System.Drawing.Size(100, 30);
            this.cmdSelect.TabIndex = 1;
            this.cmdSelect.Text = "Select";
            this.cmdSelect.Click += new EventHandler(this.cmdSelect_Click);
            this.cmdClose.Location = new System.Drawing.Point(392, 284);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(100, 30);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.AcceptButton = this.cmdSelect;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(504, 326);
            this.Controls.Add(this.lstMacros);
            this.Controls.Add(this.cmdSelect);
            this.Controls.Add(this.cmdClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmListTasks";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Task";
            this.ResumeLayout(false);
        }
    }
}
