/*
 * A plain-text editor form for one file. txtScript holds the text and gfilename the path it is
 * saved to. pbchanged is set by every text change and cleared by each save, and it decides whether
 * closing asks to save first.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// The macro text editor the macro manager opens: shows the macro file gfilename in txtScript
    /// and writes it back (UTF-8) on Save. pbchanged tracks unsaved edits; closing with unsaved
    /// edits asks whether to save them.
    /// </summary>
    public class frmScript : Form
    {
        internal string gfilename = "";
        internal bool pbchanged = false;
        internal TextBox txtScript;
        private Button cmdSave;
        private Button cmdClose;

        public frmScript()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtScript = new TextBox();
            this.cmdSave = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            // 
            // txtScript
            // 
            this.txtScript.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtScript.Location = new System.Drawing.Point(8, 8);
            this.txtScript.Multiline = true;
            this.txtScript.Name = "txtScript";
            this.txtScript.ScrollBars = ScrollBars.Both;
            this.txtScript.Size = new System.Drawing.Size(560, 320);
            this.txtScript.TabIndex = 0;
            this.txtScript.WordWrap = false;
            this.txtScript.TextChanged += new EventHandler(this.txtScript_TextChanged);
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdSave.Location = new System.Drawing.Point(392, 336);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(84, 26);
            this.cmdSave.TabIndex = 1;
            this.cmdSave.Text = "Save";
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdClose.Location = new System.Drawing.Point(484, 336);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(84, 26);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            // 
            // frmScript
            // 
            this.ClientSize = new System.Drawing.Size(576, 370);
            this.Controls.Add(this.txtScript);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdClose);
            this.Name = "frmScript";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit Macro";
            this.FormClosing += new FormClosingEventHandler(this.frmScript_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void txtScript_TextChanged(object sender, EventArgs e)
        {
            // Any change to Text sets the flag, including one made from code, so a caller that
            // fills txtScript has to clear pbchanged afterwards or closing will prompt without
            // edits.
            pbchanged = true;
        }

        internal void SaveScript()
        {
            File.WriteAllText(gfilename, txtScript.Text, new UTF8Encoding(false));
            pbchanged = false;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            SaveScript();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmScript_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Answering No still closes the form, and the prompt offers no way to cancel the
            // close.
            if (pbchanged && MessageBox.Show("Save changes to this macro?", "MarcEdit", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                SaveScript();
            }
        }
    }
}
