/*
 * Reads every control on the options dialog and writes its value to the settings file through
 * cglobal.cxmlini.SaveSettings, one section and key per option, when Apply or OK is pressed. A few
 * options also update cglobal fields at once (MARC21 format, Unicode normalization, language
 * pack), so the running program follows them without reloading the file. When the user is an
 * administrator on Windows and the association boxes have changed, Apply also adds or removes the
 * .mrc, .mrk and .mrk8 file associations in HKEY_CLASSES_ROOT, using the three Create helpers to
 * build each ProgID key. The other handlers fill controls that Apply reads later (font list, temp
 * folder, template, XSLT path), and lst_font_props must hold exactly two items, family then size,
 * by the time Apply runs.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Drawing;
using Microsoft.Win32;

namespace MarcEdit
{
    public partial class frmOptions : System.Windows.Forms.Form
    {
        /// <summary>
        /// Saves the start-window slots first, then every other option. Checkboxes map to a pair of
        /// strings, but the pair differs by key ("1"/"0", "yes"/"no", "true"/"false", "-1" for
        /// autosave), so a change to one key should keep that key's own pair. Settings that are
        /// written only when their field is non-empty keep their old stored value when the field is
        /// cleared.
        /// </summary>
        private void cmd_options_apply_Click(object sender, System.EventArgs e)
        {
            //Start Memory
            SaveStartWindowValues();

            //Windows Settings
            if (ck_touch_friendly.Checked)
            {
                // touch_friendly is written on every Apply, as "1" when checked and "0" otherwise.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "touch_friendly", "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "touch_friendly", "0");
            }

            if (ckAutosave.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autosave", "1");
            }
            else
            {
                // Off is stored as "-1" for autosave, not "0" as most other keys use.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autosave", "-1");
            }

            // One checkbox picks the stored office_version: "64" when checked, "32" in every other
            // case.
            if (ck64_bit.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "office_version", "64");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "office_version", "32");
            }


            // The registry block runs only when all three hold: the user is an administrator, the
            // platform is Windows, and b_assoc_changed is true. With b_assoc_changed false, Apply
            // leaves HKEY_CLASSES_ROOT alone even if the boxes differ from the registry.
            if (cglobal.mglobal.IsUserAdministrator() && cglobal.IsWindows && this.b_assoc_changed == true)
            {
                //save file type associations - must be run with administrator rights
                //Added as Shell extensions...
                try
                {
                    Microsoft.Win32.RegistryKey regkey = default(Microsoft.Win32.RegistryKey);

                    // Each extension key's default value names a ProgID key, and that ProgID key
                    // holds the description, icon and shell verbs built by the Create helpers.
                    regkey = Microsoft.Win32.Registry.ClassesRoot;
                    Microsoft.Win32.RegistryKey exists = regkey.OpenSubKey(".mrc");
                    // Three cases per extension: checked and absent creates the extension key and,
                    // if needed, its ProgID; checked and present leaves the existing key
                    // untouched, whatever ProgID it names; unchecked and present deletes both the
                    // extension key and its ProgID tree.
                    if (ck_mrc.Checked == true)
                    {
                        if (exists == null)
                        {
                            // CreateSubKey returns a writable key, which SetValue needs; a key
                            // from OpenSubKey with one argument is read-only.
                            exists = regkey.CreateSubKey(".mrc");
                            // Setting the default value to "mrcfile" is what links .mrc files to
                            // the ProgID key built by CreateMrcfile.
                            exists.SetValue("", "mrcfile");

                            //Now check to see if the MRC File shell entry exists.  If it doesn't
                            //Create it...
                            if (regkey.OpenSubKey("mrcfile") == null)
                            {
                                // CreateMrcfile repeats this existence check, so a ProgID key that
                                // already exists is reused as it stands and its verbs are not
                                // rewritten.
                                CreateMrcfile();
                            }
                        }
                    }
                    else if (exists != null)
                    {
                        //remove the file new associations...
                        regkey.DeleteSubKeyTree(".mrc");
                        // DeleteSubKeyTree throws when the named key is absent, so if ".mrc"
                        // exists but "mrcfile" does not, control jumps to the catch and the .mrk
                        // and .mrk8 steps are not reached.
                        regkey.DeleteSubKeyTree("mrcfile");
                    }


                    exists = regkey.OpenSubKey(".mrk");


                    // Same three-way logic as .mrc, with the ProgID "mrkfile" built by
                    // CreateMrkFile.
                    if (this.ck_mrk_editor.Checked == true)
                    {
                        if (exists == null)
                        {
                            exists = regkey.CreateSubKey(".mrk");
                            exists.SetValue("", "mrkfile");

                            //Now check to see if the MRK File shell entry exists.  If it doesn't
                            //Create it...
                            if (regkey.OpenSubKey("mrkfile") == null)
                            {
                                CreateMrkFile();
                            }
                        }
                    }
                    else if (exists != null)
                    {
                        //remove the file new associations...
                        regkey.DeleteSubKeyTree(".mrk");
                        regkey.DeleteSubKeyTree("mrkfile");
                    }

                    // .mrk8 follows the same pattern with the ProgID "mrk8file" built by
                    // CreateMrk8File.
                    exists = regkey.OpenSubKey(".mrk8");
                    if (this.ck_mrk8_editor.Checked == true)
                    {
                        if (exists == null)
                        {
                            exists = regkey.CreateSubKey(".mrk8");
                            exists.SetValue("", "mrk8file");
                            if (regkey.OpenSubKey("mrk8file") == null)
                            {
                                CreateMrk8File();
                            }
                        }
                    }
                    else if (exists != null)
                    {
                        //remove the file new associations...
                        regkey.DeleteSubKeyTree(".mrk8");
                        regkey.DeleteSubKeyTree("mrk8file");
                    }

                    if (exists != null)
                    {
                        exists.Close();
                    }

                    // The shell is notified once, after all three extensions have been handled, so
                    // Explorer can refresh icons and verbs for the changed associations.
                    SHChangeNotify(0x8000000, 0x1000, IntPtr.Zero, IntPtr.Zero);
                }
                catch (Exception ex)
                {
                    // The error is reported through RaiseError and execution continues below, so a
                    // registry failure does not stop the rest of the settings from being saved.
                    cglobal.mglobal.RaiseError(ex);
                }
            }

            //new timeout
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "network_folder_timeout", this.txtNetworkTimeout.Text);

            //logging path
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor", "false");
            // The logging path is written only when logging is on, so turning logging off keeps
            // the last stored path for later.
            if (ckLogging.Checked == false)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor", "false");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor", "true");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor_path", this.txt_logging.Text);
            }

            //Changing the default drive for MarcTools
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marctools_drive", this.txtMARCToolsDrive.Text);

            // Convert.ToInt32 on the bool gives 1 for checked and 0 for unchecked, stored as "1"
            // or "0".
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "sorting", "f880sort", Convert.ToInt32(this.ckSort880.Checked).ToString());
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "sorting", "f880sortinfile", Convert.ToInt32(this.ck880Infile.Checked).ToString());

            // The task folder is created if it is missing; any failure here is swallowed, and the
            // path is still saved by the next statement.
            if (Directory.Exists(this.txt_network_file_path.Text) == false)
            {
                try
                {
                    Directory.CreateDirectory(this.txt_network_file_path.Text);
                }
                catch { }
            }

            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "network", "task_folder", this.txt_network_file_path.Text);
            try
            {
                // The tasks file name is joined to the folder text with no separator added, so
                // "D:\tasks\" gives "D:\tasks\_tasks.txt" while "D:\tasks" gives
                // "D:\tasks_tasks.txt". Any error creating the file is ignored.
                if (File.Exists(this.txt_network_file_path.Text + "_tasks.txt") == false)
                {
                    // File.Create returns an open stream, which is closed at once so the file
                    // is not left locked.
                    File.Create(this.txt_network_file_path.Text + "_tasks.txt").Close();
                }
            }
            catch { }

            //Editor Enhanced Loading
            if (ck_enhanced_editor_loading.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marceditor_enhanced_loading", "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marceditor_enhanced_loading", "0");
            }

            // OCLC base...
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "oclcapi", "searchkey", cglobal.mglobal.Encrypt(this.txtOCLCSearchKey.Text, ("ENCRYPTION_KEY_PLACEHOLDER")));
            // This line, the one above and the three below pass the OCLC values through
            // mglobal.Encrypt before storing them; instcode, holdingscode and schema are stored as
            // typed.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "oclcapi", "metadatakey", cglobal.mglobal.Encrypt(this.txtOCLCMetadataKey.Text, ("ENCRYPTION_KEY_PLACEHOLDER")));
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "oclcapi", "secretkey", cglobal.mglobal.Encrypt(this.txtOCLCSecretKey.Text, ("ENCRYPTION_KEY_PLACEHOLDER")));
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "oclcapi", "principalID", cglobal.mglobal.Encrypt(this.txtOCLCprincipalID.Text, ("ENCRYPTION_KEY_PLACEHOLDER")));
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "oclcapi", "principalIDNS", cglobal.mglobal.Encrypt(this.txtOCLCprincipalIDNS.Text, ("ENCRYPTION_KEY_PLACEHOLDER")));
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "oclcapi", "instcode", txt_InstCode.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "oclcapi", "holdingscode", txt_HoldingCode.Text);
            // The schema is taken from the combo box's text, so a typed value is saved as well as
            // a listed one.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "oclcapi", "schema", this.cmb_schema.Text);

            // rda_templates is "1" only when the box is checked.
            if (ckRDATemplates.Checked == false)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "rda_templates", "0");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "rda_templates", "1");
            }

            // allow_z3950 is "0" only when the checkbox is visible and cleared; while it is hidden
            // the key is always written as "1", whatever its checked state.
            if ((ck_allow_z3950.Visible == true && ck_allow_z3950.Checked == false))
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "allow_z3950", "0");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "allow_z3950", "1");
            }

            if ((ck_marc21.Checked))
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marc21_format", "1");
                // IsMARC21Format is set in memory as well, so code that runs later in this session
                // sees the new format without reading the file again.
                cglobal.IsMARC21Format = true;
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marc21_format", "0");
                cglobal.IsMARC21Format = false;
            } ;

            // The profile being edited is saved through SaveILSProfile before the list is written,
            // and the same name becomes ils_default_profile below.
            SaveILSProfile(current_ils_profile);
            string profiles = "";
            for (int i = 0; i < lstILSProfiles.Items.Count; i++)
            {
                profiles = profiles + lstILSProfiles.Items[i].ToString() + ";";

            }
            // For list items "Main" and "Branch" the loop builds "Main;Branch;" and TrimEnd gives
            // "Main;Branch"; an empty list saves an empty string. TrimEnd strips every trailing
            // ';', including any at the end of the last name.
            profiles = profiles.TrimEnd(";".ToCharArray());
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "ils_profiles", profiles);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "ils_default_profile", current_ils_profile);

            // The MARC8 and UTF8 save options are separate keys, each written "1" or "0" from its
            // own checkbox.
            if (ckCompileMarc8.Checked == true)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssavemarc8", "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssavemarc8", "0");
            }
            if (cksaveutf8.Checked == true)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssaveutf8", "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssaveutf8", "0");
            }
            if (ckDetectProxy.Checked == true)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "detectproxy", "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "detectproxy", "0");
            }
            //MARCXML
            if (ck_marcxml_sax.Checked == true)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marcxml_sax", "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marcxml_sax", "0");
            }
            //intellisense

            if (ck_intellisense.Checked == true)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "intellisense", "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "intellisense", "0");
            }
            // The normalization is stored as "kd" or "c" and set on cglobal.UTFNormalization at
            // once; anything other than ckKD checked means FormC.
            if (this.ckKD.Checked == true)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "utfnotation", "kd");
                cglobal.UTFNormalization = NormalizationForm.FormKD;
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "utfnotation", "c");
                cglobal.UTFNormalization = NormalizationForm.FormC;
            }

            string encoding = cmd_encoding.Text;
            // Empty text and the names marc8 and utf8, in any letter case, take the else branch
            // and are stored lower-cased, so "UTF8" is saved as "utf8". Other numeric text is
            // stored exactly as typed.
            if (encoding != "" && encoding.ToLower() != "marc8" && encoding.ToLower() != "utf8")
            {
                if (cglobal.mglobal.IsNumeric(encoding, ""))
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "defaultencoding", encoding);
                }
                else
                {
                    // A name not numeric is expected in the form "<name> (<description>)";
                    // everything before the space ahead of the first "(" is kept. For example
                    // "1252 (Western European)" would have been numeric-checked first, but
                    // "windows-1252 (Western)" becomes "windows-1252". Text with no "(" is
                    // saved as it is, trimmed.
                    encoding = (encoding.IndexOf("(") > 0 ? encoding.Substring(0, encoding.IndexOf("(") - 1) : encoding).Trim();
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "defaultencoding", encoding);
                }


            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "defaultencoding", encoding.ToLower());
            }

            // font_size is written only when IsNumeric accepts the text with "." as its second
            // argument; otherwise the stored size is left as it was.
            if (cglobal.mglobal.IsNumeric(cmb_global_font_size.Text, "."))
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "font_size", cmb_global_font_size.Text);

            }

            // autoupdate is "1" or "0" from ckUpdates; its CheckedChanged handler does nothing, so
            // only Apply records the choice.
            if (ckUpdates.Checked == true)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate", "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate", "0");
            }

            //Specify if auto updating is checked - Added in 5.2
            if (ck_Update_Validator.Checked == true)
            {
                // Validator rule updates use "true"/"false" under the MARCValidator section, not
                // "1"/"0".
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "MARCValidator", "Update_Rules", "true");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "MARCValidator", "Update_Rules", "false");
            }

            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "update_username", this.txt_install_username.Text);
            // Only the password is passed through Encrypt; the username and domain on the lines
            // around it are stored as plain text.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "update_password", cglobal.mglobal.Encrypt(this.txt_password_install.Text, ("ENCRYPTION_KEY_PLACEHOLDER")));
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "update_domain", this.txt_install_domain.Text);


            //This check will prevent a save with empty data. If this check fails,
            //the data is saved as a default 100. 
            if (this.txt_pages.Text.Trim().Length > 0)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", this.txt_pages.Text);
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100");
            }

            // Set default editor encoding options
            if (this.cmb_encoding.Text.Trim().Length > 0)
            {
                // A blank editor encoding falls back to "UTF8" in upper case, unlike
                // defaultencoding above, which is stored lower-cased.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "editor_encoding", this.cmb_encoding.Text);
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "editor_encoding", "UTF8");
            }

            // mono_path is skipped when the box is blank, so clearing it keeps the previously
            // stored path rather than erasing it.
            if (this.txt_mono.Text.Trim().Length > 0)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "mono_path", this.txt_mono.Text);
            }

            // Every state other than rd_MSXML checked, including neither radio button set, stores
            // "saxon".
            if (this.rd_MSXML.Checked == true)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "xslt_engine", "msxml");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "xslt_engine", "saxon");
            }

            // TempPath is saved as typed; only a folder picked through cmdTmpPath_Click is
            // guaranteed a trailing separator.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "TempPath", this.txt_Temp.Text);

            if (ck_nwindow.Checked == true)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "new_window", "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "new_window", "0");
            }

            // use_append and use_rss below store "yes"/"no" rather than "1"/"0".
            if (ck_append.Checked == true)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "use_append", "yes");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "use_append", "no");
            }

            if (ck_rss.Checked == true)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "rss", "use_rss", "yes");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "rss", "use_rss", "no");
            }

            //Editor Tags

            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "control_tag", txt_ControlNumber.Text);
            // The tag fields are saved as raw text with no check on their length or content.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "isbn_tag", txt_field_isbn.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "call_tag", txt_Call.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "title_tag", txt_title.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "author_tag", txt_Author.Text);


            //TCP options
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "winsock", "host", this.txt_export_host.Text);
            // Port and timeout are stored as raw text; nothing here checks that they are numbers.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "winsock", "port", this.txt_export_port.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "winsock", "timeout", this.txt_export_timeout.Text);

            if (ck_export_output.Checked == true)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "winsock", "receipt", "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "winsock", "receipt", "0");
            }

            //Diacritic Output preference (for Limited Non-MARC8 support)
            if (ck_Diacritics.Checked == true)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "diacritics", "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "diacritics", "0");
            }

            if (ckUsePreview.Checked == true)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "usePreview", "yes");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "usePreview", "no");
            }

            // The preview size is saved even when ckUsePreview is off and the box is disabled.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "usePreviewSize", txtPSize.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "template", txt_editor_template.Text);

            // With no font selected in lst_lang_font, font_name falls back to "Arial".
            if (this.lst_lang_font.SelectedIndex > -1)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "font_name", lst_lang_font.SelectedItem.ToString());
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "font_name", "Arial");
            }

            // Items[0] and Items[1] are read as family and size; cmd_editor_set_font_Click and
            // cmd_editor_font_default_Click both leave exactly two items, and fewer items would
            // make these indexers throw.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "font", "name", lst_font_props.Items[0].ToString());
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "font", "size", lst_font_props.Items[1].ToString());

            // lang_hash_table maps the displayed language name to its pack path; the path is
            // saved, copied into Lang_Path and gLanguage, and loaded with LoadLanguage6 at once.
            // With no selection the language stays as it was.
            if (this.lst_language.SelectedIndex > -1)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "language_pack6", lang_hash_table[lst_language.SelectedItem.ToString()].ToString());
                cglobal.Lang_Path = lang_hash_table[lst_language.SelectedItem.ToString()].ToString();
                cglobal.gLanguage = cglobal.Lang_Path;
                cglobal.LoadLanguage6(cglobal.gLanguage);
            }
            // The MARCXML stylesheet path comes from txt_engine_xslt, which pictureBox2_Click
            // fills.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", txt_engine_xslt.Text);
            //Namespace on or off

            if (this.ck_engine_namespace.Checked == true)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "namespace", "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "namespace", "0");
            }
        }


        /// <summary>
        /// Builds the mrk8file ProgID under HKEY_CLASSES_ROOT: a description, a DefaultIcon and a
        /// single open verb whose command runs MarcEdit.exe with /u and the clicked file. It does
        /// nothing if the key already exists, so existing verbs are never overwritten.
        /// </summary>
        private void CreateMrk8File()
        {
            //This checks to see if the MRK8 file shell entry doesn't exist.  If it doesn't then the content will
            //be added to the registry...
            Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.ClassesRoot;

            if (regkey.OpenSubKey("mrk8file") == null)
            {
                //Create a new shell entry key
                Microsoft.Win32.RegistryKey key1 = default(Microsoft.Win32.RegistryKey);
                Microsoft.Win32.RegistryKey icon = default(Microsoft.Win32.RegistryKey);
                Microsoft.Win32.RegistryKey shell = default(Microsoft.Win32.RegistryKey);
                Microsoft.Win32.RegistryKey open = default(Microsoft.Win32.RegistryKey);
                Microsoft.Win32.RegistryKey command = default(Microsoft.Win32.RegistryKey);

                // Keys are created parent first: mrk8file, then DefaultIcon and shell beneath it,
                // then open under shell and command under open.
                key1 = regkey.CreateSubKey("mrk8file");
                key1.SetValue("", "Mnemonic UTF8 MarcEditor File");

                icon = key1.CreateSubKey("DefaultIcon");
                // The icon path is AppPath() + "icons" + separator + file name, so AppPath() is
                // expected to end with a separator, as the executable path below also assumes.
                icon.SetValue("", cglobal.mglobal.AppPath() + ("icons") + Path.DirectorySeparatorChar + "M_Make.ico");


                // Main shell key
                shell = key1.CreateSubKey("shell");
                open = shell.CreateSubKey("open");
                open.SetValue("", "&Open in the MarcEditor");
                command = open.CreateSubKey("command");
                // %1 is quoted, so a path containing spaces reaches the program as one
                // argument.
                command.SetValue("", "\"" + (cglobal.mglobal.AppPath() + "MarcEdit.exe") + "\" /u \"%1\"");
                // Keys are closed from the deepest outward, after all values have been set.
                command.Close();
                open.Close();
                shell.Close();
                icon.Close();
                key1.Close();
            }
        }

        /// <summary>
        /// Same layout as CreateMrk8File for the mrkfile ProgID, with its own description and the
        /// /e switch on the open command; both share M_Make.ico.
        /// </summary>
        private void CreateMrkFile()
        {
            //This checks to see if the MRK file shell entry doesn't exist.  If it doesn't then the content will
            //be added to the registry...
            Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.ClassesRoot;

            if (regkey.OpenSubKey("mrkfile") == null)
            {
                //Create a new shell entry key
                Microsoft.Win32.RegistryKey key1 = default(Microsoft.Win32.RegistryKey);
                Microsoft.Win32.RegistryKey icon = default(Microsoft.Win32.RegistryKey);
                Microsoft.Win32.RegistryKey shell = default(Microsoft.Win32.RegistryKey);
                Microsoft.Win32.RegistryKey open = default(Microsoft.Win32.RegistryKey);
                Microsoft.Win32.RegistryKey command = default(Microsoft.Win32.RegistryKey);

                key1 = regkey.CreateSubKey("mrkfile");
                key1.SetValue("", "Mnemonic MarcEditor File");

                icon = key1.CreateSubKey("DefaultIcon");
                icon.SetValue("", cglobal.mglobal.AppPath() + ("icons") + Path.DirectorySeparatorChar + "M_Make.ico");


                // Main shell key
                shell = key1.CreateSubKey("shell");
                open = shell.CreateSubKey("open");
                open.SetValue("", "&Open in the MarcEditor");
                command = open.CreateSubKey("command");
                // %1 is quoted here too, so a path containing spaces reaches the program as one
                // argument.
                command.SetValue("", "\"" + (cglobal.mglobal.AppPath() + "MarcEdit.exe") + "\" /e \"%1\"");
                command.Close();
                open.Close();
                shell.Close();
                icon.Close();
                key1.Close();
            }
        }

        /// <summary>
        /// Builds the mrcfile ProgID with the M_Break.ico icon and three verbs instead of one: edit
        /// runs MarcEdit.exe with /p, export with /x and open with /b, each passing the clicked
        /// file quoted. Like the other helpers, it does nothing when the key already exists.
        /// </summary>
        private void CreateMrcfile()
        {
            //This checks to see if the MRC file shell entry doesn't exist.  If it doesn't then the content will
            //be added to the registry...
            Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.ClassesRoot;

            if (regkey.OpenSubKey("mrcfile") == null)
            {
                //Create a new shell entry key
                Microsoft.Win32.RegistryKey key1 = default(Microsoft.Win32.RegistryKey);
                Microsoft.Win32.RegistryKey icon = default(Microsoft.Win32.RegistryKey);
                Microsoft.Win32.RegistryKey shell = default(Microsoft.Win32.RegistryKey);
                Microsoft.Win32.RegistryKey edit = default(Microsoft.Win32.RegistryKey);
                Microsoft.Win32.RegistryKey editcommand = default(Microsoft.Win32.RegistryKey);
                Microsoft.Win32.RegistryKey export = default(Microsoft.Win32.RegistryKey);
                Microsoft.Win32.RegistryKey exportcommand = default(Microsoft.Win32.RegistryKey);
                Microsoft.Win32.RegistryKey open = default(Microsoft.Win32.RegistryKey);
                Microsoft.Win32.RegistryKey command = default(Microsoft.Win32.RegistryKey);

                key1 = regkey.CreateSubKey("mrcfile");
                key1.SetValue("", "MARC File");

                icon = key1.CreateSubKey("DefaultIcon");
                icon.SetValue("", cglobal.mglobal.AppPath() + ("icons") + Path.DirectorySeparatorChar + "M_Break.ico");


                // Main shell key
                shell = key1.CreateSubKey("shell");
                // Each verb is a subkey of shell whose default value is its menu text, with a
                // command subkey holding the line to run.
                edit = shell.CreateSubKey("edit");
                edit.SetValue("", "Preview MARC File");
                editcommand = edit.CreateSubKey("command");
                editcommand.SetValue("", "\"" + (cglobal.mglobal.AppPath() + "MarcEdit.exe") + "\" /p \"%1\"");
                export = shell.CreateSubKey("export");
                export.SetValue("", "TCP/IP MARC Record Export");
                exportcommand = export.CreateSubKey("command");
                exportcommand.SetValue("", "\"" + (cglobal.mglobal.AppPath() + "MarcEdit.exe") + "\" /x \"%1\"");
                open = shell.CreateSubKey("open");
                open.SetValue("", "&Open");
                command = open.CreateSubKey("command");
                command.SetValue("", "\"" + (cglobal.mglobal.AppPath() + "MarcEdit.exe") + "\" /b \"%1\"");
                // All nine keys are closed innermost first once every value is written.
                command.Close();
                open.Close();
                exportcommand.Close();
                export.Close();
                editcommand.Close();
                edit.Close();
                shell.Close();
                icon.Close();
                key1.Close();
            }
        }

        /// <summary>
        /// Collects each checked start-window tool, in the fixed order of the checks below, as the
        /// tool name, a tab character and its text box, then writes the entries to startwindow
        /// UserDefined1 to UserDefined4. A slot with no entry is written as empty, so unchecking a
        /// tool clears the slot it used to fill.
        /// </summary>
        private void SaveStartWindowValues()
        {
            // Only four start-window slots exist, yet thirteen checkboxes can fill them. The array
            // holds all thirteen, and only the first four checked are saved below.
            string[] sender = new string[13];
            // i is the next free index; it moves only on checked boxes, so entries stay packed at
            // the front and the unused tail holds nulls.
            int i = 0;
            

            if (this.ckstart_delimited.Checked)
            {
                // For example, "Delimiter" with text "abc" becomes "Delimiter", a tab, then "abc".
                sender[i] = "Delimiter" + "\t" + this.txtstart_Delimiter.Text;
                i++;
            }

            if (this.ckstart_OpenRefine.Checked)
            {
                sender[i] = "OpenRefine" + "\t" + this.txtstart_OpenRefine.Text;
                i++;
            }

            if (this.ckstart_Explorer.Checked)
            {
                sender[i] = "Explorer" + "\t" + txtstart_Explorer.Text;
                i++;
            }

            if (this.ckstart_Harvester.Checked)
            {
                sender[i] = "Harvester" + "\t" + txtstart_Harvester.Text;
                i++;
            }

            if (this.ckstart_Z3950.Checked)
            {
                sender[i] = "Z3950" + "\t" + txtstart_Z3950.Text;
                i++;
            }

            if (this.ckstart_Join.Checked)
            {
                sender[i] = "Join" + "\t" + txtstart_Join.Text;
                i++;
            }

            if (this.ckstart_Split.Checked)
            {
                sender[i] = "Split" + "\t" + txtstart_Split.Text;
                i++;
            }

            if (this.ckstart_Merge.Checked)
            {
                sender[i] = "Merge" + "\t" + txtstart_Merge.Text;
                i++;
            }

            if (this.ckstart_RDA.Checked)
            {
                sender[i] = "RDA" + "\t" + txtstart_RDA.Text;
                i++;
            }

            if (this.ckstart_Validator.Checked)
            {
                sender[i] = "Validator" + "\t" + this.txtstart_Validator.Text;
                i++;
            }

            if (this.ckstart_ExportTab.Checked)
            {
                sender[i] = "ExportTab" + "\t" + this.txtstart_ExportTab.Text;
                i++;
            }

            if (this.ckstart_CallNum.Checked)
            {
                sender[i] = "CallNum" + "\t" + this.txtstart_CallNum.Text;
                i++;
            }

            if (this.ckstart_BatchProcess.Checked)
            {
                sender[i] = "BatchProcess" + "\t" + this.txtstart_BatchProcess.Text;
                i++;
            }

            // ctr counts the entries visited; cases 0 to 3 map to the four slots, and from the
            // fifth entry on no case matches, so the rest are ignored. With only Join and RDA
            // checked, UserDefined1 gets Join, UserDefined2 gets RDA, and slots 3 and 4 are saved
            // as empty.
            int ctr = 0;
            foreach (string id in sender)
            {
                switch (ctr)
                {
                    case 0:
                        // A null entry, left where fewer than four boxes are checked, writes an
                        // empty value, so an older choice does not linger in that slot.
                        if (id != null && id.Trim().Length > 0)
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined1", id);
                        }
                        else
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined1", "");
                        }
                        ctr++;
                        break;
                    case 1:
                        if (id != null && id.Trim().Length > 0)
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined2", id);
                        }
                        else
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined2", "");
                        }
                        ctr++;
                        break;
                    case 2:
                        if (id != null && id.Trim().Length > 0)
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined3", id);
                        }
                        else
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined3", "");
                        }
                        ctr++;
                        break;
                    case 3:
                        if (id != null && id.Trim().Length > 0)
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined4", id);
                        }
                        else
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined4", "");
                        }
                        ctr++;
                        break;
                }
            }
        }

        /// <summary>
        /// Apply runs in full before Close, so pressing OK saves exactly what Apply would.
        /// </summary>
        private void cmd_options_ok_Click(object sender, System.EventArgs e)
        {
            cmd_options_apply_Click(sender, e);
            this.Close();
        }

        /// <summary>
        /// Previews the chosen font on lb_Example at the label's current size; if building the Font
        /// throws, the label keeps its earlier font.
        /// </summary>
        private void lst_lang_font_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.lst_lang_font.SelectedIndex > -1)
            {
                try
                {
                    Font example = new Font(this.lst_lang_font.Items[lst_lang_font.SelectedIndex].ToString(), lb_Example.Font.Size);
                    this.lb_Example.Font = example;
                }
                catch
                { }
            }
        }


        /// <summary>
        /// Seeds a FontDialog from lst_font_props, falling back to Arial Unicode MS at 10 points
        /// when the list does not hold exactly two items or the size is not numeric. On OK it
        /// replaces the list with the chosen family and the size rounded to whole points.
        /// </summary>
        private void cmd_editor_set_font_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.FontDialog dialog = new System.Windows.Forms.FontDialog();
            string fontfam = "";
            string fontsize = "";
            if (this.lst_font_props.Items.Count == 2)
            {
                fontfam = lst_font_props.Items[0].ToString();
                fontsize = lst_font_props.Items[1].ToString();
            }
            else
            {
                fontfam = "Arial Unicode MS";
                fontsize = "10";
            }
            if (!(cglobal.mglobal.IsNumeric(fontsize, "")))
            {
                fontsize = "10";
            }
            Font lbefont = new Font(fontfam, Convert.ToInt32(fontsize), GraphicsUnit.Point);
            dialog.Font = lbefont;

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // Math.Round with no mode rounds halves to even, so 10.5 becomes 10 and 11.5
                // becomes 12. The size is stored as a double, and Apply later saves its ToString()
                // form, such as "12".
                double size = System.Math.Round(dialog.Font.SizeInPoints, 0);
                lst_font_props.Items.Clear();
                lst_font_props.Items.Add(dialog.Font.FontFamily.Name);
                lst_font_props.Items.Add(size);
            }
        }

        /// <summary>
        /// Restores the two-item layout Apply reads, family then size.
        /// </summary>
        private void cmd_editor_font_default_Click(object sender, System.EventArgs e)
        {
            lst_font_props.Items.Clear();
            lst_font_props.Items.Add("Arial Unicode MS");
            lst_font_props.Items.Add("10");
        }

        /// <summary>
        /// Only enables or disables the size box and its label; Apply still saves txtPSize whatever
        /// this state is.
        /// </summary>
        private void ckUsePreview_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.ckUsePreview.Checked == true)
            {
                this.txtPSize.Enabled = true;
                this.lb_psize.Enabled = true;
            }
            else
            {
                this.txtPSize.Enabled = false;
                this.lb_psize.Enabled = false;
            }
        }

        /// <summary>
        /// Fills txt_Temp from a folder browser whose caption LoadDictionary looks up (default
        /// "Destination Folder:") and appends a separator when missing, so "C:\work" becomes
        /// "C:\work\".
        /// </summary>
        private void cmdTmpPath_Click(object sender, System.EventArgs e)
        {
            BrowseForFolder bff = new BrowseForFolder();
            txt_Temp.Text = bff.browseDialog(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "frmUtilities", "lb_Split_Folder", "Destination Folder:"));
            if (!(txt_Temp.Text.EndsWith(Path.DirectorySeparatorChar.ToString())))
            {
                this.txt_Temp.Text = txt_Temp.Text + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Opens the file dialog in the user's template folder, filtered to *.mot; a zero-length
        /// result leaves the field unchanged.
        /// </summary>
        private void cmd_editor_modify_Click(object sender, System.EventArgs e)
        {
            string strFile = "";
            // Open file dialog box
            strFile = cglobal.mglobal.OpenFile(cglobal.mglobal.UserDataPath() + ("template") + Path.DirectorySeparatorChar, "MarcEdit Template Files (*.mot)|*.mot|All Files *.*|*.*", "mot", "Get Template");

            // 	Show File Name
            if (strFile.Length > 0)
            {
                this.txt_editor_template.Text = strFile;
            }
        }

        /// <summary>
        /// Resets the template to normal.mot in the template folder under UserDataPath(), the same
        /// folder cmd_editor_modify_Click starts in.
        /// </summary>
        private void cmd_editor_template_default_Click(object sender, System.EventArgs e)
        {
            //  Set the template to standard...
            this.txt_editor_template.Text = cglobal.mglobal.UserDataPath() + ("template") + Path.DirectorySeparatorChar + ("normal.mot");
        }

        /// <summary>
        /// Picks the MARCXML stylesheet starting in XSLTPath(); a zero-length result leaves
        /// txt_engine_xslt unchanged, and Apply saves the path under xslt/marcxml.
        /// </summary>
        private void pictureBox2_Click(object sender, System.EventArgs e)
        {
            string strFile = "";
            string Folder = "";
            /* Set Temp Folder */
            Folder = cglobal.mglobal.XSLTPath();
            /* Open File */
            strFile = cglobal.mglobal.OpenFile(Folder, "XSLT Files (*.xsl)|*.xsl|All Files (*.*)|*.*", "xsl", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), false, true);
            if (strFile.Length != 0)
            {
                txt_engine_xslt.Text = strFile;
            }
        }

        /// <summary>
        /// Empty handler; checking or clearing ckUpdates takes effect only when Apply writes
        /// autoupdate.
        /// </summary>
        private void ckUpdates_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void groupBox3_Enter(object sender, System.EventArgs e)
        {
        }

        private void ck_update_schedule_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Empty handler; this event, like the two above it, causes no action.
        /// </summary>
        private void tb_updates_Click(object sender, System.EventArgs e)
        {
        }
    }
}
