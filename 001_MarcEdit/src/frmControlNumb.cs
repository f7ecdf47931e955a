/*
 * Dialog that numbers records in the MARC text editor or inserts one number at the cursor. In
 * normal mode, the OK handler does one of two things. It either puts a "# Record Number" line
 * before each record, or saves the prefix, start digit and length to the XML settings and, when
 * asked, rewrites each record in the editor's text with a generated control field or subfield.
 * Both rewrites save the editor to a temporary file, process records separated by blank lines,
 * write a second temporary file and pass both to UpdateEditor. In inline mode (b_inline) it builds
 * a single number, pastes it into objEdit through the clipboard and advances the stored counter.
 * The settings file carries the counter from record to record and from one use of the dialog to
 * the next.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
	{
	/// <summary>
	/// Summary description for frmControlNumb.
	/// </summary>
	public class frmControlNumb : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lb_prefix;
		private System.Windows.Forms.TextBox txt_prefix;
		private System.Windows.Forms.TextBox txt_digit;
		private System.Windows.Forms.Label lb_digit;
		private System.Windows.Forms.CheckBox ck_autogenerate;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Editor whose text is rewritten by the non-inline paths of button1_Click; objEdit is used
        /// only by the inline path.
        /// </summary>
        public meEditor pCaller;
        /// <summary>
        /// Selects the inline path; it must be set before the form loads, because
        /// frmControlNumb_Load reads it to decide whether ck_autogenerate is shown.
        /// </summary>
        public bool b_inline = false;
        private System.Windows.Forms.Label lb_length;
        private System.Windows.Forms.TextBox txt_length;
        private System.Windows.Forms.CheckBox ckgenerate;
        private System.Windows.Forms.CheckBox ck_label;
        private System.Windows.Forms.TextBox txt_field_subfield;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ck_repeat;
        private System.Windows.Forms.GroupBox groupBox1;
        public meEditor objEdit;
		public frmControlNumb()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			cglobal.mglobal.SizeLabels(this, false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
			    components?.Dispose();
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
            this.lb_prefix = new System.Windows.Forms.Label();
            this.txt_prefix = new System.Windows.Forms.TextBox();
            this.txt_digit = new System.Windows.Forms.TextBox();
            this.lb_digit = new System.Windows.Forms.Label();
            this.ck_autogenerate = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.txt_length = new System.Windows.Forms.TextBox();
            this.lb_length = new System.Windows.Forms.Label();
            this.ckgenerate = new System.Windows.Forms.CheckBox();
            this.ck_label = new System.Windows.Forms.CheckBox();
            this.txt_field_subfield = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ck_repeat = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lb_prefix
            // 
            this.lb_prefix.AutoSize = true;
            this.lb_prefix.Location = new System.Drawing.Point(15, 79);
            this.lb_prefix.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_prefix.Name = "lb_prefix";
            this.lb_prefix.Size = new System.Drawing.Size(121, 20);
            this.lb_prefix.TabIndex = 0;
            this.lb_prefix.Text = "Number Prefix:";
            // 
            // txt_prefix
            // 
            this.txt_prefix.Location = new System.Drawing.Point(15, 109);
            this.txt_prefix.Margin = new System.Windows.Forms.Padding(4);
            this.txt_prefix.Name = "txt_prefix";
            this.txt_prefix.Size = new System.Drawing.Size(210, 26);
            this.txt_prefix.TabIndex = 1;
            // 
            // txt_digit
            // 
            this.txt_digit.Location = new System.Drawing.Point(15, 178);
            this.txt_digit.Margin = new System.Windows.Forms.Padding(4);
            this.txt_digit.Name = "txt_digit";
            this.txt_digit.Size = new System.Drawing.Size(210, 26);
            this.txt_digit.TabIndex = 3;
            this.txt_digit.TextChanged += new System.EventHandler(this.txt_digit_TextChanged);
            this.txt_digit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_digit_KeyDown);
            // 
            // lb_digit
            // 
            this.lb_digit.AutoSize = true;
            this.lb_digit.Location = new System.Drawing.Point(15, 148);
            this.lb_digit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_digit.Name = "lb_digit";
            this.lb_digit.Size = new System.Drawing.Size(90, 20);
            this.lb_digit.TabIndex = 2;
            this.lb_digit.Text = "Start Digit:";
            // 
            // ck_autogenerate
            // 
            this.ck_autogenerate.Location = new System.Drawing.Point(14, 58);
            this.ck_autogenerate.Margin = new System.Windows.Forms.Padding(4);
            this.ck_autogenerate.Name = "ck_autogenerate";
            this.ck_autogenerate.Size = new System.Drawing.Size(390, 30);
            this.ck_autogenerate.TabIndex = 4;
            this.ck_autogenerate.Text = "Insert in new records";
            this.ck_autogenerate.CheckedChanged += new System.EventHandler(this.ck_autogenerate_CheckedChanged);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            this.button1.Location = new System.Drawing.Point(300, 40);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(120, 40);
            this.button1.TabIndex = 5;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.SystemColors.Control;
            this.button2.Location = new System.Drawing.Point(300, 100);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(120, 40);
            this.button2.TabIndex = 6;
            this.button2.Text = "Close";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // txt_length
            // 
            this.txt_length.Location = new System.Drawing.Point(15, 244);
            this.txt_length.Margin = new System.Windows.Forms.Padding(4);
            this.txt_length.Name = "txt_length";
            this.txt_length.Size = new System.Drawing.Size(210, 26);
            this.txt_length.TabIndex = 8;
            // 
            // lb_length
            // 
            this.lb_length.AutoSize = true;
            this.lb_length.Location = new System.Drawing.Point(15, 214);
            this.lb_length.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_length.Name = "lb_length";
            this.lb_length.Size = new System.Drawing.Size(208, 20);
            this.lb_length.TabIndex = 7;
            this.lb_length.Text = "Digit Length (minus prefix)";
            // 
            // ckgenerate
            // 
            this.ckgenerate.Location = new System.Drawing.Point(14, 93);
            this.ckgenerate.Margin = new System.Windows.Forms.Padding(4);
            this.ckgenerate.Name = "ckgenerate";
            this.ckgenerate.Size = new System.Drawing.Size(390, 30);
            this.ckgenerate.TabIndex = 9;
            this.ckgenerate.Text = "Generate in current file";
            // 
            // ck_label
            // 
            this.ck_label.Location = new System.Drawing.Point(14, 130);
            this.ck_label.Margin = new System.Windows.Forms.Padding(4);
            this.ck_label.Name = "ck_label";
            this.ck_label.Size = new System.Drawing.Size(390, 30);
            this.ck_label.TabIndex = 10;
            this.ck_label.Text = "Mark Record Numbers";
            this.ck_label.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            this.ck_label.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // txt_field_subfield
            // 
            this.txt_field_subfield.Location = new System.Drawing.Point(15, 41);
            this.txt_field_subfield.Margin = new System.Windows.Forms.Padding(4);
            this.txt_field_subfield.Name = "txt_field_subfield";
            this.txt_field_subfield.Size = new System.Drawing.Size(210, 26);
            this.txt_field_subfield.TabIndex = 12;
            this.txt_field_subfield.Text = "001";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 11);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(280, 20);
            this.label1.TabIndex = 11;
            this.label1.Text = "Field/Subfield (example: 001, 949$b)";
            // 
            // ck_repeat
            // 
            this.ck_repeat.Location = new System.Drawing.Point(14, 26);
            this.ck_repeat.Margin = new System.Windows.Forms.Padding(4);
            this.ck_repeat.Name = "ck_repeat";
            this.ck_repeat.Size = new System.Drawing.Size(390, 30);
            this.ck_repeat.TabIndex = 13;
            this.ck_repeat.Text = "Always insert";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Ivory;
            this.groupBox1.Controls.Add(this.ck_repeat);
            this.groupBox1.Controls.Add(this.ck_autogenerate);
            this.groupBox1.Controls.Add(this.ckgenerate);
            this.groupBox1.Controls.Add(this.ck_label);
            this.groupBox1.Location = new System.Drawing.Point(16, 278);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(433, 170);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // frmControlNumb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(462, 460);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txt_field_subfield);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_length);
            this.Controls.Add(this.lb_length);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txt_digit);
            this.Controls.Add(this.lb_digit);
            this.Controls.Add(this.txt_prefix);
            this.Controls.Add(this.lb_prefix);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmControlNumb";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Generate Control Numbers";
            this.Load += new System.EventHandler(this.frmControlNumb_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmControlNumb_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Fills the inputs from the XML settings. The autogenerate flag is read only when not
		/// inline; in inline mode its checkbox is hidden instead. The one sval variable is reused
		/// as the ref target, and each call overwrites it with the stored value or the given
		/// default.
		/// </summary>
		private void frmControlNumb_Load(object sender, System.EventArgs e)
		{
			cglobal.mglobal.SizeLabels(this, false);
			string sval = "";
			if (!b_inline)
			{
				
				cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autogenerate", "no", ref sval);
				if (sval.ToLower() == "yes")
				{
					ck_autogenerate.Checked = true;
				}
			}
			else
			{
				ck_autogenerate.Visible = false;
			}

			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "prefix", "", ref sval);
			txt_prefix.Text = sval;
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit", "0", ref sval);
			txt_digit.Text = sval;
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit_length", "", ref sval);
            txt_length.Text = sval;
		}

		internal void LoadForm()
		{

		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// KeyPreview is set, so Escape closes the dialog whichever control has focus.
		/// </summary>
		private void frmControlNumb_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape) 
			{
				this.Close();
			}
		}

		/// <summary>
		/// Runs the chosen action, then closes the dialog in every case.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if (!b_inline)
			{
				// Marking record numbers takes precedence: in this branch the settings are not
				// saved and no control numbers are generated.
				if (ck_label.Checked == true)
				{
					string sTempFileClient;
					sTempFileClient = cglobal.mglobal.GenerateTempFile("");
					string sTempFileServer;
					sTempFileServer = cglobal.mglobal.GenerateTempFile("");
					pCaller.SaveFile(sTempFileClient, false, false, false, false);

					StreamReader sr_client;
					sr_client = new StreamReader(sTempFileClient, pCaller.pEncoding, false);

					StreamWriter sw_server;
					sw_server = new StreamWriter(sTempFileServer, false, pCaller.pEncoding);

					int irecord = 0;
					string sout = "";
					string sread = "";
					bool bmark = false;

					// Lines are gathered into sout and written one record at a time. A blank line
					// or the end of input flushes the buffer, and the extra newline from WriteLine
					// restores the blank separator.
					while (sr_client.Peek() > -1)
					{
						sread = sr_client.ReadLine();
						if (sread.Trim().Length > 0)
						{
							// Each leader line opens a record, so a header such as "# Record
							// Number: 3" plus a blank line goes before the third =LDR line.
							if (sread.StartsWith("=LDR"))
							{
								irecord = irecord + 1;
								sread = "# Record Number: " + irecord.ToString() + System.Environment.NewLine + System.Environment.NewLine + sread;
								bmark = true;
							}
							sout = sout + sread + System.Environment.NewLine;
						}
						if (sread.Trim().Length == 0 || sr_client.Peek() == -1)
						{
							sw_server.WriteLine(sout);
							sout = "";
						}
					}

					sr_client.Close();
					sw_server.Close();
					// The editor is replaced only when at least one leader was found.
					if (bmark == true)
					{
						cglobal.mglobal.UpdateEditor(pCaller, sTempFileClient, sTempFileServer, 1, true, false);
					}

				}
				else
				{

					// Both branches store prefix, digit and digit length the same way and differ
					// only in the autogenerate flag. A non-numeric length is stored as "0", which
					// later means no padding.
					if (ck_autogenerate.Checked == true)
					{
						cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autogenerate", "yes");
						cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "prefix", txt_prefix.Text);
						cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "digit", txt_digit.Text);

                        if (cglobal.mglobal.IsNumeric(txt_length.Text, ""))
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "digit_length", txt_length.Text);
                        else
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "digit_length", "0");
					}
					else
					{
						cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autogenerate", "no");
						cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "prefix", txt_prefix.Text);
						cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "digit", txt_digit.Text);

                        if (cglobal.mglobal.IsNumeric(txt_length.Text, ""))
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "digit_length", txt_length.Text);
                        else
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "digit_length", "0");
					}
					// Generation reads the settings just saved, so the run starts at the number
					// typed in txt_digit.
					if (ckgenerate.Checked)
                    {
                        // A five-character entry such as "949$b" splits into field "949" and
                        // subfield "b". Any other length is used whole as the field tag, and an
                        // empty entry becomes "001".
                        string stmp_fieldname = txt_field_subfield.Text;
                        if (stmp_fieldname == "") stmp_fieldname = "001";
                        string stmp_subfield = "";
                        if (stmp_fieldname.Length == 5)
                        {
                            stmp_subfield = stmp_fieldname.Substring(4, 1);
                            stmp_fieldname = stmp_fieldname.Substring(0, 3);
                        }
						string sTempFileClient;
						sTempFileClient = cglobal.mglobal.GenerateTempFile("");
						string sTempFileServer;
						sTempFileServer = cglobal.mglobal.GenerateTempFile("");
						pCaller.SaveFile(sTempFileClient, false, false);

						StreamReader sr_client;
						sr_client = new StreamReader(sTempFileClient, pCaller.pEncoding, false);

						StreamWriter sw_server;
						sw_server = new StreamWriter(sTempFileServer, false, pCaller.pEncoding);

						string sout = "";
						string sread = "";
						string sControlNumb = "";
						bool bmark = false;
                        bool b_found = false;

						// Within each record, sControlNumb holds the "{me_controlnum}" placeholder
						// while a number is still due. It is cleared when the record already has
						// the target and ck_repeat is off. b_found records that the placeholder
						// has been placed.
						while (sr_client.Peek() > -1)
						{
							sread = sr_client.ReadLine();
							if (sread.Trim().Length > 0)
							{
								if (sread.StartsWith("=LDR"))
								{
									// Each leader line re-arms the placeholder for the new record.
									sControlNumb = "{me_controlnum}";
								}
                                if (sread.StartsWith("=" + stmp_fieldname))
                                {
                                    // For a whole field, a matching line either cancels numbering
                                    // or, with ck_repeat, gets the placeholder on a new line after
                                    // it.
                                    if (stmp_subfield == "")
                                    {
                                        if (ck_repeat.Checked == false)
                                        {
                                            sControlNumb = "";
                                        }
                                        else
                                        {
                                            sread = sread + System.Environment.NewLine + sControlNumb;
                                            b_found = true;
                                        }
                                    }
                                    else
                                    {
                                        // With a subfield, the placeholder plus "{me_subfield}" is
                                        // appended to the field line when the subfield is missing.
                                        // When the subfield is present, it is appended only if
                                        // ck_repeat is on. The marker later becomes a "$" subfield
                                        // inside that line.
                                        if (sread.IndexOf("$" + stmp_subfield) > -1)
                                        {

                                            if (ck_repeat.Checked == false)
                                            {
                                                sControlNumb = "";
                                            }
                                            else
                                            {
                                                sread = sread + sControlNumb + "{me_subfield}";
                                                b_found = true;
                                            }
                                        }
                                        else
                                        {
                                            sread = sread + sControlNumb + "{me_subfield}";
                                            b_found = true;
                                        }
                                    }
                                }

                                // Keeps tag order: the placeholder goes before the first line
                                // whose numeric tag is higher than the target, e.g. before =035
                                // when the target is 001. A line too short for a tag, or a
                                // non-numeric target, throws and is ignored, which leaves the
                                // placeholder to be added at the record's end.
                                try
                                {
                                    if (cglobal.mglobal.IsNumeric(sread.Substring(1, 3), "") == true && Convert.ToInt32(sread.Substring(1,3)) > Convert.ToInt32(stmp_fieldname) && !b_found && sControlNumb.Length > 0)
                                    {
                                        sread = sControlNumb + System.Environment.NewLine + sread;
                                        b_found = true;
                                    }
                                }
                                catch
                                {
                                }
								sout = sout + sread + System.Environment.NewLine;
							}
							// At a blank line or the end of input the buffered record is finished,
							// and a placeholder not yet placed goes at its end.
							if (sread.Trim().Length == 0 || sr_client.Peek() == -1)
							{
								if (sout.Length > 0)
								{
									if (b_found == false)
									{
										sout = sout + sControlNumb + System.Environment.NewLine;
									}
									// The counter is re-read from the settings for each record and
									// the incremented value is saved back. The current record
									// therefore gets the stored number, and the next record gets
									// that number plus one.
									if (sControlNumb.Length  > 0)
									{
										string ssub_prefix = "";
										string sval = "";
										string sdigit_length = "";
										cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "prefix", "", ref ssub_prefix);
										cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit", "0", ref sval);
                                        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit_length", "0", ref sdigit_length);

										if (cglobal.mglobal.IsNumeric(sval, ""))
										{
											int i;
											i = Convert.ToInt32(sval) + 1;
											cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "digit", i.ToString());
										}

										// Example: prefix "ocm", stored digit "41" and length "5"
										// give "00041", so target 001 becomes "=001  ocm00041" and
										// 42 is saved for the next record. PadLeft changes nothing
										// when the value is already that long or the length is 0.
										if (cglobal.mglobal.IsNumeric(sdigit_length, ""))
										{
										    sval = sval.PadLeft(Convert.ToInt32(sdigit_length), '0');
										}

                                        if (sControlNumb != "")
                                        {
                                            // A "{me_subfield}" marker means the field already
                                            // exists, so only "$" plus the subfield code and the
                                            // number is inserted. Otherwise a new field line is
                                            // built with the two-space gap and two backslash
                                            // indicators, such as "=949  \\$bocm00041".
                                            if (stmp_subfield.Length > 0)
                                            {
                                                if (sout.IndexOf(sControlNumb + "{me_subfield}") > -1)
                                                {
                                                    sout = sout.Replace(sControlNumb + "{me_subfield}", "$" + stmp_subfield + ssub_prefix + sval);
                                                }
                                                else
                                                {
                                                    sout = sout.Replace(sControlNumb, "=" + stmp_fieldname + "  \\\\$" + stmp_subfield + ssub_prefix + sval);
                                                }
                                            }
                                            else
                                            {
                                                // A whole-field target gets the value straight after
                                                // the two-space gap, with no subfield code.
                                                sout = sout.Replace(sControlNumb, "=" + stmp_fieldname + "  " + ssub_prefix + sval);
                                            }
                                            bmark = true;
                                        }
									}
								}
								// A record left unnumbered drops the markers its target fields took.
								sw_server.WriteLine(sout.Replace("{me_controlnum}", "").Replace("{me_subfield}", ""));
								sout = "";
                                // b_found is reset for each record; a cleared sControlNumb stays
                                // empty until the next leader re-arms it.
                                b_found = false;
							}
						}

						sr_client.Close();
						sw_server.Close();
                        // The editor is updated only if at least one record received a number.
                        if (bmark == true)
                        {
                            cglobal.mglobal.UpdateEditor(pCaller, sTempFileClient, sTempFileServer, 1, true, false);
                        }
					}
				}
			}
			else
			{
				// Inline mode uses the clipboard to paste into the editor, so it keeps the
				// previous contents to put back afterwards.
				IDataObject iData = Clipboard.GetDataObject();
				
				string stext = "";
				int ival = 0;
                // With a numeric digit and length, a custom format of that many zeros pads the
                // number. For example, prefix "b", digit 7 and length 4 give "b0007", and 8 is
                // saved as the next digit. Otherwise the raw texts are joined and the counter is
                // not advanced.
                if (cglobal.mglobal.IsNumeric(txt_digit.Text, "") && cglobal.mglobal.IsNumeric(txt_length.Text, ""))
                {
                    ival = Convert.ToInt32(txt_digit.Text);
                    stext = txt_prefix.Text + ival.ToString("".PadLeft(Convert.ToInt32(txt_length.Text), '0'));
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "digit", (ival + 1).ToString());
                }
                else
                {
                    stext = txt_prefix.Text + txt_digit.Text;
                }
				
				Clipboard.SetDataObject(stext);
				this.objEdit.rtxt_Edit.Paste();
				// The previous clipboard contents are restored only if there were any.
				if (iData != null)
				{
					Clipboard.SetDataObject(iData);
				}
			}
			this.Close();
		}

		private void txt_digit_TextChanged(object sender, System.EventArgs e)
		{
			
		}

		private void txt_digit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			
		}

		private void ck_autogenerate_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Marking record numbers uses none of the numbering inputs, so they are disabled while
		/// ck_label is checked and enabled again when it is cleared.
		/// </summary>
		private void checkBox1_Click(object sender, System.EventArgs e)
		{
			if (ck_label.Checked == true)
			{
				txt_digit.Enabled = false;
				txt_prefix.Enabled = false;
				txt_length.Enabled = false;
				ck_autogenerate.Enabled = false;
				ckgenerate.Enabled = false;
				
			}
			else
			{
				txt_digit.Enabled = true;
				txt_prefix.Enabled = true;
				txt_length.Enabled = true;
				ck_autogenerate.Enabled = true;
				ckgenerate.Enabled = true;
			}
		}

	}
}
