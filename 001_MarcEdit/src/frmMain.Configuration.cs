/*
 * Builds a material-type report from a MARC file and handles several main-window menu, link and
 * button actions. The report converts a binary MARC file to a temporary mnemonic text file when
 * needed. It then reads the file line by line: each leader line picks a category, and the 008 and
 * 245 lines of that record add form counts under that category. The counts are sorted and shown in
 * a results window. The other handlers reset or import configuration data, schedule an OAI harvest
 * through the Windows Task Scheduler, toggle a collapsible group box, and route help-list choices
 * and quick-connect buttons to web pages or other tools and forms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.IO;
using System.Configuration;
using System.Windows.Forms;
using System.Resources;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Collections;
using ICSharpCode.SharpZipLib;
using System.Linq;

using MarcEdit;
using System.Net.Http;
using Newtonsoft.Json;

namespace MarcEdit
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        #region Form/member variables
        /// <summary>
        /// Size unit labels ordered from smallest to largest, with bytes first.
        /// </summary>
        private static readonly string[] SizeSuffixes = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };

        #endregion

        #region Types
        //change so that these values can't be messes with
        private enum opt_type
        {
            breaker,
            maker,
            mxml,
            xmarc
        }
        #endregion

        #region Y-Button Reports
        /// <summary>
        /// Counts records per material category, taken from leader bytes 06 and 07, plus per-form
        /// counts. A form comes from the 008 form-of-item byte or, failing that, from 245 $h. The
        /// counts are written to a frmResults window as indented text.
        /// </summary>
        private void materialTypeReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // material_count is seeded with all eight categories at zero, so the unboxing
            // increments below always find a key. Form counts start empty and are added the first
            // time each one is seen.
            Hashtable material_count = new Hashtable();
            Hashtable material_form_count = new Hashtable();
            material_count.Add("Books", 0);
            material_count.Add("Continuing Resources", 0);
            material_count.Add("Visual Materials", 0);
            material_count.Add("Mixed Materials", 0);
            material_count.Add("Maps", 0);
            material_count.Add("Scores", 0);
            material_count.Add("Sound Recordings", 0);
            material_count.Add("Computer Files", 0);

            string filename = "";
            string line = "";
            string ldr = "";
            string form = "";
            bool SkipLongID = false;
            string current_type = "";
            string mnemonic_file = "";
            string original_file = "";
            // Reads the last-used open location from the settings so the file dialog starts there.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref original_file);
            mnemonic_file = cglobal.mglobal.OpenFile(original_file, "MARC Files (*.mrc)|*.mrc|MARC-8 MARC File (*.mrc)|*.mrc|UTF-8 MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*", "*.mrc", "Select File for Report");
            if (String.IsNullOrEmpty(mnemonic_file))
                return;

            if (!File.Exists(mnemonic_file))
            {
                cglobal.mglobal.RaiseError("Defined file does not appear to exist.");
                return;
            }

            frmStatus status = new frmStatus();
            status.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/title", "MarcEdit: Generating Report");
            status.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/status_window", "Generating Report...Please wait.");
            status.Show();
            System.Windows.Forms.Application.DoEvents();				//allow the message to appear.

            // Non-mnemonic input is converted by ReadMarc into a temporary mnemonic file. From
            // then on filename and mnemonic_file differ, and that difference is what triggers the
            // temp-file deletion after the report is built.
            if (!cglobal.mglobal.IsMnemonicFile(mnemonic_file))
            {
                int rc = 0;
                filename = cglobal.mglobal.GenerateTempFile("");
                cglobal.mglobal.CreateMARCEngine().ReadMarc(ref mnemonic_file, ref filename, out rc);
            }
            else
                filename = mnemonic_file;

            // The converted or chosen text is read as UTF-8 without a byte-order mark.
            StreamReader sr = new StreamReader(filename, new UTF8Encoding(false), false);
            while (sr.Peek() > -1)
            {
                line = sr.ReadLine();
                if (line.Trim().Length > 0)
                {
                    // The leader line can be tagged either =LDR or =000. Both are compared in
                    // lower case, so case does not matter.
                    if (line.Substring(0, 4).ToLower() == "=ldr" || line.Substring(0, 4).ToLower() == "=000")
                    {
                        // In the mnemonic layout, the tag and two spaces take six characters.
                        // Index 12 is therefore leader byte 06 (type of record) and index 13 is
                        // leader byte 07 (bibliographic level).
                        ldr = line.Substring(12, 1);
                        form = line.Substring(13, 1);
                        // Reset for each record, so that a 245 $h counts unless this record's 008
                        // has already supplied a form.
                        SkipLongID = false;
                        // Leader codes with no case leave the counts alone and also leave
                        // current_type unchanged. Later 008 and 245 lines in that record are then
                        // filed under the previous record's category.
                        switch (ldr.ToLower())
                        {
                            case "a":
                            case "t":
                                // For type a or t, a level of a, c, d or m counts as Books and any
                                // other level counts as Continuing Resources. For example, leader
                                // 06 'a' with 07 's' goes to Continuing Resources.
                                Regex TestRegEX = new Regex("[acdm]");
                                if (TestRegEX.IsMatch(form))
                                {
                                    material_count["Books"] = (int)material_count["Books"] + 1;
                                    current_type = "Books";
                                }
                                else
                                {
                                    material_count["Continuing Resources"] = (int)material_count["Continuing Resources"] + 1;
                                    current_type = "Continuing Resources";
                                }
                                break;
                            case "g":
                            case "k":
                            case "r":
                            case "o":
                                material_count["Visual Materials"] = (int)material_count["Visual Materials"] + 1;
                                current_type = "Visual Materials";
                                break;
                            case "p":
                                material_count["Mixed Materials"] = (int)material_count["Mixed Materials"] + 1;
                                current_type = "Mixed Materials";
                                break;
                            case "e":
                            case "f":
                                material_count["Maps"] = (int)material_count["Maps"] + 1;
                                current_type = "Maps";
                                break;
                            case "c":
                            case "d":
                                material_count["Scores"] = (int)material_count["Scores"] + 1;
                                current_type = "Scores";
                                break;
                            case "i":
                            case "j":
                                material_count["Sound Recordings"] = (int)material_count["Sound Recordings"] + 1;
                                current_type = "Sound Recordings";
                                break;
                            case "m":
                                material_count["Computer Files"] = (int)material_count["Computer Files"] + 1;
                                current_type = "Computer Files";
                                break;
                        }
                    }
                    else if (line.Substring(0, 4) == "=008")
                    {
                        //Check 008, position 29
                        string check = "";
                        // Maps and visual materials keep form of item at 008 byte 29, which is
                        // line index 35 after the six-character prefix. All other categories read
                        // 008 byte 23, which is line index 29.
                        if (current_type == "Maps" || current_type == "Visual Materials")
                            check = line.Substring(35, 1);
                        else
                            check = line.Substring(29, 1);

                        // Only the listed codes map to a label. Any other code becomes empty and
                        // adds nothing.
                        switch (check.ToLower())
                        {
                            case "a":
                                check = "Microfilm";
                                break;
                            case "b":
                                check = "Microform";
                                break;
                            case "c":
                                check = "Microopaque";
                                break;
                            case "d":
                                check = "Large Print";
                                break;
                            case "f":
                                check = "Brailie";
                                break;
                            case "o":
                                check = "Online";
                                break;
                            case "q":
                                check = "Direct Electronic";
                                break;
                            case "r":
                                check = "Regular Print Reproduction";
                                break;
                            case "s":
                                check = "Electronic";
                                break;
                            default:
                                check = "";
                                break;
                        }
                        // The form key joins category and label with an underscore, for example
                        // "Books_Large Print". Setting SkipLongID stops the same record's 245 $h
                        // from also being counted. This depends on the 008 line coming before the
                        // 245 line within the record.
                        if (check != "")
                        {
                            SkipLongID = true;
                            if (!material_form_count.ContainsKey(current_type + "_" + check))
                            {
                                material_form_count.Add(current_type + "_" + check, 1);
                            }
                            else
                            {
                                material_form_count[current_type + "_" + check] = (int)material_form_count[current_type + "_" + check] + 1;
                            }
                        }
                    }
                    else if (line.Substring(0, 4) == "=245")
                    {
                        string s_x = "";
                        // The 245 fallback runs only when the 008 gave no recognised form and the
                        // line holds a $h subfield.
                        if (!SkipLongID)
                        {
                            if (line.IndexOf("$h") > -1)
                            {
                                // Splits the line on "$" and takes the first piece starting with
                                // h. Brackets are removed and trailing spaces and / . : ; are
                                // trimmed, then the first letter is capitalised. For example,
                                // "h[electronic resource] /" becomes "Electronic resource",
                                // counted under "Books_Electronic resource".
                                var s = line.Split("$".ToCharArray());
                                foreach (string value in s)
                                {
                                    if (value.StartsWith("h"))
                                    {
                                        s_x = value.Substring(1).Replace("[", "").Replace("]", "").TrimEnd(" /.:;".ToCharArray());
                                        s_x = s_x.Substring(0, 1).ToUpper() + s_x.Substring(1);
                                        break;
                                    }
                                }
                                if (!material_form_count.ContainsKey(current_type + "_" + s_x))
                                {
                                    material_form_count.Add(current_type + "_" + s_x, 1);
                                }
                                else
                                {
                                    material_form_count[current_type + "_" + s_x] = (int)material_form_count[current_type + "_" + s_x] + 1;
                                }
                            }
                        }
                    }
                }
            }
            sr.Close();

            frmResults results = new frmResults();
            String result_text = "Material Type Report Results" + Environment.NewLine + Environment.NewLine;
            string[] keys = new string[material_count.Count];
            string[] form_keys = new string[material_form_count.Count];
            material_count.Keys.CopyTo(keys, 0);
            material_form_count.Keys.CopyTo(form_keys, 0);

            // Categories and form keys are sorted so the output is alphabetical.
            Array.Sort(form_keys);
            Array.Sort(keys);
            foreach (String key in keys)
            {
                // Categories with a zero count are left out of the report.
                if ((int)material_count[key] > 0)
                {
                    result_text += key + ": " + Convert.ToString((int)material_count[key]) + Environment.NewLine;
                    foreach (string form_key in form_keys)
                    {
                        // Each form key is matched to its category by prefix. The text after the
                        // category name and underscore becomes the tab-indented label, for example
                        // "Books: 12" followed by "\tLarge Print: 3".
                        if (form_key.StartsWith(key))
                        {
                            result_text += "\t" + form_key.Substring(key.Length + 1) + ": " + Convert.ToString((int)material_form_count[form_key]) + Environment.NewLine;
                        }
                    }
                }
            }

            // Only a temporary file made by the conversion is deleted; a failed delete is ignored.
            if (filename != mnemonic_file)
            {
                try
                {
                    File.Delete(filename);
                }
                catch { }
            }
            // The status window is closed before the results window is shown.
            status.Close();

            results.rEdit.Text = result_text;
            results.Show();
        }

        private void fileCharacterizationReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmFileCharacterizations fChar = new frmFileCharacterizations();
            fChar.Show();
        }

        /// <summary>
        /// Opens the backup-restore dialog modally.
        /// </summary>
        private void restoreConfigurationDataFromBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmRestoreBackup rbackup = new frmRestoreBackup();
            rbackup.ShowDialog();
        }

        /// <summary>
        /// Asks for confirmation, then deletes the whole configuration directory recursively. On
        /// Windows it then rebuilds the user's configs folder. Any exception in the block is
        /// swallowed without a message.
        /// </summary>
        private void resetConfigurationDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("Are you sure you want to reset your configuration data?", "Reset Configuration Data?", MessageBoxButtons.YesNo);
            if (dr == DialogResult.No)
                return;

            //Try to delete all configuration data, then reset major paths.
            try
            {
                if (Directory.Exists(cglobal.mglobal.ConfigDataPath()))
                    Directory.Delete(cglobal.mglobal.ConfigDataPath(), true);

                string app_data_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // The configs folder is copied from the application path first, or else from the
                // shadow path. A copy happens only when the user data path has no configs folder
                // yet.
                if (cglobal.IsWindows)
                {
                    if (!app_data_path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        app_data_path += Path.DirectorySeparatorChar.ToString();

                    string folder = "configs";
                    if (Directory.Exists(cglobal.mglobal.AppPath() + folder) &&
                        !Directory.Exists(cglobal.mglobal.UserDataPath() + folder))
                    {
                        cglobal.mglobal.CopyFolder((cglobal.mglobal.AppPath() + folder), (cglobal.mglobal.UserDataPath() + folder));
                    }
                    else if (Directory.Exists(cglobal.mglobal.ShadowPath() + folder) &&
                        !Directory.Exists(cglobal.mglobal.UserDataPath() + folder))
                    {
                        cglobal.mglobal.CopyFolder((cglobal.mglobal.ShadowPath() + folder), (cglobal.mglobal.UserDataPath() + folder));
                    }

                    try
                    {
                        // Paths inside the restored config.xml are rewritten; a failure here does
                        // not stop the temp folder from being created.
                        cglobal.mglobal.FixFilePaths(cglobal.mglobal.ConfigDataPath() + @"config.xml");
                    }
                    catch { }

                    Directory.CreateDirectory(cglobal.mglobal.UserDataPath() + @"temp");
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Toggles the group box: at its full stored height it collapses, otherwise it expands
        /// back.
        /// </summary>
        private void pictOpenClose_Click(object sender, System.EventArgs e)
        {
            SizeF size = TextRenderer.MeasureText(this.groupBox1.Text, this.groupBox1.Font);
            if (groupBox1.Height == original_groupbox_height)
            {
                //Close the window back to the text
                SetHightlight(false);
            }
            else
            {
                SetHightlight(true);
            }
        }

        /// <summary>
        /// Passing false collapses the box to the height of its caption text, shows pictureBox1 and
        /// sets the minus image. Passing true restores original_groupbox_height, hides pictureBox1
        /// and sets the plus image.
        /// </summary>
        private void SetHightlight(bool set)
        {
            if (!set)
            {
                this.pictOpenClose.Image = MarcEdit.Properties.Resources.minus;
                SizeF size = TextRenderer.MeasureText(this.groupBox1.Text, this.groupBox1.Font);
                this.groupBox1.Height = (int)size.Height;
                this.pictureBox1.Visible = true;
                return;
            }
            this.pictOpenClose.Image = MarcEdit.Properties.Resources.plus_boarder;
            this.groupBox1.Height = original_groupbox_height;
            this.pictureBox1.Visible = false;
        }

        #endregion

        #region Initialization and Connectors
        /// <summary>
        /// Overwrites the live batch settings file with the copy of the same name from the shadow
        /// configs path. A failure shows no message.
        /// </summary>
        private void resetZ3950SettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.IO.File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + System.IO.Path.GetFileName(cglobal.mglobal.MEBatchPath()),
                    cglobal.mglobal.MEBatchPath(), true);
                cglobal.mglobal.RaiseMessage("Settings have been reset.");
            }
            catch { }
        }

        private void mnuToolsXMLEditor_Click(object sender, System.EventArgs e)
        {
            frmXMLEditor xml_editor = new frmXMLEditor();
            xml_editor.Show();
        }

        /// <summary>
        /// Looks for an older settings folder under the user's application data. If the application
        /// data folder is not writable, old_path stays empty, Directory.Exists returns false, and
        /// the not-found message is shown.
        /// </summary>
        private void importSettingsFromAPreviousVersionToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            //Determine the settings path
            string app_data_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string old_path = "";
            if (cglobal.mglobal.IsDirectoryWritable(app_data_path))
            {
                if (!app_data_path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    app_data_path += System.IO.Path.DirectorySeparatorChar;

                old_path = app_data_path + "marcedit" + System.IO.Path.DirectorySeparatorChar;
            }

            if (System.IO.Directory.Exists(old_path))
            {
                string filename = cglobal.mglobal.GenerateTempFile("");
                import_settings_class imp = new import_settings_class();

                // The export dialog, run in migrate mode, writes the old settings to a temp file.
                // Exceptions from the dialog are ignored, so the import below is still attempted.
                frmExportSettings exsettings = new frmExportSettings();
                exsettings.pSaveFile = filename;
                exsettings.MigrateData = true;

                try
                {
                    exsettings.ShowDialog();
                }
                catch
                {
                    //Do nothing
                }

                try
                {
                    // Imports the temp file; the message says the settings apply only after a
                    // restart.
                    imp.ImportSharedSettings(filename, true);
                    cglobal.mglobal.RaiseMessage("Data has been imported and will be applied when MarcEdit is restarted.");
                }
                catch
                {
                    cglobal.mglobal.RaiseMessage("An error occurred while trying to import data.");
                }
            }
            else
            {
                cglobal.mglobal.RaiseMessage("This tool is designed to automatically import content from the last major release of \nof MarcEdit (currently 6.x).  " +
                 "This tool has been unable to locate any configuration data from a supported version\nto import.");
            }

            // Closes this form after either branch has run.
            Close();
        }
        #endregion

        #region Task Scheduler
        /// <summary>
        /// Makes sure the task folder exists and copies the OAI template into the config path when
        /// it is missing. It then opens a task editor preloaded from that template. If neither copy
        /// of the template exists, it reports an error and stops before any dialog opens.
        /// </summary>
        private void scheduleOAIJobToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MakeMarcEditTaskFolder();
            if (!File.Exists(cglobal.mglobal.ConfigDataPath() + @"oai_template.xml"))
            {
                //if the file doesn't exist, then try to copy the file from the build
                if (File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + @"oai_template.xml"))
                {
                    File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + @"oai_template.xml", cglobal.mglobal.ConfigDataPath() + @"oai_template.xml", true);
                }
                else //can't launch the task scheduler directly, because I don't have the task definition
                {
                    cglobal.mglobal.RaiseError("Unable to locate the template file.  Please access the Task Scheduler Directly");
                    return;
                }
            }

            Microsoft.Win32.TaskScheduler.TaskDefinition taskDef = Microsoft.Win32.TaskScheduler.TaskService.Instance.NewTaskFromFile(cglobal.mglobal.ConfigDataPath() + @"oai_template.xml");
            // The editor is given a new TaskService, the task name and the root folder path, with
            // the two boolean flags set to true.
            Microsoft.Win32.TaskScheduler.TaskEditDialog ted = new Microsoft.Win32.TaskScheduler.TaskEditDialog(new Microsoft.Win32.TaskScheduler.TaskService(), taskDef, true, true, "MarcEdit OAI Template", @"\");
            ted.ShowDialog();
        }

        /// <summary>
        /// Creates a folder for MarcEdit tasks
        /// </summary>
        private void MakeMarcEditTaskFolder()
        {
            Microsoft.Win32.TaskScheduler.TaskFolder root = Microsoft.Win32.TaskScheduler.TaskService.Instance.RootFolder;

            try
            {
                if (root.SubFolders["MarcEdit"] == null)
                {
                    Microsoft.Win32.TaskScheduler.TaskService.Instance.RootFolder.CreateFolder("MarcEdit", Microsoft.Win32.TaskScheduler.TaskSecurity.DefaultTaskSecurity);
                }
            }
            catch
            {
                Microsoft.Win32.TaskScheduler.TaskService.Instance.RootFolder.CreateFolder("MarcEdit", Microsoft.Win32.TaskScheduler.TaskSecurity.DefaultTaskSecurity);
            }
        }
        #endregion

        #region Quick Connect Buttons
        //Large buttons
        private void mARCToolsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            OpenTools(opt_type.breaker);
        }

        private void marcEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            meEditor new_edit = new meEditor(null);
            new_edit.Show();
        }

        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mnuToolsPreferences_Click(this, new EventArgs());
        }

        /// <summary>
        /// Index 0 has no case and does nothing. Most indexes open a help page in the default
        /// handler. Indexes 6, 8 and 9 open in-application tools instead.
        /// </summary>
        private void cmbQuickHelp_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch(cmbQuickHelp.SelectedIndex)
            {
                case 1:
                    Process.Start("https://help.example/learning_marcedit/welcome-to-marcedit/chapter-3-editing-my-first-record/");
                    break;
                case 2:
                    Process.Start("https://help.example/harvest-oai-data-in-marcedit");
                    break;
                case 3:
                    Process.Start("https://help.example/learning_marcedit/9-2/chapter-4-merging-marc-data-sets/");
                    break;
                case 4:
                    Process.Start("https://help.example/translating-excel-data-to-marc");
                    break;
                case 5:
                    Process.Start("https://help.example/working-with-linked-data-in-marcedit");
                    break;
                case 6:
                    mnuToolsTabbed_Click(this, new EventArgs());
                    break;
                case 7:
                    Process.Start("https://help.example/learning_marcedit/book-iii-the-marceditor/chapter-2-regular-expressions-01/");
                    break;
                 case 8:
                    mnuAddinValidator_Click(this, new EventArgs());
                    break;
                 case 9:
                    // Opened modally with this form as owner.
                    frm_xmlfunctions f = new frm_xmlfunctions();
                    f.ShowDialog(this);
                    break;
                 case 10:
                    Process.Start("https://help.example/learning_marcedit/9-2/chapter-5-batch-processing-records-02/");
                    break;
                 case 11:
                    Process.Start("https://blog.example/archives/2726");
                    break;

            }
        }


        //Linux Buttons
        private void linux_box_tools_Click(object sender, EventArgs e)
        {
            OpenTools(opt_type.breaker);
        }

        private void linux_box_editor_Click(object sender, EventArgs e)
        {
            meEditor new_edit = new meEditor(null);
            new_edit.Show();
        }

        private void linux_link_tools_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linux_box_tools_Click(this, new EventArgs());
        }

        private void linux_link_editor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linux_box_editor_Click(this, new EventArgs());
        }

        private void linux_box_next_Click(object sender, EventArgs e)
        {
            frmMarcNext new_frm = new frmMarcNext();
            new_frm.Show();
        }

        private void linux_link_next_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linux_box_next_Click(this, new EventArgs());
        }

        private void linux_box_translator_Click(object sender, EventArgs e)
        {
            mnuAddinTranslator_Click(this, new EventArgs());
        }

        private void linux_link_translator_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linux_box_translator_Click(this, new EventArgs());
        }

        private void linux_box_harvester_Click(object sender, EventArgs e)
        {
            harvestOAIRecordsToolStripMenuItem_Click(this, new EventArgs());
        }

        private void linux_box_z3950_Click(object sender, EventArgs e)
        {
            mnuAddinZ39_50_Click(this, new EventArgs());
        }

        private void linux_link_z3950_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linux_box_z3950_Click(this, new EventArgs());
        }

        /// <summary>
        /// Forwards to the same handler as toolStripMenuItem5.
        /// </summary>
        private void linux_box_rda_Click(object sender, EventArgs e)
        {
            toolStripMenuItem5_Click(this, new EventArgs());
        }

        private void linux_link_rda_helper_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linux_box_rda_Click(this, new EventArgs());
        }

        /// <summary>
        /// Opens a download address through the system's default handler.
        /// </summary>
        private void lnkDownloadMarcEdit75_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("https://help.example/software/marcedit75/MarcEdit_7_5_mixed.exe");
        }
        #endregion
    }
}
