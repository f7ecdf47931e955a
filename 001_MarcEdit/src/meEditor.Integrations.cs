/*
 * Menu handlers of the MARC editor form that send the editor's records to a configured library
 * system, open search windows and OCLC forms, run record cleanup tools and build a material-type
 * report. Most handlers first write the current editor text to a temporary file with SaveFile and
 * then read or transform that file, so they act on what is on screen rather than on the file last
 * opened. The ILS handlers share one lookup: "ils_default_profile" picks a key prefix in the
 * integrations config, and the "name" key under that prefix selects the local, Alma or Koha path.
 * The transform handlers load their output back into the editor and record it in gModFile,
 * deleting the file it held before.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Runtime.InteropServices;
using MarcEdit;
using Microsoft.Win32;
using Interfaces;
using Path = System.IO.Path;

namespace MarcEdit
{
    public partial class meEditor : System.Windows.Forms.Form, IHost
    {
        /// <summary>
        /// Uploads each record in the editor to the active ILS profile. It resolves the profile
        /// prefix, makes sure a Koha profile has a control field/subfield saved, and then branches
        /// on the profile name. The local branch sends each record's text through an API loaded
        /// from an embedded assembly. The Alma and Koha branches convert the text to MARCXML, split
        /// it into single records, turn each one back into MARC through the engine, and then create
        /// or update it on the server depending on whether a record id is found.
        /// </summary>
        private void updateCreateToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string sValue = "";
            string sName = "";
            string sPrefix = "";

            // The profile id falls back to "default" when the key is missing, which selects the
            // plain "ils_" prefix.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_default_profile", "default", ref sValue);
            //Determine if profile should be set to default or not
            if (sValue.ToLower() == "default")
            {
                sPrefix = "ils_";
            }
            else
            {
                // No separator is inserted: a profile id of "2" gives the prefix "ils_2", so its
                // keys read "ils_2name", "ils_2hostname" and so on.
                sPrefix = "ils_" + sValue;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "name", "", ref sName);

            // Only Koha profiles need a control number field before upload, because that field
            // decides whether each record is created or updated.
            if (sName.ToLower() == "koha")
            {
                //Verify Control Number Fields exists
                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "control_field", "", ref sValue);

                // An empty value means no field has been saved yet; once one is stored, this
                // prompt is skipped on later runs.
                if (sValue == "")
                {
                    // Answering Yes saves 999 and d. Answering No asks the user for their own
                    // field$subfield pair.
                    if (System.Windows.Forms.MessageBox.Show("Default Koha bibliographic control number field/subfield set to: 999$d.  Do you want to use these default settings?", "MarcEdit", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                    {
                        InputBox.ShowInputBox("Enter new field/subfield combination, i.e.: 999$d", "Koha bibliographic control number field/subfield", out sValue);

                        if (sValue != "")
                        {
                            // Input with no "$" cannot be split into field and subfield, so the
                            // method stops without saving anything.
                            if (sValue.IndexOf("$") < 0)
                            {
                                cglobal.mglobal.RaiseError("Input format is incorrect.  You must include a subfield.  Example: 999$d." +
                                                    "Rerun this process to set new values or accept the defaults.");
                                return;
                            }
                            else
                            {
                                // The input is split on "$". For "952$9" the field is "952" and
                                // the subfield is "9". Any text after a second "$" is not saved,
                                // and "$d" saves an empty field with subfield "d".
                                string[] sHoldData = sValue.Split("$".ToCharArray());
                                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "control_field", sHoldData[0]);
                                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "control_field_subfield", sHoldData[1]);
                            }
                        }
                        else
                        {
                            // A blank answer stops the upload, so the profile stays without a
                            // control field until the user runs it again.
                            cglobal.mglobal.RaiseError("This value cannot be left blank.  Rerun this process to set new values or accept the defaults.");
                            return;
                        }
                    }
                    else
                    {
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "control_field", "999");
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "control_field_subfield", "d");
                    }
                }
            }

            string _field = "";
            string _subfield = "";
            // The defaults 999 and d apply when nothing is stored. The local and Alma branches
            // replace these values with their own before use.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "control_field", "999", ref _field);

            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "control_field_subfield", "d", ref _subfield);

            // This status form is shared by the Alma and Koha branches. The local branch opens its
            // own form, f2.
            frmStatus f = new frmStatus();
            #region "Local"
            switch (sName.ToLower())
            {
                // The local API is read from an embedded resource and used through reflection, so
                // no compile-time reference to it is needed. A separate build of the resource is
                // chosen when the program is not running on Windows.
                case "local":
                    //Load API - this will enable the local opac to function.
                    byte[] Source = null;
                    string Res_ID = "MarcEdit.local_api.dll";
                    if (!cglobal.IsWindows)
                    {
                        Res_ID = "MarcEdit.local_api_mono.dll";
                    }

                    // The whole resource is read into one byte array sized to the stream length
                    // and then loaded as an assembly from memory.
                    using (System.IO.Stream rs = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(Res_ID))
                    {
                        if (rs != null)
                        {
                            Source = new byte[rs.Length];
                            rs.Read(Source, 0, (int)rs.Length);
                        }
                    }

                    // The type "local_api.Bib_Actions" is looked up by name and instantiated. Its
                    // members are later reached by name through GetProperty and InvokeMember.
                    Type t = System.Reflection.Assembly.Load(Source).GetType("local_api.Bib_Actions");
                    object apiObject = Activator.CreateInstance(t);

                    frmStatus f2 = new frmStatus();
                    f2.lbCaption.Text = "Prepping for update.";
                    f2.Show();

                    System.Windows.Forms.Application.DoEvents();
                    _field = "901";
                    _subfield = "a";
                    // The default record id field is "001". It is replaced per record by whatever
                    // value the "=001" line carries.
                    string _RecIDField = "001";

                    string rPath = cglobal.mglobal.GenerateTempFile();
                    // The editor text is saved so that each field sits on its own line starting
                    // with "=" and the tag, and blank lines separate records.
                    SaveFile(rPath, false, false);

                    System.IO.StreamReader r = new System.IO.StreamReader(rPath, pEncoding, false);
                    string DataString = "";
                    string sLine = "";
                    string _RecID = "";
                    int iCount = 0;
                    // Lines are collected into DataString until a blank line closes the record.
                    // The record is sent only at that point, so text after the last blank line is
                    // not uploaded.
                    while (r.Peek() > -1)
                    {
                        sLine = r.ReadLine();
                        if (sLine.Trim().Length == 0)
                        {
                            if (DataString.Trim().Length > 0)
                            {
                                // The hostname is read again and set as Database_Host before every
                                // record, just ahead of each UpdateRecord call.
                                string ConnectionString = "";
                                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "hostname", "", ref ConnectionString);
                                t.GetProperty("Database_Host").SetValue(apiObject, ConnectionString, null);

                                // The call receives the record text, the id taken from the 901
                                // line, false, and the value taken from the 001 line, in that
                                // order.
                                t.InvokeMember("UpdateRecord",
                                    BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance,
                                    null, apiObject, new object[] { DataString, _RecID, false, _RecIDField });
                                // The caption shows iCount before it is incremented, so the first
                                // record is reported as number 0.
                                f2.lbCaption.Text = "Uploading record #: " + iCount.ToString();
                                iCount++;
                                System.Windows.Forms.Application.DoEvents();
                                DataString = "";
                                // Both the record text and its id are cleared so that a record
                                // without a 901 line does not reuse the previous record's id.
                                _RecID = "";
                            }
                        }
                        else
                        {
                            // The 901 line supplies the id and is left out of the text that is
                            // sent. The id is the second "$"-delimited segment minus its first
                            // three characters, so the line must contain a "$" and that segment
                            // must have at least three characters.
                            if (sLine.StartsWith("=901"))
                            {
                                _RecID = sLine.Split("$".ToCharArray())[1].Substring(3);
                            }
                            else if (sLine.StartsWith("=001"))
                            {
                                // Substring(6) skips the six characters of "=001" and its two
                                // following spaces, then trims spaces and slashes. For "=001
                                // ocm123" this gives "ocm123". Unlike the 901 line, this line
                                // stays in the record text.
                                _RecIDField = sLine.Substring(6).Trim(" /\\".ToCharArray());
                                DataString += sLine + "\n";
                            }
                            else
                            {
                                DataString += sLine + "\n";
                            }
                        }
                    }
                    r.Close();

                    // The temporary file is removed on a best-effort basis; a failed delete is
                    // ignored so the finishing message still appears.
                    try { System.IO.File.Delete(rPath); }
                    catch { }
                    f2.Close();
                    cglobal.mglobal.RaiseMessage("Records have been updated.");
                    break;
                #endregion
                #region "Alma"
                // Alma records are matched on the whole 001 field, which is why the subfield is
                // set to empty.
                case "alma":
                    _field = "001";
                    _subfield = "";
                    string strIds = "";
                    string OutPath = cglobal.mglobal.GenerateTempFile();
                    // The editor text is saved and then converted to MARCXML in a second temporary
                    // file, which the loop below reads record by record.
                    SaveFile(OutPath, false, false);
                    //Convert files to MarcXml on the fly
                    string mxl_output = cglobal.mglobal.GenerateTempFile();

                    mengine60.mengine60 M = cglobal.mglobal.CreateMARCEngine();
                    int iValue = 0;
                    // The conversion counts as failed if the engine returns zero or less, or
                    // reports a non-zero status. Both temporary files are then deleted and nothing
                    // is uploaded.
                    if (M.ReadMnemonic(ref OutPath, ref mxl_output, out iValue) <= 0 || iValue != 0)
                    {
                        System.Windows.Forms.MessageBox.Show("While processing this data to MARCXML, some of the data reported as invalid.  Validate these records and try again.");
                        try
                        {
                            if (System.IO.File.Exists(OutPath))
                            {
                                System.IO.File.Delete(OutPath);
                            }
                            if (System.IO.File.Exists(mxl_output))
                            {
                                System.IO.File.Delete(mxl_output);
                            }
                        }
                        catch { }
                        return;
                    }

                    string _Instance = "";
                    // The ignore_ssl key defaults to "-1". Only the exact value "1" turns
                    // certificate errors off.
                    string _Level = "-1"; // -1
                    string _lname = "";
                    string _lpassword = "";                    

                    cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "hostname", "", ref _Instance);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "username", "", ref _lname);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "password", "", ref _lpassword);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "ignore_ssl", "-1", ref _Level);

                    // Existing data is never overwritten on Alma updates; this value is always
                    // false when it is passed to UpdateRecord.
                    bool _OverWriteData = false;

                    alma_api.Bib_Actions o = new alma_api.Bib_Actions();

                    //Connect to instance
                    o.Host = _Instance;

                    if (_Level == "1")
                    {
                        o.Ignore_SSL_Errors = true;
                    }
                    else
                    {
                        o.Ignore_SSL_Errors = false;
                    }

                    //Authorize User
                    if (!(o.Authorize(o.Host, cglobal.mglobal.Decrypt(_lpassword, "ENCRYPTION_KEY_PLACEHOLDER"))))
                    {
                        // When authorization fails, the method closes the status form and stops
                        // before any record is read.
                        cglobal.mglobal.RaiseError("Unable to authorize via provided username/password info.\nError Message: " + o.Error_Message);
                        f.Close();
                        return;
                    }

                    // XmlTempPath holds one record's MARCXML at a time, and OutTempPath receives
                    // the engine's output for that same record. Both files are overwritten on each
                    // pass.
                    string OutTempPath = cglobal.mglobal.GenerateTempFile();
                    string XmlTempPath = cglobal.mglobal.GenerateTempFile();
                    System.IO.Stream fs;
                    System.IO.StreamReader r2;
                    System.Text.StringBuilder sBuilder = new System.Text.StringBuilder(3500);
                    // The converted file is read in chunks of CHUNK_SIZE characters. The builder
                    // keeps any partial record until the rest of it arrives in a later chunk.
                    char[] buffer = new Char[CHUNK_SIZE];
                    string OutData = "";
                    // The counter starts at 1 and advances after each record, so the final message
                    // subtracts one to report the real total.
                    int RecCount = 1;
                    string hold;
                    string RecID;
                    int readCount = 0;

                    int read = 0;

                    fs = new System.IO.FileStream(mxl_output, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    // The MARCXML file is decoded as code page 1252. The per-record files below
                    // are written with the same encoding so that the bytes pass through unchanged.
                    r2 = new System.IO.StreamReader(fs, System.Text.Encoding.GetEncoding(1252));

                    f.lbCaption.Text = "Starting data processing";
                    f.Show();
                    System.Windows.Forms.Application.DoEvents();

                    // The outer loop reads one chunk at a time. The inner loop cuts off every
                    // complete record now held in the builder, each one ending at a 0x1D
                    // character.
                    while (r2.Peek() > -1)
                    {
                        read = r2.Read(buffer, 0, CHUNK_SIZE);
                        sBuilder.Append(buffer, 0, read);

                        readCount = sBuilder.ToString().IndexOf('\x1D');
                        while (readCount > -1)
                        {
                            // The slice includes the 0x1D character. Replacing each CRLF with two
                            // spaces keeps the length the same, for example "ab\r\n\x1D" and "ab
                            // \x1D" both have 5 characters. TrimEnd removes nothing because the
                            // slice ends in 0x1D. So OutData.Length still equals the number of
                            // characters to drop from the builder later.
                            OutData = sBuilder.ToString().Substring(0, readCount + 1);
                            OutData = OutData.Replace("\r\n", "  ");
                            OutData = OutData.TrimEnd("\0 \r\n".ToCharArray());

                            System.IO.StreamWriter w3 = new System.IO.StreamWriter(XmlTempPath, false, System.Text.Encoding.GetEncoding(1252));
                            w3.Write(OutData);
                            w3.Close();

                            f.lbCaption.Text = "Processing Record #: " + RecCount.ToString();
                            System.Windows.Forms.Application.DoEvents();

                            // The single record is turned back into MARC in OutTempPath, and that
                            // output is read as UTF-8. A non-zero status skips the record
                            // silently, but it is still counted.
                            M.ReadMARCXML(ref XmlTempPath, ref OutTempPath, true, out iValue);
                            if (iValue == 0)
                            {
                                System.IO.StreamReader r3 = new System.IO.StreamReader(OutTempPath, System.Text.Encoding.UTF8, false);
                                hold = r3.ReadToEnd();
                                r3.Close();

                                // Output that contains "ALMA_BIB_NUMBER" is sent as a holdings
                                // update. All other output goes through the bibliographic
                                // create-or-update path.
                                if (hold.IndexOf("ALMA_BIB_NUMBER") == -1)
                                {
                                    // If no id is found in field 001, a new bibliographic record
                                    // is created. Otherwise the record with that id is updated.
                                    RecID = o.GetRecordId(hold, _field, _subfield);

                                    if (RecID.Trim() == "")
                                    {
                                        //Create new record
                                        if (!(o.CreateRecord(hold)))
                                        {
                                            // A failed create only shows a message, and the loop
                                            // goes on to the next record.
                                            System.Windows.Forms.MessageBox.Show("Failed Upload: " + "\n" + o.Error_Message);
                                        }
                                        else
                                        {
                                            // Each server response is collected, one per line, so
                                            // the whole list can be placed on the clipboard at the
                                            // end.
                                            strIds = strIds + o.Alma_Response + "\n";
                                        }
                                    }
                                    else
                                    {
                                        //update record
                                        if (!(o.UpdateRecord(hold, RecID, _OverWriteData)))
                                        {
                                            System.Windows.Forms.MessageBox.Show("False: " + "\n" + o.Error_Message);
                                            // A failed update stops the whole run at once, so the
                                            // records after it are not sent and the cleanup and
                                            // summary below are skipped.
                                            return;
                                        }
                                        else
                                        {
                                            strIds = strIds + o.Alma_Response + "\n";
                                        }
                                    }
                                }
                                else
                                {
                                    //Update holdings;
                                    if (!(o.UpdateHoldingsRecord(hold)))
                                    {
                                        System.Windows.Forms.MessageBox.Show("False: " + "\n" + o.Error_Message);
                                        return;
                                    }
                                    else
                                    {
                                        strIds = strIds + o.Alma_Response + "\n";
                                    } 
                                }
                            }
                            // The processed record is removed from the front of the builder, and
                            // the search repeats in case another complete record is already
                            // buffered.
                            sBuilder.Remove(0, OutData.Length);
                            readCount = sBuilder.ToString().IndexOf('\x1D');
                            RecCount++;
                        }
                    }
                    r2.Close();
                    fs.Close();

                    f.Close();

                    // All four temporary files are deleted only after the readers are closed,
                    // since open files could not be removed.
                    cglobal.mglobal.DeleteFile(mxl_output, true);
                    cglobal.mglobal.DeleteFile(XmlTempPath, true);
                    cglobal.mglobal.DeleteFile(OutPath, true);
                    cglobal.mglobal.DeleteFile(OutTempPath, true);

                    cglobal.mglobal.RaiseMessage("Records Processed: " + (RecCount - 1).ToString());

                    try
                    {
                        // Setting the clipboard can throw, for example when another program holds
                        // it. The error is ignored so that the summary already shown still stands.
                        System.Windows.Forms.Clipboard.SetText(strIds);
                    }
                    catch { }
                    break;
                #endregion

                #region "Koha"

                // Koha uses the same convert-and-split pipeline as Alma and reuses its variables,
                // which are shared across the switch. Records are matched on the control field and
                // subfield read from the profile.
                case "koha":
                    OutPath = cglobal.mglobal.GenerateTempFile();
                    SaveFile(OutPath, false, false);
                    //Convert files to MarcXml on the fly
                    mxl_output = cglobal.mglobal.GenerateTempFile();

                    M = cglobal.mglobal.CreateMARCEngine();
                    iValue = 0;
                    if (M.ReadMnemonic(ref OutPath, ref mxl_output, out iValue) <= 0 || iValue != 0)
                    {
                        System.Windows.Forms.MessageBox.Show("While processing this data to MARCXML, some of the data reported as invalid.  Validate these records and try again.");
                        try
                        {
                            if (System.IO.File.Exists(OutPath))
                            {
                                System.IO.File.Delete(OutPath);
                            }
                            if (System.IO.File.Exists(mxl_output))
                            {
                                System.IO.File.Delete(mxl_output);
                            }
                        }
                        catch { }
                        return;
                    }

                    _Instance = "";
                    _Level = "-1"; // -1
                    _lname = "";
                    _lpassword = "";

                    cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "hostname", "", ref _Instance);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "username", "", ref _lname);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "password", "", ref _lpassword);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "ignore_ssl", "-1", ref _Level);

                    bool _overwriteitem = false;
                    // The user's answer becomes the overwrite flag passed to every Koha
                    // UpdateRecord call.
                    if (System.Windows.Forms.MessageBox.Show("Should item data be updated if present within the records", "Update item data", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        _overwriteitem = true;
                    }
                    koha_api.Bib_Actions o2 = new koha_api.Bib_Actions();
                    
                    //Connect to instance
                    o2.Host = _Instance;

                    if (_Level == "1")
                    {
                        o2.Ignore_SSL_Errors = true;
                    }
                    else
                    {
                        o2.Ignore_SSL_Errors = false;
                    }

                    //Authorize User
                    if (!(o2.Authorize(_lname, cglobal.mglobal.Decrypt(_lpassword, "ENCRYPTION_KEY_PLACEHOLDER"))))
                    {
                        // When Koha authorization fails, the method closes the status form and
                        // returns before the converted file is opened.
                        cglobal.mglobal.RaiseError("Unable to authorize via provided username/password info.\nError Message: " + o2.Error_Message);
                        f.Close();
                        return;
                    }

                    OutTempPath = cglobal.mglobal.GenerateTempFile();

                    XmlTempPath = cglobal.mglobal.GenerateTempFile();
                    

                    fs = new System.IO.FileStream(mxl_output, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    r2 = new System.IO.StreamReader(fs, System.Text.Encoding.GetEncoding(1252));
                    // The builder, buffer and counters are reset here because these variables are
                    // shared with the Alma case.
                    sBuilder = new System.Text.StringBuilder(3500);
                    buffer = new Char[CHUNK_SIZE];
                    OutData = "";
                    RecCount = 1;
                    readCount = 0;
                    read = 0;


                    f.lbCaption.Text = "Starting data processing";
                    f.Show();
                    System.Windows.Forms.Application.DoEvents();

                    while (r2.Peek() > -1)
                    {
                        read = r2.Read(buffer, 0, CHUNK_SIZE);
                        sBuilder.Append(buffer, 0, read);

                        readCount = sBuilder.ToString().IndexOf('\x1D');
                        while (readCount > -1)
                        {
                            OutData = sBuilder.ToString().Substring(0, readCount + 1);
                            OutData = OutData.Replace("\r\n", "  ");
                            OutData = OutData.TrimEnd("\0 \r\n".ToCharArray());

                            System.IO.StreamWriter w3 = new System.IO.StreamWriter(XmlTempPath, false, System.Text.Encoding.GetEncoding(1252));
                            w3.Write(OutData);
                            w3.Close();

                            f.lbCaption.Text = "Processing Record #: " + RecCount.ToString();
                            System.Windows.Forms.Application.DoEvents();

                            M.ReadMARCXML(ref XmlTempPath, ref OutTempPath, true, out iValue);
                            if (iValue == 0)
                            {
                                System.IO.StreamReader r3 = new System.IO.StreamReader(OutTempPath, System.Text.Encoding.UTF8, false);
                                hold = r3.ReadToEnd();
                                r3.Close();
                                // The id comes from the configured control field and subfield, for
                                // example 999$d. An empty id creates a new record; any other value
                                // updates that record with the chosen overwrite flag. The results
                                // of each call are not reported, and only the final count is
                                // shown.
                                RecID = o2.GetRecordId(hold, _field, _subfield);
                                if (RecID.Trim() == "")
                                {
                                    //Create new record
                                    o2.CreateRecord(hold);
                                }
                                else
                                {
                                    //update record
                                    o2.UpdateRecord(hold, RecID, _overwriteitem);
                                }
                            }
                            // As in the Alma loop, removing OutData.Length characters drops
                            // exactly the record and its 0x1D, because the CRLF replacement keeps
                            // the length unchanged.
                            sBuilder.Remove(0, OutData.Length);
                            readCount = sBuilder.ToString().IndexOf('\x1D');
                            RecCount++;
                        }
                    }
                    r2.Close();
                    fs.Close();

                    f.Close();

                    cglobal.mglobal.DeleteFile(mxl_output, true);
                    cglobal.mglobal.DeleteFile(XmlTempPath, true);
                    cglobal.mglobal.DeleteFile(OutPath, true);
                    cglobal.mglobal.DeleteFile(OutTempPath, true);

                    cglobal.mglobal.RaiseMessage("Records Processed: " + (RecCount -1).ToString());

                    break;
                #endregion

                // A profile with any other name, or no name, does nothing, and the status form is
                // never shown.
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens a search window for the active ILS profile, resolving the profile prefix and name
        /// the same way as the upload handler. Local profiles open the generic search with the
        /// stored hostname. Koha and Alma profiles open the query window on the stored Z39.50
        /// database id.
        /// </summary>
        private void mnu_ils_search_Click(object sender, System.EventArgs e)
        {
            string sValue = "";
            string sName = "";
            string sPrefix = "";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_default_profile", "default", ref sValue);

            if (sValue.ToLower() == "default")
            {
                sPrefix = "ils_";
            }
            else
            {
                sPrefix = "ils_" + sValue;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "name", "", ref sName);

            switch (sName.ToLower())
            {
                case "local":
                    frmSearchILSGeneric frm = new frmSearchILSGeneric();
                    frm.SearchObject = null;
                    string _l = "";
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "hostname", "", ref _l);
                    frm.HostName = _l;
                    frm.TypeOfObject = "local";
                    frm.pCaller = this;
                    frm.Show();
                    break;
                case "koha":
                case "alma":
                    // sValue is reused here to hold the Z39.50 database id, which defaults to "-1"
                    // when it is not set.
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sPrefix + "z3950_id", "-1", ref sValue);
                    try
                    {
                        // A negative id means no database is set. A value that is not a number
                        // makes Convert.ToInt32 throw, which lands in the catch block with the
                        // same error message.
                        if (System.Convert.ToInt32(sValue) > -1)
                        {
                            objQ = new frmQueryLite();
                            // The query window receives the profile prefix so it can read the same
                            // profile's settings.
                            objQ.ils_profile = sPrefix;
                            objQ.LoadILSSystem(System.Convert.ToInt32(sValue));
                            objQ.objEdit = this;
                            objQ.rdEditSettings.Visible = false;

                            if (sName.ToLower() == "alma")
                            {
                                // Alma results get an extra "Zone" column, and column 1 is
                                // narrowed by 50 pixels to make room for it.
                                objQ.SlstResults.Columns.Add("Zone");
                                objQ.SlstResults.Columns[1].Width = objQ.SlstResults.Columns[1].Width - 50;
                                objQ.isAlma = true;
                            }


                            objQ.Show();
                        }
                        else
                        {
                            cglobal.mglobal.RaiseError("No Z39.50 Database has been defined for this item yet.  Please set this value in the Preferences");
                        }
                    }
                    catch
                    {
                        cglobal.mglobal.RaiseError("No Z39.50 Database has been defined for this item yet.  Please set this value in the Preferences");
                    }
                    break;
                default:
                    break;
            }
        }

        private void mnu_ILS_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Opens the OCLC holdings form with its record source set to the editor marker
        /// "[MarcEditor]". The text box is disabled so the user cannot change that source.
        /// </summary>
        private void deleteHoldingsToolStripMenuItem_Click(object sender, System.EventArgs e) 
        {
            frmOCLCUpdateHoldings frm = new frmOCLCUpdateHoldings();
            frm.frmG = this;

            frm.txt_Records.Text = "[MarcEditor]";
            frm.txt_Records.Enabled = false;
            frm.Show();
        }

        /// <summary>
        /// Opens the OCLC upload form with its records taken from the editor, using the same fixed
        /// "[MarcEditor]" source.
        /// </summary>
        private void createUpdateToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            frmOCLCUpload2WorldCat frm = new frmOCLCUpload2WorldCat();
            frm.frmG = this;

            frm.txt_Records.Text = "[MarcEditor]";
            frm.txt_Records.Enabled = false;
            frm.Show();
        }

        private void toolStripMenuItem31_Click(object sender, System.EventArgs e)
        {
            // The form is given this editor as FrmG before it is shown.
            frmOCLCSearchWorldCat frm = new frmOCLCSearchWorldCat();

            frm.FrmG = this;
            frm.Show();
        }

        /// <summary>
        /// Opens the same upload form as the handler above, but with the local bibliographic data
        /// option already checked.
        /// </summary>
        private void mnuOCLCLocalBibData_Click(object sender, System.EventArgs e)
        {
            frmOCLCUpload2WorldCat frm = new frmOCLCUpload2WorldCat();
            frm.frmG = this;

            frm.txt_Records.Text = "[MarcEditor]";
            frm.ckLocalBibData.Checked = true;
            frm.txt_Records.Enabled = false;
            frm.Show();
        }

        private void mnuToolsRemoveEmpty_Click(object sender, System.EventArgs e)
        {
            #region temp test
            string pPath = "";

            pPath = cglobal.mglobal.GenerateTempFile();
            SaveFile(pPath, false, false);

            meedit60.meedit60 _M = new meedit60.meedit60();
            _M.FileEncoding = pEncoding;

            string sOut = "";
            int I = 0;
            sOut = _M.RemoveEmptyField_Subfield(ref pPath, ref I);

            // The result is loaded only if something changed and an output file exists. The input
            // file path is kept in gTempSpecial.
            if (I > 0 && sOut.Length > 0)
            {
                LoadFile(sOut, false, false, true);
                gTempSpecial = pPath;
                SetMenus(false);

                // Both branches do the same thing: the previous modified file is deleted and
                // gModFile is pointed at the new output.
                if (IsPreview == false || LoadOverride == true)
                {
                    if (gModFile != "")
                    {
                        if (System.IO.File.Exists(gModFile))
                        {
                            System.IO.File.Delete(gModFile);
                        }
                    }

                    gModFile = sOut;

                }
                else
                {
                    if (gModFile != "")
                    {
                        if (System.IO.File.Exists(gModFile))
                        {
                            System.IO.File.Delete(gModFile);
                        }
                    }

                    gModFile = sOut;
                }
            }
            else if (sOut.Length > 0)
            {
                System.IO.File.Delete(sOut);
                System.IO.File.Delete(pPath);
            }
            else
            {
                System.IO.File.Delete(pPath);
            }

            // This message is shown in all three cases, including when nothing was removed.
            cglobal.mglobal.RaiseMessage("File has been processed and any empty fields/subfields have been removed.");
            #endregion
        }

        private void mnuHelpAbout_Click(object sender, System.EventArgs e)
        {
        }

        private void mnuToolsEditField_Click(object sender, System.EventArgs e)
        {
            // The batch edit form is given this editor as its owner. Its field-edit panel is
            // selected after Show, and the field box then receives focus.
            frmBatchEdit frmB = new frmBatchEdit(this);
            frmB.Owner = this;
            frmB.Show();
            frmB.SetPanelVisible(frmB.PFieldEdit);
            frmB.cmdFieldEdit_Field.Focus();
        }

        private void normalizeMicrolifRecordsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string sProcessPath = "";
            string sOutPath = "";

            // Runs the engine's Microlif normalization on a saved copy of the editor text and
            // loads the result back into the editor.
            meedit60.meedit60 _M = new meedit60.meedit60();
            _M.FileEncoding = pEncoding;

            sProcessPath = cglobal.mglobal.GenerateTempFile();
            SaveFile(sProcessPath, false, false);


            sOutPath = _M.NormalizeMicrolif(ref sProcessPath);

            // An empty output path means there is nothing to load, so the editor, gModFile and the
            // menus all stay as they were.
            if (sOutPath.Length > 0)
            {
                LoadFile(sOutPath, false, false, true);
                // As in the empty-field tool, the input path is kept in gTempSpecial and the
                // previous gModFile is deleted before it is replaced with the new output.
                gTempSpecial = sProcessPath;

                if (IsPreview == false || LoadOverride == true)
                {
                    if (gModFile != "")
                    {
                        if (System.IO.File.Exists(gModFile))
                        {
                            System.IO.File.Delete(gModFile);
                        }
                    }

                    gModFile = sOutPath;

                }
                else
                {
                    if (gModFile != "")
                    {
                        if (System.IO.File.Exists(gModFile))
                        {
                            System.IO.File.Delete(gModFile);
                        }
                    }

                    gModFile = sOutPath;
                }

                SetMenus(false);
            }
        }

        private void generateReportToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Builds a material-type report. ht counts records per category using leader positions
            // 06 and 07. ft counts category and form pairs, taken from 008 or, as a fallback, from
            // 245 $h, under keys such as "Books_Online".
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            System.Collections.Hashtable ft = new System.Collections.Hashtable();
            ht.Add("Books", 0);
            ht.Add("Continuing Resources", 0);
            ht.Add("Visual Materials", 0);
            ht.Add("Mixed Materials", 0);
            ht.Add("Maps", 0);
            ht.Add("Scores", 0);
            ht.Add("Sound Recordings", 0);
            ht.Add("Computer Files", 0);

            string tempPath = "";
            string sValue = "";
            string sValue2 = "";
            string sValue3 = "";
            string Current = "";
            bool TypeCounted = false;
            tempPath = cglobal.mglobal.GenerateTempFile();
            SaveFile(tempPath, false, false);
            System.IO.StreamReader re = new System.IO.StreamReader(tempPath, pEncoding);

            while (re.Peek() > -1)
            {
                sValue = re.ReadLine();
                
                if (sValue.Trim().Length != 0)
                {
                    // Each line begins with "=", the tag and two spaces, so string index 12 is
                    // leader position 06 and index 13 is position 07. For "=LDR  00000nam..." the
                    // type is "a" and the level is "m". The tag check accepts "=LDR" in any letter
                    // case, as well as "=000".
                    if (sValue.Substring(0, 4).ToLower() == "=ldr" || sValue.Substring(0, 4).ToLower() == "=000")
                    {
                        sValue2 = sValue.Substring(12, 1);
                        sValue3 = sValue.Substring(13, 1);
                        // The flag is reset for each leader, so the 245 fallback can count a
                        // record whose 008 gave no form.
                        TypeCounted = false;

                        switch (sValue2.ToLower())
                        {
                            case "a":
                            case "t":
                                //Check to see if Books or Continuing Resources
                                Regex b = new Regex("[acdm]");

                                // A type of a or t with level a, c, d or m counts as Books. Any
                                // other level counts as Continuing Resources.
                                if (b.IsMatch(sValue3))
                                {
                                    //We have a Book
                                    ht["Books"] = (int)ht["Books"] + 1;
                                    Current = "Books";
                                }
                                else
                                {
                                    ht["Continuing Resources"] = (int)ht["Continuing Resources"] + 1;
                                    Current = "Continuing Resources";
                                }

                                break;

                            case "g":
                            case "k":
                            case "r":
                            case "o":
                                //Visual Materials
                                ht["Visual Materials"] = (int)ht["Visual Materials"] + 1;
                                Current = "Visual Materials";
                                break;
                            case "p":
                                //Mixed Material
                                ht["Mixed Materials"] = (int)ht["Mixed Materials"] + 1;
                                Current = "Mixed Materials";
                                break;
                            case "e":
                            case "f":
                                //maps
                                ht["Maps"] = (int)ht["Maps"] + 1;
                                Current = "Maps";
                                break;
                            case "c":
                            case "d":
                                ht["Scores"] = (int)ht["Scores"] + 1;
                                Current = "Scores";
                                break;
                            case "i":
                            case "j":
                                ht["Sound Recordings"] = (int)ht["Sound Recordings"] + 1;
                                Current = "Sound Recordings";
                                break;
                            case "m":
                                ht["Computer Files"] = (int)ht["Computer Files"] + 1;
                                Current = "Computer Files";
                                break;
                            default:
                                break;
                        }
                    }

                    else if (sValue.Substring(0, 4) == "=008")
                    {
                        string hold = "";
                        // With the same six-character prefix, index 35 is 008 position 29, the
                        // form position used for maps and visual materials. Index 29 is position
                        // 23, which is used for the other categories.
                        if (Current == "Maps" || Current == "Visual Materials")
                        {
                            hold = sValue.Substring(35, 1);
                        }
                        else
                        {
                            hold = sValue.Substring(29, 1);
                        }

                        // Each form code is mapped to a label. Any unlisted code becomes empty and
                        // is not counted here.
                        switch (hold.ToLower())
                        {
                            case "a":
                                hold = "Microfilm";
                                break;
                            case "b":
                                hold = "Microform";
                                break;
                            case "c":
                                hold = "Microopaque";
                                break;
                            case "d":
                                hold = "Large Print";
                                break;
                            case "f":
                                hold = "Brailie";
                                break;
                            case "o":
                                hold = "Online";
                                break;
                            case "q":
                                hold = "Direct Electronic";
                                break;
                            case "r":
                                hold = "Regular Print Reproduction";
                                break;
                            case "s":
                                hold = "Electronic";
                                break;
                            default:
                                hold = "";
                                break;
                        }

                        if (hold != "")
                        {
                            TypeCounted = true;
                            // The key joins the current category and the form label, for example
                            // "Maps_Online". The first time a key is seen it starts at 1.
                            if (!ft.ContainsKey(Current + "_" + hold))
                            {
                                ft.Add(Current + "_" + hold, 1);
                            }
                            else
                            {
                                ft[Current + "_" + hold] = (int)ft[Current + "_" + hold] + 1;
                            }
                        }
                    }
                    else if (sValue.Substring(0, 4) == "=245")
                    {
                        //Get the Title Material Type
                        string hold = "";
                        // 245 $h is used only when the 008 did not already count a form. The first
                        // $h segment is taken, brackets and trailing " /.:;" are removed, and the
                        // first letter is made upper case. For example, "$h[electronic resource]
                        // /" becomes "Electronic resource".
                        if (TypeCounted == false && sValue.IndexOf("$h") > -1)
                        {
                            string[] sFields = sValue.Split("$".ToCharArray());
                            foreach (string field in sFields)
                            {
                                if (field.StartsWith("h"))
                                {
                                    hold = field.Substring(1).Replace("[", "").Replace("]", "").TrimEnd(" /.:;".ToCharArray());
                                    hold = hold.Substring(0, 1).ToUpper() + hold.Substring(1);
                                    break;
                                }
                            }

                            if (!ft.ContainsKey(Current + "_" + hold))
                            {
                                ft.Add(Current + "_" + hold, 1);
                            }
                            else
                            {
                                ft[Current + "_" + hold] = (int)ft[Current + "_" + hold] + 1;
                            }
                        }
                    }
                }
            }
            re.Close();

            //Show Report
            frmResults f = new frmResults();
            string report = "Material Type Report Results" + System.Environment.NewLine + System.Environment.NewLine;
            string[] keys = new string[ht.Count];
            string[] subKeys = new string[ft.Count];

            ht.Keys.CopyTo(keys, 0);
            ft.Keys.CopyTo(subKeys, 0);

            // Both key lists are sorted so that categories and their sub-entries appear in
            // alphabetical order.
            System.Array.Sort(subKeys);
            System.Array.Sort(keys);

            foreach (string key in keys)
            {
                // Categories with a count of zero are left out. Sub-keys are matched to a category
                // by name prefix, and Substring(key.Length + 1) drops the category name and the
                // underscore.
                if ((int)ht[key] > 0)
                {
                    report = report + key + ": " + System.Convert.ToString((int)ht[key]) + System.Environment.NewLine;

                    foreach (string subKey in subKeys)
                    {
                        if (subKey.StartsWith(key))
                        {
                            report = report + "\t" + subKey.Substring(key.Length + 1) + ": " + System.Convert.ToString((int)ft[subKey]) +
                                                System.Environment.NewLine;
                        }
                    }
                }
            }

            f.rEdit.Text = report;
            f.Show();
        }

        private void booksToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Passes the label "Books" to FindMaterial.
            FindMaterial("Books");
        }

        private void toolStripMenuItem32_Click(object sender, EventArgs e)
        {
            // Passes the label "Computers" to FindMaterial.
            FindMaterial("Computers");
        }
    }
}
