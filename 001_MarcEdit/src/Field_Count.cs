/*
 * A field-count dialog whose list entries are supplied from outside; from it the user can copy
 * entries, count indicators and subfields for one tag, write a tab, XML or HTML report over all
 * tags, or extract matching records into a new editor. Counting, reporting and extraction each
 * pass a fresh temporary path to pCaller.AutoSaveFile, read that file back line by line as UTF-8,
 * and delete it afterwards. In those lines, characters 1–3 hold the tag and "$" starts each
 * subfield. The report and extraction also parse the text of lst_count entries, so those entries
 * must keep the layout the parsing expects.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.IO;

namespace MarcEdit
{
	public class Field_Count : System.Windows.Forms.Form
	{
		/// <summary>
		/// Entries are read as text: characters 6–8 give the tag for subfield counts, the text from
		/// character 6 up to the first ":" is the key into record_numbers, and the number after
		/// "Found in " is reused by the report.
		/// </summary>
		internal System.Windows.Forms.ListBox lst_count;
		private System.Windows.Forms.Button cmd_OK;
		private System.Windows.Forms.ContextMenu lst_menu;
		private MenuItem cmenuClipboard;
		private MenuItem cmenuSubfields;
		private MenuItem menuItem3;
		private MenuItem cmenuHelp;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Keyed by the same text that mnuExtract_Click cuts from a list entry; each value's string
		/// form is split on ";" into zero-based record indices, where each "=LDR" line starts the
		/// next record.
		/// </summary>
		public Hashtable record_numbers = new Hashtable();
		private RadioButton opt_tab;
		private RadioButton opt_xml;
		private RadioButton opt_html;
		private Button cmd_Report;
		private meEditor pCaller;
		private MenuItem mnuExtract;
		internal Label lb_status;
		private GroupBox groupBox1;

		/// <summary>
		/// Subfield counts, the report and extraction all call pCaller.AutoSaveFile. Only this
		/// constructor sets pCaller, so those actions need it.
		/// </summary>
		public Field_Count(meEditor frm)
		{
			this.pCaller = frm;
			this.InitializeComponent();
			this.LoadForm();
		}

		public Field_Count()
		{
			this.InitializeComponent();
			this.LoadForm();
		}

		internal void LoadForm()
		{
		}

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

		
		/// <summary>
		/// Wires the list's context menu to extraction, copy and subfield counting, wires
		/// cmd_Report to button1_Click, and starts the mnuExtract item hidden and opt_tab checked.
		/// Because opt_tab starts checked and the three options share one group box, a report
		/// format is selected from the start.
		/// </summary>
		private void InitializeComponent()
		{
			this.lst_count = new System.Windows.Forms.ListBox();
            this.lst_menu = new System.Windows.Forms.ContextMenu();
            this.mnuExtract = new System.Windows.Forms.MenuItem();
            this.cmenuClipboard = new System.Windows.Forms.MenuItem();
            this.cmenuSubfields = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.cmenuHelp = new System.Windows.Forms.MenuItem();
            this.cmd_OK = new System.Windows.Forms.Button();
            this.cmd_Report = new System.Windows.Forms.Button();
            this.opt_tab = new System.Windows.Forms.RadioButton();
            this.opt_xml = new System.Windows.Forms.RadioButton();
            this.opt_html = new System.Windows.Forms.RadioButton();
            this.lb_status = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lst_count
            // 
            this.lst_count.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
			this.lst_count.ContextMenu = this.lst_menu;
			this.lst_count.IntegralHeight = false;
			this.lst_count.ItemHeight = 18;
			this.lst_count.Location = new System.Drawing.Point(6, 36);
			this.lst_count.Margin = new System.Windows.Forms.Padding(4);
			this.lst_count.Name = "lst_count";
			this.lst_count.Size = new System.Drawing.Size(501, 211);
			this.lst_count.TabIndex = 0;
			// 
			// lst_menu
			// 
			this.lst_menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuExtract,
            this.cmenuClipboard,
            this.cmenuSubfields,
            this.menuItem3,
            this.cmenuHelp});
			// 
			// mnuExtract
			// 
			this.mnuExtract.Index = 0;
			this.mnuExtract.Text = "Extract Records";
			this.mnuExtract.Visible = false;
			this.mnuExtract.Click += new System.EventHandler(this.mnuExtract_Click);
			// 
			// cmenuClipboard
			// 
			this.cmenuClipboard.Index = 1;
			this.cmenuClipboard.Text = "Copy to Clipboard";
			this.cmenuClipboard.Click += new System.EventHandler(this.cmenuClipboard_Click);
			// 
			// cmenuSubfields
			// 
			this.cmenuSubfields.Index = 2;
			this.cmenuSubfields.Text = "Count Subfields";
			this.cmenuSubfields.Click += new System.EventHandler(this.cmenuSubfields_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 3;
			this.menuItem3.Text = "-";
			// 
			// cmenuHelp
			// 
			this.cmenuHelp.Index = 4;
			this.cmenuHelp.Text = "Help";
			// 
			// cmd_OK
			// 
			this.cmd_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmd_OK.BackColor = System.Drawing.SystemColors.Control;
			this.cmd_OK.Location = new System.Drawing.Point(6, 384);
			this.cmd_OK.Margin = new System.Windows.Forms.Padding(4);
			this.cmd_OK.Name = "cmd_OK";
			this.cmd_OK.Size = new System.Drawing.Size(100, 40);
			this.cmd_OK.TabIndex = 1;
			this.cmd_OK.Text = "&Close";
			this.cmd_OK.UseVisualStyleBackColor = false;
			this.cmd_OK.Click += new System.EventHandler(this.cmd_OK_Click);
			// 
			// cmd_Report
			// 
			this.cmd_Report.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmd_Report.BackColor = System.Drawing.SystemColors.Control;
			this.cmd_Report.Location = new System.Drawing.Point(136, 384);
			this.cmd_Report.Margin = new System.Windows.Forms.Padding(4);
			this.cmd_Report.Name = "cmd_Report";
			this.cmd_Report.Size = new System.Drawing.Size(170, 40);
			this.cmd_Report.TabIndex = 2;
			this.cmd_Report.Text = "&Generate Report";
			this.cmd_Report.UseVisualStyleBackColor = false;
			this.cmd_Report.Click += new System.EventHandler(this.button1_Click);
			// 
			// opt_tab
			// 
			this.opt_tab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.opt_tab.AutoSize = true;
			this.opt_tab.Checked = true;
			this.opt_tab.Location = new System.Drawing.Point(28, 31);
			this.opt_tab.Margin = new System.Windows.Forms.Padding(4);
			this.opt_tab.Name = "opt_tab";
			this.opt_tab.Size = new System.Drawing.Size(188, 22);
			this.opt_tab.TabIndex = 4;
			this.opt_tab.TabStop = true;
			this.opt_tab.Text = "Tab Delimited Report";
			this.opt_tab.CheckedChanged += new System.EventHandler(this.opt_tab_CheckedChanged);
			// 
			// opt_xml
			// 
			this.opt_xml.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.opt_xml.AutoSize = true;
			this.opt_xml.Location = new System.Drawing.Point(28, 56);
			this.opt_xml.Margin = new System.Windows.Forms.Padding(4);
			this.opt_xml.Name = "opt_xml";
			this.opt_xml.Size = new System.Drawing.Size(119, 22);
			this.opt_xml.TabIndex = 5;
			this.opt_xml.Text = "XML Report";
			// 
			// opt_html
			// 
			this.opt_html.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.opt_html.AutoSize = true;
			this.opt_html.Location = new System.Drawing.Point(28, 82);
			this.opt_html.Margin = new System.Windows.Forms.Padding(4);
			this.opt_html.Name = "opt_html";
			this.opt_html.Size = new System.Drawing.Size(130, 22);
			this.opt_html.TabIndex = 6;
			this.opt_html.Text = "HTML Report";
			// 
			// lb_status
			// 
			this.lb_status.AutoSize = true;
			this.lb_status.Location = new System.Drawing.Point(8, 9);
			this.lb_status.Name = "lb_status";
			this.lb_status.Size = new System.Drawing.Size(192, 18);
			this.lb_status.TabIndex = 7;
			this.lb_status.Text = "                                              ";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox1.BackColor = System.Drawing.Color.Ivory;
			this.groupBox1.Controls.Add(this.opt_tab);
			this.groupBox1.Controls.Add(this.opt_xml);
			this.groupBox1.Controls.Add(this.opt_html);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(6, 254);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(496, 113);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Report Style";
			// 
			// Field_Count
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(517, 437);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lb_status);
			this.Controls.Add(this.cmd_Report);
			this.Controls.Add(this.cmd_OK);
			this.Controls.Add(this.lst_count);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.Name = "Field_Count";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Field Count";
			this.Load += new System.EventHandler(this.Field_Count_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		private void Field_Count_Load(object sender, System.EventArgs e)
		{
			cglobal.mglobal.SizeLabels(this, false);
		}

		private void cmd_OK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// With an entry selected, copies only that entry; otherwise copies every entry, each
		/// followed by a newline, so an empty list puts an empty string on the clipboard. Passing
		/// true keeps the data on the clipboard after the application exits.
		/// </summary>
		private void cmenuClipboard_Click(object sender, System.EventArgs e)
		{
			string strClipboard = "";
			int intCounter = 0;
			if (this.lst_count.SelectedIndex > -1)
			{
				System.Windows.Forms.Clipboard.SetDataObject(this.lst_count.Items[this.lst_count.SelectedIndex], true);
			}
			else
			{
				for (intCounter = 0; intCounter < this.lst_count.Items.Count; ++intCounter)
				{
					strClipboard = strClipboard + this.lst_count.Items[intCounter] + Environment.NewLine;
				}
				Clipboard.SetDataObject(strClipboard, true);
			}
		}

		private void cmenuSubfields_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.lst_count.SelectedIndex > -1)
				{
					System.Collections.IDictionaryEnumerator myEnumerator;
					// Throws if the entry is shorter than 9 characters; the catch below reports
					// that through RaiseError.
					string strField = this.lst_count.Items[this.lst_count.SelectedIndex].ToString().Substring(6, 3);
					// The arrays are indexed by the tag converted to an integer, so they cover
					// tags 000–999; a non-numeric tag such as "LDR" makes Convert.ToInt32 throw,
					// and the catch reports it.
					int[] intTotal = new int[1000];
					int intCounter = 0;
					string[] arrMessages;
					System.Collections.Hashtable[] htMessages = new System.Collections.Hashtable[1000];
					System.Collections.Hashtable[] ind1 = new System.Collections.Hashtable[1000];
					System.Collections.Hashtable[] ind2 = new System.Collections.Hashtable[1000];
					
					//Initializing the hashtables
					for (intCounter = 0; intCounter < htMessages.Length; ++intCounter)
					{
						htMessages[intCounter] = new System.Collections.Hashtable();
						ind1[intCounter] = new System.Collections.Hashtable();
						ind2[intCounter] = new System.Collections.Hashtable();
					}
					
					string strFilename = "";
					string strReadLine = "";
					
					// pCaller writes the editor's content to this path, and the loop below reads
					// that file back.
					strFilename = cglobal.mglobal.GenerateTempFile("");
					this.pCaller.AutoSaveFile(strFilename);
					
					System.IO.StreamReader sr = new System.IO.StreamReader(strFilename, System.Text.Encoding.UTF8);
					
					while (sr.Peek() > -1)
					{
						strReadLine = sr.ReadLine();
						if (strReadLine.Trim().Length != 0)
						{
							// For "=245  10$aTitle" this yields "245", matching the selected tag.
							if (strReadLine.Substring(1, 3) == strField)
							{
								// Only lines with a "$" carry indicators, so lines without one add
								// nothing to the indicator tallies.
								if (strReadLine.IndexOf("$") > -1)
								{
									// Characters 6 and 7 are the two indicators: in "=245
									// 10$aTitle" they are '1' and '0', counted under Ind1 and
									// Ind2.
									string subfield = strReadLine.Substring(6, 2);
									if (ind1[Convert.ToInt32(strField)].ContainsKey(subfield[0].ToString()))
									{
										ind1[Convert.ToInt32(strField)][subfield[0].ToString()] = Convert.ToInt32(ind1[Convert.ToInt32(strReadLine.Substring(1, 3))][subfield[0].ToString()].ToString()) + 1;
									}
									else
									{
										ind1[Convert.ToInt32(strField)].Add(subfield[0].ToString(), 1);
									}
									
									if (ind2[Convert.ToInt32(strField)].ContainsKey(subfield[1].ToString()))
									{
										ind2[Convert.ToInt32(strField)][subfield[1].ToString()] = Convert.ToInt32(ind2[Convert.ToInt32(strReadLine.Substring(1, 3))][subfield[1].ToString()].ToString()) + 1;
									}
									else
									{
										ind2[Convert.ToInt32(strField)].Add(subfield[1].ToString(), 1);
									}
								}
								// Piece 0 is the tag and indicators, so counting starts at piece
								// 1. Each piece's first character is the subfield code, and empty
								// pieces from "$$" are skipped. "=245  10$aTitle$bSub$aMore" adds
								// 2 to a and 1 to b.
								arrMessages = strReadLine.Split("$".ToCharArray());
								for (intCounter = 1; intCounter < arrMessages.Length; ++intCounter)
								{
									if (arrMessages[intCounter].Length == 0) continue;
									if (htMessages[Convert.ToInt32(strField)].ContainsKey(arrMessages[intCounter].Substring(0, 1)))
									{
										htMessages[Convert.ToInt32(strField)][arrMessages[intCounter].Substring(0, 1)] = Convert.ToInt32(htMessages[Convert.ToInt32(strReadLine.Substring(1, 3))][arrMessages[intCounter].Substring(0, 1)].ToString()) + 1;
									}
									else
									{
										htMessages[Convert.ToInt32(strField)].Add(arrMessages[intCounter].Substring(0, 1), 1);
									}
								}
								
								// Counts occurrences of the field, one per matching line, not
								// distinct records.
								intTotal[Convert.ToInt32(strReadLine.Substring(1, 3))]++;
							}
						}
					}
					
					sr.Close();
					File.Delete(strFilename);
					
					myEnumerator = ind1[Convert.ToInt32(strField)].GetEnumerator();
					// The message begins "Field 245: N" and then lists Ind1, Ind2 and subfield
					// tallies in Hashtable enumeration order, which is not sorted.
					strReadLine = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_header_field", "Field") + " " + strField + ": " + intTotal[Convert.ToInt32(strField)].ToString() + Environment.NewLine;
					
					while (myEnumerator.MoveNext())
					{
						strReadLine = strReadLine + "\tInd1 --  " + myEnumerator.Key + ": " + myEnumerator.Value + Environment.NewLine;
					}
					
					myEnumerator = ind2[Convert.ToInt32(strField)].GetEnumerator();
					
					while (myEnumerator.MoveNext())
					{
						strReadLine = strReadLine + "\tInd2 --  " + myEnumerator.Key + ": " + myEnumerator.Value + Environment.NewLine;
					}
					
					myEnumerator = htMessages[Convert.ToInt32(strField)].GetEnumerator();
					
					while (myEnumerator.MoveNext())
					{
						strReadLine = strReadLine + "\t$" + myEnumerator.Key + ": " + myEnumerator.Value + Environment.NewLine;
					}
					
					cglobal.mglobal.RaiseError(strReadLine);
				}
			}
			catch (Exception cmErrorException)
			{
				cglobal.mglobal.RaiseError(cmErrorException);
			}
		}

		/// <summary>
		/// Asks for a target file first, and cancelling returns before anything is created. It then
		/// tallies every tag's occurrences and subfield codes from a fresh save of the editor and
		/// writes the whole report in the chosen format at the end.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			string strBuffer = "";
			string strXMLPath = "";
			string strFilename = "";
			string strFileFilter = "";
			string strFileExtension = "";
			
			string strFieldHeader = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_header_field", "Field");
			string strSubFieldHeader = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_header_subfield", "Subfield");
			string strTotalHeader = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_header_total", "Total");
			string strfinder = "In Records";
			
			// Starts the save dialog in the last saved folder, defaulting to the user data path.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"settings", "save", cglobal.mglobal.UserDataPath(), ref strXMLPath);

            if (this.opt_tab.Checked)
            {
                strFileFilter = "Tabbed Delimited File (*.txt)|*.txt|All Files (*.*)|*.*";
				strFileExtension = "*.txt";
			}
			else if (this.opt_xml.Checked)
			{
				strFileFilter = "XML File (*.xml)|*.xml|All Files (*.*)|*.*";
				strFileExtension = "*.xml";
			}
			else if (this.opt_html.Checked)
			{
				strFileFilter = "HTML File (*.html)|*.html|All Files (*.*)|*.*";
				strFileExtension = "*.html";
			}
			
			strFilename = cglobal.mglobal.SaveFile(strXMLPath, strFileFilter, strFileExtension, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));
			
			if (strFilename.Length != 0)
			{
				// Remembers the folder part of the chosen path, up to the last separator, for the
				// next save.
				cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", strFilename.Substring(0, strFilename.LastIndexOf(mglobal.gslash)));
			}
			else
			{
				return;
			}

            UTF8Encoding utf8 = new UTF8Encoding(false);
            // FileMode.Create truncates an existing file here, before the scan, although the
            // report text is written only at the end.
            FileStream objFile = new FileStream(strFilename, FileMode.Create, FileAccess.Write);

			System.Collections.IDictionaryEnumerator myEnumerator;
			System.Collections.Hashtable htRecord = new System.Collections.Hashtable();
			int intCounter = 0;
			string strField = "";
			string[] arrFields;
			System.Collections.Hashtable htSubFields = new System.Collections.Hashtable();
			
			string tempName = "";
			string strReadLine = "";
			
			//Create a temp file using the default preferences...
			tempName = cglobal.mglobal.GenerateTempFile("");
			this.pCaller.AutoSaveFile(tempName);
			
			frmStatus objStatus = new frmStatus();
			objStatus.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/title", "MarcEdit: Generating Report");
            objStatus.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/status_window", "Generating Report...Please wait.");
			objStatus.Show();
			System.Windows.Forms.Application.DoEvents();
			System.IO.StreamReader sr = new System.IO.StreamReader(tempName, System.Text.Encoding.UTF8);
			
			while(sr.Peek() > -1) 
			{
				strReadLine = sr.ReadLine();
				if (strReadLine.Trim().Length != 0)
				{
					// The leader is renamed to tag "000" so it is tallied and sorted like any
					// other field, ahead of numbered tags.
					if (strReadLine.Substring(0, 4).ToLower() == "=ldr")
					{
						strReadLine = "=000" + strReadLine.Substring(4);
					}

					if (strReadLine.Length > 4)
					{
						strField = strReadLine.Substring(1, 3);
						arrFields = strReadLine.Split("$".ToCharArray());
						// htSubFields maps each tag to its own table of subfield code to count; it
						// is created on first sight of the tag so later lookups never get null.
						if (!(htSubFields.ContainsKey(strField)))
						{
							htSubFields.Add(strField, new System.Collections.Hashtable());
						}
						
						// Uses the same "$" splitting as the single-field count, skipping piece 0
						// and empty pieces.
						for (intCounter = 1; intCounter < arrFields.Length; ++intCounter)
						{
							System.Collections.Hashtable htTemp = (Hashtable) htSubFields[strField];
							if (arrFields[intCounter].Length >= 1)
							{
								if (htTemp.ContainsKey(arrFields[intCounter].Substring(0, 1)))
								{
									htTemp[arrFields[intCounter].Substring(0, 1)] = Convert.ToInt32(htTemp[arrFields[intCounter].Substring(0, 1)].ToString()) + 1;
									htSubFields[strField] = htTemp;
								}
								else
								{
									htTemp.Add(arrFields[intCounter].Substring(0, 1), 1);
									htSubFields[strField] = htTemp;
								}
							}
						}

						// htRecord counts lines per tag across the whole file, so a repeated field
						// in one record counts twice.
						if (htRecord.ContainsKey(strReadLine.Substring(1, 3)))
						{
							htRecord[strReadLine.Substring(1, 3)] = Convert.ToInt32(htRecord[strReadLine.Substring(1, 3)].ToString()) + 1;
						}
						else
						{
							htRecord.Add(strReadLine.Substring(1, 3), 1);
						}
					}
				}
			}
			
			sr.Close();
			File.Delete(tempName);
			
			//Getting my keys...
			
			string[] arrRecordKeys = new string[htRecord.Keys.Count];
			htRecord.Keys.CopyTo(arrRecordKeys, 0);
			// Sorted keys make every format list tags in order, and they must line up with the
			// order of lst_count entries.
			Array.Sort(arrRecordKeys);
			
			// Index into lst_count, advanced once per written tag. The i-th sorted tag takes its
			// "In Records" value from the i-th list entry, so a list with fewer entries than tags
			// throws here, and one in another order gives wrong values.
			int intMappings = 0;
			if (this.opt_tab.Checked)
			{
				strReadLine = strFieldHeader + "\t" + strSubFieldHeader + "\t" + strfinder + "\t" + strTotalHeader + Environment.NewLine;
				
				foreach(string key in arrRecordKeys)
				{
					if (Convert.ToInt32(htRecord[key].ToString()) > 0)
					{
						myEnumerator = ((Hashtable) htSubFields[key]).GetEnumerator();
						string strInRecords = this.lst_count.Items[intMappings].ToString();
						// For an entry containing "Found in 12 records", this keeps "12 records",
						// and the next lines trim it and cut at the first space to leave "12". If
						// no space follows the number, Substring gets -1 and throws.
						strInRecords = strInRecords.Substring(strInRecords.IndexOf("Found in ") + "Found in ".Length);
						strInRecords = strInRecords.Trim();
						strInRecords = strInRecords.Substring(0, strInRecords.IndexOf(" ")).Trim();
						intMappings = intMappings + 1;
						// Tag rows fill the Field, In Records and Total columns. Each following
						// "\t$a\t\t5" row puts the code in the Subfield column and its count in
						// the Total column.
						strReadLine = strReadLine + key.PadRight(3, '0') + "\t\t" + strInRecords + "\t" + htRecord[key].ToString() + Environment.NewLine;
						
						while (myEnumerator.MoveNext())
						{
							strReadLine = strReadLine + "\t$" + myEnumerator.Key + "\t\t" + myEnumerator.Value + Environment.NewLine;
						}
					}
				}
			}
			else if (this.opt_xml.Checked)
			{
				// One field element per tag, carrying the tag, total occurrences and the
				// in-records figure as attributes, with one subfield element per code holding its
				// count.
				strReadLine = "<?xml version=\"1.0\" ?>" + Environment.NewLine;
				strReadLine = strReadLine + "<report>" + Environment.NewLine;
				
				foreach(string key in arrRecordKeys)
				{
					if (Convert.ToInt32(htRecord[key].ToString()) > 0)
					{
						myEnumerator = ((Hashtable) htSubFields[key]).GetEnumerator();
						string strInRecords = this.lst_count.Items[intMappings].ToString();
						strInRecords = strInRecords.Substring(strInRecords.IndexOf("Found in ") + "Found in ".Length);
						strInRecords = strInRecords.Trim();
						strInRecords = strInRecords.Substring(0, strInRecords.IndexOf(" ")).Trim();
						intMappings = intMappings + 1;
						strReadLine = strReadLine + "<field tag=\"" + key.PadRight(3, '0') + "\" total=\"" + htRecord[key].ToString() + "\" total_in_records=\"" + strInRecords + "\">" + Environment.NewLine;
						
						while (myEnumerator.MoveNext())
						{
							strReadLine = strReadLine + "<subfield code=\"" + myEnumerator.Key + "\">" + myEnumerator.Value + "</subfield>" + Environment.NewLine;
						}
						
						strReadLine = strReadLine + "</field>" + Environment.NewLine;
					}
				}
				strReadLine = strReadLine + "</report>" + Environment.NewLine;
			}
			else if (this.opt_html.Checked)
			{
				// Builds a four-column table with one row per tag, followed by one row per
				// subfield code under that tag.
				strReadLine = "<html>" + Environment.NewLine;
				strReadLine = strReadLine + "<head><title>Field Count Report</title></head>" + Environment.NewLine;
				strReadLine = strReadLine + "<body>" + Environment.NewLine;
				strReadLine = strReadLine + "<b><i>" + cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_report_title", "Field Count Report") + "</i></b><br />" + Environment.NewLine;
				strReadLine = strReadLine + "<table width=\"100%\" border=\"1\" cellpadding=\"1\" cellspacing=\"0\">" + Environment.NewLine;
				strReadLine = strReadLine + "<tr><td valign=\"top\"><b>" + strFieldHeader + "</b></td><td valign=\"top\"><b>" + strSubFieldHeader + "</b></td><td valign=\"top\"><b>" + strfinder + "</b></td><td valign=\"top\"><b>" + strTotalHeader + "</b></td></tr>";
				
				foreach (string key in arrRecordKeys)
				{
					if (Convert.ToInt32(htRecord[key]) > 0)
					{
						myEnumerator = ((Hashtable) htSubFields[key]).GetEnumerator();
						string strInRecords = this.lst_count.Items[intMappings].ToString();
						strInRecords = strInRecords.Substring(strInRecords.IndexOf("Found in ") + "Found in ".Length);
						strInRecords = strInRecords.Trim();
						strInRecords = strInRecords.Substring(0, strInRecords.IndexOf(" ")).Trim();
						intMappings = intMappings + 1;
						strReadLine = strReadLine + "<tr><td valign=\"top\">" + key.PadRight(3, '0') + "</td><td valign=\"top\">&nbsp;</td><td valign=\"top\">" + strInRecords + "</td><td valign=\"top\">" + htRecord[key].ToString() + "</td></tr>" + Environment.NewLine;
						
						while (myEnumerator.MoveNext())
						{
							strReadLine = strReadLine + "<tr><td valign=\"top\">&nbsp;</td><td valign=\"top\">" + myEnumerator.Key + "</td><td valign=\"top\">" + myEnumerator.Value + "</td></tr>" + Environment.NewLine;
						}
					}
				}
				strReadLine += "</table></body></html>";
			}

			// The report is held entirely in memory and written in one call as UTF-8 without a
			// byte order mark, after which the dialog closes.
			objStatus.Close();
            StreamWriter sw = new StreamWriter(objFile, utf8);
			sw.Write(strReadLine);
            sw.Close();
			cglobal.mglobal.RaiseMessage("Your report has been generated");
			this.Close();
		}

		/// <summary>
		/// Copies into a new temp file only the records whose zero-based index is listed for the
		/// selected entry's key, and opens that file in a new editor.
		/// </summary>
		private void mnuExtract_Click(object sender, System.EventArgs e)
		{
			if (lst_count.SelectedIndex > -1)
			{
				// The key runs from character 6 to the first ":" of the entry, so it must match a
				// key used when record_numbers was filled.
				string lookup = lst_count.Items[lst_count.SelectedIndex].ToString().Substring(6, (lst_count.Items[lst_count.SelectedIndex].ToString().IndexOf(":") - 6));
				if (!record_numbers.ContainsKey(lookup))
				{
                    cglobal.mglobal.RaiseError("Unable to determine records to extract.");
					return;
				}
				string[] list = record_numbers[lookup].ToString().Split(";".ToCharArray());
				// Sorting with the default string comparer allows the BinarySearch below, which
				// compares with the same comparer; indices are matched as text, so "10" is found
				// only as "10".
				Array.Sort(list);
				string filename = "", strReadLine = "";
				filename = cglobal.mglobal.GenerateTempFile("");
				pCaller.AutoSaveFile(filename);
				string temp_filename = cglobal.mglobal.GenerateTempFile("");
                FileStream stream = new FileStream(temp_filename, FileMode.Create, FileAccess.Write);
				UTF8Encoding utf8 = new UTF8Encoding(false);
				StreamWriter sw = new StreamWriter(stream, utf8);
				StreamReader sr;
				sr = new StreamReader(filename, System.Text.Encoding.UTF8);
				// Starts at -1 so the first "=LDR" line makes it 0. Lines before any leader are
				// written only if "-1" is listed. This check is case-sensitive, while the report
				// lowercases the leader tag.
				int intCounter = -1;
				while (sr.Peek() > -1)
				{
					strReadLine = sr.ReadLine();
					if (strReadLine.Trim().Length != 0)
					{
						if (strReadLine.Substring(0, 4) == "=LDR")
						{
							intCounter++;
						}

						if (Array.BinarySearch(list, intCounter.ToString()) > -1)
						{
							sw.WriteLine(strReadLine);
						}
					}
					else
					{
						// Blank lines are written whatever the record, so record separators
						// survive in the output.
						sw.WriteLine();
					}
					
				}
				sr.Close();
				File.Delete(filename);
				sw.Close();
				meEditor frm2 = new meEditor(null);
				// A main form is constructed when none is registered, before Show is called on
				// cglobal.gfrmMain.
				if (cglobal.gfrmMain == null)
				{
					new frmMain(false);
				}
				cglobal.gfrmMain.Show();
				frm2.Show();
				
				// The new editor reads the extracted temp file; only the full save in filename is
				// deleted here.
				frm2.LoadFile(temp_filename, true, true, false);
				this.Close();
			}
		}

		private void opt_tab_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
