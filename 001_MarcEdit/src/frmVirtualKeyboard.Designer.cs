namespace MarcEdit
{
    partial class frmVirtualKeyboard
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
            this.pKeys = new System.Windows.Forms.FlowLayoutPanel();
            this.txtPage = new System.Windows.Forms.TextBox();
            this.pKeys.SuspendLayout();
            this.SuspendLayout();
            // 
            // pKeys
            // 
            this.pKeys.AutoScroll = true;
            this.pKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pKeys.Name = "pKeys";
            this.pKeys.TabIndex = 0;
            // 
            // txtPage
            // 
            this.txtPage.Multiline = true;
            this.txtPage.ReadOnly = true;
            this.txtPage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtPage.Visible = false;
            this.txtPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPage.Name = "txtPage";
            this.txtPage.TabIndex = 1;
            // 
            // frmVirtualKeyboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(700, 360);
            this.Controls.Add(this.txtPage);
            this.Controls.Add(this.pKeys);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmVirtualKeyboard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Virtual Keyboard";
            this.Load += new System.EventHandler(this.frmVirtualKeyboard_Load);
            this.pKeys.ResumeLayout(false);
            this.pKeys.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel pKeys;
        private System.Windows.Forms.TextBox txtPage;
    }
}
