using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace MarcEdit
{
    public partial class frmCatalogCalculator : Form
    {
        private System.Windows.Forms.TextBox txt_Find;
        private System.Windows.Forms.LinkLabel lnkFind;
        private System.Windows.Forms.Label lbResults;
        private System.Windows.Forms.TextBox txt_Results;
        private System.Windows.Forms.LinkLabel lnkCatalog;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.Container components = null;

        public frmCatalogCalculator()
        {
            InitializeComponent();
            LoadForm();
        }

        internal void LoadForm()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.txt_Find = new System.Windows.Forms.TextBox();
            this.lnkFind = new System.Windows.Forms.LinkLabel();
            this.lbResults = new System.Windows.Forms.Label();
            this.txt_Results = new System.Windows.Forms.TextBox();
            this.lnkCatalog = new System.Windows.Forms.LinkLabel();
            this.cmdClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txt_Find
            // 
            this.txt_Find.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_Find.Location = new System.Drawing.Point(20, 41);
            this.txt_Find.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txt_Find.Name = "txt_Find";
            this.txt_Find.Size = new System.Drawing.Size(140, 22);
            this.txt_Find.TabIndex = 0;
            this.txt_Find.TextChanged += new System.EventHandler(this.txt_Find_TextChanged);
            this.txt_Find.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Find_KeyDown);
            // 
            // lnkFind
            // 
            this.lnkFind.AutoSize = true;
            this.lnkFind.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkFind.LinkColor = System.Drawing.Color.Navy;
            this.lnkFind.Location = new System.Drawing.Point(180, 41);
            this.lnkFind.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkFind.Name = "lnkFind";
            this.lnkFind.Size = new System.Drawing.Size(41, 23);
            this.lnkFind.TabIndex = 1;
            this.lnkFind.TabStop = true;
            this.lnkFind.Text = "Find";
            this.lnkFind.VisitedLinkColor = System.Drawing.Color.Navy;
            this.lnkFind.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFind_LinkClicked);
            // 
            // lbResults
            // 
            this.lbResults.AutoSize = true;
            this.lbResults.Location = new System.Drawing.Point(20, 81);
            this.lbResults.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbResults.Name = "lbResults";
            this.lbResults.Size = new System.Drawing.Size(71, 23);
            this.lbResults.TabIndex = 2;
            this.lbResults.Text = "Results:";
            // 
            // txt_Results
            // 
            this.txt_Results.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_Results.Location = new System.Drawing.Point(20, 111);
            this.txt_Results.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txt_Results.Name = "txt_Results";
            this.txt_Results.Size = new System.Drawing.Size(200, 22);
            this.txt_Results.TabIndex = 3;
            // 
            // lnkCatalog
            // 
            this.lnkCatalog.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkCatalog.LinkColor = System.Drawing.Color.Navy;
            this.lnkCatalog.Location = new System.Drawing.Point(20, 151);
            this.lnkCatalog.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkCatalog.Name = "lnkCatalog";
            this.lnkCatalog.Size = new System.Drawing.Size(170, 60);
            this.lnkCatalog.TabIndex = 4;
            this.lnkCatalog.TabStop = true;
            this.lnkCatalog.Text = "Morgan Hale\'s Catalog Calculator";
            this.lnkCatalog.VisitedLinkColor = System.Drawing.Color.Navy;
            this.lnkCatalog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCatalog_LinkClicked);
            // 
            // cmdClose
            // 
            this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdClose.Location = new System.Drawing.Point(76, 224);
            this.cmdClose.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(110, 30);
            this.cmdClose.TabIndex = 5;
            this.cmdClose.Text = "&Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 12);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 23);
            this.label1.TabIndex = 6;
            this.label1.Text = "LC Cutters";
            // 
            // frmCatalogCalculator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(262, 267);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.lnkCatalog);
            this.Controls.Add(this.txt_Results);
            this.Controls.Add(this.lbResults);
            this.Controls.Add(this.lnkFind);
            this.Controls.Add(this.txt_Find);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "frmCatalogCalculator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cataloging Calculator";
            this.Load += new System.EventHandler(this.frmCatalogCalculator_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCatalogCalculator_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
            
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmCatalogCalculator_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this);
        }

        private void lnkCatalog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.ProcessStartInfo oPS = new System.Diagnostics.ProcessStartInfo();
            oPS.FileName = "http://calculate.example/";
            System.Diagnostics.Process oProcess = new System.Diagnostics.Process();
            oProcess.StartInfo = oPS;
            oProcess.Start();
        }

        private string cutter(string userinput)
        {
            userinput = userinput.ToUpper();
            int y, r, d, n;
            string numcode;
            int wnum = 0;
            userinput = Regex.Replace(userinput, "[^A-Z]", string.Empty);
            if (userinput.Length < 2)
            {
                return string.Empty;
            }
            string firstletter = userinput.Substring(0, 1);
            int y2 = userinput.Length;
            string results = firstletter;
            string alpha = "ABCDEFGHIJKLMNOPQRSTUVWXYZ01234567890";
            string startnum = "1444144414444414342414444455555555555";
            string splits = "23456789Q";
            string[] nums = new[]
			                    {
			                        string.Empty, "22233333333445566788999999XXXXXXXXXX",
			                        "22334445555566666667899999XXXXXXXXXX",
			                        "QQQQQQQQQQQQQQQQQQQQUUUUUUXXXXXXXXXX",
			                        "33334444555555666777888899XXXXXXXXXX", "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX"
			                    };
            string endnum = "33334444555566677778889999";
            
            for(var q = 0;  q < 36; q++)
            {
                if (Convert.ToString(alpha.Substring(q, 1)) == Convert.ToString(userinput.Substring(0, 1)))
                {
                    wnum = Convert.ToInt32(startnum.Substring(q, 1));
                }
            }
               
            
            numcode = string.Empty;
            for (var qq = 0; qq < 36; qq++)
            {
                if (Convert.ToString(alpha.Substring(qq, 1)) == Convert.ToString(userinput.Substring(1, 1)))
                {
                    numcode = nums[wnum].Substring(qq, 1);
                    for (var qqq = 0; qqq < 9; qqq++)
                    {
                        if (numcode == Convert.ToString(splits.Substring(qqq, 1)))
                            results = results + numcode;
                    }
                }
            }

            if (userinput.Length >= 3)
            {
                if (userinput.Substring(0, 3).ToUpper() == "SCH")
                    results = "S3";
            }
           
            y = 2; 
         
            if (userinput.Length >= 3)
            {
                if (userinput.Substring(0, 3) == "SCH")
                    y = y + 1;

            }
            for (r = y; r < y2; r++)
            {
                for (d = 0; d < 36; d++)
                {
                    if (Convert.ToString(alpha.Substring(d, 1)) == Convert.ToString(userinput.Substring(r, 1)))
                    {
                        numcode = endnum.Substring(d, 1);
                        results = results + numcode;
                   }
                }
            }

            if (wnum == 5)
            {
                results = "Use A12 - A19 for numerals";
            }


            if (((userinput.Length > 2) && (results.Length > 2)) && results.Substring(1, 1) == "U")
            {
                results = "Q" + results.Substring(2);
            }

            for (n = 1; n < results.Length; n++)
            {
                if (results.Substring(n, 1) == "Q")
                {
                    results = "Use 2 - 29 for Qa - Qt";
                }
            }
            

            return results;
        }

        private void txt_Find_TextChanged(object sender, EventArgs e)
        {
        }

        private void txt_Find_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txt_Results.Text = cutter(txt_Find.Text);
                if (txt_Results.Text.Length > 0)
                {
                    txt_Results.SelectAll();
                    txt_Results.Focus();
                    try
                    {
                        Clipboard.SetDataObject(txt_Results.Text, true);
                    }
                    catch
                    {}
                }
                else
                {
                    txt_Find.SelectAll();
                    txt_Find.Focus();
                }
            }
        }

        private void lnkFind_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            txt_Results.Text = cutter(txt_Find.Text);
            if (txt_Results.Text.Length > 0)
            {
                txt_Results.SelectAll();
                txt_Results.Focus();
                try
                {
                    Clipboard.SetDataObject(txt_Results.Text, true);
                }
                catch
                {}
            }else
            {
                txt_Find.SelectAll();
                txt_Find.Focus();
            }
        }

        private void frmCatalogCalculator_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
    }
}
