/*
 * The about window. The constructor builds the controls and then calls LoadForm, which swaps the
 * built-in English texts for dictionary entries when another language file is active. SizeLabels
 * runs after that. When the form loads, it adds the product version and the executable's last
 * write time, and fills the information box. The link labels and the lower picture each start a
 * process with a web address. Escape and the Close button both close the window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Security.Principal;

namespace MarcEdit
{
	public class frmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.LinkLabel lbMailto;
		private System.Windows.Forms.Label lbMod;
		private System.Windows.Forms.TextBox txt_Info;
		private System.Windows.Forms.LinkLabel lbInfo;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Label lbVersion;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label lbAuthor;
		private System.Windows.Forms.Label lb_modified;
		private System.Windows.Forms.TextBox lbThanks;
		internal System.Windows.Forms.Panel PAboutMarcEdit;
		internal System.Windows.Forms.Panel PAbout;
		private System.ComponentModel.Container components = null;

		public frmAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			LoadForm();
			cglobal.mglobal.SizeLabels(this);
		}

		internal void LoadForm()
		{
			// Layout is suspended so that the text changes below cause one layout pass.
			// ResumeLayout(false) does not force that pass straight away.
			SuspendLayout();
			cglobal.mglobal.SetFont(this);
			// For the default language file the designer texts stay as they are. For any other
			// file, each lookup takes a section, a key and the English text to fall back on.
			if (cglobal.gLanguage != "us-english.xml")
			{
				lbVersion.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"frmAbout","lbVersion","Version:");
				lbAuthor.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"frmAbout","lbAuthor","Author:");
				lbMod.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"frmAbout","lbMod","Modified: ");
				lbInfo.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"frmAbout","lbInfo","More Information:");
				cmdClose.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"global","buttons/close","&Close");
				lbThanks.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"frmAbout","lbThanks","I'd like to thank Lakeside Institute Archives for their continued support of the MarcEdit project.");
				Text =  cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"global","labels/about","About MarcEdit.NET",true);
			}
			ResumeLayout(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose releases the components container. A finalizer call
			// (disposing false) skips straight to the base class.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lbVersion = new System.Windows.Forms.Label();
			this.lbAuthor = new System.Windows.Forms.Label();
			this.lbMailto = new System.Windows.Forms.LinkLabel();
			this.lbMod = new System.Windows.Forms.Label();
			this.txt_Info = new System.Windows.Forms.TextBox();
			this.lbInfo = new System.Windows.Forms.LinkLabel();
			this.cmdClose = new System.Windows.Forms.Button();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lb_modified = new System.Windows.Forms.Label();
			this.lbThanks = new System.Windows.Forms.TextBox();
			this.PAboutMarcEdit = new System.Windows.Forms.Panel();
			this.PAbout = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(56, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(184, 88);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// lbVersion
			// 
			this.lbVersion.AutoSize = true;
			this.lbVersion.Location = new System.Drawing.Point(16, 112);
			this.lbVersion.Name = "lbVersion";
			this.lbVersion.Size = new System.Drawing.Size(53, 16);
			this.lbVersion.TabIndex = 1;
			this.lbVersion.Text = "Version:";
			// 
			// lbAuthor
			// 
			this.lbAuthor.AutoSize = true;
			this.lbAuthor.Location = new System.Drawing.Point(16, 136);
			this.lbAuthor.Name = "lbAuthor";
			this.lbAuthor.Size = new System.Drawing.Size(47, 16);
			this.lbAuthor.TabIndex = 2;
			this.lbAuthor.Text = "Author:";
			// 
			// lbMailto
			// 
			this.lbMailto.AutoSize = true;
			this.lbMailto.LinkColor = System.Drawing.Color.Navy;
			this.lbMailto.Location = new System.Drawing.Point(72, 136);
			this.lbMailto.Name = "lbMailto";
			this.lbMailto.Size = new System.Drawing.Size(75, 16);
			this.lbMailto.TabIndex = 3;
			this.lbMailto.TabStop = true;
			this.lbMailto.Text = "Jordan Vale";
			this.lbMailto.VisitedLinkColor = System.Drawing.Color.Navy;
			this.lbMailto.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbMailto_LinkClicked);
			// 
			// lbMod
			// 
			this.lbMod.AutoSize = true;
			this.lbMod.Location = new System.Drawing.Point(16, 160);
			this.lbMod.Name = "lbMod";
			this.lbMod.Size = new System.Drawing.Size(61, 16);
			this.lbMod.TabIndex = 4;
			this.lbMod.Text = "Modified: ";
			// 
			// txt_Info
			// 
			this.txt_Info.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt_Info.Location = new System.Drawing.Point(16, 208);
			this.txt_Info.Multiline = true;
			this.txt_Info.Name = "txt_Info";
			this.txt_Info.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txt_Info.Size = new System.Drawing.Size(264, 48);
			this.txt_Info.TabIndex = 5;
			// 
			// lbInfo
			// 
			this.lbInfo.AutoSize = true;
			this.lbInfo.LinkColor = System.Drawing.Color.Navy;
			this.lbInfo.Location = new System.Drawing.Point(16, 280);
			this.lbInfo.Name = "lbInfo";
			this.lbInfo.Size = new System.Drawing.Size(104, 16);
			this.lbInfo.TabIndex = 6;
			this.lbInfo.TabStop = true;
			this.lbInfo.Text = "More Information:";
			this.lbInfo.VisitedLinkColor = System.Drawing.Color.Navy;
			this.lbInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbInfo_LinkClicked);
			// 
			// cmdClose
			// 
			this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdClose.Location = new System.Drawing.Point(184, 272);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(96, 24);
			this.cmdClose.TabIndex = 7;
			this.cmdClose.Text = "&Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(16, 352);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(192, 32);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 8;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
			// 
			// lb_modified
			// 
			this.lb_modified.Location = new System.Drawing.Point(80, 160);
			this.lb_modified.Name = "lb_modified";
			this.lb_modified.Size = new System.Drawing.Size(200, 16);
			this.lb_modified.TabIndex = 10;
			// 
			// lbThanks
			// 
			this.lbThanks.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lbThanks.Location = new System.Drawing.Point(24, 312);
			this.lbThanks.Multiline = true;
			this.lbThanks.Name = "lbThanks";
			this.lbThanks.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.lbThanks.Size = new System.Drawing.Size(256, 32);
			this.lbThanks.TabIndex = 11;
			this.lbThanks.Text = "I\'d like to thank Lakeside Institute Archives for their continued support " +
				"of the MarcEdit project.";
			// 
			// frmAbout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(306, 392);
			this.Controls.Add(this.lbThanks);
			this.PAboutMarcEdit.Controls.Add(this.lb_modified);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.lbInfo);
			this.PAboutMarcEdit.Controls.Add(this.txt_Info);
			this.PAboutMarcEdit.Controls.Add(this.lbMod);
			this.PAbout.Controls.Add(this.lbMailto);
			this.PAbout.Controls.Add(this.lbAuthor);
			this.PAboutMarcEdit.Controls.Add(this.lbVersion);
			this.PAboutMarcEdit.Controls.Add(this.pictureBox1);
			// 
			// PAboutMarcEdit (the program) and PAbout (the author) share the top of the window;
			// the caller brings one to the front.
			// 
			this.PAboutMarcEdit.BackColor = System.Drawing.Color.White;
			this.PAboutMarcEdit.Location = new System.Drawing.Point(0, 0);
			this.PAboutMarcEdit.Name = "PAboutMarcEdit";
			this.PAboutMarcEdit.Size = new System.Drawing.Size(306, 264);
			this.PAbout.BackColor = System.Drawing.Color.White;
			this.PAbout.Location = new System.Drawing.Point(0, 0);
			this.PAbout.Name = "PAbout";
			this.PAbout.Size = new System.Drawing.Size(306, 264);
			this.Controls.Add(this.PAbout);
			this.Controls.Add(this.PAboutMarcEdit);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About MarcEdit.NET";
			this.Load += new System.EventHandler(this.frmAbout_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAbout_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Starting a Process whose FileName is a web address hands it to the shell, which opens it
		/// in the registered handler. The two handlers below work the same way.
		/// </summary>
		private void lbMailto_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Process LaunchEmail = new Process();
			LaunchEmail.StartInfo.FileName = "http://www.editor-support.example/marcedit/html/suggestions.html";
			LaunchEmail.Start();
		}

		private void lbInfo_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Process OpenSite = new Process();
			OpenSite.StartInfo.FileName = "http://www.editor-support.example/marcedit/html";
			OpenSite.Start();
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void frmAbout_Load(object sender, System.EventArgs e)
		{
			// The version is appended, not assigned, so the translated "Version:" text set in
			// LoadForm is kept. For example it becomes "Version:" followed by two spaces and the
			// product version.
			lbVersion.Text += ("  " + Application.ProductVersion);
			DateTime d = new DateTime();
			// The "modified" date shown is the last write time of the running executable file,
			// formatted with the current culture.
			d = File.GetLastWriteTime(System.Windows.Forms.Application.ExecutablePath);
			lb_modified.Text = d.ToString();
			// Unlike the labels in LoadForm, this text is always looked up, even for the default
			// language. The long English text is only the fallback.
			txt_Info.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"frmAbout","txt_info","The MarcEngine has been designed to support the MARC format, regardless of flavor (eg. MARC21, UNIMARC, etc.)" + System.Environment.NewLine + System.Environment.NewLine + "The MarcEngine has been designed to support the MARCXML Schema developed by the U.S. Library of Congress" + System.Environment.NewLine + System.Environment.NewLine + "The MarcEngine has been designed with an XML API to provide support for other XML schemas." + System.Environment.NewLine + System.Environment.NewLine +  "MarcEdit Z39.50 Yaz Client makes use of Index Data's Yaz Z39.50 library.  For Index Data license information, please see the MarcEdit help file under 3rd party software."+ System.Environment.NewLine + "MarcEdit includes SAXON.NET for XSLT 2.0 support.  Information on the SAXON license can be found at: http://www.saxonica.com/documentation/conditions/intro.html");
		}

		private void pictureBox2_Click(object sender, System.EventArgs e)
		{
			Process OpenLinks = new Process();
			OpenLinks.StartInfo.FileName = "http://www.lakeside-archives.example";
			OpenLinks.Start();
		}

		private void frmAbout_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is set in the designer, so Escape reaches this handler even when a child
			// control has focus.
			if (e.KeyCode == Keys.Escape)
				this.Close();
		}
	}
}
