/*
 * Shows per-tag counts held in lst_count and, from the same records, builds a subfield breakdown
 * for one tag, a saved report for all tags, or a new editor window holding selected records. Each
 * action that needs the records has the calling meEditor save its content to a temporary file,
 * then reads that file line by line, taking the tag from characters 1–3 of each non-blank line and
 * subfield codes from the first character after each "$". The report handler also reads record
 * totals back out of lst_count items, pairing them by position with the sorted tags, so the list
 * must already be filled in that same order. Neither lst_count nor record_numbers is filled by
 * this class.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

namespace MarcEdit
{
	/// <summary>
	/// Shows field counts and generates field count reports.
	/// </summary>
	public class Field_Count : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds one line per tag; the handlers read the tag from position 6 of an item's text and
		/// the record total from the text after "Found in ", so that text format is a contract with
		/// whatever fills the list.
		/// </summary>
		internal System.Windows.Forms.ListBox lst_count;
        private System.Windows.Forms.Button cmd_OK;
		private System.Windows.Forms.ContextMenu lst_menu;
        private System.Windows.Forms.MenuItem cmenuClipboard;
        private System.Windows.Forms.MenuItem cmenuSubfields;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem cmenuHelp;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.RadioButton opt_tab;
        private System.Windows.Forms.RadioButton opt_xml;
        private System.Windows.Forms.RadioButton opt_html;
        private System.Windows.Forms.Label lb_ReportStyle;
        private System.Windows.Forms.Button cmd_Report;
		/// <summary>
		/// The editor whose records the subfield count, report and extract handlers read through
		/// SaveFile to a temporary file.
		/// </summary>
		private MarcEdit.meEditor pCaller;

        /// <summary>
        /// Maps an item's tag text, taken from position 6 up to its colon, to a ';'-separated
        /// string of zero-based record numbers; a selected item with no entry here cannot be
        /// extracted.
        /// </summary>
        public System.Collections.Hashtable record_numbers = new System.Collections.Hashtable();

        /// <summary>
        /// Starts hidden at design time; its handler depends on record_numbers having an entry for
        /// the selected tag.
        /// </summary>
        private MenuItem mnuExtract;

		public Field_Count(meEditor frm)
		{
			this.pCaller = frm;
			InitializeComponent();
			//Prepopulate the form
			LoadForm();
		}

        /// <summary>
        /// Leaves pCaller null, so the handlers that call pCaller.SaveFile have no editor to read
        /// records from.
        /// </summary>
        public Field_Count()
        {
            InitializeComponent();
            //Prepopulate the form
            LoadForm();
        }

		internal void LoadForm()
		{
			
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here; child controls are disposed by
			// base.Dispose.
			if(disposing)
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
            this.lst_count = new System.Windows.Forms.ListBox();
            this.lst_menu = new System.Windows.Forms.ContextMenu();
            this.mnuExtract = new System.Windows.Forms.MenuItem();
            this.cmenuClipboard = new System.Windows.Forms.MenuItem();
            this.cmenuSubfields = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.cmenuHelp = new System.Windows.Forms.MenuItem();
            this.cmd_OK = new System.Windows.Forms.Button();
            this.cmd_Report = new System.Windows.Forms.Button();
            this.lb_ReportStyle = new System.Windows.Forms.Label();
            this.opt_tab = new System.Windows.Forms.RadioButton();
            this.opt_xml = new System.Windows.Forms.RadioButton();
            this.opt_html = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // lst_count
            // 
            this.lst_count.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lst_count.ContextMenu = this.lst_menu;
            this.lst_count.ItemHeight = 20;
            this.lst_count.Location = new System.Drawing.Point(10, 10);
            this.lst_count.Margin = new System.Windows.Forms.Padding(4);
            this.lst_count.Name = "lst_count";
            this.lst_count.Size = new System.Drawing.Size(423, 184);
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
            this.cmd_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmd_OK.Location = new System.Drawing.Point(74, 317);
            this.cmd_OK.Margin = new System.Windows.Forms.Padding(4);
            this.cmd_OK.Name = "cmd_OK";
            this.cmd_OK.Size = new System.Drawing.Size(100, 40);
            this.cmd_OK.TabIndex = 1;
            this.cmd_OK.Text = "&Close";
            this.cmd_OK.Click += new System.EventHandler(this.cmd_OK_Click);
            // 
            // cmd_Report
            // 
            this.cmd_Report.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmd_Report.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmd_Report.Location = new System.Drawing.Point(204, 317);
            this.cmd_Report.Margin = new System.Windows.Forms.Padding(4);
            this.cmd_Report.Name = "cmd_Report";
            this.cmd_Report.Size = new System.Drawing.Size(170, 40);
            this.cmd_Report.TabIndex = 2;
            this.cmd_Report.Text = "&Generate Report";
            this.cmd_Report.Click += new System.EventHandler(this.button1_Click);
            // 
            // lb_ReportStyle
            // 
            this.lb_ReportStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lb_ReportStyle.AutoSize = true;
            this.lb_ReportStyle.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ReportStyle.Location = new System.Drawing.Point(15, 200);
            this.lb_ReportStyle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_ReportStyle.Name = "lb_ReportStyle";
            this.lb_ReportStyle.Size = new System.Drawing.Size(107, 20);
            this.lb_ReportStyle.TabIndex = 3;
            this.lb_ReportStyle.Text = "Report Style:";
            // 
            // opt_tab
            // 
            this.opt_tab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.opt_tab.Checked = true;
            this.opt_tab.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.opt_tab.Location = new System.Drawing.Point(35, 230);
            this.opt_tab.Margin = new System.Windows.Forms.Padding(4);
            this.opt_tab.Name = "opt_tab";
            this.opt_tab.Size = new System.Drawing.Size(290, 20);
            this.opt_tab.TabIndex = 4;
            this.opt_tab.TabStop = true;
            this.opt_tab.Text = "Tab Delimited Report";
            this.opt_tab.CheckedChanged += new System.EventHandler(this.opt_tab_CheckedChanged);
            // 
            // opt_xml
            // 
            this.opt_xml.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.opt_xml.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.opt_xml.Location = new System.Drawing.Point(35, 250);
            this.opt_xml.Margin = new System.Windows.Forms.Padding(4);
            this.opt_xml.Name = "opt_xml";
            this.opt_xml.Size = new System.Drawing.Size(290, 20);
            this.opt_xml.TabIndex = 5;
            this.opt_xml.Text = "XML Report";
            // 
            // opt_html
            // 
            this.opt_html.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.opt_html.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.opt_html.Location = new System.Drawing.Point(35, 270);
            this.opt_html.Margin = new System.Windows.Forms.Padding(4);
            this.opt_html.Name = "opt_html";
            this.opt_html.Size = new System.Drawing.Size(290, 20);
            this.opt_html.TabIndex = 6;
            this.opt_html.Text = "HTML Report";
            // 
            // Field_Count
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(449, 370);
            this.Controls.Add(this.opt_html);
            this.Controls.Add(this.opt_xml);
            this.Controls.Add(this.opt_tab);
            this.Controls.Add(this.lb_ReportStyle);
            this.Controls.Add(this.cmd_Report);
            this.Controls.Add(this.cmd_OK);
            this.Controls.Add(this.lst_count);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "Field_Count";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Field Count";
            this.Load += new System.EventHandler(this.Field_Count_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private void Field_Count_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this);
        }

		private void cmd_OK_Click(object sender, System.EventArgs e)
		{
            this.Close();
		}

        /// <summary>
        /// With an item selected only that line is copied; otherwise every item is joined with a
        /// trailing newline each, so an empty list copies an empty string.
        /// </summary>
        private void cmenuClipboard_Click(object sender, System.EventArgs e)
        {
            string tmpString = "";
            int i = 0;

            if (lst_count.SelectedIndex > -1)
            {
                //Copy just the selected line
                System.Windows.Forms.Clipboard.SetDataObject(lst_count.Items[lst_count.SelectedIndex], true);
            }
            else
            {//copy the complete list
                for (i = 0; i < lst_count.Items.Count; i ++)
                {
                    tmpString += lst_count.Items[i].ToString() + System.Environment.NewLine;
                }

                System.Windows.Forms.Clipboard.SetDataObject(tmpString, true);
            }
        }

        /// <summary>
        /// Counts, for the selected tag, its lines, each first and second indicator value and each
        /// subfield code, then shows the summary through RaiseError; any exception, such as a tag
        /// Convert.ToInt32 cannot parse or a line under four characters, is caught and passed to
        /// RaiseError instead.
        /// </summary>
        private void cmenuSubfields_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (lst_count.SelectedIndex > -1)
                {
                    //Let's do a full subfield count...
                    System.Collections.IDictionaryEnumerator hashEnumerator  ;
                    // The tag is characters 6–8 of the item text, so an item "xxxxxx245: ..."
                    // gives "245".
                    string field_no = lst_count.Items[lst_count.SelectedIndex].ToString().Substring(6, 3);
                    int[] field_count = new int[1000];
                    int j = 0;
                    string[] subfields;

                    // These tables are indexed by the tag's numeric value, so tag "245" uses slot
                    // 245 and only tags 000–999 fit.
                    System.Collections.Hashtable[] subfield_number = new System.Collections.Hashtable[1000];
                    System.Collections.Hashtable[] ind1 = new System.Collections.Hashtable[1000];
                    System.Collections.Hashtable[] ind2 = new System.Collections.Hashtable[1000];
                    j = 0;
                    for (j = 0; j < subfield_number.Length; j++)
                    {
                        subfield_number[j] = new System.Collections.Hashtable();
                        ind1[j] = new System.Collections.Hashtable();
                        ind2[j] = new System.Collections.Hashtable();
                    }

                    
                    string outputTemp = "";
                    string tmpLine = "";
                    // The editor's current content is written to a temporary file so it can be
                    // read line by line; the file is deleted after reading.
                    outputTemp = cglobal.mglobal.GenerateTempFile();
                    pCaller.SaveFile(outputTemp, false, false);

                    System.IO.StreamReader tmp =
                        new System.IO.StreamReader(outputTemp, System.Text.Encoding.UTF8);

                    while (tmp.Peek() > -1)
                    {
                        tmpLine = tmp.ReadLine();
                        // Blank lines are skipped before Substring is used; a line such as "=245
                        // 10$aTitle" has "245" at characters 1–3 and matches.
                        if (tmpLine.Trim().Length != 0 && tmpLine.Substring(1, 3) == field_no)
                        {
                            // Indicators are counted only for lines containing a "$"; for "=245
                            // 10$aTitle" characters 6–7 are "10", so ind1 counts "1" once and ind2
                            // counts "0" once.
                            if (tmpLine.IndexOf("$") > -1)
                            {
                                string inds;
                                inds = tmpLine.Substring(6, 2);

                                if (ind1[Convert.ToInt32(field_no)].ContainsKey(inds[0].ToString()))
                                {
                                    // Counts are stored as boxed ints keyed by one-character
                                    // strings, and are read back through ToString and
                                    // Convert.ToInt32 before one is added.
                                    ind1[Convert.ToInt32(field_no)][inds[0].ToString()] =
                                        Convert.ToInt32(ind1[Convert.ToInt32(tmpLine.Substring(1, 3))][inds[0].ToString()].ToString()) + 1;
                                }
                                else
                                {
                                    ind1[Convert.ToInt32(field_no)].Add(inds[0].ToString(), 1);
                                }

                                if (ind2[Convert.ToInt32(field_no)].ContainsKey(inds[1].ToString()))
                                {
                                    ind2[Convert.ToInt32(field_no)][inds[1].ToString()] =
                                        Convert.ToInt32(ind2[Convert.ToInt32(tmpLine.Substring(1, 3))][inds[1].ToString()].ToString()) + 1;
                                }
                                else
                                {
                                    ind2[Convert.ToInt32(field_no)].Add(inds[1].ToString(), 1);
                                }
                            }
                            // Splitting on "$" leaves the text before the first delimiter in
                            // element 0, so counting starts at 1. An empty element, from "$$" or a
                            // trailing "$", is skipped.
                            subfields = tmpLine.Split("$".ToCharArray());

                            for (j = 1; j < subfields.Length; j++)
                            {
                                if (subfields[j].Length == 0) continue;
                                // The key is the first character after each "$", so "$aTitle$bSub"
                                // adds one to "a" and one to "b".
                                if (
                                    subfield_number[Convert.ToInt32(field_no)].ContainsKey(
                                            subfields[j].Substring(0, 1))
                                   )
                                {
                                    subfield_number[Convert.ToInt32(field_no)][subfields[j].Substring(0, 1)] =
                                        Convert.ToInt32(subfield_number[Convert.ToInt32(tmpLine.Substring(1, 3))][subfields[j].Substring(0, 1)].ToString()) + 1;
                                }
                                else
                                {
                                    subfield_number[Convert.ToInt32(field_no)].Add(subfields[j].Substring(0, 1), 1);
                                }
                            }
                            // Counts every matching line, whether or not it contains a "$".
                            field_count[Convert.ToInt32(tmpLine.Substring(1, 3))] += 1;
                        }
                    }
                    tmp.Close();
                    System.IO.File.Delete(outputTemp);

                    // Hashtable enumeration is unordered, so indicator values and subfield codes
                    // appear in no fixed order.
                    hashEnumerator = ind1[Convert.ToInt32(field_no)].GetEnumerator();

                    // The heading uses the localized "Field" label, e.g. "Field 245: 12" for
                    // twelve matching lines.
                    tmpLine = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,
                                    "messages", "Field_Count/html_header_field", "Field") + " " +
                               field_no + ": " + field_count[Convert.ToInt32(field_no)] + System.Environment.NewLine;

                    ////Let's do the first indicator...
                    while (hashEnumerator.MoveNext())
                    {
                        tmpLine += "\tInd1 --  " + hashEnumerator.Key + ": " + hashEnumerator.Value + System.Environment.NewLine;
                    }


                    //let's do the fun Ind2 stuff
                    hashEnumerator = ind2[Convert.ToInt32(field_no)].GetEnumerator();

                    while (hashEnumerator.MoveNext())
                    {
                        tmpLine += "\tInd2 --  " + hashEnumerator.Key + ": " + hashEnumerator.Value + System.Environment.NewLine;
                    }

                    //let's do the fun subfield stuff
                    hashEnumerator = subfield_number[Convert.ToInt32(field_no)].GetEnumerator();

                    while (hashEnumerator.MoveNext())
                    {
                        tmpLine += "\t$" + hashEnumerator.Key + ": " + hashEnumerator.Value + System.Environment.NewLine;
                    }

                    // The finished summary is shown through RaiseError rather than saved.
                    cglobal.mglobal.RaiseError(tmpLine);
                }
            }
            catch (Exception ex)
            {
                cglobal.mglobal.RaiseError(ex);
            }
        }

        /// <summary>
        /// Builds a field and subfield count report for all tags in the chosen format and writes it
        /// to a path the user picks; cancelling the dialog returns before any file is opened.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            //Let's get the save location
            string sPath = "";
            string outputPath = "";
            string filetype = "";
            string extension = "";
            // Column labels come from the localized dictionary with English fallbacks;
            // total_in_records is fixed text.
            string field = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_header_field", "Field");
            string subfield = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_header_subfield", "Subfield");
            string total = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_header_total", "Total");
            string total_in_records = "In Records";
           
            
            // The last save directory seeds the dialog's starting location.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save"
                ,cglobal.mglobal.UserDataPath(), ref sPath);

            // The three radio buttons share the form as container, so checking one clears the
            // others; opt_tab starts checked.
            if (opt_tab.Checked == true)
            {
                filetype = "Tabbed Delimited File (*.txt)|*.txt|All Files (*.*)|*.*";
                extension = "*.txt";
            }
            else if (opt_xml.Checked == true)
            {
                filetype = "XML File (*.xml)|*.xml|All Files (*.*)|*.*";
                extension = "*.xml";
            }
            else if (opt_html.Checked == true)
            {
                filetype = "HTML File (*.html)|*.html|All Files (*.*)|*.*";
                extension = "*.html";
            }
            
            outputPath = cglobal.mglobal.SaveFile(sPath, filetype, extension,
                    cglobal.cxmlini.LoadDictionary(cglobal.objDoc,
                    "global", "tooltip/save", "Save File"));

            if (outputPath.Length > 0)
            {
                // The chosen file's directory, cut at the last mglobal.gslash, is stored under the
                // "open" setting.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open",
                    outputPath.Substring(0, outputPath.LastIndexOf(mglobal.gslash)));

            } else return;

            System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding(false);
            // FileMode.Create truncates an existing file at this point, before the records are
            // read; the BOM-less UTF-8 writer is attached only at the end.
            System.IO.FileStream objSaveFile = new System.IO.FileStream(outputPath,
                    System.IO.FileMode.Create, System.IO.FileAccess.Write);

            System.Collections.IDictionaryEnumerator tmpEnumerator;
            System.Collections.Hashtable fieldCount = new System.Collections.Hashtable();
            int j = 0;
            string fField = "";
            string[] subfields;
            System.Collections.Hashtable recs = new System.Collections.Hashtable();


            string outputTemp = "";
            string tmpLine = "";
            outputTemp = cglobal.mglobal.GenerateTempFile();
            pCaller.SaveFile(outputTemp, false, false);


            frmStatus Status = new frmStatus();
            Status.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/title", "MarcEdit: Generating Report");
            Status.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/status_window", "Generating Report...Please wait.");
            Status.Show();
            // DoEvents lets the status window paint before the blocking read loop starts.
            System.Windows.Forms.Application.DoEvents();

            System.IO.StreamReader objTempFile =
                new System.IO.StreamReader(outputTemp, System.Text.Encoding.UTF8);
            while (objTempFile.Peek() > -1)
            {
                tmpLine = objTempFile.ReadLine();
                if (tmpLine.Trim().Length != 0)
                {
                    // A leader line is renamed to tag "000", so it is counted under "000" and
                    // sorts ahead of the numeric tags; a non-blank line shorter than four
                    // characters makes Substring throw here, and this handler has no catch.
                    if (tmpLine.Substring(0, 4).ToLower() == "=ldr")
                    {
                        tmpLine = "=000" + tmpLine.Substring(4);
                    }
                    fField = tmpLine.Substring(1, 3);

                    subfields = tmpLine.Split("$".ToCharArray());
                    // Each tag gets a subfield table even if none of its lines has a "$", so recs
                    // holds an entry for every key of fieldCount.
                    if (!recs.ContainsKey(fField))
                    {
                        recs.Add(fField, new System.Collections.Hashtable());
                    }
                    
                    for (j = 1; j < subfields.Length; j++)
                    {
                        if (subfields[j].Length == 0) continue;
                        System.Collections.Hashtable objHash = (System.Collections.Hashtable)recs[fField];

                        // The code counted is the first character after each "$", as in the
                        // subfield count handler.
                        if (objHash.ContainsKey(subfields[j].Substring(0, 1)))
                        {
                            objHash[subfields[j].Substring(0, 1)] =
                                Convert.ToInt32(objHash[subfields[j].Substring(0, 1)].ToString()) + 1;
                            recs[fField] = objHash;
                        }
                        else
                        {
                            objHash.Add(subfields[j].Substring(0, 1), 1);
                            recs[fField] = objHash;
                        }
                    }

                    // fieldCount counts lines, so a tag repeated within one record counts twice;
                    // the per-record total is taken from the list text instead.
                    if (fieldCount.ContainsKey(tmpLine.Substring(1, 3)))
                    {
                        fieldCount[tmpLine.Substring(1, 3)] = Convert.ToInt32(fieldCount[tmpLine.Substring(1, 3)].ToString()) + 1;
                    }
                    else
                    {
                        fieldCount.Add(tmpLine.Substring(1, 3), 1);
                    }
                }
            }

            objTempFile.Close();
            System.IO.File.Delete(outputTemp);

            string[] holder = new string[fieldCount.Keys.Count];
            fieldCount.Keys.CopyTo(holder, 0);
            // Three-digit tags sort as strings in numeric order, e.g. "000", "008", "245".
            System.Array.Sort(holder);
            // y walks lst_count in step with the sorted tags, so item y must describe tag
            // holder[y]; more tags than items makes Items[y] throw.
            int y = 0;
           




            if (opt_tab.Checked == true)
            {
                tmpLine = field  + "\t" + subfield +
                    "\t" + total_in_records +
                    "\t" + total + System.Environment.NewLine;

                foreach (string z in holder)
                {
                    if (System.Convert.ToInt32(fieldCount[z].ToString()) > 0)
                    {
                        tmpEnumerator = ((System.Collections.Hashtable)recs[z]).GetEnumerator();
                        // The record total is the text after "Found in " up to the next space,
                        // e.g. "... Found in 12 records" gives "12"; with no space after the
                        // number, Substring throws.
                        string tmpIRecord = lst_count.Items[y].ToString();
                        tmpIRecord = tmpIRecord.Substring(tmpIRecord.IndexOf("Found in ") + ("Found in ").Length);
                        tmpIRecord = tmpIRecord.Trim();
                        tmpIRecord = tmpIRecord.Substring(0, tmpIRecord.IndexOf(" ")).Trim();
                        y ++;

                        // Each tag row leaves the subfield column empty; its subfield rows follow
                        // with "$" and the code, leaving the record-total column empty.
                        tmpLine += z.PadRight(3, '0') + "\t\t" + tmpIRecord + "\t" + fieldCount[z].ToString() + System.Environment.NewLine;

                        while (tmpEnumerator.MoveNext())
                        {
                            tmpLine += "\t$" + tmpEnumerator.Key + "\t\t" + tmpEnumerator.Value + System.Environment.NewLine;
                        }
                    }
                }
            }
            else if (opt_xml.Checked == true)
            {
                // Each tag becomes a field element with tag, total and total_in_records attributes
                // and one subfield child per code; values are inserted as they are.
                tmpLine = "<?xml version=\"1.0\" ?>" + System.Environment.NewLine;
                tmpLine += "<report>" + System.Environment.NewLine;
                foreach (string z in holder)
                {
                    if (System.Convert.ToInt32(fieldCount[z].ToString()) > 0)
                    {
                        tmpEnumerator = ((System.Collections.Hashtable)recs[z]).GetEnumerator();
                        string tmpIRecord = lst_count.Items[y].ToString();
                        tmpIRecord = tmpIRecord.Substring(tmpIRecord.IndexOf("Found in ") + ("Found in ").Length);
                        tmpIRecord = tmpIRecord.Trim();
                        tmpIRecord = tmpIRecord.Substring(0, tmpIRecord.IndexOf(" ")).Trim();
                        y ++;

                        tmpLine += "<field tag=\"" + z.PadRight(3, '0') + "\" total=\"" + fieldCount[z].ToString() + 
                            "\" total_in_records=\"" + tmpIRecord + "\">" + System.Environment.NewLine;

                        while (tmpEnumerator.MoveNext())
                        {
                            tmpLine += "<subfield code=\"" + tmpEnumerator.Key + "\">" + tmpEnumerator.Value + "</subfield>"  + System.Environment.NewLine;
                        }
                        tmpLine += "</field>" + System.Environment.NewLine;
                    }
                }
                tmpLine += "</report>" + System.Environment.NewLine;
            } else if (opt_html.Checked == true)
            {
                // The table has the same four columns as the tab report, with &nbsp; filling the
                // empty cells of tag and subfield rows.
                tmpLine = "<html>" + System.Environment.NewLine;
                tmpLine += "<head><title>Field Count Report</title></head>" + System.Environment.NewLine;
                tmpLine += "<body>" + System.Environment.NewLine;
                tmpLine += "<b><i>" + cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_report_title", "Field Count Report") + "</i></b><br />" + System.Environment.NewLine;
                tmpLine += "<table width=\"100%\" border=\"1\" cellpadding=\"1\" cellspacing=\"0\">" + System.Environment.NewLine;
                tmpLine += "<tr><td valign=\"top\"><b>" + field + "</b></td><td valign=\"top\"><b>" + subfield + 
                    "</b></td><td valign=\"top\"><b>" + total_in_records + "</b></td><td valign=\"top\"><b>" + total +
                        "</b></td></tr>" ; 
                foreach (string z in holder)
                {
                    if (System.Convert.ToInt32(fieldCount[z]) > 0)
                    { 
                        tmpEnumerator = ((System.Collections.Hashtable)recs[z]).GetEnumerator();
                        string tmpIRecord = lst_count.Items[y].ToString();
                        tmpIRecord = tmpIRecord.Substring(tmpIRecord.IndexOf("Found in ") + ("Found in ").Length);
                        tmpIRecord = tmpIRecord.Trim();
                        tmpIRecord = tmpIRecord.Substring(0, tmpIRecord.IndexOf(" ")).Trim();
                        y ++;

                        tmpLine += "<tr><td valign=\"top\">" + z.PadRight(3, '0') +
                                "</td><td valign=\"top\">&nbsp;</td><td valign=\"top\">" + tmpIRecord + 
                                "</td><td valign=\"top\">" + fieldCount[z].ToString() + "</td></tr>" + System.Environment.NewLine;

                        while (tmpEnumerator.MoveNext())
                        {
                            tmpLine += "<tr><td valign=\"top\">&nbsp;</td><td valign=\"top\">" + tmpEnumerator.Key + "</td><td valign=\"top\">" + tmpEnumerator.Value + "</td></tr>" + System.Environment.NewLine;
                        }
                    }
                }

                tmpLine += "</table></body></html>";
            }
            // The status window closes before the file is written.
            Status.Close();
           
            // The whole report is built as one string and written at once; closing the writer also
            // closes objSaveFile.
            System.IO.StreamWriter objSave =
                        new System.IO.StreamWriter(objSaveFile, enc);
            objSave.Write(tmpLine);
            objSave.Close();


            MessageBox.Show("Your report has been generated", "MarcEdit");
            // The form closes only after a report has been written.
            this.Close();
        }
        /// <summary>
        /// Copies the records listed in record_numbers for the selected tag into a new temporary
        /// file and opens it in a new editor window.
        /// </summary>
        private void mnuExtract_Click(object sender, EventArgs e)
        {
            if (lst_count.SelectedIndex > -1)
            {
                // The tag text runs from position 6 to the first colon, so "xxxxxx245: ..." gives
                // "245"; an item without a colon gives a negative length and Substring throws.
                var field = this.lst_count.Items[this.lst_count.SelectedIndex].ToString().Substring(6, this.lst_count.Items[this.lst_count.SelectedIndex].ToString().IndexOf(":") - 6);
                
                if (!record_numbers.ContainsKey(field))
                {
                    MessageBox.Show("Unable to determine records to extract.");
                    return;
                }
                
                // Record numbers stay strings and are sorted with the default string comparer,
                // which BinarySearch below must share; a match needs the exact text, so "07" would
                // not match record 7.
                var records = record_numbers[field].ToString().Split(";".ToCharArray());
                Array.Sort(records);

                string outputTemp = "";
                string tmpLine = "";
                string outputTemp2 = "";

                outputTemp = cglobal.mglobal.GenerateTempFile();
                pCaller.SaveFile(outputTemp, false, false);

                //open file
                System.IO.StreamReader objTempFile;
                outputTemp2 = cglobal.mglobal.GenerateTempFile();
                System.IO.StreamWriter objWriter = new System.IO.StreamWriter(outputTemp2, false, new UTF8Encoding(false));
                objTempFile =
                    new System.IO.StreamReader(outputTemp, System.Text.Encoding.UTF8);
                // recnum starts at -1 and each "=LDR" line (exact case) advances it, so the first
                // record is 0 and lines before any leader carry -1.
                int recnum = -1;
                while (objTempFile.Peek() > -1)
                {
                    tmpLine = objTempFile.ReadLine();
                    if (tmpLine.Trim().Length != 0)
                    {
                        if (tmpLine.Substring(0, 4) == "=LDR")
                        {
                            recnum++;
                        }
                        // Every non-blank line of a listed record is copied, from its leader up to
                        // the next leader.
                        if (Array.BinarySearch(records, recnum.ToString()) > -1)
                        {
                            objWriter.WriteLine(tmpLine);
                        }
                    }
                    else
                    {
                        // Blank lines are written whatever the record, so record separators stay
                        // in the output, including those of records that were not listed.
                        objWriter.WriteLine();

                    }
                }
                objTempFile.Close();
                System.IO.File.Delete(outputTemp);


                // The writer is closed before LoadFile reads the new file.
                objWriter.Close();

                //Create a new window and prepopulate it
                var new_frm = new meEditor(null);

                // A main window is created when cglobal.gfrmMain is null, before
                // cglobal.gfrmMain.Show() is called.
                if (cglobal.gfrmMain == null)
                    new frmMain(false);


                cglobal.gfrmMain.Show();
                new_frm.Show();
                new_frm.LoadFile(outputTemp2, true, true, false);
                this.Close();

            }        
        }


        private void opt_tab_CheckedChanged(object sender, EventArgs e)
        {

        }

	}
}
