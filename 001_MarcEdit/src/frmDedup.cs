/*
 * A two-panel dialog that removes or isolates duplicate MARC records from one or more files, or
 * from the editor that opened it. PStart collects the source files and an output path; Next
 * validates them and brings PDup forward, where the user picks the match field, which copy to keep
 * and the output mode. Process merges all sources into one temporary working file and hands it to
 * DedupRecords. It then either writes the result to the chosen save file or, when no files are
 * listed, pushes it back into the calling editor.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using mengine60;
using meedit60;
using System.Text;
using System.IO;
namespace MarcEdit
{
	public class frmDedup : System.Windows.Forms.Form
	{
        private System.ComponentModel.Container components;
        /// <summary>
        /// Editor that opened the dialog; null with the parameterless constructor, and used only on
        /// the path where no source files are listed.
        /// </summary>
        private meEditor pCaller;
        internal System.Windows.Forms.Panel PDup;
        private System.Windows.Forms.PictureBox cmd_save;
        private System.Windows.Forms.TextBox txt_Save;
        private System.Windows.Forms.CheckBox ck_save;
        private System.Windows.Forms.RadioButton ck_unique;
        private System.Windows.Forms.RadioButton ck_remove;
        private System.Windows.Forms.Label lbOptions;
        private System.Windows.Forms.TextBox txt_dedup;
        private System.Windows.Forms.ListBox lst_dedup;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtField;
        private System.Windows.Forms.ListBox lst_control;
        private System.Windows.Forms.Label lb_Control;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Button cmdOK;
        internal System.Windows.Forms.Panel PStart;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pic_file_save;
        private System.Windows.Forms.TextBox txt_dup_save;
        private System.Windows.Forms.PictureBox pic_files;
        private System.Windows.Forms.ComboBox cmb_files;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox ck_UseFuzzyMatch;
        public int intAction = 0;

        /// <summary>
        /// Running count shown in the status window; reset in cmdOK_Click before processing and
        /// pre-incremented on every UpdateStatus event.
        /// </summary>
        private int precord_count = 0;
        private ComboBox cmbConfidence;
        private Label label5;
        /// <summary>
        /// Progress window created fresh by each Process click and closed at its end.
        /// </summary>
        private frmStatus pobjStatus;

        //  functions
        public frmDedup(meEditor frm)
		{
            pCaller = frm;
            InitializeComponent();
		}

        public frmDedup()
        {
            pCaller = null;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both panels cover almost the whole client area, and btnNext switches between them with
        /// BringToFront. ck_save.Click is also wired to cmd_save_Click, so ticking the box opens
        /// the save dialog as well. cmbConfidence starts with no selection, which cmdOK_Click maps
        /// to confidence 0.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDedup));
            this.PDup = new System.Windows.Forms.Panel();
            this.cmbConfidence = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ck_UseFuzzyMatch = new System.Windows.Forms.CheckBox();
            this.cmd_save = new System.Windows.Forms.PictureBox();
            this.txt_Save = new System.Windows.Forms.TextBox();
            this.ck_save = new System.Windows.Forms.CheckBox();
            this.ck_unique = new System.Windows.Forms.RadioButton();
            this.ck_remove = new System.Windows.Forms.RadioButton();
            this.lbOptions = new System.Windows.Forms.Label();
            this.txt_dedup = new System.Windows.Forms.TextBox();
            this.lst_dedup = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtField = new System.Windows.Forms.TextBox();
            this.lst_control = new System.Windows.Forms.ListBox();
            this.lb_Control = new System.Windows.Forms.Label();
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.PStart = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.pic_file_save = new System.Windows.Forms.PictureBox();
            this.txt_dup_save = new System.Windows.Forms.TextBox();
            this.pic_files = new System.Windows.Forms.PictureBox();
            this.cmb_files = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.PDup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_save)).BeginInit();
            this.PStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_file_save)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_files)).BeginInit();
            this.SuspendLayout();
            // 
            // PDup
            // 
            this.PDup.BackColor = System.Drawing.Color.White;
            this.PDup.Controls.Add(this.cmbConfidence);
            this.PDup.Controls.Add(this.label5);
            this.PDup.Controls.Add(this.ck_UseFuzzyMatch);
            this.PDup.Controls.Add(this.cmd_save);
            this.PDup.Controls.Add(this.txt_Save);
            this.PDup.Controls.Add(this.ck_save);
            this.PDup.Controls.Add(this.ck_unique);
            this.PDup.Controls.Add(this.ck_remove);
            this.PDup.Controls.Add(this.lbOptions);
            this.PDup.Controls.Add(this.txt_dedup);
            this.PDup.Controls.Add(this.lst_dedup);
            this.PDup.Controls.Add(this.label1);
            this.PDup.Controls.Add(this.txtField);
            this.PDup.Controls.Add(this.lst_control);
            this.PDup.Controls.Add(this.lb_Control);
            this.PDup.Controls.Add(this.cmdClose);
            this.PDup.Controls.Add(this.cmdOK);
            this.PDup.Location = new System.Drawing.Point(0, 4);
            this.PDup.Margin = new System.Windows.Forms.Padding(4);
            this.PDup.Name = "PDup";
            this.PDup.Size = new System.Drawing.Size(496, 494);
            this.PDup.TabIndex = 0;
            this.PDup.Paint += new System.Windows.Forms.PaintEventHandler(this.PDup_Paint);
            // 
            // cmbConfidence
            // 
            this.cmbConfidence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConfidence.FormattingEnabled = true;
            this.cmbConfidence.Items.AddRange(new object[] {
            "95%",
            "90%",
            "85%",
            "80%",
            "75%",
            "70%",
            "65%"});
            this.cmbConfidence.Location = new System.Drawing.Point(126, 245);
            this.cmbConfidence.Name = "cmbConfidence";
            this.cmbConfidence.Size = new System.Drawing.Size(121, 26);
            this.cmbConfidence.TabIndex = 30;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(28, 249);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(87, 18);
            this.label5.TabIndex = 29;
            this.label5.Text = "Confidence:";
            // 
            // ck_UseFuzzyMatch
            // 
            this.ck_UseFuzzyMatch.AutoSize = true;
            this.ck_UseFuzzyMatch.Location = new System.Drawing.Point(29, 218);
            this.ck_UseFuzzyMatch.Name = "ck_UseFuzzyMatch";
            this.ck_UseFuzzyMatch.Size = new System.Drawing.Size(165, 22);
            this.ck_UseFuzzyMatch.TabIndex = 28;
            this.ck_UseFuzzyMatch.Text = "Use Fuzzy Matching";
            this.ck_UseFuzzyMatch.UseVisualStyleBackColor = true;
            this.ck_UseFuzzyMatch.CheckedChanged += new System.EventHandler(this.ck_UseFuzzyMatch_CheckedChanged);
            // 
            // cmd_save
            // 
            this.cmd_save.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmd_save.Enabled = false;
            this.cmd_save.Image = ((System.Drawing.Image)(resources.GetObject("cmd_save.Image")));
            this.cmd_save.Location = new System.Drawing.Point(366, 387);
            this.cmd_save.Margin = new System.Windows.Forms.Padding(4);
            this.cmd_save.Name = "cmd_save";
            this.cmd_save.Size = new System.Drawing.Size(32, 32);
            this.cmd_save.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmd_save.TabIndex = 27;
            this.cmd_save.TabStop = false;
            this.cmd_save.Click += new System.EventHandler(this.cmd_save_Click);
            // 
            // txt_Save
            // 
            this.txt_Save.Enabled = false;
            this.txt_Save.Location = new System.Drawing.Point(32, 391);
            this.txt_Save.Margin = new System.Windows.Forms.Padding(4);
            this.txt_Save.Name = "txt_Save";
            this.txt_Save.Size = new System.Drawing.Size(326, 24);
            this.txt_Save.TabIndex = 26;
            // 
            // ck_save
            // 
            this.ck_save.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ck_save.Location = new System.Drawing.Point(32, 360);
            this.ck_save.Margin = new System.Windows.Forms.Padding(4);
            this.ck_save.Name = "ck_save";
            this.ck_save.Size = new System.Drawing.Size(270, 30);
            this.ck_save.TabIndex = 25;
            this.ck_save.Text = "Save Dedup Items to:";
            this.ck_save.CheckedChanged += new System.EventHandler(this.ck_save_CheckedChanged);
            this.ck_save.Click += new System.EventHandler(this.cmd_save_Click);
            // 
            // ck_unique
            // 
            this.ck_unique.AutoSize = true;
            this.ck_unique.Location = new System.Drawing.Point(48, 334);
            this.ck_unique.Margin = new System.Windows.Forms.Padding(4);
            this.ck_unique.Name = "ck_unique";
            this.ck_unique.Size = new System.Drawing.Size(163, 22);
            this.ck_unique.TabIndex = 24;
            this.ck_unique.Text = "Output Unique Items";
            this.ck_unique.CheckedChanged += new System.EventHandler(this.ck_unique_CheckedChanged);
            // 
            // ck_remove
            // 
            this.ck_remove.AutoSize = true;
            this.ck_remove.Checked = true;
            this.ck_remove.Location = new System.Drawing.Point(48, 310);
            this.ck_remove.Margin = new System.Windows.Forms.Padding(4);
            this.ck_remove.Name = "ck_remove";
            this.ck_remove.Size = new System.Drawing.Size(190, 22);
            this.ck_remove.TabIndex = 23;
            this.ck_remove.TabStop = true;
            this.ck_remove.Text = "Remove Duplicate Items";
            this.ck_remove.CheckedChanged += new System.EventHandler(this.ck_remove_CheckedChanged);
            // 
            // lbOptions
            // 
            this.lbOptions.AutoSize = true;
            this.lbOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbOptions.Location = new System.Drawing.Point(28, 289);
            this.lbOptions.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbOptions.Name = "lbOptions";
            this.lbOptions.Size = new System.Drawing.Size(72, 18);
            this.lbOptions.TabIndex = 22;
            this.lbOptions.Text = "Options:";
            // 
            // txt_dedup
            // 
            this.txt_dedup.Location = new System.Drawing.Point(279, 147);
            this.txt_dedup.Margin = new System.Windows.Forms.Padding(4);
            this.txt_dedup.Name = "txt_dedup";
            this.txt_dedup.Size = new System.Drawing.Size(69, 24);
            this.txt_dedup.TabIndex = 21;
            this.txt_dedup.Text = "first";
            // 
            // lst_dedup
            // 
            this.lst_dedup.ItemHeight = 18;
            this.lst_dedup.Items.AddRange(new object[] {
            "First Record",
            "Last Record",
            "Latest Transaction Date"});
            this.lst_dedup.Location = new System.Drawing.Point(29, 147);
            this.lst_dedup.Margin = new System.Windows.Forms.Padding(4);
            this.lst_dedup.Name = "lst_dedup";
            this.lst_dedup.Size = new System.Drawing.Size(215, 58);
            this.lst_dedup.TabIndex = 20;
            this.lst_dedup.Click += new System.EventHandler(this.lst_dedup_Click);
            this.lst_dedup.SelectedIndexChanged += new System.EventHandler(this.lst_dedup_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(25, 121);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 18);
            this.label1.TabIndex = 19;
            this.label1.Text = "Dedup Keeping:";
            // 
            // txtField
            // 
            this.txtField.Location = new System.Drawing.Point(282, 42);
            this.txtField.Margin = new System.Windows.Forms.Padding(4);
            this.txtField.Name = "txtField";
            this.txtField.Size = new System.Drawing.Size(69, 24);
            this.txtField.TabIndex = 18;
            // 
            // lst_control
            // 
            this.lst_control.ItemHeight = 18;
            this.lst_control.Items.AddRange(new object[] {
            "None",
            "OCLC Number",
            "ISBN",
            "ISSN",
            "Main Title",
            "Field/Subfield"});
            this.lst_control.Location = new System.Drawing.Point(29, 42);
            this.lst_control.Margin = new System.Windows.Forms.Padding(4);
            this.lst_control.Name = "lst_control";
            this.lst_control.Size = new System.Drawing.Size(218, 58);
            this.lst_control.TabIndex = 17;
            this.lst_control.Click += new System.EventHandler(this.lst_control_Click);
            // 
            // lb_Control
            // 
            this.lb_Control.AutoSize = true;
            this.lb_Control.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_Control.Location = new System.Drawing.Point(28, 17);
            this.lb_Control.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Control.Name = "lb_Control";
            this.lb_Control.Size = new System.Drawing.Size(110, 18);
            this.lb_Control.TabIndex = 16;
            this.lb_Control.Text = "Control Field:";
            // 
            // cmdClose
            // 
            this.cmdClose.BackColor = System.Drawing.SystemColors.Control;
            this.cmdClose.Location = new System.Drawing.Point(232, 440);
            this.cmdClose.Margin = new System.Windows.Forms.Padding(4);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(110, 40);
            this.cmdClose.TabIndex = 15;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = false;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.SystemColors.Control;
            this.cmdOK.Location = new System.Drawing.Point(72, 440);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(4);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(110, 40);
            this.cmdOK.TabIndex = 14;
            this.cmdOK.Text = "&Process";
            this.cmdOK.UseVisualStyleBackColor = false;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // PStart
            // 
            this.PStart.BackColor = System.Drawing.Color.White;
            this.PStart.Controls.Add(this.btnCancel);
            this.PStart.Controls.Add(this.btnNext);
            this.PStart.Controls.Add(this.label4);
            this.PStart.Controls.Add(this.pic_file_save);
            this.PStart.Controls.Add(this.txt_dup_save);
            this.PStart.Controls.Add(this.pic_files);
            this.PStart.Controls.Add(this.cmb_files);
            this.PStart.Controls.Add(this.label3);
            this.PStart.Controls.Add(this.label2);
            this.PStart.Location = new System.Drawing.Point(1, 0);
            this.PStart.Margin = new System.Windows.Forms.Padding(4);
            this.PStart.Name = "PStart";
            this.PStart.Size = new System.Drawing.Size(495, 498);
            this.PStart.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(365, 448);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(115, 32);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(231, 448);
            this.btnNext.Margin = new System.Windows.Forms.Padding(4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(115, 32);
            this.btnNext.TabIndex = 7;
            this.btnNext.Text = "&Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 179);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 18);
            this.label4.TabIndex = 6;
            this.label4.Text = "Save File:";
            // 
            // pic_file_save
            // 
            this.pic_file_save.Image = global::MarcEdit.Properties.Resources.save;
            this.pic_file_save.Location = new System.Drawing.Point(328, 206);
            this.pic_file_save.Margin = new System.Windows.Forms.Padding(4);
            this.pic_file_save.Name = "pic_file_save";
            this.pic_file_save.Size = new System.Drawing.Size(26, 26);
            this.pic_file_save.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_file_save.TabIndex = 5;
            this.pic_file_save.TabStop = false;
            this.pic_file_save.Click += new System.EventHandler(this.pic_file_save_Click);
            // 
            // txt_dup_save
            // 
            this.txt_dup_save.Location = new System.Drawing.Point(20, 206);
            this.txt_dup_save.Margin = new System.Windows.Forms.Padding(4);
            this.txt_dup_save.Name = "txt_dup_save";
            this.txt_dup_save.Size = new System.Drawing.Size(293, 24);
            this.txt_dup_save.TabIndex = 4;
            // 
            // pic_files
            // 
            this.pic_files.Image = global::MarcEdit.Properties.Resources.open;
            this.pic_files.Location = new System.Drawing.Point(328, 116);
            this.pic_files.Margin = new System.Windows.Forms.Padding(4);
            this.pic_files.Name = "pic_files";
            this.pic_files.Size = new System.Drawing.Size(26, 26);
            this.pic_files.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_files.TabIndex = 3;
            this.pic_files.TabStop = false;
            this.pic_files.Click += new System.EventHandler(this.pic_files_Click);
            // 
            // cmb_files
            // 
            this.cmb_files.FormattingEnabled = true;
            this.cmb_files.Location = new System.Drawing.Point(19, 115);
            this.cmb_files.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_files.Name = "cmb_files";
            this.cmb_files.Size = new System.Drawing.Size(296, 26);
            this.cmb_files.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 85);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(286, 18);
            this.label3.TabIndex = 1;
            this.label3.Text = "Find Duplications from the Following Files:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 11);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(327, 29);
            this.label2.TabIndex = 0;
            this.label2.Text = "Record Deduplication Tool";
            // 
            // frmDedup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(496, 499);
            this.Controls.Add(this.PDup);
            this.Controls.Add(this.PStart);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmDedup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Record Deduplication";
            this.Load += new System.EventHandler(this.frmDedup_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDedup_KeyDown);
            this.PDup.ResumeLayout(false);
            this.PDup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_save)).EndInit();
            this.PStart.ResumeLayout(false);
            this.PStart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_file_save)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_files)).EndInit();
            this.ResumeLayout(false);

        }
		#region events
        // private function
        private void lst_control_Click(object sender, System.EventArgs e)
        {
            // Fills txtField with the match spec for the chosen preset. "Field/Subfield" (index 5)
            // falls to default and clears the box, so the user types a spec by hand.
            switch (lst_control.SelectedIndex)
            {
                case 0:         // None
                    txtField.Text = "";
                    break;
                case 1:         // OCLC
                    txtField.Text = "001|019$a";
                    break;
                case 2:         // ISBN
                    txtField.Text = "020";
                    break;
                case 3:         // ISSN
                    txtField.Text = "022";
                    break;
                case 4:         // Main Title
                    txtField.Text = "245";
                    break;
                default:
                    txtField.Text = "";
                    break;
            }
        }

        /// <summary>
        /// Preset rules for which duplicate survives; cmdOK_Click later prefixes anything other
        /// than first or last with "=", so "005" becomes "=005".
        /// </summary>
        private void lst_dedup_Click(object sender, System.EventArgs e)
        {
            switch (lst_dedup.SelectedIndex)
            {
                case 0:         // First Record
                    txt_dedup.Text = "first";
                    break;
                case 1:         // Last Record
                    txt_dedup.Text = "last";
                    break;
                case 2:         // Latest Transaction Date
                    txt_dedup.Text = "005";
                    break;
                default:
                    txt_dedup.Text = "";
                    break;
            }
        }

        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Appends the whole source to the destination, which is opened in append mode, so repeated
        /// calls build up temp_file1. Both sides use code page 1252, and WriteLine adds a line
        /// break after each source.
        /// </summary>
        private void CopyStream(string sdestination, string ssource)
        {
            System.IO.StreamReader objStreamReader = new StreamReader(ssource, System.Text.Encoding.GetEncoding(1252));
            System.IO.StreamWriter objStreamWriter = new StreamWriter(sdestination, true, System.Text.Encoding.GetEncoding(1252));
            objStreamWriter.WriteLine(objStreamReader.ReadToEnd());
            objStreamWriter.Close();
            objStreamReader.Close();
        }

        /// <summary>
        /// Case-insensitive ".mrc" test over every listed file; an empty list returns true.
        /// </summary>
        private bool AllFilesAreMarc()
        {
            for (int i = 0; i < cmb_files.Items.Count; i++)
            {
                if (cmb_files.Items[i].ToString().ToLower().EndsWith(".mrc") == false)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Validates the match field, builds one working file from the sources or the editor, maps
        /// the options and runs DedupRecords. It then writes or displays the result and closes the
        /// status window.
        /// </summary>
        private void cmdOK_Click(object sender, System.EventArgs e)
        {

            //  validate controls
            if (txtField.Text.Length == 0)
            {
                // Validate as a required control
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "frmDedup", "message/undefined", "Control field cannot be left undefined."));
                return;
            }

            // temp_file1 is the working file every later step reads; it may be replaced by the
            // reversed copy below.
            string temp_file1 = cglobal.mglobal.GenerateTempFile("");
            string temp_file2 = cglobal.mglobal.GenerateTempFile("");
            string sfield = "";
            string sDedupValue = txt_dedup.Text;
            System.Collections.ArrayList alSubfields = new System.Collections.ArrayList();
            System.Collections.ArrayList alcompare = new System.Collections.ArrayList();
            int itotal;
            meedit60.meedit60 objE;

            //************
            //Verifiy data in fields
            //************
            if (txtField.Text.Length == 0)
            {
                sfield = "";
            }
            else
            {
                sfield = txtField.Text;
            }

            if (txt_dedup.Text.Length == 0)
            {
                sDedupValue = "";
            }
            else
            {
                sDedupValue = txt_dedup.Text;
                // Any rule other than first or last is passed as a comparison, e.g. "005" becomes
                // "=005"; an empty box stays empty.
                if (sDedupValue.ToLower() != "first" && sDedupValue.ToLower() != "last")
                {
                    sDedupValue = "=" + txt_dedup.Text;
                }
            }
            // Taken whenever source files are listed; otherwise the editor's current content is
            // saved into temp_file1.
            if (txt_dup_save.Text.Length > -1 && cmb_files.Items.Count > 0)
            {
                // If more than one file is selected, combine the files into one.
                if (AllFilesAreMarc() == true)
                {
                    //Use the MARC Engine
                    int rnum = 0;
                    string temp_file23;
                    mengine60.mengine60 objMarcEngine;


                    objMarcEngine = cglobal.mglobal.CreateMARCEngine();
                    // Several MARC files are joined first, from a pipe-separated list such as
                    // "a.mrc|b.mrc" once TrimEnd drops the trailing pipe. A single file is read in
                    // place without a copy.
                    if (cmb_files.Items.Count > 1)
                    {
                        temp_file23 = cglobal.mglobal.GenerateTempFile("");
                        string fileList = "";


                        for (int i = 0; i < cmb_files.Items.Count; i++)
                        {
                            fileList = fileList + cmb_files.Items[i].ToString() + "|";
                        }

                        fileList = fileList.TrimEnd("|".ToCharArray());
                        objMarcEngine.Join_MARCFile(ref fileList, ref temp_file23);

                    }
                    else
                    {
                        temp_file23 = cmb_files.Items[0].ToString();
                    }
                    // Reads the joined or single MARC file and writes its output into temp_file1.
                    objMarcEngine.ReadMarc(ref temp_file23, ref temp_file1, out rnum);
                }
                else
                {
                    // Sources are appended one after another into temp_file1 in list
                    // order. .mrc sources are converted to mnemonic first.
                    for (int i = 0; i < cmb_files.Items.Count; i++)
                    {
                        string sItem = cmb_files.Items[i].ToString();
                        if (sItem.ToLower().EndsWith(".mrc") == true)
                        {
                            int rnum = 0;
                            string temp_mrk = cglobal.mglobal.GenerateTempFile("");
                            mengine60.mengine60 objMarcEngine = cglobal.mglobal.CreateMARCEngine();
                            objMarcEngine.ReadMarc(ref sItem, ref temp_mrk, out rnum);
                            CopyStream(temp_file1, temp_mrk);
                            try
                            {
                                File.Delete(temp_mrk);
                            }
                            catch{}
                        }
                        else
                        {
                            CopyStream(temp_file1, sItem);
                        }
                    }
                }
            }
            else
            {
                // Save the open window to be worked with
                pCaller.SaveFile(temp_file1, false, false);
            }

            itotal = 0;

            // Display a status window
            pobjStatus = new frmStatus();
            precord_count = 0;
            pobjStatus.ShowInTaskbar = true;
            pobjStatus.lbCaption.Text = "Beginning prep and processing...Please wait.";
            pobjStatus.Show();
            System.Windows.Forms.Application.DoEvents();

            // Get an instance of the MEdit Object and call the DedupRecords Method
            objE = cglobal.mglobal.CreateMEditObject(null);
            // Each processed record raises UpdateStatus, which advances the caption.
            objE.UpdateStatus += new meedit60.ProcessedRecord(ObjE_UpdateStatus);

            string response = "";
            meedit60.meedit60.DedupOptions objOption = meedit60.meedit60.DedupOptions.Duplicate;

            // The radio buttons choose between the Duplicate and Unique modes.
            if (ck_remove.Checked == true)
            {
                objOption = meedit60.meedit60.DedupOptions.Duplicate;
            }
            else
            {
                objOption = meedit60.meedit60.DedupOptions.Unique;
            }
            bool dedup_toggle = false;
            // Keeping the last copy is done by reversing the record order, so keeping the first
            // match in reversed order keeps the original last one. dedup_toggle records that the
            // result must be reversed back. Both first and last end up as an empty rule for
            // DedupRecords.
            if (sDedupValue.ToLower() == "last")
            {
                //Reverse the file...
                string strTemp = temp_file1;
                temp_file1 = objE.ReverseOrder(ref strTemp, true);
                dedup_toggle = true;
                sDedupValue = "";
                try
                {
                    File.Delete(strTemp);
                }
                catch{}
                
            }
            else if (sDedupValue.ToLower() == "first")
            {
                sDedupValue = "";
            }



            int confidence = 0;
            // Maps the dropdown position to a percentage, e.g. index 2 gives 85; no selection (-1)
            // gives 0.
            switch (cmbConfidence.SelectedIndex)
            {
                case 0:
                    confidence = 95;
                    break;
                case 1:
                    confidence = 90;
                    break;
                case 2:
                    confidence = 85;
                    break;
                case 3:
                    confidence = 80;
                    break;
                case 4:
                    confidence = 75;
                    break;
                case 5:
                    confidence = 70;
                    break;
                case 6:
                    confidence = 65;
                    break;
                default:
                    confidence = 0;
                    break;
            }

            // txt_Save is the optional path for the removed items. The returned string is a file
            // path, later copied or reversed, and itotal comes back through ref.
            response = objE.DedupRecords(temp_file1, txt_Save.Text, sfield, sDedupValue, objOption, ref itotal, ck_UseFuzzyMatch.Checked, confidence);
            
            // The reversal is undone only when itotal is above zero; the reversed intermediate
            // file is then deleted.
            if (itotal > 0)
            {
                if (dedup_toggle == true)
                {
                    string temp = response;
                    response = objE.ReverseOrder(ref temp, true);
                    try
                    {
                        File.Delete(temp);
                    }
                    catch{}
                }
            }

            // When working from files, write the response to the save file
            if (cmb_files.Items.Count > 0)
            {
                // A .mrc target gets the result through ReadMnemonic; any other name receives a
                // plain copy. Unlike AllFilesAreMarc, this test is case-sensitive.
                if (txt_dup_save.Text.EndsWith(".mrc") == true)
                {
                    //Use the MARC Engine
                    mengine60.mengine60 objMarcEngine;
                    objMarcEngine = cglobal.mglobal.CreateMARCEngine();
                    int rnum = 0;
                    string temp_output = txt_dup_save.Text;
                    objMarcEngine.ReadMnemonic(ref response, ref temp_output, out rnum);
                }
                else
                {
                    // Overwrites an existing file of the same name.
                    System.IO.File.Copy(response, txt_dup_save.Text, true);
                }
                System.Windows.Forms.MessageBox.Show("Files have been processed.", "Duplication File Processing", System.Windows.Forms.MessageBoxButtons.OK);
            }
            else
            {
                //Perform the Dedup
                //  The true in the switch dictates normal mode - that is the edited file is updated and the output 
                //  file is displayed on the screen
                cglobal.mglobal.UpdateEditor(pCaller, temp_file1, response, 1, true, false);

                //Display a popup message indicating the number of records processed
                System.Windows.Forms.MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/general", "items_processed", "{record_number} items were processed.").Replace("{record_number}", itotal.ToString()));
            }
            // Reached only after the user dismisses the message box.
            pobjStatus.Close();
        }

        /// <summary>
        /// Pre-increment makes the first event read "Record 1". If updating the caption throws, the
        /// status window is closed instead.
        /// </summary>
        private void ObjE_UpdateStatus(object sender, System.EventArgs e)
        {
            // Send a message that a new record is being processed
            try
            {
                pobjStatus.lbCaption.Text = "Record " + (++precord_count).ToString() + " is being processed.";
                System.Windows.Forms.Application.DoEvents();
            }
            catch
            {
                if (pobjStatus!=null)
                    pobjStatus.Close();
            }
        }

        /// <summary>
        /// Setting SelectedIndex raises SelectedIndexChanged, not Click, so txtField stays empty
        /// and txt_dedup keeps its designer value "first" until the user clicks a list.
        /// </summary>
        private void frmDedup_Load(object sender, System.EventArgs e)
        {
            cglobal.mglobal.SaveRecentPrograms(new string[] { this.Name, this.Text });

            cglobal.mglobal.SizeLabels(this, false);
            lst_dedup.SelectedIndex = 0;
            lst_control.SelectedIndex = 0;

        }

        private void frmDedup_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is on, so Escape reaches the form even when a child control has focus.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.Close();
            }
        }

        private void ck_save_CheckedChanged(object sender, System.EventArgs e)
        {

            // Only a checked box enables the path for removed items; an unchecked box leaves any
            // earlier text in place.
            if (ck_save.Checked == true)
            {
                txt_Save.Enabled = true;
                cmd_save.Enabled = true;
            }
            else
            {
                txt_Save.Enabled = false;
                cmd_save.Enabled = false;
            }
        }

        private void cmd_save_Click(object sender, System.EventArgs e)
        {
            string sPath = "";
            string strFile = "";
            // Starts the dialog in the stored "save" folder, defaulting to the user data path.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref sPath);
            strFile = cglobal.mglobal.SaveFile(sPath, "MARC Text File (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Files (*.mrc)|*.mrc|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|MARC21XML (*.mrcx)|*.mrcx|All Files (*.*)|*.*", "*.mrk", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));
            
            // An empty result, such as from a cancelled dialog, keeps the previous path.
            if (strFile.Length > 0)
            {
                txt_Save.Text = strFile;
            }
        }
        #endregion

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // Both an output path and at least one source file are needed before the options panel
            // is shown.
            if (txt_dup_save.Text.Length > 0 && cmb_files.Items.Count > 0)
            {
                PDup.BringToFront();
            }
            else
            {
                cglobal.mglobal.RaiseMessage("Source and destination files cannot be left blank.");
            }
        }

        private void pic_files_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog objDialog = new System.Windows.Forms.OpenFileDialog();
            objDialog.DefaultExt = ".mrc";
            objDialog.Filter = "MARC Files (*.mrc)|*.mrc|Mnemonic Files (*.mrk)|*.mrk|All Files (*.*)|*.*";
            objDialog.FilterIndex = 0;
            objDialog.ShowDialog();
            // Each chosen file is appended, with no duplicate check; a cancelled dialog leaves
            // FileName empty and adds nothing.
            if (objDialog.FileName.Length > 0)
            {
                cmb_files.Text = objDialog.FileName;
                cmb_files.Items.Add(objDialog.FileName);
            }
        }

        private void pic_file_save_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog objDialog = new System.Windows.Forms.SaveFileDialog();
            objDialog.DefaultExt = ".mrc";
            objDialog.Filter = "MARC Files (*.mrc)|*.mrc|Mnemonic Files (*.mrk)|*.mrk|All Files (*.*)|*.*";
            objDialog.FilterIndex = 0;
            objDialog.OverwritePrompt = true;
            objDialog.ShowDialog();
            // OverwritePrompt asks before an existing file is reused, and a cancelled dialog
            // leaves txt_dup_save unchanged.
            if (objDialog.FileName.Length > 0)
            {
                txt_dup_save.Text = objDialog.FileName;
            }
        }

        private void ck_remove_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        private void ck_unique_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void PDup_Paint(object sender, PaintEventArgs e)
        {

        }

        private void lst_dedup_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void ck_UseFuzzyMatch_CheckedChanged(object sender, EventArgs e)
        {
            // The confidence dropdown and its label are shown only while fuzzy matching is on.
            if (this.ck_UseFuzzyMatch.Checked == true)
            {
                this.cmbConfidence.Visible = true;
                this.label5.Visible = true;
            }
            else
            {
                this.cmbConfidence.Visible = false;
                this.label5.Visible = false;
            }

        }
    }
}
