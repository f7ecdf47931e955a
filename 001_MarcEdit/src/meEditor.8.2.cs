using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;

using MarcEdit;
using meGlobals = cglobal;

namespace MarcEdit {
	public partial class meEditor: Form, Interfaces.IHost{

		#region "Search"
		private void FindMaterial(string p) {
			string temp_file = cglobal.mglobal.GenerateTempFile();
			string temp_Out = cglobal.mglobal.GenerateTempFile();

			this.SaveFile(temp_file);

			StreamReader read = new StreamReader(temp_file, this.pEncoding, false);
			StreamWriter writer = new StreamWriter(temp_Out, false, this.pEncoding);

			string data = "";
			int count = 0;
			string v = "";

			string type = "";

			frmFindAllResults fResults = new frmFindAllResults(this);

			while (read.Peek() > -1) {
				data = read.ReadLine();
				if (data.Trim().Length > 0) {
					// Only the first four characters are compared, so "=LDR" and "=000" both count
					// as the start of a new record. The count then numbers records from 1 in file
					// order.
					if (data.Substring(0, 4).ToLower() == "=ldr" || data.Substring(0, 4).ToLower() == "=000") {
						count = count + 1;
						// Leader columns 12 and 13 hold the type and bibliographic level. In this
						// text format they are offsets 6 and 7 of the leader, shifted by the
						// six-character "=LDR  " prefix. A leader line shorter than 14 characters
						// throws here.
						type = data.Substring(12, 1);
						v = data.Substring(13, 1);
						// Each type code sends the record to exactly one material category. A
						// record is listed only when that category equals p, compared
						// case-insensitively.
						switch (type.ToLower()) {
							case "a":
							case "t":
								// For types a and t, levels a, c, d and m count as books. Any
								// other level, including the serial level s, falls through to
								// "continuing".
								Regex reBooks = new Regex("[acdm]");
								ListViewItem items;
								ListViewItem.ListViewSubItem sub;
								if (reBooks.IsMatch(v)) {
									if (p.ToLower() == "books") {
										items = new System.Windows.Forms.ListViewItem();
										sub = new System.Windows.Forms.ListViewItem.ListViewSubItem();
										items.Text = data;
										sub.Text = "Jump to Record #: " + count.ToString();
										// The sub-item Name holds the 1-based record number as
										// text, so the results window can jump to that record.
										sub.Name = count.ToString();
										items.SubItems.Add(sub);
										fResults.lstresults.Items.Add(items);
									}
								} else {
									if (p.ToLower() == "continuing") {
										items = new System.Windows.Forms.ListViewItem();
										sub = new System.Windows.Forms.ListViewItem.ListViewSubItem();
										items.Text = data;
										sub.Text = "Jump to Record #: " + count.ToString();
										sub.Name = count.ToString();
										items.SubItems.Add(sub);
										fResults.lstresults.Items.Add(items);
									}
								}
								break;
							case "g":
							case "k":
							case "r":
							case "o":
								if (p.ToLower() == "visual") {
									items = new System.Windows.Forms.ListViewItem();
									sub = new System.Windows.Forms.ListViewItem.ListViewSubItem();
									items.Text = data;
									sub.Text = "Jump to Record #: " + count.ToString();
									sub.Name = count.ToString();
									items.SubItems.Add(sub);
									fResults.lstresults.Items.Add(items);
								}
								break;
							case "p":
								if (p.ToLower() == "mixed") {
									items = new System.Windows.Forms.ListViewItem();
									sub = new System.Windows.Forms.ListViewItem.ListViewSubItem();
									items.Text = data;
									sub.Text = "Jump to Record #: " + count.ToString();
									sub.Name = count.ToString();
									items.SubItems.Add(sub);
									fResults.lstresults.Items.Add(items);
								}
								break;
							case "e":
							case "f":
								if (p.ToLower() == "maps") {
									items = new System.Windows.Forms.ListViewItem();
									sub = new System.Windows.Forms.ListViewItem.ListViewSubItem();
									items.Text = data;
									sub.Text = "Jump to Record #: " + count.ToString();
									sub.Name = count.ToString();
									items.SubItems.Add(sub);
									fResults.lstresults.Items.Add(items);
								} break;
							case "c":
							case "d":
								if (p.ToLower() == "scores") {
									items = new System.Windows.Forms.ListViewItem();
									sub = new System.Windows.Forms.ListViewItem.ListViewSubItem();
									items.Text = data;
									sub.Text = "Jump to Record #: " + count.ToString();
									sub.Name = count.ToString();
									items.SubItems.Add(sub);
									fResults.lstresults.Items.Add(items);
								} break;
							case "i":
							case "j":
								if (p.ToLower() == "sound") {
									items = new System.Windows.Forms.ListViewItem();
									sub = new System.Windows.Forms.ListViewItem.ListViewSubItem();
									items.Text = data;
									sub.Text = "Jump to Record #: " + count.ToString();
									sub.Name = count.ToString();
									items.SubItems.Add(sub);
									fResults.lstresults.Items.Add(items);
								} break;
							case "m":
								if (p.ToLower() == "computers") {
									items = new System.Windows.Forms.ListViewItem();
									sub = new System.Windows.Forms.ListViewItem.ListViewSubItem();
									items.Text = data;
									sub.Text = "Jump to Record #: " + count.ToString();
									sub.Name = count.ToString();
									items.SubItems.Add(sub);
									fResults.lstresults.Items.Add(items);
								} break;
						}
					}
				}
			}

			read.Close();
			writer.Close();

			// The label text is a template whose {search_string} and {#} placeholders are filled
			// here. For example, "Maps" with 3 hits produces "Maps" and "3".
			fResults.lb_result_num.Text = fResults.lb_result_num.Text.Replace("{search_string}", p).Replace("{#}", fResults.lstresults.Items.Count.ToString());

			if (fResults.lstresults.Items.Count > 0)
				fResults.Show();
			else
			meGlobals.mglobal.RaiseMessage("No items found.");
		}
		/// <summary>
		/// Each menu handler passes a category name that must match one of the lowercase labels
		/// tested in FindMaterial. A name that matches none always yields "No items found.".
		/// </summary>
		private void continuingResourcesToolStripMenuItem_Click(object sender, EventArgs e) {
			this.FindMaterial("Continuing");
		}

		private void mapsToolStripMenuItem_Click(object sender, EventArgs e) {
			this.FindMaterial("Maps");
		}

		private void mixedMaterialsToolStripMenuItem_Click(object sender, EventArgs e) {
			this.FindMaterial("Mixed");
		}

		private void scoresToolStripMenuItem_Click(object sender, EventArgs e) {
			this.FindMaterial("Scores");

		}

		private void soundRecordingsToolStripMenuItem_Click(object sender, EventArgs e) {
			this.FindMaterial("Sound");
		}

		private void visualMaterialsToolStripMenuItem_Click(object sender, EventArgs e) {
			this.FindMaterial("Visual");

		}
		#endregion

		#region Key presses
		private void meEditor_KeyPress(object sender, KeyPressEventArgs e) {

		}
		#endregion

		private void toolStripMenuItem33_Click(object sender, EventArgs e) {
			string p_Field = "";
			// Input must look like "tag=limit", for example "945=100". That keeps the first 100
			// occurrences of 945 in each record and drops the rest.
			InputBox.ShowInputBox("Set the maximum number of a field per record: e.g. 945=100",
					"Set maximum field per record",
					out p_Field,
					"");

			if (p_Field.Trim().Length == 0) {
				cglobal.mglobal.RaiseMessage("Field/limit data cannot be left blank");
				return;
			}

			string sField = "";
			int iLimit = 0;
			// There is no check on the split, so input without "=" has no second element to read,
			// and a non-numeric limit fails in ToInt32.
			string[] arrReplacement = p_Field.Split(("=").ToCharArray());
			sField = arrReplacement[0];
			iLimit = Convert.ToInt32(arrReplacement[1]);

			string temp_file = cglobal.mglobal.GenerateTempFile();
			string temp_out = cglobal.mglobal.GenerateTempFile();
			this.SaveFile(temp_file);

			System.IO.StreamReader readFile = new System.IO.StreamReader(temp_file, this.pEncoding, false);
			System.IO.StreamWriter writeFile = new System.IO.StreamWriter(temp_out, false, this.pEncoding);

			string pData = "";
			string pWrite = "";
			int count = 0;

			while (readFile.Peek() > -1) {
				pData = readFile.ReadLine();
				// A blank line ends the record and flushes the buffered lines, which also resets
				// the per-record counter. The last line of the file triggers the same flush before
				// it is added to the buffer.
				if (pData.Length == 0 || readFile.Peek() == -1) {
					if (pWrite.Length > 0) {
						writeFile.WriteLine(pWrite);
						pWrite = "";
						count = 0;
					}
				} else {
					// Matching is by prefix, so "=94" would also match 945 and 946. The counter is
					// per record, so a limit of 0 removes every occurrence.
					if (pData.StartsWith("=" + sField)) {
						// Once count reaches the limit, the line is blanked rather than skipped,
						// so the Trim check below leaves it out of the buffer.
						if (count >= iLimit)
							pData = "";
						count++;
					}
					if (pData.Trim().Length > 0)
						pWrite = pWrite + pData + "\r\n";
				}
			}
			readFile.Close();
			writeFile.Close();
			// The trimmed output becomes the editor contents. The unmodified save is kept as
			// gTempSpecial.
			this.LoadFile(temp_out, false, false, true);
			this.gTempSpecial = temp_file;
			this.SetMenus(false);

			// Both branches do the same thing: remove the previous modified temp file and track
			// the new output file in its place.
			if (!this.IsPreview || this.LoadOverride) {
				//delete the old temp file
				if (this.gModFile != "" && System.IO.File.Exists(this.gModFile)) {
					File.Delete(this.gModFile);
				}
				this.gModFile = temp_out;
			} else {
				//delete the old temp file
				if (this.gModFile != "" && System.IO.File.Exists(this.gModFile)) {
					File.Delete(this.gModFile);
				}
				this.gModFile = temp_out;
			}
		}

		private void meEditor_FormClosed(object sender, FormClosedEventArgs e) {
			try {
				Dispose(true);
			} catch {
			}
		}

		#region "Data Validation"
		/// <summary>
		/// This method returns a map from a zero-padded record key to "001 (if defined):
		/// &lt;id&gt;" followed by one tab-indented line per failing value. Padding to 7 digits
		/// makes the keys sort in numeric order. For example, record 12 becomes "Record #0000012".
		/// </summary>
		private Hashtable ValidateControlNumbers(string sisbn_field, string type) {
			Hashtable issues = new Hashtable();

			if (sisbn_field.Trim().Length == 0) {
				cglobal.mglobal.RaiseMessage(type.ToUpper() + " field cannot be left blank.");
				return issues;
			}

			int record_count = 0;
			string temp_file = "";
			string temp_out = "";
			string data = "";
			string control_id = "";
			meedit60.meedit60 meMARC = new meedit60.meedit60();
			string subfield = "";

			// "776$a" splits into tag "776" and subfield "a". A plain tag leaves the subfield
			// empty, which means subfields a, z and d are all checked.
			if (sisbn_field.IndexOf("$") > -1) {
				subfield = sisbn_field.Substring(4);
				sisbn_field = sisbn_field.Substring(0, 3);
			}

			temp_file = cglobal.mglobal.GenerateTempFile();
			this.SaveFile(temp_file, false, false);
			StreamReader reader = new StreamReader(temp_file, this.pEncoding);

			while (reader.Peek() > -1) { //read record
				data = reader.ReadLine();
				if (data.Trim().Length > 0) {
					if (data.Substring(0, 4).ToLower() == "=ldr" || data.Substring(0, 4).ToLower() == "=000") {
						record_count++;
					} else if (data.Substring(0, 4).ToLower() == "=001") {
						// The control number is carried forward until the next 001 line. A record
						// with no 001 therefore reports the previous record's id.
						control_id = data.Substring(4).Trim();
					} else if (data.Substring(0, 4) == "=" + sisbn_field) {
						// Splitting on "$" also produces the tag/indicator prefix as the first
						// token. Only tokens whose first letter matches the subfield code are
						// validated.
						string[] tokens = data.Split("$".ToCharArray());
						foreach (string token in tokens) {
							if (subfield.Length > 0) {
								// An empty token, such as one coming from "$$", throws on
								// Substring(0, 1).
								if (token.Substring(0, 1) == subfield) {
									string value = token.Substring(1).Trim();
									// Only the text before the first space is validated. For
									// example, "0306406152 (pbk.)" is checked as "0306406152".
									if (value.IndexOf(" ") > -1)
										value = value.Substring(0, value.IndexOf(" "));

									bool ok = false;
									switch (type) {
										case "isbn":
											ok = meMARC.TryValidateISBN(value);
											break;
										case "issn":
											ok = meMARC.TryValidateISSN(value);
											break;
									}

									if (!ok) {
										// A second bad value in the same record is appended on a
										// new tab-indented line under the existing key, instead of
										// adding a duplicate key.
										if (issues.ContainsKey("Record #" + record_count.ToString().PadLeft(7, '0'))) {
											issues["Record #" + record_count.ToString().PadLeft(7, '0')] += Environment.NewLine + "\t" + value;
										} else {
											issues.Add(
												"Record #" + record_count.ToString().PadLeft(7, '0'),
												"001 (if defined): " + control_id + Environment.NewLine + "\t" + value
												);
										}
									}
								}
							} else if (token.StartsWith("a") || token.StartsWith("z") || token.StartsWith("d")) {
								string value = token.Substring(1).Trim();
								if (value.IndexOf(" ") > -1)
									value = value.Substring(0, value.IndexOf(" "));

								bool ok = false;
								switch (type) {
									case "isbn":
										ok = meMARC.TryValidateISBN(value);
										break;
									case "issn":
										ok = meMARC.TryValidateISSN(value);
										break;
								}


								if (!ok) {
									if (issues.ContainsKey("Record #" + record_count.ToString().PadLeft(7, '0'))) {
										issues["Record #" + record_count.ToString().PadLeft(7, '0')] += Environment.NewLine + "\t" + value;
									} else {
										issues.Add(
											"Record #" + record_count.ToString().PadLeft(7, '0'),
											"001 (if defined): " + control_id + Environment.NewLine + "\t" + value
											);
									}
								}
							}
						}
					}
				}
			}
			reader.Close();
			return issues;
		}

		private void validateISBNSToolStripMenuItem_Click(object sender, EventArgs e) {
			Hashtable results = new Hashtable();
			string isbn_value = "";

			// Cancel aborts the check. An empty OK is caught by ValidateControlNumbers, which
			// returns no issues.
			if (InputBox.ShowInputBox(
				"Enter ISBN field (example: 020) or a Field and Subfield combination (example: 776$a)",
				"ISBN Field Selection",
				out isbn_value) == DialogResult.Cancel)
				return;

			results = ValidateControlNumbers(isbn_value, "isbn");

			if (results.Count > 0) {
				frmResults objResults = new frmResults();
				string sValues = "ISBNs failing Validation:" + Environment.NewLine + Environment.NewLine;
				Object[] badkeys = new Object[results.Count];
				results.Keys.CopyTo(badkeys, 0);
				// The keys are zero-padded strings, so a plain sort orders them by record number.
				Array.Sort(badkeys);

				foreach (Object key in badkeys)
					sValues += Regex.Replace(key.ToString(), "#0+", "# ") + Environment.NewLine + results[key.ToString()].ToString() + Environment.NewLine + Environment.NewLine;

				objResults.rEdit.Text = sValues;
				objResults.Show();
			}
			else
				cglobal.mglobal.RaiseMessage("All ISBN data validates.");
		}

		private void generateCuttersToolStripMenuItem_Click(object sender, EventArgs e) {
			frmGenerateCutters CuttersC = new frmGenerateCutters();
			CuttersC.gEditor = this;
			CuttersC.myCutter = frmGenerateCutters.Cutter_Type.lc;
			CuttersC.groupBox2.Visible = false;
			CuttersC.groupBox1.Visible = true;

			CuttersC.ShowDialog();
			this.SetMenus(false);

		}

		private void buildLinkedRecordsToolStripMenuItem_Click(object sender, EventArgs e) {
			frmBuildLinks objLinkedRecords = new frmBuildLinks();
			objLinkedRecords.txtSource.Text = "[MarcEditor]";
			objLinkedRecords.txtSave.Text = "[MarcEditor]";
			objLinkedRecords.txtSource.Enabled = false;
			objLinkedRecords.txtSave.Enabled = false;
			objLinkedRecords.gmeEditor = this;
			objLinkedRecords.Show();
		}

		#endregion

		#region "Print"
		private void toolStripMenuItem34_Click(object sender, EventArgs e) {
			PrintDocument p = new PrintDocument();
			p.PrintPage += new PrintPageEventHandler(p_PrintPage);
			p.BeginPrint += new PrintEventHandler(p_BeginPrint);
			p.DocumentName = this.Loaded_File;

			PrintDialog d = new PrintDialog();
			if (d.ShowDialog() != System.Windows.Forms.DialogResult.Cancel) {
				p.PrinterSettings = d.PrinterSettings;
				p.Print();
			}
		}

		void p_BeginPrint(object sender, PrintEventArgs e) {
			// The editor's lines are captured once per print job, so each page reads the same
			// snapshot.
			lines = rtxt_Edit.Lines;
		}
		void p_PrintPage(object sender, PrintPageEventArgs e) {
			int x = e.MarginBounds.Left;
			int y = e.MarginBounds.Top;
			int bottom = e.MarginBounds.Bottom;
			int right = e.MarginBounds.Right;

			// FirstPage turns true only after a line has been printed on this page. A new record
			// therefore forces a page break only when some of the page is already used.
			bool FirstPage = false;
			RectangleF r;
			SizeF s;
			Brush b = new SolidBrush(rtxt_Edit.ForeColor);
			StringFormat f = new StringFormat(StringFormatFlags.LineLimit);

			//Deal with Overflowed Text first;
			if (overflow_buffer.Length > 0) {
				r = new RectangleF(x, y, e.MarginBounds.Width, e.MarginBounds.Height);
				s = e.Graphics.MeasureString(overflow_buffer, rtxt_Edit.Font, new SizeF(e.MarginBounds.Width, e.MarginBounds.Height), f);
				e.Graphics.DrawString(overflow_buffer, rtxt_Edit.Font, b, r);
				y += Convert.ToInt32(s.Height);
				overflow_buffer = "";
			}

			while (linesPrinted < lines.Length) {
				if (linesPrinted > 0) {
					if (lines[linesPrinted].StartsWith("=LDR")) {
						if (FirstPage) {
							// A record starting at leader offset 6 (column 12) with a type other
							// than u, v, x or y begins on a new page. Records of those four types
							// print straight on.
							if (Regex.IsMatch(lines[linesPrinted].Substring(12, 1), "[^uvxy]")) {
								e.HasMorePages = true;
								return;
							}
						}
					}
				}

				if (lines[linesPrinted].Trim().Length == 0) {
					r = new RectangleF(x, y, e.MarginBounds.Width, e.MarginBounds.Height);
					s = e.Graphics.MeasureString(" ", this.rtxt_Edit.Font, new SizeF(e.MarginBounds.Width, e.MarginBounds.Height), f);
				} else {
					r = new RectangleF(x, y, e.MarginBounds.Width, e.MarginBounds.Height);
					s = e.Graphics.MeasureString(lines[linesPrinted], this.rtxt_Edit.Font, new SizeF(e.MarginBounds.Width, e.MarginBounds.Height), f);
				}

				y += Convert.ToInt32(s.Height);

				// If a line would run past the bottom margin, the method tries to split it at a
				// space so the rest continues on the next page.
				if (y > e.MarginBounds.Bottom) {

					int printableWidth = (int)e.Graphics.MeasureString("A", this.rtxt_Edit.Font).Width;
					if (printableWidth > 0) {
						SizeF sFont = e.Graphics.MeasureString("A", this.rtxt_Edit.Font);
						// The character width of "A" is used as a fixed width per character. For
						// example, a margin width of 650 with 10-wide characters gives 65
						// characters per line.
						int charactersPerPrintLine = e.MarginBounds.Width / (int)sFont.Width;
						overflow_buffer = lines[linesPrinted];
						int overflowBufferSize = (int)s.Height / (int)sFont.Height;

						// check space above print page margin
						int spaceAbovePrintMargin = e.MarginBounds.Top - e.PageBounds.Top;
						// This counts how many font-height lines the text overshoots the bottom
						// margin. That count, reduced by the top-margin space when positive, times
						// the characters per line gives the search limit for the split point.
						int spaceAboveFontWidth = (int)((y - e.MarginBounds.Bottom) / sFont.Height);
						if ((spaceAboveFontWidth - (int)(spaceAbovePrintMargin / sFont.Height)) > 0) {
							spaceAboveFontWidth = spaceAboveFontWidth - (int)(spaceAbovePrintMargin / sFont.Height);
						}

						//find the last " " in the string you are about to print
						int lastposPage1 = overflow_buffer.LastIndexOf(" ", (spaceAboveFontWidth * charactersPerPrintLine));

						if (lastposPage1 > -1) {
							string sToPrint = overflow_buffer.Substring(0, lastposPage1);
							// The remainder keeps its leading space and is printed first on the
							// next page.
							overflow_buffer = overflow_buffer.Substring(lastposPage1);
							e.Graphics.DrawString(sToPrint, this.rtxt_Edit.Font, b, r);
							linesPrinted++;
							e.HasMorePages = true;
							return;
						}
					}
				}


				e.Graphics.DrawString(lines[linesPrinted++], this.rtxt_Edit.Font, b, r);
				if (y >= e.MarginBounds.Bottom) {
					e.HasMorePages = true;
					return;
				} else {
					FirstPage = true;
				}
			}
			// Clear Global Values
			this.linesPrinted = 0;
			e.HasMorePages = false;
		}
		#endregion

		#region "Triple Click"
		private void rtxt_Edit_MouseClick(object sender, MouseEventArgs e) {
			if (this.TripleClickPossible) {
				this.TripleClick(sender, e);
			}
		}

		private void TripleClick(object sender, MouseEventArgs e) {
			if (meGlobals.IsWindows) {
				int startIndex = rtxt_Edit.GetFirstCharIndexOfCurrentLine();
				int lineNum = rtxt_Edit.GetLineFromCharIndex(startIndex);
				// Lines[] is indexed by the logical line, so a wrapped line selects the whole
				// logical line starting from the first character of the current display line.
				int numOfChars = rtxt_Edit.Lines[lineNum].Length;
				if (numOfChars == -1) {
					numOfChars = rtxt_Edit.TextLength;
				}
				rtxt_Edit.SelectionStart = startIndex;
				rtxt_Edit.SelectionLength = numOfChars;
			}
		}

		private void rtxt_Edit_MouseDoubleClick(object sender, MouseEventArgs e) {
			// The triple-click window lasts one system double-click interval after a double click.
			// The timer fires on a thread-pool thread and only clears the flag.
			System.Timers.Timer timer = new System.Timers.Timer(SystemInformation.DoubleClickTime);

			TripleClickPossible = true;
			timer.Elapsed += new System.Timers.ElapsedEventHandler(t_Elapsed);
			timer.Start();
		}

		private void t_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
			TripleClickPossible = false;
			((System.Timers.Timer)sender).Stop();
		}
		#endregion

		private void validateISSNSToolStripMenuItem_Click(object sender, EventArgs e) {
			Hashtable results = new Hashtable();
			string issn_value = "";

			if (InputBox.ShowInputBox(
				"Enter ISSN field (example: 022) or a Field and Subfield combination (example: 022$a)",
				"ISBN Field Selection",
				out issn_value) == DialogResult.Cancel)
				return;

			results = ValidateControlNumbers(issn_value, "issn");

			if (results.Count > 0) {
				frmResults objResults = new frmResults();
				string sValues = "ISSNs failing Validation:" + Environment.NewLine + Environment.NewLine;
				Object[] badkeys = new Object[results.Count];
				results.Keys.CopyTo(badkeys, 0);
				Array.Sort(badkeys);

				foreach (Object key in badkeys)
					sValues += Regex.Replace(key.ToString(), "#0+", "# ") + Environment.NewLine + results[key.ToString()].ToString() + Environment.NewLine + Environment.NewLine;

				objResults.rEdit.Text = sValues;
				objResults.Show();
			}
			else
				cglobal.mglobal.RaiseMessage("All ISSN data validates.");
		}

		private void mnuObj_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {

		}

		private void mnuHelpRDAToolkit_Click(object sender, EventArgs e) {
			Process.Start("http://access.rdatoolkit.org/");
		}

		private void validateHeadingsToolStripMenuItem_Click(object sender, EventArgs e) {
			frmValidateHeadings headings = new frmValidateHeadings();
			headings.MarcEditor_Window = this;
			headings.txt_Source.Text = "[MarcEditor]";
			headings.txt_Source.Enabled = false;
			headings.Show();

		}

		private void mnuFieldEditsBuildProxy_Click_1(object sender, EventArgs e) {
			frmProxy pProxy = new frmProxy();
			pProxy.pCaller = this;
			pProxy.Show(this);
		}
		#region

		#region "Menu Items"
		private void task11_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(11);
		}

		private void task12_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(12);
		}

		private void task13_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(13);
		}

		private void task14_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(14);
		}

		private void task15_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(15);
		}

		private void task16_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(16);
		}

		private void task17_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(17);
		}

		private void task18_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(18);
		}

		private void task19_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(19);
		}

		private void task20_Click(object sender, EventArgs e) {
			tasks_in_process.Clear();
			this.RunTask(20);
		}

		private void sanbornTable3CuttersToolStripMenuItem_Click(object sender, EventArgs e) {
			frmGenerateCutters CuttersC = new frmGenerateCutters();
			CuttersC.gEditor = this;
			CuttersC.myCutter = frmGenerateCutters.Cutter_Type.sanborn3;
			CuttersC.groupBox2.Visible = true;
			CuttersC.groupBox1.Visible = false;

			CuttersC.ShowDialog();
			this.SetMenus(false);
		}

		#endregion
		#endregion

		#region "OpenRefine"
		private void openRefineExport_Click(object sender, EventArgs e) {
			string sFolder = String.Empty;
			string sValue = String.Empty;
			string sFilter = "JSON File (*.json)|*.json|Tabbed Delimited File (*.tsv)|*.tsv|All Files (*.*)|*.*";

			meGlobals.cxmlini.GetSettings(meGlobals.mglobal.XMLPath(), "settings", "save", meGlobals.mglobal.UserDataPath(), ref sFolder);
			sValue = meGlobals.mglobal.SaveFile(sFolder, sFilter, "*.json", meGlobals.cxmlini.LoadDictionary(meGlobals.objDoc,"global","tooltip/save","Export OpenRefine Formatted JSON File"));

			if (sValue.Trim().Length == 0)
				return;

			string temp_file = meGlobals.mglobal.GenerateTempFile();
			this.SaveFile(temp_file, false, false);
			// This resets the progress counter that objF_UpdateStatus increments once for each
			// exported record.
			export_count = 0;

			// Any exception only closes the status window, with no message. The same applies to
			// errors reported through pError, which is never read.
			try {
				FormatHandler.OpenRefine objConvert = new FormatHandler.OpenRefine();
				objConvert.UpdateStatus += new FormatHandler.OpenRefine.ProcessedRecord(objF_UpdateStatus);
				Exception pError = null;

				pObjStatus = new frmStatus();
				pObjStatus.Text = "Exporting Data...";
				pObjStatus.lbCaption.Text = "Prepping for Export";
				pObjStatus.Show();

				Application.DoEvents();

				FormatHandler.OpenRefine.ExportFormats pFormat = FormatHandler.OpenRefine.ExportFormats.JSON;


				//format special options
				if (sValue.EndsWith(".tsv"))
					pFormat = FormatHandler.OpenRefine.ExportFormats.TSV;

				// The export is always written as UTF-8 without a BOM, whatever the editor's
				// encoding.
				objConvert.FileEncoding = new UTF8Encoding(false);
				objConvert.ExportData(temp_file, sValue, ref pError, pFormat);
				pObjStatus.Close();


				MessageBox.Show("Export has completed.", "OpenRefine Export Has Completed");


			} catch {
				if (pObjStatus != null)
					pObjStatus.Close();
			}


		}

		void objF_UpdateStatus(object sender, EventArgs e) {
			// The caption shows the count before it is incremented, so it starts at 0.
			pObjStatus.lbCaption.Text = "Record Exported: " + export_count.ToString();
			Application.DoEvents();
			export_count++;
		}

		private void openRefineImport_Click(object sender, EventArgs e) {
			string sFolder = String.Empty;
			string sFilter = "Tabbed Delimited File (*.tsv)|*.tsv|Text File (*.txt)|*.txt|All Files (*.*)|*.*";
			string sValue = "";

			meGlobals.cxmlini.GetSettings(meGlobals.mglobal.XMLPath(), "settings", "open", meGlobals.mglobal.UserDataPath(), ref sFolder);
			sValue = meGlobals.mglobal.OpenFile(sFolder, sFilter, "*.tsv", meGlobals.cxmlini.LoadDictionary(meGlobals.objDoc,"global","tooltip/open","Import OpenRefine Formatted JSON File"));


			if (sValue.Trim().Length == 0)
				return;
			string temp_file = meGlobals.mglobal.GenerateTempFile();
			export_count = 0;

			try {
				FormatHandler.OpenRefine objConvert = new FormatHandler.OpenRefine();
				objConvert.UpdateStatus += new FormatHandler.OpenRefine.ProcessedRecord(objF_UpdateStatus);
				Exception pError = null;

				pObjStatus = new frmStatus();
				pObjStatus.Text = "Importing Data...";
				pObjStatus.lbCaption.Text = "Prepping for Import";
				pObjStatus.Show();

				Application.DoEvents();
				objConvert.ImportData(sValue, temp_file, ref pError);
				pObjStatus.Close();

				MessageBox.Show("Records have been Imported.", "OpenRefine Import Has Completed");
				LoadFile(temp_file, false, false, true);
				// gTempSpecial is set to the imported source file, not to a temp save.
				this.gTempSpecial = sValue;

				this.SetMenus(false);
				if (!this.IsPreview || this.LoadOverride) {
					//delete the old temp file
					if (this.gModFile != "" && System.IO.File.Exists(this.gModFile)) {
						File.Delete(this.gModFile);
					}
					this.gModFile = temp_file;
				} else {
					//delete the old temp file
					if (this.gModFile != "" && System.IO.File.Exists(this.gModFile)) {
						File.Delete(this.gModFile);
					}
					this.gModFile = temp_file;
				}

			} catch {
				if (pObjStatus != null)
					pObjStatus.Close();
			}
		}
		#endregion

		#region "Convert decimal degrees"
		internal void convertToDecimalDegreesToolStripMenuItem_Click(object sender, EventArgs e) {
			// The default "034:d:e:f:g" is the tag followed by four subfield codes, in the order
			// given in the prompt.
			string p_Field = "034:d:e:f:g";

			if (InputBox.ShowInputBox(
				"Format: field number:east long:west long:north lat:south lat: e.g. 034:d:e:f:g",
				"Degrees/Minutes/Seconds to Degree Conversion",
				out p_Field,
				"034:d:e:f:g") == DialogResult.Cancel) {
				// In task-recording mode, a cancel clears the pending task step so that nothing is
				// recorded.
				if (this.bTask)
					this.pTEditor.SetTask = "";
				return;
			}

			if (!this.bTask)
			{
				this.ProcessConvertToDecimalDegrees(p_Field, false, false);
			} else {
				// When recording a task, the conversion is stored as a tab-separated command and
				// the field spec, instead of being run now.
				string var = "CONVERTTODECIMAL" + "\t" + p_Field;
				this.pTEditor.SetTask = var;
			}
		}

		internal bool ProcessConvertToDecimalDegrees(string sValue, bool IsTask = false, bool bSilent = false) {
			if (!string.IsNullOrEmpty(sValue)) {
				string[] arrCoords = new string[4];
				string[] arrCoordinates = sValue.Split((":").ToCharArray());

				// At least a tag and four codes are needed. Extra parts are accepted, and the full
				// string is passed through unchanged.
				if (arrCoordinates.Length > 4) {
					string field = arrCoordinates[0];
					arrCoords[0] = arrCoordinates[1];
					arrCoords[1] = arrCoordinates[2];
					arrCoords[2] = arrCoordinates[3];
					arrCoords[3] = arrCoordinates[4];
				} else {
					if (!bSilent)
						meGlobals.mglobal.RaiseMessage("Function requires the definition of a field and four coordinates.");
					return false;
				}


				int record_number = 0;

				string temp_file = meGlobals.mglobal.GenerateTempFile();
				this.SaveFile(temp_file);

				meedit60.meedit60 meMARC = new meedit60.meedit60();
				meMARC.FileEncoding = this.pEncoding;

				// record_number is the count reported by the converter. The editor reloads only
				// when it is greater than zero, although the message is still shown when the count
				// is zero.
				string temp_out = meMARC.ConvertToDecimalDegrees(temp_file, sValue, ref record_number, true);


				if (record_number > 0) {
					this.LoadFile(temp_out, false, false, true);
					this.gTempSpecial = temp_file;
					this.SetMenus(false);

					if (!this.IsPreview || this.LoadOverride) {
						//delete the old temp file
						if (this.gModFile != "" && System.IO.File.Exists(this.gModFile)) {
							File.Delete(this.gModFile);
						}
						// Unlike the other handlers, the tracked modified file here is the
						// pre-conversion save, not temp_out. gTempSpecial also points to that same
						// file.
						this.gModFile = temp_file;
					} else {
						//delete the old temp file
						if (this.gModFile != "" && System.IO.File.Exists(this.gModFile)) {
							File.Delete(this.gModFile);
						}
						this.gModFile = temp_file;
					}
				}
				if (!bSilent)
					meGlobals.mglobal.RaiseMessage(record_number.ToString() + " records have been processed.");
				return true;
			} else {
				return false;
			}
		}
		#endregion
	}
}
