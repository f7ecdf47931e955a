namespace MarcEdit
{
    partial class frmSearchILSGeneric
    {
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.TextBox txtSearch;
        internal System.Windows.Forms.Button cmdSearch;
        internal System.Windows.Forms.ListBox lstResults;
        internal System.Windows.Forms.Label lbResults;
        internal System.Windows.Forms.Button cmdDownload;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.cmdSearch = new System.Windows.Forms.Button();
            this.lstResults = new System.Windows.Forms.ListBox();
            this.lbResults = new System.Windows.Forms.Label();
            this.cmdDownload = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(15, 15);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(360, 26);
            // 
            // cmdSearch
            // 
            this.cmdSearch.Location = new System.Drawing.Point(385, 13);
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(90, 30);
            this.cmdSearch.Text = "Search";
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // lstResults
            // 
            this.lstResults.Location = new System.Drawing.Point(15, 55);
            this.lstResults.Name = "lstResults";
            this.lstResults.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstResults.Size = new System.Drawing.Size(460, 260);
            // 
            // lbResults
            // 
            this.lbResults.AutoSize = true;
            this.lbResults.Location = new System.Drawing.Point(15, 330);
            this.lbResults.Name = "lbResults";
            // 
            // cmdDownload
            // 
            this.cmdDownload.Location = new System.Drawing.Point(335, 325);
            this.cmdDownload.Name = "cmdDownload";
            this.cmdDownload.Size = new System.Drawing.Size(140, 30);
            this.cmdDownload.Text = "Add to Editor";
            this.cmdDownload.Click += new System.EventHandler(this.cmdDownload_Click);
            // 
            // frmSearchILSGeneric
            // 
            this.AcceptButton = this.cmdSearch;
            this.ClientSize = new System.Drawing.Size(490, 370);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.cmdSearch);
            this.Controls.Add(this.lstResults);
            this.Controls.Add(this.lbResults);
            this.Controls.Add(this.cmdDownload);
            this.Name = "frmSearchILSGeneric";
            this.Text = "Search ILS";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
