/*
 * A two-step dialog that removes or separates duplicate MARC records. The PStart panel collects
 * the source files and a destination. Next brings PDup forward, where the user picks the match
 * field, which copy to keep, and the fuzzy-match settings. Process gathers the records into a temp
 * file, passes it to meedit60's DedupRecords, and then either writes the result to the destination
 * or loads it into the calling editor. While the engine runs, a frmStatus window shows progress
 * through the UpdateStatus event and the precord_count counter.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using cs_library;
using System.IO;
using System.Text;

using marc_reporter;

namespace MarcEdit
{
    public class frmDedup : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components;

        /// <summary>
        /// The editor that opened the dialog. cmdOK_Click reads records from it and sends results
        /// back to it only when cmb_files is empty.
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
        public int intAction;
        /// <summary>
        /// Reset to zero at the start of each Process run and raised by one for every UpdateStatus
        /// event.
        /// </summary>
        private int precord_count;
        private System.Windows.Forms.ComboBox cmbConfidence;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// A new status window is created for each Process run and closed at the end of
        /// cmdOK_Click.
        /// </summary>
        private frmStatus pobjStatus;

        public frmDedup(meEditor frm)
        {
            this.pCaller = frm;
            this.InitializeComponent();
        }

        /// <summary>
        /// This leaves pCaller null, so the editor paths in cmdOK_Click, which run when no source
        /// files are listed, need the other constructor.
        /// </summary>
        public frmDedup()
        {
            this.pCaller = null;
            this.InitializeComponent();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both panels are placed at almost the same spot, so only the front one can be used.
        /// cmbConfidence and label5 start visible even though fuzzy matching starts unchecked.
        /// ck_save is wired to both its CheckedChanged handler and cmd_save_Click, so clicking the
        /// box also opens the save dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDedup));
            this.PDup = new System.Windows.Forms.Panel();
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
            this.label5 = new System.Windows.Forms.Label();
            this.cmbConfidence = new System.Windows.Forms.ComboBox();
            this.PDup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_save)).BeginInit();
            this.PStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_file_save)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_files)).BeginInit();
            this.SuspendLayout();
            // 
            // PDup
            // 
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
            // ck_UseFuzzyMatch
            // 
            this.ck_UseFuzzyMatch.AutoSize = true;
            this.ck_UseFuzzyMatch.Location = new System.Drawing.Point(29, 218);
            this.ck_UseFuzzyMatch.Name = "ck_UseFuzzyMatch";
            this.ck_UseFuzzyMatch.Size = new System.Drawing.Size(167, 24);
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
            this.txt_Save.Size = new System.Drawing.Size(326, 28);
            this.txt_Save.TabIndex = 26;
            // 
            // ck_save
            // 
            this.ck_save.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ck_save.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.ck_unique.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ck_unique.Location = new System.Drawing.Point(48, 334);
            this.ck_unique.Margin = new System.Windows.Forms.Padding(4);
            this.ck_unique.Name = "ck_unique";
            this.ck_unique.Size = new System.Drawing.Size(250, 20);
            this.ck_unique.TabIndex = 24;
            this.ck_unique.Text = "Output Unique Items";
            this.ck_unique.CheckedChanged += new System.EventHandler(this.ck_unique_CheckedChanged);
            // 
            // ck_remove
            // 
            this.ck_remove.Checked = true;
            this.ck_remove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ck_remove.Location = new System.Drawing.Point(48, 314);
            this.ck_remove.Margin = new System.Windows.Forms.Padding(4);
            this.ck_remove.Name = "ck_remove";
            this.ck_remove.Size = new System.Drawing.Size(250, 20);
            this.ck_remove.TabIndex = 23;
            this.ck_remove.TabStop = true;
            this.ck_remove.Text = "Remove Duplicate Items";
            this.ck_remove.CheckedChanged += new System.EventHandler(this.ck_remove_CheckedChanged);
            // 
            // lbOptions
            // 
            this.lbOptions.AutoSize = true;
            this.lbOptions.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbOptions.Location = new System.Drawing.Point(28, 294);
            this.lbOptions.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbOptions.Name = "lbOptions";
            this.lbOptions.Size = new System.Drawing.Size(72, 20);
            this.lbOptions.TabIndex = 22;
            this.lbOptions.Text = "Options:";
            // 
            // txt_dedup
            // 
            this.txt_dedup.Location = new System.Drawing.Point(279, 147);
            this.txt_dedup.Margin = new System.Windows.Forms.Padding(4);
            this.txt_dedup.Name = "txt_dedup";
            this.txt_dedup.Size = new System.Drawing.Size(69, 28);
            this.txt_dedup.TabIndex = 21;
            this.txt_dedup.Text = "first";
            // 
            // lst_dedup
            // 
            this.lst_dedup.ItemHeight = 20;
            this.lst_dedup.Items.AddRange(new object[] {
            "First Record",
            "Last Record",
            "Latest Transaction Date"});
            this.lst_dedup.Location = new System.Drawing.Point(29, 147);
            this.lst_dedup.Margin = new System.Windows.Forms.Padding(4);
            this.lst_dedup.Name = "lst_dedup";
            this.lst_dedup.Size = new System.Drawing.Size(215, 64);
            this.lst_dedup.TabIndex = 20;
            this.lst_dedup.Click += new System.EventHandler(this.lst_dedup_Click);
            this.lst_dedup.SelectedIndexChanged += new System.EventHandler(this.lst_dedup_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(25, 121);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 20);
            this.label1.TabIndex = 19;
            this.label1.Text = "Dedup Keeping:";
            // 
            // txtField
            // 
            this.txtField.Location = new System.Drawing.Point(282, 42);
            this.txtField.Margin = new System.Windows.Forms.Padding(4);
            this.txtField.Name = "txtField";
            this.txtField.Size = new System.Drawing.Size(69, 28);
            this.txtField.TabIndex = 18;
            // 
            // lst_control
            // 
            this.lst_control.ItemHeight = 20;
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
            this.lst_control.Size = new System.Drawing.Size(218, 64);
            this.lst_control.TabIndex = 17;
            this.lst_control.Click += new System.EventHandler(this.lst_control_Click);
            // 
            // lb_Control
            // 
            this.lb_Control.AutoSize = true;
            this.lb_Control.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_Control.Location = new System.Drawing.Point(28, 17);
            this.lb_Control.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Control.Name = "lb_Control";
            this.lb_Control.Size = new System.Drawing.Size(109, 20);
            this.lb_Control.TabIndex = 16;
            this.lb_Control.Text = "Control Field:";
            // 
            // cmdClose
            // 
            this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdClose.Location = new System.Drawing.Point(232, 440);
            this.cmdClose.Margin = new System.Windows.Forms.Padding(4);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(110, 40);
            this.cmdClose.TabIndex = 15;
            this.cmdClose.Text = "&Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdOK.Location = new System.Drawing.Point(72, 440);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(4);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(110, 40);
            this.cmdOK.TabIndex = 14;
            this.cmdOK.Text = "&Process";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // PStart
            // 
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
            this.label4.Size = new System.Drawing.Size(74, 20);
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
            this.txt_dup_save.Size = new System.Drawing.Size(293, 28);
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
            this.cmb_files.Size = new System.Drawing.Size(296, 28);
            this.cmb_files.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 85);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(283, 20);
            this.label3.TabIndex = 1;
            this.label3.Text = "Find Duplications from the Following Files:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 11);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(318, 33);
            this.label2.TabIndex = 0;
            this.label2.Text = "Record Deduplication Tool";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(28, 249);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(87, 20);
            this.label5.TabIndex = 29;
            this.label5.Text = "Confidence:";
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
            this.cmbConfidence.Size = new System.Drawing.Size(121, 28);
            this.cmbConfidence.TabIndex = 30;
            // 
            // frmDedup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(496, 499);
            this.Controls.Add(this.PDup);
            this.Controls.Add(this.PStart);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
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

        /// <summary>
        /// Copies a preset field spec into txtField, which cmdOK_Click passes unchanged as the
        /// control field. For example, OCLC Number gives "001|019$a". "None" and "Field/Subfield"
        /// clear the box so the user can type their own spec.
        /// </summary>
        private void lst_control_Click(object sender, System.EventArgs e)
        {

            switch (lst_control.SelectedIndex)
            {
                case 0:
                    this.txtField.Text = "";
                    break;
                case 1:
                    this.txtField.Text = "001|019$a";
                    break;
                case 2:
                    this.txtField.Text = "020";
                    break;
                case 3:
                    this.txtField.Text = "022";
                    break;
                case 4:
                    this.txtField.Text = "245";
                    break;
                default:
                    this.txtField.Text = "";
                    break;
            }
        }

        /// <summary>
        /// "first" and "last" are keywords that cmdOK_Click handles. Any other value, such as the
        /// "005" set here, becomes a match term with "=" in front.
        /// </summary>
        private void lst_dedup_Click(object sender, System.EventArgs e)
        {
            switch (lst_dedup.SelectedIndex)
            {
                case 0:
                    this.txt_dedup.Text = "first";
                    break;
                case 1:
                    this.txt_dedup.Text = "last";
                    break;
                case 2:
                    this.txt_dedup.Text = "005";
                    break;
                default:
                    this.txt_dedup.Text = "";
                    break;
            }	
        }

        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            this.Close();	
        }

        /// <summary>
        /// Appends the whole source file to the destination using code page 1252, plus a trailing
        /// newline from WriteLine. Repeated calls join the files in the order they are listed.
        /// </summary>
        private void CopyStream(string sdestination, string ssource)
        {
            StreamReader oReadStream = new StreamReader(ssource, Encoding.GetEncoding(1252));
            StreamWriter oWriteStream = new StreamWriter(sdestination, true, Encoding.GetEncoding(1252));

            oWriteStream.WriteLine(oReadStream.ReadToEnd());
            oWriteStream.Close();
            oReadStream.Close();	
        }

        /// <summary>
        /// Builds the combined input file, picks the keep strategy and confidence, runs
        /// DedupRecords, and then delivers the result. With "last", the records are reversed before
        /// and after dedup.
        /// </summary>
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // The engine needs a control field, so the run stops before any temp file or status
            // window is created.
            if (this.txtField.Text.Length == 0)
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc,
                    "frmDedup", "message/undefined", "Control field cannot be left undefined."));

                return;
            }

            string sTempFile = cglobal.mglobal.GenerateTempFile();
            string sNewTemp = cglobal.mglobal.GenerateTempFile();
            
            string sControlField = "";
            string sDedupTerm = txt_dedup.Text;

            ArrayList arrDedupFiles = new ArrayList();
            ArrayList arrDupeFiles = new ArrayList();

            if (txtField.Text.Length != 0)
            {
                sControlField = txtField.Text;
            }
            if (txt_dedup.Text.Length != 0)
            {
                // For example, "005" becomes "=005". Empty text stays empty.
                if (txt_dedup.Text.ToLower() != "first" && txt_dedup.Text.ToLower() != "last")
                {
                    sDedupTerm = "=" + txt_dedup.Text;
                }
            }
            // The input source depends on whether cmb_files has any entries. The length test on
            // txt_dup_save never rules anything out.
            if (this.txt_dup_save.Text.Length > -1 && this.cmb_files.Items.Count > 0)
            {
                //Copy file to be parsed over.
                if (cmb_files.Items[0].ToString().EndsWith(".mrc"))
                {
                    // Only the extension of the first listed file is checked. If it is .mrc, all
                    // the files are joined into sRecords, and ReadMarc then writes them into
                    // sTempFile.
                    int RecordCount = 0;
                    string sRecords = cglobal.mglobal.GenerateTempFile();
                    mengine60.mengine60 objEngine = cglobal.mglobal.CreateMARCEngine();

                    string s = "";
                    //Join
                    for (int i = 0; i < this.cmb_files.Items.Count; i++)
                    {
                        // For files a.mrc and b.mrc, s becomes "a.mrc|b.mrc|", and the trim leaves
                        // "a.mrc|b.mrc".
                        s += cmb_files.Items[i].ToString() + "|";
                    }
                    s = s.TrimEnd("|".ToCharArray());    
                
                    objEngine.Join_MARCFile(ref s, ref sRecords);
                    objEngine.ReadMarc(ref sRecords, ref sTempFile, out RecordCount);

                }
                else
                {
                    // Files that are not .mrc are joined as plain text with CopyStream.
                    for (int i = 0; i < this.cmb_files.Items.Count; i++)
                    {
                        CopyStream(sTempFile, cmb_files.Items[i].ToString());
                    }
                }
            }
            else
            {
                // With no files listed, the editor's current contents become the input.
                this.pCaller.SaveFile(sTempFile, false, false);
            }
            
            int iRecordCount = 0;
            // The status window is shown before the long work starts. DoEvents lets it paint.
            pobjStatus = new frmStatus();
            precord_count = 0;
            pobjStatus.ShowInTaskbar = true;
            pobjStatus.lbCaption.Text = "Beginning prep and processing...Please wait.";
            pobjStatus.Show();
            Application.DoEvents();

           
            meedit60.meedit60 objE = new meedit60.meedit60();
            // The engine raises this event once per record, which drives the status caption.
            objE.UpdateStatus += new meedit60.ProcessedRecord(this.ObjE_UpdateStatus);

            string strModFile = "";
            // ck_remove checked gives remove. Otherwise unique is used, since the two options are
            // radio buttons.
            meedit60.meedit60.DedupOptions options = meedit60.meedit60.DedupOptions.remove;
            if (this.ck_remove.Checked)
            {
                options = meedit60.meedit60.DedupOptions.remove;
            }
            else
            {
                options = meedit60.meedit60.DedupOptions.unique;
            }

            bool bReverse = false;
            // To keep the last copy, the input is reversed so that keeping the first copy keeps
            // the originally last one. The reversed copy replaces sTempFile, and the old file is
            // deleted. Both positional keywords are sent to the engine as an empty term.
            if (sDedupTerm.ToLower() == "last")
            {
                string sTemp = sTempFile;
                sTempFile = objE.ReverseOrder(ref sTempFile, true);
                bReverse = true;
                sDedupTerm = "";
                try
                {
                    System.IO.File.Delete(sTemp);
                }
                catch { }
            }
            else if (sDedupTerm.ToLower() == "first")
            {
                sDedupTerm = "";
            }
            
            // Index i maps to 95 − 5·i, so index 3 gives 80. With no selection the index is −1,
            // which falls to the default and gives 0.
            int confidence = 0;
            switch (this.cmbConfidence.SelectedIndex)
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
            
            // txt_Save.Text is passed even when ck_save is unchecked. iRecordCount comes back
            // holding the engine's count.
            strModFile = objE.DedupRecords(sTempFile, txt_Save.Text, 
                sControlField, sDedupTerm, options, ref iRecordCount, this.ck_UseFuzzyMatch.Checked, confidence);
            
            // The output is reversed again to restore the original order. This happens only if
            // records were counted and the input was reversed, and the intermediate file is then
            // deleted.
            if (iRecordCount > 0 & bReverse == true)
            {
                string sTemp = strModFile;
                strModFile = objE.ReverseOrder(ref strModFile, true);
                try
                {
                    System.IO.File.Delete(sTemp);
                }
                catch { }
            }
            // File mode: a .mrc destination is converted with ReadMnemonic. Any other destination
            // gets the result copied over it, replacing an existing file.
            if (cmb_files.Items.Count > 0)
            {
                //Copy to a dest file
                if (txt_dup_save.Text.EndsWith(".mrc"))
                {
                    mengine60.mengine60 objE1 = cglobal.mglobal.CreateMARCEngine();
                    int RecordCount = 0;
                    string sDest = this.txt_dup_save.Text;

                    objE1.ReadMnemonic(ref strModFile, ref sDest, out RecordCount);
                }
                else
                {
                    File.Copy(strModFile, txt_dup_save.Text, true);
                }
                MessageBox.Show("Files have been processed.", "Duplication File Processing", MessageBoxButtons.OK);
            }
            else
            {
                // Editor mode: the result is loaded, marked as changed, and sTempFile is kept as
                // gTempSpecial.
                this.pCaller.LoadFile(strModFile, false, false);
                this.pCaller.txt_change = true;
                string message = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/general", "items_processed", "{record_number} items were processed.").Replace("{record_number}", iRecordCount.ToString());
                this.pCaller.gTempSpecial = sTempFile;
                this.pCaller.SetMenus(false);
                MessageBox.Show(message);
                // Both branches do the same thing: delete the previous gModFile if it exists and
                // store the new result path.
                if (this.pCaller.IsPreview == false || this.pCaller.LoadOverride == true)
                {
                    if (pCaller.gModFile != "" && File.Exists(pCaller.gModFile) == true)
                    {
                        File.Delete(pCaller.gModFile);
                    }
                    pCaller.gModFile = strModFile;
                }
                else
                {
                    if (pCaller.gModFile != "" && File.Exists(pCaller.gModFile) == true)
                    {
                        File.Delete(pCaller.gModFile);
                    }
                    pCaller.gModFile = strModFile;
                }
            }
            pobjStatus.Close();
        }

        /// <summary>
        /// Raises the counter before showing it, so the first event reads "Record 1". If updating
        /// the caption throws, the status window is closed.
        /// </summary>
        private void ObjE_UpdateStatus(object sender, System.EventArgs e)
        {
            try
            {
                pobjStatus.lbCaption.Text = "Record " + (++precord_count).ToString() + " is being processed.";
                Application.DoEvents();
            }
            catch
            {
                if (pobjStatus != null)
                {
                    pobjStatus.Close();
                }
            }
        }

        private void frmDedup_Load(object sender, System.EventArgs e)
        {
            // Setting SelectedIndex here does not raise Click. txtField therefore stays empty
            // until the user clicks a control entry, and txt_dedup keeps its designer value
            // "first".
            cglobal.mglobal.SizeLabels(this);
        
            this.lst_dedup.SelectedIndex = 0;
            this.lst_control.SelectedIndex = 0;
        }

        private void frmDedup_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        /// <summary>
        /// The save path box and its button are usable only while the option is checked.
        /// </summary>
        private void ck_save_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.ck_save.Checked == true)
            {
                this.txt_Save.Enabled = true;
                this.cmd_save.Enabled = true;
            }
            else
            {
                this.txt_Save.Enabled = false;
                this.cmd_save.Enabled = false;
            }
        }

        /// <summary>
        /// The "save" setting read into sMarcCheck is passed to SaveFile. An empty result leaves
        /// the current path unchanged.
        /// </summary>
        private void cmd_save_Click(object sender, System.EventArgs e)
        {
            string sMarcCheck = "";
            string s = "";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),
                "settings", "save",
                cglobal.mglobal.UserDataPath(),
                ref sMarcCheck);

            s = cglobal.mglobal.SaveFile(sMarcCheck,
                "MARC Text File (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Files (*.mrc)|*.mrc|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|All Files (*.*)|*.*",
                "*.mrk",
                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));

            if (s.Length != 0)
                this.txt_Save.Text = s;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Moving on needs a destination path and at least one source file.
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            if (this.txt_dup_save.Text.Length > 0 && this.cmb_files.Items.Count > 0)
            {
                this.PDup.BringToFront();
            }
            else
            {
                cglobal.mglobal.RaiseMessage("Source and destination files cannot be left blank.");
            }
        }

        /// <summary>
        /// Each chosen file is added to the list without a duplicate check, and the box text shows
        /// the latest one. A cancelled dialog leaves FileName empty, so nothing is added.
        /// </summary>
        private void pic_files_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog ofileDialog = new OpenFileDialog();
            ofileDialog.DefaultExt = ".mrc";
			ofileDialog.Filter = "MARC Files (*.mrc)|*.mrc|Mnemonic Files (*.mrk)|*.mrk|All Files (*.*)|*.*";
			ofileDialog.FilterIndex = 0;
			ofileDialog.ShowDialog();

            if (ofileDialog.FileName.Length > 0)
            {
                cmb_files.Text = ofileDialog.FileName;
                cmb_files.Items.Add(ofileDialog.FileName);
            }
        }

        /// <summary>
        /// Only fills the destination box. Nothing is written until Process runs.
        /// </summary>
        private void pic_file_save_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog ofileDialog = new SaveFileDialog();
            ofileDialog.DefaultExt = ".mrc";
			ofileDialog.Filter = "MARC Files (*.mrc)|*.mrc|Mnemonic Files (*.mrk)|*.mrk|All Files (*.*)|*.*";
			ofileDialog.FilterIndex = 0;
            ofileDialog.OverwritePrompt = true;
			ofileDialog.ShowDialog();

            if (ofileDialog.FileName.Length > 0)
            {
                txt_dup_save.Text = ofileDialog.FileName;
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

        /// <summary>
        /// The confidence picker and its label are shown only while fuzzy matching is on.
        /// </summary>
        private void ck_UseFuzzyMatch_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbConfidence.Visible = ck_UseFuzzyMatch.Checked;
            label5.Visible = ck_UseFuzzyMatch.Checked;
        }
    }
}
