namespace MarcEdit
{
    partial class frmOverwrite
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
            this.lbMessage = new System.Windows.Forms.Label();
            this.cmdAppend = new System.Windows.Forms.Button();
            this.cmdOverwrite = new System.Windows.Forms.Button();
            this.cmdStandard = new System.Windows.Forms.Button();
            this.cmdChangeLocation = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbMessage
            // 
            this.lbMessage.Location = new System.Drawing.Point(12, 12);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(436, 40);
            this.lbMessage.TabIndex = 0;
            this.lbMessage.Text = "The save file already exists.  Do you want to append the new records to it, overwrite it, follow the standard save behavior, or choose another location?";
            // 
            // cmdAppend
            // 
            this.cmdAppend.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.cmdAppend.Location = new System.Drawing.Point(12, 64);
            this.cmdAppend.Name = "cmdAppend";
            this.cmdAppend.Size = new System.Drawing.Size(103, 28);
            this.cmdAppend.TabIndex = 1;
            this.cmdAppend.Text = "Append";
            this.cmdAppend.UseVisualStyleBackColor = true;
            // 
            // cmdOverwrite
            // 
            this.cmdOverwrite.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOverwrite.Location = new System.Drawing.Point(123, 64);
            this.cmdOverwrite.Name = "cmdOverwrite";
            this.cmdOverwrite.Size = new System.Drawing.Size(103, 28);
            this.cmdOverwrite.TabIndex = 2;
            this.cmdOverwrite.Text = "Overwrite";
            this.cmdOverwrite.UseVisualStyleBackColor = true;
            // 
            // cmdStandard
            // 
            this.cmdStandard.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.cmdStandard.Location = new System.Drawing.Point(234, 64);
            this.cmdStandard.Name = "cmdStandard";
            this.cmdStandard.Size = new System.Drawing.Size(103, 28);
            this.cmdStandard.TabIndex = 3;
            this.cmdStandard.Text = "Standard";
            this.cmdStandard.UseVisualStyleBackColor = true;
            // 
            // cmdChangeLocation
            // 
            this.cmdChangeLocation.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdChangeLocation.Location = new System.Drawing.Point(345, 64);
            this.cmdChangeLocation.Name = "cmdChangeLocation";
            this.cmdChangeLocation.Size = new System.Drawing.Size(103, 28);
            this.cmdChangeLocation.TabIndex = 4;
            this.cmdChangeLocation.Text = "Change Location";
            this.cmdChangeLocation.UseVisualStyleBackColor = true;
            // 
            // frmOverwrite
            // 
            this.AcceptButton = this.cmdAppend;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.cmdChangeLocation;
            this.ClientSize = new System.Drawing.Size(460, 104);
            this.Controls.Add(this.cmdChangeLocation);
            this.Controls.Add(this.cmdStandard);
            this.Controls.Add(this.cmdOverwrite);
            this.Controls.Add(this.cmdAppend);
            this.Controls.Add(this.lbMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOverwrite";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "File Exists";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbMessage;
        private System.Windows.Forms.Button cmdAppend;
        private System.Windows.Forms.Button cmdOverwrite;
        private System.Windows.Forms.Button cmdStandard;
        private System.Windows.Forms.Button cmdChangeLocation;
    }
}
