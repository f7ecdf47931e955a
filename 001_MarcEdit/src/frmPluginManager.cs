/*
 * Shows plugins offered for download and plugins already installed, and lets the user fetch new
 * ones or mark installed ones for removal. On load, the available list is built from tab-separated
 * lines returned by GetAvailablePlugins, and the installed list is built by scanning the user
 * plugins folder for assemblies. Each scanned plugin is recorded in the shared mglobal.domains
 * table, keyed by assembly name (or by file name for non-.NET files). The Remove button later
 * looks items up in that table by the same key. Removal is deferred: checked items are written to
 * _remove.txt, which the next scan also reads to pre-check items.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
namespace MarcEdit
{
	public partial class frmPluginManager : Form
	{
		public frmPluginManager()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Acts on every selected row, but a failed version check returns from the whole handler,
		/// so later selected rows are skipped.
		/// </summary>
		private void cmddownload_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < lst_plugins.Items.Count; i++)
			{
				if (lst_plugins.Items[i].Selected)
				{
					string text = "";
					// The fifth column holds the required program version, written as an optional
					// operator followed by a version, e.g. ">=7.0".
					if (lst_plugins.Items[i].SubItems.Count > 4)
					{
						text = lst_plugins.Items[i].SubItems[4].Text.Trim();
					}
					string text2;
					if (!string.IsNullOrEmpty(text))
					{
						// Only the leading operator is kept; with no recognised prefix it stays
						// empty, no switch case matches, and the download goes ahead unchecked.
						string text3 = "";
						if (text.StartsWith(">="))
						{
							text3 = ">=";
							text = text.Replace(">=", "");
						}
						else if (text.StartsWith("<="))
						{
							text3 = "<=";
							text = text.Replace("<=", "");
						}
						else if (text.StartsWith(">"))
						{
							text3 = ">";
							text = text.Replace(">", "");
						}
						else if (text.StartsWith("<"))
						{
							text3 = "<";
							text = text.Replace("<", "");
						}
						else if (text.StartsWith("="))
						{
							text3 = "=";
							text = text.Replace("=", "");
						}
						// Example: a requirement of "<=7.5" with a program version of 7.6.100
						// gives 7.6.100 <= 7.5, which is false, so the error is raised and nothing
						// is fetched.
						System.Version version = System.Version.Parse(global::MarcEdit.Properties.Settings.Default["Version"].ToString());
						System.Version value = System.Version.Parse(text);
						switch (text3)
						{
						case "<=":
							if (version <= value)
							{
								break;
							}
							cglobal.mglobal.RaiseError("You're MarcEdit version does not support this version of the plugin");
							return;
						case ">=":
							if (version >= value)
							{
								break;
							}
							cglobal.mglobal.RaiseError("You're MarcEdit version does not support this version of the plugin");
							return;
						case ">":
							if (version > value)
							{
								break;
							}
							cglobal.mglobal.RaiseError("You're MarcEdit version does not support this version of the plugin");
							return;
						case "<":
							if (version < value)
							{
								break;
							}
							cglobal.mglobal.RaiseError("You're MarcEdit version does not support this version of the plugin");
							return;
						case "=":
							if (!(version == value))
							{
								cglobal.mglobal.RaiseError("You're MarcEdit version does not support this version of the plugin");
								return;
							}
							break;
						}
					}
					text2 = lst_plugins.Items[i].SubItems[1].Text;
					// Addresses without "plugins.example" open in the browser, and only if they
					// are absolute http or https URIs; the others go through DownloadPluginFile
					// for install on restart.
					if (text2.IndexOf("plugins.example") == -1)
					{
						Uri pageUri;
						if (Uri.TryCreate(text2.Trim(), UriKind.Absolute, out pageUri) && (pageUri.Scheme == Uri.UriSchemeHttp || pageUri.Scheme == Uri.UriSchemeHttps))
						{
							System.Diagnostics.Process.Start(pageUri.AbsoluteUri);
						}
						else
						{
							cglobal.mglobal.RaiseError("The plugin page address is not a valid web address.");
						}
					}
					else
					{
						cglobal.mglobal.DownloadPluginFile(text2);
						cglobal.mglobal.RaiseMessage("This plugin will be installed when MarcEdit restarts.");
					}
				}
			}
		}

		private void frmPluginManager_Load(object sender, System.EventArgs e)
		{
			cglobal.mglobal.SizeLabels(this, false);
			LoadAvailablePlugins();
			LoadInstalledPlugins();
		}

		private void LoadAvailablePlugins()
		{
			// Each non-blank line must hold at least three tab-separated fields: name, URL and
			// size. A fourth (plugin version) and fifth (required program version) are optional
			// and left blank when absent, which keeps SubItems[4] present for the download check.
			string[] array = cglobal.mglobal.GetAvailablePlugins().Split("\n".ToCharArray());
			for (int i = 0; i < array.Length; i++)
			{
				string text = array[i];
				if (text.Trim().Length > 0)
				{
					string[] array2 = text.Split("\t".ToCharArray());
					ListViewItem listViewItem = new ListViewItem();
					ListViewItem.ListViewSubItem[] array3 = new ListViewItem.ListViewSubItem[4];
					listViewItem.Text = array2[0];
					array3[0] = new ListViewItem.ListViewSubItem();
					array3[0].Text = array2[1];
					array3[1] = new ListViewItem.ListViewSubItem();
					array3[1].Text = array2[2];
					array3[2] = new ListViewItem.ListViewSubItem();
					array3[3] = new ListViewItem.ListViewSubItem();
					if (array2.Length > 3)
					{
						array3[2].Text = array2[3];
					}
					if (array2.Length > 4)
					{
						array3[3].Text = array2[4];
					}
					listViewItem.SubItems.AddRange(array3);
					lst_plugins.Items.Add(listViewItem);
				}
			}
		}

		private void LoadInstalledPlugins()
		{
			// Maps assembly name to path for plugins already marked for removal; when a name
			// repeats, the first entry wins.
			System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
			lstInstalled.Items.Clear();
			if (File.Exists(cglobal.mglobal.UserDataPath() + "plugins" + global::MarcEdit.mglobal.gslash + "_remove.txt"))
			{
				System.IO.StreamReader streamReader = new System.IO.StreamReader(cglobal.mglobal.UserDataPath() + "plugins" + global::MarcEdit.mglobal.gslash + "_remove.txt");
				while (streamReader.Peek() > -1)
				{
					string text = streamReader.ReadLine();
					if (text.Trim().Length > 0)
					{
						string[] array = text.Split("\t".ToCharArray());
						if (!hashtable.ContainsKey(array[0]))
						{
							hashtable.Add(array[0], array[1]);
						}
					}
				}
				streamReader.Close();
			}
			// A failure to create the folder is swallowed here.
			string path = cglobal.mglobal.UserDataPath() + "plugins" + System.IO.Path.DirectorySeparatorChar;
			try
			{
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}
			}
			catch
			{
			}
			// Only file names ending in lowercase "dll" are examined.
			string[] files = Directory.GetFiles(path);
			lstInstalled.Items.Clear();
			AppDomain.CurrentDomain.GetAssemblies();
			string[] array2 = files;
			string text2;
			for (int i = 0; i < array2.Length; i++)
			{
				text2 = array2[i];
				if (!text2.EndsWith("dll"))
				{
					continue;
				}
				try
				{
					// A reflection-only load is used just to read the assembly name, so a plugin
					// already in domains reuses its loaded assembly instead of loading the file
					// again.
					Assembly assembly = Assembly.ReflectionOnlyLoadFrom(text2);
					Assembly assembly2 = null;
					new FileInfo(text2);
					ListViewItem listViewItem = new ListViewItem();
					ListViewItem.ListViewSubItem[] array3 = new ListViewItem.ListViewSubItem[3];
					if (global::MarcEdit.mglobal.domains.ContainsKey(assembly.GetName().Name))
					{
						assembly2 = ((global::MarcEdit.mglobal.plugin_funct)global::MarcEdit.mglobal.domains[assembly.GetName().Name]).assembly;
					}
					else
					{
						assembly2 = Assembly.LoadFile(text2);
					}
					global::MarcEdit.mglobal.plugin_funct plugin_funct = default(global::MarcEdit.mglobal.plugin_funct);
					string name = "";
					Assembly assembly3 = assembly2;
					// The display name comes from the AssemblyTitle attribute; without one it
					// stays empty.
					object[] customAttributes = assembly3.GetCustomAttributes(inherit: false);
					foreach (object obj in customAttributes)
					{
						if (obj.GetType() == Type.GetType("System.Reflection.AssemblyTitleAttribute"))
						{
							name = ((AssemblyTitleAttribute)obj).Title;
						}
					}
					// Rows whose assembly is already listed in _remove.txt start checked, so the
					// checkboxes show pending removals.
					if (hashtable.ContainsKey(assembly2.GetName().Name))
					{
						listViewItem.Checked = true;
					}
					else
					{
						listViewItem.Checked = false;
					}
					array3[0] = new ListViewItem.ListViewSubItem();
					array3[0].Text = name;
					array3[1] = new ListViewItem.ListViewSubItem();
					array3[1].Text = assembly2.GetName().Name;
					array3[2] = new ListViewItem.ListViewSubItem();
					ListViewItem.ListViewSubItem obj2 = array3[2];
					string[] obj3 = new string[5] { assembly2.GetName().Version.Major.ToString(), ".", null, null, null };
					int minor = assembly2.GetName().Version.Minor;
					obj3[2] = minor.ToString();
					obj3[3] = ".";
					int build = assembly2.GetName().Version.Build;
					obj3[4] = build.ToString();
					obj2.Text = string.Concat(obj3);
					listViewItem.SubItems.AddRange(array3);
					lstInstalled.Items.Add(listViewItem);
					plugin_funct.name = name;
					plugin_funct.obj_name = assembly2.GetName().Name;
					plugin_funct.path = text2;
					plugin_funct.assembly = assembly2;
					// The key matches the "Class Name" column, which cmdRemove_Click reads to find
					// this entry again.
					if (!global::MarcEdit.mglobal.domains.ContainsKey(assembly2.GetName().Name))
					{
						global::MarcEdit.mglobal.domains.Add(assembly2.GetName().Name, plugin_funct);
					}
				}
				catch (BadImageFormatException)
				{
					// Non-.NET files throw BadImageFormatException; they are listed and keyed by
					// file name, so removal still works for them.
					ListViewItem listViewItem2 = new ListViewItem();
					ListViewItem.ListViewSubItem[] array4 = new ListViewItem.ListViewSubItem[2];
					array4[0] = new ListViewItem.ListViewSubItem();
					array4[0].Text = System.IO.Path.GetFileName(text2);
					array4[1] = new ListViewItem.ListViewSubItem();
					array4[1].Text = System.IO.Path.GetFileName(text2);
					listViewItem2.SubItems.AddRange(array4);
					lstInstalled.Items.Add(listViewItem2);
					global::MarcEdit.mglobal.plugin_funct value = default(global::MarcEdit.mglobal.plugin_funct);
					value.path = text2;
					value.name = System.IO.Path.GetFileName(text2);
					if (!global::MarcEdit.mglobal.domains.ContainsKey(System.IO.Path.GetFileName(text2)))
					{
						global::MarcEdit.mglobal.domains.Add(System.IO.Path.GetFileName(text2), value);
					}
				}
				catch (Exception e)
				{
					// Any other load error is shown and the scan moves on to the next file.
					System.Windows.Forms.MessageBox.Show(e.ToString());
				}
			}
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void lst_plugins_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void lstInstalled_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void lst_plugins_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
		}

		private void lstInstalled_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
		}

		/// <summary>
		/// A left click in one list enables its own action button and disables the other one, so
		/// Download and Remove are never both enabled by these handlers.
		/// </summary>
		private void lst_plugins_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				if (!cmddownload.Enabled)
				{
					cmddownload.Enabled = true;
				}
				cmdRemove.Enabled = false;
				// Clears every existing selection in this list, since cmddownload_Click acts on
				// all rows still selected.
				for (int i = 0; i < lst_plugins.Items.Count; i++)
				{
					lst_plugins.Items[i].Selected = false;
				}
			}
		}

		private void lstInstalled_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				if (!cmdRemove.Enabled)
				{
					cmdRemove.Enabled = true;
				}
				cmddownload.Enabled = false;
				// Clears selections here as well; removal itself follows the checkboxes, not the
				// selection.
				for (int i = 0; i < lstInstalled.Items.Count; i++)
				{
					lstInstalled.Items[i].Selected = false;
				}
			}
		}

		private void cmdRemove_Click(object sender, System.EventArgs e)
		{
			// The file is rewritten from scratch with every currently checked row, so unchecking a
			// row drops a pending removal.
			System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(cglobal.mglobal.UserDataPath() + "plugins" + global::MarcEdit.mglobal.gslash + "_remove.txt");
			foreach (ListViewItem item in lstInstalled.Items)
			{
				if (item.Checked)
				{
					// SubItems[2] is the assembly name (or file name for non-.NET files), which
					// matches the key LoadInstalledPlugins used in domains.
					global::MarcEdit.mglobal.plugin_funct plugin_funct = (global::MarcEdit.mglobal.plugin_funct)global::MarcEdit.mglobal.domains[item.SubItems[2].Text];
					// Each line is "name<TAB>path", the same layout LoadInstalledPlugins splits on
					// when it reads the file back.
					streamWriter.WriteLine(plugin_funct.obj_name + "\t" + plugin_funct.path);
				}
			}
			streamWriter.Close();
			System.Windows.Forms.MessageBox.Show("These plugins will be removed the next time your restart MarcEdit");
		}
	}
}
