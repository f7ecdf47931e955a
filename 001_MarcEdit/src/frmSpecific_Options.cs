/*
 * A dialog that edits four conversion settings held on a frmSpecial_Formats instance. The caller
 * must set objSpecial before showing it, since OK writes through it.
 */
using System;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Advanced options of the CDS/ISIS conversion: default leader, indicators added, $a added,
    /// and the tag changes ("tag ... new tag" lines, e.g. "200 245"). OK writes them back onto the
    /// calling form (bLDR, bInd, bsub, sfield); Cancel leaves the caller's values as they were.
    /// </summary>
    public class frmSpecific_Options : Form
    {
        internal frmSpecial_Formats objSpecial;
        internal CheckBox ck_indicators;
        internal CheckBox ckLDR;
        internal CheckBox ck_subfield;
        private Label lb_fields;
        internal TextBox txt_fields;
        private Button cmd_Ok;
        private Button cmd_Cancel;

        public frmSpecific_Options()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.ckLDR = new CheckBox();
            this.ck_indicators = new CheckBox();
            this.ck_subfield = new CheckBox();
            this.lb_fields = new Label();
            this.txt_fields = new TextBox();
            this.cmd_Ok = new Button();
            this.cmd_Cancel = new Button();
            this.SuspendLayout();
            // 
            // ckLDR
            // 
            this.ckLDR.AutoSize = true;
            this.ckLDR.Location = new System.Drawing.Point(12, 12);
            this.ckLDR.Name = "ckLDR";
            this.ckLDR.TabIndex = 0;
            this.ckLDR.Text = "Use default leader";
            // 
            // ck_indicators
            // 
            this.ck_indicators.AutoSize = true;
            this.ck_indicators.Location = new System.Drawing.Point(12, 36);
            this.ck_indicators.Name = "ck_indicators";
            this.ck_indicators.TabIndex = 1;
            this.ck_indicators.Text = "Add indicators";
            // 
            // ck_subfield
            // 
            this.ck_subfield.AutoSize = true;
            this.ck_subfield.Location = new System.Drawing.Point(12, 60);
            this.ck_subfield.Name = "ck_subfield";
            this.ck_subfield.TabIndex = 2;
            this.ck_subfield.Text = "Add $a where a field has no subfield";
            // 
            // lb_fields
            // 
            this.lb_fields.AutoSize = true;
            this.lb_fields.Location = new System.Drawing.Point(12, 88);
            this.lb_fields.Name = "lb_fields";
            this.lb_fields.Text = "Tag changes (one a line: a tag, then the tag it becomes, e.g. 200 245):";
            // 
            // txt_fields
            // 
            this.txt_fields.Location = new System.Drawing.Point(12, 108);
            this.txt_fields.Multiline = true;
            this.txt_fields.Name = "txt_fields";
            this.txt_fields.ScrollBars = ScrollBars.Vertical;
            this.txt_fields.Size = new System.Drawing.Size(360, 120);
            this.txt_fields.TabIndex = 3;
            // 
            // cmd_Ok
            // 
            this.cmd_Ok.Location = new System.Drawing.Point(200, 236);
            this.cmd_Ok.Name = "cmd_Ok";
            this.cmd_Ok.Size = new System.Drawing.Size(84, 26);
            this.cmd_Ok.TabIndex = 4;
            this.cmd_Ok.Text = "OK";
            this.cmd_Ok.Click += new EventHandler(this.cmd_Ok_Click);
            // 
            // cmd_Cancel
            // 
            this.cmd_Cancel.DialogResult = DialogResult.Cancel;
            this.cmd_Cancel.Location = new System.Drawing.Point(288, 236);
            this.cmd_Cancel.Name = "cmd_Cancel";
            this.cmd_Cancel.Size = new System.Drawing.Size(84, 26);
            this.cmd_Cancel.TabIndex = 5;
            this.cmd_Cancel.Text = "Cancel";
            // 
            // frmSpecific_Options
            // 
            this.AcceptButton = this.cmd_Ok;
            this.CancelButton = this.cmd_Cancel;
            this.ClientSize = new System.Drawing.Size(384, 272);
            this.Controls.Add(this.ckLDR);
            this.Controls.Add(this.ck_indicators);
            this.Controls.Add(this.ck_subfield);
            this.Controls.Add(this.lb_fields);
            this.Controls.Add(this.txt_fields);
            this.Controls.Add(this.cmd_Ok);
            this.Controls.Add(this.cmd_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSpecific_Options";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Advanced Options";
            this.Load += new EventHandler(this.frmSpecific_Options_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void frmSpecific_Options_Load(object sender, EventArgs e)
        {
            // Only the tag-change text is loaded here; the three check boxes are not set from
            // objSpecial.
            if (objSpecial != null) txt_fields.Text = objSpecial.sfield;
        }

        private void cmd_Ok_Click(object sender, EventArgs e)
        {
            objSpecial.bLDR = ckLDR.Checked;
            objSpecial.bInd = ck_indicators.Checked;
            objSpecial.bsub = ck_subfield.Checked;
            objSpecial.sfield = txt_fields.Text;
            // This lets a ShowDialog caller see OK. The Cancel button returns Cancel through its
            // own DialogResult and never reaches this handler.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
