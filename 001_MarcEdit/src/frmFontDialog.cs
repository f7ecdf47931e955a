/*
 * A font picker whose result is passed back through the internal fields myFont, FontName and
 * FontSize. A caller can seed it either with a Font in myFont or with name and size strings. The
 * Load handler fills the font list and applies that seed. Changing the font or size redraws the
 * sample label. OK builds the font, falls back to a lookup of locally installed fonts, copies both
 * box texts into FontName and FontSize and sets DialogResult to OK, while Close sets Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using MarcEdit.Properties;

namespace MarcEdit
{
    public class frmFontDialog : Form
    {
        /// <summary>
        /// Input and output: when set before Load, its family and size take precedence over
        /// FontName and FontSize.
        /// </summary>
        internal Font myFont;
        /// <summary>
        /// Name and size as strings; they seed the boxes when myFont is null and hold the box texts
        /// after OK.
        /// </summary>
        internal string FontName = "";
        internal string FontSize = "";

        //required
        private System.ComponentModel.IContainer components;
        private ComboBox cmb_global_font_size;
        private Label label4;
        private Label lb_Example;
        private Label lb_lang_font;

        public frmFontDialog()
        {
            InitializeComponent();        }


        //form handling
        private void frmFontDialog_Load(object sender, EventArgs e)
        {

            //let's create a instance of font creation.  This should return all installed fonts
            //in windows and any installed fonts.
            InstalledFontCollection ifc = new InstalledFontCollection();

            // Private fonts from cglobal.pfc and installed system fonts share one list; because
            // the list is Sorted, the order in which they are added doesn't set the display order.
            if (cglobal.pfc.Families.Length > 0)
            {
                foreach (FontFamily ff in cglobal.pfc.Families)
                {
                    lst_lang_font.Items.Add(ff.Name);
                }
            }

            FontFamily[] fam = ifc.Families;
            for (int I = 0; I < fam.Length; I++)
            {

                lst_lang_font.Items.Add(fam[I].Name);
            }


            //if the form has a font passed to it, then it's assumed that the font is in a "system" did.
            if (myFont != null)
            {
                lst_lang_font.Text = myFont.FontFamily.Name;
                // Convert.ToInt32 rounds to the nearest whole number, with halves going to the
                // even one, so 10.5 shows as "10" and 11.5 shows as "12".
                cmb_global_font_size.Text = Convert.ToInt32(myFont.Size).ToString();
            }
            else
            {
                if (!String.IsNullOrEmpty(FontName))
                {
                    lst_lang_font.Text = FontName;
                }
                if (!String.IsNullOrEmpty(FontSize))
                {
                    cmb_global_font_size.Text = FontSize;
                }
            }

            cglobal.mglobal.SizeLabels(this, false);
        }


        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // If the text cannot make a font, the name is looked up among locally installed
                // fonts; when that fails too, myFont keeps its previous value.
                myFont = new Font(lst_lang_font.Text, (float)(Convert.ToDouble(cmb_global_font_size.Text)));
            }
            catch
            {
                var tFont = cglobal.mglobal.IsLocalInstalledFont(lst_lang_font.Text);
                if (tFont.Item1)
                {
                    try
                    {
                        myFont = new Font(tFont.Item2, (float)(Convert.ToDouble(cmb_global_font_size.Text)));
                    } 
                    catch { }
                }
            }

            // These are copied even when no Font could be built, so FontName and FontSize can
            // differ from myFont.
            FontName = lst_lang_font.Text;
            FontSize = cmb_global_font_size.Text;

            // When the form is shown with ShowDialog, setting DialogResult also closes it.
            this.DialogResult = DialogResult.OK;
        }

        private void lst_lang_font_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A name or size that can't make a font leaves the sample label in its previous font.
            try
            {
                Font zFont = new Font(lst_lang_font.Text, (float)(Convert.ToDouble(cmb_global_font_size.Text)));
                lb_Example.Font = zFont;
                Application.DoEvents();
            }
            catch { }
        }
        private void cmb_global_font_size_SelectedIndexChanged(object sender, EventArgs e)
        {
            Font zFont = new Font(lst_lang_font.Text, (float)(Convert.ToDouble(cmb_global_font_size.Text)));
            lb_Example.Font = zFont;
            Application.DoEvents();
        }

         private void txtSearch_TextChanged(object sender, EventArgs e)
        {

        }

        private void lst_lang_font_KeyPress(object sender, KeyPressEventArgs e)
        {
           
        }

        private void lst_lang_font_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // FindString finds the first item that starts with the typed text, so pressing
                    // Return jumps to the nearest match.
                    lst_lang_font.SelectedIndex = lst_lang_font.FindString(lst_lang_font.Text);
                }
            }
            catch { }

        }

        private void cmb_global_font_size_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Return lets a typed size be applied to the sample without picking an item from the list.
        /// </summary>
        private void cmb_global_font_size_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    Font zFont = new Font(lst_lang_font.Text, (float)(Convert.ToDouble(cmb_global_font_size.Text)));
                    lb_Example.Font = zFont;
                    Application.DoEvents();
                } catch {}
                
            }
        }

        /// <summary>
        /// On leaving the box, typed text that starts an item selects that item; with the sizes 9
        /// to 24, typing "1" selects "10" because "10" is the first item beginning with "1".
        /// </summary>
        private void cmb_global_font_size_Leave(object sender, EventArgs e)
        {
            int indexord = cmb_global_font_size.FindString(cmb_global_font_size.Text);
            if (indexord > -1)
            {
                cmb_global_font_size.SelectedIndex = indexord;
            }
        }

        #region Windows Generated 
        private ComboBox lst_lang_font;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private Button cmdOK;
        private Button cmdClose;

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


        /// <summary>
        /// Designer layout: the size box holds 9 to 24 with "10" as the default, and both boxes use
        /// the Simple style, so their lists stay open.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmb_global_font_size = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lb_Example = new System.Windows.Forms.Label();
            this.lb_lang_font = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.lst_lang_font = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // cmb_global_font_size
            // 
            this.cmb_global_font_size.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmb_global_font_size.FormattingEnabled = true;
            this.cmb_global_font_size.Items.AddRange(new object[] {
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "16",
            "18",
            "20",
            "24"});
            this.cmb_global_font_size.Location = new System.Drawing.Point(350, 63);
            this.cmb_global_font_size.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_global_font_size.Name = "cmb_global_font_size";
            this.cmb_global_font_size.Size = new System.Drawing.Size(75, 186);
            this.cmb_global_font_size.TabIndex = 21;
            this.cmb_global_font_size.Text = "10";
            this.cmb_global_font_size.SelectedIndexChanged += new System.EventHandler(this.cmb_global_font_size_SelectedIndexChanged);
            this.cmb_global_font_size.TextChanged += new System.EventHandler(this.cmb_global_font_size_TextChanged);
            this.cmb_global_font_size.Leave += new System.EventHandler(this.cmb_global_font_size_Leave);
            this.cmb_global_font_size.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.cmb_global_font_size_PreviewKeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(346, 26);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 20);
            this.label4.TabIndex = 20;
            this.label4.Text = "Size:";
            // 
            // lb_Example
            // 
            this.lb_Example.AutoEllipsis = true;
            this.lb_Example.Location = new System.Drawing.Point(14, 246);
            this.lb_Example.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Example.Name = "lb_Example";
            this.lb_Example.Size = new System.Drawing.Size(269, 92);
            this.lb_Example.TabIndex = 19;
            this.lb_Example.Text = "Example Text";
            // 
            // lb_lang_font
            // 
            this.lb_lang_font.AutoSize = true;
            this.lb_lang_font.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_lang_font.Location = new System.Drawing.Point(13, 26);
            this.lb_lang_font.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_lang_font.Name = "lb_lang_font";
            this.lb_lang_font.Size = new System.Drawing.Size(99, 20);
            this.lb_lang_font.TabIndex = 17;
            this.lb_lang_font.Text = "Select Font:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::MarcEdit.Properties.Resources.lines;
            this.pictureBox1.Location = new System.Drawing.Point(308, 29);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(10, 247);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 24;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::MarcEdit.Properties.Resources.lines;
            this.pictureBox2.Location = new System.Drawing.Point(463, 32);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(10, 244);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 25;
            this.pictureBox2.TabStop = false;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(518, 64);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(100, 33);
            this.cmdOK.TabIndex = 26;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(518, 107);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(100, 33);
            this.cmdClose.TabIndex = 27;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // lst_lang_font
            // 
            this.lst_lang_font.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.lst_lang_font.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.lst_lang_font.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.lst_lang_font.FormattingEnabled = true;
            this.lst_lang_font.IntegralHeight = false;
            this.lst_lang_font.Location = new System.Drawing.Point(17, 69);
            this.lst_lang_font.Name = "lst_lang_font";
            this.lst_lang_font.Size = new System.Drawing.Size(266, 165);
            this.lst_lang_font.Sorted = true;
            this.lst_lang_font.TabIndex = 28;
            this.lst_lang_font.SelectedIndexChanged += new System.EventHandler(this.lst_lang_font_SelectedIndexChanged);
            this.lst_lang_font.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lst_lang_font_KeyPress);
            this.lst_lang_font.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.lst_lang_font_PreviewKeyDown);
            // 
            // frmFontDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(637, 347);
            this.Controls.Add(this.lst_lang_font);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cmb_global_font_size);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lb_Example);
            this.Controls.Add(this.lb_lang_font);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFontDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Font";
            this.Load += new System.EventHandler(this.frmFontDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
