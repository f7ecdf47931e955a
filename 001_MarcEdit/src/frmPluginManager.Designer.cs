using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
	public partial class frmPluginManager : Form
	{
		private IContainer components = null;

		private Label label1;

		private ListView lst_plugins;

		private ColumnHeader ch1;

		private ColumnHeader ch2;

		private ColumnHeader c3;

		private Button cmddownload;

		private Button cmdClose;

		private ListView lstInstalled;

		private ColumnHeader columnHeader1;

		private ColumnHeader columnHeader2;

		private ColumnHeader columnHeader3;

		private Label label2;

		private Button cmdRemove;

		private ColumnHeader c4;

		private ColumnHeader columnHeader4;

		private ColumnHeader c5;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			label1 = new Label();
			lst_plugins = new ListView();
			ch1 = new ColumnHeader();
			ch2 = new ColumnHeader();
			c3 = new ColumnHeader();
			c4 = new ColumnHeader();
			c5 = new ColumnHeader();
			cmddownload = new Button();
			cmdClose = new Button();
			lstInstalled = new ListView();
			columnHeader1 = new ColumnHeader();
			columnHeader2 = new ColumnHeader();
			columnHeader3 = new ColumnHeader();
			columnHeader4 = new ColumnHeader();
			label2 = new Label();
			cmdRemove = new Button();
			SuspendLayout();
			label1.AutoSize = true;
			label1.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			label1.Location = new Point(15, 21);
			label1.Margin = new Padding(4, 0, 4, 0);
			label1.Name = "label1";
			label1.Size = new Size(159, 20);
			label1.TabIndex = 0;
			label1.Text = "Available Plugins:";
			lst_plugins.Columns.AddRange(new ColumnHeader[5] { ch1, ch2, c3, c4, c5 });
			lst_plugins.FullRowSelect = true;
			lst_plugins.GridLines = true;
			lst_plugins.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			lst_plugins.Location = new Point(18, 64);
			lst_plugins.Margin = new Padding(4, 4, 4, 4);
			lst_plugins.Name = "lst_plugins";
			lst_plugins.Size = new Size(749, 138);
			lst_plugins.Sorting = SortOrder.Ascending;
			lst_plugins.TabIndex = 1;
			lst_plugins.UseCompatibleStateImageBehavior = false;
			lst_plugins.View = View.Details;
			lst_plugins.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(lst_plugins_ItemSelectionChanged);
			lst_plugins.SelectedIndexChanged += new System.EventHandler(lst_plugins_SelectedIndexChanged);
			lst_plugins.MouseDown += new MouseEventHandler(lst_plugins_MouseDown);
			ch1.Text = "Plugin Name";
			ch1.Width = 141;
			ch2.Text = "URL";
			ch2.Width = 170;
			c3.Text = "File Size";
			c3.Width = 100;
			c4.Text = "Version #:";
			c4.Width = 104;
			c5.Text = "MarcEdit Version Number";
			c5.Width = 230;
			cmddownload.Enabled = false;
			cmddownload.Location = new Point(150, 437);
			cmddownload.Margin = new Padding(4, 4, 4, 4);
			cmddownload.Name = "cmddownload";
			cmddownload.Size = new Size(128, 39);
			cmddownload.TabIndex = 2;
			cmddownload.Text = "Download";
			cmddownload.UseVisualStyleBackColor = true;
			cmddownload.Click += new System.EventHandler(cmddownload_Click);
			cmdClose.Location = new Point(493, 437);
			cmdClose.Margin = new Padding(4, 4, 4, 4);
			cmdClose.Name = "cmdClose";
			cmdClose.Size = new Size(128, 39);
			cmdClose.TabIndex = 3;
			cmdClose.Text = "Close";
			cmdClose.UseVisualStyleBackColor = true;
			cmdClose.Click += new System.EventHandler(cmdClose_Click);
			lstInstalled.CheckBoxes = true;
			lstInstalled.Columns.AddRange(new ColumnHeader[4] { columnHeader1, columnHeader2, columnHeader3, columnHeader4 });
			lstInstalled.FullRowSelect = true;
			lstInstalled.GridLines = true;
			lstInstalled.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			lstInstalled.Location = new Point(19, 270);
			lstInstalled.Margin = new Padding(4, 4, 4, 4);
			lstInstalled.Name = "lstInstalled";
			lstInstalled.Size = new Size(748, 138);
			lstInstalled.TabIndex = 5;
			lstInstalled.UseCompatibleStateImageBehavior = false;
			lstInstalled.View = View.Details;
			lstInstalled.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(lstInstalled_ItemSelectionChanged);
			lstInstalled.SelectedIndexChanged += new System.EventHandler(lstInstalled_SelectedIndexChanged);
			lstInstalled.MouseDown += new MouseEventHandler(lstInstalled_MouseDown);
			columnHeader1.Text = "Remove?";
			columnHeader1.Width = 87;
			columnHeader2.Text = "Plugin Name";
			columnHeader2.Width = 250;
			columnHeader3.Text = "Class Name";
			columnHeader3.Width = 176;
			columnHeader4.Text = "Version #:";
			columnHeader4.Width = 221;
			label2.AutoSize = true;
			label2.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			label2.Location = new Point(16, 228);
			label2.Margin = new Padding(4, 0, 4, 0);
			label2.Name = "label2";
			label2.Size = new Size(154, 20);
			label2.TabIndex = 4;
			label2.Text = "Installed Plugins:";
			cmdRemove.Enabled = false;
			cmdRemove.Location = new Point(322, 437);
			cmdRemove.Margin = new Padding(4, 4, 4, 4);
			cmdRemove.Name = "cmdRemove";
			cmdRemove.Size = new Size(128, 39);
			cmdRemove.TabIndex = 6;
			cmdRemove.Text = "Remove";
			cmdRemove.UseVisualStyleBackColor = true;
			cmdRemove.Click += new System.EventHandler(cmdRemove_Click);
			AutoScaleDimensions = new System.Drawing.SizeF(120f, 120f);
			AutoScaleMode = AutoScaleMode.Dpi;
			BackColor = Color.White;
			ClientSize = new Size(770, 501);
			Controls.Add(cmdRemove);
			Controls.Add(lstInstalled);
			Controls.Add(label2);
			Controls.Add(cmdClose);
			Controls.Add(cmddownload);
			Controls.Add(lst_plugins);
			Controls.Add(label1);
			Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Margin = new Padding(5, 5, 5, 5);
			Name = "frmPluginManager";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Plugin Manager";
			Load += new System.EventHandler(frmPluginManager_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
