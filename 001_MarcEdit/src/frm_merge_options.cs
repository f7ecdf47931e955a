/*
 * One check box per public field of the merge options type, named after it and ticked from the
 * owner's private_merge_options; OK writes each box back by name and assigns the options to the
 * owner, Cancel writes nothing.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// The match points of the MARC21 merge (frmUtilities "Customize Fields"): one check box per
    /// field of meedit60.Merge_Options, read from and, on OK, written back to the owner's
    /// private_merge_options.
    /// </summary>
    public class frm_merge_options : Form
    {
        private frmUtilities pOwner;
        private FlowLayoutPanel pOptions;
        private Button cmdOK;
        private Button cmdCancel;

        public frm_merge_options(frmUtilities owner)
        {
            pOwner = owner;
            InitializeComponent();
            object options = pOwner.private_merge_options;
            // Each public field must be a bool, as its value is cast with (bool).
            foreach (FieldInfo fi in typeof(meedit60.meedit60.Merge_Options).GetFields())
            {
                CheckBox ck = new CheckBox();
                ck.Name = fi.Name;
                ck.Text = fi.Name;
                ck.Width = 110;
                ck.Checked = (bool)fi.GetValue(options);
                pOptions.Controls.Add(ck);
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Held as object so each SetValue writes into this one instance, which is then cast
            // back and assigned to the owner.
            object options = pOwner.private_merge_options;
            foreach (Control c in pOptions.Controls)
            {
                // Each control's Name is a field name, set in the constructor.
                typeof(meedit60.meedit60.Merge_Options).GetField(c.Name).SetValue(options, ((CheckBox)c).Checked);
            }
            pOwner.private_merge_options = (meedit60.meedit60.Merge_Options)options;
            this.Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.pOptions = new System.Windows.Forms.FlowLayoutPanel();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pOptions
            // 
            this.pOptions.Location = new System.Drawing.Point(10, 10);
            this.pOptions.Name = "pOptions";
            this.pOptions.Size = new System.Drawing.Size(460, 250);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(260, 270);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(100, 30);
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(370, 270);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 30);
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frm_merge_options
            // 
            this.ClientSize = new System.Drawing.Size(480, 310);
            this.Controls.Add(this.pOptions);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frm_merge_options";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Merge Match Points";
            this.ResumeLayout(false);
        }
    }
}
