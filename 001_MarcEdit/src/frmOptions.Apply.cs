/*
 * Handles the options form's start-window, font, path, file-association and integration controls,
 * and saves some of their values. The user may tick up to four start-window items: each
 * CheckedChanged handler calls Validate_Start_Option to enforce the limit, and
 * SaveStartWindowValues packs the ticked items into four numbered settings slots. Custom file
 * associations are written under the current user's registry classes by SaveExtension and removed
 * by DeleteExtension. Both also keep a plain-text list of the extensions in the config data
 * folder, which cmd_file_assoc_view_Click shows. The remaining handlers fill text boxes from
 * pickers, keep paired checkboxes exclusive, or switch groups of controls on and off together.
 */
#region

using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using Timer = System.Timers.Timer;

#endregion

namespace MarcEdit
{
    public partial class frmOptions : Form
    {
        /// <summary>
        /// Saves the ticked start-window items as up to four "Name&lt;tab&gt;label" strings in the
        /// settings slots UserDefined1 to UserDefined4. Checkboxes are read in a fixed order, and
        /// each ticked one takes the next free slot. For example, if only Explorer and Join are
        /// ticked, slot 1 gets "Explorer&lt;tab&gt;" plus its label text, slot 2 gets Join, and
        /// slots 3 and 4 are saved as empty.
        /// </summary>
        private void SaveStartWindowValues()
        {
            string[] sValues;

            // Four slots match the four-item limit kept by Validate_Start_Option; a fifth ticked
            // item would index past the end of this array.
            sValues = new string[4];
            // iIndex is the next free slot, so the items are packed with no gaps, whichever
            // checkboxes are ticked.
            var iIndex = 0;

            if (ckstart_delimited.Checked)
            {
                sValues[iIndex] = "Delimiter\t" + txtstart_Delimiter.Text;
                iIndex++;
            }

            if (ckstart_OpenRefine.Checked)
            {
                sValues[iIndex] = "OpenRefine\t" + txtstart_OpenRefine.Text;
                iIndex++;
            }

            if (ckstart_Explorer.Checked)
            {
                sValues[iIndex] = "Explorer\t" + txtstart_Explorer.Text;
                iIndex++;
            }

            if (ckstart_Harvester.Checked)
            {
                sValues[iIndex] = "Harvester\t" + txtstart_Harvester.Text;
                iIndex++;
            }

            if (ckstart_Z3950.Checked)
            {
                sValues[iIndex] = "Z3950\t" + txtstart_Z3950.Text;
                iIndex++;
            }

            if (ckstart_Join.Checked)
            {
                sValues[iIndex] = "Join\t" + txtstart_Join.Text;
                iIndex++;
            }

            if (ckstart_Split.Checked)
            {
                sValues[iIndex] = "Split\t" + txtstart_Split.Text;
                iIndex++;
            }

            if (ckstart_Merge.Checked)
            {
                sValues[iIndex] = "Merge\t" + txtstart_Merge.Text;
                iIndex++;
            }

            if (ckstart_RDA.Checked)
            {
                sValues[iIndex] = "RDA\t" + txtstart_RDA.Text;
                iIndex++;
            }

            if (ckstart_Validator.Checked)
            {
                sValues[iIndex] = "Validator\t" + txtstart_Validator.Text;
                iIndex++;
            }

            if (ckstart_ExportTab.Checked)
            {
                sValues[iIndex] = "ExportTab\t" + txtstart_ExportTab.Text;
                iIndex++;
            }

            if (ckstart_CallNum.Checked)
            {
                sValues[iIndex] = "CallNum\t" + txtstart_CallNum.Text;
                iIndex++;
            }

            if (ckstart_BatchProcess.Checked)
            {
                sValues[iIndex] = "BatchProcess\t" + txtstart_BatchProcess.Text;
                iIndex++;
            }

            if (ckstart_clustering.Checked)
            {
                sValues[iIndex] = "Clustering\t" + txtstart_Clustering.Text;
                iIndex++;
            }

            if (ckstart_xmleditor.Checked)
            {
                // This is the last checkbox checked, so iIndex is not advanced afterwards.
                sValues[iIndex] = "XmlEditor\t" + txtstart_xmleditor.Text;
            }

            // The loop runs once for each of the four array entries, so every slot is written on
            // every save. A slot left null is saved as an empty string, which clears any item
            // stored there before.
            var i = 0;
            foreach (var sValue in sValues)
            {
                switch (i)
                {
                    case 0:
                        // The same null-or-blank test is repeated for each slot; only the setting
                        // name UserDefined1 to UserDefined4 changes from case to case.
                        if (sValue != null && sValue.Trim().Length > 0)
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined1",
                                sValue);
                        else
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined1", "");
                        i++;
                        break;
                    case 1:
                        if (sValue != null && sValue.Trim().Length > 0)
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined2",
                                sValue);
                        else
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined2", "");
                        i++;
                        break;
                    case 2:
                        if (sValue != null && sValue.Trim().Length > 0)
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined3",
                                sValue);
                        else
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined3", "");
                        i++;
                        break;
                    case 3:
                        if (sValue != null && sValue.Trim().Length > 0)
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined4",
                                sValue);
                        else
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined4", "");
                        i++;
                        break;
                }
            }
        }

        #region "button events"

        /// <summary>
        /// Runs the Apply handler first, so settings are saved while the form's controls still hold
        /// their values. It then sets the OK result and pDidChange and closes the form.
        /// </summary>
        private void cmd_options_ok_Click(object sender, EventArgs e)
        {
            cmd_options_apply_Click(sender, e);
            // apply settings
            DialogResult = DialogResult.OK;
            pDidChange = true;
            Close();
        }

        /// <summary>
        /// Previews the selected font family in the example label and keeps the label's current
        /// size. A SelectedIndex of -1 means nothing is selected, so nothing happens.
        /// </summary>
        private void lst_lang_font_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lst_lang_font.SelectedIndex > -1)
            {
                // If the Font constructor throws for the chosen name, the exception is swallowed
                // and the example label keeps its previous font.
                try
                {
                    var lfont = new Font(lst_lang_font.Items[lst_lang_font.SelectedIndex].ToString(),
                        lb_Example.Font.Size);
                    lb_Example.Font = lfont;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Opens the font dialog seeded with the current editor font and stores the result back as
        /// two list items, name first and then size.
        /// </summary>
        private void cmd_editor_set_font_Click(object sender, EventArgs e)
        {
            var myDialog = new frmFontDialog();
            var fontname = "";
            var fontsize = "";

            // lst_font_props is used as a two-item store, name then size. Any other item count
            // falls back to the default font name and size 10.
            if (lst_font_props.Items.Count == 2)
            {
                fontname = lst_font_props.Items[0].ToString();
                fontsize = lst_font_props.Items[1].ToString();
            }
            else
            {
                fontname = "Arial Unicode MS";
                fontsize = "10";
            }

            // A non-numeric size is reset to "10" before Convert.ToInt32, which would throw on
            // such text.
            if (!cglobal.mglobal.IsNumeric(fontsize, "")) fontsize = "10";
            myDialog.myFont = new Font(fontname, Convert.ToInt32(fontsize), GraphicsUnit.Point);
            // When the dialog is cancelled, the list keeps its previous two items.
            if (myDialog.ShowDialog(this) == DialogResult.OK)
            {
                if (myDialog.myFont != null)
                {
                    fontname = myDialog.myFont.FontFamily.Name;
                    // Convert.ToInt32 on the float size rounds to the nearest whole number, with
                    // ties going to the even number. So 10.5 becomes "10" and 11.5 becomes "12".
                    fontsize = Convert.ToInt32(myDialog.myFont.Size).ToString();
                }
                else
                {
                    // When the dialog returns no Font object, its separate name and size strings
                    // are used instead.
                    fontname = myDialog.FontName;
                    fontsize = myDialog.FontSize;
                }

                // The list is rebuilt with exactly two items so that the Count == 2 check passes
                // the next time the dialog opens.
                lst_font_props.Items.Clear();
                lst_font_props.Items.Add(fontname);
                lst_font_props.Items.Add(fontsize);
            }
        }

        /// <summary>
        /// Resets the stored editor font to the same defaults used when the list is not in its
        /// two-item form.
        /// </summary>
        private void cmd_editor_font_default_Click(object sender, EventArgs e)
        {
            lst_font_props.Items.Clear();
            lst_font_props.Items.Add("Arial Unicode MS");
            lst_font_props.Items.Add("10");
        }

        /// <summary>
        /// The preview size box and its label are enabled only while the preview option is ticked.
        /// </summary>
        private void ckUsePreview_CheckedChanged(object sender, EventArgs e)
        {
            if (ckUsePreview.Checked)
            {
                txtPSize.Enabled = true;
                lb_psize.Enabled = true;
            }
            else
            {
                txtPSize.Enabled = false;
                lb_psize.Enabled = false;
            }
        }


        /// <summary>
        /// Lets the user pick a temp folder and makes the stored path always end in a directory
        /// separator, so that file names can be added to it directly. For example, "C:\tmp" becomes
        /// "C:\tmp\".
        /// </summary>
        private void cmdTmpPath_Click(object sender, EventArgs e)
        {
            var dialog = new BrowseForFolder();

            // The dialog's prompt text comes from the localized dictionary entry used for the
            // split utility's destination folder.
            txt_Temp.Text = dialog.browseDialog(
                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "frmUtilities", "lb_Split_Folder",
                    "Destination Folder:"));
            if (!txt_Temp.Text.EndsWith(Path.DirectorySeparatorChar.ToString()))
                txt_Temp.Text = txt_Temp.Text + Path.DirectorySeparatorChar.ToString();
        }

        /// <summary>
        /// Lets the user choose an editor template file, starting in the template subfolder of the
        /// user data path.
        /// </summary>
        private void cmd_editor_modify_Click(object sender, EventArgs e)
        {
            var sReturn = "";

            sReturn = cglobal.mglobal.OpenFile(
                cglobal.mglobal.UserDataPath() + "template" + Path.DirectorySeparatorChar.ToString(),
                "MarcEdit Template Files (*.mot)|*.mot|All Files *.*|*.*", "mot", "Get Template");
            // An empty return, as on cancel, leaves the current template path unchanged.
            if (sReturn.Length > 0) txt_editor_template.Text = sReturn;
        }

        /// <summary>
        /// Resets the template path to normal.mot in the template subfolder of the user data path.
        /// </summary>
        private void cmd_editor_template_default_Click(object sender, EventArgs e)
        {
            txt_editor_template.Text = cglobal.mglobal.UserDataPath() + "template" + Path.DirectorySeparatorChar +
                                       "normal.mot";
        }

        /// <summary>
        /// Lets the user pick an XSLT file from the XSLT path and puts it in the engine XSLT box;
        /// an empty return leaves the box unchanged.
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            var sReturn = "";
            var myPath = "";
            myPath = cglobal.mglobal.XSLTPath();
            sReturn = cglobal.mglobal.OpenFile(myPath, "XSLT Files (*.xsl)|*.xsl|All Files (*.*)|*.*", "xsl",
                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), false, true);
            if (sReturn.Length != 0) txt_engine_xslt.Text = sReturn;
        }

        private void ckUpdates_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void groupBox3_Enter(object sender, EventArgs e)
        {
        }

        private void ck_update_schedule_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void tb_updates_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Asks the user to confirm, then registers a custom file extension to open in one of three
        /// modes chosen by the radio buttons.
        /// </summary>
        private void cmd_file_assoc_save_Click(object sender, EventArgs e)
        {
            // Trims leading and trailing dots and spaces, so " .mrc " and "mrc" both become "mrc".
            var sExtension = txt_file_assoc.Text.Trim(". ".ToCharArray());
            var command = "";

            if (sExtension.Length == 0)
            {
                cglobal.mglobal.RaiseMessage("You cannot leave the extension value blank.");
                return;
            }

            // If no radio button is ticked, command stays empty. SaveExtension's default branch
            // then maps it to the editor mode, and the confirmation text ends with an empty name.
            if (rd_file_assoc_breaker.Checked)
                command = "MarcBreaker";
            else if (rd_file_assoc_maker.Checked)
                command = "MarcMaker";
            else if (rd_file_assoc_editor.Checked) command = "MarcEditor";

            // Only Yes goes on to save; No and Cancel both leave the registry and the list
            // untouched.
            if (MessageBox.Show(
                    "Are you sure you want to assign the following extension: " + sExtension + " to the " + command,
                    "Custom File Associations", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                if (SaveExtension(sExtension, command))
                    cglobal.mglobal.RaiseMessage("Extension has been saved and activated.");
                else
                    cglobal.mglobal.RaiseMessage(
                        "Extension processing encountered a problem -- your extension may not have been activated.");
            }
        }

        /// <summary>
        /// Writes a per-user file association under HKEY_CURRENT_USER\Software\Classes and adds the
        /// extension to the extensions.txt list. It returns true on success; on any exception it
        /// reports the error and returns false.
        /// </summary>
        private bool SaveExtension(string extension, string type)
        {
            var sFiletype = "";
            var sCommand = "";
            // type is matched without regard to case. An unknown or empty type gets the editor
            // file type and the /e switch.
            switch (type.ToLower())
            {
                case "marcbreaker":
                    sFiletype = "MarcBreaker";
                    sCommand = "/b \"%1\"";
                    break;
                case "marcmaker":
                    sFiletype = "MarcMaker";
                    sCommand = "/m \"%1\"";
                    break;
                case "marceditor":
                    sFiletype = "MarcEditor";
                    sCommand = "/e \"%1\"";
                    break;
                default:
                    sFiletype = "MarcEditor";
                    sCommand = "/e \"%1\"";
                    break;
            }

            try
            {
                var key = Registry.CurrentUser;
                // The ".ext" key's default value names the file type key created next, so Windows
                // can go from the extension to its description, icon and open command.
                var ext = key.CreateSubKey("Software\\Classes\\." + extension);
                ext.SetValue("", "MarcEdit." + extension);

                var type_key = key.CreateSubKey("Software\\Classes\\MarcEdit." + extension);
                type_key.SetValue("", "MarcEdit " + sFiletype + " File");

                var icon = type_key.CreateSubKey("DefaultIcon");
                // The icon path is built from the application path, so the icon file must exist in
                // the icons folder there.
                icon.SetValue("",
                    cglobal.mglobal.AppPath() + "icons" + Path.DirectorySeparatorChar + "M_Generic.ico");

                var shell = type_key.CreateSubKey("shell");
                var open = shell.CreateSubKey("open");
                var sub = open.CreateSubKey("command");
                // The open command quotes both the executable path and %1, so paths with spaces
                // survive. For example, extension "mrc" in breaker mode gets the executable path
                // in quotes followed by /b "%1".
                sub.SetValue("", "\"" + cglobal.mglobal.AppPath() + "marcedit.exe\" " + sCommand);
                sub.Close();
                open.Close();
                shell.Close();
                icon.Close();
                type_key.Close();
                ext.Close();
                key.Close();

                //Check to see if the extensions.txt file exists... If it does, expand it, if it doesn't, create it
                var sExtensions = "";
                var sExt = "";

                // The existing list is reread and only its non-blank lines are kept, so blank
                // lines drop out each time the file is rewritten.
                if (File.Exists(cglobal.mglobal.ConfigDataPath() + "extensions.txt"))
                {
                    var srFile = new StreamReader(cglobal.mglobal.ConfigDataPath() + "extensions.txt", false);

                    while (srFile.Peek() > -1)
                    {
                        sExt = srFile.ReadLine();
                        if (sExt.Trim().Length > 0) sExtensions = sExtensions + sExt + Environment.NewLine;
                    }

                    srFile.Close();
                }

                // The file is rewritten in full: the kept lines, then the new extension as the
                // last line.
                var swFile = new StreamWriter(cglobal.mglobal.ConfigDataPath() + "extensions.txt");
                swFile.Write(sExtensions);
                swFile.WriteLine(extension);
                swFile.Close();
                // The shell is notified only after both the registry and the list are updated. If
                // an earlier step throws, this line is not reached.
                SHChangeNotify(0x08000000, 0x1000, IntPtr.Zero, IntPtr.Zero);
                return true;
            }
            catch (Exception err)
            {
                cglobal.mglobal.RaiseError(err);
                return false;
            }
        }

        /// <summary>
        /// Convenience overload for callers that don't need the debug text. It runs in non-silent
        /// mode, so errors show in a results window.
        /// </summary>
        private bool DeleteExtension(string extension)
        {
            var sDebug = "";
            return DeleteExtension(extension, out sDebug);
        }

        /// <summary>
        /// Removes the extension's registry keys and its entry in extensions.txt. sDebug gathers
        /// the key paths being deleted so that an error report shows how far the deletion got. With
        /// bsilent set, no window is shown and sDebug holds the exception text instead.
        /// </summary>
        private bool DeleteExtension(string extension, out string sDebug, bool bsilent = false)
        {
            sDebug = "";

            try
            {
                var OldExtensionKey = Registry.CurrentUser;
                // Each key is checked with OpenSubKey before deletion, so an extension that was
                // never registered skips that step instead of throwing.
                if (OldExtensionKey.OpenSubKey("Software\\Classes\\." + extension) != null)
                {
                    sDebug = sDebug + Registry.CurrentUser + "\\Software\\Classes\\." + extension + "\n";
                    // DeleteSubKey removes only the ".ext" key itself, while the file type key
                    // below uses DeleteSubKeyTree so its DefaultIcon and shell subkeys go with it.
                    OldExtensionKey.DeleteSubKey("Software\\Classes\\." + extension);
                }

                if (OldExtensionKey.OpenSubKey("Software\\Classes\\MarcEdit." + extension) != null)
                {
                    sDebug = sDebug + Registry.CurrentUser + "Software\\Classes\\MarcEdit." + extension + "\n";
                    OldExtensionKey.DeleteSubKeyTree("Software\\Classes\\MarcEdit." + extension);
                }

                string sExtensions = "";
                if (File.Exists(cglobal.mglobal.ConfigDataPath() + "extensions.txt"))
                {
                    StreamReader read = new StreamReader(cglobal.mglobal.ConfigDataPath() + "extensions.txt", false);
                    sExtensions = read.ReadToEnd();
                    read.Close();
                }
                // Splitting on "\n" alone leaves a trailing "\r" on lines written with
                // Environment.NewLine. The comparison below trims each line so those lines still
                // match.
                string[] arrFiles = sExtensions.Split("\n".ToCharArray());

                sExtensions = "";
                for (int x = 0; x < arrFiles.Length; x++)
                {
                    // Matching ignores case, so deleting "MRC" also removes a line reading "mrc".
                    // Every matching line is dropped, not only the first.
                    if (arrFiles[x].Trim().ToLower() != extension.ToLower())
                    {
                        // Blank lines, including the empty piece after the final newline, are not
                        // written back.
                        if (arrFiles[x].Trim().Length > 0)
                            sExtensions = sExtensions + arrFiles[x] + Environment.NewLine;
                    }
                    else
                        arrFiles[x] = "";
                }

                StreamWriter write =
                    new StreamWriter(cglobal.mglobal.ConfigDataPath() + "extensions.txt");
                write.Write(sExtensions);
                write.Close();
                // sDebug is cleared on success, so callers only get text from it when something
                // failed.
                sDebug = "";
                SHChangeNotify(0x08000000, 0x1000, IntPtr.Zero, IntPtr.Zero);
                return true;
            }
            catch (Exception err)
            {
                // In non-silent mode the failure is shown in a non-modal results window with the
                // key paths gathered so far and the full exception.
                if (!bsilent)
                {
                    frmResults thisForm = new frmResults();
                    thisForm.LoadString("Error Deleting Key/Key Tree values (" + sDebug + ")\n" +
                                          err.ToString() + "\n");
                    thisForm.Show();
                }
                else
                    sDebug = err.ToString();

                return false;
            }
        }

        #endregion

        /// <summary>
        /// Deletes the association for the extension typed in the box, after the same blank check
        /// and dot/space trimming used when saving.
        /// </summary>
        private void cmd_file_assoc_delete_Click(object sender, EventArgs e)
        {
            var sExtension = txt_file_assoc.Text.Trim(". ".ToCharArray());

            if (sExtension.Length == 0)
            {
                cglobal.mglobal.RaiseMessage("You cannot leave the extension value blank.");
                return;
            }

            // The call uses the non-silent overload, so a failure appears in a results window.
            // Success shows no message.
            if (MessageBox.Show("Are you sure you want to delete the following file association:",
                    "Custom File Associations", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                DeleteExtension(sExtension);
        }

        /// <summary>
        /// Shows the raw contents of extensions.txt in a non-modal results window, or a message if
        /// the file does not exist.
        /// </summary>
        private void cmd_file_assoc_view_Click(object sender, EventArgs e)
        {
            var myResults = new frmResults();
            if (File.Exists(cglobal.mglobal.ConfigDataPath() + "extensions.txt"))
            {
                var reader = new StreamReader(cglobal.mglobal.ConfigDataPath() + "extensions.txt", false);
                var sExtensions = reader.ReadToEnd();
                reader.Close();
                myResults.rEdit.Text = sExtensions;
                myResults.StartPosition = FormStartPosition.WindowsDefaultLocation;
                myResults.Show();
            }
            else
            {
                cglobal.mglobal.RaiseMessage("No custom file associations found.");
            }
        }

        /// <summary>
        /// Only records that an association checkbox changed; nothing is written to the registry
        /// here.
        /// </summary>
        private void ck_mrc_CheckedChanged(object sender, EventArgs e)
        {
            b_assoc_changed = true;
        }

        /// <summary>
        /// Same as the other association checkboxes: it only sets the change flag.
        /// </summary>
        private void ck_mrk_editor_CheckedChanged(object sender, EventArgs e)
        {
            b_assoc_changed = true;
        }

        /// <summary>
        /// Same as the other association checkboxes: it only sets the change flag.
        /// </summary>
        private void ck_mrk8_editor_CheckedChanged(object sender, EventArgs e)
        {
            b_assoc_changed = true;
        }

        private void ck_engine_namespace_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the two save-encoding checkboxes exclusive. Unticking the other box fires its
        /// handler, whose unticked branch does nothing, so the two never loop.
        /// </summary>
        private void cksaveutf8_CheckedChanged(object sender, EventArgs e)
        {
            if (cksaveutf8.Checked) ckCompileMarc8.Checked = false;
        }

        /// <summary>
        /// The other half of the exclusive pair: ticking this box unticks the UTF-8 save option.
        /// </summary>
        private void ckCompileMarc8_CheckedChanged(object sender, EventArgs e)
        {
            if (ckCompileMarc8.Checked) cksaveutf8.Checked = false;
        }

        /// <summary>
        /// Turns all the integration profile controls on or off together, following the enable
        /// checkbox.
        /// </summary>
        private void ck_ils_enable_CheckedChanged(object sender, EventArgs e)
        {
            var enable = false;
            enable = ck_ils_enable.Checked;

            label11.Enabled = enable;
            lb_selected_profile.Enabled = enable;

            label10.Enabled = enable;
            lstILSProfiles.Enabled = enable;
            lnkAddProfile.Enabled = enable;
            lnkProfileEdit.Enabled = enable;
            lnkProfileDelete.Enabled = enable;
            lnkSelectProfile.Enabled = enable;

            tableLayoutPanel1.Enabled = enable;
            pictureBox15.Enabled = enable;
            pictureBox16.Enabled = enable;
            pictureBox17.Enabled = enable;
        }

        private void lst_ils_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void ck_ils_z3950_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the Z39.50 preferences dialog for the server linked to the current integration
        /// profile, if there is one.
        /// </summary>
        private void lnk_ils_z3950_edit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var id = "";
            // The settings key is "ils_" plus the profile name and "z3950_id". So the default
            // profile reads "ils_z3950_id", while a profile named "main" reads "ils_mainz3950_id".
            var tag = "ils_";
            if (current_ils_profile != "default")
                tag += current_ils_profile;
            // "-1" is the fallback when no id is stored, and it makes the check below skip the
            // dialog.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", tag + "z3950_id", "-1",
                ref id);
            try
            {
                // Convert.ToInt32 throws on non-numeric text. The empty catch turns that into
                // doing nothing, so a bad id never opens a dialog.
                if (Convert.ToInt32(id) > -1)
                {
                    var z3950Preferences = new frm_z3950_preferences();
                    z3950Preferences._id = id;
                    z3950Preferences.LoadRecord(id, "");
                    z3950Preferences.ShowDialog();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lets the user rename this start-window item's label through an input box seeded with the
        /// current text. An empty result, as on cancel or blank input, keeps the old label.
        /// </summary>
        private void txtstart_Delimiter_Click(object sender, EventArgs e)
        {
            var sOut = "";
            InputBox.ShowInputBox(txtstart_Delimiter.Text, "Update Label Text", out sOut);
            if (sOut.Length > 0) txtstart_Delimiter.Text = sOut;
        }

        /// <summary>
        /// Same rename pattern as the delimited item, applied to this item's label.
        /// </summary>
        private void txtstart_Explorer_Click(object sender, EventArgs e)
        {
            var sOut = "";
            InputBox.ShowInputBox(txtstart_Explorer.Text, "Update Label Text", out sOut);
            if (sOut.Length > 0) txtstart_Explorer.Text = sOut;
        }

        /// <summary>
        /// Same rename pattern; an empty result keeps the label.
        /// </summary>
        private void txtstart_Harvester_Click(object sender, EventArgs e)
        {
            var sOut = "";
            InputBox.ShowInputBox(txtstart_Harvester.Text, "Update Label Text", out sOut);
            if (sOut.Length > 0) txtstart_Harvester.Text = sOut;
        }

        /// <summary>
        /// Same rename pattern; an empty result keeps the label.
        /// </summary>
        private void txtstart_Z3950_Click(object sender, EventArgs e)
        {
            var sOut = "";
            InputBox.ShowInputBox(txtstart_Z3950.Text, "Update Label Text", out sOut);
            if (sOut.Length > 0) txtstart_Z3950.Text = sOut;
        }

        /// <summary>
        /// Same rename pattern; an empty result keeps the label.
        /// </summary>
        private void txtstart_Join_Click(object sender, EventArgs e)
        {
            var sOut = "";
            InputBox.ShowInputBox(txtstart_Join.Text, "Update Label Text", out sOut);
            if (sOut.Length > 0) txtstart_Join.Text = sOut;
        }

        /// <summary>
        /// Same rename pattern; an empty result keeps the label.
        /// </summary>
        private void txtstart_Split_Click(object sender, EventArgs e)
        {
            var sOut = "";
            InputBox.ShowInputBox(txtstart_Split.Text, "Update Label Text", out sOut);
            if (sOut.Length > 0) txtstart_Split.Text = sOut;
        }

        /// <summary>
        /// Same rename pattern; an empty result keeps the label.
        /// </summary>
        private void txtstart_Merge_Click(object sender, EventArgs e)
        {
            var sOut = "";
            InputBox.ShowInputBox(txtstart_Merge.Text, "Update Label Text", out sOut);
            if (sOut.Length > 0) txtstart_Merge.Text = sOut;
        }

        /// <summary>
        /// Same rename pattern; an empty result keeps the label.
        /// </summary>
        private void txtstart_RDA_Click(object sender, EventArgs e)
        {
            var sOut = "";
            InputBox.ShowInputBox(txtstart_RDA.Text, "Update Label Text", out sOut);
            if (sOut.Length > 0) txtstart_RDA.Text = sOut;
        }

        /// <summary>
        /// Same rename pattern; an empty result keeps the label.
        /// </summary>
        private void txtstart_Validator_Click(object sender, EventArgs e)
        {
            var sOut = "";
            InputBox.ShowInputBox(txtstart_Validator.Text, "Update Label Text", out sOut);
            if (sOut.Length > 0) txtstart_Validator.Text = sOut;
        }

        /// <summary>
        /// Clicking the item's picture flips its checkbox. Ticking it this way still goes through
        /// the CheckedChanged handler and its four-item limit.
        /// </summary>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            if (!ckstart_delimited.Checked)
                ckstart_delimited.Checked = true;
            else
                ckstart_delimited.Checked = false;
        }

        /// <summary>
        /// Flips the checkbox, so the four-item check in its CheckedChanged handler still applies.
        /// </summary>
        private void pictstart_Explorer_Click(object sender, EventArgs e)
        {
            if (!ckstart_Explorer.Checked)
                ckstart_Explorer.Checked = true;
            else
                ckstart_Explorer.Checked = false;
        }

        /// <summary>
        /// Flips the checkbox, so the four-item check still applies.
        /// </summary>
        private void pictstart_Harvester_Click(object sender, EventArgs e)
        {
            if (!ckstart_Harvester.Checked)
                ckstart_Harvester.Checked = true;
            else
                ckstart_Harvester.Checked = false;
        }

        /// <summary>
        /// Flips the checkbox, so the four-item check still applies.
        /// </summary>
        private void pictstart_Z3950_Click(object sender, EventArgs e)
        {
            if (!ckstart_Z3950.Checked)
                ckstart_Z3950.Checked = true;
            else
                ckstart_Z3950.Checked = false;
        }

        /// <summary>
        /// Flips the checkbox, so the four-item check still applies.
        /// </summary>
        private void pictstart_Join_Click(object sender, EventArgs e)
        {
            if (!ckstart_Join.Checked)
                ckstart_Join.Checked = true;
            else
                ckstart_Join.Checked = false;
        }

        /// <summary>
        /// Flips the checkbox, so the four-item check still applies.
        /// </summary>
        private void pictstart_Split_Click(object sender, EventArgs e)
        {
            if (!ckstart_Split.Checked)
                ckstart_Split.Checked = true;
            else
                ckstart_Split.Checked = false;
        }

        /// <summary>
        /// Flips the checkbox, so the four-item check still applies.
        /// </summary>
        private void pictstart_Merge_Click(object sender, EventArgs e)
        {
            if (!ckstart_Merge.Checked)
                ckstart_Merge.Checked = true;
            else
                ckstart_Merge.Checked = false;
        }

        /// <summary>
        /// Flips the checkbox, so the four-item check still applies.
        /// </summary>
        private void pictstart_RDA_Click(object sender, EventArgs e)
        {
            if (!ckstart_RDA.Checked)
                ckstart_RDA.Checked = true;
            else
                ckstart_RDA.Checked = false;
        }

        /// <summary>
        /// Flips the checkbox, so the four-item check still applies.
        /// </summary>
        private void pictstart_Validator_Click(object sender, EventArgs e)
        {
            if (!ckstart_Validator.Checked)
                ckstart_Validator.Checked = true;
            else
                ckstart_Validator.Checked = false;
        }

        /// <summary>
        /// Runs after the box's state has changed, so a fresh tick is already in the count. Over
        /// the limit, the tick is undone; that fires this handler again with Checked false, which
        /// does nothing. Unticking never needs a check.
        /// </summary>
        private void ckstart_delimited_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_delimited.Checked)
            {
                if (Validate_Start_Option())
                {
                    // The box is already ticked here, so setting true again changes nothing and
                    // raises no new event.
                    ckstart_delimited.Checked = true;
                }
                else
                {
                    cglobal.mglobal.RaiseMessage(
                        "Only four items can be selected.  Unselect on of the options, then reselect");
                    ckstart_delimited.Checked = false;
                }
            }
        }

        /// <summary>
        /// Counts every ticked start-window checkbox, including the one just ticked, and allows the
        /// tick only while the count is at most four. For example, with four boxes ticked, a fifth
        /// tick makes the count 5 and returns false.
        /// </summary>
        private bool Validate_Start_Option()
        {
            int iICount = 0;

            if (ckstart_clustering.Checked)
                iICount++;
            if (ckstart_BatchProcess.Checked)
                iICount++;
            if (ckstart_OpenRefine.Checked)
                iICount++;
            if (ckstart_CallNum.Checked)
                iICount++;
            if (ckstart_ExportTab.Checked)
                iICount++;
            if (ckstart_delimited.Checked)
                iICount++;
            if (ckstart_Explorer.Checked)
                iICount++;
            if (ckstart_Harvester.Checked)
                iICount++;
            if (ckstart_Join.Checked)
                iICount++;
            if (ckstart_Merge.Checked)
                iICount++;
            if (ckstart_RDA.Checked)
                iICount++;
            if (ckstart_Split.Checked)
                iICount++;
            if (ckstart_Validator.Checked)
                iICount++;
            if (ckstart_Z3950.Checked)
                iICount++;
            if (ckstart_xmleditor.Checked)
                iICount++;

            if (iICount < 5)
                return true;
            return false;
        }

        /// <summary>
        /// Same four-item check as the delimited item; over the limit, the tick is undone and a
        /// message is shown.
        /// </summary>
        private void ckstart_Explorer_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_Explorer.Checked)
            {
                if (Validate_Start_Option())
                {
                    ckstart_Explorer.Checked = true;
                }
                else
                {
                    cglobal.mglobal.RaiseMessage(
                        "Only four items can be selected.  Unselect on of the options, then reselect");
                    ckstart_Explorer.Checked = false;
                }
            }
        }

        /// <summary>
        /// Same four-item check; over the limit, the tick is undone.
        /// </summary>
        private void ckstart_Harvester_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_Harvester.Checked)
            {
                if (Validate_Start_Option())
                {
                    ckstart_Harvester.Checked = true;
                }
                else
                {
                    cglobal.mglobal.RaiseMessage(
                        "Only four items can be selected.  Unselect on of the options, then reselect");
                    ckstart_Harvester.Checked = false;
                }
            }
        }

        /// <summary>
        /// Same four-item check; over the limit, the tick is undone.
        /// </summary>
        private void ckstart_Z3950_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_Z3950.Checked)
            {
                if (Validate_Start_Option())
                {
                    ckstart_Z3950.Checked = true;
                }
                else
                {
                    cglobal.mglobal.RaiseMessage(
                        "Only four items can be selected.  Unselect on of the options, then reselect");
                    ckstart_Z3950.Checked = false;
                }
            }
        }

        /// <summary>
        /// Same four-item check; over the limit, the tick is undone.
        /// </summary>
        private void ckstart_Join_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_Join.Checked)
            {
                if (Validate_Start_Option())
                {
                    ckstart_Join.Checked = true;
                }
                else
                {
                    cglobal.mglobal.RaiseMessage(
                        "Only four items can be selected.  Unselect on of the options, then reselect");
                    ckstart_Join.Checked = false;
                }
            }
        }

        /// <summary>
        /// Same four-item check; over the limit, the tick is undone.
        /// </summary>
        private void ckstart_Split_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_Split.Checked)
            {
                if (Validate_Start_Option())
                {
                    ckstart_Split.Checked = true;
                }
                else
                {
                    cglobal.mglobal.RaiseMessage(
                        "Only four items can be selected.  Unselect on of the options, then reselect");
                    ckstart_Split.Checked = false;
                }
            }
        }

        /// <summary>
        /// Same four-item check; over the limit, the tick is undone.
        /// </summary>
        private void ckstart_Merge_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_Merge.Checked)
            {
                if (Validate_Start_Option())
                {
                    ckstart_Merge.Checked = true;
                }
                else
                {
                    cglobal.mglobal.RaiseMessage(
                        "Only four items can be selected.  Unselect on of the options, then reselect");
                    ckstart_Merge.Checked = false;
                }
            }
        }

        /// <summary>
        /// Same four-item check; over the limit, the tick is undone.
        /// </summary>
        private void ckstart_RDA_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_RDA.Checked)
            {
                if (Validate_Start_Option())
                {
                    ckstart_RDA.Checked = true;
                }
                else
                {
                    cglobal.mglobal.RaiseMessage(
                        "Only four items can be selected.  Unselect on of the options, then reselect");
                    ckstart_RDA.Checked = false;
                }
            }
        }

        /// <summary>
        /// Same four-item check; over the limit, the tick is undone.
        /// </summary>
        private void ckstart_Validator_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_Validator.Checked)
            {
                if (Validate_Start_Option())
                {
                    ckstart_Validator.Checked = true;
                }
                else
                {
                    cglobal.mglobal.RaiseMessage(
                        "Only four items can be selected.  Unselect on of the options, then reselect");
                    ckstart_Validator.Checked = false;
                }
            }
        }

        /// <summary>
        /// Same four-item check; over the limit, the tick is undone.
        /// </summary>
        private void ckstart_ExportTab_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_ExportTab.Checked)
            {
                if (Validate_Start_Option())
                {
                    ckstart_ExportTab.Checked = true;
                }
                else
                {
                    cglobal.mglobal.RaiseMessage(
                        "Only four items can be selected.  Unselect on of the options, then reselect");
                    ckstart_ExportTab.Checked = false;
                }
            }
        }

        /// <summary>
        /// Flips the checkbox, so the four-item check still applies.
        /// </summary>
        private void pictstart_ExportTab_Click(object sender, EventArgs e)
        {
            if (!ckstart_ExportTab.Checked)
                ckstart_ExportTab.Checked = true;
            else
                ckstart_ExportTab.Checked = false;
        }

        /// <summary>
        /// Same rename pattern; an empty result keeps the label.
        /// </summary>
        private void txtstart_ExportTab_Click(object sender, EventArgs e)
        {
            var sOut = "";
            InputBox.ShowInputBox(txtstart_ExportTab.Text, "Update Label Text", out sOut);
            if (sOut.Length > 0) txtstart_ExportTab.Text = sOut;
        }

        /// <summary>
        /// Same four-item check; over the limit, the tick is undone.
        /// </summary>
        private void ckstart_CallNum_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_CallNum.Checked)
            {
                if (Validate_Start_Option())
                {
                    ckstart_CallNum.Checked = true;
                }
                else
                {
                    cglobal.mglobal.RaiseMessage(
                        "Only four items can be selected.  Unselect on of the options, then reselect");
                    ckstart_CallNum.Checked = false;
                }
            }
        }

        /// <summary>
        /// Flips the checkbox, so the four-item check still applies.
        /// </summary>
        private void pictstart_CallNum_Click(object sender, EventArgs e)
        {
            if (!ckstart_CallNum.Checked)
                ckstart_CallNum.Checked = true;
            else
                ckstart_CallNum.Checked = false;
        }

        /// <summary>
        /// Same rename pattern; an empty result keeps the label.
        /// </summary>
        private void txtstart_CallNum_Click(object sender, EventArgs e)
        {
            var sOut = "";
            InputBox.ShowInputBox(txtstart_CallNum.Text, "Update Label Text", out sOut);
            if (sOut.Length > 0) txtstart_CallNum.Text = sOut;
        }

        /// <summary>
        /// Same four-item check; over the limit, the tick is undone.
        /// </summary>
        private void ckstart_BatchProcess_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_BatchProcess.Checked)
            {
                if (Validate_Start_Option())
                {
                    ckstart_BatchProcess.Checked = true;
                }
                else
                {
                    cglobal.mglobal.RaiseMessage(
                        "Only four items can be selected.  Unselect on of the options, then reselect");
                    ckstart_BatchProcess.Checked = false;
                }
            }
        }

        /// <summary>
        /// Flips the checkbox, so the four-item check still applies.
        /// </summary>
        private void pictstart_BatchProcess_Click(object sender, EventArgs e)
        {
            if (!ckstart_BatchProcess.Checked)
                ckstart_BatchProcess.Checked = true;
            else
                ckstart_BatchProcess.Checked = false;
        }

        /// <summary>
        /// Same rename pattern; an empty result keeps the label.
        /// </summary>
        private void txtstart_BatchProcess_Click(object sender, EventArgs e)
        {
            var sOut = "";
            InputBox.ShowInputBox(txtstart_BatchProcess.Text, "Update Label Text", out sOut);
            if (sOut.Length > 0) txtstart_BatchProcess.Text = sOut;
        }

        /// <summary>
        /// Opens a fixed web page with the system's default handler through Process.Start.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.worldcat.org/config");
        }

        /// <summary>
        /// Removes tag-like spans from the text. The lazy pattern matches from each "&lt;" to the
        /// nearest "&gt;", so "&lt;b&gt;x&lt;/b&gt;" becomes "x". Because "." does not match a
        /// newline, a tag split across lines is left in place, and a "&lt;" with no later "&gt;" is
        /// kept.
        /// </summary>
        private string StripHTML(string inputString)
        {
            const string pattern = @"<.*?>";
            return Regex.Replace(inputString, pattern, string.Empty);
        }
    }
}
