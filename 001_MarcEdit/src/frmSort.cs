/*
 * Dialog where the user picks which fields the editor's custom sort should leave alone. On load,
 * the full field list comes from LoadList, and the exclusions saved under the "customsort" setting
 * (separated by ';') are taken out of it and shown in the exclude list. The arrow icons move
 * entries between the two lists, either one selected entry or a typed numeric range. OK saves the
 * open editor's text to a temporary file, stores the exclusions, runs SortCustomFields and loads
 * the sorted file back into the calling editor. pCaller must be set before OK is clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MarcEdit
	{
	/// <summary>
	/// Summary description for frmSort.
	/// </summary>
	public class frmSort : System.Windows.Forms.Form
		{
		private System.Windows.Forms.Label lb_title;
		private System.Windows.Forms.Label lb_fields;
		private System.Windows.Forms.ListBox lst_fields;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label lbExclude;
		private System.Windows.Forms.Button cmd_OK;
		private System.Windows.Forms.Button cmd_Close;
		private System.Windows.Forms.ListBox lst_exclude;
		private System.Windows.Forms.TextBox txt_field;
		/// <summary>
		/// Editor that OK saves from and loads the sorted result into; OK reads it without a null
		/// check.
		/// </summary>
		public meEditor pCaller = null;
		private System.Windows.Forms.PictureBox cmd_reset;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmSort()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();		
			this.LoadForm();	
		}
		internal void LoadForm()
		{
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSort));
			this.lb_title = new System.Windows.Forms.Label();
			this.lb_fields = new System.Windows.Forms.Label();
			this.lst_fields = new System.Windows.Forms.ListBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lst_exclude = new System.Windows.Forms.ListBox();
			this.lbExclude = new System.Windows.Forms.Label();
			this.cmd_OK = new System.Windows.Forms.Button();
			this.cmd_Close = new System.Windows.Forms.Button();
			this.txt_field = new System.Windows.Forms.TextBox();
			this.cmd_reset = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmd_reset)).BeginInit();
			this.SuspendLayout();
			// 
			// lb_title
			// 
			this.lb_title.AutoSize = true;
			this.lb_title.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_title.Location = new System.Drawing.Point(8, 8);
			this.lb_title.Name = "lb_title";
			this.lb_title.Size = new System.Drawing.Size(262, 18);
			this.lb_title.TabIndex = 0;
			this.lb_title.Text = "Select Fields to Exclude from Sorting";
			// 
			// lb_fields
			// 
			this.lb_fields.AutoSize = true;
			this.lb_fields.Location = new System.Drawing.Point(24, 40);
			this.lb_fields.Name = "lb_fields";
			this.lb_fields.Size = new System.Drawing.Size(75, 18);
			this.lb_fields.TabIndex = 1;
			this.lb_fields.Text = "Sort Fields:";
			// 
			// lst_fields
			// 
			this.lst_fields.ItemHeight = 18;
			this.lst_fields.Location = new System.Drawing.Point(24, 96);
			this.lst_fields.Name = "lst_fields";
			this.lst_fields.Size = new System.Drawing.Size(96, 58);
			this.lst_fields.Sorted = true;
			this.lst_fields.TabIndex = 2;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(144, 65);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(24, 24);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 3;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(144, 97);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(24, 24);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox2.TabIndex = 4;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
			// 
			// lst_exclude
			// 
			this.lst_exclude.ItemHeight = 18;
			this.lst_exclude.Location = new System.Drawing.Point(200, 64);
			this.lst_exclude.Name = "lst_exclude";
			this.lst_exclude.Size = new System.Drawing.Size(96, 94);
			this.lst_exclude.Sorted = true;
			this.lst_exclude.TabIndex = 5;
			// 
			// lbExclude
			// 
			this.lbExclude.AutoSize = true;
			this.lbExclude.Location = new System.Drawing.Point(200, 40);
			this.lbExclude.Name = "lbExclude";
			this.lbExclude.Size = new System.Drawing.Size(98, 18);
			this.lbExclude.TabIndex = 6;
			this.lbExclude.Text = "Exclude Fields:";
			// 
			// cmd_OK
			// 
			this.cmd_OK.Location = new System.Drawing.Point(73, 176);
			this.cmd_OK.Name = "cmd_OK";
			this.cmd_OK.Size = new System.Drawing.Size(72, 30);
			this.cmd_OK.TabIndex = 2;
			this.cmd_OK.Text = "OK";
			this.cmd_OK.Click += new System.EventHandler(this.cmd_OK_Click);
			// 
			// cmd_Close
			// 
			this.cmd_Close.Location = new System.Drawing.Point(169, 176);
			this.cmd_Close.Name = "cmd_Close";
			this.cmd_Close.Size = new System.Drawing.Size(72, 30);
			this.cmd_Close.TabIndex = 3;
			this.cmd_Close.Text = "Close";
			this.cmd_Close.Click += new System.EventHandler(this.cmd_Close_Click);
			// 
			// txt_field
			// 
			this.txt_field.Location = new System.Drawing.Point(24, 64);
			this.txt_field.Name = "txt_field";
			this.txt_field.Size = new System.Drawing.Size(96, 25);
			this.txt_field.TabIndex = 1;
			this.txt_field.TextChanged += new System.EventHandler(this.txt_field_TextChanged);
			// 
			// cmd_reset
			// 
			this.cmd_reset.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmd_reset.Image = ((System.Drawing.Image)(resources.GetObject("cmd_reset.Image")));
			this.cmd_reset.Location = new System.Drawing.Point(144, 127);
			this.cmd_reset.Name = "cmd_reset";
			this.cmd_reset.Size = new System.Drawing.Size(24, 24);
			this.cmd_reset.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.cmd_reset.TabIndex = 7;
			this.cmd_reset.TabStop = false;
			this.cmd_reset.Click += new System.EventHandler(this.cmd_reset_Click);
			// 
			// frmSort
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(314, 224);
			this.Controls.Add(this.cmd_reset);
			this.Controls.Add(this.txt_field);
			this.Controls.Add(this.cmd_Close);
			this.Controls.Add(this.cmd_OK);
			this.Controls.Add(this.lbExclude);
			this.Controls.Add(this.lst_exclude);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lst_fields);
			this.Controls.Add(this.lb_fields);
			this.Controls.Add(this.lb_title);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmSort";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Custom Sort Wizard";
			this.Load += new System.EventHandler(this.frmSort_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmd_reset)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void frmSort_Load(object sender, System.EventArgs e)
		{
			//Resizes the labels based on the user's DPI
			cglobal.mglobal.SizeLabels(this);
			// The full list must be loaded before the saved exclusions are removed from it.
			cglobal.mglobal.LoadList(this.lst_fields);
			
			string strHold = "";
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings",
				"customsort", "", ref strHold);
			if(strHold.Trim().Length > 0)
			{
				// Each saved piece is removed from the field list only when an exact
				// (case-insensitive) match exists, but AddRange below adds every piece, including
				// empty ones and ones never found.
				string[] strArray = strHold.Split(";".ToCharArray());
				for(int i=0;i<strArray.Length;i++)
				{
					try
					{
						if (strArray[i].Length > 0)
						{
							int nIndex = lst_fields.FindStringExact(strArray[i]);
							if (nIndex > -1)
							{
								lst_fields.Items.RemoveAt(nIndex);
							}
						}
					}
					catch
					{
					}
				}
				lst_exclude.Items.AddRange(strArray);
				
			}
			this.txt_field.Focus();
		}

		private void cmd_Close_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			//checks to see if the user has entered a range of values to exclude
			if (this.txt_field.Text.IndexOf("-") > -1)
			{
				
				// A range such as "600-650" runs every number from 600 to 650 and moves each field
				// whose entry starts with that number padded to three digits (e.g. 5 becomes
				// "005"). Input with no number on either side of the dash is ignored here.
				string[] strArrayField = this.txt_field.Text.Split("-".ToCharArray());
				int nStart, nEnd;
				if (!int.TryParse(strArrayField[0].Trim(), out nStart) || !int.TryParse(strArrayField[1].Trim(), out nEnd))
				{
					return;
				}
				for(int fline = nStart; fline <= nEnd; fline++)
				{
					// FindString matches by prefix and returns only the first hit, so for each
					// number at most one entry is moved; with "5-7" it looks for "005", "006" and
					// "007".
					int nIndex = lst_fields.FindString(fline.ToString().PadLeft(3, '0'),0);
					if (nIndex > -1)
					{
						// Selecting the entry lets SelectedItem and SelectedIndex name the same
						// entry for both the copy and the removal.
						lst_fields.SetSelected(nIndex, true);
						lst_exclude.Items.Add(lst_fields.SelectedItem.ToString());
						lst_fields.Items.RemoveAt(lst_fields.SelectedIndex);
					}
				}
			}
			else
			{
				// Without a dash, only the entry currently selected in the field list is moved,
				// such as the one picked by typing in the text box.
				if (this.lst_fields.SelectedIndex > -1)
				{
					lst_exclude.Items.Add(lst_fields.SelectedItem.ToString());
					lst_fields.Items.RemoveAt(lst_fields.SelectedIndex);
				}
				
			}

		}

		private void pictureBox2_Click(object sender, System.EventArgs e)
		{
			if (this.lst_exclude.SelectedIndex > -1)
			{
				this.lst_fields.Items.Add(this.lst_exclude.SelectedItem.ToString());
				this.lst_exclude.Items.RemoveAt(this.lst_exclude.SelectedIndex);
			}
		}

		private void txt_field_TextChanged(object sender, System.EventArgs e)
		{
			// Typing a prefix such as "24" selects the first field beginning with it, ready for
			// the move icon.
			int nIndex = lst_fields.FindString(this.txt_field.Text,0);
			if (nIndex > -1)
			{
				lst_fields.SetSelected(nIndex, true);
			}
		}

		private void cmd_OK_Click(object sender, System.EventArgs e)
		{
			string strFile = "";
			string strResult = "";
			meedit60.meedit60 p_out = new meedit60.meedit60();
			strFile = cglobal.mglobal.GenerateTempFile();
			// The editor's current text is written to the temporary file that SortCustomFields
			// reads from.
			pCaller.SaveFile(strFile, false, false);
			string[] excludefields = new string[this.lst_exclude.Items.Count];
			this.lst_exclude.Items.CopyTo(excludefields, 0);
			p_out.FileEncoding = pCaller.pEncoding;
			string ex = string.Join(";", excludefields);
			// The exclusions are stored before sorting, so they are kept even if the sort returns
			// nothing.
			cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "customsort", ex);
			strResult = p_out.SortCustomFields(ref strFile, ref excludefields);
			// A non-empty return is the path of the sorted file; an empty one means no result, and
			// the temporary input is deleted.
			if (strResult.Length > 0)
			{
				pCaller.LoadFile(strResult, false, false, true);
				// The temporary input file is kept in gTempSpecial, not deleted, when the sort
				// succeeds.
				pCaller.gTempSpecial = strFile;
				pCaller.SetMenus(false);
				if((pCaller.IsPreview == false) || (pCaller.LoadOverride == true))
				{
					// Any earlier working file is deleted before gModFile is pointed at the new
					// sorted file.
					if ((pCaller.gModFile != "") && (System.IO.File.Exists(pCaller.gModFile)))
					{
						System.IO.File.Delete(pCaller.gModFile);
					}
					pCaller.gModFile = strResult;
					
				}
				else
				{
					if ((pCaller.gModFile != "") && (System.IO.File.Exists(pCaller.gModFile)))
					{
						System.IO.File.Delete(pCaller.gModFile);
					}
					pCaller.gModFile = strResult;
					// In preview mode LoadFile above has already refreshed the preview from this file.
					
				}

			}
			else
			{
				System.IO.File.Delete(strFile);
			}
			// Runs on both outcomes, and the dialog then closes.
			pCaller.SetMenus(false);
			this.Close();
		}

		private void cmd_reset_Click(object sender, System.EventArgs e)
		{
			// Reset restores the full field list and empties the exclusions on screen only; the
			// saved setting is unchanged until OK.
			this.lst_fields.Items.Clear();
			this.lst_exclude.Items.Clear();
			cglobal.mglobal.LoadList(this.lst_fields);	

		}


	}
}
