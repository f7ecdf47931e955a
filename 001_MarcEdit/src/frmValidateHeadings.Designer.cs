namespace MarcEdit
{
    partial class frmValidateHeadings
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
            this.lb_txt_Source = new System.Windows.Forms.Label();
            this.txt_Source = new System.Windows.Forms.TextBox();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.cmdValidate = new System.Windows.Forms.Button();
            this.txtResults = new System.Windows.Forms.TextBox();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_txt_Source
            // 
            this.lb_txt_Source.Location = new System.Drawing.Point(10, 15);
            this.lb_txt_Source.Name = "lb_txt_Source";
            this.lb_txt_Source.Size = new System.Drawing.Size(100, 22);
            this.lb_txt_Source.TabIndex = 0;
            this.lb_txt_Source.Text = "Source file:";
            // 
            // txt_Source
            // 
            this.txt_Source.Location = new System.Drawing.Point(115, 12);
            this.txt_Source.Name = "txt_Source";
            this.txt_Source.Size = new System.Drawing.Size(330, 26);
            this.txt_Source.TabIndex = 1;
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.Location = new System.Drawing.Point(450, 10);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new System.Drawing.Size(40, 30);
            this.cmdBrowse.TabIndex = 2;
            this.cmdBrowse.Text = "...";
            this.cmdBrowse.UseVisualStyleBackColor = true;
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // cmdValidate
            // 
            this.cmdValidate.Location = new System.Drawing.Point(500, 10);
            this.cmdValidate.Name = "cmdValidate";
            this.cmdValidate.Size = new System.Drawing.Size(100, 30);
            this.cmdValidate.TabIndex = 3;
            this.cmdValidate.Text = "Validate";
            this.cmdValidate.UseVisualStyleBackColor = true;
            this.cmdValidate.Click += new System.EventHandler(this.cmdValidate_Click);
            // 
            // txtResults
            // 
            this.txtResults.Multiline = true;
            this.txtResults.ReadOnly = true;
            this.txtResults.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtResults.Location = new System.Drawing.Point(10, 50);
            this.txtResults.Name = "txtResults";
            this.txtResults.Size = new System.Drawing.Size(590, 300);
            this.txtResults.TabIndex = 4;
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(500, 360);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(100, 30);
            this.cmdClose.TabIndex = 5;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // frmValidateHeadings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(610, 400);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.txtResults);
            this.Controls.Add(this.cmdValidate);
            this.Controls.Add(this.cmdBrowse);
            this.Controls.Add(this.txt_Source);
            this.Controls.Add(this.lb_txt_Source);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmValidateHeadings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Validate Headings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_txt_Source;
        public System.Windows.Forms.TextBox txt_Source;
        private System.Windows.Forms.Button cmdBrowse;
        private System.Windows.Forms.Button cmdValidate;
        internal System.Windows.Forms.TextBox txtResults;
        private System.Windows.Forms.Button cmdClose;
    }
}
