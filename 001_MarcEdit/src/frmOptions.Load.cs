/*
 * Fills the options dialog from stored settings when it opens. frmOptions_Load reads each key
 * through cglobal.cxmlini.GetSettings, from either the main settings file (XMLPath) or the
 * integration file (IntegrationConfigPath), and sets checkboxes, text boxes and lists to match.
 * Many reads reuse one local string through ref, so each value must be used before the next read
 * overwrites it. The ILS profile list is filled first, and its current profile then decides which
 * keys LoadILSOptions reads. LoadStartWindowValues ticks start-window tools from four user-defined
 * slots and falls back to SetDefaultStartWindow when none is set or reading them throws.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Microsoft.Win32;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Font = System.Drawing.Font;
using CheckBox = System.Windows.Forms.CheckBox;
using ListBox = System.Windows.Forms.ListBox;
using Timer = System.Windows.Forms.Timer;
using TrackBar = System.Windows.Forms.TrackBar;
using TextBox = System.Windows.Forms.TextBox;
using GroupBox = System.Windows.Forms.GroupBox;
using ComboBox = System.Windows.Forms.ComboBox;

namespace MarcEdit
{
	public partial class frmOptions : Form
	{
		/// <summary>
		/// Load handler: SizeLabels runs before any value is filled in, and LoadAppliedSettings
		/// runs last, after every control below has received its stored value.
		/// </summary>
		private void frmOptions_Load(object sender, System.EventArgs e)
		{
			cglobal.mglobal.SizeLabels(this);
			string settings = "";
			// touch_friendly only ever sets the box to checked, and only for the exact value "1";
			// any other value leaves the box as the designer set it.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "touch_friendly", "0", ref settings);
			if (settings == "1")
			{
				this.ck_touch_friendly.Checked = true;
			}
			// Autosave is off only for the exact value "-1", which is also the default passed
			// here; any other stored value, including "0", checks the box.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autosave", "-1", ref settings);
			if (settings == "-1")
			{
				this.ckAutosave.Checked = false;
			}
			else
			{
				this.ckAutosave.Checked = true;
			}
			// The Z39.50 permission box is only made visible here when not running on Windows; its
			// checked state is still loaded further down on every platform.
			if (!cglobal.IsWindows)
			{
				this.ck_allow_z3950.Visible = true;
			}
			// File associations are read from the registry hive the install writes them to.
			this.ReadPrimaryFileAssociations();

			this.LoadStartWindowValues();

			// A second buffer, shared by the reads from here down to the schema combo; after that
			// the code goes back to reusing settings.
			string value = "";
			// Shown as raw text with no numeric check, so whatever is stored appears unchanged;
			// "300" is the value passed as the default.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "network_folder_timeout", "300", ref value);
			this.txtNetworkTimeout.Text = value;
			// The two bitness boxes are kept mutually exclusive: exactly "32" ticks ck_32bit, and
			// anything else, e.g. "64" or an empty string, ticks ck64_bit.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "office_version", "32", ref value);
			if (value == "32")
			{
				this.ck_32bit.Checked = true;
				this.ck64_bit.Checked = false;
			}
			else
			{
				this.ck_32bit.Checked = false;
				this.ck64_bit.Checked = true;
			}
			// The flag is compared case-insensitively with "false". Both branches read
			// logging_editor_path into txt_logging, defaulting to LogDataPath(); only the enabled
			// state of the label, path box and button differs.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor", "false", ref value);
			if (value.ToLower() == "false")
			{
				this.ckLogging.Checked = false;
				this.label37.Enabled = false;
				this.txt_logging.Enabled = false;
				this.cmdLogging.Enabled = false;
				cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor_path", cglobal.mglobal.LogDataPath(), ref value);
				this.txt_logging.Text = value;
			}
			else
			{
				this.ckLogging.Checked = true;
				cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor_path", cglobal.mglobal.LogDataPath(), ref value);
				this.label37.Enabled = true;
				this.txt_logging.Enabled = true;
				this.txt_logging.Text = value;
				this.cmdLogging.Enabled = true;
			}

			// A non-numeric value is replaced with "1" so Convert.ToInt32 receives digits. Any
			// nonzero integer then maps to true: "2" checks the box and "0" unchecks it.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "sorting", "f880sort", "1", ref value);
			if (!cglobal.mglobal.IsNumeric(value, ""))
			{
				value = "1";
			}
			this.ckSort880.Checked = Convert.ToBoolean(Convert.ToInt32(value));
			// Same fallback and conversion as f880sort, for the in-file 880 sort box.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "sorting", "f880sortinfile", "1", ref value);
			if (!cglobal.mglobal.IsNumeric(value, ""))
			{
				value = "1";
			}
			this.ck880Infile.Checked = Convert.ToBoolean(Convert.ToInt32(value));
			// The root of the system folder is used only as the fallback drive; if building it or
			// the read throws, the box is shown empty.
			try
			{
				cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marctools_drive", Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.System)), ref value);
			}
			catch
			{
				value = "";
			}
			this.txtMARCToolsDrive.Text = value;

            // TaskDataPath(true) supplies the fallback task folder. The resulting text is tested
            // at the end of the load to decide whether lnkCopyLocalFiles is shown.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "network", "task_folder", cglobal.mglobal.TaskDataPath(true), ref value);
			this.txt_network_file_path.Text = value;

			// Enhanced loading is checked only for exactly "1"; anything else unchecks it.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditor_enhanced_loading", "1", ref value);
			if (value == "1")
			{
				this.ck_enhanced_editor_loading.Checked = true;
			}
			else
			{
				this.ck_enhanced_editor_loading.Checked = false;
			}
			// These five keys come from the oclcapi section of the integration file. Each is run
			// through Decrypt with the same literal key before it is displayed, including when the
			// stored value is empty.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "searchkey", "", ref value);
			this.txtOCLCSearchKey.Text = cglobal.mglobal.Decrypt(value, "ENCRYPTION_KEY_PLACEHOLDER");
			cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "metadatakey", "", ref value);
			this.txtOCLCMetadataKey.Text = cglobal.mglobal.Decrypt(value, "ENCRYPTION_KEY_PLACEHOLDER");
			cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "secretkey", "", ref value);
			this.txtOCLCSecretKey.Text = cglobal.mglobal.Decrypt(value, "ENCRYPTION_KEY_PLACEHOLDER"); 
			cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "principalID", "", ref value);
			this.txtOCLCprincipalID.Text = cglobal.mglobal.Decrypt(value, "ENCRYPTION_KEY_PLACEHOLDER");
			cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "principalIDNS", "", ref value);
			this.txtOCLCprincipalIDNS.Text = cglobal.mglobal.Decrypt(value, "ENCRYPTION_KEY_PLACEHOLDER");


			// The institution code, holdings code and schema are shown exactly as stored, with no
			// decryption.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "instcode", "", ref value);
			this.txt_InstCode.Text = value;
			cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "holdingscode", "", ref value);
			this.txt_HoldingCode.Text = value;
			cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "schema", "Library Of Congress", ref value);
			this.cmb_schema.Text = value;

			// The settings buffer is reused from here on. allow_z3950 is checked for any value
			// other than "0".
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "allow_z3950", "0", ref settings);
			if (settings == "0")
			{
				this.ck_allow_z3950.Checked = false;
			}
			else
			{
				this.ck_allow_z3950.Checked = true;
			}
			// RDA templates follow the same rule: unchecked only for "0".
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "rda_templates", "0", ref settings);
			if (settings == "0")
			{
				this.ckRDATemplates.Checked = false;
			}
			else
			{
				this.ckRDATemplates.Checked = true;
			}
			// MARC21 format is the reverse case: checked only for exactly "1".
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marc21_format", "1", ref settings);
			if (settings == "1")
			{
				this.ck_marc21.Checked = true;
			}
			else
			{
				this.ck_marc21.Checked = false;
			}


			// current_ils_profile both selects the matching list entry and decides which key names
			// LoadILSOptions reads below.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_default_profile", "default", ref settings);
			this.current_ils_profile = settings;
			cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_profiles", "default", ref settings);
			this.lstILSProfiles.Items.Clear();

			// Profiles are stored as one semicolon-separated string, e.g. "default;branch" gives
			// two items. An empty string still gives one empty item, so the list always ends up
			// with at least one entry.
			string[] profiles = settings.Split(";".ToCharArray());

			// index stays 0 when no profile matches, so the first entry is selected. With
			// duplicate names the last match wins, because the loop keeps overwriting index.
			int index = 0;
			int index_compare = 0;
			foreach (string profile in profiles)
			{
				this.lstILSProfiles.Items.Add(profile);
				if (profile == this.current_ils_profile)
				{
					index = index_compare;
				}
				index_compare++;
			}

			// Split always returns at least one element, so index 0 is always a valid selection
			// here.
			this.lstILSProfiles.SelectedIndex = index;

			//ILS Options
			this.LoadILSOptions(this.current_ils_profile);
			this.lb_selected_profile.Text = this.current_ils_profile;
			// Both save-encoding boxes are only ever set to checked here; a stored "0" leaves them
			// as the designer set them.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssaveutf8", "0", ref settings);
			if (settings == "1")
			{
				this.cksaveutf8.Checked = true;
			}
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssavemarc8", "0", ref settings);
			if (settings == "1")
			{
				this.ckCompileMarc8.Checked = true;
			}
			// Proxy detection is unchecked only for "0".
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "detectproxy", "0", ref settings);
			if (settings == "0")
			{
				this.ckDetectProxy.Checked = false;
			}
			else
			{
				this.ckDetectProxy.Checked = true;
			}
			// SAX parsing for MARCXML is checked only for exactly "1", which is also the default.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marcxml_sax", "1", ref settings);
			if (settings == "1")
			{
				this.ck_marcxml_sax.Checked = true;
			}
			else
			{
				this.ck_marcxml_sax.Checked = false;
			}
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "intellisense", "0", ref settings);
			if (settings == "1")
			{
				this.ck_intellisense.Checked = true;
			}
			else
			{
				this.ck_intellisense.Checked = false;
			}
			// The validator flag is compared case-insensitively, so "True" and "TRUE" both check
			// the box.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "MARCValidator", "Update_Rules", "true", ref settings);
			if (settings.ToLower() == "true")
			{
				this.ck_Update_Validator.Checked = true;
			}
			else
			{
				this.ck_Update_Validator.Checked = false;
			}

			// Exactly "kd" ticks ckKD; any other value ticks ckC. The other box is cleared first,
			// so only one of the two is ever left checked.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "utfnotation", "kd", ref settings);
			
			if (settings == "kd")
			{
				this.ckC.Checked = false;
				this.ckKD.Checked = true;
			}
			else
			{
				this.ckKD.Checked = false;
				this.ckC.Checked = true;
			}
			// The stored text is placed in the combo first. The first item that contains it as a
			// case-sensitive substring is then selected; if none contains it, the raw stored text
			// stays in the box.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "defaultencoding", "marc8", ref settings);
			this.cmd_encoding.Text = settings;
			int ct;
			for (ct = 0; ct < this.cmd_encoding.Items.Count; ct++)
			{
				if (this.cmd_encoding.Items[ct].ToString().IndexOf(settings) > -1)
				{
					this.cmd_encoding.SelectedIndex = ct;
					break;
				}
			}
			//Font Settings

			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "font_size", "10", ref settings);
			// FindString is a case-insensitive prefix match, so a stored "1" selects the first
			// item starting with "1". If there is no hit, a numeric value allowing "." is typed
			// into the box as is; anything else selects item 1.
			int findout = this.cmb_global_font_size.FindString(settings);

			if (findout > -1)
			{
				this.cmb_global_font_size.SelectedIndex = findout;
			}
			else if (cglobal.mglobal.IsNumeric(settings, "."))
			{
				this.cmb_global_font_size.Text = settings;
			}
			else
			{
				this.cmb_global_font_size.SelectedIndex = 1;
			}


			// The update account fields are filled only when the stored value is non-blank; the
			// password is decrypted only in that case.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "update_username", "", ref settings);
			if (settings.Trim().Length > 0)
			{
				this.txt_install_username.Text = settings;
			}
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "update_password", "", ref settings);
			if (settings.Trim().Length > 0)
			{
				this.txt_password_install.Text = cglobal.mglobal.Decrypt(settings, "ENCRYPTION_KEY_PLACEHOLDER");
			}
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "update_domain", "", ref settings);
			if (settings.Trim().Length > 0)
			{
				this.txt_install_domain.Text = settings;
			}

			// A noautoupdate.txt file in the application folder overrides the stored autoupdate
			// value: the box is forced off, locked, and the notice label is shown.
			if (File.Exists(cglobal.mglobal.AppPath() + "noautoupdate.txt"))
			{
				this.ckUpdates.Checked = false;
				this.ckUpdates.Enabled = false;
				this.labelAutoUpdateDisabled.Visible = true;
			}
			else
			{
				cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate", "1", ref settings);
				if (settings == "1")
				{
					this.ckUpdates.Checked = true;
				}
				else
				{
					this.ckUpdates.Checked = false;
				}
			}
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100", ref settings);
			this.txt_pages.Text = settings;
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "editor_encoding", "UTF8", ref settings); 
			this.cmb_encoding.Text = settings;
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "mono_path", "", ref settings);
			this.txt_mono.Text = settings;
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "xslt_engine", "msxml", ref settings);
			// The engine name is compared case-insensitively. Only "saxon" selects rd_Saxon; every
			// other value, including an empty one, selects rd_MSXML.
			string XSLTEngine = settings.ToLower();
			if (XSLTEngine == "saxon")
			{
				this.rd_Saxon.Checked = true;
			}
			else
			{
				this.rd_MSXML.Checked = true;
			}
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "new_window", "0", ref settings);
			if (settings == "1")
			{
				this.ck_nwindow.Checked = true;
			}
			else
			{
				this.ck_nwindow.Checked = false;
			}
			// Ensures the temp path ends with the platform separator, e.g. "C:\Temp" becomes
			// "C:\Temp\". A path that already ends with one is left unchanged.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "TempPath", System.IO.Path.GetTempPath(), ref settings);
			string value2 = settings;
			char directorySeparatorChar = System.IO.Path.DirectorySeparatorChar;

			if (!value2.EndsWith(directorySeparatorChar.ToString()))
			{
				string value3 = settings;
				directorySeparatorChar = System.IO.Path.DirectorySeparatorChar;
				settings = value3 + directorySeparatorChar.ToString();
			}

			this.txt_Temp.Text = settings;
			// The append option is only ever set to checked here, for "yes" in any case.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "use_append", "no", ref settings);
			if (settings.ToLower() == "yes")
			{
				this.ck_append.Checked = true;
			}
			// RSS defaults to "yes"; any value other than "yes" unchecks it.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "rss", "use_rss", "yes", ref settings);
			if (settings.ToLower() == "yes")
			{
				this.ck_rss.Checked = true;
			}
			else
			{
				this.ck_rss.Checked = false;
			}
			// The record-field tags are shown exactly as stored, with their subfield notation.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "isbn_tag", "020$a", ref settings);
			this.txt_field_isbn.Text = settings;
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "control_tag", "001", ref settings);
			this.txt_ControlNumber.Text = settings;
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "call_tag", "090$a", ref settings);
			this.txt_Call.Text = settings;
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "title_tag", "245$a", ref settings);
			this.txt_title.Text = settings;
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "author_tag", "1xx$a", ref settings);
			this.txt_Author.Text = settings;
			// The export host and port default to empty strings and are not validated here.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "winsock", "host", "", ref settings);
			this.txt_export_host.Text = settings;
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "winsock", "port", "", ref settings);
			this.txt_export_port.Text = settings;
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "winsock", "timeout", "30", ref settings);
			this.txt_export_timeout.Text = settings;
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "winsock", "receipt", "0", ref settings);
			if (settings == "0")
			{
				this.ck_export_output.Checked = false;
			}
			else
			{
				this.ck_export_output.Checked = true;
			}
			// If IsFontInstalled reports the stored editor font as missing, the system default
			// family is used instead; if that check throws, the stored name is kept. The name is
			// added before the size, so index 0 holds the name and index 1 the size.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "name", "Arial Unicode MS", ref settings);
			try
			{
				if (!cglobal.mglobal.IsFontInstalled(settings))
				{
					settings = System.Drawing.SystemFonts.DefaultFont.FontFamily.Name;
				}
			}
			catch
			{
			}
			this.lst_font_props.Items.Add(settings);
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "size", "10", ref settings);
			this.lst_font_props.Items.Add(settings);
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "diacritics", "1", ref settings);
			if (settings == "1")
			{
				this.ck_Diacritics.Checked = true;
			}
			else
			{
				this.ck_Diacritics.Checked = false;
			}
			
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "usePreview", "no", ref settings);
			if (settings.ToLower() == "yes")
			{
				this.ckUsePreview.Checked = true;
			}
			else
			{
				this.ckUsePreview.Checked = false;
			}
			
			// The preview size box and its label are enabled only when previews are on. This must
			// follow the ckUsePreview assignment above.
			if (this.ckUsePreview.Checked)
			{
				this.txtPSize.Enabled = true;
				this.lb_psize.Enabled = true;
			}
			else
			{
				this.txtPSize.Enabled = false;
				this.lb_psize.Enabled = false;
			}
			
			// The default of 1024000 is converted to its string form for GetSettings.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "usePreviewSize", 1024000.ToString(), ref settings);
			this.txtPSize.Text = settings;
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "template", "", ref settings);
			this.txt_editor_template.Text = settings;
			// settings now holds font_name, which the matching loop uses once every installed
			// family has been listed.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "font_name", "Arial Unicode MS", ref settings);
			System.Drawing.Text.InstalledFontCollection InsFont = new System.Drawing.Text.InstalledFontCollection();

			System.Drawing.FontFamily[] fontFamilies = InsFont.Families;

			for (int thafor = 0; thafor < fontFamilies.Length; thafor++)
			{
				this.lst_lang_font.Items.Add(fontFamilies[thafor].Name);
			}
			int sysdef = 0;

			// The stored font is matched by case-insensitive name. While scanning, the position of
			// the system default family is kept in sysdef. If no exact match is found, that
			// position is selected, or item 0 if the default family is not listed either.
			if (this.lst_lang_font.SelectedIndex == -1)
			{
				for (int xx = 0; xx < this.lst_lang_font.Items.Count; xx++)
				{
					if (settings.ToLower() == this.lst_lang_font.Items[xx].ToString().ToLower())
					{
						this.lst_lang_font.SelectedIndex = xx;
						break;
					}
					else if (System.Drawing.SystemFonts.DefaultFont.FontFamily.Name.ToLower().Trim() == this.lst_lang_font.Items[xx].ToString().ToLower().Trim())
					{
						sysdef = xx;
					}
				}
				if (this.lst_lang_font.SelectedIndex == -1)
				{
					this.lst_lang_font.SelectedIndex = sysdef;
				}
			}
			// A blank stored path, or one that does not point to an existing file, is replaced
			// with the bundled MARC21slim2Mnemonic.xsl under AppPath().
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref settings);
			if (settings.Trim() == "" || !System.IO.File.Exists(settings))
			{
				this.txt_engine_xslt.Text = cglobal.mglobal.AppPath() + "xslt\\MARC21slim2Mnemonic.xsl";
			}
			else
			{
				this.txt_engine_xslt.Text = settings;
			}
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "namespace", "0", ref settings);
			if (settings == "0")
			{
				this.ck_engine_namespace.Checked = false;
			}
			else
			{
				this.ck_engine_namespace.Checked = true;
			}
			// language_files.txt is read as Windows-1252, one tab-separated pair per line: display
			// name, then file name, e.g. "English\tenglish.xml". The display name keys
			// lang_hash_table and fills the sorted list, and the name whose file equals the stored
			// language_pack6 value is kept in y.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "language_pack6", "english.xml", ref settings);
			StreamReader sr = new StreamReader(cglobal.mglobal.LangPath6("") + "language_files.txt", Encoding.GetEncoding(1252), false);
			this.lang_hash_table = new Hashtable();
			this.lst_language.Sorted = true;
			string y = "";
			while (sr.Peek() > -1)
			{
				string temp = sr.ReadLine();
				if (temp.Trim().Length > 0)
				{
					try
					{
						// A duplicate display name keeps its first line. A line without a tab
						// throws on languages[1] and is skipped by the empty catch.
						string[] languages = temp.Split("\t".ToCharArray());
						if (!this.lang_hash_table.ContainsKey(languages[0]))
						{
							this.lang_hash_table.Add(languages[0], languages[1]);
							this.lst_language.Items.Add(languages[0]);
							if (settings.ToString() == languages[1])
							{
								y = languages[0];
							}
						}
					}
					catch
					{
					}
				}
			}
			sr.Close();
			// The selection is made only after reading because the list is sorted, so item
			// positions are not fixed until every item has been added. If no file matched, y stays
			// empty.
			for (int l = 0; l < this.lst_language.Items.Count; l++)
			{
				if (this.lst_language.Items[l].ToString() == y)
				{
					this.lst_language.SelectedIndex = l;
					break;
				}
			}

			// The copy-local link appears only when the task folder loaded above is on a network
			// drive.
			if (cglobal.mglobal.IsNetworkDrive(this.txt_network_file_path.Text))
			{
				this.lnkCopyLocalFiles.Visible = true;
			}
			this.LoadAppliedSettings();
		}

		/// <summary>
		/// Loads one ILS profile into the integration controls. An empty or "default" name (in any
		/// case) reads the plain ils_* keys; any other name reads keys built as "ils_" + profile +
		/// suffix, e.g. profile "branch" reads "ils_branchhostname". Both branches read the single
		/// unprefixed ils_enabled key; when it is not "1", only the enable box is cleared and
		/// nothing else is read.
		/// </summary>
		private void LoadILSOptions(string profile="")
		{
			string value = "";
			if (profile == "" || profile.ToLower() == "default")
			{
				cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_enabled", "0", ref value);
				if (value == "1")
				{
					this.ck_ils_enable.Checked = true;
					this.lst_ils.Enabled = true;
					this.txt_ils_hostname.Enabled = true;
					this.txt_ils_password.Enabled = true;
					this.txt_ils_username.Enabled = true;
					cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_name", "", ref value);

					// The stored ILS name selects the first list item whose text is exactly equal;
					// if none matches, the current selection is left alone.
					for (int ct = 0; ct < this.lst_ils.Items.Count; ct++)
					{
						if (this.lst_ils.Items[ct].ToString() == value)
						{
							this.lst_ils.SetSelected(ct, true);
							break;
						}
					}
					cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_hostname", "", ref value);
					this.txt_ils_hostname.Text = value;
					cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_username", "", ref value);
					this.txt_ils_username.Text = value;
					cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_password", "", ref value);
					this.txt_ils_password.Text = cglobal.mglobal.Decrypt(value, "ENCRYPTION_KEY_PLACEHOLDER");
					cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_ignore_ssl", "-1", ref value);
					if (value == "1")
					{
						this.ck_ignore_ssl.Checked = true;
					}
					else
					{
						this.ck_ignore_ssl.Checked = false;
					}
					// The Z39.50 box stays checked only when the stored id parses to zero or more.
					// A negative id, including the "-1" default, clears it and hides the delete
					// link. An unparsable id throws into the empty catch, leaving the box checked
					// and both links unchanged.
					cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_z3950", "", ref value);
					if (value == "1")
					{
						this.ck_ils_z3950.Checked = true;
						cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_z3950_id", "-1", ref value);
						try
						{
							if (Convert.ToInt32(value) >= 0)
							{
								this.lnk_ils_z3950_edit.Visible = true;
								this.lnk_ils_delete.Visible = true;
							}
							else
							{
								this.ck_ils_z3950.Checked = false;
								this.lnk_ils_delete.Visible = false;
							}
						}
						catch
						{
						}
					}
					else
					{
						this.ck_ils_z3950.Checked = false;
					}
				}
				else
				{
					this.ck_ils_enable.Checked = false;
				}
			}
			else
			{
				// The same sequence as the default branch, but every key except ils_enabled
				// carries the profile name.
				cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_enabled", "0", ref value);
				if (value == "1")
				{
					this.ck_ils_enable.Checked = true;
					this.lst_ils.Enabled = true;
					this.txt_ils_hostname.Enabled = true;
					this.txt_ils_password.Enabled = true;
					this.txt_ils_username.Enabled = true;
					cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + profile + "name", "", ref value);

					for (int ct = 0; ct < this.lst_ils.Items.Count; ct++)
					{
						if (this.lst_ils.Items[ct].ToString() == value)
						{
							this.lst_ils.SetSelected(ct, true);
							break;
						}
					}
					cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + profile + "hostname", "", ref value);
					this.txt_ils_hostname.Text = value;
					cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + profile + "username", "", ref value);
					this.txt_ils_username.Text = value;
					cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + profile + "password", "", ref value);
					this.txt_ils_password.Text = cglobal.mglobal.Decrypt(value, "ENCRYPTION_KEY_PLACEHOLDER");
					cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + profile + "ignore_ssl", "-1", ref value);
					if (value == "1")
					{
						this.ck_ignore_ssl.Checked = true;
					}
					else
					{
						this.ck_ignore_ssl.Checked = false;
					}
					cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + profile + "z3950", "", ref value);
					if (value == "1")
					{
						this.ck_ils_z3950.Checked = true;
						cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + profile + "z3950_id", "-1", ref value);
						try
						{
							if (Convert.ToInt32(value) >= 0)
							{
								this.lnk_ils_z3950_edit.Visible = true;
								this.lnk_ils_delete.Visible = true;
							}
							else
							{
								this.ck_ils_z3950.Checked = false;
								this.lnk_ils_delete.Visible = false;
							}
						}
						catch
						{
						}
					}
					else
					{
						this.ck_ils_z3950.Checked = false;
					}
				}
				else
				{
					this.ck_ils_enable.Checked = false;
				}
			}
		}
		/// <summary>
		/// Reads the four UserDefined slots of the startwindow section. Each non-blank slot ticks
		/// the box of the tool it names and is handed whole to SetStartLabel.
		/// </summary>
		private void LoadStartWindowValues()
		{
			string[] values = new string[4];
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined1", "", ref values[0]);
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined2", "", ref values[1]);
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined3", "", ref values[2]);
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined4", "", ref values[3]);

			try
			{
				bool valueset = false;
				foreach (string s in values)
				{
					// The null check covers slots that GetSettings may have left unset, because
					// the array starts out full of nulls.
					if (s != null && s.Trim().Length > 0)
					{
						valueset = true;
						// Only the text before the first tab names the tool (the text after it
						// is the tile's caption); the match is case-insensitive, and unknown names
						// are ignored but still count as a stored value.
						string t = s.Split("\t".ToCharArray())[0].ToLower();
						if (t == "delimiter")
							this.ckstart_delimited.Checked = true;
						else if (t == "openrefine")
							this.ckstart_OpenRefine.Checked = true;
						else if (t == "explorer")
							this.ckstart_Explorer.Checked = true;
						else if (t == "harvester")
							this.ckstart_Harvester.Checked = true;
						else if (t == "z3950")
							this.ckstart_Z3950.Checked = true;
						else if (t == "join")
							this.ckstart_Join.Checked = true;
						else if (t == "split")
							this.ckstart_Split.Checked = true;
						else if (t == "merge")
							this.ckstart_Merge.Checked = true;
						else if (t == "rda")
							this.ckstart_RDA.Checked = true;
						else if (t == "validator")
							this.ckstart_Validator.Checked = true;
						else if (t == "exporttab")
							this.ckstart_ExportTab.Checked = true;
						else if (t == "callnum")
							this.ckstart_CallNum.Checked = true;
						else if (t == "batchprocess")
							this.ckstart_BatchProcess.Checked = true;
						else if (t == "clustering")
							this.ckstart_clustering.Checked = true;
						else if (t == "xmleditor")
							this.ckstart_xmleditor.Checked = true;
						// SetStartLabel receives every non-blank slot, whether or not its tool
						// name matched a box above.
						SetStartLabel(t, s);
					}
				}
				// Defaults apply only when all four slots are blank. An exception anywhere in the
				// loop also applies them, on top of any boxes already ticked.
				if (!valueset)
				{
					SetDefaultStartWindow();
				}
			}
			catch
			{
				SetDefaultStartWindow();
			}
		}

		/// <summary>
		/// Ticks four tools and clears eight; the OpenRefine, clustering and XML editor boxes are
		/// left as they are.
		/// </summary>
		private void SetDefaultStartWindow()
		{
			this.ckstart_Z3950.Checked = true;
			this.ckstart_Harvester.Checked = true;
			this.ckstart_delimited.Checked = true;
			this.ckstart_Explorer.Checked = true;

			this.ckstart_Join.Checked = false;
			this.ckstart_Split.Checked = false;
			this.ckstart_Merge.Checked = false;
			this.ckstart_RDA.Checked = false;
			this.ckstart_Validator.Checked = false;
			this.ckstart_ExportTab.Checked = false;
			this.ckstart_CallNum.Checked = false;
			this.ckstart_BatchProcess.Checked = false;
		}

		/// <summary>
		/// Closes the dialog; this handler itself saves nothing.
		/// </summary>
		private void cmd_options_cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void tabEngine_Click(object sender, EventArgs e)
		{

		}
	}
}
