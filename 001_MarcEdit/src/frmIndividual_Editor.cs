/*
 * Shows one MARC record as a column of editable rows, one per field, each with add, delete, up and
 * down icons and boxes for the tag, two indicators and the data. LoadFile parses mnemonic text
 * lines into rows through AddForm, and the Save handler writes the rows back out in the same "=tag
 * indicators data" layout. The list fields and the controls on canvas stay in step: row i sits at
 * y = 5 + 40·i. Inserting or deleting never moves a control; it shifts text between rows and
 * either appends a row at the end or drops the last one. Handlers find the row that was clicked by
 * matching window handles through FindIndex.
 */
#region

using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib.Zip;

#endregion

namespace MarcEdit
{
	public class frmIndividual_Editor : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Cleared by LoadFile once a template or record has been read.
        /// </summary>
        internal bool hasChanged = false;
        /// <summary>
        /// Wraps pqstring; the term search handler clears it before its dialog and reads it
        /// afterwards.
        /// </summary>
        public string Query_String { get { return pqstring; } set { pqstring = value; } }        
        
        internal string pqstring = "";

        private Panel canvas;
		/// <summary>
		/// One strMARCFIELD per row, in on-screen order; the index here is the row number used by
		/// FindIndex, AddForm and DeleteField.
		/// </summary>
		private System.Collections.ArrayList fields = new System.Collections.ArrayList();
        private ContextMenu contextMenu2;

        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem mnuFileDefault;
        private MenuItem menuItem4;
        private MenuItem mnuFileBooks;
        private MenuItem mnuFileSerials;
        private MenuItem menuItem7;
        private MenuItem mnuEdit;
        private MenuItem mnuInsertALA;
        private MenuItem menuItem15;
        private MenuItem mnuInsert;
        private MenuItem mnuDelete;
        private MenuItem menuItem12;
        private MenuItem mnuAbout;
        private MenuItem menuItem23;
        private MenuItem mnuEditValidate;
        private MenuItem mnuAbove;
        private MenuItem mnuInsertbelow;
        private MenuItem menuItem10;
        private MenuItem menuItem9;
        private MenuItem menuItem11;
        private MenuItem mnuFileExit;
		private MenuItem mnuFileVisual;
		private MenuItem mnuFileCartographic;
		private MenuItem mnuFileSound;
        private MenuItem mnuFileScore;
		private MenuItem mnuFileElectronic;
		private MenuItem mnuFileMixed;
        private MenuItem mnuEdit_Search_Subject;

		/// <summary>
		/// Groups the eight controls of one row. It is a struct, so copies taken out of fields
		/// still point to the same control objects, and text set through a copy shows on screen.
		/// </summary>
		internal struct strMARCFIELD
		{
			internal PictureBox pic_add;
			internal PictureBox pic_delete;
			internal PictureBox pic_up;
			internal PictureBox pic_down;
			internal TextBox txt_field;
			internal TextBox txt_ind1;
			internal TextBox txt_ind2;
			internal TextBox txt_data;

			internal strMARCFIELD(PictureBox add, PictureBox delete, PictureBox up, PictureBox down, TextBox a, TextBox b, TextBox c, TextBox d)
			{
				pic_add = add;
				pic_delete = delete;
				pic_up = up;
				pic_down = down;
				txt_field = a;
				txt_ind1 = b;
				txt_ind2 = c;
				txt_data = d;
			}
		}

		public frmIndividual_Editor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            //set up context meun
            MenuItem test = mnuEdit.CloneMenu();
            // The items come from a clone, so the main Edit menu keeps its own items, while the
            // row controls share this context menu with the same click handlers.
            MenuItem[] mi = new MenuItem[test.MenuItems.Count];
            test.MenuItems.CopyTo(mi, 0);
            this.contextMenu2 = new System.Windows.Forms.ContextMenu(mi);

		}

		private void frmIndividual_Editor_Load(object sender, System.EventArgs e)
		{
			// Opening the file dialog straight from Load means the editor starts by asking for a
			// record to edit.
			cglobal.mglobal.SizeLabels(this);
			menuItem9_Click(sender, e);
		} //frmIndividualEditor_Load

		private void LoadFile(string sFilename)
		{
            // Both the list and the panel are emptied, so the first row read lands again at y = 5.
            fields.Clear();
			canvas.Controls.Clear();

			string strFiledata = "";
			string strTag = "";
			string ind1 = "";
			string ind2 = "";

			//Sets a flag so that after reading the leader the function won't keep going
			bool leader = false;
			System.IO.StreamReader reader = new System.IO.StreamReader(sFilename, System.Text.Encoding.UTF8);
			// Each non-empty line loses its first character, the leading "=", before its tag is
			// read.
			while (reader.Peek() > -1)
			{
				string strIn = reader.ReadLine();
                if (strIn != "")
                {
                    // For example, "=245  10$aTitle" becomes "245  10$aTitle": tag "245", ind1 "1"
                    // at offset 5, ind2 "0" at offset 6 and data "$aTitle" from offset 7.
                    strIn = strIn.Substring(1);
                    if (!strIn.StartsWith("LDR"))
                    {
                        // A tag that is not numeric, and is not LDR, is handled like a data field
                        // with indicators.
                        if (!cglobal.mglobal.IsNumeric(strIn.Substring(0, 3)))
                        {
                            strTag = strIn.Substring(0, 3);
                            ind1 = strIn.Substring(5, 1);
                            ind2 = strIn.Substring(6, 1);
                            strFiledata = strIn.Substring(7);
                            AddForm(strTag, ind1, ind2, strFiledata);
                        }
                        else if (Convert.ToInt32(strIn.Substring(0, 3)) >= 10)
                        {
                            strTag = strIn.Substring(0, 3);
                            ind1 = strIn.Substring(5, 1);
                            ind2 = strIn.Substring(6, 1);
                            strFiledata = strIn.Substring(7);
                            AddForm(strTag, ind1, ind2, strFiledata);

                        }
                        else
                        {
                            // Numeric tags below 10 are read as control fields: the data starts at
                            // offset 5 and the indicators stay empty, which disables their boxes
                            // in AddForm.
                            strTag = strIn.Substring(0, 3);
                            strFiledata = strIn.Substring(5);
                            AddForm(strTag, ind1, ind2, strFiledata);

                        }

                    }
                    else
                    {
                            
                        // A second leader line ends the read, so only the first record in a
                        // multi-record file is loaded.
                        if (leader) return;
                        leader = true;
                        strTag = strIn.Substring(0, 3);
                        // The leader keeps empty indicators, so its indicator boxes are disabled;
                        // its data starts after the tag and two spaces.
                        strFiledata = strIn.Substring(5);
                        AddForm(strTag, ind1, ind2, strFiledata);


                    }
                }

                // With no rows yet, fields[0] throws, and the empty catch leaves the view as it
                // is.
                try
                {
                    strMARCFIELD tmp = (strMARCFIELD)fields[0];
                    canvas.ScrollControlIntoView(tmp.txt_data);

                }
                catch { }

				hasChanged = false;
			}
		}

		/// <summary>
		/// Linear search over every row, comparing the handle against all eight controls of that
		/// row; returns -1 when the handle belongs to none of them.
		/// </summary>
		private int FindIndex(IntPtr handle)
		{

			for (int x = 0; x < this.fields.Count; x++)
			{
				strMARCFIELD tmp = (strMARCFIELD)this.fields[x];
                if (tmp.pic_add.Handle == handle) return x;
                else if (tmp.pic_delete.Handle == handle) return x;
                else if (tmp.pic_up.Handle == handle) return x;
                else if (tmp.pic_down.Handle == handle) return x;
                else if (tmp.txt_data.Handle == handle) return x;
                else if (tmp.txt_ind1.Handle == handle) return x;
                else if (tmp.txt_ind2.Handle == handle) return x;
                else if (tmp.txt_field.Handle == handle) return x;

			}

			return -1;
            
		}


		private void AddForm(string field_num, string ind1, string ind2, string field_data)
		{
			// A position of -1 means append at the end without any shifting.
			this.AddForm(field_num, ind1, ind2, field_data, -1);
		}
        
        
        /// <summary>
        /// Creates a row at the bottom of the panel. When pos is above -1, it also shifts text so
        /// that the given values end up at row pos. If pos is beyond the last row, the loop never
        /// reaches it, and the new bottom row simply keeps the given values.
        /// </summary>
        private void AddForm(string field_num, string ind1, string ind2, string field_data, int pos)
        {

			// Child locations in an auto-scrolling panel are relative to the current scroll
			// offset, so scrolling to the top first keeps the new row at its fixed y.
			canvas.AutoScrollPosition = new Point(0,0);
			int field_offset = 0;
			if (this.fields.Count > 0)
			{
				// For example, with three rows present the new row gets y = 5 + 40·3 = 125.
				field_offset = 40 * this.fields.Count;
			}
            

			PictureBox add_button = new PictureBox();
			PictureBox delete_button = new PictureBox();
			PictureBox up_button = new PictureBox();
			PictureBox down_button = new PictureBox();

			TextBox txt_field = new TextBox();
			TextBox txt_ind1 = new TextBox();
			TextBox txt_ind2 = new TextBox();
			TextBox txt_data = new TextBox();


      

			int y_Axis = 5 + field_offset;

            //assign properties


			add_button.Image = Properties.Resources.plus_mod;
			add_button.Cursor = Cursors.Hand;
			add_button.Location = new Point(5, y_Axis);
			add_button.Size = new Size(11, 11);
			add_button.SizeMode = PictureBoxSizeMode.StretchImage;
			add_button.Click += new EventHandler(pic_add_Click);
			add_button.ContextMenu = this.contextMenu2;

			delete_button.Image = Properties.Resources.delete;
			delete_button.Cursor = Cursors.Hand;
			delete_button.Location = new Point(5, y_Axis + 12);
			delete_button.Size = new Size(11, 11);
			delete_button.SizeMode = PictureBoxSizeMode.StretchImage;
			delete_button.Click += new EventHandler(pic_delete_Click);

			up_button.Image = Properties.Resources.top;
			up_button.Cursor = Cursors.Hand;
			up_button.Location = new Point(20, y_Axis);
			up_button.Size = new Size(11, 11);
			up_button.SizeMode = PictureBoxSizeMode.StretchImage;
			up_button.Click += new EventHandler(pic_up_Click);

			down_button.Image = Properties.Resources.down;
			down_button.Cursor = Cursors.Hand;
			down_button.Location = new Point(20, y_Axis + 12);
			down_button.Size = new Size(11, 11);
			down_button.SizeMode = PictureBoxSizeMode.StretchImage;
			down_button.Click += new EventHandler(pic_down_Click);

			txt_field.BorderStyle = BorderStyle.FixedSingle;
			txt_field.Font = new Font("Arial Unicode MS", 9.75F);
			txt_field.Location = new Point(35, y_Axis);
			txt_field.MaxLength = 3;
			txt_field.Size = new Size(32, 25);
			txt_field.Text = field_num;
			txt_field.TextAlign = HorizontalAlignment.Center;
			txt_field.ContextMenu = this.contextMenu2;
			txt_field.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_field_KeyDown);
			

			// Control fields and the leader arrive with empty indicators, and their indicator
			// boxes are disabled.
			if(ind1 == "")
			{
				txt_ind1.Enabled = false;
			}
			txt_ind1.BorderStyle = BorderStyle.FixedSingle;
			txt_ind1.Font = new Font("Arial Unicode MS", 9.75F);
			txt_ind1.Location = new Point(70, y_Axis);
			txt_ind1.MaxLength = 1;
			txt_ind1.Size = new Size(16, 25);
			txt_ind1.Text = ind1;
			txt_ind1.TextAlign = HorizontalAlignment.Center;
			txt_ind1.ContextMenu = this.contextMenu2;
			txt_ind1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ind1_KeyDown);

			if(ind2 == "")
			{
				txt_ind2.Enabled = false;
			}
			txt_ind2.BorderStyle = BorderStyle.FixedSingle;
			txt_ind2.Font = new Font("Arial Unicode MS", 9.75F);
			txt_ind2.Location = new Point(90, y_Axis);
			txt_ind2.MaxLength = 1;
			txt_ind2.Size = new Size(16, 25);
			txt_ind2.Text = ind2;
			txt_ind2.TextAlign = HorizontalAlignment.Center;
			txt_ind2.ContextMenu = this.contextMenu2;
			txt_ind2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ind2_KeyDown);

            txt_data.Location = new Point(110, y_Axis);
			txt_data.Font = new Font("Arial Unicode MS", 9.75F);
			txt_data.MaxLength = 9999;
			txt_data.ScrollBars = ScrollBars.Both;
			try
			{
			// The data box fills the panel width minus 130, for example 562 - 130 = 432; if that
			// fails, a fixed width of 448 is used.
			txt_data.Size = new Size(canvas.Width-130, 25);
			}
			catch
			{
					txt_data.Size = new Size(448, 25);
			} 
			txt_data.Text = field_data;
			txt_data.ContextMenu = this.contextMenu2;
			txt_data.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_data_KeyDown);
            txt_data.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
                | AnchorStyles.Left) | AnchorStyles.Right)); 


			canvas.Controls.Add(add_button);
			canvas.Controls.Add(delete_button);
			canvas.Controls.Add(up_button);
			canvas.Controls.Add(down_button);
			canvas.Controls.Add(txt_field);
			canvas.Controls.Add(txt_ind1);
			canvas.Controls.Add(txt_ind2);
			canvas.Controls.Add(txt_data);

            strMARCFIELD tmp = new strMARCFIELD(add_button, delete_button, up_button, down_button,
                txt_field, txt_ind1, txt_ind2, txt_data);

            if (pos > -1)
            {
                // The new row is appended, then the text of every row from pos on is
                //  shifted one position down so that the new values appear at pos.
                strMARCFIELD save_data = new strMARCFIELD();
                string field_tag = "";
                string field_ind1 = "";
                string field_ind2 = "";
                string field_text = "";

                string field_tag_2 = "";
                string field_ind1_2 = "";
                string field_ind2_2 = "";
                string field_text_2 = "";
                // l is a snapshot of the rows before the append, so old text can still be read
                // after earlier rows have been overwritten.
                ArrayList l = new ArrayList();
                l.AddRange(fields);
                fields.Add(tmp);
                
                
                // The *_2 variables read row i of the snapshot; at the end of the step they move
                // into field_*, so row i+1 receives the old text of row i. With rows A,B,C and pos
                // 1, the result is A,new,B,C.
                for (int i = 0; i < fields.Count; i++)
                {
                	strMARCFIELD c_record = (strMARCFIELD)fields[i];
                    // For the appended last index there is no snapshot entry, and the values
                    // carried over from the previous step fill it.
                    if (i < l.Count)
	                {
	                	save_data = (strMARCFIELD)l[i];
	                    field_tag_2 = save_data.txt_field.Text;
	                    field_ind1_2 = save_data.txt_ind1.Text;
	                    field_ind2_2 = save_data.txt_ind2.Text;
	                    field_text_2 = save_data.txt_data.Text;
	                }
	                
	                if (i == pos)
	                {
	                	
	                    // The text is read from tmp, the freshly built row, which still holds the
	                    // values passed in even though tmp itself is the last entry in fields.
	                    c_record.txt_data.Text = tmp.txt_data.Text;
	                    c_record.txt_ind1.Text = tmp.txt_ind1.Text;
	                    c_record.txt_ind2.Text = tmp.txt_ind2.Text;
	                    c_record.txt_field.Text = tmp.txt_field.Text;
	                    fields[i] = c_record;
	                    canvas.ScrollControlIntoView(c_record.txt_data);

	                }
	                else if (i > pos)
	                {
	                    c_record.txt_data.Text = field_text;
	                    c_record.txt_ind1.Text = field_ind1;
	                    c_record.txt_ind2.Text = field_ind2;
	                    c_record.txt_field.Text = field_tag;
	                }

	                field_tag = field_tag_2;
	                field_ind1 = field_ind1_2;
	                field_ind2 = field_ind2_2;
	                field_text = field_text_2;
    	        }
    	    }
	    	else
        	{
	            this.fields.Add(tmp);
	            canvas.ScrollControlIntoView(txt_data);
            }
        
	}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarcEdit.frmIndividual_Editor));
        	this.canvas = new System.Windows.Forms.Panel();
        	this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
        	this.menuItem1 = new System.Windows.Forms.MenuItem();
        	this.menuItem2 = new System.Windows.Forms.MenuItem();
        	this.mnuFileDefault = new System.Windows.Forms.MenuItem();
        	this.menuItem4 = new System.Windows.Forms.MenuItem();
        	this.mnuFileBooks = new System.Windows.Forms.MenuItem();
        	this.mnuFileSerials = new System.Windows.Forms.MenuItem();
        	this.mnuFileVisual = new System.Windows.Forms.MenuItem();
        	this.mnuFileCartographic = new System.Windows.Forms.MenuItem();
        	this.mnuFileSound = new System.Windows.Forms.MenuItem();
        	this.mnuFileScore = new System.Windows.Forms.MenuItem();
        	this.mnuFileElectronic = new System.Windows.Forms.MenuItem();
        	this.mnuFileMixed = new System.Windows.Forms.MenuItem();
        	this.menuItem10 = new System.Windows.Forms.MenuItem();
        	this.menuItem9 = new System.Windows.Forms.MenuItem();
        	this.menuItem7 = new System.Windows.Forms.MenuItem();
        	this.menuItem11 = new System.Windows.Forms.MenuItem();
        	this.mnuFileExit = new System.Windows.Forms.MenuItem();
        	this.mnuEdit = new System.Windows.Forms.MenuItem();
        	this.mnuInsertALA = new System.Windows.Forms.MenuItem();
        	this.menuItem15 = new System.Windows.Forms.MenuItem();
        	this.mnuInsert = new System.Windows.Forms.MenuItem();
        	this.mnuAbove = new System.Windows.Forms.MenuItem();
        	this.mnuInsertbelow = new System.Windows.Forms.MenuItem();
        	this.mnuDelete = new System.Windows.Forms.MenuItem();
        	this.menuItem23 = new System.Windows.Forms.MenuItem();
        	this.mnuEdit_Search_Subject = new System.Windows.Forms.MenuItem();
        	this.mnuEditValidate = new System.Windows.Forms.MenuItem();
        	this.menuItem12 = new System.Windows.Forms.MenuItem();
        	this.mnuAbout = new System.Windows.Forms.MenuItem();
        	this.SuspendLayout();
        	// 
        	// canvas
        	// 
        	this.canvas.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        	            | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right);
        	this.canvas.AutoScroll = true;
        	this.canvas.Location = new System.Drawing.Point(1, 1);
        	this.canvas.Name = "canvas";
        	this.canvas.Size = new System.Drawing.Size(562, 411);
        	this.canvas.TabIndex = 1;
        	// 
        	// mainMenu1
        	// 
        	this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        	            this.menuItem1,
        	            this.mnuEdit,
        	            this.menuItem12});
        	// 
        	// menuItem1
        	// 
        	this.menuItem1.Index = 0;
        	this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        	            this.menuItem2,
        	            this.menuItem10,
        	            this.menuItem9,
        	            this.menuItem7,
        	            this.menuItem11,
        	            this.mnuFileExit});
        	this.menuItem1.Text = "&File";
        	// 
        	// menuItem2
        	// 
        	this.menuItem2.Index = 0;
        	this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        	            this.mnuFileDefault,
        	            this.menuItem4,
        	            this.mnuFileBooks,
        	            this.mnuFileSerials,
        	            this.mnuFileVisual,
        	            this.mnuFileCartographic,
        	            this.mnuFileSound,
        	            this.mnuFileScore,
        	            this.mnuFileElectronic,
        	            this.mnuFileMixed});
        	this.menuItem2.Text = "New";
        	// 
        	// mnuFileDefault
        	// 
        	this.mnuFileDefault.Index = 0;
        	this.mnuFileDefault.Text = "Default";
        	this.mnuFileDefault.Click += new System.EventHandler(this.mnuFileDefault_Click);
        	// 
        	// menuItem4
        	// 
        	this.menuItem4.Index = 1;
        	this.menuItem4.Text = "-";
        	// 
        	// mnuFileBooks
        	// 
        	this.mnuFileBooks.Index = 2;
        	this.mnuFileBooks.Text = "Book";
        	this.mnuFileBooks.Click += new System.EventHandler(this.mnuFileBooks_Click);
        	// 
        	// mnuFileSerials
        	// 
        	this.mnuFileSerials.Index = 3;
        	this.mnuFileSerials.Text = "Serial";
        	this.mnuFileSerials.Click += new System.EventHandler(this.mnuFileSerials_Click);
        	// 
        	// mnuFileVisual
        	// 
        	this.mnuFileVisual.Index = 4;
        	this.mnuFileVisual.Text = "Visual Material";
        	this.mnuFileVisual.Click += new System.EventHandler(this.mnuFileVisual_Click);
        	// 
        	// mnuFileCartographic
        	// 
        	this.mnuFileCartographic.Index = 5;
        	this.mnuFileCartographic.Text = "Cartographic Resource";
        	this.mnuFileCartographic.Click += new System.EventHandler(this.mnuFileCartographic_Click);
        	// 
        	// mnuFileSound
        	// 
        	this.mnuFileSound.Index = 6;
        	this.mnuFileSound.Text = "Sound Recording";
        	this.mnuFileSound.Click += new System.EventHandler(this.mnuFileSound_Click);
        	// 
        	// mnuFileScore
        	// 
        	this.mnuFileScore.Index = 7;
        	this.mnuFileScore.Text = "Score";
        	this.mnuFileScore.Click += new System.EventHandler(this.mnuFileScore_Click);
        	// 
        	// mnuFileElectronic
        	// 
        	this.mnuFileElectronic.Index = 8;
        	this.mnuFileElectronic.Text = "Electronic Resource";
        	this.mnuFileElectronic.Click += new System.EventHandler(this.mnuFileElectronic_Click);
        	// 
        	// mnuFileMixed
        	// 
        	this.mnuFileMixed.Index = 9;
        	this.mnuFileMixed.Text = "Mixed Material";
        	this.mnuFileMixed.Click += new System.EventHandler(this.mnuFileMixed_Click);
        	// 
        	// menuItem10
        	// 
        	this.menuItem10.Index = 1;
        	this.menuItem10.Text = "-";
        	// 
        	// menuItem9
        	// 
        	this.menuItem9.Index = 2;
        	this.menuItem9.Text = "Open File";
        	this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
        	// 
        	// menuItem7
        	// 
        	this.menuItem7.Index = 3;
        	this.menuItem7.Text = "Save";
        	this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
        	// 
        	// menuItem11
        	// 
        	this.menuItem11.Index = 4;
        	this.menuItem11.Text = "-";
        	// 
        	// mnuFileExit
        	// 
        	this.mnuFileExit.Index = 5;
        	this.mnuFileExit.Text = "Exit";
        	this.mnuFileExit.Click += new System.EventHandler(this.menuItem14_Click);
        	// 
        	// mnuEdit
        	// 
        	this.mnuEdit.Index = 1;
        	this.mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        	            this.mnuInsertALA,
        	            this.menuItem15,
        	            this.mnuInsert,
        	            this.mnuDelete,
        	            this.menuItem23,
        	            this.mnuEdit_Search_Subject,
        	            this.mnuEditValidate});
        	this.mnuEdit.Text = "Edit";
        	this.mnuEdit.Click += new System.EventHandler(this.mnuEdit_Click);
        	// 
        	// mnuInsertALA
        	// 
        	this.mnuInsertALA.Index = 0;
        	this.mnuInsertALA.Text = "Insert ALA Character";
        	this.mnuInsertALA.Click += new System.EventHandler(this.mnuInsertALA_Click);
        	// 
        	// menuItem15
        	// 
        	this.menuItem15.Index = 1;
        	this.menuItem15.Text = "-";
        	// 
        	// mnuInsert
        	// 
        	this.mnuInsert.Index = 2;
        	this.mnuInsert.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        	            this.mnuAbove,
        	            this.mnuInsertbelow});
        	this.mnuInsert.Text = "Insert Field";
        	// 
        	// mnuAbove
        	// 
        	this.mnuAbove.Index = 0;
        	this.mnuAbove.Text = "Above Current Row";
        	this.mnuAbove.Click += new System.EventHandler(this.mnuAbove_Click);
        	// 
        	// mnuInsertbelow
        	// 
        	this.mnuInsertbelow.Index = 1;
        	this.mnuInsertbelow.Text = "Below Current Row";
        	this.mnuInsertbelow.Click += new System.EventHandler(this.mnuInsertbelow_Click);
        	// 
        	// mnuDelete
        	// 
        	this.mnuDelete.Index = 3;
        	this.mnuDelete.Text = "Delete Field";
        	this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
        	// 
        	// menuItem23
        	// 
        	this.menuItem23.Index = 4;
        	this.menuItem23.Text = "-";
        	// 
        	// mnuEdit_Search_Subject
        	// 
        	this.mnuEdit_Search_Subject.Index = 5;
        	this.mnuEdit_Search_Subject.Text = "Query for Terms";
        	this.mnuEdit_Search_Subject.Click += new System.EventHandler(this.menuItem3_Click);
        	// 
        	// mnuEditValidate
        	// 
        	this.mnuEditValidate.Index = 6;
        	this.mnuEditValidate.Text = "Validate Data";
        	this.mnuEditValidate.Visible = false;
        	this.mnuEditValidate.Click += new System.EventHandler(this.mnuEditValidate_Click);
        	// 
        	// menuItem12
        	// 
        	this.menuItem12.Index = 2;
        	this.menuItem12.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        	            this.mnuAbout});
        	this.menuItem12.Text = "Help";
        	// 
        	// mnuAbout
        	// 
        	this.mnuAbout.Index = 0;
        	this.mnuAbout.Text = "About Individual Record Editor";
        	this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
        	// 
        	// frmIndividual_Editor
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        	this.ClientSize = new System.Drawing.Size(575, 414);
        	this.Controls.Add(this.canvas);
        	this.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        	this.Margin = new System.Windows.Forms.Padding(4);
        	this.Menu = this.mainMenu1;
        	this.Name = "frmIndividual_Editor";
        	this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        	this.Text = "MarcEdit Individual Records Editor";
        	this.Load += new System.EventHandler(this.frmIndividual_Editor_Load);
        	this.Resize += new System.EventHandler(this.frmIndividual_Editor_Resize);
        	this.ResumeLayout(false);
		}
		#endregion

		private void txt_ind2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void txt_ind1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}


		private void txt_field_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void txt_data_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void pic_down_Click(object sender, System.EventArgs e)
		{
			PictureBox add_button = (PictureBox)sender;
			int pos = FindIndex(add_button.Handle);
			strMARCFIELD tmp = (strMARCFIELD)fields[pos];

			// Moving down inserts a copy two places below and then removes the original. With rows
			// A,B,C and pos 0, this gives A,B,A,C and then B,A,C.
			this.AddForm(tmp.txt_field.Text, tmp.txt_ind1.Text, tmp.txt_ind2.Text, tmp.txt_data.Text, pos + 2);

			this.DeleteField(pos);
		}

		private void pic_up_Click(object sender, System.EventArgs e)
		{
			PictureBox add_button = (PictureBox)sender;
			int pos = FindIndex(add_button.Handle);

			// The first row cannot move up.
			if (pos > 0)
			{

				strMARCFIELD tmp = (strMARCFIELD)fields[pos];

				// The copy goes in above the row, which pushes the original to pos+1, and that is
				// the row deleted next.
				this.AddForm(tmp.txt_field.Text, tmp.txt_ind1.Text, tmp.txt_ind2.Text, tmp.txt_data.Text, pos-1);

				this.DeleteField(pos+1);
			}
		} //protected void pic_up_Click

		private void pic_delete_Click(object sender, System.EventArgs e)
		{
			PictureBox add_button = (PictureBox)sender;

			// A handle that matches no row gives -1, which DeleteField ignores.
			int pos = this.FindIndex(add_button.Handle);


			DeleteField(pos);
		} //private void pic_delete_Click

		/// <summary>
		/// The add icon does not add a row itself. It opens the shared context menu next to the
		/// icon so that an insert or delete command can be chosen.
		/// </summary>
		private void pic_add_Click(object sender, System.EventArgs e)
		{
			PictureBox add_button = (PictureBox)sender;
			int loc = add_button.Location.X;
			contextMenu2.Show(((PictureBox)(sender)), new Point(loc,3));
		}

		/// <summary>
		/// Removes row pos by moving every later row's text up by one and then disposing of the
		/// controls of the bottom row, so row positions never need to be recalculated.
		/// </summary>
		private void DeleteField(int pos)
		{
			canvas.AutoScrollPosition = new Point(0,0);
			if(pos > -1)
			{
                // The text of every row after pos is shifted one position up,
                //  then the controls of the last row are removed.

				strMARCFIELD tmp = new strMARCFIELD();
				strMARCFIELD tmp2 = new strMARCFIELD();
				string field_tag = "";
				string field_ind1 = "";
				string field_ind2 = "";
				string field_text = "";

				// The snapshot supplies the text of row x+1 while the live rows are being
				// overwritten.
				ArrayList l = new ArrayList(this.fields);
				for (int x = 0; x < this.fields.Count; x++)
				{
					strMARCFIELD c_record = (strMARCFIELD)this.fields[x];
					// On the last index there is no next row; the values read in the previous step
					// are kept, and that row is removed below anyway. With a single row, the
					// strings stay empty.
					if (x + 1 < l.Count)
					{
						tmp2 = (strMARCFIELD)l[x+1];
						field_tag = tmp2.txt_field.Text ;
						field_ind1 = tmp2.txt_ind1.Text ;
						field_ind2 = tmp2.txt_ind2.Text ;
						field_text = tmp2.txt_data.Text ;
					}


					if (x == pos)
					{

						c_record.txt_data.Text = field_text;
						c_record.txt_ind1.Text = field_ind1;
						c_record.txt_ind2.Text = field_ind2;
						c_record.txt_field.Text = field_tag;
                        this.fields[x] = c_record;
                        canvas.ScrollControlIntoView(c_record.txt_data);

					}
					else if (x > pos)
					{
						c_record.txt_data.Text = field_text;
						c_record.txt_ind1.Text = field_ind1;
						c_record.txt_ind2.Text = field_ind2;
						c_record.txt_field.Text = field_tag;
					}

                    
			    }

				    // The bottom row's controls are removed whatever pos was, because its text has
				    // already been copied up.
				    tmp = (strMARCFIELD)this.fields[this.fields.Count - 1];

				    canvas.Controls.Remove(tmp.pic_add);
				    canvas.Controls.Remove(tmp.pic_delete);
				    canvas.Controls.Remove(tmp.pic_up);
				    canvas.Controls.Remove(tmp.pic_down);
				    canvas.Controls.Remove(tmp.txt_data);
				    canvas.Controls.Remove(tmp.txt_field);
				    canvas.Controls.Remove(tmp.txt_ind1);
				    canvas.Controls.Remove(tmp.txt_ind2);
				    this.fields.RemoveAt(fields.Count-1);


			}
		} //private void DeleteField


		/// <summary>
		/// Shows the row index, then that row's data, in two message boxes.
		/// </summary>
		private void txt_data_Click(object sender, System.EventArgs e)
		{

			TextBox t = (TextBox)sender;
			int pos = FindIndex(t.Handle);
            if (pos > -1)
            {
                MessageBox.Show(pos.ToString());
                MessageBox.Show(((strMARCFIELD)fields[pos]).txt_data.Text);
            }

		}

		private void frmIndividual_Editor_Resize(object sender, System.EventArgs e)
		{
            try
            {
				// The canvas keeps a fixed margin from the form edges; for a form 600 high, the
				// canvas becomes 525 high.
				canvas.Height = this.Height - 75;
                canvas.Width = this.Width - 20;
            }
            catch{}

		}


		private void mnuEdit_Click(object sender, System.EventArgs e)
		{

		}

		private void menuItem14_Click(object sender, System.EventArgs e)
		{
			this.Close();
		} //menuItem14_Click

		private void mnuAbove_Click(object sender, System.EventArgs e)
		{
			//Different sending options
			int pos = 0;
			// Other sender types keep pos 0 and insert at the top.
			if(sender.GetType() == typeof(MenuItem))
			{
				MenuItem selected = (MenuItem)sender;
				ContextMenu cm = selected.GetContextMenu();
				// From the main menu there is no context menu: the row holding the focus is used.
				Control src = cm != null ? cm.SourceControl : this.ActiveControl;
				// No focused row gives -1, and AddForm then appends the blank row at the end.
				pos = src == null ? -1 : FindIndex(src.Handle);
			}
			else if(sender.GetType() == typeof(PictureBox))
			{
				PictureBox add_button = (PictureBox)sender;
				pos = FindIndex(add_button.Handle);
			}
			else if(sender.GetType() == typeof(TextBox))
			{
				TextBox txt_data = (TextBox)sender;
				pos = FindIndex(txt_data.Handle);
			}

			// Backslashes are passed as indicators so that both indicator boxes stay enabled for
			// the new row.
			this.AddForm("", "\\", "\\", "", pos);
		} //private void mnuAbove_Click

		private void mnuInsertbelow_Click(object sender, System.EventArgs e)
		{
			//Different sending options
			int pos = 0;
			if(sender.GetType() == typeof(MenuItem))
			{
				MenuItem selected = (MenuItem)sender;
				ContextMenu cm = selected.GetContextMenu();
				// From the main menu there is no context menu: the row holding the focus is used.
				Control src = cm != null ? cm.SourceControl : this.ActiveControl;
				pos = src == null ? -1 : FindIndex(src.Handle);
			}
			else if(sender.GetType() == typeof(PictureBox))
			{
				PictureBox add_button = (PictureBox)sender;
				pos = FindIndex(add_button.Handle);
			}
			else if(sender.GetType() == typeof(TextBox))
			{
				TextBox txt_data = (TextBox)sender;
				pos = FindIndex(txt_data.Handle);
			}

			if(pos > -1)
			{
				// Inserting below means inserting at the next index. On the last row this equals
				// the row count, and the new row is simply appended.
				pos++;
			}

			this.AddForm("", "\\", "\\", "", pos);
		} //private void mnuInsertbelow_Click

		private void mnuDelete_Click(object sender, System.EventArgs e)
		{
			// This handler only accepts menu items as sender; the cast fails for any other type.
			MenuItem select = (MenuItem)sender;
			ContextMenu cm = select.GetContextMenu();
			// From the main menu there is no context menu, so the row holding the focus is deleted.
			Control src = cm != null ? cm.SourceControl : this.ActiveControl;
			int pos = src == null ? -1 : FindIndex(src.Handle);
			DeleteField(pos);
		} //private void mnuDelete_Click

		private void mnuInsertALA_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Function not yet supported.");
		} //mnuInsertALA_Click

		private void mnuEditValidate_Click(object sender, System.EventArgs e)
		{
			string strTermsAndConditions = "";
			// The stored value "0", which is also the default, means the agreement has not yet
			// been accepted.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "oclc_term", "0", ref strTermsAndConditions);
			if (strTermsAndConditions == "0")
			{
				oclc_agree f = new oclc_agree();
				DialogResult r = f.ShowDialog();
				if (r == DialogResult.Cancel || r == DialogResult.No)
				{
					MessageBox.Show("You will be unable to run this function until you have agreed to the OCLC Terms and Conditions."); 
					return;
				}
				else if (r == DialogResult.Yes)
					cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "oclc_term", "1");
			}
		}

		private void mnuFileDefault_Click(object sender, System.EventArgs e)
		{
			// The built-in default template sits in the user data "template" folder.
			string sTemplate = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "normal.mot";
            // A saved "template" setting can replace that path; if the file it names is missing,
            // the built-in default is used instead.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "template", sTemplate, ref sTemplate);
            if (!System.IO.File.Exists(sTemplate))
                sTemplate = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "normal.mot";
            // Loading a template replaces every row currently in the editor.
            LoadFile(sTemplate);
		} //mnuFileDefault_Click

		private void mnuFileBooks_Click(object sender, System.EventArgs e)
		{
			string sTemplate = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "books.mot";
			LoadFile(sTemplate);
		}//mnuFileBooks_Click

		private void mnuFileSerials_Click(object sender, System.EventArgs e)
		{
			string sTemplate = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "serials.mot";
			LoadFile(sTemplate);
		}//mnuFileSerials_Click

		private void mnuFileVisual_Click(object sender, System.EventArgs e)
		{
			string sTemplate = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "visual_mat.mot";
			LoadFile(sTemplate);
		}

		private void mnuFileCartographic_Click(object sender, System.EventArgs e)
		{
			string sCartographic = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "maps.mot";
			LoadFile(sCartographic);
		}

		private void mnuFileSound_Click(object sender, System.EventArgs e)
		{
			string sSound = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "sound_rec.mot";
			LoadFile(sSound);
		}

		private void mnuFileScore_Click(object sender, System.EventArgs e)
		{
			string sScore = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "scores.mot";
			LoadFile(sScore);
		}

		private void mnuFileElectronic_Click(object sender, System.EventArgs e)
		{
			string sElectronic = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "electronic_resources.mot";
			LoadFile(sElectronic);
		}

		private void mnuFileMixed_Click(object sender, System.EventArgs e)
		{
			string sMixed = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "mixed_mat.mot";
			LoadFile(sMixed);
		}
        

		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			string sFilename = "";
			sFilename = cglobal.mglobal.OpenFile("", "MarcEdit Mnemonic File *.mrk |*.mrk|MarcEdit UTF8 Mnemonic File *.mrk8|*.mrk8|All Files *.*|*.*", "*.mrk", "Open MarcFile");

			// An empty name from the dialog skips loading.
			if (sFilename != "")
			{
				try
				{
					LoadFile(sFilename);
				} //try
				catch (System.Exception x)
				{
					// The full exception text is shown instead of letting a failed read escape the
					// handler.
					MessageBox.Show(x.ToString());
				}//catch

			}
		} //menuItem9_Click

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
            string sInitial = "";
            string sFilename = "";
            // The "save" setting supplies the dialog's starting folder and defaults to the user
            // data path.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref sInitial);
            sFilename = cglobal.mglobal.SaveFile(sInitial, "MARC Text File (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Files (*.mrc)|*.mrc|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|All Files (*.*)|*.*", "*.mrk", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));

            if (sFilename.Length != 0)
            {
                // UTF8Encoding(false) writes UTF-8 without a byte-order mark; false as the second
                // argument overwrites any existing file.
                System.IO.StreamWriter writer = new System.IO.StreamWriter(sFilename, false, new UTF8Encoding(false));
                string sOut = "";
                for (int x = 0; x < fields.Count; x++)
                {
                    strMARCFIELD tmp = (strMARCFIELD)fields[x];
                    // Rows with an empty tag are skipped, so blank inserted rows are not written.
                    if (tmp.txt_field.Text != "")
                    {
                        if (cglobal.mglobal.IsNumeric(tmp.txt_field.Text))
                        {
                            int i = Convert.ToInt32(tmp.txt_field.Text);
                            if (i >= 10)
                            {
                                // An empty indicator is written as a backslash by PadRight. For
                                // example, tag 245 with ind1 "" and ind2 "0" gives "=245  \0"
                                // followed by the data.
                                sOut = "=" + tmp.txt_field.Text + "  " + tmp.txt_ind1.Text.PadRight(1, '\\') + tmp.txt_ind2.Text.PadRight(1, '\\') + tmp.txt_data.Text;
                            }
                            else
                            {
                                // Tags below 10 are written without indicators, mirroring how
                                // LoadFile reads them.
                                sOut = "=" + tmp.txt_field.Text + "  " + tmp.txt_data.Text;
                            }
                        }
                        else
                        {
                            // The leader is matched without regard to case and, like control
                            // fields, is written without indicators.
                            if (tmp.txt_field.Text.ToLower() == "ldr")
                            {
                                sOut = "=" + tmp.txt_field.Text + "  " + tmp.txt_data.Text;                                
                            }
                            else
                            {
                                sOut = "=" + tmp.txt_field.Text + "  " + tmp.txt_ind1.Text.PadRight(1, '\\') + tmp.txt_ind2.Text.PadRight(1, '\\') + tmp.txt_data.Text;
                            }
                        }

                        writer.WriteLine(sOut);
                    }
                }
                // A blank line is written after the last field to close the record.
                writer.WriteLine("");
                writer.Close();
            }
		} 

        private void mnuAbout_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("MarcEdit Individual Records Editor, Version 0.01");
        }

        private void menuItem3_Click(object sender, System.EventArgs e)
        {
            string strTermsAndConditions = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "oclc_term", "0", ref strTermsAndConditions);
            // The same agreement check as the validate command, but the dialog text and terms link
            // are set here, and the term search opens once the agreement is accepted.
            if (strTermsAndConditions == "0")
            {
                oclc_agree f2 = new oclc_agree();
                f2.lb_text.Text = "Data Validation Services are provided through OCLC's Termology Services.  In order to utilize these services, you must agree to follow and abide by the terms and conditions set forth by OCLC regarding the use and fidelity of these services.";
                f2.lnk_Terms.Text = "View the Terms of use";
                // The link handler opens the terms page in the system's default handler.
                f2.lnk_Terms.Click += new EventHandler(this.lnk_Terms_Click);

                DialogResult r = f2.ShowDialog();
                if (r == DialogResult.Cancel || r == DialogResult.No)
                {
                    MessageBox.Show("You will be unable to run this function until you have agreed to the OCLC Terms and Conditions.");
                    return;
                }
                else if (r == DialogResult.Yes)
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "oclc_term", "1");
            }

            frmTermSearch vlk = new frmTermSearch();
            // Cleared before the modal dialog, so a non-empty value afterwards can only have been
            // set while the dialog, holding this form in gobjInd, was open.
            Query_String = "";
            vlk.gobjInd = this;
            vlk.ShowDialog();
            if (Query_String != "")
            {
                int pos = -1;
                if (sender.GetType() == typeof(MenuItem))
                {
                    MenuItem selected = (MenuItem)sender;
                    ContextMenu cm = selected.GetContextMenu();
                    // From the main menu there is no context menu and cm is null. The resulting
                    // exception leads to a blank row appended at the end, which then receives the
                    // term.
                    try
                    {
                        pos = FindIndex(cm.SourceControl.Handle);
                    }
                    catch 
                    {
                        if (pos == -1)
                        {
                            AddForm("", "\\", "\\", "", fields.Count);
                            pos = fields.Count - 1;
                        }
                    }
                }
                else if (sender.GetType() == typeof(PictureBox))
                {
                    PictureBox add_button = (PictureBox)sender;
                    pos = FindIndex(add_button.Handle);
                }
                else if (sender.GetType() == typeof(TextBox))
                {
                    TextBox txt_data = (TextBox)sender;
                    pos = FindIndex(txt_data.Handle);
                }

                strMARCFIELD tmp = (strMARCFIELD)fields[pos];
                // The chosen term replaces the whole data text of the target row.
                tmp.txt_data.Text = this.Query_String;
             }

        }

        private void lnk_Terms_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.oclc.org/research/activities/termservices/default.htm");
        }

        /// <summary>
        /// Releases the designer's component container before the base form cleans up.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
    }
}
