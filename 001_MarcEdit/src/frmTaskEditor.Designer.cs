namespace MarcEdit
{
    partial class frmTaskEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lb_txtName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lb_txtFile = new System.Windows.Forms.Label();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.lb_cmbShortcut = new System.Windows.Forms.Label();
            this.cmbShortcut = new System.Windows.Forms.ComboBox();
            this.lstActions = new System.Windows.Forms.ListBox();
            this.cmdRecord = new System.Windows.Forms.Button();
            this.cmdRemove = new System.Windows.Forms.Button();
            this.cmdUp = new System.Windows.Forms.Button();
            this.cmdDown = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_txtName
            // 
            this.lb_txtName.Location = new System.Drawing.Point(10, 15);
            this.lb_txtName.Name = "lb_txtName";
            this.lb_txtName.Size = new System.Drawing.Size(170, 22);
            this.lb_txtName.TabIndex = 0;
            this.lb_txtName.Text = "Task name:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(185, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 26);
            this.txtName.TabIndex = 1;
            // 
            // lb_txtFile
            // 
            this.lb_txtFile.Location = new System.Drawing.Point(10, 49);
            this.lb_txtFile.Name = "lb_txtFile";
            this.lb_txtFile.Size = new System.Drawing.Size(170, 22);
            this.lb_txtFile.TabIndex = 2;
            this.lb_txtFile.Text = "Task file:";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(185, 46);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(300, 26);
            this.txtFile.TabIndex = 3;
            // 
            // lb_cmbShortcut
            // 
            this.lb_cmbShortcut.Location = new System.Drawing.Point(10, 83);
            this.lb_cmbShortcut.Name = "lb_cmbShortcut";
            this.lb_cmbShortcut.Size = new System.Drawing.Size(170, 22);
            this.lb_cmbShortcut.TabIndex = 4;
            this.lb_cmbShortcut.Text = "Shortcut:";
            // 
            // cmbShortcut
            // 
            this.cmbShortcut.Location = new System.Drawing.Point(185, 80);
            this.cmbShortcut.Name = "cmbShortcut";
            this.cmbShortcut.Size = new System.Drawing.Size(300, 26);
            this.cmbShortcut.TabIndex = 5;
            // 
            // lstActions
            // 
            this.lstActions.HorizontalScrollbar = true;
            this.lstActions.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstActions.Location = new System.Drawing.Point(10, 112);
            this.lstActions.Name = "lstActions";
            this.lstActions.Size = new System.Drawing.Size(475, 200);
            this.lstActions.TabIndex = 6;
            // 
            // cmdRecord
            // 
            this.cmdRecord.Location = new System.Drawing.Point(10, 320);
            this.cmdRecord.Name = "cmdRecord";
            this.cmdRecord.Size = new System.Drawing.Size(110, 30);
            this.cmdRecord.TabIndex = 7;
            this.cmdRecord.Text = "Record...";
            this.cmdRecord.UseVisualStyleBackColor = true;
            this.cmdRecord.Click += new System.EventHandler(this.cmdRecord_Click);
            // 
            // cmdRemove
            // 
            this.cmdRemove.Location = new System.Drawing.Point(125, 320);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(90, 30);
            this.cmdRemove.TabIndex = 8;
            this.cmdRemove.Text = "Remove";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // cmdUp
            // 
            this.cmdUp.Location = new System.Drawing.Point(220, 320);
            this.cmdUp.Name = "cmdUp";
            this.cmdUp.Size = new System.Drawing.Size(60, 30);
            this.cmdUp.TabIndex = 9;
            this.cmdUp.Text = "Up";
            this.cmdUp.UseVisualStyleBackColor = true;
            this.cmdUp.Click += new System.EventHandler(this.cmdUp_Click);
            // 
            // cmdDown
            // 
            this.cmdDown.Location = new System.Drawing.Point(285, 320);
            this.cmdDown.Name = "cmdDown";
            this.cmdDown.Size = new System.Drawing.Size(60, 30);
            this.cmdDown.TabIndex = 10;
            this.cmdDown.Text = "Down";
            this.cmdDown.UseVisualStyleBackColor = true;
            this.cmdDown.Click += new System.EventHandler(this.cmdDown_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(300, 360);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(90, 30);
            this.cmdSave.TabIndex = 11;
            this.cmdSave.Text = "Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(395, 360);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(90, 30);
            this.cmdCancel.TabIndex = 12;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmTaskEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdDown);
            this.Controls.Add(this.cmdUp);
            this.Controls.Add(this.cmdRemove);
            this.Controls.Add(this.cmdRecord);
            this.Controls.Add(this.lstActions);
            this.Controls.Add(this.cmbShortcut);
            this.Controls.Add(this.lb_cmbShortcut);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.lb_txtFile);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lb_txtName);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmTaskEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Task";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_txtName;
        internal System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lb_txtFile;
        internal System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Label lb_cmbShortcut;
        internal System.Windows.Forms.ComboBox cmbShortcut;
        internal System.Windows.Forms.ListBox lstActions;
        private System.Windows.Forms.Button cmdRecord;
        private System.Windows.Forms.Button cmdRemove;
        private System.Windows.Forms.Button cmdUp;
        private System.Windows.Forms.Button cmdDown;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Button cmdCancel;
    }
}
