namespace MarcEdit
{
    partial class frmConstantData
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
            this.lstConstants = new System.Windows.Forms.ListBox();
            this.lb_txtData = new System.Windows.Forms.Label();
            this.txtData = new System.Windows.Forms.TextBox();
            this.lb_cmbShortcut = new System.Windows.Forms.Label();
            this.cmbShortcut = new System.Windows.Forms.ComboBox();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.cmdRemove = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstConstants
            // 
            this.lstConstants.Location = new System.Drawing.Point(10, 10);
            this.lstConstants.Name = "lstConstants";
            this.lstConstants.Size = new System.Drawing.Size(360, 200);
            this.lstConstants.TabIndex = 0;
            this.lstConstants.SelectedIndexChanged += new System.EventHandler(this.lstConstants_SelectedIndexChanged);
            // 
            // lb_txtData
            // 
            this.lb_txtData.Location = new System.Drawing.Point(10, 223);
            this.lb_txtData.Name = "lb_txtData";
            this.lb_txtData.Size = new System.Drawing.Size(80, 22);
            this.lb_txtData.TabIndex = 1;
            this.lb_txtData.Text = "Text:";
            // 
            // txtData
            // 
            this.txtData.Location = new System.Drawing.Point(95, 220);
            this.txtData.Name = "txtData";
            this.txtData.Size = new System.Drawing.Size(280, 26);
            this.txtData.TabIndex = 2;
            // 
            // lb_cmbShortcut
            // 
            this.lb_cmbShortcut.Location = new System.Drawing.Point(10, 257);
            this.lb_cmbShortcut.Name = "lb_cmbShortcut";
            this.lb_cmbShortcut.Size = new System.Drawing.Size(80, 22);
            this.lb_cmbShortcut.TabIndex = 3;
            this.lb_cmbShortcut.Text = "Shortcut:";
            // 
            // cmbShortcut
            // 
            this.cmbShortcut.Location = new System.Drawing.Point(95, 254);
            this.cmbShortcut.Name = "cmbShortcut";
            this.cmbShortcut.Size = new System.Drawing.Size(280, 26);
            this.cmbShortcut.TabIndex = 4;
            // 
            // cmdAdd
            // 
            this.cmdAdd.Location = new System.Drawing.Point(380, 10);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(110, 30);
            this.cmdAdd.TabIndex = 5;
            this.cmdAdd.Text = "Add";
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdRemove
            // 
            this.cmdRemove.Location = new System.Drawing.Point(380, 48);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(110, 30);
            this.cmdRemove.TabIndex = 6;
            this.cmdRemove.Text = "Remove";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(380, 86);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(110, 30);
            this.cmdSave.TabIndex = 7;
            this.cmdSave.Text = "Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(380, 124);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(110, 30);
            this.cmdClose.TabIndex = 8;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // frmConstantData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(500, 290);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdRemove);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.cmbShortcut);
            this.Controls.Add(this.lb_cmbShortcut);
            this.Controls.Add(this.txtData);
            this.Controls.Add(this.lb_txtData);
            this.Controls.Add(this.lstConstants);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmConstantData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Constant Data";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.ListBox lstConstants;
        private System.Windows.Forms.Label lb_txtData;
        internal System.Windows.Forms.TextBox txtData;
        private System.Windows.Forms.Label lb_cmbShortcut;
        internal System.Windows.Forms.ComboBox cmbShortcut;
        private System.Windows.Forms.Button cmdAdd;
        private System.Windows.Forms.Button cmdRemove;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Button cmdClose;
    }
}
