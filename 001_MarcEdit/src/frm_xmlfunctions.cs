/*
 * Keeps a list of XML functions in a tab-separated Windows-1252 file whose name comes from the
 * settings. Each line's first field is the name shown in the list box, so list box positions and
 * the lines list match index for index. Selecting an entry fills the editing fields. Add/Update
 * replaces a same-named line or appends one, Delete removes the selected line, and both rewrite
 * the file and reload the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// XML Functions: lists and edits the settings' XML function list (configs/xml_function_list,
    /// tab-parted lines of name, stylesheet, start type, end type, to MARC-8, remote, engine), the
    /// list MARC Tools offers after its four built-in conversions.
    /// </summary>
    public class frm_xmlfunctions : Form
    {
        private System.ComponentModel.IContainer components = null;
        internal ListBox lstFunctions;
        private Label lbName;
        private Label lbPath;
        private Label lbStart;
        private Label lbEnd;
        internal TextBox txtName;
        internal TextBox txtPath;
        internal ComboBox cboStart;
        internal ComboBox cboEnd;
        internal Button cmdAdd;
        internal Button cmdDelete;
        private Button cmdClose;

        private List<string> lines = new List<string>();

        public frm_xmlfunctions()
        {
            InitializeComponent();
            cglobal.mglobal.SizeLabels(this);
            foreach (ComboBox c in new ComboBox[] { cboStart, cboEnd })
            {
                // Both boxes list the xml_type names in declaration order; the stored start and
                // end types are these positions.
                c.Items.AddRange(Enum.GetNames(typeof(mglobal.xml_type)));
                c.SelectedIndex = 0;
            }
            LoadList();
        }

        /// <summary>
        /// The function list file, named under configs in the settings; a list not named yet is
        /// function_list.dat.
        /// </summary>
        internal string ListPath()
        {
            string sPath = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "configs", "xml_function_list", "", ref sPath);
            // A blank setting is replaced and saved, so the first call writes function_list.dat
            // into the settings.
            if (sPath.Trim().Length == 0)
            {
                sPath = "function_list.dat";
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "configs", "xml_function_list", sPath);
            }
            return cglobal.mglobal.ConfigDataPath() + sPath;
        }

        private void LoadList()
        {
            lines.Clear();
            lstFunctions.Items.Clear();
            if (File.Exists(ListPath()))
                lines = File.ReadAllLines(ListPath(), Encoding.GetEncoding(1252)).Where(l => l.Trim().Length > 0).ToList();
            foreach (string l in lines)
                lstFunctions.Items.Add(l.Split('\t')[0]);
        }

        private void SaveList()
        {
            File.WriteAllLines(ListPath(), lines, Encoding.GetEncoding(1252));
            LoadList();
        }

        private void lstFunctions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstFunctions.SelectedIndex < 0)
                return;
            // A line split into fewer than seven fields leaves the rest null, hence the defaults
            // below; a line of more than seven fields makes CopyTo throw. For "A\tb.xsl\t2\t3",
            // arr[4] to arr[6] stay null.
            string[] arr = new string[7];
            lines[lstFunctions.SelectedIndex].Split('\t').CopyTo(arr, 0);
            txtName.Text = arr[0];
            txtPath.Text = arr[1] ?? "";
            // A non-numeric field, or an index past the number of xml_type names, throws.
            cboStart.SelectedIndex = Convert.ToInt32(arr[2] ?? "0");
            cboEnd.SelectedIndex = Convert.ToInt32(arr[3] ?? "0");
        }

        /// <summary>
        /// Adds the function, or replaces the one of the same name.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim().Length == 0 || txtPath.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("A function needs a name and a stylesheet.");
                return;
            }
            // Always seven fields: name, stylesheet, start index, end index, two empty fields and
            // a closing 0.
            string line = txtName.Text.Trim() + "\t" + txtPath.Text.Trim() + "\t" + cboStart.SelectedIndex.ToString() + "\t" + cboEnd.SelectedIndex.ToString() + "\t\t\t0";
            // Names match on the trimmed text, case-sensitive, against each line's first field.
            int i = lines.FindIndex(l => l.Split('\t')[0] == txtName.Text.Trim());
            if (i > -1)
                lines[i] = line;
            else
                lines.Add(line);
            SaveList();
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (lstFunctions.SelectedIndex < 0)
                return;
            // The list box index is the lines index, as LoadList fills both in one order.
            lines.RemoveAt(lstFunctions.SelectedIndex);
            SaveList();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstFunctions = new ListBox();
            this.lbName = new Label();
            this.lbPath = new Label();
            this.lbStart = new Label();
            this.lbEnd = new Label();
            this.txtName = new TextBox();
            this.txtPath = new TextBox();
            this.cboStart = new ComboBox();
            this.cboEnd = new ComboBox();
            this.cmdAdd = new Button();
            this.cmdDelete = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.lstFunctions.Location = new System.Drawing.Point(12, 12);
            this.lstFunctions.Name = "lstFunctions";
            this.lstFunctions.Size = new System.Drawing.Size(200, 220);
            this.lstFunctions.TabIndex = 0;
            this.lstFunctions.SelectedIndexChanged += new EventHandler(this.lstFunctions_SelectedIndexChanged);
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(224, 12);
            this.lbName.Text = "Name:";
            this.txtName.Location = new System.Drawing.Point(224, 32);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(260, 22);
            this.txtName.TabIndex = 1;
            this.lbPath.AutoSize = true;
            this.lbPath.Location = new System.Drawing.Point(224, 62);
            this.lbPath.Text = "Stylesheet:";
            this.txtPath.Location = new System.Drawing.Point(224, 82);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(260, 22);
            this.txtPath.TabIndex = 2;
            this.lbStart.AutoSize = true;
            this.lbStart.Location = new System.Drawing.Point(224, 112);
            this.lbStart.Text = "From:";
            this.cboStart.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboStart.Location = new System.Drawing.Point(224, 132);
            this.cboStart.Name = "cboStart";
            this.cboStart.Size = new System.Drawing.Size(124, 24);
            this.cboStart.TabIndex = 3;
            this.lbEnd.AutoSize = true;
            this.lbEnd.Location = new System.Drawing.Point(360, 112);
            this.lbEnd.Text = "To:";
            this.cboEnd.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboEnd.Location = new System.Drawing.Point(360, 132);
            this.cboEnd.Name = "cboEnd";
            this.cboEnd.Size = new System.Drawing.Size(124, 24);
            this.cboEnd.TabIndex = 4;
            this.cmdAdd.Location = new System.Drawing.Point(224, 170);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(124, 30);
            this.cmdAdd.TabIndex = 5;
            this.cmdAdd.Text = "&Add/Update";
            this.cmdAdd.Click += new EventHandler(this.cmdAdd_Click);
            this.cmdDelete.Location = new System.Drawing.Point(360, 170);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(124, 30);
            this.cmdDelete.TabIndex = 6;
            this.cmdDelete.Text = "&Delete";
            this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
            this.cmdClose.Location = new System.Drawing.Point(360, 208);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(124, 30);
            this.cmdClose.TabIndex = 7;
            this.cmdClose.Text = "&Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ClientSize = new System.Drawing.Size(496, 248);
            this.Controls.AddRange(new Control[] { this.lstFunctions, this.lbName, this.txtName, this.lbPath, this.txtPath, this.lbStart, this.cboStart, this.lbEnd, this.cboEnd, this.cmdAdd, this.cmdDelete, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frm_xmlfunctions";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "XML Functions";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
