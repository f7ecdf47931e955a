/*
 * Handles the event logic for the Windows Forms preferences dialog: switching between option
 * panels, choosing and sharing a network task folder, managing ILS integration profiles, and
 * keeping dependent checkboxes and buttons in step. Each navigation link passes its panel to
 * ShowPanel, which shows that panel and hides the other top-level panels. The ILS methods share
 * the current_ils_profile field and read and write keys in the "integrations" section of the file
 * at IntegrationConfigPath, so saving, loading and deleting must use the same key pattern. The
 * network task methods move local task files into a shared folder and report per-file failures in
 * one summary message.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;



namespace MarcEdit
{
    public partial class frmOptions : Form
    {
        /// <summary>
        /// Picks a shared folder for task files, normalises it to end with a directory separator,
        /// and makes sure an empty "_tasks.txt" exists there. The dialog's result is not checked,
        /// so SelectedPath still holds the preset user data path if the dialog is closed, and that
        /// path goes through the same steps.
        /// </summary>
        private void btn_task_network_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog f = new FolderBrowserDialog();
            f.SelectedPath = cglobal.mglobal.UserDataPath();
            f.Description = "Select the network folder path:";
            f.ShowDialog();
            if (f.SelectedPath.Trim().Length > 0)
            {
                // The trailing separator lets later code append file names by plain concatenation,
                // e.g. "X:\shared" becomes "X:\shared\", and the task file becomes
                // "X:\shared\_tasks.txt".
                if (!(f.SelectedPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())))
                    f.SelectedPath = f.SelectedPath + System.IO.Path.DirectorySeparatorChar;
                txt_network_file_path.Text = f.SelectedPath;

                // The copy link is shown only for a network drive; it is never hidden here, so it
                // stays visible after a later choice of a local folder.
                if (cglobal.mglobal.IsNetworkDrive(txt_network_file_path.Text))
                {
                    lnkCopyLocalFiles.Visible = true;
                }

                if (!(System.IO.File.Exists(txt_network_file_path.Text + "_tasks.txt")))
                {
                    try
                    {
                        // Close releases the FileStream returned by Create, so the empty file is
                        // not left open; any failure to create it is silently ignored.
                        System.IO.File.Create(txt_network_file_path.Text + "_tasks.txt").Close();
                    }
                    catch { }
                }

            }
        }


        private void pictureBox3_Click_1(object sender, EventArgs e)
        {
            // Resets the task folder to the "macros" folder under the user data path and ends it
            // with a separator, matching the form btn_task_network_Click produces.
            this.txt_network_file_path.Text = cglobal.mglobal.UserDataPath() + "macros" + System.IO.Path.DirectorySeparatorChar;
        }

        private void lnkMainWindow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowPanel(PMainWindow );
        }

        /// <summary>
        /// Only direct children of the form whose exact runtime type is Panel are toggled; derived
        /// types such as FlowLayoutPanel, and panels nested in other containers, are left alone.
        /// The title text comes from the chosen panel's Tag: a null Tag leaves just the prefix, and
        /// a Tag that is not a string makes the cast throw.
        /// </summary>
        internal void ShowPanel(Panel p)
        {
            foreach (Control a in this.Controls)
            {
                if (a.GetType() == typeof(Panel))
                {
                    if (a == p)
                    {
                        a.Visible = true;
                        this.Text = "MarcEdit Preferences: " + (string)p.Tag;
                        a.BringToFront();
                    }
                    else
                    {
                        a.Visible = false;
                    }
                }
            }

            // Invalidate(true) marks the form and all its children dirty, Update paints them
            // synchronously, and DoEvents pumps pending messages so the newly shown panel is drawn
            // at once.
            this.Invalidate(true);
            this.Update();
            Application.DoEvents();
        }

        private void lnkMarcEditor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowPanel(PMarcEditor);
        }

        private void lnkLanguage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowPanel(PLanguage);
        }

        private void lnkExport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowPanel(PExport);
        }

        private void lnkMarcEngine_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowPanel(PMARCEngine);
        }

        private void lnkOther_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowPanel(POther );
        }

        private void lnkFileAssociations_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowPanel(PFileAssociations);
        }

        private void lnkOCLCAPI_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowPanel(POCLCAPI );
        }

        private void lnkILSIntegration_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowPanel(PILSInt);
        }

        private void lnkUpdates_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowPanel(PUpdates);
        }






        /// <summary>
        /// Each panel's Scroll handler repeats the same full repaint sequence used in ShowPanel, so
        /// the panel contents are redrawn immediately while scrolling.
        /// </summary>
        private void PUpdates_Scroll(object sender, ScrollEventArgs e)
        {
            this.Invalidate(true);
            this.Update();
            Application.DoEvents();
        }





        private void PExport_Scroll(object sender, ScrollEventArgs e)
        {
            this.Invalidate(true);
            this.Update();
            Application.DoEvents();
        }



        private void PFileAssociations_Scroll(object sender, ScrollEventArgs e)
        {
            this.Invalidate(true);
            this.Update();
            Application.DoEvents();
        }

        private void PILSInt_Scroll(object sender, ScrollEventArgs e)
        {
            this.Invalidate(true);
            this.Update();
            Application.DoEvents();
        }

        private void PLanguage_Scroll(object sender, ScrollEventArgs e)
        {
            this.Invalidate(true);
            this.Update();
            Application.DoEvents();
        }

        private void PMainWindow_Scroll(object sender, ScrollEventArgs e)
        {
            this.Invalidate(true);
            this.Update();
            Application.DoEvents();
        }

        private void PMarcEditor_Scroll(object sender, ScrollEventArgs e)
        {
            this.Invalidate(true);
            this.Update();
            Application.DoEvents();
        }

        private void PMARCEngine_Scroll(object sender, ScrollEventArgs e)
        {
            this.Invalidate(true);
            this.Update();
            Application.DoEvents();
        }

        private void POCLCAPI_Scroll(object sender, ScrollEventArgs e)
        {
            this.Invalidate(true);
            this.Update();
            Application.DoEvents();
        }

        private void POther_Scroll(object sender, ScrollEventArgs e)
        {
            this.Invalidate(true);
            this.Update();
            Application.DoEvents();
        }



        private void PLocations_Paint(object sender, PaintEventArgs e)
        {

        }

        private void lnkFilePaths_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowPanel(PLocations);
        }





        private void cmdMARCToolsDrive_Click(object sender, EventArgs e)
        {
            BrowseForFolder objBrowse = new BrowseForFolder();
            // The text box takes whatever browseDialog returns, with no check for an empty result.
            txtMARCToolsDrive.Text = objBrowse.browseDialog("Select Default Drive");
        }

        /// <summary>
        /// Setting Checked to true when it is already true raises no new CheckedChanged event, and
        /// setting it to false re-enters this handler only to fall through the first test, so the
        /// handler cannot loop.
        /// </summary>
        private void ckstart_OpenRefine_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_OpenRefine.Checked == true)
            {
                // When Validate_Start_Option returns false, the box is cleared and a message is
                // shown.
                if (this.Validate_Start_Option())
                    ckstart_OpenRefine.Checked = true;
                else
                {
                    cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                    ckstart_OpenRefine.Checked = false;
                }
            }
        }

        /// <summary>
        /// Clicking the picture only turns the option on; if it is already checked nothing happens.
        /// Setting Checked to true also raises ckstart_OpenRefine_CheckedChanged, which calls
        /// Validate_Start_Option a second time.
        /// </summary>
        private void picstart_OpenRefine_Click(object sender, EventArgs e)
        {
            if (ckstart_OpenRefine.Checked == false)
            {
                if (this.Validate_Start_Option())
                    ckstart_OpenRefine.Checked = true;
                else
                {
                    cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                    ckstart_OpenRefine.Checked = false;
                }
            }
        }

        private void txtstart_OpenRefine_Click(object sender, EventArgs e)
        {
            string buffer = "";
            // The input box starts with the current label text; an empty reply leaves the label
            // unchanged.
            InputBox.ShowInputBox(txtstart_OpenRefine.Text, "Update Label Text", out buffer, "");
            if (buffer.Length > 0)
                txtstart_OpenRefine.Text = buffer;
           
        }

        private void lnkAddProfile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string new_profile = "";
            InputBox.ShowInputBox("Enter Profile Name","Profile Name", out new_profile, "");
            if (new_profile.Trim().Length > 0)
            {
                // Every character outside A–Z and a–z is removed, e.g. "Main Library 2" becomes
                // "MainLibrary". The emptiness test runs on the raw input, so "123" passes it and
                // adds an empty name, and a name already in the list is added again.
                string profile_name = System.Text.RegularExpressions.Regex.Replace(new_profile, @"[^a-zA-Z]", "");
                this.lstILSProfiles.Items.Add(profile_name);
                // The new profile becomes current without SaveILSProfile being called for the one
                // that was current before.
                this.current_ils_profile = profile_name;
            }
        }

        private void lnkDeleteProfile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (lstILSProfiles.SelectedIndex > -1)
            {
                string profile = lstILSProfiles.Items[lstILSProfiles.SelectedIndex].ToString();
                lstILSProfiles.Items.RemoveAt(lstILSProfiles.SelectedIndex);
                DeleteILSProfile(profile);
            }
        }

        /// <summary>
        /// Removes the stored keys for a non-default profile. Keys are "ils_" followed directly by
        /// the profile name and a suffix, e.g. profile "Main" gives "ils_Mainhostname". The default
        /// check ignores case.
        /// </summary>
        private void DeleteILSProfile(string sprofile)
        {
            if (sprofile.ToLower() == "default")
            {
                cglobal.mglobal.RaiseError("You cannot delete the default profile.");
                return;
            }

            // If one deletion throws, the remaining keys are skipped and the error is swallowed,
            // so a profile can be left partly deleted.
            try
            {
                cglobal.cxmlini.DeleteSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "name");
                cglobal.cxmlini.DeleteSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "hostname");
                cglobal.cxmlini.DeleteSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "username");
                cglobal.cxmlini.DeleteSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "password");
                cglobal.cxmlini.DeleteSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "ignore_ssl");
                cglobal.cxmlini.DeleteSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "z3950");
                cglobal.cxmlini.DeleteSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "z3950_id");
            }
            catch
            {


            }

        }

        private void lstILSProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The question is asked before the selection is checked; with no selected item the answer
        /// has no effect.
        /// </summary>
        private void lstILSProfiles_DoubleClick(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Do you want to change profiles?", "Change Profiles?", MessageBoxButtons.YesNo);

            if (lstILSProfiles.SelectedIndex > -1)
            {
                if (result == DialogResult.Yes)
                {
                    // The fields still hold the old profile's values, so they must be saved under
                    // current_ils_profile before LoadILSOptions overwrites them with the newly
                    // selected profile.
                    SaveILSProfile(this.current_ils_profile);

                    string profile = lstILSProfiles.Items[lstILSProfiles.SelectedIndex].ToString();
                    current_ils_profile = profile;
                    LoadILSOptions(profile);
                }
                else
                {
                    // On "No", the list selection is moved back to the item matching
                    // current_ils_profile so the list agrees with the fields on screen; if no item
                    // matches, the selection stays as it is.
                    for (int i = 0; i < lstILSProfiles.Items.Count; i++)
                    {
                        if (this.current_ils_profile == lstILSProfiles.Items[i].ToString())
                        {
                            lstILSProfiles.SetSelected(i, true);
                            break;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Writes the ILS fields for one profile. The default profile uses unprefixed keys such as
        /// "ils_hostname"; any other profile inserts its name, e.g. "ils_Mainhostname", matching
        /// DeleteILSProfile. "ils_enabled" is a single shared key for all profiles. Checkboxes are
        /// stored as "1" or "0".
        /// </summary>
        private void SaveILSProfile(string sprofile)
        {
            if (ck_ils_enable.Checked == true)
            {
                //First, let's check for lst_ils and see if something is selected

                if (this.lst_ils.SelectedIndex == -1)
                {
                    // With integration enabled but no ILS chosen, nothing at all is written.
                    cglobal.mglobal.RaiseError("You must select an ILS system.");
                    return;
                }

                if (sprofile.ToLower() == "default")
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_enabled", "1");
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_hostname", this.txt_ils_hostname.Text);
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_username", this.txt_ils_username.Text);
                    // The password is passed through Encrypt before it is written; the other
                    // fields are stored as typed.
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_password", cglobal.mglobal.Encrypt(this.txt_ils_password.Text, "ENCRYPTION_KEY_PLACEHOLDER"));
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_name", this.lst_ils.SelectedItem.ToString());
                    if (ck_ignore_ssl.Checked == true)
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_ignore_ssl","1");
                    else
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_ignore_ssl", "0");
                    if (this.ck_ils_z3950.Checked == true)
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_z3950","1");
                    else
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_z3950", "0");

                }
                else
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_enabled", "1");
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "hostname", this.txt_ils_hostname.Text);
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "username", this.txt_ils_username.Text);
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "password", cglobal.mglobal.Encrypt(this.txt_ils_password.Text, "ENCRYPTION_KEY_PLACEHOLDER"));
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "name", this.lst_ils.SelectedItem.ToString());
                    if (ck_ignore_ssl.Checked == true)
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "ignore_ssl", "1");
                    else
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "ignore_ssl", "0");
                    if (this.ck_ils_z3950.Checked == true)
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "z3950", "1");
                    else
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "z3950", "0");
                }
            }
            else
            {
                // When integration is disabled, only the default profile's keys are cleared; named
                // profiles keep their stored values.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_enabled", "0");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_hostname", "");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_username", "");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_password", "");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_name", "");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_z3950", "");
            }
        }

        /// <summary>
        /// frmSelectILS receives a reference to this form and, after it closes, its result is read
        /// from cross_form_data. The key prefix follows the same pattern as SaveILSProfile: the
        /// default profile gives "ils_z3950_id", profile "Main" gives "ils_Mainz3950_id".
        /// </summary>
        private void lnkSelectILS_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmSelectILS objform = new frmSelectILS();
            objform.objOptions = this;
            objform.ShowDialog();

            string key_string = "ils_";
            if (this.current_ils_profile != "default")
                key_string += this.current_ils_profile;

            // A null or empty result saves nothing and leaves the edit and delete links as they
            // were.
            if (!String.IsNullOrEmpty((string) cross_form_data))
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", key_string + "z3950_id", ((string)cross_form_data));
                lnk_ils_z3950_edit.Visible = true;
                lnk_ils_delete.Visible = true;
                Application.DoEvents();
            }
        }

        private void cmd_ils_database_Click(object sender, EventArgs e)
        {
            // For the local ILS option the hostname box holds a database file path; an empty
            // result from OpenFile leaves the box unchanged.
            string path = cglobal.mglobal.OpenFile("", "Database File (*.db)|*.db", "*.db", "Open Database");
            if (path.Trim().Length > 0)
                this.txt_ils_hostname.Text = path;
        }

        private void lst_ils_Click(object sender, EventArgs e)
        {
            // The database browse button is shown only when the selected ILS is "local", compared
            // without regard to case.
            if (lst_ils.SelectedItem != null && lst_ils.SelectedItem.ToString().ToLower() == "local")
                this.cmd_ils_database.Visible = true;
            else
                this.cmd_ils_database.Visible = false;
        }

	

	    private void label35_Click(object sender, EventArgs e)
	    {
	    }

      

        private void cmd_encoding_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Diacritics is checked only when the encoding text is "marc8" in any case; any other
            // value, e.g. "UTF8", clears it.
            if (this.cmd_encoding.Text.ToLower() != "marc8")
                this.ck_Diacritics.Checked = false;
            else
                this.ck_Diacritics.Checked = true;
        }

        /// <summary>
        /// Checking one architecture box clears the other; the cleared box's own handler then does
        /// nothing because it is unchecked, so both boxes can end up unchecked but never both
        /// checked.
        /// </summary>
        private void ck_32bit_CheckedChanged(object sender, EventArgs e)
        {
            if (ck_32bit.Checked == true)
                ck64_bit.Checked = false;
        }

        private void ck64_bit_CheckedChanged(object sender, EventArgs e)
        {
            if (ck64_bit.Checked == true)
                ck_32bit.Checked = false;
        }

        private void pictureBox5_Click(object sender, EventArgs e)
        {
            // Process.Start with an address string hands it to the shell, which opens it in the
            // default handler.
            System.Diagnostics.Process.Start("http://docs.example/updating-fonts-and-window-sizes-in-marcedit");
        }

        /// <summary>
        /// Moves local task files into the network folder. Files whose names contain "_tasks.txt"
        /// or start with "tasksfile" are handled; each processed local file is renamed with ".bak"
        /// so it is not used again. Failures are gathered per file and reported together at the
        /// end.
        /// </summary>
        private void lnkCopyLocalFiles_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string strBuilder = "";

            if (!(System.IO.Directory.Exists(txt_network_file_path.Text)))
            {
                // New folder branch: the matching files are copied across without overwriting,
                // then each local original is renamed.
                System.IO.Directory.CreateDirectory(txt_network_file_path.Text);
                string[] files = System.IO.Directory.GetFiles(cglobal.mglobal.TaskDataPath(true));
                if (files.Length > 0)
                {

                    foreach (string f in files)
                    {
                        try
                        {
                            // IndexOf matches anywhere in the name, so a leftover "_tasks.txt.bak"
                            // also matches and is processed again, e.g. renamed to
                            // "_tasks.txt.bak.bak" in the existing-folder branch.
                            if (System.IO.Path.GetFileName(f).IndexOf("_tasks.txt") > -1 || System.IO.Path.GetFileName(f).StartsWith("tasksfile"))
                            {
                                System.IO.File.Copy(f, System.IO.Path.Combine(txt_network_file_path.Text, System.IO.Path.GetFileName(f)), false);
                                System.IO.File.Move(f, f + ".bak");
                            }
                        }
                        catch (System.IO.IOException)
                        {
                            strBuilder += "File Exists...not overwritten: " + f + "\n";
                        }
                        catch
                        {
                            strBuilder += "File can't copy: " + f + "\n";
                        }
                    }

                    // The network path and a ".network" path are passed to CopyFolder. ".network"
                    // is appended directly to TaskDataPath(true), with no separator added in
                    // between.
                    cglobal.mglobal.CopyFolder(txt_network_file_path.Text, cglobal.mglobal.TaskDataPath(true) + ".network" + System.IO.Path.DirectorySeparatorChar, true);
                }
            }
            else
            {
                // The local task list is read before the loop below renames "_tasks.txt" to
                // ".bak"; read afterwards, the file would be gone and the lines lost. A missing
                // local file gives an empty array.
                string[] localFile = System.IO.File.Exists(cglobal.mglobal.TaskDataPath(true) + "_tasks.txt") ? System.IO.File.ReadAllLines(cglobal.mglobal.TaskDataPath(true) + "_tasks.txt") : new string[0];
                if (!(System.IO.File.Exists(System.IO.Path.Combine(txt_network_file_path.Text, "_tasks.txt"))))
                {
                    try
                    {
                        // If the network task list cannot be created, the process stops before any
                        // local file is renamed.
                        System.IO.File.Create(System.IO.Path.Combine(txt_network_file_path.Text, "_tasks.txt")).Close();
                    }
                    catch
                    {
                        cglobal.mglobal.RaiseError("Unable to save to the network space...Stopping process.");
                        return;
                    }
                }
                string[] files = System.IO.Directory.GetFiles(cglobal.mglobal.TaskDataPath(true));
                if (files.Length > 0)
                {

                    foreach (string f in files)
                    {
                        try
                        {
                            if (System.IO.Path.GetFileName(f).IndexOf("_tasks.txt") > -1 || System.IO.Path.GetFileName(f).StartsWith("tasksfile"))
                            {
                                // Existing folder branch: the local "_tasks.txt" is not copied,
                                // since that would overwrite the shared list; its lines are
                                // appended to it below instead. "tasksfile" files are copied as in
                                // the other branch.
                                if (System.IO.Path.GetFileName(f).IndexOf("_tasks.txt") > -1)
                                    System.IO.File.Move(f, f + ".bak");
                                else
                                {
                                    System.IO.File.Copy(f, System.IO.Path.Combine(txt_network_file_path.Text, System.IO.Path.GetFileName(f)), false);
                                    System.IO.File.Move(f, f + ".bak");
                                }
                            }
                        }
                        catch (System.IO.IOException)
                        {
                            strBuilder += "File Exists...not overwritten: " + f + "\n";
                        }
                        catch
                        {
                            strBuilder += "File can't copy: " + f + "\n";
                        }
                    }

                    // Merges by appending, so entries already in the shared list are kept and the
                    // local ones follow them. The append and the CopyFolder call run only when the
                    // local folder held at least one file.
                    System.IO.File.AppendAllLines(System.IO.Path.Combine(txt_network_file_path.Text, "_tasks.txt"), localFile);

                    cglobal.mglobal.CopyFolder(txt_network_file_path.Text, cglobal.mglobal.TaskDataPath(true) + ".network" + System.IO.Path.DirectorySeparatorChar, true);
                }
            }

            // Each failure adds one newline-ended line, so any recorded failure turns the final
            // message into an error listing every failed file.
            if (strBuilder.Trim().Length > 0)
            {
                cglobal.mglobal.RaiseError("Process has completed with errors. \n" + strBuilder);
            }
            else
            {
                cglobal.mglobal.RaiseMessage("Files have been copied.");
            }
        }

        private void ckLogging_CheckedChanged(object sender, EventArgs e)
        {
            // The logging folder label, text box and browse button are enabled only while logging
            // is checked.
            bool state = ckLogging.Checked;
            label37.Enabled = state;
            txt_logging.Enabled = state;
            cmdLogging.Enabled = state;
        }

        private void cmdLogging_Click(object sender, EventArgs e)
        {
            BrowseForFolder objBrowse = new BrowseForFolder();
            // The returned folder path is written to the text box as is, including an empty
            // result.
            txt_logging.Text = objBrowse.browseDialog("Select Logging Folder");
        }
    }
 
}
