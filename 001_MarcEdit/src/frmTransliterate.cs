/*
 * Windows Forms dialog that converts text between Latin script and Arabic, Russian, Bulgarian,
 * Ukrainian, Belorussian, Greek or Serbian, and from Latin into Yiddish, using the meTransliterate
 * converter classes. On load it reads three settings that decide which tags are converted and
 * which subfields are copied unchanged. Process either converts pasted plain text in one call or,
 * when the text starts with '=' or the file box is checked, walks mnemonic MARC lines record by
 * record. In that mode each listed field gets a $6 link and a matching 880 field holding the
 * converted text. The opener must set gTranType, and gEditor for file mode, before Process is
 * pressed; file mode saves the editor to a temp file, writes the result to a second one and hands
 * both to UpdateEditor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MarcEdit
{
	public class frmTransliterate : Form
	{
		/// <summary>
		/// Direction of conversion, read by both branches of button1_Click. Yiddish exists only in
		/// the Latin-to-Yiddish direction. With none, the plain-text branch produces nothing, and
		/// the mnemonic branch drops every listed field from its output.
		/// </summary>
		public enum Transliterate_Type
		{
			none = -1,
			arabic2latin = 0,
			latin2arabic = 1,
			russian2latin = 2,
			latin2russion = 3,
			bulgarian2latin = 4,
			latin2bulgarian = 5,
			ukrainian2latin = 6,
			latin2ukrainian = 7,
			belorussian2latin = 8,
			latin2belorussian = 9,
			greek2latin = 10,
			latin2greek = 11,
			serbian2latin = 12,
			latin2serbian = 13,
			latin2yiddish = 14
		}

		/// <summary>
		/// Editor the dialog works on in file mode: its contents are saved to a temp file, its
		/// pEncoding is used to read that copy back, and it is handed to UpdateEditor with the
		/// result. It has to be set before Process runs with the file box checked.
		/// </summary>
		internal meEditor gEditor;

		internal int gIndex = -1;

		internal string gLine = "";

		/// <summary>
		/// Set by whoever opens the dialog; it stays none unless assigned, and every Process click
		/// reads it.
		/// </summary>
		internal Transliterate_Type gTranType = Transliterate_Type.none;

		internal string gFile = "";

		/// <summary>
		/// Raw comma-separated tag list as read from the settings, kept alongside the split form in
		/// gFields_List.
		/// </summary>
		internal string gIncludeFields = "";

		/// <summary>
		/// Raw setting in which each single character is one subfield code that is never converted,
		/// whatever the tag.
		/// </summary>
		internal string gAlwaysExcludeSubfields = "";

		/// <summary>
		/// Raw comma-separated list of tag$code pairs, such as 245$c, that are left unconverted
		/// only in that one tag.
		/// </summary>
		internal string gExcludeByTag = "";

		/// <summary>
		/// Three-character tag strings compared exactly against characters 1 to 3 of each line. The
		/// split does not trim, so a setting with spaces after its commas yields entries such as "
		/// 110" that never match.
		/// </summary>
		internal List<string> gFields_List = new List<string>();

		/// <summary>
		/// One-character strings; a subfield whose first character is listed here is copied into
		/// the 880 field as it stands.
		/// </summary>
		internal List<string> gExclude_Subfields_List = new List<string>();

		/// <summary>
		/// Strings in the form tag + "$" + code, matched against the same string built from each
		/// subfield while it is processed.
		/// </summary>
		internal List<string> gExclude_By_Tag_List = new List<string>();

		private IContainer components;

		private GroupBox groupBox1;

		private GroupBox groupBox2;

		private Button button1;

		private Button button2;

		private CheckBox ckProcessFile;

		internal RichEdit80 txtSource;

		internal RichEdit80 txtDest;
		/// <summary>
		/// Only builds the controls; the settings lists stay empty until the Load event fills them.
		/// </summary>
		public frmTransliterate()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Close button; it discards the dialog without touching the editor.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Runs once when the form loads and fills the three lists that every later Process click
		/// reads. Each setting falls back to the default shown in its call, and a value is stored
		/// and split only when it is non-empty, so an empty setting leaves its list empty.
		/// </summary>
		private void frmTransliterate_Load(object sender, EventArgs e)
		{
			cglobal.mglobal.SizeLabels(this, false);
			string settingValue = "";
			// Default tags cover main entries, titles, edition, imprint, series and added entries;
			// the comma split turns the default into 24 tag entries.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "transliteration_fields", "100,110,111,130,240,245,246,250,260,264,440,490,600,610,611,630,651,700,710,711,730,740,800,830", ref settingValue);
			if (!string.IsNullOrEmpty(settingValue))
			{
				gIncludeFields = settingValue;
				string[] input = gIncludeFields.Split(",".ToCharArray());
				gFields_List.AddRange(input);
			}
			// Each character becomes its own entry: the default "uvxy0123456789" gives u, v, x, y
			// and the ten digit codes, so those subfields stay unconverted in every listed tag.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "transliteration_subfields_exclude", "uvxy0123456789", ref settingValue);
			if (!string.IsNullOrEmpty(settingValue))
			{
				gAlwaysExcludeSubfields = settingValue;
				for (int i = 0; i < gAlwaysExcludeSubfields.Length; i++)
				{
					gExclude_Subfields_List.Add(gAlwaysExcludeSubfields[i].ToString());
				}
			}
			// Unlike the previous list, these entries apply to one tag only: "100$e" keeps $e
			// unconverted in 100 but still converts $e in 110 unless 110$e is listed too.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "transliteration_subfields_exclude_by_tag", "100$e,110$e,111$j,246$i,260$c,264$c,650$a,700$e,700$i,710$e,710$i,711$i,711$j,730$i", ref settingValue);
			if (!string.IsNullOrEmpty(settingValue))
			{
				gExcludeByTag = settingValue;
				string[] input2 = gExcludeByTag.Split(",".ToCharArray());
				gExclude_By_Tag_List.AddRange(input2);
			}
		}

		/// <summary>
		/// Process button. It chooses plain-text or mnemonic mode, fills txtDest or a temp file,
		/// and then either copies the result to the clipboard or reloads the editor from the file
		/// and closes.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			// One instance of every converter is made on each click, whichever direction is
			// selected; only the one matching gTranType is used.
			meTransliterate.clsArabic arabic = new meTransliterate.clsArabic();
			meTransliterate.clsRussian russian = new meTransliterate.clsRussian();
			meTransliterate.clsBulgarian bulgarian = new meTransliterate.clsBulgarian();
			meTransliterate.clsBelorussian belorussian = new meTransliterate.clsBelorussian();
			meTransliterate.clsUkrainian ukrainian = new meTransliterate.clsUkrainian();
			meTransliterate.clsGreek greek = new meTransliterate.clsGreek();
			meTransliterate.clsSerbian serbian = new meTransliterate.clsSerbian();
			meTransliterate.clsYiddish yiddish = new meTransliterate.clsYiddish();
			// linkedFields collects the generated 880 fields of the current record and record
			// collects its other fields; both are written together at the end of the record, so
			// the 880 fields always follow all the other fields.
			string linkedFields = "";
			string record = txtSource.Text;
			string newLine = Environment.NewLine;
			string result = "";
			// Link numbers restart at 1 for each record. PadLeft(2, '0') makes 1 into "01" and 12
			// into "12"; from 100 on the number simply grows to three digits.
			int linkCount = 1;
			// Both temp paths are created on every click, though only file mode writes to them.
			string sourceFile = cglobal.mglobal.GenerateTempFile("");
			string destFile = cglobal.mglobal.GenerateTempFile("");
			txtDest.Text = "";
			// Text beginning with '=' is treated as mnemonic MARC; in file mode the pasted text is
			// ignored and the editor contents are read instead.
			if (record.StartsWith("=") || ckProcessFile.Checked)
			{
				TextReader textReader = null;
				TextWriter textWriter = null;
				if (ckProcessFile.Checked)
				{
					// The editor writes its current contents to sourceFile, which is read back in
					// the editor's encoding with byte-order-mark detection off. Output goes to
					// destFile as UTF-8 without a byte-order mark.
					gEditor.SaveFile(sourceFile, false, false);
					textReader = new StreamReader(sourceFile, gEditor.pEncoding, detectEncodingFromByteOrderMarks: false);
					textWriter = new StreamWriter(destFile, append: false, new UTF8Encoding(encoderShouldEmitUTF8Identifier: false));
				}
				else
				{
					// In text mode the pasted text is read line by line, and results go straight
					// into txtDest.
					textReader = new StringReader(record);
				}
				// record now serves as the output buffer of the current record instead of holding
				// the pasted text.
				record = "";
				string line = "";
				string tag = "";
				// Peek returns -1 once the reader is exhausted, so the loop ends after the last
				// line.
				while (textReader.Peek() > -1)
				{
					line = textReader.ReadLine();
					// A blank line ends a record: its fields and then its 880 fields are flushed,
					// and the buffers and link counter reset for the next one.
					if (line.Trim().Length == 0)
					{
						if (ckProcessFile.Checked)
						{
							textWriter.WriteLine(record + linkedFields);
							record = "";
							linkedFields = "";
							linkCount = 1;
							continue;
						}
						// In text mode records are separated by an extra newline in txtDest,
						// mirroring the blank line of the input.
						txtDest.AppendText(record + linkedFields + Environment.NewLine);
						record = "";
						linkedFields = "";
						linkCount = 1;
						continue;
					}
					// Existing 880 fields are left out, so the output holds only the 880 fields
					// generated here.
					if (line.StartsWith("=880"))
					{
						continue;
					}
					try
					{
						// The tag is characters 1 to 3, after the leading '='. A line shorter than
						// four characters throws here and is dropped from the output entirely.
						tag = line.Substring(1, 3);
					}
					catch
					{
						continue;
					}
					// Fields whose tag is not in the configured list are copied through unchanged
					// and get no 880.
					if (gFields_List.IndexOf(tag) == -1)
					{
						record = record + line + newLine;
						continue;
					}
					if (line.IndexOf("$6") > -1)
					{
						// Removes any old $6 with its value up to the next '$', so a fresh link
						// can be written: "=245  10$6880-01$aTitle" becomes "=245  10$aTitle".
						line = Regex.Replace(line, "\\$6[^$]*", "");
					}
					// Every case below has the same shape; only the converter method differs, plus
					// a script suffix in the Latin-to-Arabic and Latin-to-Greek cases.
					switch (gTranType)
					{
					case Transliterate_Type.arabic2latin:
					{
						if (line.Trim().Length <= 0)
						{
							continue;
						}
						// Splitting on '$' leaves the tag, two spaces and indicators in
						// subfields[0] and each subfield code plus its data in the later parts;
						// "=245  10$aTitle$cBy" gives "=245  10", "aTitle" and "cBy".
						string[] subfields = line.Split("$".ToCharArray());
						if (subfields.Length > 1)
						{
							// Characters 6 and 7 are the indicators. For tag 245, indicators 10
							// and linkCount 1 this yields "=880  10$6245-01", pointing back at the
							// original tag.
							linkedFields = linkedFields + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + linkCount.ToString().PadLeft(2, '0');
							// The original field is rebuilt with a $6 right after its indicators
							// pointing at the 880: "=245  10$6880-01", followed by its subfields
							// unchanged.
							record = record + line.Substring(0, 8) + "$6880-" + linkCount.ToString().PadLeft(2, '0');
							linkCount++;
							for (int j = 1; j < subfields.Length; j++)
							{
								// A subfield is converted only when its code is in neither the
								// global exclusion list nor the tag$code list; for 245 with $c,
								// "c" and "245$c" are both looked up.
								if (gExclude_Subfields_List.IndexOf(subfields[j].Substring(0, 1)) == -1 && gExclude_By_Tag_List.IndexOf(line.Substring(1, 3) + "$" + subfields[j].Substring(0, 1)) == -1)
								{
									// Only the data after the code is converted; trailing CR and
									// LF characters are trimmed so the 880 line ends only where
									// newLine is appended below.
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + arabic.Arabic2Transliterated(subfields[j].Substring(1)).TrimEnd(Environment.NewLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
								else
								{
									// Excluded subfields go into the 880 field as they are, so
									// both fields keep the same subfields in the same order.
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + subfields[j].Substring(1).TrimEnd(newLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
							}
							// Both the original field and its 880 field are ended here, keeping
							// one field per line in the output.
							linkedFields = linkedFields + newLine;
							record = record + newLine;
							continue;
						}
						// A line with no '$' keeps its own tag and gets no $6 or 880 field: the
						// first six characters stay as they are, the rest is converted and the
						// result is added after the other fields. linkCount is not advanced.
						linkedFields = linkedFields + line.Substring(0, 6) + arabic.Arabic2Transliterated(line.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray());
						linkedFields = linkedFields + newLine;
						record = record + line + newLine;
						continue;
					}
					case Transliterate_Type.latin2arabic:
					{
						if (line.Trim().Length <= 0)
						{
							continue;
						}
						string[] subfields = line.Split("$".ToCharArray());
						if (subfields.Length > 1)
						{
							// Same as the Arabic-to-Latin case except that the link carries
							// "/(3/r" after its number; in MARC 21 $6, "(3" identifies Arabic
							// script and "/r" marks right-to-left orientation.
							linkedFields = linkedFields + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + linkCount.ToString().PadLeft(2, '0') + "/(3/r";
							record = record + line.Substring(0, 8) + "$6880-" + linkCount.ToString().PadLeft(2, '0');
							linkCount++;
							for (int j = 1; j < subfields.Length; j++)
							{
								if (gExclude_Subfields_List.IndexOf(subfields[j].Substring(0, 1)) == -1 && gExclude_By_Tag_List.IndexOf(line.Substring(1, 3) + "$" + subfields[j].Substring(0, 1)) == -1)
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + arabic.Transliterated2Arabic(subfields[j].Substring(1)).TrimEnd(Environment.NewLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
								else
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + subfields[j].Substring(1).TrimEnd(newLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
							}
							linkedFields = linkedFields + newLine;
							record = record + newLine;
							continue;
						}
						// The converted line and its newline are appended in one statement here,
						// with the same result as the two-step form in the reverse direction.
						linkedFields = linkedFields + line.Substring(0, 6) + arabic.Transliterated2Arabic(line.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray()) + newLine;
						record = record + line + newLine;
						continue;
					}
					case Transliterate_Type.russian2latin:
					{
						if (line.Trim().Length <= 0)
						{
							continue;
						}
						string[] subfields = line.Split("$".ToCharArray());
						if (subfields.Length > 1)
						{
							linkedFields = linkedFields + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + linkCount.ToString().PadLeft(2, '0');
							record = record + line.Substring(0, 8) + "$6880-" + linkCount.ToString().PadLeft(2, '0');
							linkCount++;
							for (int j = 1; j < subfields.Length; j++)
							{
								if (gExclude_Subfields_List.IndexOf(subfields[j].Substring(0, 1)) == -1 && gExclude_By_Tag_List.IndexOf(line.Substring(1, 3) + "$" + subfields[j].Substring(0, 1)) == -1)
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + russian.Russian2Transliterated(subfields[j].Substring(1)).TrimEnd(Environment.NewLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
								else
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + subfields[j].Substring(1).TrimEnd(newLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
							}
							linkedFields = linkedFields + newLine;
							record = record + newLine;
							continue;
						}
						linkedFields = linkedFields + line.Substring(0, 6) + russian.Russian2Transliterated(line.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray());
						linkedFields = linkedFields + newLine;
						record = record + line + newLine;
						continue;
					}
					// Cyrillic cases repeat the same steps with their own converter and add no
					// script suffix to the $6 link.
					case Transliterate_Type.latin2russion:
					{
						if (line.Trim().Length <= 0)
						{
							continue;
						}
						string[] subfields = line.Split("$".ToCharArray());
						if (subfields.Length > 1)
						{
							linkedFields = linkedFields + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + linkCount.ToString().PadLeft(2, '0');
							record = record + line.Substring(0, 8) + "$6880-" + linkCount.ToString().PadLeft(2, '0');
							linkCount++;
							for (int j = 1; j < subfields.Length; j++)
							{
								if (gExclude_Subfields_List.IndexOf(subfields[j].Substring(0, 1)) == -1 && gExclude_By_Tag_List.IndexOf(line.Substring(1, 3) + "$" + subfields[j].Substring(0, 1)) == -1)
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + russian.Transliterated2Russian(subfields[j].Substring(1)).TrimEnd(Environment.NewLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
								else
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + subfields[j].Substring(1).TrimEnd(newLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
							}
							linkedFields = linkedFields + newLine;
							record = record + newLine;
							continue;
						}
						linkedFields = linkedFields + line.Substring(0, 6) + russian.Transliterated2Russian(line.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray()) + newLine;
						record = record + line + newLine;
						continue;
					}
					case Transliterate_Type.bulgarian2latin:
					{
						if (line.Trim().Length <= 0)
						{
							continue;
						}
						string[] subfields = line.Split("$".ToCharArray());
						if (subfields.Length > 1)
						{
							linkedFields = linkedFields + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + linkCount.ToString().PadLeft(2, '0');
							record = record + line.Substring(0, 8) + "$6880-" + linkCount.ToString().PadLeft(2, '0');
							linkCount++;
							for (int j = 1; j < subfields.Length; j++)
							{
								if (gExclude_Subfields_List.IndexOf(subfields[j].Substring(0, 1)) == -1 && gExclude_By_Tag_List.IndexOf(line.Substring(1, 3) + "$" + subfields[j].Substring(0, 1)) == -1)
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + bulgarian.Bulgarian2Transliterated(subfields[j].Substring(1)).TrimEnd(Environment.NewLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
								else
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + subfields[j].Substring(1).TrimEnd(newLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
							}
							linkedFields = linkedFields + newLine;
							record = record + newLine;
							continue;
						}
						linkedFields = linkedFields + line.Substring(0, 6) + bulgarian.Bulgarian2Transliterated(line.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray());
						linkedFields = linkedFields + newLine;
						record = record + line + newLine;
						continue;
					}
					case Transliterate_Type.latin2bulgarian:
					{
						if (line.Trim().Length <= 0)
						{
							continue;
						}
						string[] subfields = line.Split("$".ToCharArray());
						if (subfields.Length > 1)
						{
							linkedFields = linkedFields + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + linkCount.ToString().PadLeft(2, '0');
							record = record + line.Substring(0, 8) + "$6880-" + linkCount.ToString().PadLeft(2, '0');
							linkCount++;
							for (int j = 1; j < subfields.Length; j++)
							{
								if (gExclude_Subfields_List.IndexOf(subfields[j].Substring(0, 1)) == -1 && gExclude_By_Tag_List.IndexOf(line.Substring(1, 3) + "$" + subfields[j].Substring(0, 1)) == -1)
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + bulgarian.Transliterated2Bulgarian(subfields[j].Substring(1)).TrimEnd(Environment.NewLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
								else
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + subfields[j].Substring(1).TrimEnd(newLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
							}
							linkedFields = linkedFields + newLine;
							record = record + newLine;
							continue;
						}
						linkedFields = linkedFields + line.Substring(0, 6) + bulgarian.Transliterated2Bulgarian(line.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray()) + newLine;
						record = record + line + newLine;
						continue;
					}
					case Transliterate_Type.ukrainian2latin:
					{
						if (line.Trim().Length <= 0)
						{
							continue;
						}
						string[] subfields = line.Split("$".ToCharArray());
						if (subfields.Length > 1)
						{
							linkedFields = linkedFields + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + linkCount.ToString().PadLeft(2, '0');
							record = record + line.Substring(0, 8) + "$6880-" + linkCount.ToString().PadLeft(2, '0');
							linkCount++;
							for (int j = 1; j < subfields.Length; j++)
							{
								if (gExclude_Subfields_List.IndexOf(subfields[j].Substring(0, 1)) == -1 && gExclude_By_Tag_List.IndexOf(line.Substring(1, 3) + "$" + subfields[j].Substring(0, 1)) == -1)
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + ukrainian.Ukrainian2Transliterated(subfields[j].Substring(1)).TrimEnd(Environment.NewLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
								else
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + subfields[j].Substring(1).TrimEnd(newLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
							}
							linkedFields = linkedFields + newLine;
							record = record + newLine;
							continue;
						}
						linkedFields = linkedFields + line.Substring(0, 6) + ukrainian.Ukrainian2Transliterated(line.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray());
						linkedFields = linkedFields + newLine;
						record = record + line + newLine;
						continue;
					}
					case Transliterate_Type.latin2ukrainian:
					{
						if (line.Trim().Length <= 0)
						{
							continue;
						}
						string[] subfields = line.Split("$".ToCharArray());
						if (subfields.Length > 1)
						{
							linkedFields = linkedFields + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + linkCount.ToString().PadLeft(2, '0');
							record = record + line.Substring(0, 8) + "$6880-" + linkCount.ToString().PadLeft(2, '0');
							linkCount++;
							for (int j = 1; j < subfields.Length; j++)
							{
								if (gExclude_Subfields_List.IndexOf(subfields[j].Substring(0, 1)) == -1 && gExclude_By_Tag_List.IndexOf(line.Substring(1, 3) + "$" + subfields[j].Substring(0, 1)) == -1)
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + ukrainian.Transliterated2Ukrainian(subfields[j].Substring(1)).TrimEnd(Environment.NewLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
								else
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + subfields[j].Substring(1).TrimEnd(newLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
							}
							linkedFields = linkedFields + newLine;
							record = record + newLine;
							continue;
						}
						linkedFields = linkedFields + line.Substring(0, 6) + ukrainian.Transliterated2Ukrainian(line.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray()) + newLine;
						record = record + line + newLine;
						continue;
					}
					case Transliterate_Type.belorussian2latin:
					{
						if (line.Trim().Length <= 0)
						{
							continue;
						}
						string[] subfields = line.Split("$".ToCharArray());
						if (subfields.Length > 1)
						{
							linkedFields = linkedFields + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + linkCount.ToString().PadLeft(2, '0');
							record = record + line.Substring(0, 8) + "$6880-" + linkCount.ToString().PadLeft(2, '0');
							linkCount++;
							for (int j = 1; j < subfields.Length; j++)
							{
								if (gExclude_Subfields_List.IndexOf(subfields[j].Substring(0, 1)) == -1 && gExclude_By_Tag_List.IndexOf(line.Substring(1, 3) + "$" + subfields[j].Substring(0, 1)) == -1)
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + belorussian.Belorussian2Transliterated(subfields[j].Substring(1)).TrimEnd(Environment.NewLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
								else
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + subfields[j].Substring(1).TrimEnd(newLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
							}
							linkedFields = linkedFields + newLine;
							record = record + newLine;
							continue;
						}
						linkedFields = linkedFields + line.Substring(0, 6) + belorussian.Belorussian2Transliterated(line.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray());
						linkedFields = linkedFields + newLine;
						record = record + line + newLine;
						continue;
					}
					case Transliterate_Type.latin2belorussian:
					{
						if (line.Trim().Length <= 0)
						{
							continue;
						}
						string[] subfields = line.Split("$".ToCharArray());
						if (subfields.Length > 1)
						{
							linkedFields = linkedFields + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + linkCount.ToString().PadLeft(2, '0');
							record = record + line.Substring(0, 8) + "$6880-" + linkCount.ToString().PadLeft(2, '0');
							linkCount++;
							for (int j = 1; j < subfields.Length; j++)
							{
								if (gExclude_Subfields_List.IndexOf(subfields[j].Substring(0, 1)) == -1 && gExclude_By_Tag_List.IndexOf(line.Substring(1, 3) + "$" + subfields[j].Substring(0, 1)) == -1)
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + belorussian.Transliterated2Belorussian(subfields[j].Substring(1)).TrimEnd(Environment.NewLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
								else
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + subfields[j].Substring(1).TrimEnd(newLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
							}
							linkedFields = linkedFields + newLine;
							record = record + newLine;
							continue;
						}
						linkedFields = linkedFields + line.Substring(0, 6) + belorussian.Transliterated2Belorussian(line.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray()) + newLine;
						record = record + line + newLine;
						continue;
					}
					case Transliterate_Type.greek2latin:
					{
						if (line.Trim().Length <= 0)
						{
							continue;
						}
						string[] subfields = line.Split("$".ToCharArray());
						if (subfields.Length > 1)
						{
							linkedFields = linkedFields + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + linkCount.ToString().PadLeft(2, '0');
							record = record + line.Substring(0, 8) + "$6880-" + linkCount.ToString().PadLeft(2, '0');
							linkCount++;
							for (int j = 1; j < subfields.Length; j++)
							{
								if (gExclude_Subfields_List.IndexOf(subfields[j].Substring(0, 1)) == -1 && gExclude_By_Tag_List.IndexOf(line.Substring(1, 3) + "$" + subfields[j].Substring(0, 1)) == -1)
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + greek.Greek2Transliterated(subfields[j].Substring(1)).TrimEnd(Environment.NewLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
								else
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + subfields[j].Substring(1).TrimEnd(newLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
							}
							linkedFields = linkedFields + newLine;
							record = record + newLine;
							continue;
						}
						linkedFields = linkedFields + line.Substring(0, 6) + greek.Greek2Transliterated(line.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray());
						linkedFields = linkedFields + newLine;
						record = record + line + newLine;
						continue;
					}
					case Transliterate_Type.latin2greek:
					{
						if (line.Trim().Length <= 0)
						{
							continue;
						}
						string[] subfields = line.Split("$".ToCharArray());
						if (subfields.Length > 1)
						{
							// The link ends with "/(S", the MARC 21 $6 script identification code
							// for Greek; the Latin-direction Greek case adds none.
							linkedFields = linkedFields + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + linkCount.ToString().PadLeft(2, '0') + "/(S";
							record = record + line.Substring(0, 8) + "$6880-" + linkCount.ToString().PadLeft(2, '0');
							linkCount++;
							for (int j = 1; j < subfields.Length; j++)
							{
								if (gExclude_Subfields_List.IndexOf(subfields[j].Substring(0, 1)) == -1 && gExclude_By_Tag_List.IndexOf(line.Substring(1, 3) + "$" + subfields[j].Substring(0, 1)) == -1)
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + greek.Transliterated2Greek(subfields[j].Substring(1)).TrimEnd(Environment.NewLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
								else
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + subfields[j].Substring(1).TrimEnd(newLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
							}
							linkedFields = linkedFields + newLine;
							record = record + newLine;
							continue;
						}
						linkedFields = linkedFields + line.Substring(0, 6) + greek.Transliterated2Greek(line.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray()) + newLine;
						record = record + line + newLine;
						continue;
					}
					case Transliterate_Type.serbian2latin:
					{
						if (line.Trim().Length <= 0)
						{
							continue;
						}
						string[] subfields = line.Split("$".ToCharArray());
						if (subfields.Length > 1)
						{
							linkedFields = linkedFields + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + linkCount.ToString().PadLeft(2, '0');
							record = record + line.Substring(0, 8) + "$6880-" + linkCount.ToString().PadLeft(2, '0');
							linkCount++;
							for (int j = 1; j < subfields.Length; j++)
							{
								if (gExclude_Subfields_List.IndexOf(subfields[j].Substring(0, 1)) == -1 && gExclude_By_Tag_List.IndexOf(line.Substring(1, 3) + "$" + subfields[j].Substring(0, 1)) == -1)
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + serbian.Serbian2Transliterated(subfields[j].Substring(1)).TrimEnd(Environment.NewLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
								else
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + subfields[j].Substring(1).TrimEnd(newLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
							}
							linkedFields = linkedFields + newLine;
							record = record + newLine;
							continue;
						}
						linkedFields = linkedFields + line.Substring(0, 6) + serbian.Serbian2Transliterated(line.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray());
						linkedFields = linkedFields + newLine;
						record = record + line + newLine;
						continue;
					}
					case Transliterate_Type.latin2serbian:
					{
						if (line.Trim().Length <= 0)
						{
							continue;
						}
						string[] subfields = line.Split("$".ToCharArray());
						if (subfields.Length > 1)
						{
							linkedFields = linkedFields + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + linkCount.ToString().PadLeft(2, '0');
							record = record + line.Substring(0, 8) + "$6880-" + linkCount.ToString().PadLeft(2, '0');
							linkCount++;
							for (int j = 1; j < subfields.Length; j++)
							{
								if (gExclude_Subfields_List.IndexOf(subfields[j].Substring(0, 1)) == -1 && gExclude_By_Tag_List.IndexOf(line.Substring(1, 3) + "$" + subfields[j].Substring(0, 1)) == -1)
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + serbian.Transliterated2Serbian(subfields[j].Substring(1)).TrimEnd(Environment.NewLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
								else
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + subfields[j].Substring(1).TrimEnd(newLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
							}
							linkedFields = linkedFields + newLine;
							record = record + newLine;
							continue;
						}
						linkedFields = linkedFields + line.Substring(0, 6) + serbian.Transliterated2Serbian(line.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray()) + newLine;
						record = record + line + newLine;
						continue;
					}
					// The only Yiddish direction; its link carries no script suffix.
					case Transliterate_Type.latin2yiddish:
					{
						if (line.Trim().Length <= 0)
						{
							continue;
						}
						string[] subfields = line.Split("$".ToCharArray());
						if (subfields.Length > 1)
						{
							linkedFields = linkedFields + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + linkCount.ToString().PadLeft(2, '0');
							record = record + line.Substring(0, 8) + "$6880-" + linkCount.ToString().PadLeft(2, '0');
							linkCount++;
							for (int j = 1; j < subfields.Length; j++)
							{
								if (gExclude_Subfields_List.IndexOf(subfields[j].Substring(0, 1)) == -1 && gExclude_By_Tag_List.IndexOf(line.Substring(1, 3) + "$" + subfields[j].Substring(0, 1)) == -1)
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + yiddish.Transliterated2Yiddish(subfields[j].Substring(1)).TrimEnd(Environment.NewLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
								else
								{
									linkedFields = linkedFields + "$" + subfields[j].Substring(0, 1) + subfields[j].Substring(1).TrimEnd(newLine.ToCharArray());
									record = record + "$" + subfields[j];
								}
							}
							linkedFields = linkedFields + newLine;
							record = record + newLine;
							continue;
						}
						linkedFields = linkedFields + line.Substring(0, 6) + yiddish.Transliterated2Yiddish(line.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray()) + newLine;
						record = record + line + newLine;
						continue;
					}
					// With no direction chosen, a listed field is not added to either buffer, so
					// it disappears from the output while unlisted fields pass through.
					default:
						continue;
					}
				}
				// Flushes the last record when the input does not end with a blank line; in the
				// file this record is written without a following blank line.
				if (ckProcessFile.Checked && record.Length > 0)
				{
					textWriter.WriteLine(record + linkedFields);
					record = "";
					linkedFields = "";
				}
				// The last record in text mode is appended without a trailing newline.
				if (!ckProcessFile.Checked && record.Length > 0)
				{
					txtDest.AppendText(record + linkedFields);
				}
				// The writer must be closed before UpdateEditor reads destFile, or buffered output
				// would be missing; it stays null in text mode.
				if (textWriter != null)
				{
					textWriter.Close();
				}
			}
			else
			{
				// Plain mode converts the whole pasted text in one call, without linkage. With no
				// direction chosen txtDest stays empty and the no-result message is shown.
				switch (gTranType)
				{
				case Transliterate_Type.arabic2latin:
					result = arabic.Arabic2Transliterated(record);
					txtDest.Text = result;
					break;
				case Transliterate_Type.latin2arabic:
					result = arabic.Transliterated2Arabic(record);
					txtDest.Text = result;
					break;
				case Transliterate_Type.russian2latin:
					result = russian.Russian2Transliterated(record);
					txtDest.Text = result;
					break;
				case Transliterate_Type.latin2russion:
					result = russian.Transliterated2Russian(record);
					txtDest.Text = result;
					break;
				case Transliterate_Type.bulgarian2latin:
					result = bulgarian.Bulgarian2Transliterated(record);
					txtDest.Text = result;
					break;
				case Transliterate_Type.latin2bulgarian:
					result = bulgarian.Transliterated2Bulgarian(record);
					txtDest.Text = result;
					break;
				case Transliterate_Type.belorussian2latin:
					result = belorussian.Belorussian2Transliterated(record);
					txtDest.Text = result;
					break;
				case Transliterate_Type.latin2belorussian:
					result = belorussian.Transliterated2Belorussian(record);
					txtDest.Text = result;
					break;
				case Transliterate_Type.ukrainian2latin:
					result = ukrainian.Ukrainian2Transliterated(record);
					txtDest.Text = result;
					break;
				case Transliterate_Type.latin2ukrainian:
					result = ukrainian.Transliterated2Ukrainian(record);
					txtDest.Text = result;
					break;
				case Transliterate_Type.greek2latin:
					result = greek.Greek2Transliterated(record);
					txtDest.Text = result;
					break;
				case Transliterate_Type.latin2greek:
					result = greek.Transliterated2Greek(record);
					txtDest.Text = result;
					break;
				case Transliterate_Type.serbian2latin:
					result = serbian.Serbian2Transliterated(record);
					txtDest.Text = result;
					break;
				case Transliterate_Type.latin2serbian:
					result = serbian.Transliterated2Serbian(record);
					txtDest.Text = result;
					break;
				case Transliterate_Type.latin2yiddish:
					result = yiddish.Transliterated2Yiddish(record);
					txtDest.Text = result;
					break;
				}
			}
			// In file mode txtDest stays empty, so the first two branches check the checkbox to
			// keep the file result from being reported as a failure.
			if (txtDest.Text.Length > 0 && !ckProcessFile.Checked)
			{
				// Only text-mode output reaches the clipboard.
				Clipboard.SetText(txtDest.Text);
				cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
			}
			else if (txtDest.Text.Length == 0 && !ckProcessFile.Checked)
			{
				cglobal.mglobal.RaiseMessage("No transliteration could be generated");
			}
			else if (ckProcessFile.Checked)
			{
				// Hands the saved source and the written result to UpdateEditor for gEditor, then
				// the dialog closes, since its text boxes played no part in this run.
				cglobal.mglobal.UpdateEditor(gEditor, sourceFile, destFile, 1, doUpdate: true, left_Current: false);
				cglobal.mglobal.RaiseMessage("Updated file has been loaded.");
				Close();
			}
		}

		/// <summary>
		/// File mode ignores both text boxes, so they are disabled while the box is checked and
		/// re-enabled when it is cleared.
		/// </summary>
		private void ckProcessFile_CheckedChanged(object sender, EventArgs e)
		{
			if (ckProcessFile.Checked)
			{
				txtSource.Enabled = false;
				txtDest.Enabled = false;
			}
			else
			{
				txtDest.Enabled = true;
				txtSource.Enabled = true;
			}
		}

		/// <summary>
		/// Standard disposal of the designer container before the base form cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: a source box and a destination box, each holding a RichEdit80, the
		/// Process button wired to button1_Click, Close wired to button2_Click, the file checkbox
		/// wired to its change handler and the form's Load event wired to frmTransliterate_Load.
		/// Layout is suspended while controls are added and resumed at the end.
		/// </summary>
		private void InitializeComponent()
		{
			groupBox1 = new System.Windows.Forms.GroupBox();
			txtSource = new MarcEdit.RichEdit80();
			groupBox2 = new System.Windows.Forms.GroupBox();
			txtDest = new MarcEdit.RichEdit80();
			button1 = new System.Windows.Forms.Button();
			button2 = new System.Windows.Forms.Button();
			ckProcessFile = new System.Windows.Forms.CheckBox();
			groupBox1.SuspendLayout();
			groupBox2.SuspendLayout();
			SuspendLayout();
			groupBox1.BackColor = System.Drawing.Color.Ivory;
			groupBox1.Controls.Add(txtSource);
			groupBox1.Location = new System.Drawing.Point(13, 10);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(620, 196);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "Source Text";
			txtSource.DetectUrls = false;
			txtSource.HighlightColor = System.Drawing.Color.Yellow;
			txtSource.Location = new System.Drawing.Point(13, 26);
			txtSource.Name = "txtSource";
			txtSource.ShouldHighlightLine = false;
			txtSource.Size = new System.Drawing.Size(596, 156);
			txtSource.TabIndex = 0;
			txtSource.Text = "";
			groupBox2.BackColor = System.Drawing.Color.Ivory;
			groupBox2.Controls.Add(txtDest);
			groupBox2.Location = new System.Drawing.Point(12, 268);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(620, 196);
			groupBox2.TabIndex = 1;
			groupBox2.TabStop = false;
			groupBox2.Text = "Destination Text";
			txtDest.DetectUrls = false;
			txtDest.HighlightColor = System.Drawing.Color.Yellow;
			txtDest.Location = new System.Drawing.Point(13, 26);
			txtDest.Name = "txtDest";
			txtDest.ShouldHighlightLine = false;
			txtDest.Size = new System.Drawing.Size(596, 155);
			txtDest.TabIndex = 0;
			txtDest.Text = "";
			button1.Location = new System.Drawing.Point(188, 493);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(115, 36);
			button1.TabIndex = 2;
			button1.Text = "Process";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new System.EventHandler(button1_Click);
			button2.Location = new System.Drawing.Point(329, 493);
			button2.Name = "button2";
			button2.Size = new System.Drawing.Size(115, 36);
			button2.TabIndex = 3;
			button2.Text = "Close";
			button2.UseVisualStyleBackColor = true;
			button2.Click += new System.EventHandler(button2_Click);
			ckProcessFile.AutoSize = true;
			ckProcessFile.Location = new System.Drawing.Point(21, 212);
			ckProcessFile.Name = "ckProcessFile";
			ckProcessFile.Size = new System.Drawing.Size(153, 24);
			ckProcessFile.TabIndex = 4;
			ckProcessFile.Text = "Process the File";
			ckProcessFile.UseVisualStyleBackColor = true;
			ckProcessFile.CheckedChanged += new System.EventHandler(ckProcessFile_CheckedChanged);
			base.AutoScaleDimensions = new System.Drawing.SizeF(10f, 20f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			base.ClientSize = new System.Drawing.Size(658, 541);
			base.Controls.Add(ckProcessFile);
			base.Controls.Add(button2);
			base.Controls.Add(button1);
			base.Controls.Add(groupBox2);
			base.Controls.Add(groupBox1);
			Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.Margin = new System.Windows.Forms.Padding(4);
			base.MaximizeBox = false;
			base.Name = "frmTransliterate";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "MarcEdit Transliteration Utility";
			base.Load += new System.EventHandler(frmTransliterate_Load);
			groupBox1.ResumeLayout(false);
			groupBox2.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
