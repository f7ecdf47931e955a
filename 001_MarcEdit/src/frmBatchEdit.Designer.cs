namespace MarcEdit
{
    partial class frmBatchEdit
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
            this.PAddDelete = new System.Windows.Forms.Panel();
            this.lb_cmd_A_Field = new System.Windows.Forms.Label();
            this.cmd_A_Field = new System.Windows.Forms.ComboBox();
            this.lb_txt_A_Data = new System.Windows.Forms.Label();
            this.txt_A_Data = new System.Windows.Forms.TextBox();
            this.lb_txt_A_Condition = new System.Windows.Forms.Label();
            this.txt_A_Condition = new System.Windows.Forms.TextBox();
            this.lb_txt_A_Occurrence = new System.Windows.Forms.Label();
            this.txt_A_Occurrence = new System.Windows.Forms.TextBox();
            this.ck_A_OnlyNew = new System.Windows.Forms.CheckBox();
            this.ck_A_Regex = new System.Windows.Forms.CheckBox();
            this.cmd_A_Add = new System.Windows.Forms.Button();
            this.cmd_A_Delete = new System.Windows.Forms.Button();
            this.PSubfield = new System.Windows.Forms.Panel();
            this.lb_cmd_Sub_Field = new System.Windows.Forms.Label();
            this.cmd_Sub_Field = new System.Windows.Forms.ComboBox();
            this.lb_txt_Sub_Subfield = new System.Windows.Forms.Label();
            this.txt_Sub_Subfield = new System.Windows.Forms.TextBox();
            this.lb_txt_Sub_Find = new System.Windows.Forms.Label();
            this.txt_Sub_Find = new System.Windows.Forms.TextBox();
            this.lb_txt_Sub_Replace = new System.Windows.Forms.Label();
            this.txt_Sub_Replace = new System.Windows.Forms.TextBox();
            this.lb_txt_Sub_Occurrence = new System.Windows.Forms.Label();
            this.txt_Sub_Occurrence = new System.Windows.Forms.TextBox();
            this.ck_Reg_Express = new System.Windows.Forms.CheckBox();
            this.cmd_Sub_Replace = new System.Windows.Forms.Button();
            this.cmd_Sub_Remove = new System.Windows.Forms.Button();
            this.PIndicator = new System.Windows.Forms.Panel();
            this.lb_cmd_Ind_Field = new System.Windows.Forms.Label();
            this.cmd_Ind_Field = new System.Windows.Forms.ComboBox();
            this.lb_txt_Ind_Find = new System.Windows.Forms.Label();
            this.txt_Ind_Find = new System.Windows.Forms.TextBox();
            this.lb_txt_Ind_Replace = new System.Windows.Forms.Label();
            this.txt_Ind_Replace = new System.Windows.Forms.TextBox();
            this.lb_txt_Ind_Condition = new System.Windows.Forms.Label();
            this.txt_Ind_Condition = new System.Windows.Forms.TextBox();
            this.cmd_Ind_Process = new System.Windows.Forms.Button();
            this.pCopy = new System.Windows.Forms.Panel();
            this.lb_cmd_copy_source = new System.Windows.Forms.Label();
            this.cmd_copy_source = new System.Windows.Forms.ComboBox();
            this.lb_txt_copy_dest = new System.Windows.Forms.Label();
            this.txt_copy_dest = new System.Windows.Forms.TextBox();
            this.lb_txt_copy_ind = new System.Windows.Forms.Label();
            this.txt_copy_ind = new System.Windows.Forms.TextBox();
            this.lb_txt_copy_match = new System.Windows.Forms.Label();
            this.txt_copy_match = new System.Windows.Forms.TextBox();
            this.lb_txt_copy_subfields = new System.Windows.Forms.Label();
            this.txt_copy_subfields = new System.Windows.Forms.TextBox();
            this.ck_copy_regex = new System.Windows.Forms.CheckBox();
            this.cmd_copy_process = new System.Windows.Forms.Button();
            this.P_I_Swap = new System.Windows.Forms.Panel();
            this.lb_cmd_Swap_Orig_Field = new System.Windows.Forms.Label();
            this.cmd_Swap_Orig_Field = new System.Windows.Forms.ComboBox();
            this.lb_txt_Swap_Subfields = new System.Windows.Forms.Label();
            this.txt_Swap_Subfields = new System.Windows.Forms.TextBox();
            this.lb_txt_Swap_New_Field = new System.Windows.Forms.Label();
            this.txt_Swap_New_Field = new System.Windows.Forms.TextBox();
            this.lb_txt_Swap_New_Subfield = new System.Windows.Forms.Label();
            this.txt_Swap_New_Subfield = new System.Windows.Forms.TextBox();
            this.lb_txt_Swap_Ind = new System.Windows.Forms.Label();
            this.txt_Swap_Ind = new System.Windows.Forms.TextBox();
            this.ck_Swap_Keep = new System.Windows.Forms.CheckBox();
            this.cmd_Swap_Process = new System.Windows.Forms.Button();
            this.PFieldEdit = new System.Windows.Forms.Panel();
            this.lb_cmdFieldEdit_Field = new System.Windows.Forms.Label();
            this.cmdFieldEdit_Field = new System.Windows.Forms.ComboBox();
            this.lb_txt_FE_Find = new System.Windows.Forms.Label();
            this.txt_FE_Find = new System.Windows.Forms.TextBox();
            this.lb_txt_FE_Replace = new System.Windows.Forms.Label();
            this.txt_FE_Replace = new System.Windows.Forms.TextBox();
            this.lb_txt_FE_Condition = new System.Windows.Forms.Label();
            this.txt_FE_Condition = new System.Windows.Forms.TextBox();
            this.ck_FE_Regex = new System.Windows.Forms.CheckBox();
            this.cmd_FE_Process = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.PAddDelete.SuspendLayout();
            this.PSubfield.SuspendLayout();
            this.PIndicator.SuspendLayout();
            this.pCopy.SuspendLayout();
            this.P_I_Swap.SuspendLayout();
            this.PFieldEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // PAddDelete
            // 
            this.PAddDelete.Controls.Add(this.lb_cmd_A_Field);
            this.PAddDelete.Controls.Add(this.cmd_A_Field);
            this.PAddDelete.Controls.Add(this.lb_txt_A_Data);
            this.PAddDelete.Controls.Add(this.txt_A_Data);
            this.PAddDelete.Controls.Add(this.lb_txt_A_Condition);
            this.PAddDelete.Controls.Add(this.txt_A_Condition);
            this.PAddDelete.Controls.Add(this.lb_txt_A_Occurrence);
            this.PAddDelete.Controls.Add(this.txt_A_Occurrence);
            this.PAddDelete.Controls.Add(this.ck_A_OnlyNew);
            this.PAddDelete.Controls.Add(this.ck_A_Regex);
            this.PAddDelete.Controls.Add(this.cmd_A_Add);
            this.PAddDelete.Controls.Add(this.cmd_A_Delete);
            this.PAddDelete.Location = new System.Drawing.Point(0, 0);
            this.PAddDelete.Name = "PAddDelete";
            this.PAddDelete.Size = new System.Drawing.Size(500, 300);
            this.PAddDelete.TabIndex = 0;
            // 
            // lb_cmd_A_Field
            // 
            this.lb_cmd_A_Field.Location = new System.Drawing.Point(10, 15);
            this.lb_cmd_A_Field.Name = "lb_cmd_A_Field";
            this.lb_cmd_A_Field.Size = new System.Drawing.Size(170, 22);
            this.lb_cmd_A_Field.TabIndex = 1;
            this.lb_cmd_A_Field.Text = "Field:";
            // 
            // cmd_A_Field
            // 
            this.cmd_A_Field.Location = new System.Drawing.Point(185, 12);
            this.cmd_A_Field.Name = "cmd_A_Field";
            this.cmd_A_Field.Size = new System.Drawing.Size(300, 26);
            this.cmd_A_Field.TabIndex = 2;
            // 
            // lb_txt_A_Data
            // 
            this.lb_txt_A_Data.Location = new System.Drawing.Point(10, 49);
            this.lb_txt_A_Data.Name = "lb_txt_A_Data";
            this.lb_txt_A_Data.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_A_Data.TabIndex = 3;
            this.lb_txt_A_Data.Text = "Field data:";
            // 
            // txt_A_Data
            // 
            this.txt_A_Data.Location = new System.Drawing.Point(185, 46);
            this.txt_A_Data.Name = "txt_A_Data";
            this.txt_A_Data.Size = new System.Drawing.Size(300, 26);
            this.txt_A_Data.TabIndex = 4;
            // 
            // lb_txt_A_Condition
            // 
            this.lb_txt_A_Condition.Location = new System.Drawing.Point(10, 83);
            this.lb_txt_A_Condition.Name = "lb_txt_A_Condition";
            this.lb_txt_A_Condition.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_A_Condition.TabIndex = 5;
            this.lb_txt_A_Condition.Text = "Only in records with:";
            // 
            // txt_A_Condition
            // 
            this.txt_A_Condition.Location = new System.Drawing.Point(185, 80);
            this.txt_A_Condition.Name = "txt_A_Condition";
            this.txt_A_Condition.Size = new System.Drawing.Size(300, 26);
            this.txt_A_Condition.TabIndex = 6;
            // 
            // lb_txt_A_Occurrence
            // 
            this.lb_txt_A_Occurrence.Location = new System.Drawing.Point(10, 117);
            this.lb_txt_A_Occurrence.Name = "lb_txt_A_Occurrence";
            this.lb_txt_A_Occurrence.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_A_Occurrence.TabIndex = 7;
            this.lb_txt_A_Occurrence.Text = "Occurrences (delete):";
            // 
            // txt_A_Occurrence
            // 
            this.txt_A_Occurrence.Location = new System.Drawing.Point(185, 114);
            this.txt_A_Occurrence.Name = "txt_A_Occurrence";
            this.txt_A_Occurrence.Size = new System.Drawing.Size(300, 26);
            this.txt_A_Occurrence.TabIndex = 8;
            // 
            // ck_A_OnlyNew
            // 
            this.ck_A_OnlyNew.Location = new System.Drawing.Point(10, 148);
            this.ck_A_OnlyNew.Name = "ck_A_OnlyNew";
            this.ck_A_OnlyNew.Size = new System.Drawing.Size(300, 28);
            this.ck_A_OnlyNew.TabIndex = 9;
            this.ck_A_OnlyNew.Text = "Add only if the field is not present";
            this.ck_A_OnlyNew.UseVisualStyleBackColor = true;
            // 
            // ck_A_Regex
            // 
            this.ck_A_Regex.Location = new System.Drawing.Point(10, 182);
            this.ck_A_Regex.Name = "ck_A_Regex";
            this.ck_A_Regex.Size = new System.Drawing.Size(300, 28);
            this.ck_A_Regex.TabIndex = 10;
            this.ck_A_Regex.Text = "Use regular expressions";
            this.ck_A_Regex.UseVisualStyleBackColor = true;
            // 
            // cmd_A_Add
            // 
            this.cmd_A_Add.Location = new System.Drawing.Point(10, 216);
            this.cmd_A_Add.Name = "cmd_A_Add";
            this.cmd_A_Add.Size = new System.Drawing.Size(140, 30);
            this.cmd_A_Add.TabIndex = 11;
            this.cmd_A_Add.Text = "Add Field";
            this.cmd_A_Add.UseVisualStyleBackColor = true;
            this.cmd_A_Add.Click += new System.EventHandler(this.cmd_A_Add_Click);
            // 
            // cmd_A_Delete
            // 
            this.cmd_A_Delete.Location = new System.Drawing.Point(160, 216);
            this.cmd_A_Delete.Name = "cmd_A_Delete";
            this.cmd_A_Delete.Size = new System.Drawing.Size(140, 30);
            this.cmd_A_Delete.TabIndex = 12;
            this.cmd_A_Delete.Text = "Delete Field";
            this.cmd_A_Delete.UseVisualStyleBackColor = true;
            this.cmd_A_Delete.Click += new System.EventHandler(this.cmd_A_Delete_Click);
            // 
            // PSubfield
            // 
            this.PSubfield.Controls.Add(this.lb_cmd_Sub_Field);
            this.PSubfield.Controls.Add(this.cmd_Sub_Field);
            this.PSubfield.Controls.Add(this.lb_txt_Sub_Subfield);
            this.PSubfield.Controls.Add(this.txt_Sub_Subfield);
            this.PSubfield.Controls.Add(this.lb_txt_Sub_Find);
            this.PSubfield.Controls.Add(this.txt_Sub_Find);
            this.PSubfield.Controls.Add(this.lb_txt_Sub_Replace);
            this.PSubfield.Controls.Add(this.txt_Sub_Replace);
            this.PSubfield.Controls.Add(this.lb_txt_Sub_Occurrence);
            this.PSubfield.Controls.Add(this.txt_Sub_Occurrence);
            this.PSubfield.Controls.Add(this.ck_Reg_Express);
            this.PSubfield.Controls.Add(this.cmd_Sub_Replace);
            this.PSubfield.Controls.Add(this.cmd_Sub_Remove);
            this.PSubfield.Location = new System.Drawing.Point(0, 0);
            this.PSubfield.Name = "PSubfield";
            this.PSubfield.Size = new System.Drawing.Size(500, 300);
            this.PSubfield.TabIndex = 13;
            // 
            // lb_cmd_Sub_Field
            // 
            this.lb_cmd_Sub_Field.Location = new System.Drawing.Point(10, 15);
            this.lb_cmd_Sub_Field.Name = "lb_cmd_Sub_Field";
            this.lb_cmd_Sub_Field.Size = new System.Drawing.Size(170, 22);
            this.lb_cmd_Sub_Field.TabIndex = 14;
            this.lb_cmd_Sub_Field.Text = "Field:";
            // 
            // cmd_Sub_Field
            // 
            this.cmd_Sub_Field.Location = new System.Drawing.Point(185, 12);
            this.cmd_Sub_Field.Name = "cmd_Sub_Field";
            this.cmd_Sub_Field.Size = new System.Drawing.Size(300, 26);
            this.cmd_Sub_Field.TabIndex = 15;
            // 
            // lb_txt_Sub_Subfield
            // 
            this.lb_txt_Sub_Subfield.Location = new System.Drawing.Point(10, 49);
            this.lb_txt_Sub_Subfield.Name = "lb_txt_Sub_Subfield";
            this.lb_txt_Sub_Subfield.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_Sub_Subfield.TabIndex = 16;
            this.lb_txt_Sub_Subfield.Text = "Subfield:";
            // 
            // txt_Sub_Subfield
            // 
            this.txt_Sub_Subfield.Location = new System.Drawing.Point(185, 46);
            this.txt_Sub_Subfield.Name = "txt_Sub_Subfield";
            this.txt_Sub_Subfield.Size = new System.Drawing.Size(300, 26);
            this.txt_Sub_Subfield.TabIndex = 17;
            // 
            // lb_txt_Sub_Find
            // 
            this.lb_txt_Sub_Find.Location = new System.Drawing.Point(10, 83);
            this.lb_txt_Sub_Find.Name = "lb_txt_Sub_Find";
            this.lb_txt_Sub_Find.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_Sub_Find.TabIndex = 18;
            this.lb_txt_Sub_Find.Text = "Find:";
            // 
            // txt_Sub_Find
            // 
            this.txt_Sub_Find.Location = new System.Drawing.Point(185, 80);
            this.txt_Sub_Find.Name = "txt_Sub_Find";
            this.txt_Sub_Find.Size = new System.Drawing.Size(300, 26);
            this.txt_Sub_Find.TabIndex = 19;
            // 
            // lb_txt_Sub_Replace
            // 
            this.lb_txt_Sub_Replace.Location = new System.Drawing.Point(10, 117);
            this.lb_txt_Sub_Replace.Name = "lb_txt_Sub_Replace";
            this.lb_txt_Sub_Replace.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_Sub_Replace.TabIndex = 20;
            this.lb_txt_Sub_Replace.Text = "Replace with:";
            // 
            // txt_Sub_Replace
            // 
            this.txt_Sub_Replace.Location = new System.Drawing.Point(185, 114);
            this.txt_Sub_Replace.Name = "txt_Sub_Replace";
            this.txt_Sub_Replace.Size = new System.Drawing.Size(300, 26);
            this.txt_Sub_Replace.TabIndex = 21;
            // 
            // lb_txt_Sub_Occurrence
            // 
            this.lb_txt_Sub_Occurrence.Location = new System.Drawing.Point(10, 151);
            this.lb_txt_Sub_Occurrence.Name = "lb_txt_Sub_Occurrence";
            this.lb_txt_Sub_Occurrence.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_Sub_Occurrence.TabIndex = 22;
            this.lb_txt_Sub_Occurrence.Text = "Occurrence (0 all):";
            // 
            // txt_Sub_Occurrence
            // 
            this.txt_Sub_Occurrence.Location = new System.Drawing.Point(185, 148);
            this.txt_Sub_Occurrence.Name = "txt_Sub_Occurrence";
            this.txt_Sub_Occurrence.Size = new System.Drawing.Size(300, 26);
            this.txt_Sub_Occurrence.TabIndex = 23;
            // 
            // ck_Reg_Express
            // 
            this.ck_Reg_Express.Location = new System.Drawing.Point(10, 182);
            this.ck_Reg_Express.Name = "ck_Reg_Express";
            this.ck_Reg_Express.Size = new System.Drawing.Size(300, 28);
            this.ck_Reg_Express.TabIndex = 24;
            this.ck_Reg_Express.Text = "Use regular expressions";
            this.ck_Reg_Express.UseVisualStyleBackColor = true;
            // 
            // cmd_Sub_Replace
            // 
            this.cmd_Sub_Replace.Location = new System.Drawing.Point(10, 216);
            this.cmd_Sub_Replace.Name = "cmd_Sub_Replace";
            this.cmd_Sub_Replace.Size = new System.Drawing.Size(140, 30);
            this.cmd_Sub_Replace.TabIndex = 25;
            this.cmd_Sub_Replace.Text = "Replace";
            this.cmd_Sub_Replace.UseVisualStyleBackColor = true;
            this.cmd_Sub_Replace.Click += new System.EventHandler(this.cmd_Sub_Replace_Click);
            // 
            // cmd_Sub_Remove
            // 
            this.cmd_Sub_Remove.Location = new System.Drawing.Point(160, 216);
            this.cmd_Sub_Remove.Name = "cmd_Sub_Remove";
            this.cmd_Sub_Remove.Size = new System.Drawing.Size(140, 30);
            this.cmd_Sub_Remove.TabIndex = 26;
            this.cmd_Sub_Remove.Text = "Delete Subfield";
            this.cmd_Sub_Remove.UseVisualStyleBackColor = true;
            this.cmd_Sub_Remove.Click += new System.EventHandler(this.cmd_Sub_Remove_Click);
            // 
            // PIndicator
            // 
            this.PIndicator.Controls.Add(this.lb_cmd_Ind_Field);
            this.PIndicator.Controls.Add(this.cmd_Ind_Field);
            this.PIndicator.Controls.Add(this.lb_txt_Ind_Find);
            this.PIndicator.Controls.Add(this.txt_Ind_Find);
            this.PIndicator.Controls.Add(this.lb_txt_Ind_Replace);
            this.PIndicator.Controls.Add(this.txt_Ind_Replace);
            this.PIndicator.Controls.Add(this.lb_txt_Ind_Condition);
            this.PIndicator.Controls.Add(this.txt_Ind_Condition);
            this.PIndicator.Controls.Add(this.cmd_Ind_Process);
            this.PIndicator.Location = new System.Drawing.Point(0, 0);
            this.PIndicator.Name = "PIndicator";
            this.PIndicator.Size = new System.Drawing.Size(500, 300);
            this.PIndicator.TabIndex = 27;
            // 
            // lb_cmd_Ind_Field
            // 
            this.lb_cmd_Ind_Field.Location = new System.Drawing.Point(10, 15);
            this.lb_cmd_Ind_Field.Name = "lb_cmd_Ind_Field";
            this.lb_cmd_Ind_Field.Size = new System.Drawing.Size(170, 22);
            this.lb_cmd_Ind_Field.TabIndex = 28;
            this.lb_cmd_Ind_Field.Text = "Field:";
            // 
            // cmd_Ind_Field
            // 
            this.cmd_Ind_Field.Location = new System.Drawing.Point(185, 12);
            this.cmd_Ind_Field.Name = "cmd_Ind_Field";
            this.cmd_Ind_Field.Size = new System.Drawing.Size(300, 26);
            this.cmd_Ind_Field.TabIndex = 29;
            // 
            // lb_txt_Ind_Find
            // 
            this.lb_txt_Ind_Find.Location = new System.Drawing.Point(10, 49);
            this.lb_txt_Ind_Find.Name = "lb_txt_Ind_Find";
            this.lb_txt_Ind_Find.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_Ind_Find.TabIndex = 30;
            this.lb_txt_Ind_Find.Text = "Indicators to change:";
            // 
            // txt_Ind_Find
            // 
            this.txt_Ind_Find.Location = new System.Drawing.Point(185, 46);
            this.txt_Ind_Find.Name = "txt_Ind_Find";
            this.txt_Ind_Find.Size = new System.Drawing.Size(300, 26);
            this.txt_Ind_Find.TabIndex = 31;
            // 
            // lb_txt_Ind_Replace
            // 
            this.lb_txt_Ind_Replace.Location = new System.Drawing.Point(10, 83);
            this.lb_txt_Ind_Replace.Name = "lb_txt_Ind_Replace";
            this.lb_txt_Ind_Replace.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_Ind_Replace.TabIndex = 32;
            this.lb_txt_Ind_Replace.Text = "New indicators:";
            // 
            // txt_Ind_Replace
            // 
            this.txt_Ind_Replace.Location = new System.Drawing.Point(185, 80);
            this.txt_Ind_Replace.Name = "txt_Ind_Replace";
            this.txt_Ind_Replace.Size = new System.Drawing.Size(300, 26);
            this.txt_Ind_Replace.TabIndex = 33;
            // 
            // lb_txt_Ind_Condition
            // 
            this.lb_txt_Ind_Condition.Location = new System.Drawing.Point(10, 117);
            this.lb_txt_Ind_Condition.Name = "lb_txt_Ind_Condition";
            this.lb_txt_Ind_Condition.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_Ind_Condition.TabIndex = 34;
            this.lb_txt_Ind_Condition.Text = "Only fields with:";
            // 
            // txt_Ind_Condition
            // 
            this.txt_Ind_Condition.Location = new System.Drawing.Point(185, 114);
            this.txt_Ind_Condition.Name = "txt_Ind_Condition";
            this.txt_Ind_Condition.Size = new System.Drawing.Size(300, 26);
            this.txt_Ind_Condition.TabIndex = 35;
            // 
            // cmd_Ind_Process
            // 
            this.cmd_Ind_Process.Location = new System.Drawing.Point(10, 148);
            this.cmd_Ind_Process.Name = "cmd_Ind_Process";
            this.cmd_Ind_Process.Size = new System.Drawing.Size(140, 30);
            this.cmd_Ind_Process.TabIndex = 36;
            this.cmd_Ind_Process.Text = "Process";
            this.cmd_Ind_Process.UseVisualStyleBackColor = true;
            this.cmd_Ind_Process.Click += new System.EventHandler(this.cmd_Ind_Process_Click);
            // 
            // pCopy
            // 
            this.pCopy.Controls.Add(this.lb_cmd_copy_source);
            this.pCopy.Controls.Add(this.cmd_copy_source);
            this.pCopy.Controls.Add(this.lb_txt_copy_dest);
            this.pCopy.Controls.Add(this.txt_copy_dest);
            this.pCopy.Controls.Add(this.lb_txt_copy_ind);
            this.pCopy.Controls.Add(this.txt_copy_ind);
            this.pCopy.Controls.Add(this.lb_txt_copy_match);
            this.pCopy.Controls.Add(this.txt_copy_match);
            this.pCopy.Controls.Add(this.lb_txt_copy_subfields);
            this.pCopy.Controls.Add(this.txt_copy_subfields);
            this.pCopy.Controls.Add(this.ck_copy_regex);
            this.pCopy.Controls.Add(this.cmd_copy_process);
            this.pCopy.Location = new System.Drawing.Point(0, 0);
            this.pCopy.Name = "pCopy";
            this.pCopy.Size = new System.Drawing.Size(500, 300);
            this.pCopy.TabIndex = 37;
            // 
            // lb_cmd_copy_source
            // 
            this.lb_cmd_copy_source.Location = new System.Drawing.Point(10, 15);
            this.lb_cmd_copy_source.Name = "lb_cmd_copy_source";
            this.lb_cmd_copy_source.Size = new System.Drawing.Size(170, 22);
            this.lb_cmd_copy_source.TabIndex = 38;
            this.lb_cmd_copy_source.Text = "Copy field:";
            // 
            // cmd_copy_source
            // 
            this.cmd_copy_source.Location = new System.Drawing.Point(185, 12);
            this.cmd_copy_source.Name = "cmd_copy_source";
            this.cmd_copy_source.Size = new System.Drawing.Size(300, 26);
            this.cmd_copy_source.TabIndex = 39;
            // 
            // lb_txt_copy_dest
            // 
            this.lb_txt_copy_dest.Location = new System.Drawing.Point(10, 49);
            this.lb_txt_copy_dest.Name = "lb_txt_copy_dest";
            this.lb_txt_copy_dest.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_copy_dest.TabIndex = 40;
            this.lb_txt_copy_dest.Text = "To field:";
            // 
            // txt_copy_dest
            // 
            this.txt_copy_dest.Location = new System.Drawing.Point(185, 46);
            this.txt_copy_dest.Name = "txt_copy_dest";
            this.txt_copy_dest.Size = new System.Drawing.Size(300, 26);
            this.txt_copy_dest.TabIndex = 41;
            // 
            // lb_txt_copy_ind
            // 
            this.lb_txt_copy_ind.Location = new System.Drawing.Point(10, 83);
            this.lb_txt_copy_ind.Name = "lb_txt_copy_ind";
            this.lb_txt_copy_ind.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_copy_ind.TabIndex = 42;
            this.lb_txt_copy_ind.Text = "New indicators:";
            // 
            // txt_copy_ind
            // 
            this.txt_copy_ind.Location = new System.Drawing.Point(185, 80);
            this.txt_copy_ind.Name = "txt_copy_ind";
            this.txt_copy_ind.Size = new System.Drawing.Size(300, 26);
            this.txt_copy_ind.TabIndex = 43;
            // 
            // lb_txt_copy_match
            // 
            this.lb_txt_copy_match.Location = new System.Drawing.Point(10, 117);
            this.lb_txt_copy_match.Name = "lb_txt_copy_match";
            this.lb_txt_copy_match.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_copy_match.TabIndex = 44;
            this.lb_txt_copy_match.Text = "Only fields with:";
            // 
            // txt_copy_match
            // 
            this.txt_copy_match.Location = new System.Drawing.Point(185, 114);
            this.txt_copy_match.Name = "txt_copy_match";
            this.txt_copy_match.Size = new System.Drawing.Size(300, 26);
            this.txt_copy_match.TabIndex = 45;
            // 
            // lb_txt_copy_subfields
            // 
            this.lb_txt_copy_subfields.Location = new System.Drawing.Point(10, 151);
            this.lb_txt_copy_subfields.Name = "lb_txt_copy_subfields";
            this.lb_txt_copy_subfields.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_copy_subfields.TabIndex = 46;
            this.lb_txt_copy_subfields.Text = "Subfields to copy:";
            // 
            // txt_copy_subfields
            // 
            this.txt_copy_subfields.Location = new System.Drawing.Point(185, 148);
            this.txt_copy_subfields.Name = "txt_copy_subfields";
            this.txt_copy_subfields.Size = new System.Drawing.Size(300, 26);
            this.txt_copy_subfields.TabIndex = 47;
            // 
            // ck_copy_regex
            // 
            this.ck_copy_regex.Location = new System.Drawing.Point(10, 182);
            this.ck_copy_regex.Name = "ck_copy_regex";
            this.ck_copy_regex.Size = new System.Drawing.Size(300, 28);
            this.ck_copy_regex.TabIndex = 48;
            this.ck_copy_regex.Text = "Use regular expressions";
            this.ck_copy_regex.UseVisualStyleBackColor = true;
            // 
            // cmd_copy_process
            // 
            this.cmd_copy_process.Location = new System.Drawing.Point(10, 216);
            this.cmd_copy_process.Name = "cmd_copy_process";
            this.cmd_copy_process.Size = new System.Drawing.Size(140, 30);
            this.cmd_copy_process.TabIndex = 49;
            this.cmd_copy_process.Text = "Copy";
            this.cmd_copy_process.UseVisualStyleBackColor = true;
            this.cmd_copy_process.Click += new System.EventHandler(this.cmd_copy_process_Click);
            // 
            // P_I_Swap
            // 
            this.P_I_Swap.Controls.Add(this.lb_cmd_Swap_Orig_Field);
            this.P_I_Swap.Controls.Add(this.cmd_Swap_Orig_Field);
            this.P_I_Swap.Controls.Add(this.lb_txt_Swap_Subfields);
            this.P_I_Swap.Controls.Add(this.txt_Swap_Subfields);
            this.P_I_Swap.Controls.Add(this.lb_txt_Swap_New_Field);
            this.P_I_Swap.Controls.Add(this.txt_Swap_New_Field);
            this.P_I_Swap.Controls.Add(this.lb_txt_Swap_New_Subfield);
            this.P_I_Swap.Controls.Add(this.txt_Swap_New_Subfield);
            this.P_I_Swap.Controls.Add(this.lb_txt_Swap_Ind);
            this.P_I_Swap.Controls.Add(this.txt_Swap_Ind);
            this.P_I_Swap.Controls.Add(this.ck_Swap_Keep);
            this.P_I_Swap.Controls.Add(this.cmd_Swap_Process);
            this.P_I_Swap.Location = new System.Drawing.Point(0, 0);
            this.P_I_Swap.Name = "P_I_Swap";
            this.P_I_Swap.Size = new System.Drawing.Size(500, 300);
            this.P_I_Swap.TabIndex = 50;
            // 
            // lb_cmd_Swap_Orig_Field
            // 
            this.lb_cmd_Swap_Orig_Field.Location = new System.Drawing.Point(10, 15);
            this.lb_cmd_Swap_Orig_Field.Name = "lb_cmd_Swap_Orig_Field";
            this.lb_cmd_Swap_Orig_Field.Size = new System.Drawing.Size(170, 22);
            this.lb_cmd_Swap_Orig_Field.TabIndex = 51;
            this.lb_cmd_Swap_Orig_Field.Text = "Original field:";
            // 
            // cmd_Swap_Orig_Field
            // 
            this.cmd_Swap_Orig_Field.Location = new System.Drawing.Point(185, 12);
            this.cmd_Swap_Orig_Field.Name = "cmd_Swap_Orig_Field";
            this.cmd_Swap_Orig_Field.Size = new System.Drawing.Size(300, 26);
            this.cmd_Swap_Orig_Field.TabIndex = 52;
            // 
            // lb_txt_Swap_Subfields
            // 
            this.lb_txt_Swap_Subfields.Location = new System.Drawing.Point(10, 49);
            this.lb_txt_Swap_Subfields.Name = "lb_txt_Swap_Subfields";
            this.lb_txt_Swap_Subfields.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_Swap_Subfields.TabIndex = 53;
            this.lb_txt_Swap_Subfields.Text = "Subfields:";
            // 
            // txt_Swap_Subfields
            // 
            this.txt_Swap_Subfields.Location = new System.Drawing.Point(185, 46);
            this.txt_Swap_Subfields.Name = "txt_Swap_Subfields";
            this.txt_Swap_Subfields.Size = new System.Drawing.Size(300, 26);
            this.txt_Swap_Subfields.TabIndex = 54;
            // 
            // lb_txt_Swap_New_Field
            // 
            this.lb_txt_Swap_New_Field.Location = new System.Drawing.Point(10, 83);
            this.lb_txt_Swap_New_Field.Name = "lb_txt_Swap_New_Field";
            this.lb_txt_Swap_New_Field.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_Swap_New_Field.TabIndex = 55;
            this.lb_txt_Swap_New_Field.Text = "New field:";
            // 
            // txt_Swap_New_Field
            // 
            this.txt_Swap_New_Field.Location = new System.Drawing.Point(185, 80);
            this.txt_Swap_New_Field.Name = "txt_Swap_New_Field";
            this.txt_Swap_New_Field.Size = new System.Drawing.Size(300, 26);
            this.txt_Swap_New_Field.TabIndex = 56;
            // 
            // lb_txt_Swap_New_Subfield
            // 
            this.lb_txt_Swap_New_Subfield.Location = new System.Drawing.Point(10, 117);
            this.lb_txt_Swap_New_Subfield.Name = "lb_txt_Swap_New_Subfield";
            this.lb_txt_Swap_New_Subfield.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_Swap_New_Subfield.TabIndex = 57;
            this.lb_txt_Swap_New_Subfield.Text = "New subfield:";
            // 
            // txt_Swap_New_Subfield
            // 
            this.txt_Swap_New_Subfield.Location = new System.Drawing.Point(185, 114);
            this.txt_Swap_New_Subfield.Name = "txt_Swap_New_Subfield";
            this.txt_Swap_New_Subfield.Size = new System.Drawing.Size(300, 26);
            this.txt_Swap_New_Subfield.TabIndex = 58;
            // 
            // lb_txt_Swap_Ind
            // 
            this.lb_txt_Swap_Ind.Location = new System.Drawing.Point(10, 151);
            this.lb_txt_Swap_Ind.Name = "lb_txt_Swap_Ind";
            this.lb_txt_Swap_Ind.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_Swap_Ind.TabIndex = 59;
            this.lb_txt_Swap_Ind.Text = "New indicators:";
            // 
            // txt_Swap_Ind
            // 
            this.txt_Swap_Ind.Location = new System.Drawing.Point(185, 148);
            this.txt_Swap_Ind.Name = "txt_Swap_Ind";
            this.txt_Swap_Ind.Size = new System.Drawing.Size(300, 26);
            this.txt_Swap_Ind.TabIndex = 60;
            // 
            // ck_Swap_Keep
            // 
            this.ck_Swap_Keep.Location = new System.Drawing.Point(10, 182);
            this.ck_Swap_Keep.Name = "ck_Swap_Keep";
            this.ck_Swap_Keep.Size = new System.Drawing.Size(300, 28);
            this.ck_Swap_Keep.TabIndex = 61;
            this.ck_Swap_Keep.Text = "Keep the original data (copy)";
            this.ck_Swap_Keep.UseVisualStyleBackColor = true;
            // 
            // cmd_Swap_Process
            // 
            this.cmd_Swap_Process.Location = new System.Drawing.Point(10, 216);
            this.cmd_Swap_Process.Name = "cmd_Swap_Process";
            this.cmd_Swap_Process.Size = new System.Drawing.Size(140, 30);
            this.cmd_Swap_Process.TabIndex = 62;
            this.cmd_Swap_Process.Text = "Swap";
            this.cmd_Swap_Process.UseVisualStyleBackColor = true;
            this.cmd_Swap_Process.Click += new System.EventHandler(this.cmd_Swap_Process_Click);
            // 
            // PFieldEdit
            // 
            this.PFieldEdit.Controls.Add(this.lb_cmdFieldEdit_Field);
            this.PFieldEdit.Controls.Add(this.cmdFieldEdit_Field);
            this.PFieldEdit.Controls.Add(this.lb_txt_FE_Find);
            this.PFieldEdit.Controls.Add(this.txt_FE_Find);
            this.PFieldEdit.Controls.Add(this.lb_txt_FE_Replace);
            this.PFieldEdit.Controls.Add(this.txt_FE_Replace);
            this.PFieldEdit.Controls.Add(this.lb_txt_FE_Condition);
            this.PFieldEdit.Controls.Add(this.txt_FE_Condition);
            this.PFieldEdit.Controls.Add(this.ck_FE_Regex);
            this.PFieldEdit.Controls.Add(this.cmd_FE_Process);
            this.PFieldEdit.Location = new System.Drawing.Point(0, 0);
            this.PFieldEdit.Name = "PFieldEdit";
            this.PFieldEdit.Size = new System.Drawing.Size(500, 300);
            this.PFieldEdit.TabIndex = 63;
            // 
            // lb_cmdFieldEdit_Field
            // 
            this.lb_cmdFieldEdit_Field.Location = new System.Drawing.Point(10, 15);
            this.lb_cmdFieldEdit_Field.Name = "lb_cmdFieldEdit_Field";
            this.lb_cmdFieldEdit_Field.Size = new System.Drawing.Size(170, 22);
            this.lb_cmdFieldEdit_Field.TabIndex = 64;
            this.lb_cmdFieldEdit_Field.Text = "Field:";
            // 
            // cmdFieldEdit_Field
            // 
            this.cmdFieldEdit_Field.Location = new System.Drawing.Point(185, 12);
            this.cmdFieldEdit_Field.Name = "cmdFieldEdit_Field";
            this.cmdFieldEdit_Field.Size = new System.Drawing.Size(300, 26);
            this.cmdFieldEdit_Field.TabIndex = 65;
            // 
            // lb_txt_FE_Find
            // 
            this.lb_txt_FE_Find.Location = new System.Drawing.Point(10, 49);
            this.lb_txt_FE_Find.Name = "lb_txt_FE_Find";
            this.lb_txt_FE_Find.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_FE_Find.TabIndex = 66;
            this.lb_txt_FE_Find.Text = "Find:";
            // 
            // txt_FE_Find
            // 
            this.txt_FE_Find.Location = new System.Drawing.Point(185, 46);
            this.txt_FE_Find.Name = "txt_FE_Find";
            this.txt_FE_Find.Size = new System.Drawing.Size(300, 26);
            this.txt_FE_Find.TabIndex = 67;
            // 
            // lb_txt_FE_Replace
            // 
            this.lb_txt_FE_Replace.Location = new System.Drawing.Point(10, 83);
            this.lb_txt_FE_Replace.Name = "lb_txt_FE_Replace";
            this.lb_txt_FE_Replace.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_FE_Replace.TabIndex = 68;
            this.lb_txt_FE_Replace.Text = "Replace with:";
            // 
            // txt_FE_Replace
            // 
            this.txt_FE_Replace.Location = new System.Drawing.Point(185, 80);
            this.txt_FE_Replace.Name = "txt_FE_Replace";
            this.txt_FE_Replace.Size = new System.Drawing.Size(300, 26);
            this.txt_FE_Replace.TabIndex = 69;
            // 
            // lb_txt_FE_Condition
            // 
            this.lb_txt_FE_Condition.Location = new System.Drawing.Point(10, 117);
            this.lb_txt_FE_Condition.Name = "lb_txt_FE_Condition";
            this.lb_txt_FE_Condition.Size = new System.Drawing.Size(170, 22);
            this.lb_txt_FE_Condition.TabIndex = 70;
            this.lb_txt_FE_Condition.Text = "Only fields with:";
            // 
            // txt_FE_Condition
            // 
            this.txt_FE_Condition.Location = new System.Drawing.Point(185, 114);
            this.txt_FE_Condition.Name = "txt_FE_Condition";
            this.txt_FE_Condition.Size = new System.Drawing.Size(300, 26);
            this.txt_FE_Condition.TabIndex = 71;
            // 
            // ck_FE_Regex
            // 
            this.ck_FE_Regex.Location = new System.Drawing.Point(10, 148);
            this.ck_FE_Regex.Name = "ck_FE_Regex";
            this.ck_FE_Regex.Size = new System.Drawing.Size(300, 28);
            this.ck_FE_Regex.TabIndex = 72;
            this.ck_FE_Regex.Text = "Use regular expressions";
            this.ck_FE_Regex.UseVisualStyleBackColor = true;
            // 
            // cmd_FE_Process
            // 
            this.cmd_FE_Process.Location = new System.Drawing.Point(10, 182);
            this.cmd_FE_Process.Name = "cmd_FE_Process";
            this.cmd_FE_Process.Size = new System.Drawing.Size(140, 30);
            this.cmd_FE_Process.TabIndex = 73;
            this.cmd_FE_Process.Text = "Edit Field";
            this.cmd_FE_Process.UseVisualStyleBackColor = true;
            this.cmd_FE_Process.Click += new System.EventHandler(this.cmd_FE_Process_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(390, 310);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(100, 30);
            this.cmdClose.TabIndex = 74;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // frmBatchEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(500, 350);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.PFieldEdit);
            this.Controls.Add(this.P_I_Swap);
            this.Controls.Add(this.pCopy);
            this.Controls.Add(this.PIndicator);
            this.Controls.Add(this.PSubfield);
            this.Controls.Add(this.PAddDelete);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmBatchEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Batch Edit";
            this.PAddDelete.ResumeLayout(false);
            this.PAddDelete.PerformLayout();
            this.PSubfield.ResumeLayout(false);
            this.PSubfield.PerformLayout();
            this.PIndicator.ResumeLayout(false);
            this.PIndicator.PerformLayout();
            this.pCopy.ResumeLayout(false);
            this.pCopy.PerformLayout();
            this.P_I_Swap.ResumeLayout(false);
            this.P_I_Swap.PerformLayout();
            this.PFieldEdit.ResumeLayout(false);
            this.PFieldEdit.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Panel PAddDelete;
        private System.Windows.Forms.Label lb_cmd_A_Field;
        internal System.Windows.Forms.ComboBox cmd_A_Field;
        private System.Windows.Forms.Label lb_txt_A_Data;
        internal System.Windows.Forms.TextBox txt_A_Data;
        private System.Windows.Forms.Label lb_txt_A_Condition;
        internal System.Windows.Forms.TextBox txt_A_Condition;
        private System.Windows.Forms.Label lb_txt_A_Occurrence;
        internal System.Windows.Forms.TextBox txt_A_Occurrence;
        internal System.Windows.Forms.CheckBox ck_A_OnlyNew;
        internal System.Windows.Forms.CheckBox ck_A_Regex;
        internal System.Windows.Forms.Button cmd_A_Add;
        internal System.Windows.Forms.Button cmd_A_Delete;
        internal System.Windows.Forms.Panel PSubfield;
        private System.Windows.Forms.Label lb_cmd_Sub_Field;
        internal System.Windows.Forms.ComboBox cmd_Sub_Field;
        private System.Windows.Forms.Label lb_txt_Sub_Subfield;
        internal System.Windows.Forms.TextBox txt_Sub_Subfield;
        private System.Windows.Forms.Label lb_txt_Sub_Find;
        internal System.Windows.Forms.TextBox txt_Sub_Find;
        private System.Windows.Forms.Label lb_txt_Sub_Replace;
        internal System.Windows.Forms.TextBox txt_Sub_Replace;
        private System.Windows.Forms.Label lb_txt_Sub_Occurrence;
        internal System.Windows.Forms.TextBox txt_Sub_Occurrence;
        internal System.Windows.Forms.CheckBox ck_Reg_Express;
        internal System.Windows.Forms.Button cmd_Sub_Replace;
        internal System.Windows.Forms.Button cmd_Sub_Remove;
        internal System.Windows.Forms.Panel PIndicator;
        private System.Windows.Forms.Label lb_cmd_Ind_Field;
        internal System.Windows.Forms.ComboBox cmd_Ind_Field;
        private System.Windows.Forms.Label lb_txt_Ind_Find;
        internal System.Windows.Forms.TextBox txt_Ind_Find;
        private System.Windows.Forms.Label lb_txt_Ind_Replace;
        internal System.Windows.Forms.TextBox txt_Ind_Replace;
        private System.Windows.Forms.Label lb_txt_Ind_Condition;
        internal System.Windows.Forms.TextBox txt_Ind_Condition;
        internal System.Windows.Forms.Button cmd_Ind_Process;
        internal System.Windows.Forms.Panel pCopy;
        private System.Windows.Forms.Label lb_cmd_copy_source;
        internal System.Windows.Forms.ComboBox cmd_copy_source;
        private System.Windows.Forms.Label lb_txt_copy_dest;
        internal System.Windows.Forms.TextBox txt_copy_dest;
        private System.Windows.Forms.Label lb_txt_copy_ind;
        internal System.Windows.Forms.TextBox txt_copy_ind;
        private System.Windows.Forms.Label lb_txt_copy_match;
        internal System.Windows.Forms.TextBox txt_copy_match;
        private System.Windows.Forms.Label lb_txt_copy_subfields;
        internal System.Windows.Forms.TextBox txt_copy_subfields;
        internal System.Windows.Forms.CheckBox ck_copy_regex;
        internal System.Windows.Forms.Button cmd_copy_process;
        internal System.Windows.Forms.Panel P_I_Swap;
        private System.Windows.Forms.Label lb_cmd_Swap_Orig_Field;
        internal System.Windows.Forms.ComboBox cmd_Swap_Orig_Field;
        private System.Windows.Forms.Label lb_txt_Swap_Subfields;
        internal System.Windows.Forms.TextBox txt_Swap_Subfields;
        private System.Windows.Forms.Label lb_txt_Swap_New_Field;
        internal System.Windows.Forms.TextBox txt_Swap_New_Field;
        private System.Windows.Forms.Label lb_txt_Swap_New_Subfield;
        internal System.Windows.Forms.TextBox txt_Swap_New_Subfield;
        private System.Windows.Forms.Label lb_txt_Swap_Ind;
        internal System.Windows.Forms.TextBox txt_Swap_Ind;
        internal System.Windows.Forms.CheckBox ck_Swap_Keep;
        internal System.Windows.Forms.Button cmd_Swap_Process;
        internal System.Windows.Forms.Panel PFieldEdit;
        private System.Windows.Forms.Label lb_cmdFieldEdit_Field;
        internal System.Windows.Forms.ComboBox cmdFieldEdit_Field;
        private System.Windows.Forms.Label lb_txt_FE_Find;
        internal System.Windows.Forms.TextBox txt_FE_Find;
        private System.Windows.Forms.Label lb_txt_FE_Replace;
        internal System.Windows.Forms.TextBox txt_FE_Replace;
        private System.Windows.Forms.Label lb_txt_FE_Condition;
        internal System.Windows.Forms.TextBox txt_FE_Condition;
        internal System.Windows.Forms.CheckBox ck_FE_Regex;
        internal System.Windows.Forms.Button cmd_FE_Process;
        private System.Windows.Forms.Button cmdClose;
    }
}
