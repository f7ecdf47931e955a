/*
 * Saves every control on the options form into persistent settings, mostly through
 * cxmlini.SaveSettings into the file at XMLPath(), with profile lists going to the file at
 * IntegrationConfigPath(). Besides writing values, the save handler also changes running state: it
 * starts or stops the watcher process, sets or deletes an environment variable, creates a network
 * task folder and file, and updates cglobal fields (format, normalization, language) so the open
 * session sees the change at once. Three registry helpers each register one shell file type under
 * Software\Classes of the hive they are given, with an icon and command lines that relaunch the
 * executable with a per-type switch.
 */
using System;
using System.Drawing.Text;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;

namespace MarcEdit
{
	public partial class frmOptions : System.Windows.Forms.Form
	{

        /// <summary>
        /// Click handler that writes each option in one fixed sequence. Most steps write a string
        /// per control, but the "off" values differ by key ("0", "-1", "false", "no"), so any
        /// reader of a key must compare against that key's own pair. Some steps swallow their
        /// exceptions in try/catch; any other exception stops the sequence partway, leaving earlier
        /// keys written and later ones unchanged, and the closing confirmation message is then not
        /// shown.
        /// </summary>
        private void cmd_options_apply_Click(object sender, System.EventArgs e)
		{
            // Set before any save, so the flag stays true even when a later step throws.
            pDidChange = true;
            SaveStartWindowValues();
            // SelectedIndex is -1 when nothing is chosen; that case falls back to storing "0".
            int notificationSetting = 0;
            if (cmbNotifications.SelectedIndex >= 0)
	    	{
                notificationSetting = cmbNotifications.SelectedIndex;
	    	}
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),"settings","notification_settings", notificationSetting.ToString());
            
            // Enabling saves the flag first and only then launches the watcher, so a newly started
            // process can read "1".
            if (ckEnableWatcher.Checked == true)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "enable_watcher", "1");
                // The launch is skipped when a watcher is already running, so re-applying does not
                // start a second one.
                if (cglobal.mglobal.IsWatcherRunning() == false)
                {
                	// Runs this application's own executable with the /headless switch.
                	cglobal.mglobal.ExecuteExternalProgram(Application.ExecutablePath, "/headless", false);
                    CreateStartUp();
                }

            }
            else
            {
                // A failure while saving "0" or shutting the watcher down is ignored;
                // DeleteStartUp sits outside the try and still runs.
                try
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "enable_watcher", "0");
                    cglobal.mglobal.ShutDownWatcher();
                }
                catch { }
                DeleteStartUp();
            }
            
            try
            {
                // Checked only creates the variable when it is missing or empty, so an existing
                // value is left untouched; unchecked deletes it only when it has a value.
                if (ckSetEnvironmentVariable.Checked == true)
                {
                    
                    if (GetEnvironmentalVariable("MARCEDIT_PATH") == null || GetEnvironmentalVariable("MARCEDIT_PATH") == "" || GetEnvironmentalVariable("MARCEDIT_PATH").Length == 0)
                    {
                        // AppPath ends in a separator, which TrimEnd removes: "C:\Apps\Tool\" is
                        // stored as "C:\Apps\Tool".
                        SetEnvironmentalVariable("MARCEDIT_PATH", cglobal.mglobal.AppPath().TrimEnd(System.IO.Path.DirectorySeparatorChar));
                    }
                    

                }
                else
                {
                	if (GetEnvironmentalVariable("MARCEDIT_PATH") != null && GetEnvironmentalVariable("MARCEDIT_PATH") != "" && GetEnvironmentalVariable("MARCEDIT_PATH").Length > 0)
                    {
                        DeleteEnvironmentalVariable("MARCEDIT_PATH");
                    }
                    
                }
            }
            catch { }
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "transliteration_fields", txtTransLitFInclude.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "transliteration_subfields_exclude", txtTransLitExcludeSubs.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "transliteration_subfields_exclude_by_tag", txtTransLitExcludeSubsByTag.Text);
            if (ckForSettingsUpdatesOnline.Checked == true)
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "check4settingsonline", "1");
            else
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "check4settingsonline", "0");
            
            // A box holding only spaces is stored as an empty string, not as the spaces.
            if (txt_Ignore_4Insert.Text.Trim().Length == 0)
                 cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "ignore_fields_4_insert", "");
            else
                 cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "ignore_fields_4_insert", txt_Ignore_4Insert.Text);
            
            if (ckAutoBackupSettings.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autobackup_settings", "1");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autobackup_settings", "0");
            
            if (ckLegacyPaging.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "enable_legacy_paging", "1");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "enable_legacy_paging", "0");
            
            // Continuous mode stores a fixed "15" as the interval; scheduled mode stores the
            // picker's time in 24-hour form, e.g. 2:30 PM becomes "14:30".
            if (rdContinuousMonitor.Checked == true)
            {
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "watcher_run_type", "0");
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "watcher_interval", "15");
            }
            else
            {
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "watcher_run_type", "1");
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "watcher_interval", timepicker.Value.ToString("HH:mm"));
            }
            
            if (ckEngineReplaceSmartCharacters.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "engine_fix_smart_quotes", "1");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "engine_fix_smart_quotes", "0");
            
            if (ckFixBadMnemonics.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "engine_fix_lcub_rcub", "1");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "engine_fix_lcub_rcub", "0");
            
            
            if (ckEnableHighlighting.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "editor_dohighlight", "1");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "editor_dohighlight", "0");
            
            if (ckRemoveFontStyles.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "removefontstyles", "1");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "removefontstyles", "0");
            
            // Whitespace-only colour text is stored as "".
            if (txt_highlight_color.Text.Trim().Length > 0)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "editor_highlight_color", txt_highlight_color.Text);
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "editor_highlight_color", "");
            
            if (this.ck_use_office_legacy.Checked == true)
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "legacy_excel", "1");
            else
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "legacy_excel", "0");
            
            if (ckAtomPub.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_enable", "true");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_enable", "false");

            if (ckEnforceNormalization.Checked == true)
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "forceNormalization", "true");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "forceNormalization", "false");
            
            if (ckEvaluate4Preview.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "evaluate4preview", "1");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "evaluate4preview", "0");
            
            // This key and the next two store "-1" rather than "0" when off; the sound option
            // stores a wave file name when on.
            if (cktransparency.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "transparency", "1");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "transparency", "-1");
            
            if (ckProvideSoundAccess.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "play_click", "click01.wav");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "play_click", "-1");
            
            if (ckShowDescriptionInScreenTips.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "show_screentip_descriptions", "1");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "show_screentip_descriptions", "-1");
                        
            // A non-normal theme is stored as the value that theme_collection maps the selected
            // display name to; with no selection it falls back to "0", the same value as the
            // normal theme.
            if (rd_theme_normal.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "visual_theme", "0");
            else
            {
            	if (cmb_theme_picker.SelectedIndex > -1)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "visual_theme", theme_collection[(String)cmb_theme_picker.Items[cmb_theme_picker.SelectedIndex]].ToString());
            	else
            		cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "visual_theme", "0");
		    }       
			       		       		       		            
            if (ck_touch_friendly.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "touch_friendly", "1");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "touch_friendly", "0");
            
            if (this.ckAutosave.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autosave", "1");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autosave", "-1");

            // Stores the bitness as the text "64" or "32".
            if (this.ck64_bit.Checked == true)
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "office_version", "64");
            else
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "office_version", "32");

            UpdatePrimaryAssocation(false);
            // Stored exactly as typed; the timeout text is not checked to be numeric.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "network_folder_timeout", this.txtNetworkTimeout.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor", "false");
            
            // The key was written "false" just above; this branch decides its final value, and the
            // log path is saved only when logging is on.
            if (ckLogging.Checked == false)
				cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor", "false");
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor", "true");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor_path", this.txt_logging.Text);
            }
			    
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marctools_drive", this.txtMARCToolsDrive.Text);
            // Convert.ToInt32 on a bool gives 1 or 0, so these store "1" or "0".
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "sorting", "f880sort", Convert.ToInt32(ckSort880.Checked).ToString());
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "sorting", "f880sortinfile", Convert.ToInt32(ck880Infile.Checked).ToString());
            
            // Folder creation errors are ignored; the path is saved below whether or not the
            // folder exists.
            if (System.IO.Directory.Exists(txt_network_file_path.Text) == false)
            {
				try
                {
                    System.IO.Directory.CreateDirectory(txt_network_file_path.Text);
                }
                catch {}
            }
                        
			cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),"network","task_folder",txt_network_file_path.Text);

            try
            {
                // The file name is the folder text with "_tasks.txt" appended directly: "D:\net\"
                // gives "D:\net\_tasks.txt", but "D:\net" gives the sibling "D:\net_tasks.txt".
                // Close releases the handle that File.Create returns.
                if (System.IO.File.Exists(txt_network_file_path.Text + "_tasks.txt") == false)
                    System.IO.File.Create(txt_network_file_path.Text + "_tasks.txt").Close();
            }
            catch { }
            
            
			if (ck_enhanced_editor_loading.Checked == true)
				cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marceditor_enhanced_loading", "1");
			else
				cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marceditor_enhanced_loading", "0");
		    
			string oc_inner_string;
			oc_inner_string = "";
            // Joins the list items with ";" then trims the trailing separators: items "A" and "B"
            // build "A;B;" and store "A;B". An empty list stores "".
            for (int i = 0; i < lstOCLCProfileBox.Items.Count; i++)
                oc_inner_string += lstOCLCProfileBox.Items[i].ToString() + ";";
            
            oc_inner_string = oc_inner_string.TrimEnd(";".ToCharArray());
            // The profile list goes to the integration config file, not to the main settings file.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "oclc_profiles", oc_inner_string);
            SaveOCLCProfile(this.current_oclc_profile);
			
            if (ckRDATemplates.Checked == false)
				cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "rda_templates", "0");
			else
				cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "rda_templates", "1");
			
            // "0" is stored only where the box is offered (outside Windows, as the load shows it)
            // and unchecked; elsewhere "1". Visible reads false whenever its panel is not showing.
            if (!cglobal.IsWindows && ck_allow_z3950.Checked == false)
				cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "allow_z3950", "0");
			else
				cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "allow_z3950", "1");
			
			// The stored flag and cglobal are updated together so the open session uses the new
			// format immediately.
			if (ck_marc21.Checked == true)
			{
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marc21_format", "1"); 
				cglobal.IsMARC21Format = true;
				
				if (ck880Special.Checked == true)
				{
            		cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "b880NormalizationSpecialRulesEx", "1");
				    cglobal.g880SpecialRules = true;
				}
			
				else
				{
            		cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "b880NormalizationSpecialRulesEx", "0");
    					cglobal.g880SpecialRules = false;
				}
			}
			
			else
			{
            	// Without MARC21 the 880 special rules are forced on, whatever ck880Special shows.
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marc21_format", "0"); 
    				  cglobal.IsMARC21Format = false;
    				  cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "b880NormalizationSpecialRulesEx", "1");
    				  cglobal.g880SpecialRules = true;
			}
			    
			
			string ils_inner_string;
			ils_inner_string = "";
            // Same join as the OCLC list, into the integration config file along with the default
            // profile and the enabled flag.
            for (int i = 0; i < lstILSProfiles.Items.Count; i++)
                ils_inner_string += lstILSProfiles.Items[i].ToString() + ";";
            
            ils_inner_string = ils_inner_string.TrimEnd(";".ToCharArray());
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_profiles", ils_inner_string);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_default_profile", current_ils_profile);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_enabled", ck_ils_enable.Checked ? "1" : "0");
			
			if (ckCompileMarc8.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssavemarc8", "1");
			else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssavemarc8", "0");
			
            if (cksaveutf8.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssaveutf8", "1");
			else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssaveutf8", "0");
			
			if (ckDetectProxy.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "detectproxy", "1");
			else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "detectproxy", "0");
			if (ck_marcxml_sax.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marcxml_sax", "1");
			else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marcxml_sax", "0");
			if (ck_intellisense.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "intellisense", "1");
			else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "intellisense", "0");
			
            // The checked box stores "kd" and selects FormD; otherwise "c" with FormC. The global
            // is set at once as well as saved.
            if (ckKD.Checked == true)
            {
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "utfnotation", "kd");
                cglobal.UTFNormalization = System.Text.NormalizationForm.FormD;
            }
			else 
			{
				cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "utfnotation", "c");
                cglobal.UTFNormalization = System.Text.NormalizationForm.FormC;
			}
			
            string encoding = this.cmd_encoding.Text;
            // Empty, "marc8" and "utf8" (any case) take the else branch and are stored
            // upper-cased, e.g. "utf8" as "UTF8" and "" as "". A numeric entry such as "65001" is
            // stored unchanged.
            if (encoding != "" && encoding.ToLower() != "marc8" && encoding.ToLower() != "utf8")
            {
                if (cglobal.mglobal.IsNumeric(encoding, ""))
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "defaultencoding", encoding);
                }
                else
                {
                    // An entry like "Name (description)" with at least one character before the
                    // "(" keeps only the text before it: for "Latin1 (Western)" IndexOf returns 7,
                    // Substring(0, 6) gives "Latin1". Other entries are stored as typed.
                    if (encoding.IndexOf("(") > 0)
                        encoding = encoding.Substring(0, encoding.IndexOf("(") - 1).Trim();
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "defaultencoding", encoding);
                }
            }
            else
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "defaultencoding", encoding.ToUpper());
			
            
            // A non-numeric size is not saved at all, so the previously stored size stays in
            // effect.
            if (cglobal.mglobal.IsNumeric(cmb_global_font_size.Text,"."))
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "font_size", cmb_global_font_size.Text);
                   
            if (this.ckUpdates.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate", "1");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate", "0");
			
            if (ck_Update_Validator.Checked == true)
				cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "MARCValidator", "Update_Rules", "true");
			else
				cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "MARCValidator", "Update_Rules", "false");
            
            
            // Username and domain are stored as typed; the password is passed through Encrypt with
            // a fixed key string and only the result is stored.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "update_username", txt_install_username.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "update_password", cglobal.mglobal.Encrypt(txt_password_install.Text, "ENCRYPTION_KEY_PLACEHOLDER"));
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "update_domain", txt_install_domain.Text);

            // A blank page count stores "100"; other text is stored unvalidated.
            if (txt_pages.Text.Trim().Length > 0)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", txt_pages.Text);
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100");
            
            if (cmb_encoding.Text.Trim().Length > 0)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "editor_encoding", cmb_encoding.Text);
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "editor_encoding", "UTF8");
            
            // mono_path is written only when non-blank, so clearing the box keeps the old path.
            if (txt_mono.Text.Trim().Length > 0)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "mono_path", txt_mono.Text);
            
            if (rd_MSXML.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "xslt_engine", "msxml");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "xslt_engine", "saxon");
            
            // Stored as typed; unlike the network folder, no directory is created here.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "TempPath", txt_Temp.Text);
            
            if (ck_nwindow.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "new_window", "1");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "new_window", "0");
            
            if (ck_append.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "use_append", "yes");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "use_append", "no");
            
            if (ck_rss.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "rss", "use_rss", "yes");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "rss", "use_rss", "no");
            
            // These tag numbers and the host, port and timeout below are stored exactly as typed.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "control_tag", txt_ControlNumber.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "isbn_tag", txt_field_isbn.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "call_tag", txt_Call.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "title_tag", txt_title.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "author_tag", txt_Author.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "winsock", "host", txt_export_host.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "winsock", "port", txt_export_port.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "winsock", "timeout", txt_export_timeout.Text);
            
            if (ck_export_output.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "winsock", "receipt", "1");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "winsock", "receipt", "0");
            
            if (ck_Diacritics.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "diacritics", "1");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "diacritics", "0");
            
            if (ckUsePreview.Checked == true)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "usePreview", "yes");
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "usePreview", "no");
            
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "usePreviewSize", txtPSize.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "template", txt_editor_template.Text);
			
            // With nothing selected in the font list, "Arial" is stored.
            if (lst_lang_font.SelectedIndex > -1)
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "font_name", lst_lang_font.Text);
            else
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "font_name", "Arial");
            

            // Reads items 0 and 1 as name and size, so lst_font_props must hold at least two items
            // or this throws.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),"font", "name", this.lst_font_props.Items[0].ToString());            
            
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),"font", "size", this.lst_font_props.Items[1].ToString());
			
            // lang_hash_table maps the shown language name to a language path; the path is saved,
            // copied into Lang_Path and gLanguage, and loaded right away with LoadLanguage6. With
            // no selection the stored language is left as it was.
            if (lst_language.SelectedIndex > -1)
            {
            	cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "language_pack6", lang_hash_table[(object)this.lst_language.SelectedItem.ToString()].ToString());
                cglobal.Lang_Path = lang_hash_table[(object)this.lst_language.SelectedItem.ToString()].ToString();
                cglobal.gLanguage = cglobal.Lang_Path;
                cglobal.LoadLanguage6(cglobal.gLanguage);
            }

            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", this.txt_engine_xslt.Text);

            if (this.ck_engine_namespace.Checked == true)
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "namespace", "1");
            else
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "namespace", "0");

            // Reached only when no step above threw.
            cglobal.mglobal.RaiseMessage("Settings have been saved.");
        }
        
		
		
		
		
		
		/// <summary>
		/// Registers the MarcEdit.mrk8file type under Software\Classes of root_key, but only when
		/// that key does not exist, so an existing registration is never overwritten. Its open verb
		/// runs the executable with /u and the file as %1, which the shell replaces with the quoted
		/// file path. AppPath is joined to "icons" and "MarcEdit.exe" without a separator, so it
		/// must end in one.
		/// </summary>
		private void CreateMrk8File(RegistryKey root_key)
		{
			RegistryKey oTreeRoot = root_key;
			if (oTreeRoot.OpenSubKey(@"Software\Classes\MarcEdit.mrk8file") == null)
			{

                RegistryKey info_ext = oTreeRoot.CreateSubKey(@"Software\Classes\MarcEdit.mrk8file");
				info_ext.SetValue("", "Mnemonic UTF8 MarcEditor File");
				
				
				RegistryKey children = info_ext.CreateSubKey("DefaultIcon");
				children.SetValue("", cglobal.mglobal.AppPath() + "icons" + System.IO.Path.DirectorySeparatorChar.ToString() + "M_Make.ico");
				
				RegistryKey shell = info_ext.CreateSubKey("shell");

                RegistryKey open = shell.CreateSubKey("open");
                open.SetValue("", "&Open in the MarcEditor");


                // Builds "\"<AppPath>MarcEdit.exe\" /u \"%1\""; the quotes keep paths with spaces
                // intact.
                RegistryKey command1 = open.CreateSubKey("command");
                command1.SetValue("", "\"" + cglobal.mglobal.AppPath() + "MarcEdit.exe\" /u \"%1\"");
                // Subkeys are closed child first, then parent.
                command1.Close();
                open.Close();

                shell.Close();
                children.Close();
                info_ext.Close();
			}
		}
		
		/// <summary>
		/// Same layout as the mrk8 type, for MarcEdit.mrkfile, with its open verb passing /e
		/// instead of /u. Also only created when the key is absent.
		/// </summary>
		private void CreateMrkFile(RegistryKey root_key)
		{
			RegistryKey oTreeRoot = root_key;
			if (oTreeRoot.OpenSubKey(@"Software\Classes\MarcEdit.mrkfile") == null)
			{

                RegistryKey info_ext = oTreeRoot.CreateSubKey(@"Software\Classes\MarcEdit.mrkfile");
				info_ext.SetValue("", "Mnemonic MarcEditor File");
				
				
				RegistryKey children = info_ext.CreateSubKey("DefaultIcon");
				children.SetValue("", cglobal.mglobal.AppPath() + "icons" + System.IO.Path.DirectorySeparatorChar.ToString() + "M_Make.ico");
				
				RegistryKey shell = info_ext.CreateSubKey("shell");

                RegistryKey open = shell.CreateSubKey("open");
                open.SetValue("", "&Open in the MarcEditor");


                RegistryKey command1 = open.CreateSubKey("command");
                command1.SetValue("", "\"" + cglobal.mglobal.AppPath() + "MarcEdit.exe\" /e \"%1\"");
                command1.Close();
                open.Close();

                shell.Close();
                children.Close();
                info_ext.Close();
			}

		}
		
		/// <summary>
		/// Registers MarcEdit.mrcfile with three verbs under shell: "edit" (shown as a preview)
		/// passing /p, "export" passing /x, and "open" passing /b, each with the file path as %1.
		/// Like the other helpers it does nothing if the key already exists, and it uses a
		/// different icon from the mnemonic types.
		/// </summary>
		private void CreateMrcfile(RegistryKey root_key)
		{
			RegistryKey oTreeRoot = root_key;
			if (oTreeRoot.OpenSubKey(@"Software\Classes\MarcEdit.mrcfile") == null)
			{

                RegistryKey info_ext = oTreeRoot.CreateSubKey(@"Software\Classes\MarcEdit.mrcfile");
				info_ext.SetValue("", "MARC File");
				
				
				RegistryKey children = info_ext.CreateSubKey("DefaultIcon");
				children.SetValue("", cglobal.mglobal.AppPath() + "icons" + System.IO.Path.DirectorySeparatorChar.ToString() + "M_Break.ico");
				
				

				RegistryKey shell = info_ext.CreateSubKey("shell");

                RegistryKey in_preview = shell.CreateSubKey("edit");
                in_preview.SetValue("", "Preview MARC File");
                RegistryKey comm = in_preview.CreateSubKey("command");
                comm.SetValue("", "\"" + cglobal.mglobal.AppPath() + "MarcEdit.exe\" /p \"%1\"");

                RegistryKey t_export = shell.CreateSubKey("export");
                t_export.SetValue("", "TCP/IP MARC Record Export");
                RegistryKey t_export_comm = t_export.CreateSubKey("command");
                t_export_comm.SetValue("", "\"" + cglobal.mglobal.AppPath() + "MarcEdit.exe\" /x \"%1\"");
                

                RegistryKey open = shell.CreateSubKey("open");
                open.SetValue("", "&Open");

                
                RegistryKey command1 = open.CreateSubKey("command");
                command1.SetValue("", "\"" + cglobal.mglobal.AppPath() + "MarcEdit.exe\" /b \"%1\"");
                command1.Close();
                open.Close();
                
				// Each verb's command key is closed before the verb key, and shell before the root
				// type key.
				t_export_comm.Close();
				t_export.Close();
				comm.Close();
				in_preview.Close();
                shell.Close();
                children.Close();
                info_ext.Close();
			}
		}
	}
}
