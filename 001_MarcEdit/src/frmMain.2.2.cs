using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using meEditor;
using meParseMarkup;
using mnuUpdate.classes;
using ICSharpCode.TextEditor;
using addin = MarcEdit.Core.Global.Addins;
using MarcEditUrls = MarcEdit.Core.Urls.URLLinks;
using source = MarcEdit.Navigation.Data;
using tasks = me_taskbroker.data_utils.ProcessSettings;
using MarcEdit.Core.Global;
using MarcEdit.Core.Utils.ASCII;
using Microsoft.Win32.TaskScheduler;
using Tasks = Microsoft.Win32.TaskScheduler;
using MarcEdit.Core.Plugins;

namespace MarcEdit
{
    public partial class frmMain : Form
    {
        private static readonly string[] SizeSuffixes = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };
        private enum opt_type { breaker, maker, mxml, xmarc };

        #region Additional Menu Stuff

        private void materialTypeReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every category is seeded at zero so the increments below can cast without a
            // missing-key check. _data only gains keys as category/form pairs appear.
            Hashtable _sortdata = new Hashtable();
            Hashtable _data = new Hashtable();
            _sortdata.Add("Books", 0);
            _sortdata.Add("Continuing Resources", 0);
            _sortdata.Add("Visual Materials", 0);
            _sortdata.Add("Mixed Materials", 0);
            _sortdata.Add("Maps", 0);
            _sortdata.Add("Scores", 0);
            _sortdata.Add("Sound Recordings", 0);
            _sortdata.Add("Computer Files", 0);

            string newfilename = "";
            string sline = "";
            string leader6 = "";
            string materialtype = "";
            string category = "";
            bool pieceProcessed = false;
            StreamReader reader;
            string filename = "";

            string sOpenFile = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sOpenFile);
            filename = cglobal.mglobal.OpenFile(sOpenFile, "MARC Files (*.mrc)|*.mrc|MARC-8 MARC File (*.mrc)|*.mrc|UTF-8 MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*", "*.mrc", "Select File for Report");

            // A cancelled file dialog ends the report with nothing done.
            if (string.IsNullOrEmpty(filename))
                return;
            else
            {
                if (!System.IO.File.Exists(filename))
                {
                    cglobal.mglobal.RaiseError("Defined file does not appear to exist.");
                    return;
                }
            }

            frmStatus frmS = new frmStatus();
            frmS.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/title", "MarcEdit: Generating Report");
            frmS.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/status_window", "Generating Report...Please wait.");
            frmS.Show();
            // Lets the status window paint before the read loop holds the UI thread.
            Application.DoEvents();

            // Mnemonic text is read as is; any other file is first converted into a temp mnemonic
            // file.
            if (cglobal.mglobal.IsMnemonicFile(filename))
            {
                newfilename = filename;
            }
            else
            {
                int err = 0;
                newfilename = cglobal.mglobal.GenerateTempFile("");
                cglobal.mglobal.CreateMARCEngine().ReadMarc(ref filename, ref newfilename, out err);
            }

            // The file is read as UTF-8 with no byte-order-mark detection.
            reader = new StreamReader(newfilename, new System.Text.UTF8Encoding(false), false);

            while (reader.Peek() > -1)
            {
                sline = reader.ReadLine();
                if (sline.Trim().Length == 0)
                    continue;

                // The text form puts a six-character tag prefix such as "=LDR  " before the data.
                // So index 12 is leader position 06 (type of record) and index 13 is position 07
                // (bibliographic level). A leader line starts a new record: it resets
                // pieceProcessed and sets the category used by that record's later 008 and 245
                // lines.
                if (sline.Substring(0, 4).ToLower() == "=ldr" || sline.Substring(0, 4) == "=000")
                {
                    leader6 = sline.Substring(12, 1);
                    materialtype = sline.Substring(13, 1);
                    pieceProcessed = false;

                    // Only the listed type codes add to a total.
                    switch (leader6.ToLower())
                    {
                        case "a":
                        case "t":
                            // For types a and t, bibliographic level a, c, d or m counts as Books.
                            // Any other level, e.g. s, counts as Continuing Resources.
                            System.Text.RegularExpressions.Regex mRegex = new System.Text.RegularExpressions.Regex("[acdm]");
                            if (mRegex.IsMatch(materialtype))
                            {
                                _sortdata["Books"] = (int)_sortdata["Books"] + 1;
                                category = "Books";
                            }
                            else
                            {
                                _sortdata["Continuing Resources"] = (int)_sortdata["Continuing Resources"] + 1;
                                category = "Continuing Resources";
                            }
                            break;
                        case "g":
                        case "k":
                        case "r":
                        case "o":
                            _sortdata["Visual Materials"] = (int)_sortdata["Visual Materials"] + 1;
                            category = "Visual Materials";
                            break;
                        case "p":
                            _sortdata["Mixed Materials"] = (int)_sortdata["Mixed Materials"] + 1;
                            category = "Mixed Materials";
                            break;
                        case "e":
                        case "f":
                            _sortdata["Maps"] = (int)_sortdata["Maps"] + 1;
                            category = "Maps";
                            break;
                        case "c":
                        case "d":
                            _sortdata["Scores"] = (int)_sortdata["Scores"] + 1;
                            category = "Scores";
                            break;
                        case "i":
                        case "j":
                            _sortdata["Sound Recordings"] = (int)_sortdata["Sound Recordings"] + 1;
                            category = "Sound Recordings";
                            break;
                        case "m":
                            _sortdata["Computer Files"] = (int)_sortdata["Computer Files"] + 1;
                            category = "Computer Files";
                            break;
                    }
                    continue;
                }

                if (sline.Substring(0, 4) == "=008")
                {
                    //Sound Recordings, Computer Files ==> 29 for form of item
                    //Maps and Visual Materials ==> 35 for form of item
                    //others ==> 29
                    string sLine;
                    // The same six-character prefix applies here. Line index 35 is 008 position
                    // 29, and line index 29 is 008 position 23.
                    if (category == "Maps" || category == "Visual Materials")
                        sLine = sline.Substring(35, 1);
                    else
                        sLine = sline.Substring(29, 1);

                    switch (sLine.ToLower())
                    {
                        case "a":
                            sLine = "Microfilm";
                            break;
                        case "b":
                            sLine = "Microform";
                            break;
                        case "c":
                            sLine = "Microopaque";
                            break;
                        case "d":
                            sLine = "Large Print";
                            break;
                        case "f":
                            sLine = "Brailie";
                            break;
                        case "o":
                            sLine = "Online";
                            break;
                        case "q":
                            sLine = "Direct Electronic";
                            break;
                        case "r":
                            sLine = "Regular Print Reproduction";
                            break;
                        case "s":
                            sLine = "Electronic";
                            break;
                        default:
                            sLine = "";
                            break;
                    }
                    // A recognised form marks the record as handled, so a later 245 $h in the same
                    // record is not counted again. This relies on the 008 line being read before
                    // the 245 line.
                    if (sLine != "")
                    {
                        pieceProcessed = true;
                        if (!_data.ContainsKey(category + "_" + sLine))
                            _data.Add(category + "_" + sLine, 1);
                        else
                            _data[category + "_" + sLine] = (int)_data[category + "_" + sLine] + 1;
                    }
                }
                else if (sline.Substring(0, 4) == "=245")
                {
                    string material = "";

                    // $h is used only when the 008 gave no recognised form for the current record.
                    if (!pieceProcessed && sline.IndexOf("$h") > -1)
                    {
                        string[] values = sline.Split("$".ToCharArray());

                        foreach (string value in values)
                        {
                            if (value.StartsWith("h"))
                            {
                                // Example: the split value "h[electronic resource] /" loses the
                                // "h", the brackets and the trailing " /". That leaves "electronic
                                // resource", which the next line turns into "Electronic resource".
                                material = value.Substring(1).Replace("[", "").Replace("]", "").TrimEnd(" /.:;".ToCharArray());
                                material = material.Substring(0, 1).ToUpper() + material.Substring(1);
                                break;
                            }
                        }

                        // Keys are "Category_Form", e.g. "Books_Large Print". The report splits
                        // them back on that category prefix.
                        if (!_data.ContainsKey(category + "_" + material))
                            _data.Add(category + "_" + material, 1);
                        else
                            _data[category + "_" + material] = (int)_data[category + "_" + material] + 1;
                    }
                }
            }
            reader.Close();

            frmResults frmA = new frmResults();
            string sResults = "Material Type Report Results" + Environment.NewLine + Environment.NewLine;

            string[] _sorted = new string[_sortdata.Count];
            string[] _unsorted = new string[_data.Count];
            _sortdata.Keys.CopyTo(_sorted, 0);
            _data.Keys.CopyTo(_unsorted, 0);

            // Both key lists are sorted so categories and their forms print alphabetically, since
            // Hashtable key order is unspecified.
            Array.Sort(_unsorted);
            Array.Sort(_sorted);

            foreach (string sorted in _sorted)
            {
                // Categories with a zero count are left out of the report, together with their
                // forms.
                if ((int)_sortdata[sorted] > 0)
                {
                    sResults = sResults + sorted + ": " + Convert.ToString((int)_sortdata[sorted]) + Environment.NewLine;
                    foreach (string unsorted in _unsorted)
                    {
                        // No category name is a prefix of another, so StartsWith only picks that
                        // category's own keys. Substring skips the name and the "_", so
                        // "Maps_Online" prints as "Online".
                        if (unsorted.StartsWith(sorted))
                            sResults = sResults + "\t" + unsorted.Substring(sorted.Length + 1) + ": " + Convert.ToString((int)_data[unsorted]) + Environment.NewLine;
                    }
                }
            }

            // Only the temp file made by conversion is deleted. When the input was already
            // mnemonic, newfilename is the user's own file and is kept. A failed delete is
            // ignored.
            if (newfilename != filename)
            {
                try
                {
                    System.IO.File.Delete(newfilename);
                }
                catch { }

            }
            frmS.Close();
            frmA.rEdit.Text = sResults;
            frmA.Show();
        }

        private void fileCharacterizationReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmFileCharacterizations frmF = new frmFileCharacterizations();
            frmF.Show();
        }

        private void restoreConfigurationDataFromBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmRestoreBackup frmR = new frmRestoreBackup();
            frmR.ShowDialog();
        }

        private void resetConfigurationDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to reset your configuration data?", "Reset Configuration Data?", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            // Any failure ends the reset without a message.
            try
            {
                // Order matters: the config data folder is removed first, then the default
                // "configs" folder is copied back into user data.
                if (Directory.Exists(cglobal.mglobal.ConfigDataPath()))
                    Directory.Delete(cglobal.mglobal.ConfigDataPath(), true);

                string dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                if (cglobal.IsWindows)
                {
                    if (!dir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        dir = dir + Path.DirectorySeparatorChar.ToString();

                    string folder = "configs";
                    // The install folder is preferred over the shadow copy. Neither is copied over
                    // a "configs" folder that already exists in user data.
                    if (Directory.Exists(cglobal.mglobal.AppPath() + folder) && !Directory.Exists(cglobal.mglobal.UserDataPath() + folder))
                        cglobal.mglobal.CopyFolder(cglobal.mglobal.AppPath() + folder, cglobal.mglobal.UserDataPath() + folder);
                    else if (Directory.Exists(cglobal.mglobal.ShadowPath() + folder) && !Directory.Exists(cglobal.mglobal.UserDataPath() + folder))
                        cglobal.mglobal.CopyFolder(cglobal.mglobal.ShadowPath() + folder, cglobal.mglobal.UserDataPath() + folder);

                    try
                    {
                        // A failure while fixing paths in config.xml does not stop the reset.
                        cglobal.mglobal.FixFilePaths(cglobal.mglobal.ConfigDataPath() + "config.xml");
                    }
                    catch { }

                    Directory.CreateDirectory(cglobal.mglobal.UserDataPath() + "temp");
                }
            }
            catch { }
        }

        #endregion

        #region OAI Scheduling
        private void scheduleOAIJobToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The "MarcEdit" task folder is made sure of before the template is loaded.
            MakeMarcEditTaskFolder();
            // A missing template is restored from the shadow configs copy. Without either copy,
            // the user is sent to Task Scheduler directly.
            if (!File.Exists(cglobal.mglobal.ConfigDataPath() + "oai_template.xml"))
            {
                if (File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "oai_template.xml"))
                    File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "oai_template.xml", cglobal.mglobal.ConfigDataPath() + "oai_template.xml", true);
                else
                {
                    cglobal.mglobal.RaiseError("Unable to locate the template file.  Please access the Task Scheduler Directly");
                    return;
                }
            }

            TaskDefinition xtask = TaskService.Instance.NewTaskFromFile(cglobal.mglobal.ConfigDataPath() + "oai_template.xml");
            TaskEditDialog t = new TaskEditDialog(new Microsoft.Win32.TaskScheduler.TaskService(), xtask, true, true, "MarcEdit OAI Template", "\\");
            DialogResult dr = t.ShowDialog();
            if (dr != DialogResult.No && dr != DialogResult.Cancel && dr != DialogResult.Abort)
            {
            }
        }

        private void MakeMarcEditTaskFolder()
        {
            Tasks.TaskFolder f = Microsoft.Win32.TaskScheduler.TaskService.Instance.RootFolder;
            try
            {
                // A missing subfolder may come back as null or as an exception from the indexer.
                // Both paths create it.
                TaskFolder ttask = (f.SubFolders["MarcEdit"] as TaskFolder);
                if (ttask == null)
                    Microsoft.Win32.TaskScheduler.TaskService.Instance.RootFolder.CreateFolder("MarcEdit",
                        TaskSecurity.DefaultTaskSecurity);
            }
            catch
            {
                Microsoft.Win32.TaskScheduler.TaskService.Instance.RootFolder.CreateFolder("MarcEdit",
                        TaskSecurity.DefaultTaskSecurity);
            }
        }

        #endregion

        #region Import Settings
        private void importSettingsFromAPreviousVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //tests for new configuration data 
            string CommonAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string OldConfigDataPath = "";
            // Old settings are looked for in a "marcedit" folder under roaming AppData, and only
            // when that folder is writable.
            if (cglobal.mglobal.IsDirectoryWritable(CommonAppData))
            {
                if (!CommonAppData.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    CommonAppData = CommonAppData + Path.DirectorySeparatorChar.ToString();
                OldConfigDataPath = CommonAppData + @"marcedit" + Path.DirectorySeparatorChar.ToString();
            }

            //Tests to see if the path exists..if it doesn't skip.
            if (Directory.Exists(OldConfigDataPath))
            {
                string temp_file = cglobal.mglobal.GenerateTempFile("");
                import_settings_class es = new import_settings_class();

                //Lets export the settings first.
                try
                {
                    // The export dialog writes the old settings to temp_file in migration mode. If
                    // it fails, that failure is ignored and the import below still runs on
                    // temp_file.
                    frmExportSettings frmE = new frmExportSettings();
                    frmE.pSaveFile = temp_file;
                    frmE.MigrateData = true;
                    frmE.ShowDialog();
                }
                catch { }

                try
                {
                    es.ImportSharedSettings(temp_file, true);
                    cglobal.mglobal.RaiseMessage("Data has been imported and will be applied when MarcEdit is restarted.");
                }
                catch { cglobal.mglobal.RaiseMessage("An error occurred while trying to import data."); }
            }
            else
                cglobal.mglobal.RaiseMessage("This tool is designed to automatically import content from the last major release of \nof MarcEdit (currently 6.x).  This tool has been unable to locate any configuration data from a supported version\nto import.");
            // The main form closes on every path, including when no old settings were found.
            Close();

        }

        #endregion

        #region New Menu Options
        private void mARCToolsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenTools(opt_type.breaker);
        }

        private void marcEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            meEditor.meEditor frmMarc = new meEditor.meEditor(null);
            frmMarc.Show();
        }

        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mnuToolsPreferences_Click(this, new EventArgs());
        }

        #endregion

        #region Quick-Start Work

        #region Combo Box Help

        private void cmbQuickHelp_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Cases follow the item order in cmbQuickHelp. Index 0 and any index not listed do
            // nothing, and some entries open tools instead of help pages.
            switch (cmbQuickHelp.SelectedIndex)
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
                    frm_xmlfunctions frmX = new frm_xmlfunctions();
                    frmX.ShowDialog(this);
                    break;
                case 10:
                    Process.Start("https://help.example/learning_marcedit/9-2/chapter-5-batch-processing-records-02/");
                    break;
                case 11:
                    Process.Start("https://blog.example/archives/2726");
                    break;
            }
        }

        #endregion

        #endregion

        #region LinuxBox Work
        private void linux_box_tools_Click(object sender, EventArgs e)
        {
            OpenTools(opt_type.breaker);
        }

        private void linux_box_editor_Click(object sender, EventArgs e)
        {
            meEditor.meEditor frmMarc = new meEditor.meEditor(null);
            frmMarc.Show();
        }

        /// <summary>
        /// Each link label forwards to its matching box click, so both run one handler.
        /// </summary>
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
            frmMarcNext frmM = new frmMarcNext();
            frmM.Show();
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

        private void linux_box_rda_Click(object sender, EventArgs e)
        {
            toolStripMenuItem5_Click(this, new EventArgs());
        }

        private void linux_link_rda_helper_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linux_box_rda_Click(this, new EventArgs());
        }

        #endregion

        #region Frameless Stuff

        private void pictOpenClose_Click(object sender, EventArgs e)
        {
            SizeF sz = TextRenderer.MeasureText(groupBox1.Text, groupBox1.Font);

            // A height equal to the stored original means the box is expanded, so a click
            // collapses it; any other height expands it.
            if (groupBox1.Height == this.original_groupbox_height)
            {
                SetHightlight(false);
            }
            else
            {
                SetHightlight(true);
            }
        }

        /// <summary>
        /// false collapses the group box to its caption height and shows pictureBox1. true restores
        /// the original height and hides pictureBox1.
        /// </summary>
        private void SetHightlight(bool set)
        {
            if (!set)
            {
                this.pictOpenClose.Image = global::MarcEdit.Properties.Resources.minus;
                SizeF sz = TextRenderer.MeasureText(groupBox1.Text, groupBox1.Font);
                groupBox1.Height = (int)sz.Height;
                pictureBox1.Visible = true;
            }
            else
            {
                this.pictOpenClose.Image = global::MarcEdit.Properties.Resources.plus_boarder;
                groupBox1.Height = this.original_groupbox_height;
                pictureBox1.Visible = false;
            }


        }
        #endregion

        #region MarcEdit Configuration Reset
        private void resetZ3950SettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The shadow configs file with the same name as the batch file overwrites it. A
                // failure gives no message.
                System.IO.File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + System.IO.Path.GetFileName(cglobal.mglobal.MEBatchPath()), cglobal.mglobal.MEBatchPath(), true);
                cglobal.mglobal.RaiseMessage("Settings have been reset.");
            }
            catch { }
        }
        #endregion

        #region XML Editing
        private void mnuToolsXMLEditor_Click(object sender, EventArgs e)
        {
            frmXMLEditor frmX = new frmXMLEditor();
            frmX.Show();
        }
        #endregion

        
    }
}
