/*
 * Handles part of the options dialog: custom file associations, start-page shortcut choices, and
 * several checkbox and link handlers. Saving an association writes a per-user extension key and a
 * ProgID key under Software\Classes, appends the extension to configs\extensions.txt under the
 * user data path, and then tells the shell to refresh. Deleting removes both keys and blanks the
 * matching lines in that same text file, and the view button shows the file. Each start-page
 * checkbox checks a shared limit of four through Validate_Start_Option. Each picture toggles its
 * checkbox, and each label opens an input box to rename its shortcut.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;



namespace MarcEdit
{
    public partial class frmOptions : Form
    {

        #region File Associations
        /// <summary>
        /// Trims the typed extension, maps the checked radio button to a handler name, asks for
        /// confirmation and passes both to SaveExtension. Only a Yes answer saves; No and Cancel
        /// both leave everything unchanged.
        /// </summary>
        private void cmd_file_assoc_save_Click(object sender, EventArgs e)
        {
            string ext;
            string reftype ="";

            // Leading and trailing dots and spaces are removed, so ".mrk " becomes "mrk", and the
            // text can be used directly in the ".ext" and "MarcEdit.ext" key names.
            ext = this.txt_file_assoc.Text.Trim(". ".ToCharArray());

            if (ext.Length == 0)
            {
                cglobal.mglobal.RaiseMessage("You cannot leave the extension value blank.");
                return;
            }

            // If no radio button is checked, reftype stays empty. SaveExtension then falls into
            // its default case and registers the extension for the editor.
            if (this.rd_file_assoc_breaker.Checked == true)
                reftype = "MarcBreaker";
            else if (this.rd_file_assoc_maker.Checked == true)
                reftype = "MarcMaker";
            else if (this.rd_file_assoc_editor.Checked == true)
                reftype = "MarcEditor";

            // The prompt shows the empty handler name in that case, while the save still uses the
            // editor mapping.
            if (MessageBox.Show("Are you sure you want to assign the following extension: " + ext + " to the " + reftype, "Custom File Associations", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {

                if (this.SaveExtension(ext, reftype) == true)
                {
                    cglobal.mglobal.RaiseMessage("Extension has been saved and activated.");
                }
                else
                    cglobal.mglobal.RaiseMessage("Extension processing encountered a problem -- your extension may not have been activated.");
            }

        }

        /// <summary>
        /// Registers extension for the current user only, under HKEY_CURRENT_USER\Software\Classes.
        /// It returns true when the registry keys and the settings file have all been written, and
        /// false after any exception has been reported through RaiseError.
        /// </summary>
        private bool SaveExtension(string extension, string type)
        {
            string reftype = "";
            string cmd = "";

            String tmp = type.ToLower();

            // The type is matched case-insensitively. It picks the description text and the
            // command-line switch passed to marcedit.exe: /b for MarcBreaker, /m for MarcMaker, /e
            // for MarcEditor.
            switch (tmp)
            {
                case "marcbreaker":
                    reftype = "MarcBreaker";
                    cmd = "/b \"%1\"";
                break;
                case "marcmaker":
                    reftype = "MarcMaker";
                    cmd = "/m \"%1\"";
                    break;
                case "marceditor":
                    reftype = "MarcEditor";
                    cmd = "/e \"%1\"";
                    break;
                // Any unrecognised type, including an empty string, is treated as MarcEditor.
                default:
                    reftype = "MarcEditor";
                    cmd = "/e \"%1\"";
                    break;
                    
            }

            try
            {
                
                //We create the association.  Order of 
                //program operations.
                //1. extension <reference to program id>
                //    <Default value> -- > reference to program id
                //2. Program id 
                //     <Default value> -- > Description (for open file dialog, e.g. MarcEdit Breaker Format)
                //3.            <default Icon> --> Reference to icon to use
                //4.            <shell> --> Activation area and link to main program

                // Basically, the MarcEdit.<extension> program id does not exist
                //until we create the extension and connect it to 
                //a value and program.
                RegistryKey root = Registry.CurrentUser;
                //step 1
                RegistryKey key1 = root.CreateSubKey(@"Software\Classes\" + @"." + extension);
                // The extension key's default value names the ProgID, for example ".mrk" gets
                // "MarcEdit.mrk". The ProgID key is created next, so the two names must stay
                // identical.
                key1.SetValue("", @"MarcEdit." + extension);
                
                //Step 2
                RegistryKey key2 = root.CreateSubKey(@"Software\Classes\" + @"MarcEdit." + extension);
                // With extension "mrk" and type MarcBreaker, the description becomes "MarcEdit
                // MarcBreaker File".
                key2.SetValue("", @"MarcEdit " + reftype + " File");
                RegistryKey key3 = key2.CreateSubKey(@"DefaultIcon");
                // AppPath() is joined directly with "icons" and no separator is added between
                // them, so its result must already end with a directory separator.
                key3.SetValue("", cglobal.mglobal.AppPath() + "icons" + Path.DirectorySeparatorChar + @"M_Generic.ico");

                RegistryKey key4 = key2.CreateSubKey(@"shell");
                RegistryKey key5 = key4.CreateSubKey(@"open");
                RegistryKey key6 = key5.CreateSubKey(@"command");
                // The command value quotes the program path and passes the switch followed by the
                // quoted file, for example "<AppPath>marcedit.exe" /b "%1". The %1 is replaced by
                // the shell with the opened file's path.
                key6.SetValue("", "\"" + cglobal.mglobal.AppPath() + "marcedit.exe\" " + cmd);

                // The keys are closed innermost first, in the reverse order of creation.
                key6.Close();
                key5.Close();
                key4.Close();
                key3.Close();
                key2.Close();
                key1.Close();
                root.Close();

                //write out to the settings file
                string settings = "";
                // The whole existing file is read into memory so it can be rewritten with the new
                // entry added at the end. If there is no file, the new file holds only this
                // extension.
                if (File.Exists(cglobal.mglobal.UserDataPath() + "configs" + Path.DirectorySeparatorChar + "extensions.txt"))
                {
                    StreamReader sr = new StreamReader(cglobal.mglobal.UserDataPath() + "configs" + Path.DirectorySeparatorChar + "extensions.txt", false);
                    settings = sr.ReadToEnd();
                    sr.Close();
                }
                // The second argument false makes the writer overwrite, not append. The earlier
                // contents are therefore written back before the new line.
                StreamWriter sw = new StreamWriter(cglobal.mglobal.UserDataPath() + "configs" + Path.DirectorySeparatorChar + "extensions.txt", false);
                sw.Write(settings);
                // There is no duplicate check, so saving the same extension twice lists it twice.
                // DeleteExtension clears every matching line.
                sw.WriteLine(extension);
                sw.Close();

                //force to refresh
                SHChangeNotify(134217728, 4096, IntPtr.Zero, IntPtr.Zero);
                // The shell notification is sent only after both the registry and the file have
                // been updated.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure in the registry or file steps lands here. Keys already written
                // before the failure are left in place.
                cglobal.mglobal.RaiseError(ex);
                return false;
            }
        }

        /// <summary>
        /// Undoes SaveExtension for one extension. It removes the ".ext" key and the "MarcEdit.ext"
        /// ProgID tree, then blanks the extension's lines in extensions.txt. It returns true on
        /// success and false after reporting an exception.
        /// </summary>
        private bool DeleteExtension(string extension)
        {
            try
            {
                RegistryKey root = Registry.CurrentUser;

                // OpenSubKey is checked first, so an extension that was never registered is
                // skipped and not turned into an error.
                if (root.OpenSubKey(@"Software\Classes\" + @"." + extension) != null)
                {
                    root.DeleteSubKey(@"Software\Classes\" + @"." + extension);
                }

                // The ProgID key holds the DefaultIcon and shell\open\command subkeys.
                // DeleteSubKeyTree removes it with everything beneath it.
                if (root.OpenSubKey(@"Software\Classes\" + @"MarcEdit." + extension) != null)
                {
                    root.DeleteSubKeyTree(@"Software\Classes\" + @"MarcEdit." + extension);
                }
                //write out to the settings file
                string settings = "";
                string[] values;

                if (File.Exists(cglobal.mglobal.UserDataPath() + "configs" + Path.DirectorySeparatorChar + "extensions.txt"))
                {
                    StreamReader sr = new StreamReader(cglobal.mglobal.UserDataPath() + "configs" + Path.DirectorySeparatorChar + "extensions.txt", false);
                    settings = sr.ReadToEnd();
                    sr.Close();
                }

                // The file was written with WriteLine, so lines may end in "\r\n". Splitting on
                // '\n' alone leaves a trailing '\r', which the Trim in the comparison below
                // removes.
                values = settings.Split("\n".ToCharArray());

                for (int i = 0; i < values.Length; i++)
                {
                    // The match ignores case and surrounding whitespace, so a stored "MRK\r"
                    // matches extension "mrk". Every duplicate line is cleared, not just the
                    // first.
                    if (values[i].Trim().ToLower() == extension.ToLower())
                    {
                        values[i] = "";
                    }
                }
                // Cleared entries stay in the array as empty strings, so the rewritten file keeps
                // a blank line where each removed extension was.
                settings = string.Join(Environment.NewLine, values);
                StreamWriter sw = new StreamWriter(cglobal.mglobal.UserDataPath() + "configs" + Path.DirectorySeparatorChar + "extensions.txt", false);
                sw.Write(settings);
                sw.Close();

                // The same shell refresh as in SaveExtension, sent after both stores are updated.
                SHChangeNotify(134217728, 4096, IntPtr.Zero, IntPtr.Zero);
                return true;
            }
            catch (Exception ex)
            {
                cglobal.mglobal.RaiseError(ex);
                return false;
            }
        }

        /// <summary>
        /// Uses the same blank-extension check as the save button, then calls DeleteExtension only
        /// on a Yes answer. The boolean result is not shown to the user.
        /// </summary>
        private void cmd_file_assoc_delete_Click(object sender, EventArgs e)
        {
            string ext;

            // Dots and spaces are trimmed exactly as on save, so ".mrk" and "mrk" target the same
            // keys.
            ext = this.txt_file_assoc.Text.Trim(". ".ToCharArray());
            if (ext.Length == 0)
            {
                cglobal.mglobal.RaiseMessage("You cannot leave the extension value blank.");
                return;
            }


            if (MessageBox.Show("Are you sure you want to delete the following file association:", "Custom File Associations", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                DeleteExtension(ext);

            }
        }

        /// <summary>
        /// Shows the raw contents of extensions.txt, one extension per line, in a non-modal results
        /// window. If the file has never been created, it shows a message instead.
        /// </summary>
        private void cmd_file_assoc_view_Click(object sender, EventArgs e)
        {
            frmResults frmRe = new frmResults();

            if (File.Exists(cglobal.mglobal.UserDataPath() + "configs" + Path.DirectorySeparatorChar + "extensions.txt"))
            {
                StreamReader sr = new StreamReader(cglobal.mglobal.UserDataPath() + "configs" + Path.DirectorySeparatorChar + "extensions.txt", false);
                string settings;
                settings = sr.ReadToEnd();
                sr.Close();
                frmRe.rEdit.Text = settings;
                frmRe.StartPosition = FormStartPosition.WindowsDefaultLocation;
                frmRe.Show();
            }
            else
                cglobal.mglobal.RaiseMessage("No custom file associations found.");
        }
        #endregion

        /// <summary>
        /// These three handlers only set b_assoc_changed to true. The flag is never set back to
        /// false in this code.
        /// </summary>
        private void ck_mrc_CheckedChanged(object sender, EventArgs e)
        {
            b_assoc_changed = true;
        }

        private void ck_mrk_editor_CheckedChanged(object sender, EventArgs e)
        {
            b_assoc_changed = true;
        }

        private void ck_mrk8_editor_CheckedChanged(object sender, EventArgs e)
        {
            b_assoc_changed = true;
        }

        private void ck_engine_namespace_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// UTF-8 saving and MARC-8 compiling are kept exclusive: checking either one unchecks the
        /// other. Unchecking one leaves the other alone, so both can end up unchecked.
        /// </summary>
        private void cksaveutf8_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cksaveutf8.Checked == true)
                this.ckCompileMarc8.Checked = false;
        }

        private void ckCompileMarc8_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckCompileMarc8.Checked == true)
                this.cksaveutf8.Checked = false;
        }

        /// <summary>
        /// The host name, user name, password and ILS list controls follow this checkbox, enabled
        /// when it is checked and disabled when not.
        /// </summary>
        private void ck_ils_enable_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ck_ils_enable.Checked == true)
            {
                this.txt_ils_hostname.Enabled = true;
                this.txt_ils_password.Enabled = true;
                this.txt_ils_username.Enabled = true;
                this.lst_ils.Enabled = true;
            }
            else
            {
                this.txt_ils_hostname.Enabled = false;
                this.txt_ils_password.Enabled = false;
                this.txt_ils_username.Enabled = false;
                this.lst_ils.Enabled = false;
            }
        }

        /// <summary>
        /// The database button is shown only when the selected ILS entry's text equals "local",
        /// ignoring case.
        /// </summary>
        private void lst_ils_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lst_ils.Items[this.lst_ils.SelectedIndex].ToString().ToLower() == "local")
            {
                cmd_ils_database.Visible = true;
            }
            else
            {
                cmd_ils_database.Visible = false;
            }
        }

        private void ck_ils_z3950_CheckedChanged(object sender, EventArgs e)
        {

    
        }

        /// <summary>
        /// Builds the settings key from the current ILS profile and reads the stored Z39.50 id. It
        /// opens the preferences dialog only for an id of 0 or more.
        /// </summary>
        private void lnk_ils_z3950_edit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string value = "";
            string refpath = "ils_";


            // The default profile uses the bare "ils_" prefix. A profile named "work" would give
            // the key "ils_workz3950_id".
            if (current_ils_profile != "default")
                refpath = refpath + current_ils_profile;

            // "-1" is returned when the key is absent, which the check below treats as no server
            // configured.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", refpath + "z3950_id", "-1", ref value);
            

            try
            {
                // A value that is not a valid integer makes Convert.ToInt32 throw. The empty catch
                // then leaves the dialog unopened without any message.
                if (Convert.ToInt32(value) > -1)
                {
                    frm_z3950_preferences frm = new frm_z3950_preferences();
                    frm._id = value;
                    frm.LoadRecord(value);
                    frm.ShowDialog();
                }
            }
            catch { }
        }




        #region Program Start Options
        /// <summary>
        /// Each txtstart label handler lets the user rename its start-page shortcut. The current
        /// text is offered as the default, and an empty result keeps the existing label.
        /// </summary>
        private void txtstart_Delimiter_Click(object sender, EventArgs e)
        {
            string label = "";
            InputBox.ShowInputBox(txtstart_Delimiter.Text, "Update Label Text", out label);
            if (label.Length > 0)
                txtstart_Delimiter.Text = label;

        }

        private void txtstart_Explorer_Click(object sender, EventArgs e)
        {
            string label = "";
            InputBox.ShowInputBox(txtstart_Explorer.Text, "Update Label Text", out label);
            if (label.Length > 0)
                this.txtstart_Explorer.Text = label;
        }

        private void txtstart_Harvester_Click(object sender, EventArgs e)
        {
            string label = "";
            InputBox.ShowInputBox(txtstart_Harvester.Text, "Update Label Text", out label);
            if (label.Length > 0)
                this.txtstart_Harvester.Text = label;
        }

        private void txtstart_Z3950_Click(object sender, EventArgs e)
        {
            string label = "";
            InputBox.ShowInputBox(txtstart_Z3950.Text, "Update Label Text", out label);
            if (label.Length > 0)
                this.txtstart_Z3950.Text = label;
        }

        private void txtstart_Join_Click(object sender, EventArgs e)
        {
            string label = "";
            InputBox.ShowInputBox(txtstart_Join.Text, "Update Label Text", out label);
            if (label.Length > 0)
                this.txtstart_Join.Text = label;
        }

        private void txtstart_Split_Click(object sender, EventArgs e)
        {
            string label = "";
            InputBox.ShowInputBox(txtstart_Split.Text, "Update Label Text", out label);
            if (label.Length > 0)
                this.txtstart_Split.Text = label;
        }

        private void txtstart_Merge_Click(object sender, EventArgs e)
        {
            string label = "";
            InputBox.ShowInputBox(txtstart_Merge.Text, "Update Label Text", out label);
            if (label.Length > 0)
                this.txtstart_Merge.Text = label;
        }

        private void txtstart_RDA_Click(object sender, EventArgs e)
        {
            string label = "";
            InputBox.ShowInputBox(txtstart_RDA.Text, "Update Label Text", out label);
            if (label.Length > 0)
                this.txtstart_RDA.Text = label;
        }

        private void txtstart_Validator_Click(object sender, EventArgs e)
        {
            string label = "";
            InputBox.ShowInputBox(txtstart_Validator.Text, "Update Label Text", out label);
            if (label.Length > 0)
                this.txtstart_Validator.Text = label;
        }


        /// <summary>
        /// Each picture handler flips its paired checkbox. Setting Checked to true raises that
        /// box's CheckedChanged handler, which runs the four-item limit check.
        /// </summary>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            if (ckstart_delimited.Checked == false)
                ckstart_delimited.Checked = true;
            else
                ckstart_delimited.Checked = false;
        }

        private void pictstart_Explorer_Click(object sender, EventArgs e)
        {
            if (ckstart_Explorer.Checked == false)
                ckstart_Explorer.Checked = true;
            else
                ckstart_Explorer.Checked = false;
        }

        private void pictstart_Harvester_Click(object sender, EventArgs e)
        {
            if (ckstart_Harvester.Checked == false)
                ckstart_Harvester.Checked = true;
            else
                ckstart_Harvester.Checked = false;
        }

        private void pictstart_Z3950_Click(object sender, EventArgs e)
        {
            if (ckstart_Z3950.Checked == false)
                ckstart_Z3950.Checked = true;
            else
                ckstart_Z3950.Checked = false;
        }

        private void pictstart_Join_Click(object sender, EventArgs e)
        {
            if (ckstart_Join.Checked == false)
                ckstart_Join.Checked = true;
            else
                ckstart_Join.Checked = false;
        }

        private void pictstart_Split_Click(object sender, EventArgs e)
        {
            if (ckstart_Split.Checked == false)
                ckstart_Split.Checked = true;
            else
                ckstart_Split.Checked = false;
        }

        private void pictstart_Merge_Click(object sender, EventArgs e)
        {
            if (ckstart_Merge.Checked == false)
                ckstart_Merge.Checked = true;
            else
                ckstart_Merge.Checked = false;
        }

        private void pictstart_RDA_Click(object sender, EventArgs e)
        {
            if (ckstart_RDA.Checked == false)
                ckstart_RDA.Checked = true;
            else
                ckstart_RDA.Checked = false;
        }

        private void pictstart_Validator_Click(object sender, EventArgs e)
        {
            if (ckstart_Validator.Checked == false)
                ckstart_Validator.Checked = true;
            else
                ckstart_Validator.Checked = false;
        }

        /// <summary>
        /// Runs the limit check only when the box has just become checked. Unchecking never needs
        /// validating.
        /// </summary>
        private void ckstart_delimited_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_delimited.Checked == true)
            {
                // Setting Checked to true on a box that is already checked does not raise
                // CheckedChanged again, so this branch does not recurse.
                if (Validate_Start_Option() == true)
                    this.ckstart_delimited.Checked = true;
                else
                {
                    cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                    this.ckstart_delimited.Checked = false;
                }
            }
        }

        /// <summary>
        /// Counts every checked start-page option, including the one that has just been checked. It
        /// returns true while the total is at most four.
        /// </summary>
        private bool Validate_Start_Option()
        {
            int i = 0;

            if (this.ckstart_BatchProcess.Checked == true)
                i++;
            if (this.ckstart_OpenRefine.Checked == true)
                i++;
            if (this.ckstart_CallNum.Checked == true)
                i++;
            if (this.ckstart_ExportTab.Checked == true)
                i++;
            if (this.ckstart_delimited.Checked == true)
                i++;
            if (this.ckstart_Explorer.Checked == true)
                i++;
            if (this.ckstart_Harvester.Checked == true)
                i++;
            if (this.ckstart_Join.Checked == true)
                i++;
            if (this.ckstart_Merge.Checked == true)
                i++;
            if (this.ckstart_RDA.Checked == true)
                i++;
            if (this.ckstart_Split.Checked == true)
                i++;
            if (this.ckstart_Validator.Checked == true)
                i++;
            if (this.ckstart_Z3950.Checked == true)
                i++;

            // With four boxes already checked, checking a fifth makes i equal 5. The method
            // returns false, and the caller shows the message and unchecks that fifth box.
            // Unchecking raises CheckedChanged again, but the Checked == true test stops it there.
            if (i < 5)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Every ckstart_*_CheckedChanged handler below repeats this same pattern against the
        /// shared limit in Validate_Start_Option.
        /// </summary>
        private void ckstart_Explorer_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_Explorer.Checked == true)
            {
                if (Validate_Start_Option() == true)
                    this.ckstart_Explorer.Checked = true;
                else
                {
                    cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                    this.ckstart_Explorer.Checked = false;
                }
            }
        }

        private void ckstart_Harvester_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_Harvester.Checked == true)
            {
                if (Validate_Start_Option() == true)
                    this.ckstart_Harvester.Checked = true;
                else
            {
                    cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                    this.ckstart_Harvester.Checked = false;
                }
            }
        }

        private void ckstart_Z3950_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_Z3950.Checked == true)
            {
                if (Validate_Start_Option() == true)
                    this.ckstart_Z3950.Checked = true;
                else
            {
                    cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                    this.ckstart_Z3950.Checked = false;
                }
            }

        }

        private void ckstart_Join_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_Join.Checked == true)
            {
                if (Validate_Start_Option() == true)
                    this.ckstart_Join.Checked = true;
                else
            {
                    cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                    this.ckstart_Join.Checked = false;
                }
            }
        }

        private void ckstart_Split_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_Split.Checked == true)
            {
                if (Validate_Start_Option() == true)
                    this.ckstart_Split.Checked = true;
                else
            {
                    cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                    this.ckstart_Split.Checked = false;
                }
            }
        }

        private void ckstart_Merge_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_Merge.Checked == true)
            {
                if (Validate_Start_Option() == true)
                    this.ckstart_Merge.Checked = true;
                else
            {
                    cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                    this.ckstart_Merge.Checked = false;
                }
            }
        }

        private void ckstart_RDA_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_RDA.Checked == true)
            {
                if (Validate_Start_Option() == true)
                    this.ckstart_RDA.Checked = true;
                else
            {
                    cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                    this.ckstart_RDA.Checked = false;
                }
            }
        }

        private void ckstart_Validator_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_Validator.Checked == true)
            {
                if (Validate_Start_Option() == true)
                    this.ckstart_Validator.Checked = true;
                else
                {
                    cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                    this.ckstart_Validator.Checked = false;
                }
            }
        }

        private void ckstart_ExportTab_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_ExportTab.Checked == true)
            {
                if (Validate_Start_Option() == true)
                    this.ckstart_ExportTab.Checked = true;
                else
                {
                    cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                    this.ckstart_ExportTab.Checked = false;
                }
            }
        }

        private void pictstart_ExportTab_Click(object sender, EventArgs e)
        {
            if (ckstart_ExportTab.Checked == false)
                ckstart_ExportTab.Checked = true;
            else
                ckstart_ExportTab.Checked = false;
        }

        private void txtstart_ExportTab_Click(object sender, EventArgs e)
        {
            string label = "";
            InputBox.ShowInputBox(txtstart_ExportTab.Text, "Update Label Text", out label);
            if (label.Length > 0)
                txtstart_ExportTab.Text =label;

        }
        #endregion

        private void ckstart_CallNum_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_CallNum.Checked == true)
            {
                if (Validate_Start_Option() == true)
                    this.ckstart_CallNum.Checked = true;
                else
                {
                    cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                    this.ckstart_CallNum.Checked = false;
                }
            }
        }

        private void pictstart_CallNum_Click(object sender, EventArgs e)
        {
            if (ckstart_CallNum.Checked == false)
                ckstart_CallNum.Checked = true;
            else
                ckstart_CallNum.Checked = false;
        }

        private void txtstart_CallNum_Click(object sender, EventArgs e)
        {
            string label = "";
            InputBox.ShowInputBox(txtstart_CallNum.Text, "Update Label Text", out label);
            if (label.Length > 0)
                txtstart_CallNum.Text = label;
        }

        private void ckstart_BatchProcess_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_BatchProcess.Checked == true)
            {
                if (Validate_Start_Option() == true)
                    this.ckstart_BatchProcess.Checked = true;
                else
                {
                    cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                    this.ckstart_BatchProcess.Checked = false;
                }
            }
        }

        private void pictstart_BatchProcess_Click(object sender, EventArgs e)
        {
            if (ckstart_BatchProcess.Checked == false)
                ckstart_BatchProcess.Checked = true;
            else
                ckstart_BatchProcess.Checked = false;
        }

        private void txtstart_BatchProcess_Click(object sender, EventArgs e)
        {
            string label = "";
            InputBox.ShowInputBox(txtstart_BatchProcess.Text, "Update Label Text", out label);
            if (label.Length > 0)
                txtstart_BatchProcess.Text = label;
        }


        /// <summary>
        /// Opens a fixed web address through Process.Start, which passes it to the system's default
        /// handler.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.worldcat.org/config");  
        }


        #region OCLC API Validation
        /// <summary>
        /// Removes markup tags from a string by deleting every match of a lazy angle-bracket
        /// pattern, so "&lt;b&gt;Hi&lt;/b&gt;" becomes "Hi".
        /// </summary>
        private string StripHTML(string inputString)
        {
            // The lazy quantifier stops each match at the first closing bracket, so text between
            // tags is kept. Because '.' does not match a newline here, a tag that spans two lines
            // is not removed.
            string pattern = @"<.*?>";
            return System.Text.RegularExpressions.Regex.Replace(inputString, pattern, String.Empty);       
        }



        #endregion
    }
}
