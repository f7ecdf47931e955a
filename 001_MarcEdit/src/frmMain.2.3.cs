/*
 * Runs the main start window: its handlers open the program's tools, editors, help and external
 * programs, and load and save the window's own state. On load it reads settings to decide which
 * menu entries are visible or enabled, and restores the saved window size and position. It also
 * adds one menu item per entry in the shared plugin table and starts background threads for
 * network task data and help search setup. Closing writes the window metrics back to the same
 * settings keys that load reads, then exits the application. A version check compares a remote
 * version string with the local one and keeps a delayed flag so that a declined update shows only
 * an indicator afterward. A one-time migration brings configuration paths over from an older
 * install folder and records that it ran.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
		/// <summary>
		/// Summary description for mainform.
		/// </summary>
	public partial class frmMain : System.Windows.Forms.Form
	{
				private void menuItem7_Click(object sender, System.EventArgs e)
				{
					// The editor gets a null argument and is shown modeless, so the start window
					// stays open and usable behind it.
					meEditor frmEditor = new meEditor(null);
					frmEditor.Show();
				}

				private void PAddin_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
				{

				}



				/// <summary>
				/// Steps run in order: title and menu state first, then centering, then restoring
				/// saved metrics over the centered position, then plugin menus, then background
				/// work.
				/// </summary>
				private void frmMain_Load(object sender, System.EventArgs e)
				{

					string showUpdate = "0";
                    try
                    {
                        // The frames run from innermost to outermost, and Distinct keeps the
                        // first-seen order, so Last() yields the assembly of the outermost caller;
                        // if its name contains runasx86 the title gets " *32". Any exception here
                        // is ignored so that loading continues.
                        StackTrace stackTrace = new StackTrace();

                        if (stackTrace.GetFrames().Select(f => f.GetMethod().ReflectedType.Assembly).Distinct().Last().FullName.ToLower().IndexOf("runasx86") > -1) Text = Text + " *32";
                    } catch { }
					// The default is "0", and any stored value other than exactly "0" enables the
					// menu item.
					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "oclcapi", "IsValidate", "0", ref showUpdate);
					if(showUpdate == "0")
					{
						toolStripMenuItem6.Enabled = false;
                    }
                    else
                    {
                        toolStripMenuItem6.Enabled = true;
                    }

                    // When Z39.50 is not allowed, the menu entry, link and picture for it are all
                    // hidden together.
                    if(!cglobal.AllowZ3950)
                    {
                        mnuAddinZ39_50.Visible = false;
                        lnkUserDefined4.Visible = false;
                        pictUserDefined4.Visible = false;
                    }

					lbBuildCode.Text = lbBuildCode.Text + " " + MarcEdit.Properties.Settings.Default["Version"].ToString();
					lbVersion.Text = lbVersion.Text + "  " + Application.ProductVersion;
					DateTime t;
					// The executable file's last write time is shown as the modified date.
					t = File.GetLastWriteTime(Application.ExecutablePath); 
					lb_modified.Text = t.ToString();


					string DebugMode = "";
					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "debug", "", ref DebugMode);
					// The comparison is case-sensitive, so a stored "True" leaves the debug loader
					// menu hidden.
					if(DebugMode == "true" || DebugMode == "1") mnuHelpDebugLoader.Visible = true;

					//Center the form...
                    this.SetBounds(Screen.GetBounds(this).Width / 2 - this.Width / 2, Screen.GetBounds(this).Height / 2 - this.Height / 2, this.Width, this.Height, BoundsSpecified.Location);


					string height = "";
					string width = "";
					string x = "";
					string y = "";

					// "-1" is the marker for no saved value, and every later check tests for that
					// exact string.
					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindowmetrics", "toolheight", "-1", ref height );
					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindowmetrics", "toolwidth", "-1", ref width );
					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindowmetrics", "x", "-1", ref x);
					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindowmetrics", "y", "-1", ref y);

					try 
					{
						//test to see if a weird number (width and size smaller than the caption) is encountered
						//if so reset the size...
					
						if(Convert.ToInt32(height) < (SystemInformation.CaptionHeight * 3))
						{
							// With a caption height of 23 pixels, any saved height under 69 counts
							// as bad, and both dimensions are reset so the designer size stays.
							// Width is not checked on its own.
							height = "-1";
							width = "-1";
						}
					} 
					catch
					{
						// A non-numeric saved height makes Convert throw, which also resets both
						// dimensions.
						height = "-1";
						width = "-1";
					}
					// Size is restored only when both values survived the check; a position past
					// the primary screen's right or bottom edge switches the start position to
					// centered instead.
					if(height != "-1" && width != "-1")
					{
						try
						{
							Width = Convert.ToInt32(width);
							Height = Convert.ToInt32(height);
							//verify that the right or left points are on the primary screen
							if (Screen.PrimaryScreen.Bounds.Right < Convert.ToInt32(x) || Screen.PrimaryScreen.Bounds.Bottom < Convert.ToInt32(y)) StartPosition = FormStartPosition.CenterScreen;
							else
							{
								// An x or y of -1 leaves that coordinate at the centered value set
								// earlier, so one saved coordinate can be applied without the
								// other.
								if(Convert.ToInt32(x) > -1) Left = Convert.ToInt32(x);
								if(Convert.ToInt32(y) > -1) Top = Convert.ToInt32(y);
							}
						
						}
						catch {}

					}
 
					//	This first section pertains to menus, added through the plugins.
					if(mglobal.domains.Count > 0)
					{   				
						// The keys are copied to an array so that the loop walks a fixed snapshot
						// of the plugin table.
						string[] Keys = new string[mglobal.domains.Count];
						mglobal.domains.Keys.CopyTo(Keys, 0);
						try 
						{

							foreach(string Key in Keys)
							{
								// Each menu item shows the plugin's name and stores its obj_name
								// in Tag; item_Click later looks that Tag up in the same table. An
								// exception stops the remaining plugins from being added and is
								// passed to RaiseError.
								mglobal.plugin_funct funkt = (mglobal.plugin_funct)mglobal.domains[Key];
								ToolStripMenuItem item = new ToolStripMenuItem();
								item.Text = funkt.name;
								item.Tag = funkt.obj_name;
								item.Click += new EventHandler(item_Click);
								pluginsToolStripMenuItem.DropDownItems.Add(item);
							}
						}
						catch(Exception ex )
						{
							cglobal.mglobal.RaiseError(ex);
						}
					}

                    new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                    {
                        // The check runs off the UI thread; only when the task data path is on a
                        // network drive is the restore menu enabled and the network task list
                        // refreshed.
                        string dataPath = cglobal.mglobal.TaskDataPath(false);
                        if (cglobal.mglobal.IsNetworkDrive(dataPath))
                        {
                            restoreFromBackupToolStripMenuItem.Enabled = true;
                            cglobal.mglobal.UpdateNetworkTasks();
                        }
                    })).Start();

                    new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                    {
                            // The menu strip and the two help context collections are passed by
                            // reference so that the help search setup can fill them in from this
                            // thread.
                            cglobal.mglobal.Help_Initialize_Search(ref menuStrip1, 
                                                                                 ref pContext_Hash, 
                                                                                 ref pContextHelp_Collection);
                    })).Start();
                    // This lets pending window messages be handled before Load returns while both
                    // threads run.
                    Application.DoEvents();
					return;
				}

				/// <summary>
				/// Returns false at once when the flag is "1" (ran, nothing found) or "10" (ran and
				/// migrated). Otherwise it tries the old folder under both program-files locations,
				/// with lowercase and uppercase xslt names, and saves one of those two flags, so it
				/// runs only once.
				/// </summary>
				private bool DoMigration()
				{
					//This method just checks to see if a MarcEdit 5.0 folder exists, and if so, imports data.
					bool isMigrate = false;
					string mig = "";
					string ProgramFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
					string ProgramFiles64 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);

					// A trailing separator is added so that appending the folder name forms a
					// path; for example, "C:\Program Files" becomes "C:\Program Files\" before
					// "MarcEdit 5.0\" is added.
					if (!ProgramFiles64.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) ProgramFiles64 = ProgramFiles64 + System.IO.Path.DirectorySeparatorChar;
					if (!ProgramFiles.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) ProgramFiles = ProgramFiles + System.IO.Path.DirectorySeparatorChar;

					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marcedit6migration", "-1", ref mig);

					if(mig == "1" || mig == "10") return false;
					if (Directory.Exists(ProgramFiles64 + "MarcEdit 5.0" + System.IO.Path.DirectorySeparatorChar))
					{
						if (DoMigration(ProgramFiles64 + "MarcEdit 5.0" + System.IO.Path.DirectorySeparatorChar + "xslt" + System.IO.Path.DirectorySeparatorChar, false)) isMigrate = true;
						if (DoMigration(ProgramFiles64 + "MarcEdit 5.0" + System.IO.Path.DirectorySeparatorChar + "XSLT" + System.IO.Path.DirectorySeparatorChar, false)) isMigrate = true;
					}

					if (Directory.Exists(ProgramFiles + "MarcEdit 5.0" + System.IO.Path.DirectorySeparatorChar))
					{
						if (DoMigration(ProgramFiles + "MarcEdit 5.0" + System.IO.Path.DirectorySeparatorChar + "xslt" + System.IO.Path.DirectorySeparatorChar, false)) isMigrate = true;
						if (DoMigration(ProgramFiles + "MarcEdit 5.0" + System.IO.Path.DirectorySeparatorChar + "XSLT" + System.IO.Path.DirectorySeparatorChar, false)) isMigrate = true;
					}

					if (isMigrate) cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marcedit6migration", "10");
					else cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marcedit6migration", "1");

					return isMigrate;
				}

				private bool DoMigration(string path, bool force)
				{
					bool migratedSomething = false;
					try
					{
						// Each of the three user config files is passed to MigrateFilePaths with
						// the old folder and the current XSLT path. The result is true if any one
						// of the calls reports a change.
						if (cglobal.mglobal.MigrateFilePaths(path, cglobal.mglobal.XSLTPath(), cglobal.mglobal.UserDataPath() + "configs" + System.IO.Path.DirectorySeparatorChar + "config.xml"))
						{
							migratedSomething = true;
						}
						if (cglobal.mglobal.MigrateFilePaths(path, cglobal.mglobal.XSLTPath(), cglobal.mglobal.UserDataPath() + "configs" + System.IO.Path.DirectorySeparatorChar + "function_list.dat"))
						{
							migratedSomething = true;
						}
						if (cglobal.mglobal.MigrateFilePaths(path, cglobal.mglobal.XSLTPath(), cglobal.mglobal.UserDataPath() + "configs" + System.IO.Path.DirectorySeparatorChar + "harvester.txt"))
						{
							migratedSomething = true;
						}
					}
					catch (Exception ex)
					{

						// Any failure goes on to the caller unchanged, so one bad config file
						// stops the whole migration.
						throw ex;
					}
					return migratedSomething;
				}
				private void item_Click(object sender, EventArgs e)
				{
					// A missing table entry or a failed cast is caught; the user sees the message
					// and no plugin runs.
					System.Reflection.Assembly assem = null;
					try 
					{
						ToolStripMenuItem item = (ToolStripMenuItem)sender;
						assem = ((mglobal.plugin_funct)mglobal.domains[item.Tag]).assembly;
					}
					catch (Exception msg)
					{
						cglobal.mglobal.RaiseMessage("Unable to load the plug-in.  Error message to follow:\n" + msg.Message);
						return;
					}
					cglobal.mglobal.RunPlugin(assem);
				}

				private void lnkStart_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{
					SetVisible(pStart);
				}

				private void lnkAbout_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{
					SetVisible(PAbout);
				}

				private void mnuToolsGateway_Click(object sender, System.EventArgs e)
				{
					TCPExport frmTCPExport = new TCPExport();
					frmTCPExport.Owner = this;
					frmTCPExport.ShowDialog();
				}

				private void mnuToolsTabbed_Click(object sender, System.EventArgs e)
				{
					frmUtilities utility = new frmUtilities();
					// The same utilities form serves several menu entries; each one only picks
					// which panel shows before it opens modally with this window as owner.
					utility.SetPanelVisible(utility.PTabbed);
					utility.ShowDialog(this);
				}

				private void mnuToolsJoin_Click(object sender, System.EventArgs e)
				{
					frmUtilities utility = new frmUtilities();
					utility.SetPanelVisible(utility.PJOIN);
					utility.ShowDialog(this);
				}

				private void mnuToolsSplit_Click(object sender, System.EventArgs e)
				{
					frmUtilities utility = new frmUtilities();
					utility.SetPanelVisible(utility.PSplit);
					utility.ShowDialog(this);
				}



				private void mnuToolsDelete_Click(object sender, System.EventArgs e)
				{
					// Delete and modify share one record-selection form; bool_Delete and the title
					// set the mode, and only the delete path passes true to the constructor.
					frmSelectMARCRecords extract = new frmSelectMARCRecords(true);
					extract.bool_Delete = true;
					extract.Text = "Delete Selected MARC Records";
					extract.ShowDialog(this);
				}

				private void mnuToolsExtract_Click(object sender, System.EventArgs e)
				{
					frmSelectMARCRecords extract = new frmSelectMARCRecords();
					extract.bool_Delete = false;
					extract.Text = "Modify Selected MARC Records";
					extract.ShowDialog(this);
				}
        		private void lnkpTools_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{
					OpenTools();
				}

				private void mnuFileExit_Click(object sender, System.EventArgs e)
				{
					Close();
				}
         
				private void startBreaker_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{
					OpenTools(opt_type.breaker);
				}

				private void startMaker_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{
					OpenTools(opt_type.maker);
				}

				private void lnkpBreaker_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{
					OpenTools(opt_type.breaker);
				}

				/// <summary>
				/// The start window is hidden before the tools form opens, and the tools form is
				/// modeless. The list index chosen maps breaker to 0, maker to 1, mxml to 2 and
				/// xmarc to 3, and anything else falls back to 0.
				/// </summary>
				private void OpenTools(opt_type myR)
				{
					this.Hide();
					frmTools tool = new frmTools();
					switch (myR)
					{
						case (opt_type.breaker):
							tool.lst_XML.SelectedIndex = 0;
							break;
						case (opt_type.maker):
							tool.lst_XML.SelectedIndex = 1;
							break;
						case (opt_type.mxml):
							tool.lst_XML.SelectedIndex = 2;
							break;
						case (opt_type.xmarc):
							tool.lst_XML.SelectedIndex = 3;
							break;
						default :
							tool.lst_XML.SelectedIndex = 0;
							break;
					}
					tool.Show();
				}

				private void mnuAddinURL_Click(object sender, System.EventArgs e)
				{
					Spawn_Window();
				}

				private void startHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{
					// Link handlers like this one reuse the matching menu handler, so the link and
					// the menu always do the same thing.
					mnuHelpContents_Click(sender, new EventArgs() );
				}

				private void mnuHelpContents_Click(object sender, System.EventArgs e)
				{
                    cglobal.mglobal.OpenHelp("");
				}

				private void mnuaddincdsisis_Click(object sender, System.EventArgs e)
				{
					frmSpecial_Formats addinIsis = new frmSpecial_Formats();
					addinIsis.Show();
				}

				private void lnkATutorial_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{
					frmTutorialManager tutorial_frm = new frmTutorialManager();
					tutorial_frm.ShowDialog();		
				}

				private void lnkHIndex_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{
					mnuHelpContents_Click(sender, new EventArgs() );
				}

				private void lnkHTutorial_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{
					// Builds custom_tut.xml from the tab-delimited list and then opens the
					// tutorial HTML page. If the list file does not exist, nothing happens.
					string fpath = (cglobal.mglobal.UserDataPath() + "tutorials" + mglobal.gslash + "delim_list.txt");
					string line = "";
        
					string[] strarray;
					string data = "";

					if(System.IO.File.Exists(fpath))
					{
						data = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" + System.Environment.NewLine + "<tutorial xmlns:dc=\"http://purl.org/dc/elements/1.1/\">" + System.Environment.NewLine;
						System.IO.StreamWriter sw = new System.IO.StreamWriter(cglobal.mglobal.UserDataPath() + "tutorials" + mglobal.gslash + "custom_tut.xml");
						System.IO.StreamReader sr1 = new System.IO.StreamReader(fpath, System.Text.Encoding.UTF8);     
						while (sr1.Peek() > -1)
						{
							line = sr1.ReadLine();
							if(line.Trim().Length > 0)
							{
								// Each nonblank line needs at least four tab-separated fields,
								// used as title, description, identifier and date; a line with
								// fewer fields throws an index exception.
								strarray = line.Split("\t".ToCharArray());
								data = data + "<item>" + System.Environment.NewLine + "<dc.title>" + strarray[0] + "</dc.title>" + System.Environment.NewLine + "<dc.description>" + strarray[1] + "</dc.description>" + 
                                    System.Environment.NewLine + "<dc.relation>Local Tutorial</dc.relation>"  + System.Environment.NewLine + "<dc.identifier>" + strarray[2] + "</dc.identifier>" + System.Environment.NewLine + 
                                    "<dc.date>" + strarray[3] + "</dc.date>" + System.Environment.NewLine + "</item>" + System.Environment.NewLine;
							}
						}
						// The whole item text is built in memory and written once, followed by the
						// closing root tag.
						sw.WriteLine(data);
						sw.WriteLine("</tutorial>");
						sr1.Close();
						sw.Close();

						// The HTML page is started through the shell, so it opens in whatever
						// program is set for that file type.
						Process spawner = new Process();
						spawner.StartInfo.FileName = cglobal.mglobal.UserDataPath() + "tutorials" + mglobal.gslash + "tut_html.html";
						spawner.Start();
					}
				}

				private void mnuAddinTutorial_Click(object sender, System.EventArgs e)
				{
					frmTutorialManager tutorial_frm = new frmTutorialManager();
					tutorial_frm.ShowDialog();		
				}

				private void lnkHError_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{
					mnuHelpError_Click(sender, new EventArgs() );
				}

				private void lnkHNotify_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{
					mnuHelpList_Click(sender, new EventArgs() );
				}

				private void mnuHelpList_Click(object sender, System.EventArgs e)
				{
					// The address is started as a process, so the system's default browser opens
					// the page.
					Process spawner = new Process();
					spawner.StartInfo.FileName = "http://lists.example/cgi-bin/wa?A0=MARCEDIT-L";
					spawner.Start();
				}

				private void mnuAddinValidator_Click(object sender, System.EventArgs e)
				{
					frmvalidator frmValidator = new frmvalidator();
					frmValidator.Show();
				}

				private void lnkADelimited_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{
					EventArgs args = new System.EventArgs();
					mnuAddinTranslator_Click(sender, args);
				}

				private void mnuAddinTranslator_Click(object sender, System.EventArgs e)
				{
					string OfficeVersion = "";

					// The default is "32", and only that exact value starts the 32-bit program;
					// any other stored value starts the 64-bit one.
					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "office_version", "32", ref OfficeVersion);
					if(OfficeVersion == "32")
                    {
                        cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "me_tabbed.exe");
                    }
					else { 
                        cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "me_tabbed64.exe");
                    }
				}

				private void mnuHelpError_Click(object sender, System.EventArgs e)
				{
					// Like the mailing-list handler, this opens a fixed web page in the default
					// browser.
					Process spawner = new Process();
					spawner.StartInfo.FileName = "http://updates.example/bug-report?version=MarcEdit6_0";
					spawner.Start();
				}

				private void label19_Click(object sender, System.EventArgs e)
				{

				}

				private void mnuHelpAbout_Click(object sender, System.EventArgs e)
				{

					SetVisible(PAboutMarcEdit);
				}

				private void mnuFileXMLm_Click(object sender, System.EventArgs e)
				{
					OpenTools(opt_type.xmarc);
				}

				private void mnuFilemXML_Click(object sender, System.EventArgs e)
				{
					OpenTools(opt_type.mxml);
				}

				private void mnuFileMaker_Click(object sender, System.EventArgs e)
				{
					OpenTools(opt_type.maker);
				}

				private void mnuFileBreaker_Click(object sender, System.EventArgs e)
				{
					OpenTools(opt_type.breaker);
				}

				private void startEditor_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{					
					meEditor editor = new meEditor(null);
					editor.Show();
				}
     
				private void lnkpEditor_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{
					meEditor editor = new meEditor(null);
					this.Hide();
					editor.Show();
				}

				/// <summary>
				/// The window is minimized while the options dialog is modal. Afterward, labels are
				/// resized and LoadForm(true) runs before the window is shown again, so changed
				/// settings take effect at once.
				/// </summary>
				private void mnuToolsPreferences_Click(object sender, System.EventArgs e)
				{
					frmOptions options = new frmOptions();
					WindowState = FormWindowState.Minimized;
					options.ShowPanel(options.PMainWindow);
					options.ShowDialog();
					cglobal.mglobal.SizeLabels(this);
					LoadForm(true);
					Show();
				}

				private void lnkpXMLm_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{
					OpenTools(opt_type.mxml);
				}

				private void lnkpMaker_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{
					OpenTools(opt_type.maker);
				}

				private void OpenTools()
				{
					OpenTools(opt_type.breaker);
				}

				private void Spawn_Window()
				{
					frmVURL newFrm = new frmVURL();
					newFrm.ShowDialog();
				}

				private void lnkAURL_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{
					mnuAddinURL_Click(sender, new EventArgs());
				}

				private void mnuAddinZ39_50_Click(object sender, System.EventArgs e)
				{
                    cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "mebatch.exe");
				}

				private void frmMain_Closed(object sender, System.EventArgs e)
				{
					try
					{
						// Metrics are saved whenever the window is not minimized, so the minimized
						// size is never written back for the next load.
						if (WindowState != System.Windows.Forms.FormWindowState.Minimized || WindowState == System.Windows.Forms.FormWindowState.Maximized)
						{
							cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindowmetrics", "toolheight", Height.ToString());
							cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindowmetrics", "toolwidth", Width.ToString());
							cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindowmetrics", "x", Left.ToString());
							cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindowmetrics", "y", Top.ToString());
						}
					}
					catch {}
					Hide();

					// A failure to delete the temporary collection is ignored so that shutdown
					// always reaches Exit.
					try {cglobal.TmpColl.Delete();} 
					catch {} 

					// Application.Exit ends the whole program, including any tool or editor forms
					// that are still open.
					Application.Exit();
				}

				private void startSZ3950_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
				{
					mnuAddinZ39_50_Click(sender, new EventArgs());
				}

				private void lbWhatsNew_Click(object sender, System.EventArgs e)
				{
					cglobal.mglobal.OpenHelp("");
				}

        private void mnuFileToolsBatch_Click(object sender, EventArgs e)
        {
            frmUtilities utility = new frmUtilities();
            utility.SetPanelVisible(utility.PBatch);
            utility.ShowDialog();
        }

        private void mnuFileMARCSpy_Click(object sender, EventArgs e)
        {
            frmHex frm = new frmHex();
            // The start window hides and the hex viewer opens modeless, the same pattern OpenTools
            // uses.
            Hide();
         frm.Show();
        }

        #region Check for Updates
        /// <summary>
        /// Runs the version check and discards the version string it reports.
        /// </summary>
        private void readUpdate()
        {
            string cversion = "";
            readUpdate(false, out cversion);
        }
        /// <summary>
        /// Requests the update page with the local version in the query and reads the reply. It
        /// returns true only when the user answered an update prompt; being up to date, a delayed
        /// update, and any error all give false.
        /// </summary>
        private bool readUpdate(bool b, out string current_version)
        {
            current_version = "";
            try
            {
                string sVersion = MarcEdit.Properties.Settings.Default["Version"].ToString();
                System.Net.HttpWebRequest HReq;
                HReq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://updates.example/software/update.php?version=" + sVersion);

                try 
                { 
                    // The user agent includes the OS version from GetOSVersion, and falls back to
                    // the runtime's OS version string if that call throws.
                    HReq.UserAgent = "MarcEdit Update Client: " + cglobal.mglobal.GetOSVersion(); 
                }
                catch { HReq.UserAgent = "MarcEdit Update Client: " + System.Environment.OSVersion.VersionString; }

                if (cglobal.PublicProxy != null)
                {
                    HReq.Proxy = cglobal.PublicProxy;
                }

                // The reply is decoded with code page 1252, not UTF-8.
                System.IO.StreamReader sr = new System.IO.StreamReader(HReq.GetResponse().GetResponseStream(), Encoding.GetEncoding(1252));
                string update_status = sr.ReadToEnd().Trim();

                // With a reply such as "6.1.2\nFix A\nFix B", the version becomes "6.1.2" and the
                // notes become "\n\n**Update Notes:\nFix A\nFix B"; a one-line reply gives no
                // notes.
                string[] data = update_status.Split("\n".ToCharArray());
                string version_string = data[0].Trim();       
                current_version = version_string;

                if(data.Length > 1)
                {
                    update_status = "\n\n**Update Notes:\n" + string.Join("\n", data, 1, (data.Length - 1));
                }
                else
                {
                    update_status = "";
                }
                sr.Close();

                try
                {
                    sVersion = MarcEdit.Properties.Settings.Default["Version"].ToString();
                    System.Version cVersion = new System.Version(sVersion);
                    // System.Version compares part by part, so 6.0.9 is less than 6.1.0. A first
                    // line that is not a valid version throws and ends in a false return.
                    System.Version iVersion =  new System.Version(version_string);
                    if (cVersion < iVersion)
                    {
						//Pressure is on, but let's check 
						string delaySpawn = "";
						cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate_delayed", "0", ref delaySpawn);
						// A delayed flag of "0" means prompt now, and "1" means only show the
						// update picture.
						if(delaySpawn == "0")
						{
                            if (cglobal.IsWindows)
                            {
                                //check for an update!
                                DialogResult sResult = new frmUpdate() { txt_Results = { Text = "A MarcEdit Update is available.  \nWould you like to update now?  You will have to restart MarcEdit after the update has been applied.\n\n" + update_status } }.ShowDialog();

                                if (sResult == DialogResult.OK)
                                {
                                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate_delayed", "0");
                                    DoUpdate();
                                    return true;
                                }
                                else if (sResult == DialogResult.Cancel || sResult == DialogResult.No)
                                {
                                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate_delayed", "1");
                                    SetControlVisible(pictUpdate, true);
                                    return true;
                                }
                            }
                            else
                            {
                                // Off Windows, Yes opens the download page in the browser instead
                                // of running an update, and No sets the delayed flag.
                                if (MessageBox.Show("A MarcEdit Update is Available.  \nWould you like to Update it now?", "MarcEdit Update", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate_delayed", "0");
                                    System.Diagnostics.Process.Start("http://updates.example/downloads");
                                    return true;
                                }
                                else
                                {
                                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate_delayed", "1");
                                    pictUpdate.Visible = true;
                                    return true;
                                }
                            }
						}
						else
						{
							//Pressure is off - but we still need to know there is an update available...
							SetControlVisible(pictUpdate, true);
						}
					}
					else 
					{
						// When the local version is current or newer, the flag is cleared so the
						// next newer release prompts again.
						cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate_delayed", "0");
					}
                    return false;
                }
                catch (Exception) { return false; }
            }
            catch
            {
                return false;
            }
        }

        private void SetControlVisible(Control t, bool b)
        {
            // When called off the UI thread, the call is sent back to itself on the form's thread
            // through Invoke, which blocks until the control has been updated.
            if (t.InvokeRequired)
            {
                SetControlCallback d = new SetControlCallback(SetControlVisible);
                this.Invoke(d, new object[] { t, b });
            }
            else { t.Visible = b; }

        }


        #endregion


        /// <summary>
        /// Runs the update with an empty string argument.
        /// </summary>
        private bool DoUpdate() { return DoUpdate(""); }
    }
}
