/*
 * Options-form handlers for integration settings. They cover file associations, watcher profiles,
 * ILS profiles, the start-up option limit and some field checks. File associations move through
 * the registry: ReadPrimaryFileAssociations sets the three extension checkboxes from existing keys
 * and clears b_assoc_changed. UpdatePrimaryAssocation later writes or removes keys to match the
 * checkboxes, but only when that flag is set or a reset forces it. Watcher entries live in
 * lstWatcherProfile as "name<TAB>path" strings, and SaveWatchers rewrites _watchers.txt from the
 * list after each add, edit or delete. ILS profiles are reloaded from storage after the wizard
 * reports OK, and do not come from the list's own contents.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using StringBuilder = System.Text.StringBuilder;

namespace MarcEdit
{
    public partial class frmOptions : System.Windows.Forms.Form
    {
        private void txt_ils_username_TextChanged(object sender, EventArgs e)
        {

        }

        private void label45_Click(object sender, EventArgs e)
        {

        }

        private void lnkMarcEditorFont_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Several links lead to the same editor panel; LinkLabel2 below also opens
            // PMarcEditor.
            ShowPanel(PMarcEditor);
        }

        private void txt_pages_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Only numeric text is colored. If the text is not numeric, or Convert.ToInt32
                // overflows into the empty catch, the color stays as it was. For example, "1500"
                // turns Crimson and "800" takes the back color of txt_network_file_path.
                if (cglobal.mglobal.IsNumeric(txt_pages.Text, ""))
                {
                    if (Convert.ToInt32(txt_pages.Text) > 1000)
                    {
                        txt_pages.BackColor = Color.Crimson;
                    }
                    else
                    {
                        txt_pages.BackColor = txt_network_file_path.BackColor;
                    }
                }
            }
            catch
            {
            }
        }

        private void ckAtomPub_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ckAtomPub_Click(object sender, EventArgs e)
        {
            // The settings dialog opens only when the click leaves the box checked; unchecking
            // opens nothing.
            if (ckAtomPub.Checked == true)
            {
                var f = new frmAtomPubSettings();
                f.ShowDialog();
            }
        }

        private void cmd_global_font_Click(object sender, EventArgs e)
        {
            // The current hex text seeds cd.Color so the picker starts from it. Text that
            // ColorTranslator.FromHtml cannot parse is ignored, and cd keeps its previous color.
            if (txt_highlight_color.Text != "")
            {
                try
                {
                    cd.Color = ColorTranslator.FromHtml(txt_highlight_color.Text);
                }
                catch
                {
                }
            }

            if (cd.ShowDialog() == DialogResult.OK)
            {
                // Only the R, G and B bytes are written, as two upper-case hex digits each. For
                // example, R=255, G=0, B=128 gives "#FF0080"; alpha is dropped.
                txt_highlight_color.Text = string.Format("#{0:X2}{1:X2}{2:X2}", cd.Color.R, cd.Color.G, cd.Color.B);
            }
        }

        private void ck_Diacritics_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ck_marc21_CheckedChanged(object sender, EventArgs e)
        {
            if (ck_marc21.Checked == true)
            {
                ck880Special.Enabled = true;
            }
            else
            {
                // Unchecking also clears ck880Special so it is not left checked while disabled.
                ck880Special.Enabled = false;
                ck880Special.Checked = false;
            }
        }

        private void ckEngineReplaceSmartCharacters_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cmdResetAssociations_Click(object sender, EventArgs e)
        {
            // In the Event Users removes a capability, we should have a way to remove associations as well...
            // Remove the primary associations...
            // MarcEdit File
            // MarcEdit::MNF
            // MarcEdit::MRK
            // MarcEdit::MRK8
            // MarcEdit Report Support...

            var s_Extensions = "";

            // extensions.txt holds one extension per line. If the file is missing, the split below
            // yields one empty entry, which is skipped.
            if (File.Exists(cglobal.mglobal.ConfigDataPath() + "extensions.txt"))
            {
                var oSW = new StreamReader(cglobal.mglobal.ConfigDataPath() + "extensions.txt", false);
                s_Extensions = oSW.ReadToEnd();
                oSW.Close();
            }

            // Splitting on "\n" leaves a trailing "\r" on CRLF lines; Trim removes it, along with
            // blank lines, before DeleteExtension is called.
            var aryExtensions = s_Extensions.Split("\n".ToCharArray());
            var strErrorString = "";
            var strError = "";

            for (var i = 0; i < aryExtensions.Length; i++)
            {
                if (!string.IsNullOrEmpty(aryExtensions[i].Trim()))
                {
                    DeleteExtension(aryExtensions[i].Trim(), out strError, true);
                    // Errors from each extension are concatenated and shown together in one
                    // results window after all deletions and the primary reset.
                    strErrorString += strError;
                }
            }

            try
            {
                // Passing true forces b_assoc_changed on, so the primary extensions are rebuilt
                // even if no checkbox changed. Any exception here is swallowed, so the collected
                // extension errors are still shown.
                UpdatePrimaryAssocation(true);
            }
            catch
            {
            }

            if (!string.IsNullOrEmpty(strErrorString))
            {
                var f = new frmResults();
                f.LoadString(strErrorString);
                f.Show();
            }
        }

        /// <summary>
        /// Picks a hive by install type. An admin install run by an administrator uses
        /// LocalMachine, and a non-admin install uses CurrentUser. An admin install run by a
        /// non-administrator leaves breg false, so nothing is written. For each of .mrc, .mrk and
        /// .mrk8, the extension key is created or kept when its checkbox is checked, and removed
        /// when unchecked. breset makes every extension take the create path after its ClassesRoot
        /// keys are deleted.
        /// </summary>
        private void UpdatePrimaryAssocation(bool breset = false)
        {
            var breg = false;
            RegistryKey reg = null;

            if (cglobal.mglobal.IsUserAdministrator() && cglobal.mglobal.IsAdminInstall())
            {
                // full Admin Install
                breg = true;
                reg = Registry.LocalMachine;
            }
            else if (!cglobal.mglobal.IsAdminInstall())
            {
                breg = true;
                reg = Registry.CurrentUser;
            }

            if (breset)
            {
                // A reset bypasses the changed-flag check below, so the registry is rewritten even
                // when ReadPrimaryFileAssociations just cleared the flag.
                b_assoc_changed = true;
            }

            if ((breg) & cglobal.IsWindows & (b_assoc_changed))
            {
                try
                {
                    RegistryKey reg_sub = reg;
                    var os_subkeyname = @"Software\Classes\.mrc";
                    // Null here means the extension key does not exist yet under the chosen hive.
                    // That is what decides below whether it is created.
                    var oRegSubkey_Temp = reg_sub.OpenSubKey(os_subkeyname);

                    if (ck_mrc.Checked || breset == true)
                    {
                        try
                        {
                            if (breset == true)
                            {
                                RegistryKey n_reg = Registry.ClassesRoot;
                                RegistryKey n_reg2 = n_reg.OpenSubKey(".mrc");

                                if (n_reg2 != null)
                                {
                                    // Deleting through ClassesRoot removes the merged view of the
                                    // key. oRegSubkey_Temp is nulled so the key is re-created
                                    // below. If n_reg2 is null, the Close call throws into the
                                    // empty catch and the re-creation still runs.
                                    n_reg.DeleteSubKeyTree(".mrc");
                                    oRegSubkey_Temp = null;
                                    n_reg.DeleteSubKeyTree("mrcfile");
                                }

                                n_reg2.Close();
                                n_reg.Close();
                            }
                        }
                        catch
                        {
                        }

                        // An existing key is left as it is; only a missing one gets created. Its
                        // default value names the file-type key, and that key is built by
                        // CreateMrcfile only when absent.
                        if (oRegSubkey_Temp == null)
                        {
                            oRegSubkey_Temp = reg_sub.CreateSubKey(os_subkeyname);
                            oRegSubkey_Temp.SetValue("", "MarcEdit.mrcfile");

                            var oReg = reg_sub.OpenSubKey(@"Software\Classes\MarcEdit.mrcfile");
                            if (oReg == null)
                            {
                                CreateMrcfile(reg);
                            }
                        }
                    }
                    else if (oRegSubkey_Temp != null)
                    {
                        try
                        {
                            // The two deletions are wrapped separately, so a missing file-type key
                            // does not stop the extension key from being removed.
                            reg_sub.DeleteSubKeyTree(@"Software\Classes\.mrc");
                        }
                        catch
                        {
                        }

                        try
                        {
                            reg_sub.DeleteSubKeyTree(@"Software\Classes\MarcEdit.mrcfile");
                        }
                        catch
                        {
                        }
                    }


                    // --- Deal with the MRK extension now

                    oRegSubkey_Temp = reg_sub.OpenSubKey(@"Software\Classes\.mrk");
                    // Same pattern as .mrc, with the .mrk key and its file-type key.
                    if (ck_mrk_editor.Checked || breset == true)
                    {
                        if (breset == true)
                        {
                            try
                            {
                                RegistryKey n_reg = Registry.ClassesRoot;
                                RegistryKey n_reg2 = n_reg.OpenSubKey(".mrk");

                                if (n_reg2 != null)
                                {
                                    n_reg.DeleteSubKeyTree(".mrk");
                                    oRegSubkey_Temp = null;
                                    n_reg.DeleteSubKeyTree("mrkfile");
                                }

                                n_reg2.Close();
                                n_reg.Close();
                            }
                            catch
                            {
                            }
                        }

                        if (oRegSubkey_Temp == null)
                        {
                            oRegSubkey_Temp = reg_sub.CreateSubKey(@"Software\Classes\.mrk");
                            oRegSubkey_Temp.SetValue("", "MarcEdit.mrkfile");

                            var oReg = reg_sub.OpenSubKey(@"Software\Classes\MarcEdit.mrkfile");
                            if (oReg == null)
                            {
                                CreateMrkFile(reg);
                            }
                        }
                    }
                    else if (oRegSubkey_Temp != null)
                    {
                        try
                        {
                            reg_sub.DeleteSubKeyTree(@"Software\Classes\.mrk");
                        }
                        catch
                        {
                        }

                        try
                        {
                            reg_sub.DeleteSubKeyTree(@"Software\Classes\MarcEdit.mrkfile");
                        }
                        catch
                        {
                        }
                    }


                    oRegSubkey_Temp = reg_sub.OpenSubKey(@"Software\Classes\.mrk8");
                    // Same pattern for .mrk8. The unchecked branch has no inner try, so a failed
                    // delete here goes to the outer handler, which reports it through RaiseError.
                    if (ck_mrk8_editor.Checked || breset == true)
                    {
                        if (breset == true)
                        {
                            try
                            {
                                RegistryKey n_reg = Registry.ClassesRoot;
                                RegistryKey n_reg2 = n_reg.OpenSubKey(".mrk8");

                                if (n_reg2 != null)
                                {
                                    n_reg.DeleteSubKeyTree(".mrk8");
                                    oRegSubkey_Temp = null;
                                    n_reg.DeleteSubKeyTree("mrk8file");
                                }


                                n_reg2.Close();
                                n_reg.Close();
                            }
                            catch
                            {
                            }
                        }

                        if (oRegSubkey_Temp == null)
                        {
                            oRegSubkey_Temp = reg_sub.CreateSubKey(@"Software\Classes\.mrk8");
                            oRegSubkey_Temp.SetValue("", "MarcEdit.mrk8file");

                            var oReg = reg_sub.OpenSubKey(@"Software\Classes\MarcEdit.mrk8file");
                            if (oReg == null)
                            {
                                CreateMrk8File(reg);
                            }
                        }
                    }
                    else
                    {
                        if (oRegSubkey_Temp != null)
                        {
                            reg_sub.DeleteSubKeyTree(@"Software\Classes\.mrk8");
                            reg_sub.DeleteSubKeyTree(@"Software\Classes\MarcEdit.mrk8file");
                        }
                    }


                    // Only the last key read or created is held here, for .mrk8. The keys opened
                    // for .mrc and .mrk are reassigned without this Close.
                    if (oRegSubkey_Temp != null)
                    {
                        oRegSubkey_Temp.Close();
                    }

                    // The same SHChangeNotify call also runs in the error handler, so it is made
                    // even when a later step throws after earlier keys changed.
                    SHChangeNotify(0x8000000, 0x1000, IntPtr.Zero, IntPtr.Zero);
                }
                catch (Exception ex)
                {
                    SHChangeNotify(0x8000000, 0x1000, IntPtr.Zero, IntPtr.Zero);
                    cglobal.mglobal.RaiseError(ex);
                }
            }
        }

        private void ReadPrimaryFileAssociations()
        {
            // Keys cannot be written when an admin install runs without administrator rights, or
            // off Windows. The checkboxes are disabled, and pictureBox11 is shown to offer an
            // elevated restart.
            if ((!cglobal.mglobal.IsUserAdministrator() && cglobal.mglobal.IsAdminInstall()) ||
                !cglobal.IsWindows)
            {
                ck_mrc.Enabled = false;
                ck_mrk_editor.Enabled = false;
                ck_mrk8_editor.Enabled = false;
                pictureBox11.Visible = true;
                return;
            }


            try
            {
                RegistryKey reg = null;

                // Uses the same hive choice as UpdatePrimaryAssocation, so the checkboxes reflect
                // the keys that method would write.
                if (cglobal.mglobal.IsAdminInstall() == true)
                {
                    reg = Registry.LocalMachine;
                }
                else
                {
                    reg = Registry.CurrentUser;
                }

                RegistryKey reg_mrc =
                    reg.OpenSubKey(@"Software\Classes\.mrc");
                if (reg_mrc != null)
                {
                    // Boxes are only ever checked here, never cleared; a missing key leaves a box
                    // at its designer default.
                    ck_mrc.Checked = true;
                    reg_mrc.Close();
                }

                RegistryKey reg_mrk =
                    reg.OpenSubKey(@"Software\Classes\.mrk");
                if (reg_mrk != null)
                {
                    ck_mrk_editor.Checked = true;
                    reg_mrk.Close();
                }

                RegistryKey reg_mrk8 =
                    reg.OpenSubKey(@"Software\Classes\.mrk8");
                if (reg_mrk8 != null)
                {
                    ck_mrk8_editor.Checked = true;
                    reg_mrk8.Close();
                }

                // Cleared after the checkboxes are set, so UpdatePrimaryAssocation without reset
                // writes nothing until something sets the flag again.
                b_assoc_changed = false;
            }
            catch (Exception ex)
            {
                cglobal.mglobal.RaiseError(ex);
            }
        }

        private void groupBox5_Enter(object sender, EventArgs e)
        {
        }

        private void pictureBox11_Click(object sender, EventArgs e)
        {
            // Relaunches the running executable through the shell with the "runas" verb, which
            // asks for elevation.
            var startInfo_Temp = new ProcessStartInfo(Application.ExecutablePath)
                {UseShellExecute = true, Verb = "runas"};
            try
            {
                Process.Start(startInfo_Temp);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Declined at the elevation prompt: the form stays open.
                return;
            }
            // This form closes only after the elevated process was started.
            base.Close();
        }

        private void pictureBox12_Click(object sender, EventArgs e)
        {
            var sw = new StringBuilder();
            // Builds the text describing the external APIs used and shows it in a non-modal
            // results window.
            sw.Append("OCLC API Information\n\n");
            sw.Append("MarcEdit makes use of the following OCLC API:\n");
            sw.Append(
                "* Registry API -- This is used to retrieve the Registry ID (necessary to create authentication tokens) and resolve OCLC Symbol (as necessary).\n");
            sw.Append(
                "* Metadata API -- This is used to download, update, and create local and master bibliographic and holdings data.\n");
            sw.Append("* Search API -- This is used to search WorldCat");

            var resultsFrm = new frmResults();
            resultsFrm.LoadString(sw.ToString());
            resultsFrm.Show();
        }

        private void lnkWatcher_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowPanel(PWatcherSettings);
        }

        private void lstOCLCProfileBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void lnkAddWatcher_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog receives this form as pCaller. WatchName and Watchfile are cleared first,
            // so values from an earlier dialog cannot be added again.
            var f = new frmBuildWatcherProfile();
            f.pCaller = this;
            WatchName = "";
            Watchfile = "";
            f.ShowDialog();

            // List items are "name<TAB>profile path". SaveWatchers persists them in exactly that
            // form. A dialog closed without saving leaves both empty and adds nothing.
            if (string.IsNullOrEmpty(Watchfile))
                return;
            lstWatcherProfile.Items.Add(WatchName + "\t" + Watchfile);
            SaveWatchers();
        }

        private void lnkDeleteWatcher_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (lstWatcherProfile.SelectedIndex > -1)
            {
                var strItem = lstWatcherProfile.Items[lstWatcherProfile.SelectedIndex].ToString();
                // The part after the tab is the profile file's path, and that file is deleted
                // along with the list entry. An entry without a tab is the path itself.
                strItem = strItem.Substring(strItem.IndexOf('\t') + 1);
                if (File.Exists(strItem))
                {
                    File.Delete(strItem);
                }

                lstWatcherProfile.Items.RemoveAt(lstWatcherProfile.SelectedIndex);
            }
            // Runs even with no selection, rewriting the file from the unchanged list.
            SaveWatchers();
        }

        private void lnkEditWatcher_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (lstWatcherProfile.SelectedIndex > -1)
            {

                var f = new frmBuildWatcherProfile();
                f.pCaller = this;

                var b = lstWatcherProfile.Items[lstWatcherProfile.SelectedIndex].ToString();
                // The part after the tab is the profile path loaded into the dialog. An entry
                // without a tab is loaded whole, as in delete.
                string[] a = b.Split("\t".ToCharArray());
                if (a.Length >= 2)
                {
                    f.LoadProfile(a[1]);
                }
                else
                {
                    f.LoadProfile(b);
                }

                WatchName = "";
                Watchfile = "";
                f.ShowDialog();
                // Unlike add, an edit needs both a name and a file. Otherwise the selected entry
                // stays unchanged.
                if (!(string.IsNullOrEmpty(Watchfile)) && !(string.IsNullOrEmpty(WatchName)))
                {
                    lstWatcherProfile.Items[lstWatcherProfile.SelectedIndex] = WatchName + "\t" + Watchfile;
                    SaveWatchers();
                }
            }
        }

        private void lstWatcherProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void SaveWatchers()
        {
            // Overwrites _watchers.txt as UTF-8 without a byte-order mark, one list entry per line
            // in list order. An empty list leaves an empty file.
            var oSW = new StreamWriter(cglobal.mglobal.ConfigDataPath() + "_watchers.txt", false, new System.Text.UTF8Encoding(false));
            for (var i = 0; i < lstWatcherProfile.Items.Count; i++)
            {
                oSW.WriteLine(lstWatcherProfile.Items[i].ToString());
            }

            oSW.Close();
        }

        private void POCLCAPI_Paint(object sender, PaintEventArgs e)
        {
        }

        private void txtOCLCprincipalIDNS_TextChanged(object sender, EventArgs e)
        {
        }

        private void label50_Click(object sender, EventArgs e)
        {
        }

        private void PWatcherSettings_Paint(object sender, PaintEventArgs e)
        {
        }

        private void rdScheduleMonitor_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing scheduled mode unchecks continuous mode and enables timepicker for the
            // schedule time.
            if (rdScheduleMonitor.Checked)
            {
                rdContinuousMonitor.Checked = false;
                rdScheduleMonitor.Enabled = true;
                timepicker.Enabled = true;
            }
        }

        private void rdContinuousMonitor_CheckedChanged(object sender, EventArgs e)
        {
            // Tests Enabled, not Checked. It therefore runs on every change while the button is
            // enabled, in either direction, and disables timepicker each time.
            if (rdContinuousMonitor.Enabled)
            {
                rdScheduleMonitor.Enabled = true;
                timepicker.Enabled = false;
            }
        }

        private void LnkApplicationFont_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowPanel(PLanguage);
        }

        private void LinkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowPanel(PMarcEditor);
        }

        private void PILSInt_Paint(object sender, PaintEventArgs e)
        {
        }

        private void txtSearchFont_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtSearchFont_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void lnkAddProfile_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmILSProfileWizard f = new frmILSProfileWizard();

            // The list is rebuilt by LoadILSProfiles only when the wizard returns OK; a cancel
            // leaves it as it was.
            if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                LoadILSProfiles();
            }
        }

        private void lnkProfileDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string strItem = "";
            if (lstILSProfiles.SelectedIndex > -1)
            {
                strItem = lstILSProfiles.Items[lstILSProfiles.SelectedIndex].ToString();
            }

            // DeleteILSProfile is called even with no selection, receiving an empty name; the list
            // is changed only when an item is selected.
            DeleteILSProfile(strItem);
            if (lstILSProfiles.SelectedIndex > -1)
            {
                lstILSProfiles.Items.RemoveAt(lstILSProfiles.SelectedIndex);
            }
        }

        private void lnkProfileEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string strItem = "";
            if (lstILSProfiles.SelectedIndex > -1)
            {
                strItem = lstILSProfiles.Items[lstILSProfiles.SelectedIndex].ToString();
            }
            else
            {
                cglobal.mglobal.RaiseError("You must select an item to edit.");
                return;
            }

            frmILSProfileWizard f = new frmILSProfileWizard();
            // The wizard is filled from the selected profile name before showing. A successful
            // save reloads the whole list.
            f.LoadProfile(strItem);
            if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                LoadILSProfiles();
            }
        }

        private void lnkSelectProfile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (lstILSProfiles.SelectedIndex > -1)
            {
                current_ils_profile = lstILSProfiles.Items[lstILSProfiles.SelectedIndex].ToString();
                // Stores the choice under "integrations"/"ils_default_profile" in the integration
                // config. current_ils_profile and the label are updated to match.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_default_profile", current_ils_profile);
                lb_selected_profile.Text = current_ils_profile;
            }
            else
            {
                cglobal.mglobal.RaiseError("You must select a profile.");
            }
        }

        private void picstart_xmleditor_Click(object sender, EventArgs e)
        {
            // Checking the box raises CheckedChanged, so the image goes through the same limit
            // check as the box.
            ckstart_xmleditor.Checked = true;
        }

        private void ckstart_xmleditor_Click(object sender, EventArgs e)
        {
           
        }

        private void ckstart_xmleditor_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_xmleditor.Checked)
            {
                // Setting Checked to true when it is already true raises no event. On failure,
                // setting false raises this handler again with Checked false, which does nothing.
                if (Validate_Start_Option())
                {
                    ckstart_xmleditor.Checked = true;
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                    ckstart_xmleditor.Checked = false;
                }
            }
        }
    }
}
