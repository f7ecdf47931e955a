namespace MarcEdit
{
    partial class oclc_agree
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
            this.lb_text = new System.Windows.Forms.Label();
            this.lnk_Terms = new System.Windows.Forms.LinkLabel();
            this.cmdAgree = new System.Windows.Forms.Button();
            this.cmdDisagree = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_text
            // 
            this.lb_text.Location = new System.Drawing.Point(12, 12);
            this.lb_text.Name = "lb_text";
            this.lb_text.Size = new System.Drawing.Size(416, 96);
            this.lb_text.TabIndex = 0;
            this.lb_text.Text = "In order to utilize these services, you must agree to follow and abide by the terms and conditions set forth by OCLC regarding the use and fidelity of these services.";
            // 
            // lnk_Terms
            // 
            this.lnk_Terms.AutoSize = true;
            this.lnk_Terms.Location = new System.Drawing.Point(12, 114);
            this.lnk_Terms.Name = "lnk_Terms";
            this.lnk_Terms.Size = new System.Drawing.Size(114, 13);
            this.lnk_Terms.TabIndex = 1;
            this.lnk_Terms.TabStop = true;
            this.lnk_Terms.Text = "View the Terms of use";
            // 
            // cmdAgree
            // 
            this.cmdAgree.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.cmdAgree.Location = new System.Drawing.Point(212, 142);
            this.cmdAgree.Name = "cmdAgree";
            this.cmdAgree.Size = new System.Drawing.Size(100, 28);
            this.cmdAgree.TabIndex = 2;
            this.cmdAgree.Text = "I Agree";
            this.cmdAgree.UseVisualStyleBackColor = true;
            // 
            // cmdDisagree
            // 
            this.cmdDisagree.DialogResult = System.Windows.Forms.DialogResult.No;
            this.cmdDisagree.Location = new System.Drawing.Point(318, 142);
            this.cmdDisagree.Name = "cmdDisagree";
            this.cmdDisagree.Size = new System.Drawing.Size(110, 28);
            this.cmdDisagree.TabIndex = 3;
            this.cmdDisagree.Text = "I Do Not Agree";
            this.cmdDisagree.UseVisualStyleBackColor = true;
            // 
            // oclc_agree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(440, 182);
            this.Controls.Add(this.cmdDisagree);
            this.Controls.Add(this.cmdAgree);
            this.Controls.Add(this.lnk_Terms);
            this.Controls.Add(this.lb_text);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oclc_agree";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Terms and Conditions";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label lb_text;
        public System.Windows.Forms.LinkLabel lnk_Terms;
        private System.Windows.Forms.Button cmdAgree;
        private System.Windows.Forms.Button cmdDisagree;
    }
}
