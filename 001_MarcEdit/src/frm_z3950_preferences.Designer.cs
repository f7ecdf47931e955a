namespace MarcEdit
{
    partial class frm_z3950_preferences
    {
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.Panel pZ3950;
        internal System.Windows.Forms.Panel PSRU;
        internal System.Windows.Forms.TextBox txtName;
        internal System.Windows.Forms.TextBox txtHost;
        internal System.Windows.Forms.TextBox txtPort;
        internal System.Windows.Forms.TextBox txtDatabase;
        internal System.Windows.Forms.ComboBox cmbSyntax;
        internal System.Windows.Forms.TextBox txtUsername;
        internal System.Windows.Forms.TextBox txtPassword;
        internal System.Windows.Forms.TextBox txtTimeout;
        internal System.Windows.Forms.TextBox txtElementSet;
        internal System.Windows.Forms.CheckBox ckUTF8;
        internal System.Windows.Forms.TextBox txtSRUName;
        internal System.Windows.Forms.TextBox txtSRUHost;
        internal System.Windows.Forms.TextBox txtSRUVersion;
        internal System.Windows.Forms.ComboBox cmbSRUSchema;
        internal System.Windows.Forms.TextBox txtSRUParams;
        internal System.Windows.Forms.Button cmdSave;
        internal System.Windows.Forms.Button cmdCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // One labelled row of a panel: the label on the left, the control on the right.
        private T Row<T>(System.Windows.Forms.Panel panel, string label, T control) where T : System.Windows.Forms.Control
        {
            int top = 15 + panel.Controls.Count / 2 * 34;
            panel.Controls.Add(new System.Windows.Forms.Label { Text = label, Location = new System.Drawing.Point(15, top + 3), AutoSize = true });
            control.Location = new System.Drawing.Point(150, top);
            control.Size = new System.Drawing.Size(300, 26);
            panel.Controls.Add(control);
            return control;
        }

        private void InitializeComponent()
        {
            this.pZ3950 = new System.Windows.Forms.Panel();
            this.PSRU = new System.Windows.Forms.Panel();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pZ3950
            // 
            this.pZ3950.Location = new System.Drawing.Point(0, 0);
            this.pZ3950.Name = "pZ3950";
            this.pZ3950.Size = new System.Drawing.Size(470, 360);
            this.txtName = Row(this.pZ3950, "Name:", new System.Windows.Forms.TextBox { Name = "txtName" });
            this.txtHost = Row(this.pZ3950, "Host:", new System.Windows.Forms.TextBox { Name = "txtHost" });
            this.txtPort = Row(this.pZ3950, "Port:", new System.Windows.Forms.TextBox { Name = "txtPort", Text = "210" });
            this.txtDatabase = Row(this.pZ3950, "Database:", new System.Windows.Forms.TextBox { Name = "txtDatabase" });
            this.cmbSyntax = Row(this.pZ3950, "Syntax:", new System.Windows.Forms.ComboBox { Name = "cmbSyntax", Text = "USMARC" });
            this.cmbSyntax.Items.AddRange(new object[] { "USMARC", "UKMARC", "XML" });
            this.txtUsername = Row(this.pZ3950, "Username:", new System.Windows.Forms.TextBox { Name = "txtUsername" });
            this.txtPassword = Row(this.pZ3950, "Password:", new System.Windows.Forms.TextBox { Name = "txtPassword", UseSystemPasswordChar = true });
            this.txtTimeout = Row(this.pZ3950, "Timeout:", new System.Windows.Forms.TextBox { Name = "txtTimeout", Text = "15" });
            this.txtElementSet = Row(this.pZ3950, "Element set:", new System.Windows.Forms.TextBox { Name = "txtElementSet" });
            this.ckUTF8 = Row(this.pZ3950, "", new System.Windows.Forms.CheckBox { Name = "ckUTF8", Text = "Records are UTF-8" });
            // 
            // PSRU
            // 
            this.PSRU.Location = new System.Drawing.Point(0, 0);
            this.PSRU.Name = "PSRU";
            this.PSRU.Size = new System.Drawing.Size(470, 360);
            this.txtSRUName = Row(this.PSRU, "Name:", new System.Windows.Forms.TextBox { Name = "txtSRUName" });
            this.txtSRUHost = Row(this.PSRU, "Base URL:", new System.Windows.Forms.TextBox { Name = "txtSRUHost" });
            this.txtSRUVersion = Row(this.PSRU, "Version:", new System.Windows.Forms.TextBox { Name = "txtSRUVersion", Text = "1.1" });
            this.cmbSRUSchema = Row(this.PSRU, "Record schema:", new System.Windows.Forms.ComboBox { Name = "cmbSRUSchema", Text = "marcxml" });
            this.cmbSRUSchema.Items.AddRange(new object[] { "marcxml", "mods", "dc" });
            this.txtSRUParams = Row(this.PSRU, "Added parameters:", new System.Windows.Forms.TextBox { Name = "txtSRUParams" });
            // 
            // cmdSave, cmdCancel
            // 
            this.cmdSave.Location = new System.Drawing.Point(250, 370);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(100, 30);
            this.cmdSave.Text = "Save";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            this.cmdCancel.Location = new System.Drawing.Point(360, 370);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 30);
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frm_z3950_preferences
            // 
            this.ClientSize = new System.Drawing.Size(470, 410);
            this.Controls.Add(this.PSRU);
            this.Controls.Add(this.pZ3950);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frm_z3950_preferences";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Z39.50/SRU Server";
            this.ResumeLayout(false);
        }
    }
}
