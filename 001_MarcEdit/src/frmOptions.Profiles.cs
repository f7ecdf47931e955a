/*
 * Backs the options form's profile, integration and startup settings. It reads and writes per-user
 * registry values for the watcher's logon entry and for environment variables. It fills the ILS,
 * OCLC and watcher profile lists from the integration config, the settings XML and a watchers text
 * file. It also drives the ILS Z39.50 link controls and the OCLC key checks. current_ils_profile,
 * set by LoadILSProfiles, is the prefix that ck_ils_z3950_Click and lnk_ils_delete_LinkClicked
 * both use to reach the same integrations keys, so the profile must be loaded before those
 * handlers run. Every settings call goes through cglobal.cxmlini with a path, section, key,
 * default and a ref output string.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MarcEdit
{
    public partial class frmOptions : Form
    {
        private bool pDidChange = false;
        private bool b_assoc_changed = false;
        /// <summary>
        /// Name of the ILS profile in use. "default" maps to the bare ils_ keys; any other name is
        /// appended right after ils_ with no separator, so profile main reads ils_mainz3950_id.
        /// </summary>
        private string current_ils_profile = "default";
        private string current_oclc_profile = "";
        internal object cross_form_data;
        private Hashtable lang_hash_table = new Hashtable();
        private Hashtable theme_collection = new Hashtable();
        internal string WatchName = "";
        internal string Watchfile = "";

        /// <summary>
        /// Raw shell32 entry point, kept private so callers go through the wrapper below, which
        /// skips the call off Windows.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHChangeNotify")]
        private static extern void ShellChangeNotify(int wEventId, int uFlags, IntPtr dwItem1, IntPtr dwItem2);

        /// <summary>
        /// Tells the Windows shell that file associations changed; there is no shell to tell
        /// elsewhere.
        /// </summary>
        private static void SHChangeNotify(int wEventId, int uFlags, IntPtr dwItem1, IntPtr dwItem2)
        {
            if (cglobal.IsWindows)
                ShellChangeNotify(wEventId, uFlags, dwItem1, dwItem2);
        }

        /// <summary>
        /// Under HKEY_CURRENT_USER, so an entry here starts only with this user's logon session,
        /// not for other accounts.
        /// </summary>
        private const string RUN_KEY = @"Software\Microsoft\Windows\CurrentVersion\Run";
        /// <summary>
        /// Value name shared by CreateStartUp and DeleteStartUp; both must use the same name for
        /// the delete to find the entry.
        /// </summary>
        private const string WATCHER_RUN_VALUE = "MarcEdit Watcher";

        /// <summary>
        /// Starts the watcher with the user's session: a /headless entry under the user's Run key.
        /// </summary>
        private void CreateStartUp()
        {
            try
            {
                // CreateSubKey opens the key, or creates it when it is missing, so a first-time
                // setup needs no existence check.
                RegistryKey run = Registry.CurrentUser.CreateSubKey(RUN_KEY);
                // The executable path is quoted so a path with spaces stays one argument, and
                // /headless follows outside the quotes.
                run.SetValue(WATCHER_RUN_VALUE, "\"" + Application.ExecutablePath + "\" /headless");
                run.Close();
            }
            catch (Exception err)
            {
                // Failures such as a refused registry write are reported through RaiseError
                // instead of reaching the caller.
                cglobal.mglobal.RaiseError(err);
            }
        }

        /// <summary>
        /// Removes the watcher's Run entry. A missing key or value leaves nothing to do, and every
        /// exception is caught, so the caller gets no sign of whether the entry was removed.
        /// </summary>
        private void DeleteStartUp()
        {
            try
            {
                RegistryKey run = Registry.CurrentUser.OpenSubKey(RUN_KEY, true);
                if (run != null)
                {
                    // DeleteValue throws when the value is absent, hence the GetValue check first.
                    if (run.GetValue(WATCHER_RUN_VALUE) != null)
                        run.DeleteValue(WATCHER_RUN_VALUE);
                    run.Close();
                }
            }
            catch { }
        }

        // User environment variables live under HKCU\Environment.
        private string GetEnvironmentalVariable(string sName)
        {
            // Opened read-only. Null comes back both when the Environment key is absent and when
            // the value is missing; ToString turns any stored value type into text.
            RegistryKey env = Registry.CurrentUser.OpenSubKey("Environment");
            if (env == null)
                return null;
            object value = env.GetValue(sName);
            env.Close();
            return value == null ? null : value.ToString();
        }

        private void SetEnvironmentalVariable(string sName, string sValue)
        {
            // Only the registry value is written here; CreateSubKey makes the Environment key if
            // it is missing.
            RegistryKey env = Registry.CurrentUser.CreateSubKey("Environment");
            env.SetValue(sName, sValue);
            env.Close();
        }

        private void DeleteEnvironmentalVariable(string sName)
        {
            // Opened writable for the delete. A missing key or a missing value leaves nothing to
            // remove.
            RegistryKey env = Registry.CurrentUser.OpenSubKey("Environment", true);
            if (env == null)
                return;
            if (env.GetValue(sName) != null)
                env.DeleteValue(sName);
            env.Close();
        }

        /// <summary>
        /// Fills the profile list from integrations/ils_profiles and selects the default profile.
        /// </summary>
        private void LoadILSProfiles()
        {
            // settings is the one ref buffer for both reads, so current_ils_profile must copy it
            // before the second read overwrites it.
            string settings = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_default_profile", "default", ref settings);
            current_ils_profile = settings;
            // Profile names are stored as one semicolon-separated string; when the key is absent
            // the list is just "default".
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_profiles", "default", ref settings);
            lstILSProfiles.Items.Clear();
            // Empty pieces from doubled or trailing semicolons are skipped. For example,
            // "default;main;" gives two items, and with current profile main the selection lands
            // on index 1.
            foreach (string profile in settings.Split(";".ToCharArray()))
            {
                if (profile.Trim().Length == 0)
                    continue;
                lstILSProfiles.Items.Add(profile);
                // Exact, case-sensitive match. When nothing matches, no item is selected, yet the
                // label below still shows the stored name.
                if (profile == current_ils_profile)
                    lstILSProfiles.SelectedIndex = lstILSProfiles.Items.Count - 1;
            }
            lb_selected_profile.Text = current_ils_profile;
        }

        /// <summary>
        /// Saves the OCLC API panel, keys encrypted, to the integration config's oclcapi section.
        /// The default profile uses the plain key names; another profile prefixes them with its name.
        /// </summary>
        private void SaveOCLCProfile(string sProfile)
        {
            // Empty or "default" in any casing means no prefix. Profile east writes eastsearchkey,
            // eastmetadatakey and so on, with no separator.
            string prefix = (string.IsNullOrEmpty(sProfile) || sProfile.ToLower() == "default") ? "" : sProfile;
            // The five credential fields pass through cglobal.mglobal.Encrypt before storage.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "searchkey", cglobal.mglobal.Encrypt(this.txtOCLCSearchKey.Text, ("ENCRYPTION_KEY_PLACEHOLDER")));
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "metadatakey", cglobal.mglobal.Encrypt(this.txtOCLCMetadataKey.Text, ("ENCRYPTION_KEY_PLACEHOLDER")));
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "secretkey", cglobal.mglobal.Encrypt(this.txtOCLCSecretKey.Text, ("ENCRYPTION_KEY_PLACEHOLDER")));
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "principalID", cglobal.mglobal.Encrypt(this.txtOCLCprincipalID.Text, ("ENCRYPTION_KEY_PLACEHOLDER")));
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "principalIDNS", cglobal.mglobal.Encrypt(this.txtOCLCprincipalIDNS.Text, ("ENCRYPTION_KEY_PLACEHOLDER")));
            // The institution code, holding code and schema are stored as typed, without
            // encryption.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "instcode", txt_InstCode.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "holdingscode", txt_HoldingCode.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "schema", this.cmb_schema.Text);
        }

        /// <summary>
        /// Shows the caption a stored start-window entry carries ("Name\tCaption") on its tile label.
        /// </summary>
        private void SetStartLabel(string sName, string sEntry)
        {
            // An entry with no tab carries no caption, so the label keeps its current text; a
            // blank caption is ignored the same way.
            if (sEntry.IndexOf("\t") < 0)
                return;
            // Everything after the first tab is the caption, so "rda\tRDA Helper" gives RDA
            // Helper. Any further tabs stay inside the caption.
            string caption = sEntry.Substring(sEntry.IndexOf("\t") + 1);
            if (caption.Trim().Length == 0)
                return;
            // labels and names are parallel arrays: the position of sName in names picks the label
            // at the same position. Adding a tile means adding to both arrays at the same index.
            Label[] labels = { txtstart_Delimiter, txtstart_OpenRefine, txtstart_Explorer, txtstart_Harvester, txtstart_Z3950, txtstart_Join, txtstart_Split, txtstart_Merge, txtstart_RDA, txtstart_Validator, txtstart_ExportTab, txtstart_CallNum, txtstart_BatchProcess, txtstart_Clustering, txtstart_xmleditor };
            string[] names = { "delimiter", "openrefine", "explorer", "harvester", "z3950", "join", "split", "merge", "rda", "validator", "exporttab", "callnum", "batchprocess", "clustering", "xmleditor" };
            // Names must match exactly, including case; an unknown name changes nothing.
            int i = Array.IndexOf(names, sName);
            if (i > -1)
                labels[i].Text = caption;
        }

        /// <summary>
        /// Reads back the keys that only cmd_options_apply_Click writes, with the tokens it writes.
        /// </summary>
        private void LoadAppliedSettings()
        {
            // value is a single ref buffer reused by every read below. Each read replaces it, so
            // each control must take its value before the next read.
            string value = "";
            string xml = cglobal.mglobal.XMLPath();
            cglobal.cxmlini.GetSettings(xml, "settings", "notification_settings", "0", ref value);
            // The stored index is applied only when IsNumeric accepts it and it is below the item
            // count. For example, "5" with four items leaves the current selection unchanged.
            if (cglobal.mglobal.IsNumeric(value, "") && Convert.ToInt32(value) < cmbNotifications.Items.Count)
                cmbNotifications.SelectedIndex = Convert.ToInt32(value);
            cglobal.cxmlini.GetSettings(xml, "settings", "enable_watcher", "0", ref value);
            ckEnableWatcher.Checked = value == "1";
            // Registry read errors are ignored so the remaining settings still load. The box is
            // checked for any non-empty MARCEDIT_PATH user variable.
            try
            {
                string path = GetEnvironmentalVariable("MARCEDIT_PATH");
                ckSetEnvironmentVariable.Checked = !string.IsNullOrEmpty(path);
            }
            catch { }
            cglobal.cxmlini.GetSettings(xml, "settings", "transliteration_fields", "", ref value);
            txtTransLitFInclude.Text = value;
            cglobal.cxmlini.GetSettings(xml, "settings", "transliteration_subfields_exclude", "", ref value);
            txtTransLitExcludeSubs.Text = value;
            cglobal.cxmlini.GetSettings(xml, "settings", "transliteration_subfields_exclude_by_tag", "", ref value);
            txtTransLitExcludeSubsByTag.Text = value;
            cglobal.cxmlini.GetSettings(xml, "settings", "check4settingsonline", "0", ref value);
            ckForSettingsUpdatesOnline.Checked = value == "1";
            cglobal.cxmlini.GetSettings(xml, "settings", "ignore_fields_4_insert", "", ref value);
            txt_Ignore_4Insert.Text = value;
            cglobal.cxmlini.GetSettings(xml, "settings", "autobackup_settings", "0", ref value);
            ckAutoBackupSettings.Checked = value == "1";
            cglobal.cxmlini.GetSettings(xml, "settings", "enable_legacy_paging", "0", ref value);
            ckLegacyPaging.Checked = value == "1";
            // Run type "1" means a scheduled watcher whose time is stored as 24-hour HH:mm. For
            // example, "14:30" puts today at 14:30 into the picker, and an unparseable time leaves
            // the picker as it was. Any other value, including the default "0", selects continuous
            // monitoring.
            cglobal.cxmlini.GetSettings(xml, "settings", "watcher_run_type", "0", ref value);
            if (value == "1")
            {
                rdScheduleMonitor.Checked = true;
                cglobal.cxmlini.GetSettings(xml, "settings", "watcher_interval", "", ref value);
                DateTime time;
                if (DateTime.TryParseExact(value, "HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out time))
                    timepicker.Value = DateTime.Today.Add(time.TimeOfDay);
            }
            else
                rdContinuousMonitor.Checked = true;
            cglobal.cxmlini.GetSettings(xml, "settings", "engine_fix_smart_quotes", "0", ref value);
            ckEngineReplaceSmartCharacters.Checked = value == "1";
            cglobal.cxmlini.GetSettings(xml, "settings", "engine_fix_lcub_rcub", "0", ref value);
            ckFixBadMnemonics.Checked = value == "1";
            cglobal.cxmlini.GetSettings(xml, "settings", "editor_dohighlight", "0", ref value);
            ckEnableHighlighting.Checked = value == "1";
            cglobal.cxmlini.GetSettings(xml, "settings", "removefontstyles", "0", ref value);
            ckRemoveFontStyles.Checked = value == "1";
            cglobal.cxmlini.GetSettings(xml, "settings", "editor_highlight_color", "", ref value);
            txt_highlight_color.Text = value;
            cglobal.cxmlini.GetSettings(xml, "settings", "legacy_excel", "0", ref value);
            ck_use_office_legacy.Checked = value == "1";
            // atompub_enable and forceNormalization compare against "true", while most flags here
            // compare against "1". The token must match what the writer stores, or the box stays
            // unchecked.
            cglobal.cxmlini.GetSettings(xml, "settings", "atompub_enable", "false", ref value);
            ckAtomPub.Checked = value == "true";
            cglobal.cxmlini.GetSettings(xml, "settings", "forceNormalization", "false", ref value);
            ckEnforceNormalization.Checked = value == "true";
            cglobal.cxmlini.GetSettings(xml, "settings", "evaluate4preview", "0", ref value);
            ckEvaluate4Preview.Checked = value == "1";
            // The "-1" default falls through the == "1" test, so a missing key leaves the box
            // unchecked.
            cglobal.cxmlini.GetSettings(xml, "settings", "transparency", "-1", ref value);
            cktransparency.Checked = value == "1";
            // play_click counts as on for any non-empty value other than "-1", unlike its
            // neighbours, which need exactly "1".
            cglobal.cxmlini.GetSettings(xml, "settings", "play_click", "-1", ref value);
            ckProvideSoundAccess.Checked = value != "-1" && value.Length > 0;
            cglobal.cxmlini.GetSettings(xml, "settings", "show_screentip_descriptions", "-1", ref value);
            ckShowDescriptionInScreenTips.Checked = value == "1";
            // Exactly one of the two theme radios ends up checked: "0" gives normal, and any other
            // value gives custom.
            cglobal.cxmlini.GetSettings(xml, "settings", "visual_theme", "0", ref value);
            rd_theme_normal.Checked = value == "0";
            rd_theme_custom.Checked = value != "0";
            cglobal.cxmlini.GetSettings(xml, "settings", "b880NormalizationSpecialRulesEx", "0", ref value);
            // The 880 special-rules option applies only while the MARC21 box is checked, so it is
            // forced off and disabled otherwise. This depends on ck_marc21 being set before this
            // method runs.
            ck880Special.Checked = ck_marc21.Checked && value == "1";
            ck880Special.Enabled = ck_marc21.Checked;

            // OCLC profiles come from the integration config's oclcapi section as a semicolon
            // list. Blank pieces are dropped, and unlike the ILS list no item gets selected.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "oclc_profiles", "", ref value);
            lstOCLCProfileBox.Items.Clear();
            foreach (string profile in value.Split(";".ToCharArray()))
            {
                if (profile.Trim().Length > 0)
                    lstOCLCProfileBox.Items.Add(profile);
            }
            // Runs last; LoadWatchers clears its own list, so a repeated load does not duplicate
            // entries.
            LoadWatchers();
        }

        /// <summary>
        /// The clustering tile is held to the four-tile limit like the others.
        /// </summary>
        private void ckstart_clustering_CheckedChanged(object sender, EventArgs e)
        {
            // Only checking is tested; unchecking always passes. Setting Checked to false
            // re-enters this handler, which then does nothing because the box is no longer
            // checked.
            if (ckstart_clustering.Checked)
            {
                if (!Validate_Start_Option())
                {
                    cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                    ckstart_clustering.Checked = false;
                }
            }
        }

        /// <summary>
        /// Fills the watcher list from _watchers.txt, the file SaveWatchers writes.
        /// </summary>
        private void LoadWatchers()
        {
            // Cleared first so that reloading does not duplicate items; a missing file leaves the
            // list empty.
            lstWatcherProfile.Items.Clear();
            string path = cglobal.mglobal.ConfigDataPath() + "_watchers.txt";
            if (!File.Exists(path))
                return;
            // Read as UTF-8. Blank lines are dropped, and every other line becomes one list item
            // as written.
            foreach (string line in File.ReadAllLines(path, new System.Text.UTF8Encoding(false)))
            {
                if (line.Trim().Length > 0)
                    lstWatcherProfile.Items.Add(line);
            }
        }

        /// <summary>
        /// Opens the Z39.50 preferences for the current ILS profile. With a stored id it edits that
        /// record. Otherwise it reserves a new id from the batch file's counter and links it to the
        /// profile only if the dialog is accepted.
        /// </summary>
        private void ck_ils_z3950_Click(object sender, EventArgs e)
        {
            // "ils_" for the default profile, or "ils_" plus the profile name, giving keys such as
            // ils_z3950_id or ils_mainz3950_id.
            string refpath = "ils_";

            if (current_ils_profile != "default")
                refpath = refpath + current_ils_profile;


            frm_z3950_preferences frm = new frm_z3950_preferences();
            string value = "";
            // The "-1" default means the profile has no linked record.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", refpath + "z3950_id", "-1", ref value);
            
            try
            {
                // Nothing happens when the click leaves the box unchecked.
                if (ck_ils_z3950.Checked == true)
                {
                    // A non-numeric stored id makes Convert.ToInt32 throw. The catch at the end
                    // absorbs it, so no dialog opens.
                    if (Convert.ToInt32(value) > -1)
                    {
                        frm._id = value;
                        frm.LoadRecord(value);
                        frm.ShowDialog();
                    }
                    else
                    {
                        //get new id number
                        cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "id", "-100", ref value);
                        // The "-100" default marks a missing counter, and any negative counter
                        // stops the creation here.
                        if (Convert.ToInt32(value) < 0)
                        {
                            MessageBox.Show("Unable to create a new database.");
                            return;
                        }

                        // The counter advances before the dialog opens, so a cancelled dialog
                        // still uses up the id. For example, counter 7 gives this record id 7 and
                        // stores 8.
                        cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "id", (Convert.ToInt32(value) + 1).ToString());
                        frm._id = value;

                        // Cancel resets the profile's link to -1. OK stores frm._id as the dialog
                        // left it and reveals the edit and delete links.
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", refpath + "z3950_id", "-1");
                        }
                        else
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", refpath + "z3950_id", frm._id);
                            lnk_ils_z3950_edit.Visible = true;
                            lnk_ils_delete.Visible = true;
                            // Lets the newly shown links paint before the handler returns.
                            Application.DoEvents();
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Unlinks the current profile's Z39.50 record: it removes the matching service element
        /// from the batch XML file, then resets the profile's z3950 and z3950_id keys and hides the
        /// links.
        /// </summary>
        private void lnk_ils_delete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Same prefix rule as ck_ils_z3950_Click, so both handlers address the same key.
                // The "" default leaves id empty when nothing is stored.
                string id = "", refpath = "ils_" + (current_ils_profile != "default" ? current_ils_profile : "");
                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", refpath + "z3950_id", "",ref id);
                
                System.Xml.XmlDocument i_doc = new System.Xml.XmlDocument();
                i_doc.Load(cglobal.mglobal.MEBatchPath());
                
                // The service is found by its id attribute directly under the mebatch_db root.
                System.Xml.XmlNode remnode = i_doc.SelectSingleNode("/mebatch_db/service[@id='" + id + "']");
                // RemoveChild is called on the root element, so only a service that is a direct
                // child of mebatch_db can be removed.
                i_doc.DocumentElement.SelectSingleNode("/mebatch_db").RemoveChild(remnode);
                i_doc.Save(cglobal.mglobal.MEBatchPath());

                // The config keys are reset only after the file is saved. A failure at any earlier
                // step is caught, and none of the later steps run.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", refpath + "z3950", "");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", refpath + "z3950_id", "-1");
                ck_ils_z3950.Checked = false;
                lnk_ils_delete.Visible = false;
                lnk_ils_z3950_edit.Visible = false;
            }
            catch { }
        }

        private void txt_ils_hostname_Leave(object sender, EventArgs e)
        {
            if (txt_ils_hostname.Text.IndexOf("http://") < 0 && txt_ils_hostname.Text.IndexOf("https://") < 0 && lst_ils.SelectedItem.ToString().ToLower() == "koha")
            {
                cglobal.mglobal.RaiseMessage("The hostname appears to be invalid.  The Koha integration utilizes Koha's HTTP API.  Hostnames must be in the following format: \nhttp://my.ils.com or https://my.ils.com");
                return;

            }
        }

        /// <summary>
        /// Tests each filled-in key set with one live request, colours its fields green or pink,
        /// and records the outcome under oclcapi IsValidate as "1" or "0".
        /// </summary>
        private void cmdValidateKeys_Click(object sender, EventArgs e)
        {
            bool IsValidated = false;

            // The search key counts as valid when the reply contains a searchRetrieveResponse
            // element name for a fixed keyword query.
            if (this.txtOCLCSearchKey.Text.Length > 0)
            {
                oclc_api.oclc_api_search srch = new oclc_api.oclc_api_search(this.txtOCLCSearchKey.Text);
                srch.SetProxy = cglobal.PublicProxy;
                
                string data = srch.SearchWorldCat("building digital libraries", oclc_api.oclc_api_search.Query_Type.Keyword);
                if (data.IndexOf("searchRetrieveResponse") > -1)
                {
                    this.txtOCLCSearchKey.BackColor = Color.LawnGreen;
                    MessageBox.Show("Congratulations!  Your OCLC Search API Key was validated.");
                    IsValidated = true;
                }
                else
                {
                    this.txtOCLCSearchKey.BackColor = Color.MistyRose;
                    MessageBox.Show("An error occurred during the request.  Please double check that the Search key is valid and run the validation again.");
                    IsValidated = false;
                    // A failed search key returns at once. The metadata keys are not tested, and
                    // IsValidate keeps its previous stored value.
                    return;
                }
            }

            // Fetches one fixed record number and treats any reply without an "<html" marker as
            // valid. Its result overwrites IsValidated, so when both key sets are present the
            // stored flag reflects this test.
            if (txtOCLCMetadataKey.Text.Length > 0)
            {
                string reginstitution = txt_InstCode.Text;
                string regholdingcode = txt_HoldingCode.Text;
                string test_oclcnumber = "823520553";
                string OCLCSymbol = "LibraryOfCongress";
    
                string return_code = "";
                oclc_api.oclc_api_metadata d = new oclc_api.oclc_api_metadata(txtOCLCMetadataKey.Text,txtOCLCSecretKey.Text, txtOCLCprincipalID.Text, txtOCLCprincipalIDNS.Text);
                d.WorldCat_Service_URI = "https://worldcat.org/bib/data";
                d.WorldCatGetRecord(OCLCSymbol, reginstitution, regholdingcode, test_oclcnumber, out return_code);

                if (return_code.ToLower().IndexOf("<html") == -1)
                {
                    this.txtOCLCMetadataKey.BackColor = Color.LawnGreen;
                    this.txtOCLCSecretKey.BackColor = Color.LawnGreen;
                    this.txtOCLCprincipalID.BackColor = Color.LawnGreen;
                    this.txtOCLCprincipalIDNS.BackColor = Color.LawnGreen;
                    MessageBox.Show("Congratulations!  Your OCLC Metadata API Key was validated.");
                    IsValidated = true;
                }
                else
                {
                    this.txtOCLCMetadataKey.BackColor = Color.MistyRose;
                    this.txtOCLCSecretKey.BackColor = Color.MistyRose;
                    this.txtOCLCprincipalID.BackColor = Color.MistyRose;
                    this.txtOCLCprincipalIDNS.BackColor = Color.MistyRose;
        
                    // On failure the stored response code is shown with HTML stripped by
                    // StripHTML.
                    MessageBox.Show("Could not validate your Metadata API keys.  The system returned the following response:\n\n" + StripHTML(d.LastResponseCode));
                    IsValidated = false;
                }
		
            }
            
            // When neither key is entered, IsValidated stays false and "0" is stored.
            if (IsValidated == true)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "IsValidate", "1");
            }
            else
            {
                 cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "IsValidate", "0");
            }
        }

        /// <summary>
        /// '\0' turns masking off, so all five credential fields show plain text; '*' masks them
        /// again.
        /// </summary>
        private void ckshow_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckshow.Checked == true)
            {
                this.txtOCLCSearchKey.PasswordChar = '\0';
                this.txtOCLCMetadataKey.PasswordChar = '\0';
                this.txtOCLCprincipalID.PasswordChar = '\0';
                this.txtOCLCprincipalIDNS.PasswordChar = '\0';
                this.txtOCLCSecretKey.PasswordChar = '\0';
            }
            else
            {
                this.txtOCLCSearchKey.PasswordChar = '*';
                this.txtOCLCMetadataKey.PasswordChar = '*';
                this.txtOCLCprincipalID.PasswordChar = '*';
                this.txtOCLCprincipalIDNS.PasswordChar = '*';
                this.txtOCLCSecretKey.PasswordChar = '*';
            }
        }

        /// <summary>
        /// Checks the institution code and then the four metadata credentials, in that order, and
        /// reports only the first missing one. It then asks the holding-libraries service for the
        /// institution's holding codes.
        /// </summary>
        private void lnkGetCodes_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //Use the administrative codes to get a list of the valid holding codes
            if (this.txt_InstCode.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("The Institution Code must be present for MarcEdit to retrieve your available holding codes");
                return;
            }

            if (this.txtOCLCMetadataKey.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Metadata API Key must be defined.");
                return;
            }

            if (this.txtOCLCSecretKey.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("The secret key value must be defined.");
                return;
            }
            if (this.txtOCLCprincipalID.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("PrincipleID must be defined.");
                return;
            }
            if (this.txtOCLCprincipalIDNS.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("PrincipleDNS must be defined.");
                return;
            }



            oclc_api.oclc_api_metadata tmp = new oclc_api.oclc_api_metadata();
            tmp.WorldCat_Service_URI = "https://worldcat.org/bib/holdinglibraries";
            tmp.PrincipleID = this.txtOCLCprincipalID.Text;
            tmp.PrincipleIDNS = this.txtOCLCprincipalIDNS.Text;
            tmp.Wskey = this.txtOCLCMetadataKey.Text;
            tmp.Secret_Key = this.txtOCLCSecretKey.Text;
            // A null result means failure, and the message comes from tmp.LastError.
            string[] d = tmp.WorldCatRetrieveHoldingCodes(this.txt_InstCode.Text);
            if (d != null)
            {
                // Codes are appended to the combo's existing items without clearing them, so each
                // successful click adds the returned list again.
                foreach (string s in d)
                {
                    this.txt_HoldingCode.Items.Add(s);
                }

                // The first item fills the box only when it is empty, so a code the user already
                // typed is kept.
                if (this.txt_HoldingCode.Text.Trim().Length == 0)
                {
                    this.txt_HoldingCode.Text = this.txt_HoldingCode.Items[0].ToString();
                }

            }
            else
            {
                cglobal.mglobal.RaiseMessage("An error has occurred: \n" + tmp.LastError);
            }
        }
    }
}
