namespace MarcEdit
{
    partial class FindReplace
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
            this.cmdNav_Find = new System.Windows.Forms.Button();
            this.cmdReplaceNav = new System.Windows.Forms.Button();
            this.pFind = new System.Windows.Forms.Panel();
            this.lb_txt_F_Find = new System.Windows.Forms.Label();
            this.txt_F_Find = new System.Windows.Forms.TextBox();
            this.ck_f_match_case = new System.Windows.Forms.CheckBox();
            this.ck_find_regex = new System.Windows.Forms.CheckBox();
            this.cmdFFind = new System.Windows.Forms.Button();
            this.btn_findall = new System.Windows.Forms.Button();
            this.pReplace = new System.Windows.Forms.Panel();
            this.lb_txt_R_Find = new System.Windows.Forms.Label();
            this.txt_R_Find = new System.Windows.Forms.TextBox();
            this.lb_txt_R_Replace = new System.Windows.Forms.Label();
            this.txt_R_Replace = new System.Windows.Forms.TextBox();
            this.ck_r_match_case = new System.Windows.Forms.CheckBox();
            this.ck_r_regex = new System.Windows.Forms.CheckBox();
            this.cmd_R_Replace = new System.Windows.Forms.Button();
            this.cmd_R_ReplaceAll = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.pFind.SuspendLayout();
            this.pReplace.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdNav_Find
            // 
            this.cmdNav_Find.Location = new System.Drawing.Point(10, 8);
            this.cmdNav_Find.Name = "cmdNav_Find";
            this.cmdNav_Find.Size = new System.Drawing.Size(100, 30);
            this.cmdNav_Find.TabIndex = 0;
            this.cmdNav_Find.Text = "Find";
            this.cmdNav_Find.UseVisualStyleBackColor = true;
            this.cmdNav_Find.Click += new System.EventHandler(this.cmdNav_Find_Click);
            // 
            // cmdReplaceNav
            // 
            this.cmdReplaceNav.Location = new System.Drawing.Point(115, 8);
            this.cmdReplaceNav.Name = "cmdReplaceNav";
            this.cmdReplaceNav.Size = new System.Drawing.Size(100, 30);
            this.cmdReplaceNav.TabIndex = 1;
            this.cmdReplaceNav.Text = "Replace";
            this.cmdReplaceNav.UseVisualStyleBackColor = true;
            this.cmdReplaceNav.Click += new System.EventHandler(this.cmdReplaceNav_Click);
            // 
            // pFind
            // 
            this.pFind.Controls.Add(this.lb_txt_F_Find);
            this.pFind.Controls.Add(this.txt_F_Find);
            this.pFind.Controls.Add(this.ck_f_match_case);
            this.pFind.Controls.Add(this.ck_find_regex);
            this.pFind.Controls.Add(this.cmdFFind);
            this.pFind.Controls.Add(this.btn_findall);
            this.pFind.Location = new System.Drawing.Point(0, 44);
            this.pFind.Name = "pFind";
            this.pFind.Size = new System.Drawing.Size(500, 190);
            this.pFind.TabIndex = 2;
            // 
            // lb_txt_F_Find
            // 
            this.lb_txt_F_Find.Location = new System.Drawing.Point(10, 15);
            this.lb_txt_F_Find.Name = "lb_txt_F_Find";
            this.lb_txt_F_Find.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_F_Find.TabIndex = 3;
            this.lb_txt_F_Find.Text = "Find what:";
            // 
            // txt_F_Find
            // 
            this.txt_F_Find.Location = new System.Drawing.Point(185, 12);
            this.txt_F_Find.Name = "txt_F_Find";
            this.txt_F_Find.Size = new System.Drawing.Size(300, 26);
            this.txt_F_Find.TabIndex = 4;
            // 
            // ck_f_match_case
            // 
            this.ck_f_match_case.Location = new System.Drawing.Point(10, 46);
            this.ck_f_match_case.Name = "ck_f_match_case";
            this.ck_f_match_case.Size = new System.Drawing.Size(300, 28);
            this.ck_f_match_case.TabIndex = 5;
            this.ck_f_match_case.Text = "Match case";
            this.ck_f_match_case.UseVisualStyleBackColor = true;
            // 
            // ck_find_regex
            // 
            this.ck_find_regex.Location = new System.Drawing.Point(10, 80);
            this.ck_find_regex.Name = "ck_find_regex";
            this.ck_find_regex.Size = new System.Drawing.Size(300, 28);
            this.ck_find_regex.TabIndex = 6;
            this.ck_find_regex.Text = "Use regular expressions";
            this.ck_find_regex.UseVisualStyleBackColor = true;
            // 
            // cmdFFind
            // 
            this.cmdFFind.Location = new System.Drawing.Point(10, 114);
            this.cmdFFind.Name = "cmdFFind";
            this.cmdFFind.Size = new System.Drawing.Size(140, 30);
            this.cmdFFind.TabIndex = 7;
            this.cmdFFind.Text = "Find Next";
            this.cmdFFind.UseVisualStyleBackColor = true;
            this.cmdFFind.Click += new System.EventHandler(this.cmdFFind_Click);
            // 
            // btn_findall
            // 
            this.btn_findall.Location = new System.Drawing.Point(160, 114);
            this.btn_findall.Name = "btn_findall";
            this.btn_findall.Size = new System.Drawing.Size(140, 30);
            this.btn_findall.TabIndex = 8;
            this.btn_findall.Text = "Find All";
            this.btn_findall.UseVisualStyleBackColor = true;
            this.btn_findall.Click += new System.EventHandler(this.btn_findall_Click);
            // 
            // pReplace
            // 
            this.pReplace.Controls.Add(this.lb_txt_R_Find);
            this.pReplace.Controls.Add(this.txt_R_Find);
            this.pReplace.Controls.Add(this.lb_txt_R_Replace);
            this.pReplace.Controls.Add(this.txt_R_Replace);
            this.pReplace.Controls.Add(this.ck_r_match_case);
            this.pReplace.Controls.Add(this.ck_r_regex);
            this.pReplace.Controls.Add(this.cmd_R_Replace);
            this.pReplace.Controls.Add(this.cmd_R_ReplaceAll);
            this.pReplace.Visible = false;
            this.pReplace.Location = new System.Drawing.Point(0, 44);
            this.pReplace.Name = "pReplace";
            this.pReplace.Size = new System.Drawing.Size(500, 190);
            this.pReplace.TabIndex = 9;
            // 
            // lb_txt_R_Find
            // 
            this.lb_txt_R_Find.Location = new System.Drawing.Point(10, 15);
            this.lb_txt_R_Find.Name = "lb_txt_R_Find";
            this.lb_txt_R_Find.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_R_Find.TabIndex = 10;
            this.lb_txt_R_Find.Text = "Find what:";
            // 
            // txt_R_Find
            // 
            this.txt_R_Find.Location = new System.Drawing.Point(185, 12);
            this.txt_R_Find.Name = "txt_R_Find";
            this.txt_R_Find.Size = new System.Drawing.Size(300, 26);
            this.txt_R_Find.TabIndex = 11;
            // 
            // lb_txt_R_Replace
            // 
            this.lb_txt_R_Replace.Location = new System.Drawing.Point(10, 49);
            this.lb_txt_R_Replace.Name = "lb_txt_R_Replace";
            this.lb_txt_R_Replace.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_R_Replace.TabIndex = 12;
            this.lb_txt_R_Replace.Text = "Replace with:";
            // 
            // txt_R_Replace
            // 
            this.txt_R_Replace.Location = new System.Drawing.Point(185, 46);
            this.txt_R_Replace.Name = "txt_R_Replace";
            this.txt_R_Replace.Size = new System.Drawing.Size(300, 26);
            this.txt_R_Replace.TabIndex = 13;
            // 
            // ck_r_match_case
            // 
            this.ck_r_match_case.Location = new System.Drawing.Point(10, 80);
            this.ck_r_match_case.Name = "ck_r_match_case";
            this.ck_r_match_case.Size = new System.Drawing.Size(300, 28);
            this.ck_r_match_case.TabIndex = 14;
            this.ck_r_match_case.Text = "Match case";
            this.ck_r_match_case.UseVisualStyleBackColor = true;
            // 
            // ck_r_regex
            // 
            this.ck_r_regex.Location = new System.Drawing.Point(10, 114);
            this.ck_r_regex.Name = "ck_r_regex";
            this.ck_r_regex.Size = new System.Drawing.Size(300, 28);
            this.ck_r_regex.TabIndex = 15;
            this.ck_r_regex.Text = "Use regular expressions";
            this.ck_r_regex.UseVisualStyleBackColor = true;
            // 
            // cmd_R_Replace
            // 
            this.cmd_R_Replace.Location = new System.Drawing.Point(10, 148);
            this.cmd_R_Replace.Name = "cmd_R_Replace";
            this.cmd_R_Replace.Size = new System.Drawing.Size(140, 30);
            this.cmd_R_Replace.TabIndex = 16;
            this.cmd_R_Replace.Text = "Replace";
            this.cmd_R_Replace.UseVisualStyleBackColor = true;
            this.cmd_R_Replace.Click += new System.EventHandler(this.cmd_R_Replace_Click);
            // 
            // cmd_R_ReplaceAll
            // 
            this.cmd_R_ReplaceAll.Location = new System.Drawing.Point(160, 148);
            this.cmd_R_ReplaceAll.Name = "cmd_R_ReplaceAll";
            this.cmd_R_ReplaceAll.Size = new System.Drawing.Size(140, 30);
            this.cmd_R_ReplaceAll.TabIndex = 17;
            this.cmd_R_ReplaceAll.Text = "Replace All";
            this.cmd_R_ReplaceAll.UseVisualStyleBackColor = true;
            this.cmd_R_ReplaceAll.Click += new System.EventHandler(this.cmd_R_ReplaceAll_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(390, 240);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(100, 30);
            this.cmdClose.TabIndex = 18;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // FindReplace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(500, 280);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.pReplace);
            this.Controls.Add(this.pFind);
            this.Controls.Add(this.cmdReplaceNav);
            this.Controls.Add(this.cmdNav_Find);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FindReplace";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Find and Replace";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FindReplace_FormClosed);
            this.pFind.ResumeLayout(false);
            this.pFind.PerformLayout();
            this.pReplace.ResumeLayout(false);
            this.pReplace.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cmdNav_Find;
        private System.Windows.Forms.Button cmdReplaceNav;
        private System.Windows.Forms.Panel pFind;
        private System.Windows.Forms.Label lb_txt_F_Find;
        public System.Windows.Forms.TextBox txt_F_Find;
        public System.Windows.Forms.CheckBox ck_f_match_case;
        public System.Windows.Forms.CheckBox ck_find_regex;
        internal System.Windows.Forms.Button cmdFFind;
        internal System.Windows.Forms.Button btn_findall;
        private System.Windows.Forms.Panel pReplace;
        private System.Windows.Forms.Label lb_txt_R_Find;
        internal System.Windows.Forms.TextBox txt_R_Find;
        private System.Windows.Forms.Label lb_txt_R_Replace;
        internal System.Windows.Forms.TextBox txt_R_Replace;
        internal System.Windows.Forms.CheckBox ck_r_match_case;
        internal System.Windows.Forms.CheckBox ck_r_regex;
        public System.Windows.Forms.Button cmd_R_Replace;
        internal System.Windows.Forms.Button cmd_R_ReplaceAll;
        private System.Windows.Forms.Button cmdClose;
    }
}
