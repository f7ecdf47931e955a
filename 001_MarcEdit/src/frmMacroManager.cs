/*
 * Keeps the list of editor macros in a tab-separated index file, _macros.txt, under the user data
 * path's macros folder. Each line holds a name, the path of the macro's script file and an
 * optional shortcut. The list view is the working copy: each action edits its rows, SaveMacros
 * rewrites the whole index from them, and LoadMacros reads it back. New macros are copies of
 * template.txt, editing opens the script in frmScript, and shortcuts come from cmb_assign. When
 * the form closes it calls SetMacros on objEditor, so objEditor must be assigned before then.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Security.Principal;
using System.Runtime.InteropServices;

namespace MarcEdit
{
	public class frmMacroManager : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbMacro;
		private System.Windows.Forms.Label lbActions;
		private System.Windows.Forms.LinkLabel lnkNew;
		private System.Windows.Forms.LinkLabel lnkDelete;
		private System.Windows.Forms.LinkLabel lnkEdit;
		private System.Windows.Forms.LinkLabel lnkKey;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.ListView lstMacros;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ComboBox cmb_assign;
		internal meEditor objEditor;
		private System.ComponentModel.Container components = null;

		public frmMacroManager()
		{
			InitializeComponent();
			LoadForm();
			// SizeLabels runs here and again in the Load handler.
			cglobal.mglobal.SizeLabels(this);
		}

		internal void LoadForm()
		{
			SuspendLayout();
			cglobal.mglobal.SetFont(this);
			if (cglobal.gLanguage != "us-english.xml")
			{
				lbMacro.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"frmMacroManager","lbMacro","Macros:");
				lbActions.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"frmMacroManager","lbActions","Actions:");
				lnkNew.Text= cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"frmMacroManager","lnkNew","Create New Macro");
				lnkDelete.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"frmMacroManager","lnkDelete","Delete Selected Macro");
				lnkEdit.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"frmMacroManager","lnkEdit","Edit Selected Macro");
				lnkKey.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"frmMacroManager","lnkKey","Key Assignment");
				cmdClose.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"global","buttons/close","&Close");
				Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"frmMacroManager","title","MarcEditor Macro Manager",true);
			}
			ResumeLayout(false);
		}

		protected override void Dispose( bool disposing )
		{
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
			this.lbMacro = new System.Windows.Forms.Label();
			this.lbActions = new System.Windows.Forms.Label();
			this.lnkNew = new System.Windows.Forms.LinkLabel();
			this.lnkDelete = new System.Windows.Forms.LinkLabel();
			this.lnkEdit = new System.Windows.Forms.LinkLabel();
			this.lnkKey = new System.Windows.Forms.LinkLabel();
			this.cmdClose = new System.Windows.Forms.Button();
			this.lstMacros = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.cmb_assign = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// lbMacro
			// 
			this.lbMacro.AutoSize = true;
			this.lbMacro.Location = new System.Drawing.Point(16, 8);
			this.lbMacro.Name = "lbMacro";
			this.lbMacro.Size = new System.Drawing.Size(55, 18);
			this.lbMacro.TabIndex = 0;
			this.lbMacro.Text = "Macros:";
			// 
			// lbActions
			// 
			this.lbActions.AutoSize = true;
			this.lbActions.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbActions.Location = new System.Drawing.Point(24, 160);
			this.lbActions.Name = "lbActions";
			this.lbActions.Size = new System.Drawing.Size(64, 18);
			this.lbActions.TabIndex = 2;
			this.lbActions.Text = "Actions:";
			// 
			// lnkNew
			// 
			this.lnkNew.AutoSize = true;
			this.lnkNew.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lnkNew.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkNew.LinkColor = System.Drawing.Color.Navy;
			this.lnkNew.Location = new System.Drawing.Point(40, 184);
			this.lnkNew.Name = "lnkNew";
			this.lnkNew.Size = new System.Drawing.Size(115, 18);
			this.lnkNew.TabIndex = 3;
			this.lnkNew.TabStop = true;
			this.lnkNew.Text = "Create New Macro";
			this.lnkNew.VisitedLinkColor = System.Drawing.Color.Navy;
			this.lnkNew.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNew_LinkClicked);
			// 
			// lnkDelete
			// 
			this.lnkDelete.AutoSize = true;
			this.lnkDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lnkDelete.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkDelete.LinkColor = System.Drawing.Color.Navy;
			this.lnkDelete.Location = new System.Drawing.Point(40, 208);
			this.lnkDelete.Name = "lnkDelete";
			this.lnkDelete.Size = new System.Drawing.Size(140, 18);
			this.lnkDelete.TabIndex = 4;
			this.lnkDelete.TabStop = true;
			this.lnkDelete.Text = "Delete Selected Macro";
			this.lnkDelete.VisitedLinkColor = System.Drawing.Color.Navy;
			this.lnkDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDelete_LinkClicked);
			// 
			// lnkEdit
			// 
			this.lnkEdit.AutoSize = true;
			this.lnkEdit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lnkEdit.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkEdit.LinkColor = System.Drawing.Color.Navy;
			this.lnkEdit.Location = new System.Drawing.Point(40, 232);
			this.lnkEdit.Name = "lnkEdit";
			this.lnkEdit.Size = new System.Drawing.Size(126, 18);
			this.lnkEdit.TabIndex = 5;
			this.lnkEdit.TabStop = true;
			this.lnkEdit.Text = "Edit Selected Macro";
			this.lnkEdit.VisitedLinkColor = System.Drawing.Color.Navy;
			this.lnkEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEdit_LinkClicked);
			// 
			// lnkKey
			// 
			this.lnkKey.AutoSize = true;
			this.lnkKey.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lnkKey.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkKey.LinkColor = System.Drawing.Color.Navy;
			this.lnkKey.Location = new System.Drawing.Point(40, 256);
			this.lnkKey.Name = "lnkKey";
			this.lnkKey.Size = new System.Drawing.Size(104, 18);
			this.lnkKey.TabIndex = 6;
			this.lnkKey.TabStop = true;
			this.lnkKey.Text = "Key Assignment";
			this.lnkKey.VisitedLinkColor = System.Drawing.Color.Navy;
			this.lnkKey.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkKey_LinkClicked);
			// 
			// cmdClose
			// 
			this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdClose.Location = new System.Drawing.Point(120, 320);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(96, 24);
			this.cmdClose.TabIndex = 7;
			this.cmdClose.Text = "&Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// lstMacros
			// 
			this.lstMacros.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2,
																						this.columnHeader3});
			this.lstMacros.FullRowSelect = true;
			this.lstMacros.GridLines = true;
			this.lstMacros.Location = new System.Drawing.Point(16, 32);
			this.lstMacros.MultiSelect = false;
			this.lstMacros.Name = "lstMacros";
			this.lstMacros.Size = new System.Drawing.Size(296, 112);
			this.lstMacros.TabIndex = 8;
			this.lstMacros.UseCompatibleStateImageBehavior = false;
			this.lstMacros.View = System.Windows.Forms.View.Details;
			this.lstMacros.SelectedIndexChanged += new System.EventHandler(this.lstMacros_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 84;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Path";
			this.columnHeader2.Width = 135;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Shortcut";
			this.columnHeader3.Width = 69;
			// 
			// cmb_assign
			// 
			this.cmb_assign.Items.AddRange(new object[] {
															"ALT+F1",
															"ALT+F2",
															"ALT+F3",
															"ALT+F4",
															"ALT+F5",
															"ALT+F6",
															"ALT+F7",
															"ALT+F8",
															"ALT+F9",
															"ALT+F10",
															"NONE"});
			this.cmb_assign.Location = new System.Drawing.Point(72, 280);
			this.cmb_assign.Name = "cmb_assign";
			this.cmb_assign.Size = new System.Drawing.Size(72, 26);
			this.cmb_assign.TabIndex = 9;
			// 
			// frmMacroManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(322, 352);
			this.Controls.Add(this.cmb_assign);
			this.Controls.Add(this.lstMacros);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.lnkKey);
			this.Controls.Add(this.lnkEdit);
			this.Controls.Add(this.lnkDelete);
			this.Controls.Add(this.lnkNew);
			this.Controls.Add(this.lbActions);
			this.Controls.Add(this.lbMacro);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmMacroManager";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MarcEditor Macro Manager";
			this.Closed += new System.EventHandler(this.frmMacroManager_Closed);
			this.Load += new System.EventHandler(this.frmMacroManager_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmMacroManager_Load(object sender, System.EventArgs e)
		{
			cglobal.mglobal.SizeLabels(this);
			LoadMacros();
		}

		/// <summary>
		/// The list is cleared first, so a missing index file leaves it empty.
		/// </summary>
		private void LoadMacros()
		{
			lstMacros.Items.Clear();
			if (!File.Exists(cglobal.mglobal.UserDataPath () + "macros" +  mglobal.gslash + "_macros.txt"))
				return;
			// The reader is opened outside the try, so a failure to open the file goes back to the
			// caller.
			StreamReader macroFile = new StreamReader(cglobal.mglobal.UserDataPath () + "macros" + mglobal.gslash + "_macros.txt",Encoding.UTF8);
			try
			{
				if (File.Exists(cglobal.mglobal.UserDataPath () + "macros" +  mglobal.gslash + "_macros.txt"))
				{
					string s = "";
					while(macroFile.Peek() > -1)
					{
						s = macroFile.ReadLine();
						// Blank lines are skipped. A line with fewer than three tab-separated
						// fields throws at l[1] or l[2]. The catch then closes the reader, keeping
						// the rows read so far and dropping the rest. Fields after the third are
						// ignored.
						if (s.Trim().Length > 0)
						{
							string[] l = s.Split("\t".ToCharArray());
							ListViewItem t = new ListViewItem(l[0]);
							t.SubItems.Add(l[1]);
							t.SubItems.Add(l[2]);
							lstMacros.Items.Add(t);
						}
					}
					macroFile.Close();	
				}
			}
			catch
			{
				macroFile.Close();
			}
		}

		private void SaveMacros()
		{
			// An empty name means no new entry is added, so this overload only writes back the
			// current rows.
			SaveMacros("","","");
		}

		private void SaveMacros(string newMacroName, string newMacroPath)
		{
			SaveMacros(newMacroName,newMacroPath,"");
		}

		/// <summary>
		/// Passing false for append truncates the index before anything is written. If a write
		/// fails, the catch closes the file and it holds only the lines written so far.
		/// </summary>
		private void SaveMacros(string newMacroName, string newMacroPath, string newMacroShort)
		{
			StreamWriter macroFile = new StreamWriter(cglobal.mglobal.UserDataPath () + "macros" + mglobal.gslash + "_macros.txt",false,Encoding.UTF8);
			try
			{
				string s="";
				for(int i=0;i<lstMacros.Items.Count;i++)
				{
					s = lstMacros.Items[i].Text + "\t" + lstMacros.Items[i].SubItems[1].Text + "\t" + lstMacros.Items[i].SubItems[2].Text;
					// Trim also strips tabs, so a row whose three fields are all blank is left
					// out.
					if (s.Trim().Length > 0)
						macroFile.WriteLine(s);
				}

				if (newMacroName.Trim().Length > 0)
				{
					s = newMacroName + "\t" + newMacroPath + "\t" + newMacroShort;
					macroFile.WriteLine(s);
				}
				macroFile.Close();	
			}
			catch
			{
				macroFile.Close();
			}
		}

		private void lnkDelete_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if (lstMacros.SelectedItems.Count > 0)
			{
				try
				{
					// The script file is deleted only if it exists, and any error is swallowed.
					// The index entry is removed even when the file delete fails.
					if (File.Exists(lstMacros.Items[lstMacros.SelectedIndices[0]].SubItems[1].Text))
						File.Delete (lstMacros.Items[lstMacros.SelectedIndices[0]].SubItems[1].Text);
				}
				catch
				{}
				lstMacros.Items[lstMacros.SelectedIndices[0]].Remove();
				// Saving and then reloading rebuilds the list from the rewritten index.
				SaveMacros();
				LoadMacros();
			}
			else
			{
				MessageBox.Show("You must select an item to delete.","MarcEdit");
			}
		}

		private void lnkNew_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string name = "";
			DateTime dt = DateTime.Now;
			if (InputBox.ShowInputBox("Enter Macro Name", "MarcEdit", out name) == DialogResult.OK)
			{
				// The file name is built from the current time. Year, month and day are separated
				// by underscores, then hour, minute and second follow as two digits each with no
				// separator, then milliseconds without padding. For example, 9:05:03 and 7 ms
				// gives "090503" followed by "7".
				string fName = (cglobal.mglobal.UserDataPath () + "macros" + mglobal.gslash + "macrofile-" + dt.Year.ToString("0000") +
					"_" + dt.Month.ToString("00") + "_" + dt.Day.ToString("00") + "_" + dt.Hour.ToString("00") + dt.Minute.ToString("00")
					+ dt.Second.ToString("00") + dt.Millisecond.ToString() + ".txt");
				// The new macro starts as a copy of template.txt.
				File.Copy (cglobal.mglobal.UserDataPath () + "macros" + mglobal.gslash + "template.txt",fName,true);  
				// The template copy is made before the name is checked, so an empty name leaves a
				// copied file with no index entry.
				SaveMacros(name,fName);
				LoadMacros();
			}
		}

		private void lnkEdit_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			frmScript objScript = new frmScript();

			if (lstMacros.SelectedItems.Count > 0)
			{
				// The script is read from the path in the second column. The index is not reloaded
				// afterwards, because editing does not change it.
				objScript.gfilename = lstMacros.Items[lstMacros.SelectedIndices[0]].SubItems[1].Text;
				StreamReader macroFile = new StreamReader(lstMacros.Items[lstMacros.SelectedIndices[0]].SubItems[1].Text,Encoding.UTF8);
				objScript.txtScript.Text = macroFile.ReadToEnd();
				objScript.pbchanged = false;
				macroFile.Close();
				objScript.ShowDialog();
			}
			else
			{
				MessageBox.Show("You must select an item to edit.","MarcEdit");
			}
		}

		private void lstMacros_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Clearing the selection also raises this event. SelectedIndices[0] then throws,
				// and the empty catch ignores it.
				string c = lstMacros.Items[lstMacros.SelectedIndices[0]].SubItems[2].Text;
				if (c.Trim().Length > 0)
				{
					// The comparison ignores case. For example, "ALT+F3" becomes "alt+f3" and
					// selects item 2. An empty shortcut leaves the combo box as it was instead of
					// selecting NONE.
					switch(c.ToLower())
					{
						case "alt+f1":
							cmb_assign.SelectedIndex = 0;
							break;
						case "alt+f2":
							cmb_assign.SelectedIndex = 1;
							break;
						case "alt+f3":
							cmb_assign.SelectedIndex = 2;
							break;
						case "alt+f4":
							cmb_assign.SelectedIndex = 3;
							break;
						case "alt+f5":
							cmb_assign.SelectedIndex = 4;
							break;
						case "alt+f6":
							cmb_assign.SelectedIndex = 5;
							break;
						case "alt+f7":
							cmb_assign.SelectedIndex = 6;
							break;
						case "alt+f8":
							cmb_assign.SelectedIndex = 7;
							break;
						case "alt+f9":
							cmb_assign.SelectedIndex = 8;
							break;
						case "alt+f10":
							cmb_assign.SelectedIndex = 9;
							break;
					}
				}
			}
			catch{}
		}

		private void lnkKey_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Text typed into the combo box that matches no item gives SelectedIndex -1, so
			// nothing is stored.
			if (lstMacros.SelectedIndices.Count >0 && cmb_assign.SelectedIndex > -1)
			{
				// Choosing NONE stores an empty shortcut. Any other item's text is stored as
				// shown. Reloading afterwards clears the selection.
				if (cmb_assign.Items[cmb_assign.SelectedIndex].ToString() == "NONE")
					lstMacros.Items[lstMacros.SelectedIndices[0]].SubItems[2].Text = "";
				else
					lstMacros.Items[lstMacros.SelectedIndices[0]].SubItems[2].Text = cmb_assign.Items[cmb_assign.SelectedIndex].ToString();
				SaveMacros();
				LoadMacros();
			}
		}

		private void frmMacroManager_Closed(object sender, System.EventArgs e)
		{
			objEditor.SetMacros();
		}
	}
}
