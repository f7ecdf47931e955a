/*
 * Prepares the per-user configuration at startup and moves older settings into their current
 * layout. Each internal method is an independent step that works on files located through
 * cglobal.mglobal paths. The steps seed user folders from the application or shadow copies,
 * restore config.xml or the linked data profile from the shadow configs, back up config files,
 * rewrite first-run paths and fetch a newer rules archive. MigrateIntegrations moves OCLC API and
 * ILS settings out of config.xml into the integrations file. Settings are read and written through
 * cxmlini, and many steps catch and discard exceptions so a failed file operation ends the step
 * quietly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms; 

using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;

// ReSharper disable CheckNamespace

namespace MarcEdit {
	/// <summary>
	/// Holds no state of its own; every method reads paths afresh from cglobal.mglobal, so the
	/// methods can be called in any order, though each one's outcome depends on what earlier steps
	/// left on disk.
	/// </summary>
	internal class clsMigrations
   {

       /// <summary>
       /// Moves OCLC API and ILS profile settings from config.xml into the integrations file,
       /// deleting them from config.xml as it goes. Returns false when config.xml cannot be read or
       /// the integrations file cannot be backed up or created. The migrate flag is not changed
       /// anywhere below.
       /// </summary>
       internal bool MigrateIntegrations()
       {
           bool migrate = false;
           // One cxmlini instance serves every read, append, save and delete in this method, for
           // both config.xml and the integrations file.
           cxmlini nClass = new cxmlini();
           string originalData = "";
           string search_xml = "";
           try
           {
               // The raw text is read once, before anything is changed, so both detection checks
               // below see the pre-migration content even after the OCLC branch deletes nodes.
               originalData = File.ReadAllText(cglobal.mglobal.XMLPath(), new System.Text.UTF8Encoding(false));
           }
           catch
           {
               // Without the config text nothing can be detected, so nothing is migrated.
               return false;
           }
           
           //If the config contains an OCLC API profile, we need to migrate it
           if (originalData.IndexOf("searchkey>") > -1 && originalData.IndexOf("metadatakey>") > -1)
           {
               // An existing integrations file is replaced, not merged: it is copied to a .bak
               // beside it (overwriting any earlier .bak) and then deleted, so the fresh skeleton
               // below starts empty.
               if (File.Exists(cglobal.mglobal.IntegrationConfigPath()))
               {
                   //new file already exists.  Copy the old one and kill it
                   try
                   {
                       File.Copy(cglobal.mglobal.IntegrationConfigPath(), cglobal.mglobal.IntegrationConfigPath() + ".bak", true);
                       File.Delete(cglobal.mglobal.IntegrationConfigPath());
                   }
                   catch
                   {
                       // If the backup or delete fails, the method stops before writing, so the
                       // existing integrations file is left as it was.
                       return false;
                   }
               }

               //build a new xml integration file...
               string newIntegrationFile = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\n<appsettings>\n</appsettings>";
               // Writes an empty appsettings root so AppendNode has a parent element to attach to;
               // this write is outside any try, so a failure here throws to the caller.
               File.WriteAllText(cglobal.mglobal.IntegrationConfigPath(), newIntegrationFile, new System.Text.UTF8Encoding(false));
               // Pulls the whole oclcapi node out of config.xml as text; an empty result means
               // there was nothing to copy.
               nClass.ReturnNode(cglobal.mglobal.XMLPath(), "oclcapi", "", out search_xml);

               if (!string.IsNullOrEmpty(search_xml))
               {
                   nClass.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings", search_xml);
                   // After the node is copied, its IsValidate value is set to -1 in the new file.
                   nClass.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "IsValidate", "-1");
               }

               // The oclcapi node is removed from config.xml even when search_xml came back empty.
               nClass.DeleteConfigNode(cglobal.mglobal.XMLPath(), "oclcapi");

           }

           //look for an ils integration
           if (originalData.IndexOf("<ils_") > -1)
           {
               // The file is created only when missing, so when the OCLC branch above has just
               // written it, its oclcapi content is kept and the ILS nodes are added alongside it.
               if (!File.Exists(cglobal.mglobal.IntegrationConfigPath()))
               {
                   try
                   {
                       string newIntegrationFile = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\n<appsettings>\n</appsettings>";
                       File.WriteAllText(cglobal.mglobal.IntegrationConfigPath(), newIntegrationFile, new System.Text.UTF8Encoding(false));

                   }
                   catch { return false; }
                  
               }

               // These holders are filled by ReturnNode and then appended one after another; each
               // is overwritten on every profile pass.
               string hostname = "";
               string username = "";
               string password = "";
               string name = "";
               string ignore_ssl = "";
               string z39850 = "";
               string z39850_id = "";
               string control_field = "";
               string control_field_subfield = "";
               string use_proxy = "";



               // Every ILS node is appended under this integrations element, so it must exist
               // before the appends below.
               nClass.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings", "<integrations></integrations>");
               // The hostname, username and password holders are reused here to carry the
               // ils_enabled, ils_profiles and ils_default_profile nodes respectively.
               nClass.ReturnNode(cglobal.mglobal.XMLPath(), "settings", "ils_enabled", out hostname);
               nClass.ReturnNode(cglobal.mglobal.XMLPath(), "settings", "ils_profiles", out username);
               nClass.ReturnNode(cglobal.mglobal.XMLPath(), "settings", "ils_default_profile", out password);

               nClass.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", hostname);
               nClass.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", username);
               nClass.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", password);

               List<string> profiles = new List<string>();

               string profileholder = "";
               // Reads the ils_profiles value as plain text, a semicolon-separated list, before
               // its node is deleted from config.xml.
               nClass.GetSettings(cglobal.mglobal.XMLPath(), "settings", "ils_profiles", "", ref profileholder);

               //remove the existing configuration settings.
               nClass.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/ils_enabled");
               // The three top-level ILS nodes are removed only after both their node text and the
               // profile list have been captured.
               nClass.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/ils_profiles");
               nClass.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/ils_default_profile");

               // An empty list or one reading just "default" means only the unnamed profile
               // exists, whose keys carry the bare "ils_" prefix.
               if (string.IsNullOrEmpty(profileholder) || profileholder.ToLower().Trim() == "default")
               {
                   profiles.Add("ils_");
               }
               else
               {
                   //we're here because we're not the default.. so what's in the queue must be valid
                   foreach (string p in profileholder.Split(';'))
                   {
                       // Builds each profile's key prefix. For example "default;work" gives "ils_"
                       // and "ils_work", so the loop reads ils_hostname and ils_workhostname. An
                       // empty entry from a trailing ";" yields "ils_" again, handling the default
                       // profile twice.
                       if (p.ToLower().Trim() == "default")
                           profiles.Add("ils_");
                       else
                           profiles.Add("ils_" + p);
                   }
               }

               //ok, so what do I need to do?  I need to go through each of the profiles, get the associated data, store it, and remove the node.. plus encrypt the password

               foreach (string x in profiles)
               {
                   // Each key is the prefix plus a field name, read from the settings section of
                   // config.xml.
                   nClass.ReturnNode(cglobal.mglobal.XMLPath(), "settings", x + "hostname", out hostname);
                   nClass.ReturnNode(cglobal.mglobal.XMLPath(), "settings", x + "username", out username);
                   nClass.ReturnNode(cglobal.mglobal.XMLPath(), "settings", x + "password", out password);
                   nClass.ReturnNode(cglobal.mglobal.XMLPath(), "settings", x + "name", out name);
                   nClass.ReturnNode(cglobal.mglobal.XMLPath(), "settings", x + "ignore_ssl", out ignore_ssl);
                   nClass.ReturnNode(cglobal.mglobal.XMLPath(), "settings", x + "z3950", out z39850);
                   nClass.ReturnNode(cglobal.mglobal.XMLPath(), "settings", x + "z3950_id", out z39850_id);
                   nClass.ReturnNode(cglobal.mglobal.XMLPath(), "settings", x + "control_field", out control_field);
                   nClass.ReturnNode(cglobal.mglobal.XMLPath(), "settings", x + "control_field_subfield", out control_field_subfield);
                   nClass.ReturnNode(cglobal.mglobal.XMLPath(), "settings", x + "use_proxy", out use_proxy);


                   // Each node is appended to the integrations element in the same order as it was
                   // read; empty results are appended as they are.
                   nClass.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", hostname);
                   nClass.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", username);
                   nClass.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", password);
                   nClass.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", name);
                   nClass.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", ignore_ssl);
                   nClass.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", z39850);
                   nClass.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", z39850_id);
                   nClass.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", control_field);
                   nClass.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", control_field_subfield);
                   nClass.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", use_proxy);

                   // Each field node is deleted from config.xml only after its value has been
                   // appended to the integrations file.
                   nClass.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + x + "hostname");
                   nClass.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + x + "username");
                   nClass.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + x + "password");
                   nClass.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + x + "name");
                   nClass.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + x + "ignore_ssl");
                   nClass.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + x + "z3950");
                   nClass.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + x + "z3950_id");
                   nClass.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + x + "control_field");
                   nClass.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + x + "control_field_subfield");
                   nClass.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + x + "use_proxy");

                   //need to encrypt password
                   nClass.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", x + "password", "", ref password);

                   // Empty passwords are left as they are; otherwise the stored value is replaced
                   // with its encrypted form through cglobal.mglobal.Encrypt.
                   if (!string.IsNullOrEmpty(password))
                   {
                       // Encryption happens once per profile. Running the migration again would
                       // see no ils_ nodes left in config.xml, so an already-encrypted value is
                       // not encrypted twice.
                       nClass.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", x + "password", cglobal.mglobal.Encrypt(password, "ENCRYPTION_KEY_PLACEHOLDER"));
                   }
               }
          }

          return migrate;
       }

       #region Migration info
       /// <summary>
       /// Copies config.xml to config.bak and the integrations file to integrations.bak in the
       /// config data folder. Returns false if either copy fails, and true otherwise, including
       /// when neither source exists.
       /// </summary>
       internal bool BackupConfigFile()
       {
           bool retValue = true;
           //check for config and backup
           if (File.Exists(cglobal.mglobal.ConfigDataPath() + "config.xml"))
           {
               // Copies when the backup's last write time is before one day from now. A missing
               // backup reports the FileInfo default time, which is far in the past, so the first
               // backup is always made.
               if (new FileInfo(cglobal.mglobal.ConfigDataPath() + "config.bak").LastWriteTime < DateTime.Now.AddDays(1))
               {
                   try
                   {
                       File.Copy(cglobal.mglobal.ConfigDataPath() + "config.xml", cglobal.mglobal.ConfigDataPath() + "config.bak", true);
                   }
                   catch
                   {
                       retValue = false;
                   }
               }
           }

           //now check for integrations file and try to backup.
           if (File.Exists(cglobal.mglobal.IntegrationConfigPath()))
           {
               // Same test for the integrations backup, which is kept in the config data folder
               // rather than beside the integrations file.
               if (new FileInfo(cglobal.mglobal.ConfigDataPath() + "integrations.bak").LastWriteTime < DateTime.Now.AddDays(1))
               {
                   try
                   {
                       File.Copy(cglobal.mglobal.IntegrationConfigPath(), cglobal.mglobal.ConfigDataPath() + "integrations.bak", true);
                   }
                   catch
                   {
                       retValue = false;
                   }
               }
           }


           return retValue;
       }

       /// <summary>
       /// Sets up per-user data when the user's application data folder is writable. On the first
       /// run, when there is no marcedit7 folder, it seeds whole folders. On later runs it
       /// refreshes the integrations file, the templates and the language files from the shadow
       /// copy. If the folder is not writable it does nothing.
       /// </summary>
       internal void PrepUserDataForRun()
       {
           string strScr = "";
           string user_application_data = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

           if (cglobal.mglobal.IsDirectoryWritable(user_application_data))
           {
              // The separator is added once so every later concatenation yields a valid path.
              if (!user_application_data.EndsWith(Path.DirectorySeparatorChar.ToString()))
                   user_application_data +=  Path.DirectorySeparatorChar.ToString();

               if (!Directory.Exists(user_application_data + "marcedit7" + Path.DirectorySeparatorChar.ToString()))
               {
                   //Do firstrun check
                   cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "default", "firstrun", "false", ref strScr);

                   // The marcedit7 folder is the marker for a first run; once created, later runs
                   // take the else branch.
                   Directory.CreateDirectory(user_application_data + "marcedit7" + Path.DirectorySeparatorChar.ToString());

                   if (Directory.Exists(user_application_data + "marcedit7" + Path.DirectorySeparatorChar.ToString()))
                   {
                       // Folders seeded into user data on a first run. Each is copied only if the
                       // user copy is missing, so existing user folders are never overwritten
                       // here.
                       string[] migrate_folderpaths = { "configs", "docs", "language6", "macros", "plugins", "template", "tutorials", "themes" };

                       foreach (string s in migrate_folderpaths)
                       {
                           // The application folder is preferred; the shadow folder is used only
                           // when the application copy is absent.
                           if (Directory.Exists(cglobal.mglobal.AppPath() + s) && !Directory.Exists(cglobal.mglobal.UserDataPath() + s))
                               cglobal.mglobal.CopyFolder(cglobal.mglobal.AppPath() + s, cglobal.mglobal.UserDataPath() + s);
                           else if (Directory.Exists(cglobal.mglobal.ShadowPath() + s) && !Directory.Exists(cglobal.mglobal.UserDataPath() + s))
                               cglobal.mglobal.CopyFolder(cglobal.mglobal.ShadowPath() + s, cglobal.mglobal.UserDataPath() + s);
                       }

                       try
                       {
                           // Rewrites paths inside the newly seeded config.xml; any failure is
                           // ignored so seeding continues.
                           cglobal.mglobal.FixFilePaths(cglobal.mglobal.ConfigDataPath() + "config.xml");
                       }
                       catch { }

                       Directory.CreateDirectory(cglobal.mglobal.UserDataPath() + "temp");
                       
                   }
               }
               else
               {
                   // Restores a missing integrations file from the shadow configs; File.Copy
                   // without overwrite cannot replace an existing one.
                   if (!File.Exists(cglobal.mglobal.IntegrationConfigPath()))
                   {
                       try
                       {
                           File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "integrations.xml", cglobal.mglobal.IntegrationConfigPath());
                       }
                       catch { }
                   }


                   string[] update_dirs = { "template" };
                   foreach (string s in update_dirs)
                   {
                       // Only template is refreshed, and only when both the shadow and the user
                       // folders already exist; the third CopyFolder argument is passed as false
                       // here.
                       if (Directory.Exists(cglobal.mglobal.ShadowPath() + s) && Directory.Exists(cglobal.mglobal.UserDataPath() + s))
                           cglobal.mglobal.CopyFolder(cglobal.mglobal.ShadowPath() + s, cglobal.mglobal.UserDataPath() + s, false);
                   }

                   try
                   {
                       // Copies every shadow language6 file over the user copy, except
                       // language_files.txt, which is merged.
                       foreach (string f in Directory.GetFiles(cglobal.mglobal.ShadowPath() + "language6"))
                       {
                           string fileName = new FileInfo(f).Name;
                           if (fileName == "language_files.txt")
                           {
                               //Work required
                               string[] AppPathLanguageFiles = File.ReadAllLines(cglobal.mglobal.ShadowPath() + "language6" + Path.DirectorySeparatorChar + fileName, new System.Text.UTF8Encoding(false));

                               if (File.Exists(cglobal.mglobal.LangPath6(fileName)))
                               {
                                   string[] UserAppPathLangaugeFiles = File.ReadAllLines(cglobal.mglobal.LangPath6(fileName), new System.Text.UTF8Encoding(false));
                                   // Merges both lists, sorts them and drops duplicates. For
                                   // example shadow [a, c] and user [b, a] give a, a, b, c after
                                   // sorting and a, b, c after Distinct; blank lines are dropped
                                   // when writing.
                                   string[] totalList = AppPathLanguageFiles.Concat(UserAppPathLangaugeFiles).ToArray();
                                   Array.Sort(totalList);
                                   string[] cleanedList = totalList.Distinct().ToArray();

                                   // The user file is rewritten in full with UTF-8 and no byte
                                   // order mark, matching how it was read.
                                   StreamWriter sw = new StreamWriter(cglobal.mglobal.LangPath6(fileName), false, new System.Text.UTF8Encoding(false));
                                   foreach (string line in cleanedList)
                                   {
                                       if (line.Trim().Length > 0)
                                           sw.WriteLine(line);
                                   }
                                   // If an exception is thrown while writing, the outer catch
                                   // leaves the writer unclosed and the rest of the language files
                                   // are not copied.
                                   sw.Close();
                               }
                               else
                                   File.Copy(f, cglobal.mglobal.LangPath6(fileName), true);

                           }
                           else
                           {
                               try
                               {
                                   // Each plain file copy has its own catch, so one locked file
                                   // does not stop the others.
                                   File.Copy(f, cglobal.mglobal.LangPath6(fileName), true);
                               }
                               catch { }
                           }
                       }
                   }
                   catch { }
               }
           }
       }

       /// <summary>
       /// Restores config.xml from the shadow configs when cxmlini reports it is not valid XML,
       /// then fixes the paths in the copy. If there is no shadow copy, or the copy fails, the
       /// invalid file is left in place.
       /// </summary>
       internal void IsConfigFileValidXML() //Generate a valid XML if one doesn't exist
       {
           if (!cglobal.cxmlini.isXMLValid(cglobal.mglobal.XMLPath())) //oops
           {
               try
               {
                   if (File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "config.xml"))
                   {
                       File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "config.xml", cglobal.mglobal.ConfigDataPath() + "config.xml", true);
                       cglobal.mglobal.FixFilePaths(cglobal.mglobal.ConfigDataPath() + "config.xml");
                   }
               }
               catch { }
           }
       }
       /// <summary>
       /// Keeps the user's linked_data_profile.xml current. A missing user file is copied from the
       /// shadow configs. An existing one is replaced only when its size differs and it is older
       /// than the shadow copy, so a newer user edit survives.
       /// </summary>
       internal void IsLinkedDataProfileValid() //Generate a valid XML if one doesn't exist
       {
           try
           {
               // Both FileInfo objects are created before any existence check. If the shadow file
               // is missing when the user file exists, reading its Length throws, and the outer
               // catch leaves the user file unchanged.
               FileInfo fUserData = new FileInfo(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml");
               FileInfo fAppData = new FileInfo(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml");

               if (!File.Exists(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml"))
               {
                   if (File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml"))
                   {
                       File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", true);
                   }
               }
               else if (fUserData.Length != fAppData.Length && fUserData.LastWriteTime < fAppData.LastWriteTime)
               {
                   File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", true);
               }
           }
           catch { }

       }

       /// <summary>
       /// Repairs the xslt/marcxml setting when the stored path no longer names an existing file.
       /// The XSLTPath copy is preferred over the user-data xslt folder; if neither exists, the
       /// stale setting is left as it is.
       /// </summary>
       internal void IsMarcXMLXSLTValid()
       {
           string strMarcXMLData = "";
           cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref strMarcXMLData);
           if (!File.Exists(strMarcXMLData))
           {
               if (File.Exists(cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl"))
               {
                   cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl");
               }
               else if (File.Exists(cglobal.mglobal.UserDataPath() + "xslt" + Path.DirectorySeparatorChar + "MARC21slim2Mnemonic.xsl"))
               {
                   cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.UserDataPath() + "xslt" + Path.DirectorySeparatorChar + "MARC21slim2Mnemonic.xsl");
               }
           }
       }

       /// <summary>
       /// When the firstrun setting reads "true" (case-insensitive), rewrites a fixed path prefix
       /// in three data files and clears the flag. On non-Windows systems it then runs
       /// linux_bootloader.exe if present, and finally shows the startup wizard modally.
       /// </summary>
       internal void IsFirstRun()
       {
           string strScr = "";
           //Do firstrun check

           try
           {
               // A missing setting falls back to "false", so no first-run work is done by default.
               cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "default", "firstrun", "false", ref strScr);
               if (strScr.ToLower() == "true")
               {
                   System.IO.StreamReader sr = new System.IO.StreamReader(cglobal.mglobal.ConfigDataPath() + "config.xml", System.Text.Encoding.UTF8);
                   strScr = sr.ReadToEnd();
                   sr.Close();
                   //subvert the XMLpath
                   strScr = strScr.Replace(@"C:\net_marcedit\C#\MProgram\MarcEdit\bin\Debug\", cglobal.mglobal.UserDataPath());
                   System.IO.StreamWriter sw = new System.IO.StreamWriter(cglobal.mglobal.ConfigDataPath() + "config.xml", false, System.Text.Encoding.UTF8);
                   sw.Write(strScr);
                   sw.Close();


                   //Now make the user_data app_path corrections...
                   sr = new System.IO.StreamReader(cglobal.mglobal.ConfigDataPath() + "function_list.dat", System.Text.Encoding.UTF8);
                   strScr = sr.ReadToEnd();
                   sr.Close();
                   strScr = strScr.Replace(@"C:\net_marcedit\C#\MProgram\MarcEdit\bin\Debug\", cglobal.mglobal.AppPath());
                   sw = new System.IO.StreamWriter(cglobal.mglobal.ConfigDataPath() + "function_list.dat", false, System.Text.Encoding.UTF8);
                   sw.Write(strScr);
                   sw.Close();

                   // TaskDataPath(false) locates the macros file; if any of these three files is
                   // missing, the reader throws and the whole method stops. The flag then stays
                   // "true" and the rewrite is retried on the next call.
                   sr = new System.IO.StreamReader(cglobal.mglobal.TaskDataPath(false) + "_macros.txt", System.Text.Encoding.UTF8);
                   strScr = sr.ReadToEnd();
                   sr.Close();
                   strScr = strScr.Replace(@"C:\net_marcedit\C#\MProgram\MarcEdit\bin\Debug\", cglobal.mglobal.AppPath());
                   sw = new System.IO.StreamWriter(cglobal.mglobal.TaskDataPath(false) + "_macros.txt", false, System.Text.Encoding.UTF8);
                   sw.Write(strScr);
                   sw.Close();

                   // The flag is cleared only after all three rewrites succeed, and before the
                   // wizard opens, so the path rewriting is not repeated on later starts.
                   cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "default", "firstrun", "false");
                   //Throw external exe here
                   if (!cglobal.IsWindows)
                   {
                       try
                       {
                           if (File.Exists(cglobal.mglobal.AppPath() + "linux_bootloader.exe"))
                               cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "linux_bootloader.exe");
                       }
                       catch { }
                   }
                   Startup_Wizard.frmWizardStart f = new Startup_Wizard.frmWizardStart();
                   // The wizard form is stored in cglobal.hasLoaded before it is shown.
                   cglobal.hasLoaded = f;
                   f.ShowDialog();
               }
           }
           catch { }
       }

       /// <summary>
       /// Checks an online version string and, when no archive for that version has been downloaded
       /// yet, fetches the rules zip and copies five known rule files into the config data folder.
       /// A check4settingsonline value of "0" turns this off; a missing setting defaults to "1", so
       /// the check runs.
       /// </summary>
       internal void CheckOnlineSettingsFile()
       {
           string val = "";
           cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "check4settingsonline", "1", ref val);
           if (val == "0") // Don't check for new files
               return;

           try
           {
               string ruleURL = "https://rules.example/software/marcedit7/rules/rules_version.txt";
               clsHttpConnect client = new clsHttpConnect();
               // Blocks on the asynchronous request through .Result. A failed request throws, and
               // the outer catch ends the method silently.
               string ruleval = client.GetUrlString(ruleURL, "MarcEdit 7.2", null).Result;

               // the version string names the rules archive, so it must be a plain file name
               if (string.IsNullOrEmpty(ruleval) || ruleval.IndexOfAny(Path.GetInvalidFileNameChars()) > -1 || ruleval.Contains(".."))
                   return;


               // The zip is named after the version string, so a zip already present for the same
               // version means nothing is downloaded again.
               string tempFolder = cglobal.mglobal.ConfigDataPath() + "tmprule" + Path.DirectorySeparatorChar;
               if (!File.Exists(tempFolder + ruleval + ".zip"))
               {
                   if (!Directory.Exists(tempFolder))
                   {
                       try
                       {
                           Directory.CreateDirectory(tempFolder);
                       }
                       catch { }
                   }
                   else
                   {
                       // An existing temp folder is deleted and recreated, so only the newest
                       // version's zip is kept.
                       try
                       {
                           Directory.Delete(tempFolder, true);
                           Directory.CreateDirectory(tempFolder);
                       }
                       catch { }
                   }


                   string data = cglobal.mglobal.GetURL(@"https://rules.example/software/marcedit7/rules/" + ruleval + ".zip");
                   // The downloaded text is written with code page 1252, so each character is
                   // stored as one byte in the zip file.
                   File.WriteAllText(tempFolder + ruleval + ".zip", data, System.Text.Encoding.GetEncoding(1252));
                   //Download zip file!
                   
                   try
                   {
                       if (File.Exists(tempFolder + ruleval + ".zip"))
                       {
                           //unpack the file and copy the rules into the config folder
                           string rulefolder = cglobal.mglobal.GetTempPath() + "rulefolder" + Path.DirectorySeparatorChar;


                           // A leftover extraction folder is cleared first, so no files from an
                           // older archive can be copied below.
                           if (Directory.Exists(rulefolder))
                           {
                               Directory.Delete(rulefolder, true);
                               Directory.CreateDirectory(rulefolder);
                           }

                           FastZip fz = new FastZip();
                           string zipfile = tempFolder + ruleval + ".zip";
                           // An empty file filter is passed to ExtractZip, so the archive is
                           // extracted without filtering.
                           fz.ExtractZip(zipfile, rulefolder, "");
                           // Only these named files are copied from the archive, each overwriting
                           // the user's config copy. A file missing from the archive is skipped,
                           // and a failed copy does not stop the others.
                           foreach (string f in new string[] { "delimited_filing_chars.txt", "linked_data_profile.xml", "marcrules.txt", "mebatchlist_db.xml", "remove_isbd_punc.txt" })
                           {
                               if (File.Exists(rulefolder + f))
                               {
                                   try
                                   {
                                       File.Copy(rulefolder + f, cglobal.mglobal.ConfigDataPath() + f, true);
                                   }
                                   catch { }
                               }
                           }

                       }
                   }
                   catch { }

               }

           }
           catch { }
       }
       #endregion
   }
}
